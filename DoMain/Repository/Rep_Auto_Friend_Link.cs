/*
 * Reads and writes friend-link rows through one Soltato_DB context held per instance, and builds
 * the type drop-down lists from Auto_Classs rows whose Pid is 1. The writes (Add, Dele, Update,
 * Update_Rank) set entity states and report success when SaveChanges writes at least one row.
 * Sele_Link returns a hand-built JSON array of up to 15 links a page, where each object carries
 * its class name plus the total and page counts. The two Firend_Link methods return plain lists.
 * Because the context lives as long as the repository, entities loaded by one call stay tracked
 * for later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using DoMain.DB_Context;
using System.Data;
using System.Data.Entity;
using DoMain.IRepository;
using System.Web.Mvc;

namespace DoMain.Repository
{
    /// <summary>
    /// 友情链接操作类
    /// </summary>
    public class Rep_Auto_Friend_Link : IRep_Auto_Friend_Link
    {
        /// <summary>
        /// 添加链接
        /// </summary>
        /// <param name="f">对象</param>
        /// <returns></returns>
        public bool Add(Auto_Friend_Link f)
        {
            // Add already marks f as Added, so setting the state on the next line leaves it
            // unchanged.
            objDB.Auto_Friend_Links.Add(f);
            objDB.Entry(f).State = EntityState.Added;
            // Returns true only when SaveChanges reports at least one affected row, and false when
            // it reports zero.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查找对象实体
        /// </summary>
        /// <param name="link_ID">id</param>
        /// <returns></returns>
        public Auto_Friend_Link Sele_Entity(int link_ID)
        {

            IQueryable<Auto_Friend_Link> link = objDB.Auto_Friend_Links.Where(c => c.Link_ID == link_ID);
            // First throws InvalidOperationException when no link has this ID; it never returns
            // null.
            Auto_Friend_Link f = link.First();
            return f;

        }
        /// <summary>
        /// 查询类型
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> Sele_Friend_Link_All()
        {
            List<SelectListItem> list = new List<SelectListItem>();
            // Only classes whose Pid is 1 are offered, in Rank order, and the projection fetches
            // just the ID and the name.
            var db = objDB.Auto_Classs.Where(c => c.Pid == 1).OrderBy(c => c.Rank).Select(c => new { c.Class_ID, c.Item_Name });
            // A placeholder with an empty value heads the list and is preselected, so a form where
            // no type is chosen posts an empty value.
            SelectListItem first = new SelectListItem();
            first.Selected = true;
            first.Text = "≡ 请选择类型 ≡";
            first.Value = "";
            list.Add(first);
            foreach (var item in db)
            {

                SelectListItem select = new SelectListItem();
                select.Text = item.Item_Name;
                select.Value = item.Class_ID.ToString();
                list.Add(select);
            }
            return list;
        }
        /// <summary>
        /// 查询类型
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> Sele_Friend_Link_All_Selected(int Pid)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            var db = objDB.Auto_Classs.Where(c => c.Pid == 1).OrderBy(c => c.Rank).Select(c => new { c.Class_ID, c.Item_Name });
            SelectListItem first = new SelectListItem();
            first.Selected = true;
            first.Text = "≡ 请选择类型 ≡";
            first.Value = "";
            list.Add(first);
            foreach (var item in db)
            {

                SelectListItem select = new SelectListItem();
                
                // The item whose Class_ID equals Pid is also marked selected. For example, Pid 5
                // selects the class with ID 5, while a Pid that matches no class leaves only the
                // placeholder selected.
                if (Pid == item.Class_ID)
                {
                    select.Selected = true;
                    select.Text = item.Item_Name;
                    select.Value = item.Class_ID.ToString();
                }
                else
                {
                    select.Text = item.Item_Name;
                    select.Value = item.Class_ID.ToString();
                }
                list.Add(select);
            }
            return list;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="link_ID">id</param>
        /// <returns></returns>
        public bool Dele(int link_ID)
        {
            // Deletes without loading the row: a stub that carries only the key is attached and
            // marked Deleted, so SaveChanges deletes by Link_ID.
            Auto_Friend_Link f = new Auto_Friend_Link();
            f.Link_ID = link_ID;
            objDB.Auto_Friend_Links.Add(f);
            objDB.Entry(f).State = EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="f">对象</param>
        /// <returns></returns>
        public bool Update(Auto_Friend_Link f)
        {
            // Loads the stored row and copies only the name, URL, Pid and Rank onto it, so its
            // other columns keep their stored values.
            Auto_Friend_Link link = objDB.Auto_Friend_Links.FirstOrDefault(ID => ID.Link_ID == f.Link_ID);
            link.Link_Name = f.Link_Name;
            link.Link_Url = f.Link_Url;
            link.Pid = f.Pid;
            link.Rank = f.Rank;
            objDB.Auto_Friend_Links.Add(link);
            // Marking the whole entity Modified makes SaveChanges write every column, not just the
            // four copied above.
            objDB.Entry(link).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="link_ID"></param>
        /// <param name="Rank"></param>
        /// <returns></returns>
        public bool Update_Rank(string[] link_ID,string[] Rank)
        {
            // link_ID and Rank are parallel arrays: Rank[i] is the new rank for link_ID[i], so
            // Rank needs at least as many entries as link_ID.
            for (int i = 0; i < link_ID.Length; i++)
            {
                // Blank IDs are skipped; every other ID must parse as an integer, or
                // Convert.ToInt32 throws.
                if (link_ID[i].ToString() != "")
                {
                    int ID = Convert.ToInt32(link_ID[i]);
                    Auto_Friend_Link link = objDB.Auto_Friend_Links.FirstOrDefault(rowid => rowid.Link_ID == ID);
                    link.Rank = Convert.ToInt32(Rank[i]);
                    objDB.Auto_Friend_Links.Add(link);
                    objDB.Entry(link).State = EntityState.Modified;
                }
            }
            // All rank changes are saved together in one SaveChanges call. If every ID was blank,
            // nothing is written and the method returns false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查询链接
        /// </summary>
        /// <param name="pageindex">页码</param>
        /// <returns></returns>
        public string Sele_Link(int pageindex)
        {
            int add = 0;
            // Offset of the requested page at 15 rows a page: page 1 skips 0 rows and page 3 skips
            // 30.
            add = pageindex == 1 ? 0 : ((pageindex - 1) * 15);
            IOrderedQueryable<Auto_Friend_Link> f = objDB.Auto_Friend_Links.OrderBy(c => c.Rank);
            int count = f.Count();
            string json = "";
            if (count > 0)
            {
                json = "[";
                // Paging applies only when there are more than 15 links. With 15 or fewer, every
                // link is emitted, pageindex is ignored and pagecount is fixed at 1.
                if (count > 15)
                {
                    double pagecount = Convert.ToDouble(count) / 15;
                    // Convert.ToInt32 rounds to the nearest integer, so the check below adds a
                    // page only when it rounded down. For example, 31 links give 2.07, which
                    // rounds to 2 and is raised to 3, while 38 links give 2.53, which rounds to 3
                    // and is kept.
                    int pagecount2 = Convert.ToInt32(pagecount);
                    if (pagecount > pagecount2)
                    {
                        pagecount2++;
                    }
                    foreach (Auto_Friend_Link link in f.Skip(add).Take(15))
                    {
                        // Each link costs one extra query to fetch its class name, and First
                        // throws if the link's Pid matches no class.
                        IQueryable<Auto_Class> auto = objDB.Auto_Classs.Where(a => (a.Class_ID == link.Pid));
                        var w = auto.Select(a => new { a.Item_Name });
                        string Pid_Name = w.First().Item_Name;
                        // Every value is emitted as a JSON string, and each object repeats the
                        // total count and page count. Text values are JavaScript-string encoded.
                        json += "{\"Link_ID\":\"" + link.Link_ID + "\",\"Link_Name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(link.Link_Name) + "\",\"Pid_Name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(Pid_Name) + "\",\"Link_Url\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(link.Link_Url) + "\",\"Rank\":\"" + link.Rank + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount2 + "\"},";   
                    }
                }
                else
                {
                    foreach (Auto_Friend_Link link in f)
                    {
                        IQueryable<Auto_Class> auto = objDB.Auto_Classs.Where(a => (a.Class_ID == link.Pid));
                        var w = auto.Select(a => new { a.Item_Name });
                        string Pid_Name = w.First().Item_Name;
                        json += "{\"Link_ID\":\"" + link.Link_ID + "\",\"Link_Name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(link.Link_Name) + "\",\"Pid_Name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(Pid_Name) + "\",\"Link_Url\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(link.Link_Url) + "\",\"Rank\":\"" + link.Rank + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";

                    }
                }
              
                // Removes the trailing comma left by the last object before the array is closed.
                if (json.EndsWith(",")) { json = json.Substring(0, json.Length - 1); }
                json += "]";
            }
            else
            {
                // With no links, the array holds a single object whose pagecount is 0, so callers
                // still receive a page count.
                json = "[{\"pagecount\":\"0\"}]";
            }
            return json;
        }
        /// <summary>
        /// 根据分类ID获取资料列表
        /// </summary>
        /// <param name="pid">分类ID</param>
        /// <returns></returns>
        public List<Auto_Friend_Link> Firend_Link_Index(int pid)
        {
            // Returns the links of one class, ordered by Rank.
            List<Auto_Friend_Link> list = objDB.Auto_Friend_Links.Where(c => c.Pid == pid).OrderBy(c => c.Rank).ToList();
            return list;
        }
        /// <summary>
        /// 返回所有的友情链接
        /// </summary>
        /// <param></param>
        /// <returns></returns>
        public List<Auto_Friend_Link> Firend_Link_All()
        {
            // Returns every link with no OrderBy, so the row order is not specified.
            List<Auto_Friend_Link> list = objDB.Auto_Friend_Links.ToList();
            return list;
        }

        /// <summary>
        /// One context per repository instance, shared by every method, so it keeps tracking
        /// entities for as long as the repository lives.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
    }
}
