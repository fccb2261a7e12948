/*
 * Stores, edits and deletes a company's worker records and shapes them for two views: a paged JSON
 * array built by hand for the admin grid, and dropdown item lists that start with a prompt entry.
 * All methods share one database context per repository instance. Every write saves at once and
 * returns whether SaveChanges reported any row. Lookups by Worker_ID use First, so a missing ID
 * throws instead of returning null or false. Every list is filtered on Company_ID, which the grid
 * and dropdown methods receive as user_ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;

namespace DoMain.Repository
{
    /// <summary>
    /// Manages a company's staff and renders them for the admin grid and dropdowns.
    /// </summary>
    public class Rep_Auto_Company_Worker : IRep_Auto_Company_Worker
    {
        /// <summary>
        /// Created with the repository and shared by all its methods, so entities read by
        /// Get_Entity or the lists stay tracked, and a later Update on the same instance edits
        /// those same objects.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        #region IRep_Auto_Company_Worker 成员

        /// <summary>
        /// Add already marks the entity Added, so setting the state again changes nothing; true
        /// means SaveChanges wrote at least one row.
        /// </summary>
        public bool Add(Auto_Company_Worker worker)
        {
            objDB.Auto_Company_Workers.Add(worker);//添加
            objDB.Entry<Auto_Company_Worker>(worker).State = System.Data.Entity.EntityState.Added; //插入
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IRep_Auto_Company_Worker 成员

        public List<Auto_Company_Worker> Get_List_By_ID(int company_ID)
        {

            // Runs at once and returns rows in database order, unsorted; a company with no workers
            // gives an empty list, not null.
            var workers = objDB.Auto_Company_Workers.Where(c => c.Company_ID == company_ID).ToList();
            return workers;
        }

        #endregion

        #region IRep_Auto_Company_Worker 成员

        /// <summary>
        /// Create_Time is reset to now on every edit, which moves the worker up in the grid's date
        /// order.
        /// </summary>
        public bool Update(Auto_Company_Worker worker)
        {
            // Name, Pic_Path, Tel, If_Good and Worker_Name are copied from the argument, while its
            // Create_Time and Company_ID are ignored; First throws when the ID is unknown.
            var work = objDB.Auto_Company_Workers.First(C => C.Worker_ID == worker.Worker_ID);
            work.Create_Time = DateTime.Now.ToLocalTime();
            work.Name = worker.Name;
            work.Pic_Path = worker.Pic_Path;
            work.Tel = worker.Tel;
            work.If_Good = worker.If_Good;
            work.Worker_Name = worker.Worker_Name;
            objDB.Entry<Auto_Company_Worker>(work).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IRep_Auto_Company_Worker 成员

        /// <summary>
        /// Throws when the worker does not exist rather than returning false.
        /// </summary>
        public bool Dele(int work_ID)
        {
            var work = objDB.Auto_Company_Workers.First(C => C.Worker_ID == work_ID);
            objDB.Entry<Auto_Company_Worker>(work).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IRep_Auto_Company_Worker 成员

        /// <summary>
        /// Returns one page of 15 staff as a JSON array. Each object repeats the total count and
        /// page count; with no staff the result is a single object with pagecount 0.
        /// </summary>
        public string Sele_Admin(int pageindex, int user_ID)
        {
            int count = 0;
            // This offset is used only when there are more than 15 workers; with 15 or fewer,
            // every row comes back whatever pageindex is. A page past the end yields no rows, so
            // the result is "[]".
            if (pageindex != 1)
            {
                // Rows to skip: page 3 skips (3-1)*15 = 30.
                count = (pageindex - 1) * 15;
            }
            // Rows with If_Good true come first, newest Create_Time first within each group. The
            // query is deferred, so Count and the loop below each run their own database query.
            var allworks = objDB.Auto_Company_Workers.Where(c => c.Company_ID == user_ID).OrderByDescending(c => c.If_Good).ThenByDescending(c => c.Create_Time);
            string strJson = "";
            int productscount = allworks.Count();
            if (productscount > 0)
            {
                strJson = "[";
                if (productscount > 15)
                {
                    // Rounds up: 31 staff give 31/15 = 2.07, so 3 pages.
                    double pagecount = Convert.ToDouble(productscount) / 15;
                    // Convert.ToInt32 rounds to nearest, so the check below matters only when it
                    // rounded down: 31/15 = 2.07 becomes 2 and is raised to 3, while 40/15 = 2.67
                    // already becomes 3.
                    int pagecount2 = Convert.ToInt32(pagecount);
                    if (pagecount > pagecount2)
                    {
                        pagecount2++;
                    }
                    foreach (var row in allworks.Skip(count).Take(15))
                    {
                        // State holds the text for yes when If_Good is true and for no otherwise.
                        string If_State = "否";
                        if(row.If_Good)
                        {
                            If_State = "是";
                        }
                        // Rows with an empty picture path show the default avatar.
                        string Pic = "/uploadfile/Avatar/default_small.png";
                        // A null Pic_Path passes this check, and JavaScriptStringEncode turns null
                        // into an empty string, so Pic is then empty rather than the default
                        // avatar.
                        if (row.Pic_Path != "")
                        {
                            Pic = row.Pic_Path;
                        }
                        // Every field is written as a quoted string, numbers included; Create_Time
                        // uses DateTime's default ToString, so its format follows the server's
                        // current culture.
                        strJson += "{\"Worker_ID\":\"" + row.Worker_ID + "\",\"Pic\":\"" + Json_Text(Pic) + "\",\"State\":\"" + If_State + "\",\"Name\":\"" + Json_Text(row.Name) + "\",\"Worker_Name\":\"" + Json_Text(row.Worker_Name) + "\",\"Tel\":\"" + Json_Text(row.Tel) + "\",\"Create_Time\":\"" + row.Create_Time + "\",\"count\":\"" + productscount + "\",\"pagecount\":\"" + pagecount2 + "\"},";
                    }

                }
                else
                {
                    foreach (var row in allworks)
                    {
                        
                        string If_State = "否";
                        if(row.If_Good)
                        {
                            If_State = "是";
                        }
                        string Pic = "/uploadfile/Avatar/default_small.png";
                        if (row.Pic_Path != "")
                        {
                            Pic = row.Pic_Path;
                        }
                        
                        // With 15 or fewer workers everything fits on one page, so pagecount is
                        // fixed at 1.
                        strJson += "{\"Worker_ID\":\"" + row.Worker_ID + "\",\"Pic\":\"" + Json_Text(Pic) + "\",\"State\":\"" + If_State + "\",\"Name\":\"" + Json_Text(row.Name) + "\",\"Worker_Name\":\"" + Json_Text(row.Worker_Name) + "\",\"Tel\":\"" + Json_Text(row.Tel) + "\",\"Create_Time\":\"" + row.Create_Time + "\",\"count\":\"" + productscount + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Drops the trailing comma after the last object.
                if (strJson.EndsWith(",")) { strJson = strJson.Substring(0, strJson.Length - 1); }
                strJson += "]";
            }
            else
            {
                strJson = "[{\"pagecount\":\"0\"}]";
            }
            return strJson;
        }

        /// <summary>
        /// Escapes quotes, backslashes and control characters so field text cannot break the JSON
        /// string.
        /// </summary>
        private static string Json_Text(string value)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(value);
        }

        #endregion

        #region IRep_Auto_Company_Worker 成员


        public Auto_Company_Worker Get_Entity(int Worker_ID)
        {
            // First throws when no worker has this ID; the returned entity stays tracked by objDB.
            var work = objDB.Auto_Company_Workers.First(C => C.Worker_ID == Worker_ID);
            return work;
        }

        #endregion

        #region IRep_Auto_Company_Worker 成员


        /// <summary>
        /// The first item, value -1, is the "please choose" prompt and is preselected.
        /// </summary>
        public List<System.Web.Mvc.SelectListItem> Sele_User_Worker(int user_ID)
        {
            // The query runs when the loop enumerates it; workers appear in database order,
            // labelled by Name and valued by Worker_ID.
            var work = objDB.Auto_Company_Workers.Where(C => C.Company_ID == user_ID);
          
            var listitem = new List<System.Web.Mvc.SelectListItem>();
            var item = new System.Web.Mvc.SelectListItem();
            item.Selected = true;
            item.Text = "请选择";
            item.Value = "-1";
            listitem.Add(item);
            foreach (var row in work)
            {
                var item1 = new System.Web.Mvc.SelectListItem();
                item1.Value = row.Worker_ID.ToString();
                item1.Text = row.Name;
                listitem.Add(item1);
            }
            return listitem;
        }

        #endregion

        #region IRep_Auto_Company_Worker 成员

        /// <summary>
        /// Marks the worker matching work_ID as selected; -1 selects the prompt instead.
        /// </summary>
        public List<System.Web.Mvc.SelectListItem> Sele_User_Worker_selected(int user_ID, int work_ID)
        {
            var work = objDB.Auto_Company_Workers.Where(C => C.Company_ID == user_ID);

            var listitem = new List<System.Web.Mvc.SelectListItem>();
            var item = new System.Web.Mvc.SelectListItem();
            // A work_ID that is neither -1 nor the ID of any listed worker leaves every item
            // unselected.
            if (work_ID == -1)
            {
                item.Selected = true;
            }
            item.Text = "请选择";
            item.Value = "-1";
            listitem.Add(item);
            foreach (var row in work)
            {
                var item1 = new System.Web.Mvc.SelectListItem();
                if (work_ID == row.Worker_ID)
                {
                    item1.Selected = true;
                }
                item1.Value = row.Worker_ID.ToString();
                item1.Text = row.Name;
                listitem.Add(item1);
            }
            return listitem;
        }

        #endregion
    }
}
