/*
 * Stores, edits and lists HR job postings through one Entity Framework context that lives as long
 * as the repository object, so entities loaded by one call stay tracked for later calls on the
 * same instance. The paged methods filter and sort postings, then build a JSON array by string
 * concatenation, 15 rows to a page. Every object in that array repeats the total row count and
 * page count. An empty result becomes a single object with pagecount 0. Sele_To_List loads the
 * newest postings and overwrites several of their fields with company and site link data for
 * display.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace DoMain.Repository
{
    public class Rep_Auto_Company_HR : IRep_Auto_Company_HR
    {
        /// <summary>
        /// Shared by every method, so a later SaveChanges also writes any pending changes left on
        /// this context by earlier calls.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// Returns true when SaveChanges reports at least one written row.
        /// </summary>
        public bool Add(Auto_Company_HR hr)
        {
            this.objDB.Auto_Company_HRs.Add(hr);
            this.objDB.Entry(hr).State = System.Data.Entity.EntityState.Added;
            if (this.objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        public bool Update(Auto_Company_HR hr)
        {
            // First throws if no posting has this Hr_ID. Only the fields copied below change, so
            // User_ID keeps its stored value.
            Auto_Company_HR entity = this.objDB.Auto_Company_HRs.First(ID => ID.Hr_ID == hr.Hr_ID);
            entity.Begin_Time = hr.Begin_Time;
            entity.Create_Time = hr.Create_Time;
            entity.End_Time = hr.End_Time;
            entity.Hr_Branch = hr.Hr_Branch;
            entity.Hr_Diploma = hr.Hr_Diploma;
            entity.Hr_Name = hr.Hr_Name;
            entity.Hr_No = hr.Hr_No;
            entity.Hr_Work = hr.Hr_Work;
            entity.Hr_Year = hr.Hr_Year;
            this.objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (this.objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lists one user's postings, newest Create_Time first.
        /// </summary>
        public string Sele_Admin(int pageindex, int user_ID)
        {
            int curindex = 0;
            if (pageindex != 1)
            {
                // Page 3 skips (3 - 1) * 15 = 30 rows and starts at the 31st.
                curindex = (pageindex - 1) * 15;
            }
            string json = "";
            var cc = from c in this.objDB.Auto_Company_HRs where c.User_ID == user_ID select c;
            cc = cc.OrderByDescending(C => C.Create_Time);
            int count = cc.Count();
            if (count > 0)
            {
                json = "[";
                if (count > 15)
                {
                    // This rounds the page count up. With 40 rows, 40 / 15 = 2.67, Convert.ToInt32
                    // rounds that to 3, and 2.67 > 3 is false, so 3 stays. With 31 rows, 2.07
                    // rounds to 2, and 2.07 > 2 adds one, giving 3.
                    double pagecount = (Convert.ToDouble(count) / 15);
                    int pagecounts = Convert.ToInt32(pagecount);
                    if (pagecount > pagecounts)
                    {
                        pagecounts = pagecounts + 1;
                    }
                    foreach (var item in cc.Skip(curindex).Take(15))
                    {
                        string state = "发布中";
                        // The first label stays while End_Time is still ahead of the current time;
                        // the second replaces it once End_Time has passed.
                        if (item.End_Time < System.DateTime.Now.ToLocalTime())
                        {
                            state = "已过期";
                        }
                        // Text values are escaped for a JSON string, so a quote in Hr_Name or
                        // Hr_Branch stays inside its value.
                        json += "{\"Hr_ID\":\"" + item.Hr_ID + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"Hr_Name\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Name) + "\",\"Hr_Branch\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Branch) + "\",\"State\":\"" + state + "\",\"Hr_No\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_No) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecounts + "\"},";
                    }
                }
                else
                {
                    // With 15 rows or fewer, every row is written whatever pageindex is, and
                    // pagecount is fixed at 1.
                    foreach (var item in cc)
                    {
                        string state = "发布中";
                        if (item.End_Time < System.DateTime.Now.ToLocalTime())
                        {
                            state = "已过期";
                        }
                        json += "{\"Hr_ID\":\"" + item.Hr_ID + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"Hr_Name\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Name) + "\",\"Hr_Branch\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Branch) + "\",\"State\":\"" + state + "\",\"Hr_No\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_No) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + 1 + "\"},";
                    }
                }
                // Removes the comma that follows the last object, so the array closes cleanly.
                if (json.EndsWith(",")) { json = json.Substring(0, json.Length - 1); }
                json += "]";
            }
            else
            {
                json = "[{\"pagecount\":\"0\"}]";
            }
            return json;
        }

        /// <summary>
        /// Lists postings from all users, each with its company's short name. end = 1 keeps expired
        /// postings, end = 2 keeps running ones, and any other value keeps all of them.
        /// </summary>
        public string Sele_Admin_All(int pageindex, int end)
        {
            int curindex = 0;
            if (pageindex != 1)
            {
                curindex = (pageindex - 1) * 15;
            }
            string json = "";
            var cc = from c in this.objDB.Auto_Company_HRs select c;
            if (end == 1)
            {
                cc = cc.Where(C => C.End_Time < System.DateTime.Now);
            }
            if (end == 2)
            {
                cc = cc.Where(C => C.End_Time > System.DateTime.Now);
            }
            cc = cc.OrderByDescending(C => C.Create_Time);
            // The later OrderByDescending sets the sort used, so rows come out by Hr_ID
            // descending.
            cc = cc.OrderByDescending(C => C.Hr_ID);
            int count = cc.Count();
            if (count > 0)
            {
                json = "[";
                if (count > 15)
                {
                    double pagecount = (Convert.ToDouble(count) / 15);
                    int pagecounts = Convert.ToInt32(pagecount);
                    if (pagecount > pagecounts)
                    {
                        pagecounts = pagecounts + 1;
                    }
                    foreach (var item in cc.Skip(curindex).Take(15))
                    {
                        string state = "发布中";
                        if (item.End_Time < System.DateTime.Now.ToLocalTime())
                        {
                            state = "已过期";
                        }
                        string Short_Name = "";
                        int ids = item.User_ID;
                        // Runs one extra query per row to get the company short name.
                        // FirstOrDefault returns null when the company has no info row, and
                        // the name is then left empty.
                        var shortname = from m in this.objDB.Auto_Company_Infos where m.User_ID == item.User_ID select new { m.Company_Short_Name };
                        Short_Name = shortname.Select(s => s.Company_Short_Name).FirstOrDefault();
                        json += "{\"Hr_ID\":\"" + item.Hr_ID + "\",\"Company_Short_Name\":\"" + HttpUtility.JavaScriptStringEncode(Short_Name) + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"Hr_Name\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Name) + "\",\"Hr_Branch\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Branch) + "\",\"State\":\"" + state + "\",\"Hr_No\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_No) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecounts + "\"},";
                    }
                }
                else
                {
                    foreach (var item in cc)
                    {
                        string state = "发布中";
                        if (item.End_Time < System.DateTime.Now.ToLocalTime())
                        {
                            state = "已过期";
                        }
                        string Short_Name = "";
                        int ids = item.User_ID;
                        var shortname = from m in this.objDB.Auto_Company_Infos where m.User_ID == item.User_ID select new { m.Company_Short_Name };
                        Short_Name = shortname.Select(s => s.Company_Short_Name).FirstOrDefault();
                        json += "{\"Hr_ID\":\"" + item.Hr_ID + "\",\"Company_Short_Name\":\"" + HttpUtility.JavaScriptStringEncode(Short_Name) + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"Hr_Name\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Name) + "\",\"Hr_Branch\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Branch) + "\",\"State\":\"" + state + "\",\"Hr_No\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_No) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + 1 + "\"},";
                    }
                }
                if (json.EndsWith(",")) { json = json.Substring(0, json.Length - 1); }
                json += "]";
            }
            else
            {
                json = "[{\"pagecount\":\"0\"}]";
            }
            return json;
        }

        /// <summary>
        /// Gives the same query and JSON as Sele_Admin for the same arguments.
        /// </summary>
        public string Sele_Admin_SEARCH(int pageindex, int user_ID)
        {
            int curindex = 0;
            if (pageindex != 1)
            {
                curindex = (pageindex - 1) * 15;
            }
            string json = "";
            var cc = from c in this.objDB.Auto_Company_HRs where c.User_ID == user_ID select c;
            cc = cc.OrderByDescending(C => C.Create_Time);
            int count = cc.Count();
            if (count > 0)
            {
                json = "[";
                if (count > 15)
                {
                    double pagecount = (Convert.ToDouble(count) / 15);
                    int pagecounts = Convert.ToInt32(pagecount);
                    if (pagecount > pagecounts)
                    {
                        pagecounts = pagecounts + 1;
                    }
                    foreach (var item in cc.Skip(curindex).Take(15))
                    {
                        string state = "发布中";
                        if (item.End_Time < System.DateTime.Now.ToLocalTime())
                        {
                            state = "已过期";
                        }
                        json += "{\"Hr_ID\":\"" + item.Hr_ID + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"Hr_Name\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Name) + "\",\"Hr_Branch\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Branch) + "\",\"State\":\"" + state + "\",\"Hr_No\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_No) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecounts + "\"},";
                    }
                }
                else
                {
                    foreach (var item in cc)
                    {
                        string state = "发布中";
                        if (item.End_Time < System.DateTime.Now.ToLocalTime())
                        {
                            state = "已过期";
                        }
                        json += "{\"Hr_ID\":\"" + item.Hr_ID + "\",\"Create_Time\":\"" + item.Create_Time.ToShortDateString() + "\",\"Hr_Name\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Name) + "\",\"Hr_Branch\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_Branch) + "\",\"State\":\"" + state + "\",\"Hr_No\":\"" + HttpUtility.JavaScriptStringEncode(item.Hr_No) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + 1 + "\"},";
                    }
                }
                if (json.EndsWith(",")) { json = json.Substring(0, json.Length - 1); }
                json += "]";
            }
            else
            {
                json = "[{\"pagecount\":\"0\"}]";
            }
            return json;
        }

        /// <summary>
        /// First throws when the ID has no row, so that case never returns false.
        /// </summary>
        public bool Dele(int ID)
        {
            Auto_Company_HR hr = this.objDB.Auto_Company_HRs.First(C => C.Hr_ID == ID);
            this.objDB.Entry(hr).State = System.Data.Entity.EntityState.Deleted;
            if (this.objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Throws when no posting has this ID instead of returning null.
        /// </summary>
        public Auto_Company_HR Get_By_ID(int hr_ID)
        {
            Auto_Company_HR hr = this.objDB.Auto_Company_HRs.First(ID => ID.Hr_ID == hr_ID);
            return hr;
        }

        /// <summary>
        /// Gives each listed posting a new Create_Time of now, which moves it to the top of the
        /// lists sorted by Create_Time.
        /// </summary>
        public bool Update_All(string[] str_ID)
        {
            for (int i = 0; i < str_ID.Length; i++)
            {
                // Empty entries and "on" entries are skipped. Any other entry that is not an
                // integer makes Convert.ToInt32 throw before anything is saved.
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int ID = Convert.ToInt32(str_ID[i]);
                    Auto_Company_HR model = this.objDB.Auto_Company_HRs.First(C => C.Hr_ID == ID);
                    model.Create_Time = System.DateTime.Now.ToLocalTime();
                    this.objDB.Auto_Company_HRs.Add(model);
                    // The entity is already tracked, and the Modified state set here governs how
                    // SaveChanges writes it.
                    this.objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
                }
            }
            // All the changes go out in one SaveChanges, and true means at least one row was
            // written.
            if (this.objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies only the three HR contact fields onto the company info row that has the same
        /// User_ID; First throws if no such row exists.
        /// </summary>
        public bool Update_Hr(Auto_Company_Info info)
        {
            Auto_Company_Info info_Company = this.objDB.Auto_Company_Infos.First(C => C.User_ID == info.User_ID);
            info_Company.Hr_Tel = info.Hr_Tel;
            info_Company.Hr_Email = info.Hr_Email;
            info_Company.Hr_Person = info.Hr_Person;
            this.objDB.Auto_Company_Infos.Add(info_Company);
            this.objDB.Entry(info_Company).State = System.Data.Entity.EntityState.Modified;
            if (this.objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts postings whose End_Time is now or later, in other words the postings not yet
        /// expired.
        /// </summary>
        public int Get_Hr_No()
        {
            System.DateTime time = System.DateTime.Now.ToLocalTime();
            var aa = from c in this.objDB.Auto_Company_HRs where c.End_Time >= time select c;
            return aa.Count();
        }

        /// <summary>
        /// Returns every posting owned by this user, in no set order.
        /// </summary>
        public List<Auto_Company_HR> Get_List(int User_ID)
        {
            var aa = (from c in this.objDB.Auto_Company_HRs where c.User_ID == User_ID select c) as IQueryable<Auto_Company_HR>;
            return aa.ToList();
        }

        /// <summary>
        /// Takes the newest postings and reuses their fields to carry display data. Hr_Diploma
        /// holds the company short name and Hr_Work holds a link target. Hr_Year holds "4" or "1"
        /// for the theme. Hr_ID holds 0 for a company's own open domain and 1 for a site-subdomain
        /// link; it is left as is in the remaining case.
        /// </summary>
        public List<Auto_Company_HR> Sele_To_List(int count)
        {
            DateTime time = DateTime.Now.ToLocalTime();
            // Takes the given count of rows, highest Create_Time first.
            var query = this.objDB.Auto_Company_HRs.OrderByDescending(c => c.Create_Time).Take(count).AsQueryable();
            Models.Auto_Sys_Config config = this.objDB.Auto_Sys_Configs.FirstOrDefault();
            Uri site_uri = new Uri(config.Site_Domain);
            foreach (var item in query)
            {
                Auto_Company_Info m = this.objDB.Auto_Company_Infos.Where(c => c.User_ID == item.User_ID).FirstOrDefault();
                // A posting whose company has no info row gets an empty short name here and an
                // empty link below.
                item.Hr_Diploma = m != null ? m.Company_Short_Name : "";
                // Companies flagged If_Open use their own Erji_Dns value as the link, and Hr_Year
                // records whether the theme is 4.
                if (m != null && m.If_Open)
                {
                    item.Hr_Work = m.Erji_Dns;
                    if (m.Theme_ID == 4)
                    {
                        item.Hr_Year = "4";
                    }
                    else
                    {
                        item.Hr_Year = "1";
                    }
                    item.Hr_ID = 0;
                }
                else
                {
                    // With If_Domain set, the link is a subdomain of the site host. Without it,
                    // the link is a path under Site_Domain, such as Site_Domain + "/dealer".
                    if (config.If_Domain)
                    {
                        item.Hr_ID = 1;
                        if (m != null)
                        {
                            if (m.Theme_ID == 4)
                            {
                                item.Hr_Work = "dealer." + site_uri.Host.Replace("www.", string.Empty);
                            }
                            else
                            {
                                item.Hr_Work = "vip." + site_uri.Host.Replace("www.", string.Empty);
                            }
                        }
                        else
                        {
                            item.Hr_Work = "";
                        }

                    }
                    else
                    {
                        if(m!=null)
                        {
                                if (m.Theme_ID == 4)
                                {
                                    item.Hr_Work = config.Site_Domain + "/" + "dealer";
                                }
                                else
                                {
                                    item.Hr_Work = config.Site_Domain + "/" + "vip";
                                }
                        }
                        else
                        {
                            item.Hr_Work = "";
                        }
                    }
                }
            }
            // This runs the query a second time. The context returns the same tracked objects, so
            // the fields set in the loop appear in the list it returns.
            return query.ToList();
        }
    }
}
