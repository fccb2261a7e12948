/*
 * Admin-side access to feedback rows: inserting, deleting by ID, and building a hand-made JSON
 * array for one page of feedback, newest first, fifteen per page. Sele_Admin writes each row's
 * text through Json_Escape, and every object repeats the total count and the page count.
 */
using System;
using System.Linq;

namespace DoMain.Repository
{
    /// <summary>
    /// Each repository holds its own Soltato_DB context for its lifetime, so all reads and writes
    /// made through one instance share that context's change tracker.
    /// </summary>
    public class Rep_Auto_Sys_Feedback : DoMain.IRepository.IRep_Auto_Sys_Feedback
    {
        private DoMain.DB_Context.Soltato_DB objDB = new DoMain.DB_Context.Soltato_DB();
        /// <summary>
        /// 后台分页
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public string Sele_Admin(int pageindex)
        {
            // a is the skip offset: page 1 skips 0, page 3 skips 30.
            int a = 0;
            if (pageindex != 1)
            {
                a = (pageindex - 1) * 15;

            }
            var query = from c in objDB.Auto_Sys_Feedback
                        select c;
            query = query.OrderByDescending(ID => ID.Create_Time);
            // Count runs before paging so every object can carry the total and the page count.
            int count = query.Count();
            string ja = "";
            if (count > 0)
            {
                ja += "[";
                if (count > 15)
                {
                    // Page count is count/15 rounded up: 31 gives 2.07, Convert.ToInt32 rounds
                    // that to 2, and 2.07 > 2 bumps it to 3; 38 gives 2.53, which already rounds
                    // to 3.
                    double i = Convert.ToDouble(count) / 15;
                    int j = Convert.ToInt32(i);
                    if (i > j)
                    {
                        j = j + 1;
                    }
                    // Skip and Take apply to the ordered query, so the page is cut after sorting
                    // by Create_Time.
                    foreach (var c in query.Skip(a).Take(15))
                    {
                        ja = ja + "{\"ID\":\"" + c.ID + "\",\"Contents\":\"" + Json_Escape(c.Contents) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + j + "\"},";
                    }
                }
                else
                {
                    // With at most 15 rows, all are written and pagecount is 1, whatever pageindex
                    // is.
                    int i = 1;
                    foreach (var c in query)
                    {
                        ja = ja + "{\"ID\":\"" + c.ID + "\",\"Contents\":\"" + Json_Escape(c.Contents) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + count + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"pagecount\":\"" + i + "\"},";
                    }
                }
                // Drops the trailing comma after the last object, when any object was written.
                if (ja.EndsWith(","))
                {
                    ja = ja.Substring(0, ja.Length - 1);
                }
                ja += "]";
            }
            else
            {
                // No feedback yields a single object with pagecount 0, so the caller still
                // receives an array.
                ja = "[{\"pagecount\":\"0\"}]";
            }
            return ja;

        }
        private static string Json_Escape(string value)
        {
            // Null text becomes an empty string.
            if (value == null)
            {
                return "";
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (ch < 0x20 || ch == '<' || ch == '>' || ch == '&' || ch == '\'' || ch == '\u2028' || ch == '\u2029')
                        {
                            sb.Append("\\u").Append(((int)ch).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(ch);
                        }
                        break;
                }
            }
            return sb.ToString();
        }
        //delet
        public bool Dele(int fbID)
        {
            // FirstOrDefault lets a missing ID return false rather than throw, unlike the spec
            // repositories' Dele.
            var model = objDB.Auto_Sys_Feedback.FirstOrDefault(ID => ID.ID == fbID);
            if (model == null)
            {
                return false;
            }
            objDB.Auto_Sys_Feedback.Add(model);
            objDB.Entry<Models.Auto_Sys_Feedback>(model).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        //ADD
        public bool Add(Models.Auto_Sys_Feedback entity)
        {
            objDB.Auto_Sys_Feedback.Add(entity);
            objDB.Entry<Models.Auto_Sys_Feedback>(entity).State = System.Data.Entity.EntityState.Added;
            // True when at least one row was inserted.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
    }
}
