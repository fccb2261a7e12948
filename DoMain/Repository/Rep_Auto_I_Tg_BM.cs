/*
 * Stores and reads Auto_I_Tg_BM sign-up rows through one Entity Framework context held in objDB,
 * which every method on an instance shares. The two paged list methods order rows newest first,
 * cut them into pages of 15, look up brand and area names row by row and build a JSON array string
 * by hand. The two _dao methods build HTML table rows from the same data instead. The other
 * methods add a row, delete a batch, fetch one row by BM_ID and count rows by brand or by time
 * range. The list methods read HttpContext.Current, so they need a live HTTP request.
 */
using System;
using System.Linq;
using DoMain.Models;
using DoMain.DB_Context;
using System.Data.Entity;

namespace DoMain.Repository
{
    /// <summary>
    /// Repository over the sign-up table; all queries and writes go through the objDB context
    /// declared further down.
    /// </summary>
    public class Rep_Auto_I_Tg_BM : IRepository.IRep_Auto_I_Tg_BM
    {
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="str_ID"></param>
        /// <returns></returns>
        public bool Dele(string[] str_ID)
        {

            for (int i = 0; i < str_ID.Length; i++)
            {
                // Empty entries and the literal "on" are skipped. Every other entry must parse as
                // an int, or Convert.ToInt32 throws.
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int ID = Convert.ToInt32(str_ID[i]);
                    // First throws when no row has this ID. One unknown ID therefore stops the
                    // whole batch before anything is saved.
                    Auto_I_Tg_BM tg_BM = objDB.Auto_I_Tg_BMs.First(p => p.BM_ID == ID);
                    objDB.Auto_I_Tg_BMs.Add(tg_BM);
                    // Marking the entity Deleted only queues the delete. Nothing reaches the
                    // database until the single SaveChanges after the loop.
                    objDB.Entry(tg_BM).State = System.Data.Entity.EntityState.Deleted;
                }
            }
            // Returns false when nothing was deleted, for example when every entry was empty or
            // "on".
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
        /// 查询车品牌分页查询
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public string Sele_Admin(int pageindex)
        {
            // Offset of the requested page. Page 1 skips 0 rows and page 3 skips (3-1)*15 = 30.
            int skip = 0;
            if (pageindex != 1)
            {
                skip = (pageindex - 1) * 15;
            }
            var find = objDB.Auto_I_Tg_BMs.OrderByDescending(c => c.Create_Time);
            // The total over all rows is sent in every JSON object, with the page count, so the
            // client can draw its pager.
            int count = find.Count();
            string str = "";
            if (count > 0)
            {
                str = "[";
                if (count > 15)
                {
                    // Ceiling of count/15. For 31 rows, 31/15 = 2.07, which Convert.ToInt32 rounds
                    // to 2 and the next line raises to 3. For 38 rows, 2.53 rounds to 3 and stays
                    // 3.
                    double pagecount = Convert.ToDouble(count) / 15;
                    int pagecount1 = Convert.ToInt32(pagecount);
                    if (pagecount > pagecount1) { pagecount1++; }
                    // A page past the last one yields no rows, and the method then returns "[]".
                    foreach (var item in find.Skip(skip).Take(15))
                    {
                        // Each row costs three more queries: its brand, the brand matching Pid,
                        // and its area. A missing match leaves the name as an empty string instead
                        // of throwing.
                        var Brand = objDB.Auto_Car_Brands.Where(b => b.Brand_ID == item.Brand_ID).FirstOrDefault();
                        var pBrand = objDB.Auto_Car_Brands.Where(b => b.Brand_ID == item.Pid).FirstOrDefault();
                        var areaa = objDB.Auto_Areas.Where(b => b.Area_ID == item.Area_ID).FirstOrDefault();
                        string t = "";
                        string K = "";
                        string L = "";
                        if (Brand != null)
                        {
                            K = Brand.Brand_Name;
                        }
                        if (pBrand != null)
                        {
                            t = pBrand.Brand_Name;
                        }
                        if (areaa != null)
                        {
                            L = areaa.Name;
                        }
                        // User-entered fields are HTML-encoded and then JavaScript-string-encoded
                        // so they fit inside the quoted JSON values. Brand and area names, the
                        // time and the price are inserted as they are.
                        str += "{\"BM_ID\":\"" + item.BM_ID + "\",\"city\":\"" + L + "\",\"Create_Time\":\"" + item.Create_Time + "\",\"Price_Type\":\"" + item.Price_Type + "\",\"QQ\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.QQ)) + "\",\"Price\":\"" + item.Price + "\",\"Message\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Message)) + "\",\"Brand_Name\":\"" + K + "\",\"Name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Name)) + "\",\"Brand\":\"" + t + "\",\"Tel\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Tel)) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount1 + "\"},";
                    }

                }
                else
                {
                    // With 15 rows or fewer, every row is returned whatever pageindex is, and
                    // pagecount is fixed at 1.
                    foreach (var item in find)
                    {
                        var Brand = objDB.Auto_Car_Brands.Where(b => b.Brand_ID == item.Brand_ID).FirstOrDefault();
                        var pBrand = objDB.Auto_Car_Brands.Where(b => b.Brand_ID == item.Pid).FirstOrDefault();
                        var areaa = objDB.Auto_Areas.Where(b => b.Area_ID == item.Area_ID).FirstOrDefault();
                        string t = "";
                        string K = "";
                        string L = "";
                        if (Brand != null)
                        {
                            K = Brand.Brand_Name;
                        }
                        if (pBrand != null)
                        {
                            t = pBrand.Brand_Name;
                        }
                        if (areaa != null)
                        {
                            L = areaa.Name;
                        }
                        // Same keys as the paged branch, in a different order.
                        str += "{\"BM_ID\":\"" + item.BM_ID + "\",\"Name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Name)) + "\",\"city\":\"" + L + "\",\"Create_Time\":\"" + item.Create_Time + "\",\"Price_Type\":\"" + item.Price_Type + "\",\"QQ\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.QQ)) + "\",\"Price\":\"" + item.Price + "\",\"Message\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Message)) + "\",\"Brand_Name\":\"" + K + "\",\"Brand\":\"" + t + "\",\"Tel\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Tel)) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + 1 + "\"},";
                    }
                }
                // Drops the comma left after the last object so the array closes cleanly.
                if (str.EndsWith(",")) { str = str.Substring(0, str.Length - 1); }
                str += "]";
            }
            else
            {
                // With no rows at all, a single object with pagecount 0 is returned, so the client
                // always gets an array.
                str = "[{\"pagecount\":\"" + 0 + "\"}]";
            }

            return str;

        }
        /// <summary>
        /// 根据BM_ID返回实体
        /// </summary>
        /// <param name="bm_ID"></param>
        /// <returns></returns>
        public Auto_I_Tg_BM Get_Entity(int bm_ID)
        {
            // First throws when no row has this BM_ID, so callers get an exception rather than
            // null.
            Auto_I_Tg_BM find = objDB.Auto_I_Tg_BMs.First(C => C.BM_ID == bm_ID);
            return find;
        }
        /// <summary>
        /// 根据车型查询
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public string Sele_Admin_Brand_dao(int brand_ID)
        {
            var find = objDB.Auto_I_Tg_BMs.OrderByDescending(c => c.Create_Time);
            int a = Convert.ToInt32(brand_ID);
            // Rows for the given brand, newest first.
            find = objDB.Auto_I_Tg_BMs.Where(c => c.Brand_ID == a).OrderByDescending(c => c.Create_Time);
            string str = "";
            // With no rows, the result is only this placeholder text, because the loop below adds
            // nothing.
            if (find.Count() == 0)
            {
                str = "暂无数据";
            }
            foreach (var item in find)
            {
                // These lookups use First, so a row whose brand or area is missing throws instead
                // of being skipped.
                var Brand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Brand_ID);
                var pBrand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Pid);
                var areaa = objDB.Auto_Areas.First(ID => ID.Area_ID == item.Area_ID);
                // Each row becomes one table row with no surrounding table tag. Free-text fields
                // are HTML-encoded, and the area and brand names are not.
                str += " <tr><td width=\"100\">姓名：" + System.Web.HttpContext.Current.Server.HtmlEncode(item.Name) + "</td><td width=\"100\">城市：" + areaa.Name + "</td><td width=\"150\">手机号：" + System.Web.HttpContext.Current.Server.HtmlEncode(item.Tel) + "</td><td width=\"100\">车型：" + Brand.Brand_Name + "</td><td width=\"100\">付款方式：" + item.Price_Type + "</td><td width=\"100\">QQ:" + System.Web.HttpContext.Current.Server.HtmlEncode(item.QQ) + "</td><td width=\"200\">报名时间:" + item.Create_Time + "</td><td>期望价格:" + item.Price + "</td><td>留言：" + System.Web.HttpContext.Current.Server.HtmlEncode(item.Message) + "</td></tr>";
            }


