/*
 * Reads and writes dealer price rows through one Entity Framework context held for the life of the
 * repository, and each method saves its own changes with a single SaveChanges call. Single edits
 * find a row by Price_ID and return false when it is missing. Batch operations take posted id
 * strings, turn them into loaded rows through Get_List, mark those rows and save once. Admin grids
 * build JSON text by hand through By_Brand and To_Json, and public queries return entity lists
 * paged by Page_List. Car, series and company names are fetched one row at a time from their own
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;

namespace DoMain.Repository
{
    /// <summary>
    /// 经销商报价。Car_ID is an Auto_Can_Shu car, Brand_ID its series, User_ID the dealer.
    /// If_Post is the reviewed / recommended flag.
    /// </summary>
    public class Rep_Auto_Car_Price : IRep_Auto_Car_Price
    {
        /// <summary>
        /// The context lives as long as this repository, so rows loaded by one call stay tracked
        /// and later calls on the same instance work against those tracked objects.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        #region 添加修改删除
        /// <summary>
        /// 添加报价
        /// </summary>
        public bool Add(Auto_Car_Price entity)
        {
            objDB.Auto_Car_Prices.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
            // SaveChanges returns the number of rows affected, so true means at least one row was
            // written.
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 修改报价: only Sale_Info, Dealer_Price, Price_Date and If_Post are copied.
        /// </summary>
        public bool Update(Auto_Car_Price entity)
        {
            // Loading the tracked row means only the four copied columns take new values, and
            // Car_ID, Brand_ID, User_ID and Car_Price keep what is stored.
            var model = objDB.Auto_Car_Prices.FirstOrDefault(c => c.Price_ID == entity.Price_ID);
            if (model == null)
            {
                return false;
            }
            model.Sale_Info = entity.Sale_Info;
            model.Dealer_Price = entity.Dealer_Price;
            model.Price_Date = entity.Price_Date;
            model.If_Post = entity.If_Post;
            // Setting the state to Modified makes Entity Framework write every column of the row,
            // not only the changed ones.
            objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 删除报价
        /// </summary>
        public bool Dele(int price_ID)
        {
            var model = objDB.Auto_Car_Prices.FirstOrDefault(c => c.Price_ID == price_ID);
            if (model == null)
            {
                return false;
            }
            // Marking the loaded row Deleted removes it on SaveChanges without a separate Remove
            // call.
            objDB.Entry(model).State = System.Data.Entity.EntityState.Deleted;
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 批量添加报价: one row per car, both prices start at the guide price. Cars the dealer
        /// already prices, and unknown cars, are skipped.
        /// </summary>
        public bool Add_All(string[] car_ID, bool if_good, int user_ID)
        {
            // The time is taken once before the loop, so every row added in this batch gets the
            // same Price_Date.
            DateTime now = DateTime.Now.ToLocalTime();
            // The Any check below only sees rows already saved, not rows added earlier in this
            // loop, so Distinct is what keeps a repeated id from being added twice.
            foreach (string s in car_ID.Distinct())
            {
                // Any other text that is not a number makes Convert.ToInt32 throw, and the whole
                // batch is then lost because nothing has been saved yet.
                if (s == "" || s == "on")
                {
                    continue;
                }
                int id = Convert.ToInt32(s);
                var car = objDB.Auto_CanShus.FirstOrDefault(c => c.Car_ID == id);
                if (car == null || objDB.Auto_Car_Prices.Any(c => c.Car_ID == id && c.User_ID == user_ID))
                {
                    continue;
                }
                Auto_Car_Price model = new Auto_Car_Price();
                model.Car_ID = id;
                model.Brand_ID = car.Brand_ID;
                // Both prices start at the guide price, so a new row shows no discount until
                // Dealer_Price is edited.
                model.Car_Price = car.厂商指导价;
                model.Dealer_Price = car.厂商指导价;
                model.User_ID = user_ID;
                model.Price_Date = now;
                model.Sale_Info = "";
                model.If_Post = if_good;
                objDB.Auto_Car_Prices.Add(model);
            }
            // All new rows are saved together, and if every id was skipped nothing is written and
            // the result is false.
            return objDB.SaveChanges() > 0;
        }
        #endregion

        #region 批量操作
        /// <summary>
        /// 批量审核: sets If_Post on every listed price.
        /// </summary>
        public bool Post(string[] str_ID, bool post)
        {
            // Ids that match no price are left out by Get_List, so the result is false only when
            // no listed row exists.
            foreach (var model in Get_List(str_ID))
            {
                model.If_Post = post;
                // Because the state is forced to Modified, each row is written even when If_Post
                // already had the requested value.
                objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            }
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 批量更新指导价: Car_Price is reloaded from the car's 厂商指导价.
        /// </summary>
        public bool Update_Price(string[] str_ID)
        {
            foreach (var model in Get_List(str_ID))
            {
                int car_ID = model.Car_ID;
                var car = objDB.Auto_CanShus.FirstOrDefault(c => c.Car_ID == car_ID);
                // A price whose car no longer exists keeps its old Car_Price and is not marked, so
                // it adds nothing to the save.
                if (car != null)
                {
                    model.Car_Price = car.厂商指导价;
                    objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
                }
            }
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 批量删除报价
        /// </summary>
        public bool Dell_All(string[] str_ID)
        {
            foreach (var model in Get_List(str_ID))
            {
                objDB.Entry(model).State = System.Data.Entity.EntityState.Deleted;
            }
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 批量刷新报价时间
        /// </summary>
        public bool Update_Time(string[] pric_ID)
        {
            DateTime now = DateTime.Now.ToLocalTime();
            foreach (var model in Get_List(pric_ID))
            {
                model.Price_Date = now;
                objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            }
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// Loads the listed prices; empty ids and the checkbox "on" value are skipped, missing ids
        /// are ignored.
        /// </summary>
        private List<Auto_Car_Price> Get_List(string[] str_ID)
        {
            List<Auto_Car_Price> list = new List<Auto_Car_Price>();
            foreach (string s in str_ID)
            {
                if (s != "" && s != "on")
                {
                    int id = Convert.ToInt32(s);
                    // This issues one database query per posted id.
                    var model = objDB.Auto_Car_Prices.FirstOrDefault(c => c.Price_ID == id);
                    if (model != null)
                    {
                        list.Add(model);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 后台列表
        /// <summary>
        /// 后台报价列表: state 1 reviewed, 2 not reviewed, other all; brand_ID "" or "0" is all
        /// series.
        /// </summary>
        public string Sele_Admin(int sate, int pageindex, string brand_ID)
        {
            // By_Brand narrows the query and the state filter is added on top, and nothing runs in
            // the database until To_Json counts and pages it.
            var query = By_Brand(objDB.Auto_Car_Prices, brand_ID);
            if (sate == 1)
            {
                // Any sate other than 1 or 2, such as 0, leaves If_Post unfiltered.
                query = query.Where(c => c.If_Post == true);
            }
            else if (sate == 2)
            {
                query = query.Where(c => c.If_Post == false);
            }
            return To_Json(query, pageindex);
        }

        /// <summary>
        /// 经销商报价列表, filtered by series.
        /// </summary>
        public string Sele_Admin_Dealer(int pageindex, string brand_ID, int user_ID)
        {
            return To_Json(By_Brand(objDB.Auto_Car_Prices.Where(c => c.User_ID == user_ID), brand_ID), pageindex);
        }

        /// <summary>
        /// 经销商报价列表, all series.
        /// </summary>
        public string Sele_Admin_Dealer_First(int pageindex, int user_ID)
        {
            return To_Json(objDB.Auto_Car_Prices.Where(c => c.User_ID == user_ID), pageindex);
        }

        /// <summary>
        /// A brand_ID that is null, empty or "0" leaves the query unchanged; any other value must
        /// parse as an int or Convert.ToInt32 throws.
        /// </summary>
        private IQueryable<Auto_Car_Price> By_Brand(IQueryable<Auto_Car_Price> query, string brand_ID)
        {
            if (!string.IsNullOrEmpty(brand_ID) && brand_ID != "0")
            {
                int id = Convert.ToInt32(brand_ID);
                query = query.Where(c => c.Brand_ID == id);
            }
            return query;
        }

        /// <summary>
        /// Grid JSON, 15 rows a page, newest first: [{...,"count":total,"pagecount":pages}], or
        /// [{"pagecount":"0"}] when empty.
        /// </summary>
        private string To_Json(IQueryable<Auto_Car_Price> query, int pageindex)
        {
            // The total is counted before paging because every row carries both the total and the
            // page count.
            int count = query.Count();
            if (count == 0)
            {
                // The page count is quoted here, like the numbers in filled rows.
                return "[{\"pagecount\":\"0\"}]";
            }
            // This is ceiling division: 31 rows give (31 + 14) / 15 = 3 pages, and 30 rows give 2.
            int pagecount = (count + 14) / 15;
            // A pageindex below 2, including 0 and negatives, shows the first page, and a page
            // past the end finds no rows and returns "[]".
            int skip = pageindex > 1 ? (pageindex - 1) * 15 : 0;
            // Ordering by Price_Date and then by Price_ID gives Skip a fixed order, so rows with
            // equal dates do not move between pages.
            var rows = query.OrderByDescending(c => c.Price_Date).ThenByDescending(c => c.Price_ID).Skip(skip).Take(15).ToList();
            StringBuilder sb = new StringBuilder("[");
            foreach (var c in rows)
            {
                // Each row needs three lookups, up to 45 queries for a full page, and a missing
                // car, series or company is shown as 暂无.
                var car = objDB.Auto_CanShus.FirstOrDefault(k => k.Car_ID == c.Car_ID);
                var brand = objDB.Auto_Car_Brands.FirstOrDefault(k => k.Brand_ID == c.Brand_ID);
                var company = objDB.Auto_Company_Infos.FirstOrDefault(k => k.User_ID == c.User_ID);
                // Text fields go through Json_Value, while the numbers and Price_Date use their
                // default ToString, so the date format follows the current culture.
                sb.Append("{\"Price_ID\":\"" + c.Price_ID + "\",\"Car_ID\":\"" + c.Car_ID
                    + "\",\"Car_Name\":\"" + Json_Value(car == null ? "暂无" : car.车型名称)
                    + "\",\"Brand_Name\":\"" + Json_Value(brand == null ? "暂无" : brand.Brand_Name)
                    + "\",\"Company_Name\":\"" + Json_Value(company == null ? "暂无" : company.Company_Short_Name)
                    + "\",\"Car_Price\":\"" + c.Car_Price + "\",\"Dealer_Price\":\"" + c.Dealer_Price
                    + "\",\"Sale_Info\":\"" + Json_Value(c.Sale_Info) + "\",\"If_Post\":\"" + (c.If_Post ? "1" : "0")
                    + "\",\"Price_Date\":\"" + c.Price_Date + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + pagecount + "\"},");
            }
            // This drops the comma after the last object, and checking the last character leaves
            // "[" alone when no row was written.
            if (sb[sb.Length - 1] == ',') { sb.Remove(sb.Length - 1, 1); }
            sb.Append("]");
            return sb.ToString();
        }

        private static string Json_Value(object value)
        {
            // Convert.ToString turns null into an empty string, and JavaScriptStringEncode escapes
            // quotes, backslashes and control characters so the text can sit inside the quoted
            // JSON values.
            return HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
        }
        #endregion

        #region 查询
        /// <summary>
        /// 根据编号查询报价, null when missing.
        /// </summary>
        public Auto_Car_Price Gete_Entity(int price_ID)
        {
            return objDB.Auto_Car_Prices.FirstOrDefault(c => c.Price_ID == price_ID);
        }

        /// <summary>
        /// 经销商报价总数
        /// </summary>
        public int Get_All_Count(int user_ID)
        {
            return objDB.Auto_Car_Prices.Count(c => c.User_ID == user_ID);
        }

        /// <summary>
        /// 检测经销商是否有报价: true when the dealer has none (safe to delete).
        /// </summary>
        public bool Check_Dealer_Is_Have(int user_ID)
        {
            return !objDB.Auto_Car_Prices.Any(c => c.User_ID == user_ID);
        }

        /// <summary>
        /// 经销商最新的 count 条报价, If_Post equal to if_good.
        /// </summary>
        public List<Auto_Car_Price> Get_Any_Price(int company_ID, bool if_good, int count)
        {
            // company_ID is matched against User_ID, and ordering by Price_Date makes Take return
            // the newest rows; a count of 0 gives an empty list.
            return objDB.Auto_Car_Prices.Where(c => c.User_ID == company_ID && c.If_Post == if_good)
                .OrderByDescending(c => c.Price_Date).Take(count).ToList();
        }

        /// <summary>
        /// 本店价区间 "min-max" of the dealer's prices in a series, "0-0" when none.
        /// </summary>
        public string Sele_Dealer_Price_interval(int brand_ID, int company_ID)
        {
            // Only the Dealer_Price column is read into memory, and Min and Max then run over that
            // list.
            var prices = objDB.Auto_Car_Prices.Where(c => c.Brand_ID == brand_ID && c.User_ID == company_ID)
                .Select(c => c.Dealer_Price).ToList();
            if (prices.Count == 0)
            {
                return "0-0";
            }
            // Both ends use the default ToString, so their text follows the stored number type and
            // the current culture.
            return prices.Min().ToString() + "-" + prices.Max().ToString();
        }

        /// <summary>
        /// 经销商某车型的报价, null when missing.
        /// </summary>
        public Auto_Car_Price Get_Entity_By_ID(int compay_ID, int car_ID)
        {
            // If the dealer has more than one row for the same car, the one with the latest
            // Price_Date is returned.
            return objDB.Auto_Car_Prices.Where(c => c.User_ID == compay_ID && c.Car_ID == car_ID)
                .OrderByDescending(c => c.Price_Date).FirstOrDefault();
        }

        /// <summary>
        /// 车系最后添加的报价, null when missing.
        /// </summary>
        public Auto_Car_Price Get_Entity_ID_last(int brand_ID)
        {
            // The highest Price_ID is taken to be the last row added.
            return objDB.Auto_Car_Prices.Where(c => c.Brand_ID == brand_ID).OrderByDescending(c => c.Price_ID).FirstOrDefault();
        }

        /// <summary>
        /// 车型最低经销商报价 (reviewed, above zero), null when none.
        /// </summary>
        public Auto_Car_Price get_lowest_price(int car_ID)
        {
            // Rows with a Dealer_Price of zero or less are left out, so an unset price never shows
            // as the lowest; when prices tie, the database's order decides.
            return objDB.Auto_Car_Prices.Where(c => c.Car_ID == car_ID && c.If_Post == true && c.Dealer_Price > 0)
                .OrderBy(c => c.Dealer_Price).FirstOrDefault();
        }

        /// <summary>
        /// 降价列表: reviewed prices below the guide price, 10 a page; count is the total.
        /// </summary>
        public List<Auto_Car_Price> sele_page(int page, out int count)
        {
            // Both columns are compared in the database, so a row appears only while its stored
            // Car_Price is above Dealer_Price, and that Car_Price changes only when Update_Price
            // reloads it.
            var query = objDB.Auto_Car_Prices.Where(c => c.If_Post == true && c.Dealer_Price < c.Car_Price);
            return Page_List(query, page, out count);
        }

        /// <summary>
        /// 车系报价列表: reviewed prices of one series, 10 a page; count is the total.
        /// </summary>
        public List<Auto_Car_Price> sele_page_by_brand_ID(int page, out int count, int brand_ID)
        {
            var query = objDB.Auto_Car_Prices.Where(c => c.If_Post == true && c.Brand_ID == brand_ID);
            return Page_List(query, page, out count);
        }

        private List<Auto_Car_Price> Page_List(IQueryable<Auto_Car_Price> query, int page, out int count)
        {
            // count is the full number of matches before paging, and any page below 2 gives the
            // first page.
            count = query.Count();
            int skip = page > 1 ? (page - 1) * 10 : 0;
            // This uses the same order as To_Json but with 10 rows a page, so page 3 skips 20 rows
            // and returns rows 21 to 30.
            return query.OrderByDescending(c => c.Price_Date).ThenByDescending(c => c.Price_ID).Skip(skip).Take(10).ToList();
        }
        #endregion
    }
}
