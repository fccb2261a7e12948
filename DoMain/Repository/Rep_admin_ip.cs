/*
 * Builds the admin IP list as a hand-assembled JSON array string, newest first, 15 records per
 * page, either for all records or for records whose user name contains a search term. Both methods
 * follow the same steps: compute the skip offset, query and order, count, and then emit one object
 * per record. Each object repeats the total count and the page count, so the client can read them
 * from any element. When nothing matches, the result is a single object whose pagecount is 0.
 */
using System;
using System.Linq;
using DoMain.Models;
using DoMain.DB_Context;
using DoMain.IRepository;

namespace DoMain.Repository
{
    public class Rep_admin_ip:IRep_admin_ip
    {
        public string Sele_Admin(int pageindex)
        {
            // Number of records to skip: page 1 skips 0, page 3 skips (3-1)*15 = 30.
            int end = 0; //结束ID

            if (pageindex != 1)
            {
                end = (pageindex - 1) * 15; //每页条数 15
            }
            // Ordering before Skip/Take keeps pages stable and newest-first, and Count runs on the
            // same filtered query.
            IQueryable<Auto_ip> q = from c in objDB.auto_ips select c;
            q = q.OrderByDescending(C => C.create_time);
            int count = q.Count();//IP列表总数
            string userpara = "";//最后组合的JOSN字符串

            if (count > 0)//有数据的话下面组合JSON数据
            {
                userpara = "[";
                //----------按页条数15来循环----------

                if (count > 15)
                {
                    //计算总页数中的小数
                    double x = Convert.ToDouble(count) / 15;
                    // Convert.ToInt32 rounds to nearest, so the next line bumps it up when it
                    // rounded down. For 31 records x is 2.07, which rounds to 2 and is bumped to
                    // 3; for 38 records x is 2.53, which rounds to 3 and stays 3.
                    int page = Convert.ToInt32(x);
                    if (x > page) { page++; }
                    foreach (var item in q.Skip(end).Take(15))
                    {

                        // user_name and city_name are escaped before being inserted.
                        // create_time uses the server culture's date
                        // format.
                        userpara = userpara + "{\"ID\":\"" + item.ID + "\",\"user_name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.user_name) + "\",\"IP\":\"" + item.ipp + "\",\"city_name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.city_name) + "\",\"create_time\":\"" + item.create_time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + page + "\"},";//组合JSON字符串
                    }

                }
                else
                {//如果不够15条则 总页数为1
                    // At most 15 records means one page, so all of them are emitted whatever
                    // pageindex is, and pagecount is fixed at 1.
                    foreach (var item in q)
                    {
                        userpara = userpara + "{\"ID\":\"" + item.ID + "\",\"user_name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.user_name) + "\",\"IP\":\"" + item.ipp + "\",\"city_name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.city_name) + "\",\"create_time\":\"" + item.create_time + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";//组合JSON字符串
                    }
                }
                //-------------------循环结束-----------
                //去除尾部","
                if (userpara.EndsWith(",")) { userpara = userpara.Substring(0, (userpara.Length - 1)); }
                userpara += "]";
            }
            else
            { //没有数据
                // Clients detect "no data" by this lone object with pagecount 0 and no record
                // fields.
                userpara = "[{\"pagecount\":\"0\"}]";
            }
            return userpara;
        }

        /// <summary>
        /// 获取搜索出来的IP
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public string Search(int pageindex, string search)
        {
            int end = 0; //结束ID

            if (pageindex != 1)
            {
                end = (pageindex - 1) * 15; //每页条数 15
            }
            // Same paging and JSON shape as Sele_Admin, but only records whose user_name contains
            // the search text are counted and listed.
            IQueryable<Auto_ip> q = from c in objDB.auto_ips where c.user_name.Contains(search) select c;
                
            q = q.OrderByDescending(C => C.create_time);
            int count = q.Count();//IP列表总数
            string userpara = "";//最后组合的JOSN字符串

            if (count > 0)//有数据的话下面组合JSON数据
            {
                userpara = "[";
                //----------按页条数15来循环----------

                if (count > 15)
                {
                    //计算总页数中的小数
                    double x = Convert.ToDouble(count) / 15;
                    int page = Convert.ToInt32(x);
                    if (x > page) { page++; }
                    foreach (var item in q.Skip(end).Take(15))
                    {

                        userpara = userpara + "{\"ID\":\"" + item.ID + "\",\"user_name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.user_name) + "\",\"IP\":\"" + item.ipp + "\",\"city_name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.city_name) + "\",\"create_time\":\"" + item.create_time + "\",\"count\":\"" + count + "\",\"pagecount\":\"" + page + "\"},";//组合JSON字符串
                    }

                }
                else
                {//如果不够15条则 总页数为1
                    foreach (var item in q)
                    {
                        userpara = userpara + "{\"ID\":\"" + item.ID + "\",\"user_name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.user_name) + "\",\"IP\":\"" + item.ipp + "\",\"city_name\":\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.city_name) + "\",\"create_time\":\"" + item.create_time + "\",\"count\":\"" + count + "\",\"pagecount\":\"1\"},";//组合JSON字符串
                    }
                }
                //-------------------循环结束-----------
                //去除尾部","
                if (userpara.EndsWith(",")) { userpara = userpara.Substring(0, (userpara.Length - 1)); }
                userpara += "]";
            }
            else
            { //没有数据
                userpara = "[{\"pagecount\":\"0\"}]";
            }
            return userpara;
        }

        /// <summary>
        /// Each repository instance creates its own database context when it is constructed, and
        /// both query methods use it.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
    }
}