            return str;
        }
        /// <summary>
        /// 按日期查询导出报名表数据
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public string Sele_Admin_Brand_pi_dao(DateTime time)
        {
            var find = objDB.Auto_I_Tg_BMs.OrderByDescending(c => c.Create_Time);
            // Rows created at or after time, newest first.
            find = objDB.Auto_I_Tg_BMs.Where(c => c.Create_Time >= time).OrderByDescending(c => c.Create_Time);
            string str = "";
            if (find.Count() == 0)
            {
                str = "暂无数据";
            }
            foreach (var item in find)
            {
                var Brand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Brand_ID);
                var pBrand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Pid);
                var areaa = objDB.Auto_Areas.First(ID => ID.Area_ID == item.Area_ID);
                // Same row markup as the brand-filtered method above.
                str += " <tr><td width=\"100\">姓名：" + System.Web.HttpContext.Current.Server.HtmlEncode(item.Name) + "</td><td width=\"100\">城市：" + areaa.Name + "</td><td width=\"150\">手机号：" + System.Web.HttpContext.Current.Server.HtmlEncode(item.Tel) + "</td><td width=\"100\">车型：" + Brand.Brand_Name + "</td><td width=\"100\">付款方式：" + item.Price_Type + "</td><td width=\"100\">QQ:" + System.Web.HttpContext.Current.Server.HtmlEncode(item.QQ) + "</td><td width=\"200\">报名时间:" + item.Create_Time + "</td><td>期望价格:" + item.Price + "</td><td>留言：" + System.Web.HttpContext.Current.Server.HtmlEncode(item.Message) + "</td></tr>";
            }


            return str;
        }
        /// <summary>
        /// 根据车型查询
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        public string Sele_Admin_Brand(int pageindex, string brand_ID)
        {
            int skip = 0;
            if (pageindex != 1)
            {
                skip = (pageindex - 1) * 15;
            }
            var find = objDB.Auto_I_Tg_BMs.OrderByDescending(c => c.Create_Time);
            // An empty brand_ID means no filter. Any other value must parse as an int, or
            // Convert.ToInt32 throws.
            if (brand_ID != "")
            {
                int a = Convert.ToInt32(brand_ID);
                find = objDB.Auto_I_Tg_BMs.Where(c => c.Brand_ID == a).OrderByDescending(c => c.Create_Time);
            }
            // Unlike Sele_Admin, the lookups below use First, so a missing brand, Pid brand or
            // area throws instead of giving an empty name.
            int count = find.Count();
            string str = "";
            if (count > 0)
            {
                str = "[";
                // Paging, trailing-comma removal and the empty result work the same way as in
                // Sele_Admin: 15 per page, pagecount rounded up, and pagecount 1 when everything
                // fits on one page.
                if (count > 15)
                {
                    double pagecount = Convert.ToDouble(count) / 15;
                    int pagecount1 = Convert.ToInt32(pagecount);
                    if (pagecount > pagecount1) { pagecount1++; }
                    foreach (var item in find.Skip(skip).Take(15))
                    {
                        var Brand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Brand_ID);
                        var pBrand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Pid);
                        var areaa = objDB.Auto_Areas.First(ID => ID.Area_ID == item.Area_ID);
                        str += "{\"BM_ID\":\"" + item.BM_ID + "\",\"city\":\"" + areaa.Name + "\",\"Create_Time\":\"" + item.Create_Time + "\",\"Price_Type\":\"" + item.Price_Type + "\",\"QQ\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.QQ)) + "\",\"Price\":\"" + item.Price + "\",\"Message\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Message)) + "\",\"Brand_Name\":\"" + Brand.Brand_Name + "\",\"Name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Name)) + "\",\"Brand\":\"" + pBrand.Brand_Name + "\",\"Tel\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Tel)) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount1 + "\"},";
                    }

                }
                else
                {
                    foreach (var item in find)
                    {
                        var Brand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Brand_ID);
                        var pBrand = objDB.Auto_Car_Brands.First(ID => ID.Brand_ID == item.Pid);
                        var areaa = objDB.Auto_Areas.First(ID => ID.Area_ID == item.Area_ID);
                        str += "{\"BM_ID\":\"" + item.BM_ID + "\",\"Name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Name)) + "\",\"city\":\"" + areaa.Name + "\",\"Create_Time\":\"" + item.Create_Time + "\",\"Price_Type\":\"" + item.Price_Type + "\",\"QQ\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.QQ)) + "\",\"Price\":\"" + item.Price + "\",\"Message\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Message)) + "\",\"Brand_Name\":\"" + Brand.Brand_Name + "\",\"Brand\":\"" + pBrand.Brand_Name + "\",\"Tel\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpContext.Current.Server.HtmlEncode(item.Tel)) + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + 1 + "\"},";
                    }
                }
                if (str.EndsWith(",")) { str = str.Substring(0, str.Length - 1); }
                str += "]";
            }
            else
            {
                str = "[{\"pagecount\":\"" + 0 + "\"}]";
            }

            return str;

        }
        /// <summary>
        /// One context per repository instance. It tracks every entity loaded or added through any
        /// method until the instance is discarded.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
        /// <summary>
        /// 报名表报名添加
        /// </summary>
        /// <param name="Tg_BM"></param>
        /// <returns></returns>
        public bool Add(Auto_I_Tg_BM Tg_BM)
        {
            // The entity is attached, marked Added and written by SaveChanges. The method returns
            // true when at least one row was saved.
            objDB.Auto_I_Tg_BMs.Add(Tg_BM);
            objDB.Entry(Tg_BM).State = System.Data.Entity.EntityState.Added;  //判断是添加实体状态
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
        /// 根据具体车型查询接口
        /// </summary>
        /// <param name="Brand_ID"></param>
        /// <returns></returns>
        public int Brand_ID_count(int Brand_ID)
        {
            // Number of sign-up rows for one brand, counted in the database.
            int count = objDB.Auto_I_Tg_BMs.Where(c => c.Brand_ID == Brand_ID).Count();
            return count;
        }
        /// <summary>
        /// 报名表统计
        /// </summary>
        /// <param name="begin_time">小时间</param>
        /// <param name="end_time">大时间</param>
        /// <returns></returns>
        public int Get_Auto_I_Tg_BM_Count(DateTime begin_time, DateTime end_time)
        {
            // Both ends of the range are inclusive, so a row created exactly at end_time is
            // counted.
            int count = objDB.Auto_I_Tg_BMs.Where(ID => ID.Create_Time >= begin_time && ID.Create_Time <= end_time).Count();
            return count;
        }
    }
}
