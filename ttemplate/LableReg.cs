/*
 * Turns the first regex match in a tag string into a piece of SQL text, or a default when nothing
 * matches. Each method tests reg.Matches(str).Count, then reads the first match, mostly its group
 * 1, and returns it bare or wrapped as an order by, top, substring, DATEDIFF or in clause. The _r
 * and _t variants also take a table alias, column or fallback. The defaults can be dropped into a
 * query unchanged: empty, " 1=1 ", "1" or a plain column.
 */
using System;
using System.Text.RegularExpressions;


namespace ttemplate
{
    public class LableReg
    {
        public static String Reg_table(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                // Only the first match counts; group 1 is the first capture in the caller's
                // pattern.
                return reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }
        public static String Reg_temp(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                return reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }
        public static String Reg_order(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                // A capture of "id desc" gives " order by id desc".
                return " order by " + reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }
        public static String Reg_order_r(Regex reg, String str, String d)
        {
            if (reg.Matches(str).Count != 0)
            {
                return " order by " + reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                // The fallback d comes back as given, without the " order by " prefix, so a
                // caller's default order must include that keyword.
                return d;
            }
        }
        public static String Reg_where(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                return reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                // " 1=1 " is always true, so a where clause built from it still parses and filters
                // nothing.
                return " 1=1 ";
            }
        }
        public static String Reg_where_r(Regex reg, String str, String d)
        {
            if (reg.Matches(str).Count != 0)
            {

                // d is a table alias: d="a" and capture "id>5" give "a.id>5"; the no-match default
                // ignores d.
                return d + "." + reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return " 1=1 ";
            }
        }
        public static String Reg_datetype(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                return reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "1";
            }
        }
        public static String Reg_itemlen(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                // Cuts itemname to the captured length but keeps its name: capture "10" gives "
                // substring(itemname,1,10) itemname".
                return " substring(itemname,1," + reg.Matches(str)[0].Groups[1].ToString() + ") itemname";
            }
            else
            {
                return "itemname";
            }
        }
        public static String Reg_itemlen_r(Regex reg, String str, String d)
        {
            if (reg.Matches(str).Count != 0)
            {
                return " substring(" + d + ".itemname,1," + reg.Matches(str)[0].Groups[1].ToString() + ") itemname";
            }
            else
            {
                // With d="a" and no match, only "a.itemname" comes back, with no itemname alias
                // after it.
                return d + ".itemname";
            }
        }
        public static String Reg_itemlen_t(Regex reg, String str, String d, String n)
        {
            if (reg.Matches(str).Count != 0)
            {
                // Both branches alias column n as itemname: d="a", n="title" and capture "12" give
                // " substring(a.title,1,12) itemname".
                return " substring(" + d + "." + n + ",1," + reg.Matches(str)[0].Groups[1].ToString() + ") itemname";
            }
            else
            {
                return d + "." + n + " itemname";
            }
        }
        public static String Reg_count(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                // Capture "5" gives " top 5", placed after select; no match adds no row limit.
                return " top " + reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }
        public static String Reg_pic(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                return reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }
        public static String Reg_datediff(Regex reg, String str, String d)
        {
            // An empty alias adds no dot. A non-empty d is put before Create_Time, e.g. d="a"
            // gives "a.Create_Time".
            d = d == "" ? "" : d + ".";

            if (reg.Matches(str).Count != 0)
            {
                // Capture "7" with d="a" gives " and DATEDIFF ( dd, a.Create_Time,getdate())<=7",
                // keeping rows created at most seven days ago; the leading " and " appends it to
                // an existing where clause.
                return " and DATEDIFF ( dd, " + d + "Create_Time,getdate())<=" + reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }
        public static String Reg_class(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                // The capture is the whole in list, so it carries its own parentheses: "(3,4)"
                // gives " and pid in (3,4)".
                return " and pid in " + reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }

        public static String Reg_class_r(Regex reg, String str, String d)
        {
            if (reg.Matches(str).Count != 0)
            {
                // Here d is the column itself, not an alias: d="a.pid" with "(3,4)" gives " and
                // a.pid in (3,4)".
                return " and " + d + " in " + reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }
        public static String Reg_config(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                // The leading comma appends the capture to an existing select list.
                return "," + reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }

        }

        public static String Reg_grade(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                // Group 0 is the whole match, so the pattern itself must match a full condition:
                // "grade=2" gives " and grade=2".
                return " and " + reg.Matches(str)[0].Groups[0].ToString();
            }
            else
            {
                return "";
            }
        }
        public static String Reg_grade_r(Regex reg, String str, String d)
        {
            if (reg.Matches(str).Count != 0)
            {
                return " and " + d + "." + reg.Matches(str)[0].Groups[0].ToString();
            }
            else
            {
                return "";
            }
        }
        public static String Reg_brand(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                return reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }

        public static String Reg_prices(Regex reg, String str)
        {
            if (reg.Matches(str).Count != 0)
            {
                return reg.Matches(str)[0].Groups[1].ToString();
            }
            else
            {
                return "";
            }
        }
    }
}
