/*
 * Adds, updates, deletes and lists Auto_Valuer rows through one EF context per instance. Ordered
 * gives the admin page, the drop-down and the full list the same sort: Rank ascending, then newest
 * Create_Time. Sele_Admin builds a JSON array string by hand, escaping text with Json_Value and
 * joining each row's company short name. Update_Rank applies a batch of rank changes and saves
 * them in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;

namespace DoMain.Repository
{
    /// <summary>
    /// 评估师。Lists are ordered by Rank, then newest first.
    /// </summary>
    public class Rep_Auto_Valuer : IRep_Auto_Valuer
    {
        private Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// 添加评估师
        /// </summary>
        public bool Add(Auto_Valuer v)
        {
            objDB.Auto_Valuers.Add(v);
            objDB.Entry(v).State = System.Data.Entity.EntityState.Added;
            // Success means at least one row was written.
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 修改评估师: Name, Tel, Company_ID and Rank are copied; Create_Time is kept.
        /// </summary>
        public bool Update(Auto_Valuer v)
        {
            // Loads the tracked row so only the copied fields change; an unknown ID returns false
            // without saving.
            var model = objDB.Auto_Valuers.FirstOrDefault(c => c.Auto_Valer_ID == v.Auto_Valer_ID);
            if (model == null)
            {
                return false;
            }
            model.Name = v.Name;
            model.Tel = v.Tel;
            model.Company_ID = v.Company_ID;
            model.Rank = v.Rank;
            // Marking the entity Modified makes EF write every column of the row, unchanged ones
            // included.
            objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 删除评估师
        /// </summary>
        public bool Dele(int Valuer_ID)
        {
            var model = objDB.Auto_Valuers.FirstOrDefault(c => c.Auto_Valer_ID == Valuer_ID);
            if (model == null)
            {
                return false;
            }
            // The row is read first because the delete goes through a tracked entity; an unknown
            // ID returns false.
            objDB.Entry(model).State = System.Data.Entity.EntityState.Deleted;
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 后台评估师列表, 15 a page: [{...,"count":total,"pagecount":pages}], or
        /// [{"pagecount":"0"}] when empty.
        /// </summary>
        public string Sele_Admin(int pageindex)
        {
            int count = objDB.Auto_Valuers.Count();
            if (count == 0)
            {
                return "[{\"pagecount\":\"0\"}]";
            }
            // Ceiling division by 15: 31 rows give 3 pages.
            int pagecount = (count + 14) / 15;
            // Page 0 or below is treated as page 1; a page past the end yields no rows and returns
            // "[]".
            int skip = pageindex > 1 ? (pageindex - 1) * 15 : 0;
            var rows = Ordered().Skip(skip).Take(15).ToList();
            StringBuilder sb = new StringBuilder("[");
            foreach (var c in rows)
            {
                // One extra query per row finds the company whose User_ID equals Company_ID; none
                // gives 暂无.
                var company = objDB.Auto_Company_Infos.FirstOrDefault(k => k.User_ID == c.Company_ID);
                // Every value, numbers included, is emitted as a JSON string; Create_Time uses the
                // default DateTime text of the server culture.
                sb.Append("{\"Auto_Valer_ID\":\"" + c.Auto_Valer_ID + "\",\"Name\":\"" + Json_Value(c.Name)
                    + "\",\"Tel\":\"" + Json_Value(c.Tel) + "\",\"Company_ID\":\"" + c.Company_ID
                    + "\",\"Company_Name\":\"" + Json_Value(company == null ? "暂无" : company.Company_Short_Name)
                    + "\",\"Rank\":\"" + c.Rank + "\",\"Create_Time\":\"" + c.Create_Time
                    + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount + "\"},");
            }
            // Drops the trailing comma left by the last row; with no rows the last character is
            // "[" and stays.
            if (sb[sb.Length - 1] == ',') { sb.Remove(sb.Length - 1, 1); }
            sb.Append("]");
            return sb.ToString();
        }

        /// <summary>
        /// 根据编号查询评估师, null when missing.
        /// </summary>
        public Auto_Valuer Get_Entity(int value_ID)
        {
            return objDB.Auto_Valuers.FirstOrDefault(c => c.Auto_Valer_ID == value_ID);
        }

        /// <summary>
        /// 更新排序: each entry is "rank|Auto_Valer_ID"; empty entries are skipped.
        /// </summary>
        public bool Update_Rank(string[] ID)
        {
            foreach (string s in ID)
            {
                if (string.IsNullOrWhiteSpace(s))
                {
                    continue;
                }
                string[] node = s.Split('|');
                // "2|15" sets valuer 15 to rank 2. A non-numeric part, or an entry without "|",
                // throws before SaveChanges, so none of the batch is saved.
                int rank = Convert.ToInt32(node[0]);
                int valuer_ID = Convert.ToInt32(node[1]);
                var model = objDB.Auto_Valuers.FirstOrDefault(c => c.Auto_Valer_ID == valuer_ID);
                if (model != null)
                {
                    model.Rank = rank;
                    objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
                }
            }
            // All changes save in one call; returns false when none of the listed valuers exists.
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 评估师下拉列表, led by a preselected placeholder whose value is empty (all valuers).
        /// </summary>
        public List<SelectListItem> sele_Value_List()
        {
            List<SelectListItem> list = new List<SelectListItem>();
            list.Add(new SelectListItem { Text = "≡ 请选择评估师 ≡", Value = "", Selected = true });
            foreach (var v in Ordered().ToList())
            {
                list.Add(new SelectListItem { Text = v.Name, Value = v.Auto_Valer_ID.ToString() });
            }
            return list;
        }

        /// <summary>
        /// 全部评估师
        /// </summary>
        public List<Auto_Valuer> Sele_entity_list()
        {
            return Ordered().ToList();
        }

        private IQueryable<Auto_Valuer> Ordered()
        {
            // Equal Rank values fall back to newest Create_Time first.
            return objDB.Auto_Valuers.OrderBy(c => c.Rank).ThenByDescending(c => c.Create_Time);
        }

        private static string Json_Value(object value)
        {
            // Convert.ToString turns null into ""; JavaScriptStringEncode escapes quotes and
            // backslashes but adds no surrounding quotes, which Sele_Admin writes itself.
            return HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
        }
    }
}
