/*
 * Reads and writes campaign sign-up rows through one Entity Framework context and turns them into
 * admin and dealer views. The write methods follow one pattern. Each loads a row by its sign-up
 * id, changes some fields, forces the entry state and reports whether SaveChanges wrote anything.
 * The listing methods page a query fifteen rows at a time and run separate queries per row for the
 * campaign, model or brand, colour, worker and area, then map numeric codes to Chinese labels.
 * They build the result by hand as HTML table rows or as a JSON array string, and an empty JSON
 * result is a one-element array holding only pagecount 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain;
using DoMain.Models;
using DoMain.IRepository;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
namespace DoMain.Repository
{
    /// <summary>
    /// 共用的报名表
    /// </summary>
    public class Rep_Auto_Car_Tg_BM : IRep_Auto_Car_Tg_BM
    {
        /// <summary>
        /// One context per repository instance, shared by every method, so rows loaded by one call
        /// stay tracked by this context and are returned again by later queries on the same
        /// instance.
        /// </summary>
        DB_Context.Soltato_DB objDB = new DB_Context.Soltato_DB();

        /// <summary>
        /// Prepares a value for a double-quoted JSON string. Convert.ToString turns a null object
        /// into an empty string, HtmlEncode turns markup characters into entities, and
        /// JavaScriptStringEncode then escapes what would end or break the literal. The client
        /// therefore gets HTML-encoded text once the JSON is parsed. For example, a name a&lt;b
        /// arrives as a&amp;lt;b.
        /// </summary>
        private static string Json_Str(object value)
        {
            return HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Convert.ToString(value)));
        }


        #region 新建活动报名
        /// <summary>
        /// 新建活动报名
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Add(Auto_Car_Tg_BM entity)
        {
            // Inserts the given entity as a new row, and the explicit Added state repeats what
            // DbSet.Add already sets. SaveChanges returns how many entities it wrote, so one
            // insert gives true and zero gives false. A database error throws rather than
            // returning false.
            objDB.Auto_Car_Tg_BMs.Add(entity);
            objDB.Entry<Auto_Car_Tg_BM>(entity).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region 修改活动报名处理状态
        /// <summary>
        /// 修改活动报名处理状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="Tg_bm_ID"></param>
        /// <returns></returns>
        public bool Update_State(int state, int Tg_bm_ID)
        {
            // Loads the row by sign-up id, so the id must exist. FirstOrDefault yields null for an
            // unknown id, and the assignment below then throws a NullReferenceException instead of
            // returning false.
            Auto_Car_Tg_BM c = objDB.Auto_Car_Tg_BMs.Where(ID => ID.Bao_Min_ID == Tg_bm_ID).FirstOrDefault();
            c.State = state;
            // The row is already tracked from the query, so Add only switches it to Added. The
            // next line overrides that with Modified, which makes SaveChanges issue an UPDATE of
            // every column instead of an INSERT. Because all columns count as changed, the save
            // reports one entity and returns true even when the status already had this value.
            objDB.Auto_Car_Tg_BMs.Add(c);
            objDB.Entry<Auto_Car_Tg_BM>(c).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="bm_ID"></param>
        /// <returns></returns>
        public bool Dele(int bm_ID)
        {
            // Same lookup as the status update: an unknown id leaves c null, and the Add below
            // throws instead of the method returning false. Add followed by the Deleted state
            // makes SaveChanges issue a DELETE for this row, and one deleted row gives true.
            Auto_Car_Tg_BM c = objDB.Auto_Car_Tg_BMs.Where(ID => ID.Bao_Min_ID == bm_ID).FirstOrDefault();
            objDB.Auto_Car_Tg_BMs.Add(c);
            objDB.Entry<Auto_Car_Tg_BM>(c).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 管理后台，查询指定时间之后的报名
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public string Sele_Admin_Dao(DateTime time)
        {
            // Sign-ups created at or after the given time, highest id first. The query is not
            // materialized here, so the Count below and the foreach each send their own query to
            // the database.
            IOrderedQueryable<Auto_Car_Tg_BM> cs = objDB.Auto_Car_Tg_BMs.Where(c => c.Create_Time >= time).OrderByDescending(c => c.Bao_Min_ID);
            string str = "";
            // With no rows only the placeholder text is returned, since the loop adds nothing.
            // Otherwise the result is a run of table rows with no surrounding table element, meant
            // to be placed inside one by the caller.
            if(cs.Count()==0)
            {
                str = "暂无数据";
            }
            foreach (Auto_Car_Tg_BM c in cs)
            {
                // Each row triggers up to four further queries: campaign existence, campaign name,
                // model name and colour. A sign-up whose campaign row no longer exists is labelled
                // with the deleted placeholder instead of failing.
                var TG = objDB.Auto_Car_Tgs.Where(g => g.Tg_ID == c.Tg_ID).Select(g => new { g.Tg_Name });
                string str_tg = "已删除";
                if (TG.Any())
                {
                    str_tg = TG.First().Tg_Name;
                }
                // The model name comes from the parameter table, matching its Car_ID against the
                // sign-up's Brand_ID. First throws when no parameter row matches, so every listed
                // sign-up needs a matching row there.
                var sc = objDB.Auto_CanShus.Where(k => k.Car_ID == c.Brand_ID).Select(k => new { k.车型名称 }); ;
                string str_brand = sc.First().车型名称;
                string str_fk = "";
                // Payment type 1 is shown as full payment, and any other value, including 0, is
                // shown as instalments.
                if (c.Fu_Kuan_Type == 1)
                {
                    str_fk = "全额付款";
                }
                else
                {
                    str_fk = "分期付款";
                }
                string str_state = "";
                // Status codes map to labels: 2 not handled, 3 to follow up, 4 confirmed, 5
                // bought, 6 invalid. Any other code leaves the label empty. The same mapping is
                // repeated in every listing method and matches the values offered by
                // Sele_State_Selected, so a new status has to be added in all of them.
                if (c.State == 2)
                {
                    str_state = "未处理";
                }
                else if (c.State == 3)
                {
                    str_state = "待跟进";
                }
                else if (c.State == 5)
                {
                    str_state = "已购买";
                }
                else if (c.State == 4)
                {
                    str_state = "已确认";
                }
                else if (c.State == 6)
                {
                    str_state = "无效";
                }
                string str_sex = "";
                // Sex 1 is shown as male, and every other value is shown as female.
                if (c.Sex == 1)
                {
                    str_sex = "男";
                }
                else
                {
                    str_sex = "女";
                }
                // The colour name comes from the class table by Color_ID, and First throws when
                // that id has no row.
                var xq = objDB.Auto_Classs.First(C => C.Class_ID == c.Color_ID);
                // Text fields are HTML-encoded before concatenation, while the creation time and
                // the three fixed labels are inserted as they are. The time is formatted in the
                // server's current culture. The model name fills two cells.
                str += " <tr><td width=\"100\">姓名：" + HttpUtility.HtmlEncode(c.Name) + "</td><td width=\"100\">活动名称：" + HttpUtility.HtmlEncode(str_tg) + "</td><td width=\"150\">手机号：" + HttpUtility.HtmlEncode(c.Tel) + "</td><td width=\"100\">车型：" + HttpUtility.HtmlEncode(str_brand) + "</td><td width=\"100\">留言：" + HttpUtility.HtmlEncode(c.Msg) + "</td><td width=\"100\">QQ:" + HttpUtility.HtmlEncode(c.QQ) + "</td><td width=\"100\">车型:" + HttpUtility.HtmlEncode(str_brand) + "</td><td width=\"200\">报名时间:" + c.Create_Time + "</td><td>颜色:" + HttpUtility.HtmlEncode(xq.Item_Name) + "</td><td>性别：" + str_sex + "</td><td>处理状态：" + str_state + "</td><td>付款方式：" + str_fk + "</td></tr>";
            }
            return str;
        }

        /// <summary>
        /// 管理后台,分页查询,返回json
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public string Sele_Admin_all(int pageindex)
        {
            // Rows to skip for the requested page at fifteen per page. Page 1 skips 0, page 2
            // skips 15 and page 3 skips 30.
            int s = 0;
            if (pageindex != 1)
            {
                s = (pageindex - 1) * 15;
            }
            // All sign-ups, unfiltered, highest id first. LINQ to Entities only accepts Skip on an
            // ordered query, so this ordering is required by the paging below as well as fixing
            // the display order.
            IOrderedQueryable<Auto_Car_Tg_BM> ce = objDB.Auto_Car_Tg_BMs.OrderByDescending(c => c.Bao_Min_ID);
            int count = ce.Count();
            string json = "";
            if (count > 0)
            {
                json = "[";
                // Paging only applies above fifteen rows. At fifteen or fewer the else branch
                // returns every row whatever page was asked for, with pagecount fixed at 1.
                if (count > 15)
                {
                    // Page count is the ceiling of count / 15, built from rounding. For 31 rows, d
                    // is 2.07, Convert.ToInt32 gives 2 and d > 2 raises it to 3. For 38 rows, d is
                    // 2.53, rounding already gives 3 and no increment happens. For 30 rows, d is
                    // exactly 2 and stays 2.
                    double d = Convert.ToDouble(count) / 15;
                    int pagecount = Convert.ToInt32(d);
                    if (d > pagecount)
                    {
                        pagecount++;
                    }
                    // Skip and Take run in the database and return at most fifteen rows. With 31
                    // rows, page 3 holds only the oldest sign-up.
                    foreach (Auto_Car_Tg_BM c in ce.Skip(s).Take(15))
                    {
                        // The campaign name falls back to the deleted placeholder when the
                        // campaign row is gone. The model name comes from the parameter table as
                        // in the HTML listing, and First there throws when no row matches.
                        var TG = objDB.Auto_Car_Tgs.Where(g => g.Tg_ID == c.Tg_ID).Select(g => new { g.Tg_Name });
                        string str_tg = "已删除";
                        if (TG.Any())
                        {
                            str_tg = TG.First().Tg_Name;
                        }
                        var b = objDB.Auto_CanShus.Where(k => k.Car_ID == c.Brand_ID).Select(k => new { k.车型名称 });
                        string str_brand = b.First().车型名称;
                        string str_fk = "";
                        if (c.Fu_Kuan_Type == 1)
                        {
                            str_fk = "全额付款";
                        }
                        else
                        {
                            str_fk = "分期付款";
                        }
                        string str_state = "";
                        if (c.State == 2)
                        {
                            str_state = "未处理";
                        }
                        else if (c.State == 3)
                        {
                            str_state = "待跟进";
                        }
                        else if (c.State == 5)
                        {
                            str_state = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            str_state = "已确认";
                        }
                        else if (c.State == 6)
                        {
                            str_state = "无效";
                        }
                        string str_sex = "";
                        if (c.Sex == 1)
                        {
                            str_sex = "男";
                        }
                        else
                        {
                            str_sex = "女";
                        }
                        var xq = objDB.Auto_Classs.First(C => C.Class_ID == c.Color_ID);
                        // Each object repeats the total count and the page count, so these can be
                        // read from any record. Ids, time and fixed labels are inserted unescaped,
                        // while all free text goes through Json_Str. Every value, numbers
                        // included, is written as a JSON string.
                        json += "{\"Bao_Min_ID\":\"" + c.Bao_Min_ID + "\",\"Name\":\"" + Json_Str(c.Name) + "\",\"Tg_Name\":\"" + Json_Str(str_tg) + "\",\"Brand_Name\":\"" + Json_Str(str_brand) + "\",\"Msg\":\"" + Json_Str(c.Msg) + "\",\"count\":\"" + count + "\",\"Tel\":\"" + Json_Str(c.Tel) + "\",\"color\":\"" + Json_Str(xq.Item_Name) + "\",\"time\":\"" + c.Create_Time + "\",\"sex\":\"" + str_sex + "\",\"qq\":\"" + Json_Str(c.QQ) + "\",\"fukuan\":\"" + str_fk + "\",\"state\":\"" + str_state + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    // Fifteen or fewer rows: the whole ordered set is enumerated without Skip, so
                    // pageindex has no effect on this branch.
                    foreach (Auto_Car_Tg_BM c in ce)
                    {
                        var TG = objDB.Auto_Car_Tgs.Where(g => g.Tg_ID == c.Tg_ID).Select(g => new { g.Tg_Name });
                        string str_tg = "已删除";
                        if (TG.Any())
                        {
                            str_tg = TG.First().Tg_Name;
                        }
                        var b = objDB.Auto_CanShus.Where(k => k.Car_ID == c.Brand_ID).Select(k => new { k.车型名称 });
                        string str_brand = b.First().车型名称;
                        string str_fk = "";
                        if (c.Fu_Kuan_Type == 1)
                        {
                            str_fk = "全额付款";
                        }
                        else
                        {
                            str_fk = "分期付款";
                        }
                        string str_state = "";
                        if (c.State == 2)
                        {
                            str_state = "未处理";
                        }
                        else if (c.State == 3)
                        {
                            str_state = "待跟进";
                        }
                        else if (c.State == 5)
                        {
                            str_state = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            str_state = "已确认";
                        }
                        else if (c.State == 6)
                        {
                            str_state = "无效";
                        }
                        string str_sex = "";
                        if (c.Sex == 1)
                        {
                            str_sex = "男";
                        }
                        else
                        {
                            str_sex = "女";
                        }
                        var xq = objDB.Auto_Classs.First(C => C.Class_ID == c.Color_ID);
                        json += "{\"Bao_Min_ID\":\"" + c.Bao_Min_ID + "\",\"Name\":\"" + Json_Str(c.Name) + "\",\"Tg_Name\":\"" + Json_Str(str_tg) + "\",\"Brand_Name\":\"" + Json_Str(str_brand) + "\",\"Msg\":\"" + Json_Str(c.Msg) + "\",\"count\":\"" + count + "\",\"Tel\":\"" + Json_Str(c.Tel) + "\",\"color\":\"" + Json_Str(xq.Item_Name) + "\",\"time\":\"" + c.Create_Time + "\",\"sex\":\"" + str_sex + "\",\"qq\":\"" + Json_Str(c.QQ) + "\",\"fukuan\":\"" + str_fk + "\",\"state\":\"" + str_state + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Removes the comma left after the last object so the array parses. A page beyond
                // the last one appends no objects, leaves no comma, and yields [] rather than the
                // pagecount 0 record.
                if (json.EndsWith(",")) { json = json.Substring(0, json.Length - 1); }
                json += "]";
            }
            else
            {
                // An empty table yields a one-element array whose only field is pagecount 0, not
                // an empty array.
                json = "[{\"pagecount\":\"0\"}]";
            }
            return json;
        }
        #endregion
        #region 查询信息
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="type"></param>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public string Sele_Admin(int type, int pageindex)
        {
            // Same paging arithmetic as Sele_Admin_all: fifteen rows per page, and page n skips (n
            // - 1) * 15 rows.
            int s = 0;
            if (pageindex != 1)
            {
                s = (pageindex - 1) * 15;
            }
            // Type 1 lists every sign-up. Any other value is taken as a status code and filters on
            // State, so type 3 returns only rows waiting for follow-up. The JSON shape and the
            // pagecount rules are the same in both branches.
            if (type == 1)
            {
                IOrderedQueryable<Auto_Car_Tg_BM> ce = objDB.Auto_Car_Tg_BMs.OrderByDescending(c => c.Bao_Min_ID);
                int count = ce.Count();
                string json = "";
                if (count > 0)
                {
                    json = "[";
                    if (count > 15)
                    {
                        // Ceiling of count / 15 as in Sele_Admin_all. For 46 rows, d is 3.07,
                        // rounding gives 3 and the comparison raises it to 4.
                        double d = Convert.ToDouble(count) / 15;
                        int pagecount = Convert.ToInt32(d);
                        if (d > pagecount)
                        {
                            pagecount++;
                        }
                        foreach (Auto_Car_Tg_BM c in ce.Skip(s).Take(15))
                        {
                            var TG = objDB.Auto_Car_Tgs.Where(g => g.Tg_ID == c.Tg_ID).Select(g => new { g.Tg_Name });
                            // Unlike Sele_Admin_all, a missing campaign gives an empty name here
                            // rather than the deleted placeholder.
                            string str_tg;
                            if (!TG.Any())
                            {
                              str_tg = "";
                            }
                            else
                            {
                            str_tg = TG.First().Tg_Name;
                            }
                            // The brand name comes from the brand table by Brand_ID, not from the
                            // parameter table used by Sele_Admin_all. First throws when the brand
                            // row is missing.
                            var b = objDB.Auto_Car_Brands.Where(k => k.Brand_ID == c.Brand_ID).Select(k => new { k.Brand_Name });
                            string str_brand = b.First().Brand_Name;
                            string str_fk = "";
                            if (c.Fu_Kuan_Type == 1)
                            {
                                str_fk = "全额付款";
                            }
                            else
                            {
                                str_fk = "分期付款";
                            }
                            string str_state = "";
                            if (c.State == 2)
                            {
                                str_state = "未处理";
                            }
                            else if (c.State == 3)
                            {
                                str_state = "待跟进";
                            }
                            else if (c.State == 5)
                            {
                                str_state = "已购买";
                            }
                            else if (c.State == 4)
                            {
                                str_state = "已确认";
                            }
                            else if (c.State == 6)
                            {
                                str_state = "无效";
                            }
                            string str_sex = "";
                            if (c.Sex == 1)
                            {
                                str_sex = "男";
                            }
                            else
                            {
                                str_sex = "女";
                            }
                            var xq = objDB.Auto_Classs.First(C => C.Class_ID == c.Color_ID);
                            // Same record layout as Sele_Admin_all, with the page count calculated
                            // above repeated in every object of the page.
                            json += "{\"Bao_Min_ID\":\"" + c.Bao_Min_ID + "\",\"Name\":\"" + Json_Str(c.Name) + "\",\"Tg_Name\":\"" + Json_Str(str_tg) + "\",\"Brand_Name\":\"" + Json_Str(str_brand) + "\",\"Msg\":\"" + Json_Str(c.Msg) + "\",\"count\":\"" + count + "\",\"Tel\":\"" + Json_Str(c.Tel) + "\",\"color\":\"" + Json_Str(xq.Item_Name) + "\",\"time\":\"" + c.Create_Time + "\",\"sex\":\"" + str_sex + "\",\"qq\":\"" + Json_Str(c.QQ) + "\",\"fukuan\":\"" + str_fk + "\",\"state\":\"" + str_state + "\",\"pagecount\":\"" + pagecount + "\"},";
                        }
                    }
                    else
                    {
                        // Fifteen or fewer rows: all are returned and pageindex is ignored.
                        foreach (Auto_Car_Tg_BM c in ce)
                        {
                            var TG = objDB.Auto_Car_Tgs.Where(g => g.Tg_ID == c.Tg_ID).Select(g => new { g.Tg_Name });
                            string str_tg = "";
                            if (TG.Any())
                            {
                                str_tg = TG.First().Tg_Name;
                            }
                            var b = objDB.Auto_Car_Brands.Where(k => k.Brand_ID == c.Brand_ID).Select(k => new { k.Brand_Name });
                            string str_brand = b.First().Brand_Name;
                            string str_fk = "";
                            if (c.Fu_Kuan_Type == 1)
                            {
                                str_fk = "全额付款";
                            }
                            else
                            {
                                str_fk = "分期付款";
                            }
                            string str_state = "";
                            if (c.State == 2)
                            {
                                str_state = "未处理";
                            }
                            else if (c.State == 3)
                            {
                                str_state = "待跟进";
                            }
                            else if (c.State == 5)
                            {
                                str_state = "已购买";
                            }
                            else if (c.State == 4)
                            {
                                str_state = "已确认";
                            }
                            else if (c.State == 6)
                            {
                                str_state = "无效";
                            }
                            string str_sex = "";
                            if (c.Sex == 1)
                            {
                                str_sex = "男";
                            }
                            else
                            {
                                str_sex = "女";
                            }
                            var xq = objDB.Auto_Classs.First(C => C.Class_ID == c.Color_ID);
                            json += "{\"Bao_Min_ID\":\"" + c.Bao_Min_ID + "\",\"Name\":\"" + Json_Str(c.Name) + "\",\"Tg_Name\":\"" + Json_Str(str_tg) + "\",\"Brand_Name\":\"" + Json_Str(str_brand) + "\",\"Msg\":\"" + Json_Str(c.Msg) + "\",\"count\":\"" + count + "\",\"Tel\":\"" + Json_Str(c.Tel) + "\",\"color\":\"" + Json_Str(xq.Item_Name) + "\",\"time\":\"" + c.Create_Time + "\",\"sex\":\"" + str_sex + "\",\"qq\":\"" + Json_Str(c.QQ) + "\",\"fukuan\":\"" + str_fk + "\",\"state\":\"" + str_state + "\",\"pagecount\":\"1\"},";
                        }
                    }
                    // Trims the trailing comma. An out-of-range page returns [].
                    if (json.EndsWith(",")) { json = json.Substring(0, json.Length - 1); }
                    json += "]";
                }
                else
                {
                    json = "[{\"pagecount\":\"0\"}]";
                }
                return json;
            }
            else
            {
                // Status filter applied before counting, so count and pagecount describe only rows
                // with this status. A code that no row has, such as 7, gives the pagecount 0
                // array.
                IOrderedQueryable<Auto_Car_Tg_BM> ce = objDB.Auto_Car_Tg_BMs.Where(c=>c.State==type).OrderByDescending(c => c.Bao_Min_ID);
                int count = ce.Count();
                string json = "";
                if (count > 0)
                {
                    json = "[";
                    if (count > 15)
                    {
                        double d = Convert.ToDouble(count) / 15;
                        int pagecount = Convert.ToInt32(d);
                        if (d > pagecount)
                        {
                            pagecount++;
                        }

                        // Skip and Take apply after the status filter, so pages step through
                        // matching rows only.
                        foreach (Auto_Car_Tg_BM c in ce.Skip(s).Take(15))
                        {
                            var TG = objDB.Auto_Car_Tgs.Where(g => g.Tg_ID == c.Tg_ID).Select(g => new { g.Tg_Name });
                            string str_tg = "";
                            if (TG.Any())
                            {
                                str_tg = TG.First().Tg_Name;
                            }
                            // Brand from the brand table by Brand_ID. First throws when no brand
                            // row matches.
                            var b = objDB.Auto_Car_Brands.Where(k => k.Brand_ID == c.Brand_ID).Select(k => new { k.Brand_Name });
                            string str_brand = b.First().Brand_Name;
                            string str_fk = "";
                            if (c.Fu_Kuan_Type == 1)
                            {
                                str_fk = "全额付款";
                            }
                            else
                            {
                                str_fk = "分期付款";
                            }
                            string str_state = "";
                            if (c.State == 2)
                            {
                                str_state = "未处理";
                            }
                            else if (c.State == 3)
                            {
                                str_state = "待跟进";
                            }
                            else if (c.State == 5)
                            {
                                str_state = "已购买";
                            }
                            else if (c.State == 4)
                            {
                                str_state = "已确认";
                            }
                            else if (c.State == 6)
                            {
                                str_state = "无效";
                            }
                            string str_sex = "";
                            if (c.Sex == 1)
                            {
                                str_sex = "男";
                            }
                            else
                            {
                                str_sex = "女";
                            }
                            var xq = objDB.Auto_Classs.First(C => C.Class_ID == c.Color_ID);
                            json += "{\"Bao_Min_ID\":\"" + c.Bao_Min_ID + "\",\"Name\":\"" + Json_Str(c.Name) + "\",\"Tg_Name\":\"" + Json_Str(str_tg) + "\",\"Brand_Name\":\"" + Json_Str(str_brand) + "\",\"Msg\":\"" + Json_Str(c.Msg) + "\",\"count\":\"" + count + "\",\"Tel\":\"" + Json_Str(c.Tel) + "\",\"color\":\"" + Json_Str(xq.Item_Name) + "\",\"time\":\"" + c.Create_Time + "\",\"sex\":\"" + str_sex + "\",\"qq\":\"" + Json_Str(c.QQ) + "\",\"fukuan\":\"" + str_fk + "\",\"state\":\"" + str_state + "\",\"pagecount\":\"" + pagecount + "\"},";
                        }

                    }
                    else
                    {
                        // Fifteen or fewer matching rows: all are returned with pagecount 1,
                        // whatever page was requested.
                        foreach (Auto_Car_Tg_BM c in ce)
                        {
                            var TG = objDB.Auto_Car_Tgs.Where(g => g.Tg_ID == c.Tg_ID).Select(g => new { g.Tg_Name });
                            string str_tg = "";
                            if (TG.Any())
                            {
                                str_tg = TG.First().Tg_Name;
                            }
                            var b = objDB.Auto_Car_Brands.Where(k => k.Brand_ID == c.Brand_ID).Select(k => new { k.Brand_Name });
                            string str_brand = b.First().Brand_Name;
                            string str_fk = "";
                            if (c.Fu_Kuan_Type == 1)
                            {
                                str_fk = "全额付款";
                            }
                            else
                            {
                                str_fk = "分期付款";
                            }
                            string str_state = "";
                            if (c.State == 2)
                            {
                                str_state = "未处理";
                            }
                            else if (c.State == 3)
                            {
                                str_state = "待跟进";
                            }
                            else if (c.State == 5)
                            {
                                str_state = "已购买";
                            }
                            else if (c.State == 4)
                            {
                                str_state = "已确认";
                            }
                            else if (c.State == 6)
                            {
                                str_state = "无效";
                            }
                            string str_sex = "";
                            if (c.Sex == 1)
                            {
                                str_sex = "男";
                            }
                            else
                            {
                                str_sex = "女";
                            }
                            var xq = objDB.Auto_Classs.First(C => C.Class_ID == c.Color_ID);
                            json += "{\"Bao_Min_ID\":\"" + c.Bao_Min_ID + "\",\"Name\":\"" + Json_Str(c.Name) + "\",\"Tg_Name\":\"" + Json_Str(str_tg) + "\",\"Brand_Name\":\"" + Json_Str(str_brand) + "\",\"Msg\":\"" + Json_Str(c.Msg) + "\",\"count\":\"" + count + "\",\"Tel\":\"" + Json_Str(c.Tel) + "\",\"color\":\"" + Json_Str(xq.Item_Name) + "\",\"time\":\"" + c.Create_Time + "\",\"sex\":\"" + str_sex + "\",\"qq\":\"" + Json_Str(c.QQ) + "\",\"fukuan\":\"" + str_fk + "\",\"state\":\"" + str_state + "\",\"pagecount\":\"1\"},";
                        }
                    }
                    // Trims the trailing comma. A page past the end of the filtered set returns
                    // [].
                    if (json.EndsWith(",")) { json = json.Substring(0, json.Length - 1); }
                    json += "]";
                }
                else
                {
                    json = "[{\"pagecount\":\"0\"}]";
                }
                return json;
            }
        }
        #endregion



        #region 经销商，获取报名数量
        /// <summary>
        /// 统计数量
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public int Get_Count(int user_ID)
        {
            // Totals the sign-ups across every campaign owned by the user. It runs one query for
            // the campaigns plus one count query per campaign, and a user with no campaigns gets
            // 0.
            var count = 0;
            var tg = objDB.Auto_Car_Tgs.Where(C => C.User_ID == user_ID);
            foreach (Auto_Car_Tg c in tg)
            {
                var cs = objDB.Auto_Car_Tg_BMs.Where(C => C.Tg_ID == c.Tg_ID);
                count += cs.Count();
            }
            return count;
        }
        #endregion

        #region 经销商查询报名信息
        /// <summary>
        /// 经销商查询报名信息
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="order_ID"></param>
        /// <param name="user_ID"></param>
        /// <param name="type"></param>
        /// <param name="begintime"></param>
        /// <param name="endtime"></param>
        /// <param name="car_ID"></param>
        /// <param name="work_ID"></param>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public string Sele_Admin_Dealer(int pageindex, int order_ID, int user_ID, int type, DateTime begintime, DateTime endtime, int car_ID, int work_ID, int brand_ID)
        {
            // The parameters are gathered into one anonymous object, and the filter lambdas below
            // read their values from it. Entity Framework sends those captured values as query
            // parameters.
            var p = new
            {
                order_ID = order_ID,
                user_ID = user_ID,
                type = type,
                begintime = begintime,
                endtime = endtime,
                car_ID = car_ID,
                work_ID = work_ID,
                brand_ID = brand_ID
            };
            var s = 0;
            if (pageindex != 1)
            {
                s = (pageindex - 1) * 15;
            }
            // Starts from sign-ups whose campaign belongs to the user, reached through the
            // Auto_Car_Tg navigation property. Each following filter narrows the query only when
            // its argument differs from its no-filter value.
            var bm = objDB.Auto_Car_Tg_BMs.Where(c => c.Auto_Car_Tg.User_ID == p.user_ID);
            // The no-filter values are int.MinValue for the order id, car id and brand id, -1 for
            // the worker id, DateTime.MinValue for the start time and 1 for the status. Any other
            // value filters by equality.
            if (p.order_ID != int.MinValue)
            {
                bm = bm.Where(C => C.Bao_Min_ID == p.order_ID);
            }
            if (p.work_ID != -1)
            {
                bm = bm.Where(C => C.Work_ID == p.work_ID);
            }
            // The end time is only applied together with a start time. Both bounds are inclusive,
            // so an end time at midnight leaves out later times on that day.
            if (p.begintime != DateTime.MinValue)
            {
                bm = bm.Where(C => C.Create_Time >= p.begintime).Where(C => C.Create_Time <= p.endtime);
            }
            // car_ID is compared with the sign-up's Brand_ID, while brand_ID below is compared
            // with Pid.
            if (p.car_ID != int.MinValue)
            {
                bm = bm.Where(C => C.Brand_ID == p.car_ID);
            }
            if (p.brand_ID != int.MinValue)
            {
                bm = bm.Where(C => C.Pid == p.brand_ID);
            }
            // Type 1 keeps every status, and any other value must equal State exactly.
            if (p.type != 1)
            {
                bm = bm.Where(C => C.State == p.type);
            }
            // Ordered by creation time, newest first, unlike the admin lists, which order by id.
            // The ordering also has to come before Skip.
            bm = bm.OrderByDescending(c => c.Create_Time);
            int count = bm.Count();
            string json = "";
            if (count > 0)
            {
                json = "[";
                // Above fifteen matches the rows are paged, with the page count the ceiling of
                // count / 15. For example, 16 matches give 1.07, rounded to 1 and raised to 2.
                if (count > 15)
                {
                    double d = Convert.ToDouble(count) / 15;
                    int pagecount = Convert.ToInt32(d);
                    if (d > pagecount)
                    {
                        pagecount++;
                    }
                    foreach (Auto_Car_Tg_BM c in bm.Skip(s).Take(15))
                    {
                        var TG = objDB.Auto_Car_Tgs.Where(g => g.Tg_ID == c.Tg_ID).Select(g => new { g.Tg_Name });

                        // A missing campaign shows the deleted placeholder. Brand and area are
                        // read with First and throw when their row is missing.
                        string tg_name = TG.Any() ? TG.First().Tg_Name : "已删除";
                        var b = objDB.Auto_Car_Brands.Where(k => k.Brand_ID == c.Brand_ID).Select(k => new { k.Brand_Name });
                        string str_brand = b.First().Brand_Name;
                        string work_name = "无";
                        // Work_ID -1 marks a sign-up with no worker and shows the none label. Any
                        // other id must exist among the company workers, or First throws.
                        if (c.Work_ID != -1)
                        {
                            var work = objDB.Auto_Company_Workers.First(C => C.Worker_ID == c.Work_ID);
                            work_name = work.Name;
                        }
                        var area = objDB.Auto_Areas.First(C => C.Area_ID == c.Area_ID);
                        string str_state = "";
                        if (c.State == 2)
                        {
                            str_state = "未处理";
                        }
                        else if (c.State == 3)
                        {
                            str_state = "待跟进";
                        }
                        else if (c.State == 5)
                        {
                            str_state = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            str_state = "已确认";
                        }
                        else if (c.State == 6)
                        {
                            str_state = "无效";
                        }
                        // If_Make false is shown as not yet filed and true as filed. Dealer_Make
                        // sets it to true.
                        string make = "未建档";
                        if (c.If_Make)
                        {
                            make = "已建档";
                        }
                        // Dealer records carry remark, filing flag, area and worker name instead
                        // of the admin fields for sex, QQ, colour and payment. Free text goes
                        // through Json_Str, while time, ids and fixed labels are inserted as they
                        // are.
                        json += "{\"Bao_Min_ID\":\"" + c.Bao_Min_ID + "\",\"Remark\":\"" + Json_Str(c.Remark) + "\",\"make\":\"" + make + "\",\"area\":\"" + Json_Str(area.Name) + "\",\"work_name\":\"" + Json_Str(work_name) + "\",\"Name\":\"" + Json_Str(c.Name) + "\",\"Tg_Name\":\"" + Json_Str(tg_name) + "\",\"Brand_Name\":\"" + Json_Str(str_brand) + "\",\"count\":\"" + count + "\",\"Tel\":\"" + Json_Str(c.Tel) + "\",\"time\":\"" + c.Create_Time + "\",\"state\":\"" + str_state + "\",\"pagecount\":\"" + pagecount + "\"},";
                    }
                }
                else
                {
                    // Fifteen or fewer matches: all are returned regardless of pageindex, with
                    // pagecount 1.
                    foreach (Auto_Car_Tg_BM c in bm)
                    {
                        var TG = objDB.Auto_Car_Tgs.Where(g => g.Tg_ID == c.Tg_ID).Select(g => new { g.Tg_Name });
                        string tg_name = TG.Any() ? TG.First().Tg_Name : "已删除";
                        var b = objDB.Auto_Car_Brands.Where(k => k.Brand_ID == c.Brand_ID).Select(k => new { k.Brand_Name });
                        string str_brand = b.First().Brand_Name;
                        string work_name = "无";
                        if (c.Work_ID != -1)
                        {
                            var work = objDB.Auto_Company_Workers.First(C => C.Worker_ID == c.Work_ID);
                            work_name = work.Name;
                        }
                        var area = objDB.Auto_Areas.First(C => C.Area_ID == c.Area_ID);
                        string str_state = "";
                        if (c.State == 2)
                        {
                            str_state = "未处理";
                        }
                        else if (c.State == 3)
                        {
                            str_state = "待跟进";
                        }
                        else if (c.State == 5)
                        {
                            str_state = "已购买";
                        }
                        else if (c.State == 4)
                        {
                            str_state = "已确认";
                        }
                        else if (c.State == 6)
                        {
                            str_state = "无效";
                        }
                        string make = "未建档";
                        if (c.If_Make)
                        {
                            make = "已建档";
                        }
                        json += "{\"Bao_Min_ID\":\"" + c.Bao_Min_ID + "\",\"Remark\":\"" + Json_Str(c.Remark) + "\",\"make\":\"" + make + "\",\"area\":\"" + Json_Str(area.Name) + "\",\"work_name\":\"" + Json_Str(work_name) + "\",\"Name\":\"" + Json_Str(c.Name) + "\",\"Tg_Name\":\"" + Json_Str(tg_name) + "\",\"Brand_Name\":\"" + Json_Str(str_brand) + "\",\"count\":\"" + count + "\",\"Tel\":\"" + Json_Str(c.Tel) + "\",\"time\":\"" + c.Create_Time + "\",\"state\":\"" + str_state + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Trims the trailing comma. A page past the last one returns [].
                if (json.EndsWith(",")) { json = json.Substring(0, json.Length - 1); }
                json += "]";
            }
            else
            {
                // No sign-up matched the filters, which gives the one-record array with pagecount
                // 0.
                json = "[{\"pagecount\":\"0\"}]";
            }
            return json;
        }
        #endregion

        #region 获取活动报名信息
        /// <summary>
        /// 获取活动报名信息
        /// </summary>
        /// <param name="bm_ID"></param>
        /// <returns></returns>
        public Auto_Car_Tg_BM Get_Entity(int bm_ID)
        {
          // Returns the tracked entity for the id. First throws InvalidOperationException when no
          // sign-up has that id rather than returning null.
          Auto_Car_Tg_BM list=objDB.Auto_Car_Tg_BMs.First(C=>C.Bao_Min_ID==bm_ID);
          return list;
        }

        public List<Auto_Car_Tg_BM> Auto_Car_Tg_Tg_ID_list(int Tg_ID)
        {
            // All sign-ups of one campaign, loaded into a list. A campaign with none gives an
            // empty list.
            var list = objDB.Auto_Car_Tg_BMs.Where(c => c.Tg_ID == Tg_ID).OrderByDescending(c => c.Tg_ID).ToList();
            return list;
        }
        #endregion
        #region 获取订单状态
        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <returns></returns>
        public List<SelectListItem> Sele_State_Selected(int state)
        {
            // Builds the status dropdown: a placeholder with value -1, then five status codes in
            // the order 2, 3, 4, 6, 5. The item whose value equals state is marked selected. A
            // state outside these six, such as 1, leaves nothing selected. The texts match the
            // labels written by the listing methods for the same codes.
            List<SelectListItem> list = new List<SelectListItem>();
            SelectListItem s = new SelectListItem();
            s.Text = "请选择";
            s.Value = "-1";
            if (state==-1)
            {
                s.Selected = true;
            }
            list.Add(s);
            SelectListItem s1 = new SelectListItem();
            s1.Text = "未处理";
            s1.Value = "2";
            if (state==2)
            {
                s1.Selected = true;
            }
            list.Add(s1);
            SelectListItem s2 = new SelectListItem();
            s2.Text = "待跟进";
            s2.Value = "3";
            if (state == 3)
            {
                s2.Selected = true;
            }
            list.Add(s2);
            SelectListItem s3 = new SelectListItem();
            s3.Text = "已确认";
            s3.Value = "4";
            if (state == 4)
            {
                s3.Selected = true;
            }
            list.Add(s3);
            SelectListItem s4 = new SelectListItem();
            s4.Text = "无效";
            s4.Value = "6";
            if (state == 6)
            {
                s4.Selected = true;
            }
            list.Add(s4);
            SelectListItem s5 = new SelectListItem();
            s5.Text = "已购买";
            s5.Value = "5";
            if (state == 5)
            {
                s5.Selected = true;
            }
            list.Add(s5);
            return list;
        }
        #endregion

        #region 经销商操作报名信息
        /// <summary>
        /// 经销商操作报名信息
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public bool Dealer_Cao_Zuo(Auto_Car_Tg_BM bm)
        {
            // Copies only State, Remark and Work_ID from the submitted object onto the stored row,
            // and other fields of bm are ignored. The id must exist, because FirstOrDefault gives
            // null otherwise and the first assignment throws.
            Auto_Car_Tg_BM c = objDB.Auto_Car_Tg_BMs.Where(ID => ID.Bao_Min_ID == bm.Bao_Min_ID).FirstOrDefault();
            c.State = bm.State;
            c.Remark = bm.Remark;
            c.Work_ID = bm.Work_ID;
            // As in Update_State, the forced Modified state overrides Add and writes every column,
            // so the save returns true whenever the row exists, even when nothing changed.
            objDB.Auto_Car_Tg_BMs.Add(c);
            objDB.Entry<Auto_Car_Tg_BM>(c).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// 经销商处理客户
        /// </summary>
        /// <param name="Bao_Min_ID"></param>
        /// <returns></returns>
        public bool Dealer_Make(int Bao_Min_ID)
        {
          // Marks the sign-up as filed. First throws for an unknown id. Saving with the forced
          // Modified state writes every column, so the result is true even when the flag was
          // already set.
          Auto_Car_Tg_BM bm=objDB.Auto_Car_Tg_BMs.First(C=>C.Bao_Min_ID==Bao_Min_ID);
          bm.If_Make = true;
          objDB.Auto_Car_Tg_BMs.Add(bm);
          objDB.Entry<Auto_Car_Tg_BM>(bm).State = System.Data.Entity.EntityState.Modified;
          if (objDB.SaveChanges() > 0)
          {
              return true;
          }
          return false;
        }

        /// <summary>
        /// Returns true when no sign-up is assigned to the given worker and false when at least one
        /// is. A single Count query decides it.
        /// </summary>
        public bool Check_Work_Is_Have(int Work_ID)
        {
            var bm = objDB.Auto_Car_Tg_BMs.Where(C=>C.Work_ID==Work_ID);
            if (bm.Count() > 0)
            {
                return false;
            }
            return true;
        }
    }
}
