/*
 * Builds the JSON text for an admin listing of used-car records, one page of 15 rows at a time.
 * Sele_Manage_Admin narrows the Auto_2cars set from objDB using optional filters: title, plate
 * area, person type, plate-date band, state flag and price band. It then sorts and counts the set,
 * walks the requested page, and looks up class names, company contact details and the brand for
 * each row. The JSON is put together by string concatenation, and EncodeJsonText escapes the
 * contact name and phone. objDB is shared with the rest of the partial class, and
 * HttpContext.Current must be set because both methods call its Server.HtmlEncode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Entity;
using DoMain.Models;
using System.Web;
using System.Web.Security;
using DoMain.IRepository;
using System.Data;
namespace DoMain.Repository
{
    public partial class Rep_Auto_2car : IRep_Auto_2car
    {
        /// <summary>
        /// Returns a JSON array with one object per row on the page. Every object repeats the total
        /// count and the page count. When nothing matches, the array holds only a pagecount of 0.
        /// Zero or an empty string for any filter argument means that filter is not applied.
        /// </summary>
        public string Sele_Manage_Admin(int pageindex, string area_id, string person_type, int year, string title, int state, int rank, int price)
        {
            // j is the number of rows to skip. For example, pageindex 3 gives (3 - 1) * 15 = 30,
            // so rows 31 to 45 are returned, and pageindex 1 skips nothing.
            int j = 0;
            if (pageindex != 1)
            {
                j = (pageindex - 1) * 15;
            }

            int counts = 0;
            // Records with If_Pin_Gu set to true are never listed. Every later filter is added on
            // top of this query, so all conditions are combined with AND.
            var objListinfo = objDB.Auto_2cars.Where(c => c.If_Pin_Gu == false);
            if (title != "")
            {
                objListinfo = objListinfo.Where(c => c.Title == title);
            }
            if (area_id != "")
            {
                objListinfo = objListinfo.Where(c => c.Che_Pai_Area == area_id);
            }
            if (person_type != "")
            {
                objListinfo = objListinfo.Where(c => c.Person_Type == person_type);
            }

            // Each year band compares Che_Pai_Date with the current time, and both ends are
            // inclusive. For example, year 2 keeps dates from 3 years ago up to 1 year ago. Any
            // value other than 1 to 5, negative values included, falls to the last band of 10 to
            // 30 years.
            if (year != 0)
            {
                if (year == 1)
                {
                    var bigtime = DateTime.Now.AddYears(-1);
                    var nowtime = System.DateTime.Now.ToLocalTime();
                    objListinfo = objListinfo.Where(c => c.Che_Pai_Date <= nowtime && c.Che_Pai_Date >= bigtime);
                }
                else if (year == 2)
                {
                    var bigtime = DateTime.Now.AddYears(-1);
                    var nowtime = System.DateTime.Now.AddYears(-3);
                    objListinfo = objListinfo.Where(c => c.Che_Pai_Date >= nowtime && c.Che_Pai_Date <= bigtime);
                }
                else if (year == 3)
                {
                    var bigtime = DateTime.Now.AddYears(-3);
                    var nowtime = System.DateTime.Now.AddYears(-5);
                    objListinfo = objListinfo.Where(c => c.Che_Pai_Date >= nowtime && c.Che_Pai_Date <= bigtime);
                }
                else if (year == 4)
                {
                    var bigtime = DateTime.Now.AddYears(-5);
                    var nowtime = System.DateTime.Now.AddYears(-8);
                    objListinfo = objListinfo.Where(c => c.Che_Pai_Date >= nowtime && c.Che_Pai_Date <= bigtime);
                }
                else if (year == 5)
                {
                    var bigtime = DateTime.Now.AddYears(-8);
                    var nowtime = System.DateTime.Now.AddYears(-10);
                    objListinfo = objListinfo.Where(c => c.Che_Pai_Date >= nowtime && c.Che_Pai_Date <= bigtime);
                }
                else
                {
                    var bigtime = DateTime.Now.AddYears(-10);
                    var nowtime = System.DateTime.Now.AddYears(-30);
                    objListinfo = objListinfo.Where(c => c.Che_Pai_Date >= nowtime && c.Che_Pai_Date <= bigtime);
                }
            }


            // state picks one flag to require. 1 and 2 split on If_Post, 3 to 5 test If_Top,
            // If_Good and If_attestation, and every other non-zero value, negative ones included,
            // requires If_ok.
            if (state != 0)
            {
                if (state == 1)
                {
                    objListinfo = objListinfo.Where(c => c.If_Post == true);
                }
                else if (state == 2)
                {
                    objListinfo = objListinfo.Where(c => c.If_Post == false);
                }
                else if (state == 3)
                {
                    objListinfo = objListinfo.Where(c => c.If_Top == true);
                }
                else if (state == 4)
                {
                    objListinfo = objListinfo.Where(c => c.If_Good == true);
                }
                else if (state == 5)
                {
                    objListinfo = objListinfo.Where(c => c.If_attestation == true);
                }
                else
                {
                    objListinfo = objListinfo.Where(c => c.If_ok == true);
                }
            }
            // Price bands share their edges, so a price of exactly 3 matches both band 1 and band
            // 2. Any value of 9 or more, or below zero, keeps prices of 100 and up.
            if (price != 0)
            {
                if (price == 1)
                {
                    objListinfo = objListinfo.Where(c => c.Price <= 3);
                }
                else if (price == 2)
                {
                    objListinfo = objListinfo.Where(c => c.Price >= 3 && c.Price <= 5);
                }
                else if (price == 3)
                {
                    objListinfo = objListinfo.Where(c => c.Price >= 5 && c.Price <= 8);
                }
                else if (price == 4)
                {
                    objListinfo = objListinfo.Where(c => c.Price >= 8 && c.Price <= 12);
                }
                else if (price == 5)
                {
                    objListinfo = objListinfo.Where(c => c.Price >= 12 && c.Price <= 18);
                }
                else if (price == 6)
                {
                    objListinfo = objListinfo.Where(c => c.Price >= 18 && c.Price <= 24);
                }
                else if (price == 7)
                {
                    objListinfo = objListinfo.Where(c => c.Price >= 24 && c.Price <= 35);
                }
                else if (price == 8)
                {
                    objListinfo = objListinfo.Where(c => c.Price >= 35 && c.Price <= 100);
                }
                else
                {
                    objListinfo = objListinfo.Where(c => c.Price >= 100);
                }
            }
            // Each OrderBy or OrderByDescending sets a new primary sort key, so Create_Date
            // descending and then Views rules the default order. A non-zero rank below replaces it
            // with Price or Views as the primary key.
            objListinfo = objListinfo.OrderBy(C => C.Price).OrderByDescending(c=>c.Create_Date).ThenBy(c=>c.Views);
            // rank 1 sorts by price from low to high, rank 2 from high to low, and any other
            // non-zero value sorts by most views.
            if (rank != 0)
            {
                if (rank == 1)
                {
                    objListinfo = objListinfo.OrderBy(c => c.Price);
                }
                else if (rank == 2)
                {
                    objListinfo = objListinfo.OrderByDescending(c => c.Price);
                }
                else
                {
                    objListinfo = objListinfo.OrderByDescending(c => c.Views);
                }
            }
            // Count runs on the whole filtered set before any paging. It gives the total that
            // every row reports, and it chooses between the empty, single-row and multi-row
            // branches.
            counts = objListinfo.Count();
            StringBuilder sb = new StringBuilder();
            if (counts > 0)
            {
                sb.Append("[");
                if (counts > 1)
                {
                    // Rounds the page count up. For 31 rows, 31 / 15 = 2.07, Convert.ToInt32 gives
                    // 2, and because 2.07 > 2 the result is 3. For 44 rows, 2.93 rounds to 3
                    // already and stays 3.
                    double ts = Convert.ToDouble(counts) / 15;
                    int tts = Convert.ToInt32(ts);
                    if (ts > tts)
                    {
                        tts = tts + 1;
                    }
                    foreach (var c in objListinfo.Skip(j).Take(15))
                    {
                        // Gearbox, displacement and colour are stored as Class_ID values and
                        // turned into Item_Name here. Each lookup is its own query per row, and
                        // First throws if no class matches.
                        var car_bian_su = objDB.Auto_Classs.First(k => k.Class_ID == c.Car_Bian_Su);
                        var car_pai_liang = objDB.Auto_Classs.First(k => k.Class_ID == c.Car_Pai_Liang);
                        var car_color = objDB.Auto_Classs.First(k => k.Class_ID == c.Car_Color);
                        var pname = c.Connect_Person;
                        var ptel = c.Tel;
                        // For company listings, the row's own contact person and phone are
                        // replaced by the company's short name and the account's Tel, both matched
                        // on User_ID. First throws if either record is missing.
                        if (c.If_Company == true)
                        {
                            var ainfo = objDB.Auto_Persons.First(k => k.User_ID == c.User_ID);
                            var cinfo = objDB.Auto_Company_Infos.First(k => k.User_ID == c.User_ID);
                            pname = cinfo.Company_Short_Name;
                            ptel = ainfo.Tel;
                        }
                        // zt collects HTML status badges, added in a fixed order: recommended,
                        // certified, unreviewed, multi-picture and pinned.
                        string zt = "";
                        if (c.If_Good == true)
                        {
                            zt = zt + "<em class=red>推荐</em>";
                        }
                        if (c.If_attestation == true)
                        {
                            zt = zt + "<em class=red>认证</em>";
                        }
                        if (c.If_Post == false)
                        {
                            zt = zt + "<em class=gray>未审核</em>";
                        }
                        if (c.If_Pics == true)
                        {
                            zt = zt + "<em class=green>多图</em>";
                        }
                        if (c.If_Top == true)
                        {
                            // Days drops the fraction of the TimeSpan, and one is added. For
                            // example, 2.5 days left to End_Time shows as 3 days.
                            var s = c.End_Time - System.DateTime.Now.ToLocalTime();
                            int st = s.Days + 1;
                            zt = zt + "<em class=green>置顶剩余" + st + "天</em>";
                        }
                        var brand_name = "";
                        // A Car_ID of 0 means no model is linked, and brand_name stays empty.
                        // Otherwise the brand is reached through the Auto_CanShus row's Brand_ID.
                        // A missing brand also leaves the name empty.
                        if (c.Car_ID != 0)
                        {
                            var canshu = objDB.Auto_CanShus.First(b => b.Car_ID == c.Car_ID);
                            var brand = objDB.Auto_Car_Brands.Where(b => b.Brand_ID == canshu.Brand_ID).FirstOrDefault();
                            if (brand != null)
                            {
                                brand_name = brand.Brand_Name;
                            }
                        }
                        // The If_ok flag is written as the text 1 or 0.
                        int if_ok = 0;
                        if(c.If_ok == true){
                            if_ok = 1;
                        }
                        // Each object ends with a comma, and the last one is cut off after the
                        // loop. Title is HTML-encoded, and phone and name go through
                        // EncodeJsonText.
                        sb.Append("{\"ID\":\"" + c.ID + "\",\"Html_Path\":\"" + c.Html_Path + "\",\"if_ok\":\"" + if_ok + "\",\"brand_name\":\"" + brand_name + "\",\"zhuangtai\":\"" + zt + "\",\"title\":\"" + HttpContext.Current.Server.HtmlEncode(c.Title) + "\",\"year\":\"" + c.Che_Pai_Date.Year + "\",\"month\":\"" + c.Che_Pai_Date.Month + "\",\"Car_Distance\":\"" + c.Car_Distance + "\",\"Car_Bian_Su\":\"" + car_bian_su.Item_Name + "\",\"Price\":\"" + c.Price + "\",\"Car_Pai_Liang\":\"" + car_pai_liang.Item_Name + "\",\"Views\":\"" + c.Views + "\",\"color\":\"" + car_color.Item_Name + "\",\"Create_Date\":\"" + c.Create_Date + "\",\"Tel\":\"" + EncodeJsonText(ptel) + "\",\"Car_Pai_Liang\":\"" + car_pai_liang.Item_Name + "\",\"name\":\"" + EncodeJsonText(pname) + "\",\"count\":\"" + counts + "\",\"pagecount\":\"" + tts + "\"},");
                    }
                }
                else
                {
                    // This branch covers exactly one match, so it lists that row with no Skip or
                    // Take, and pagecount is fixed at 1.
                    foreach (var c in objListinfo)
                    {
                        var car_bian_su = objDB.Auto_Classs.First(k => k.Class_ID == c.Car_Bian_Su);
                        var car_pai_liang = objDB.Auto_Classs.First(k => k.Class_ID == c.Car_Pai_Liang);
                        var car_color = objDB.Auto_Classs.First(k => k.Class_ID == c.Car_Color);
                        var pname = c.Connect_Person;
                        var ptel = c.Tel;
                        var zt = "";
                        if (c.If_Company == true)
                        {
                            var ainfo = objDB.Auto_Persons.First(k => k.User_ID == c.User_ID);
                            var cinfo = objDB.Auto_Company_Infos.First(k => k.User_ID == c.User_ID);
                            pname = cinfo.Company_Short_Name;
                            ptel = ainfo.Tel;
                        }
                        if (c.If_Good == true)
                        {
                            zt = zt + "<em class=red>推荐</em>";
                        }
                        if (c.If_attestation == true)
                        {
                            zt = zt + "<em class=red>认证</em>";
                        }
                        if (c.If_Post == false)
                        {
                            zt = zt + "<em class=gray>未审核</em>";
                        }
                        if (c.If_Pics == true)
                        {
                            zt = zt + "<em class=green>多图</em>";
                        }
                        if (c.If_Top == true)
                        {
                            var s = c.End_Time - System.DateTime.Now.ToLocalTime();
                            int st = s.Days + 1;
                            zt = zt + "<em class=green>置顶剩余" + st + "天</em>";
                        }
                        var brand_name = "";
                        if (c.Car_ID != 0)
                        {
                            var canshu = objDB.Auto_CanShus.First(b => b.Car_ID == c.Car_ID);
                            // Unlike the multi-row branch, First is used here, so this line throws
                            // when no brand matches the Brand_ID.
                            var brand = objDB.Auto_Car_Brands.First(b => b.Brand_ID == canshu.Brand_ID);
                            brand_name = brand.Brand_Name;
                        }
                        int if_ok = 0;
                        if (c.If_ok == true)
                        {
                            if_ok = 1;
                        }
                        sb.Append("{\"ID\":\"" + c.ID + "\",\"Html_Path\":\"" + c.Html_Path + "\",\"if_ok\":\"" + if_ok + "\",\"brand_name\":\"" + brand_name + "\",\"zhuangtai\":\"" + zt + "\",\"title\":\"" + HttpContext.Current.Server.HtmlEncode(c.Title) + "\",\"year\":\"" + c.Che_Pai_Date.Year + "\",\"month\":\"" + c.Che_Pai_Date.Month + "\",\"Car_Distance\":\"" + c.Car_Distance + "\",\"Car_Bian_Su\":\"" + car_bian_su.Item_Name + "\",\"Price\":\"" + c.Price + "\",\"Car_Pai_Liang\":\"" + car_pai_liang.Item_Name + "\",\"Views\":\"" + c.Views + "\",\"color\":\"" + car_color.Item_Name + "\",\"Create_Date\":\"" + c.Create_Date + "\",\"Tel\":\"" + EncodeJsonText(ptel) + "\",\"Car_Pai_Liang\":\"" + car_pai_liang.Item_Name + "\",\"name\":\"" + EncodeJsonText(pname) + "\",\"count\":\"" + counts + "\",\"pagecount\":\"1\"},");
                    }
                }
                // Removes the comma left by the last appended object, so the closing bracket
                // directly follows the last object.
                if (sb[sb.Length - 1] == ',')
                {
                    sb = sb.Remove(sb.Length - 1, 1);
                }
                sb.Append("]");
            }
            else
            {
                // Even an empty result returns one object, so the caller can always read
                // pagecount.
                sb.Append("[{\"pagecount\":\"0\"}]");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Prepares a contact name or phone number for placement inside a double-quoted JSON value.
        /// A null input becomes an empty string.
        /// </summary>
        private static string EncodeJsonText(string value)
        {
            if (value == null)
            {
                return "";
            }
            // HtmlEncode runs first and turns double quotes into &quot;, so no raw quote can end
            // the string. Backslashes are doubled before the control characters are escaped, so
            // the escapes added for those characters are not doubled again.
            return HttpContext.Current.Server.HtmlEncode(value).Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        }
    }
}
