/*
 * Reads and writes Auto_zulin_price rows through one Soltato_DB context held per repository
 * instance, so every method here shares its change tracking. Lists come back in two forms. Entity
 * pages hold 10 rows for one company, or 20 unpinned rows after all pinned ones for the whole
 * table. The admin screens get hand-built JSON strings of 15 rows per page, where each element
 * repeats the total count and the page count. Every write returns true only when SaveChanges
 * affects at least one row. Pinning is written by Set_Top_State and read by sele_list through
 * if_top and top_end_time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;
using System.Data;
using System.Data.Entity;

namespace DoMain.Repository
{
    /// <summary>
    /// 租赁车辆价格表
    /// </summary>
    public class Rep_Auto_zulin_price : IRep_Auto_zulin_price
    {
        #region 添加租赁车辆价格
        /// <summary>
        /// Entities loaded by one call stay tracked by this context for later calls on the same
        /// repository instance.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
        /// <summary>
        /// 添加租赁车辆价格
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns></returns>
        public bool Add(Auto_zulin_price entity)
        {
            objDB.Auto_zulin_prices.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
            // True when the insert wrote at least one row.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region 在用户后台显示价格列表
        /// <summary>
        /// 在用户后台显示价格列表
        /// </summary>
        /// <param name="pageindex">页码</param>
        /// <param name="user_ID">用户userid</param>
        /// <returns>返回json</returns>
        public string Sele_Admin_price(int pageindex, int user_ID)
        {
            // Page size is 15: page 1 skips 0 rows, page 3 skips 30.
            int localindex = 0;
            if (pageindex != 1)
            {
                localindex = (pageindex - 1) * 15;
            }
            // Where returns an IQueryable, so the ordered query on the next line can be assigned
            // back to the same variable.
            var list = objDB.Auto_zulin_prices.Where(c => c.company_ID == user_ID);
            list = list.OrderByDescending(c => c.create_time);
            // Total rows for this company, counted before paging; it is written into every element
            // as count.
            int ccc = list.Count();
            string str = "";
            if (ccc > 0)
            {
                str = "[";

                // With 15 rows or fewer, the whole list is returned as one page whatever pageindex
                // asks for, and pagecount is written as 1.
                if (ccc > 15)
                {

                    // Ceiling of ccc / 15. Convert.ToInt32 rounds to nearest, so the check adds
                    // one only when it rounded down. For example, 31 rows give 2.07, which rounds
                    // to 2 and is bumped to 3, while 44 rows give 2.93, which already rounds to 3.
                    double h = Convert.ToDouble(ccc) / 15.0;
                    int hh = Convert.ToInt32(h);
                    if (h > hh)
                    {
                        hh += 1;
                    }
                    foreach (var c in list.Skip(localindex).Take(15))
                    {
                        // Every field, numbers included, is written as a JSON string value, and
                        // each element repeats count and pagecount so the client can read paging
                        // from any row.
                        str += "{\"zulin_ID\":\"" + c.zulin_ID.ToString() + "\",\"brand_name\":\""
                            + c.brand_name + "\",\"day_price\":\"" + c.day_price.ToString() + "\",\"week_price\":\"" + c.week_price.ToString() + "\",\"month_price\":\"" + c.month_price.ToString() + "\",\"yajing\":\"" + c.yajing.ToString() + "\",\"baoxianfei\":\"" + c.baoxianfei.ToString() + "\",\"count\":\"" + ccc.ToString() + "\",\"pagecount\":\"" + hh.ToString() + "\"},";
                    }
                }
                else
                {
                    foreach (var c in list)
                    {
                        // Same element shape as above, with pagecount fixed at 1 because
                        // everything fits on one page.
                        str += "{\"zulin_ID\":\"" + c.zulin_ID.ToString() + "\",\"brand_name\":\""
                            + c.brand_name + "\",\"day_price\":\"" + c.day_price.ToString() + "\",\"week_price\":\"" + c.week_price.ToString() + "\",\"month_price\":\"" + c.month_price.ToString() + "\",\"yajing\":\"" + c.yajing.ToString() + "\",\"baoxianfei\":\"" + c.baoxianfei.ToString() + "\",\"count\":\"" + ccc.ToString() + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Removes the trailing comma; if the page is beyond the end, nothing was added and
                // the "[" stays.
                if (str.EndsWith(",")) { str = str.Substring(0, str.Length - 1); }
                str += "]";
            }
            else
            {
                // With no rows, a single element with pagecount 0 lets the caller tell an empty
                // company list apart from a page past the end, which gives [].
                str = "[{\"pagecount\":\"0\"}]";
            }
            return str;
        }
       
        #endregion
        #region 查询不同品牌的租赁车辆是否存在
        /// <summary>
        /// 查询不同品牌的租赁车辆是否存在
        /// </summary>
        /// <param name="user_id">用户userid</param>
        /// <param name="brand_ID">品牌id</param>
        /// <returns></returns>
        public bool check_price_is_have(int user_id,int brand_ID)
        {
             // True when at least one row matches both the company and the brand; FirstOrDefault
             // yields null otherwise.
             var result = objDB.Auto_zulin_prices.Where(c => c.company_ID == user_id && c.brand_ID == brand_ID).FirstOrDefault();
             if (result != null)
             {
                 return true;
             }
             else
             {
                 return false;
             }
        }
        #endregion
        #region  根据价格id查询改价格实体
        /// <summary>
        /// 根据价格id查询改价格实体
        /// </summary>
        /// <param name="id">价格id</param>
        /// <returns>价格实体</returns>
        public Auto_zulin_price get_entity(int id)
        {
            // Returns null when no row has this id.
            return objDB.Auto_zulin_prices.Where(c => c.zulin_ID == id).FirstOrDefault();
        }
        #endregion
        #region 修改价格信息
        /// <summary>
        /// 修改价格信息
        /// </summary>
        /// <param name="p">价格实体</param>
        /// <returns></returns>
        public bool update(Auto_zulin_price p)
        {
             // The row is loaded and tracked, and values are copied onto it. The key and
             // company_ID are not copied, so the row keeps its owner. if_top and top_end_time are
             // also left as stored; Set_Top_State changes those.
             var result=objDB.Auto_zulin_prices.Where(c=>c.zulin_ID==p.zulin_ID).FirstOrDefault();
             if (result != null)
             {
                 result.baoxianfei = p.baoxianfei;
                 result.brand_ID = p.brand_ID;
                 result.brand_name = p.brand_name;
                 result.create_time = p.create_time;
                 result.day_price = p.day_price;
                 result.month_price = p.month_price;
                 result.pid = p.pid;
                 result.week_price = p.week_price;
                 result.yajing = p.yajing;
                 result.pic_path = p.pic_path;
                 result.company_name = p.company_name;
                 result.tel = p.tel;
                 // Returns false both when the id is not found and when SaveChanges reports no
                 // affected row.
                 if (objDB.SaveChanges() > 0)
                 {
                     return true;
                 }
                 else
                 {
                     return false;
                 }
             }
             else
             {
                 return false;
             }
        }
        #endregion
        #region 根据用户对租赁查询品牌的数据分页
        /// <summary>
        /// 根据用户对租赁查询品牌的数据分页
        /// </summary>
        /// <param name="pageindex">页码</param>
        /// <param name="user_ID">用户userid</param>
        /// <returns>返回分页泛型集合</returns>
        public List<Auto_zulin_price> sele_page(int pageindex, int user_ID)
        {
            // Page size 10: page 2 skips 10 rows. Unlike the other lists here, rows are ordered
            // oldest first by create_time. get_all_price gives the total for the same company
            // filter.
            int localindex = 0;
            if (pageindex != 1)
            {
                localindex = (pageindex - 1) * 10;
            }
           
            return objDB.Auto_zulin_prices.Where(c => c.company_ID == user_ID).OrderBy(c => c.create_time).Skip(localindex).Take(10).ToList();
        }
        #endregion
        #region 获取用户userid获取价格总数
        /// <summary>
        /// 获取用户userid获取价格总数
        /// </summary>
        /// <param name="user_ID">用户userid</param>
        /// <returns>返回数量</returns>
        public int get_all_price(int user_ID)
        {
            return objDB.Auto_zulin_prices.Where(c=>c.company_ID==user_ID).Count();
        }
        #endregion
        #region 读取全部信息
        /// <summary>
        /// 读取全部信息
        /// </summary>
        /// <param name="pageindex">页码</param>
        /// <returns></returns>
        public List<Auto_zulin_price> sele_list(int pageindex)
        {
            // 先取置顶且未过期的信息，按时间排序
            System.DateTime current = System.DateTime.Now.ToLocalTime();
            // Every page starts with all pinned rows whose top_end_time has not passed, newest
            // first. These rows are not paged, so a page can hold more than 20 items.
            List<Auto_zulin_price> listTop = objDB.Auto_zulin_prices.Where(c => c.if_top == 1&&c.top_end_time>=current)
                   .OrderByDescending(c =>c.create_time).ToList();
            int localindex = 0;
            if (pageindex != 1)
            {
                // Page size for the unpinned part is 20: page 3 skips 40 unpinned rows.
                localindex = (pageindex - 1) * 20;
            }
            List<Auto_zulin_price> list = new List<Auto_zulin_price>();
            list.AddRange(listTop);
            // The page then takes 20 of the other rows, so no pinned row appears twice and no row
            // is skipped between pages, as Rep_Auto_Xue_Che_Price.sele_list does.
            list.AddRange(objDB.Auto_zulin_prices.Where(c => !(c.if_top == 1 && c.top_end_time >= current)).OrderByDescending(c => c.create_time).Skip(localindex).Take(20).ToList());
            return list;
        }
        #endregion
        #region 获取全部价数量
        /// <summary>
        /// 获取全部价数量
        /// </summary>
        /// <returns></returns>
        public int get_all_count()
        {
            // Counts every row, pinned ones included, while sele_list pages only the unpinned
            // ones.
            return objDB.Auto_zulin_prices.Count();
        }
        #endregion
        #region 在管理后台显示租赁信息
        /// <summary>
        /// 在管理后台显示租赁信息
        /// </summary>
        /// <param name="pageindex">页码</param>
        /// <returns>返回json</returns>
        public string Sele_Admin(int pageindex)
        {
            // Same paging and JSON shape as Sele_Admin_price, but over every company's rows, with
            // create_time, company_name and tel added to each element.
            int localindex = 0;
            if (pageindex != 1)
            {
                localindex = (pageindex - 1) * 15;
            }
            // Select(c => c) gives the variable an IQueryable type instead of the DbSet, so the
            // ordered query can be assigned back to it.
            var list = objDB.Auto_zulin_prices.Select(c => c);

            list = list.OrderByDescending(C => C.create_time);
            int ccc = list.Count();
            string str = "";
            if (ccc > 0)
            {
                str = "[";

                if (ccc > 15)
                {

                    // Same ceiling as in Sele_Admin_price: 16 rows give 1.07, which rounds to 1
                    // and is bumped to 2.
                    double h = Convert.ToDouble(ccc) / 15.0;
                    int hh = Convert.ToInt32(h);
                    if (h > hh)
                    {
                        hh += 1;
                    }
                    foreach (var c in list.Skip(localindex).Take(15))
                    {
                        str += "{\"create_time\":\"" + c.create_time.ToString() + "\",\"zulin_ID\":\"" + c.zulin_ID.ToString() + "\",\"day_price\":\"" + c.day_price.ToString() + "\",\"week_price\":\"" + c.week_price.ToString() + "\",\"month_price\":\"" + c.month_price.ToString() + "\",\"yajing\":\"" + c.yajing.ToString() + "\",\"baoxianfei\":\"" + c.baoxianfei + "\",\"company_name\":\"" + c.company_name + "\",\"tel\":\"" + c.tel + "\",\"brand_name\":\"" + c.brand_name + "\",\"count\":\"" + ccc.ToString() + "\",\"pagecount\":\"" + hh.ToString() + "\"},";
                    }
                }
                else
                {
                    foreach (var c in list)
                    {
                        str += "{\"create_time\":\"" + c.create_time.ToString() + "\",\"zulin_ID\":\"" + c.zulin_ID.ToString() + "\",\"day_price\":\"" + c.day_price.ToString() + "\",\"week_price\":\"" + c.week_price.ToString() + "\",\"month_price\":\"" + c.month_price.ToString() + "\",\"yajing\":\"" + c.yajing.ToString() + "\",\"baoxianfei\":\"" + c.baoxianfei + "\",\"company_name\":\"" + c.company_name + "\",\"tel\":\"" + c.tel + "\",\"brand_name\":\"" + c.brand_name + "\",\"count\":\"" + ccc + "\",\"pagecount\":\"1\"},";
                    }
                }
                // As in Sele_Admin_price, a page past the end gives "[]".
                if (str.EndsWith(",")) { str = str.Substring(0, str.Length - 1); }
                str += "]";
            }
            else
            {
                str = "[{\"pagecount\":\"0\"}]";
            }
            return str;
        }
        #endregion
        #region  根据选中的租赁id删除信息
        /// <summary>
        /// 根据选中的租赁id删除信息
        /// </summary>
        /// <param name="zulin_ID">选中的租赁id</param>
        /// <returns></returns>
        public bool Dele(string[] zulin_ID)
        {
            // Entries are id strings. Empty strings and "on" are skipped; "on" is what an HTML
            // checkbox without a value attribute submits.
            for (int f = 0; f < zulin_ID.Length; f++)
            {
                if (zulin_ID[f] != "" && zulin_ID[f] != "on")
                {
                    // A non-numeric entry makes Convert.ToInt32 throw, and First throws when no
                    // row has the id. Either way the call stops before anything is saved, because
                    // SaveChanges runs only after the loop.
                    int d = Convert.ToInt32(zulin_ID[f]);
                    Auto_zulin_price m = objDB.Auto_zulin_prices.First(C => C.zulin_ID == d);
                    if (m != null)
                    {
                        objDB.Auto_zulin_prices.Add(m);
                        objDB.Entry(m).State = System.Data.Entity.EntityState.Deleted;
                    }
                }
            }
            // All deletions are saved together. An array with no usable ids saves nothing and
            // returns false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region 设置置顶状态
        /// <summary>
        /// 设置置顶或取消置顶
        /// </summary>
        /// <param name="car">租赁实体</param>
        /// <returns>true成功</returns>
        public bool Set_Top_State(Auto_zulin_price car)
        {
            // First throws when the id does not exist. Only if_top and top_end_time are taken from
            // car. Marking the entity Modified writes all its columns back, the others with their
            // loaded values.
            Auto_zulin_price result = objDB.Auto_zulin_prices.First(c => c.zulin_ID == car.zulin_ID);
            result.if_top = car.if_top;
            result.top_end_time = car.top_end_time;
            objDB.Auto_zulin_prices.Add(result);
            objDB.Entry(result).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
