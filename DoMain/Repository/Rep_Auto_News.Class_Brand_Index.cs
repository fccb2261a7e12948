/*
 * Reads news rows from the shared database context objDB for list pages, brand and car-series
 * pages and home-page blocks, filtered by class ID, parent class ID, car ID or company. Paged
 * methods turn a 1-based page number into a skip offset. Each total method repeats the filter of
 * its paged list so that page counts match. Several methods switch off automatic change detection
 * on objDB, and most lists are newest first. The company block also builds each item's Link from
 * the first site config row and the company's theme, while the home guide block drops items
 * already shown in a position slot.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using DoMain.IRepository;
using DoMain.Models;

namespace DoMain.Repository
{
    public partial class Rep_Auto_News : IRep_Auto_News
    {

        /// <summary>
        /// 获取新车新闻样本分页list
        /// </summary>
        /// <returns></returns>
        public List<Auto_News> Sele_Table_2car_List(int News_Class_ID, out int total, int pageindex, int count)
        {
            // Gets the skip offset from the 1-based page, e.g. pageindex 3 with count 10 gives
            // index 20, so rows 21 to 30 come back; page 1 keeps 0.
            int index = 0;
            if (pageindex != 1)
            {
                index = (pageindex - 1) * count;
            }
            List<Auto_News> news_list = new List<Auto_News>();
            var query = from c in objDB.Auto_Newss
                        where c.News_type == "article"
                        && c.If_Post == true
                        select c;
            // A class ID of 0 means no column was chosen, so the query falls back to a fixed set
            // of three class IDs instead.
            if (News_Class_ID != 0)//若有栏目ID
            {
                query = query.Where(ID => ID.News_Class_ID == News_Class_ID);
            }
            else
            {
                query = query.Where(ID => ID.News_Class_ID == 55 || ID.News_Class_ID == 56 || ID.News_Class_ID == 57);
            }
            // Counted before ordering and paging, so total is the number of all matching articles,
            // used by callers to work out the page count.
            total = query.Count();
            var news = query.OrderByDescending(ID => ID.Create_Time).Skip(index).Take(count);
            foreach (var t in news)
            {
                // Each result is a new Auto_News holding only these five fields, so any other
                // property a caller reads keeps its default value.
                Auto_News news_single = new Auto_News();
                news_single.Link_Url = t.Link_Url;
                news_single.Link = t.Link;
                news_single.If_Link = t.If_Link;
                news_single.Item_Name_Chang = t.Item_Name_Chang;
                news_single.Create_Time = t.Create_Time;
                news_list.Add(news_single);
            }
            return news_list;
        }


        /// <summary>
        /// 根据栏目获取所有新闻
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Auto_News_Car> Sele_News_By_Class_ID(int class_Pid, string car_ID, int count)
        {
            // Convert.ToInt32 turns a null car_ID into 0 and throws FormatException on text that
            // is not a number.
            int ccar_ID = Convert.ToInt32(car_ID);
            // Returns every row that matches the parent class and car, newest first, with no limit
            // applied.
            var news_list = (from z in objDB.Auto_News_Cars
                             where z.News_Class_Pid == class_Pid && z.Car_ID == ccar_ID
                             orderby z.Create_Time descending
                             select z);
            List<Auto_News_Car> zuan_car = new List<Auto_News_Car>(news_list.ToList());
            return zuan_car;
        }

        //综合栏目获取数据

        //获取最新信息
        public List<Auto_News_Car> Sele_News_By_Class_ID_Zui_Xin(string car_ID, int count)
        {
            int carid = Convert.ToInt32(car_ID);
            // Latest news for one car: leaves out one parent class and three class IDs, then keeps
            // the newest count rows.
            var news_list = (from z in objDB.Auto_News_Cars
                             where z.Car_ID == carid && z.News_Class_Pid != 14 && z.News_Class_ID != 59 && z.News_Class_ID != 25 && z.News_Class_ID != 23
                             orderby z.Create_Time descending
                             select z).Take(count);
            List<Auto_News_Car> zuan_car = new List<Auto_News_Car>(news_list.ToList());
            return zuan_car;

        }

        //获取必看信息
        public List<Auto_News_Car> Sele_News_By_Class_ID_Bi_Kan(string car_ID, int count)
        {
            int carid = Convert.ToInt32(car_ID);
            // The two where clauses are combined with AND: the car must match and the class must
            // be one of the three listed IDs.
            var news_list = (from z in objDB.Auto_News_Cars
                             where z.Car_ID == carid
                             where z.News_Class_ID == 29 || z.News_Class_ID == 30 || z.News_Class_ID == 31
                             orderby z.Create_Time descending
                             select z).Take(count);
            List<Auto_News_Car> zuan_car = new List<Auto_News_Car>(news_list.ToList());
            return zuan_car;
        }



        /// <summary>
        /// 根据查询条件获取新闻列表
        /// </summary>
        /// <param name="news_type"></param>
        /// <returns></returns>
        public List<Auto_News_Car> Sele_News_By_Types(string news_type, int count, string car_ID)
        {
            List<Auto_News_Car> zuan_car;
            int id = Convert.ToInt32(car_ID);
            var news_list = from z in objDB.Auto_News_Cars
                            where z.Auto_News.News_type == news_type
                            && z.Car_ID == id
                            select z;
            // Sorted ascending, so this returns the oldest count rows of the given news type,
            // unlike the other lists here, which are newest first.
            zuan_car = new List<Auto_News_Car>(news_list.OrderBy(ID => ID.Create_Time).Take(count).ToList());
            return zuan_car;
        }

        //文章类 行情资讯


        /// <summary>
        /// 根据车系ID品牌讯最新
        /// </summary>
        /// <returns></returns>
        public List<Auto_News_Car> Sele_News_Hang_Qing(int count, int News_Class_ID, string car_ID)
        {
            int id = Convert.ToInt32(car_ID);
            var news_list = (from z in objDB.Auto_News_Cars
                             where z.News_Class_ID == News_Class_ID && z.Car_ID == id
                             orderby z.Create_Time descending
                             select z).Take(count);
            return news_list.ToList();
        }




        /// <summary>
        /// 根据品牌ID获取所有新闻
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Auto_News_Car> Sele_News_By_Brand_ID_Page(int count, string brand_ID, int class_ID, int pageindex)
        {
            Rep_Tools bll_Tool = new Rep_Tools();
            Auto_Sys_Config sys_Config = objDB.Auto_Sys_Configs.Find(1);
            int car_ID = Convert.ToInt32(brand_ID);
            int index = 0;
            // Same 1-based paging as above, e.g. pageindex 2 with count 20 skips 20 rows.
            if (pageindex != 1)
            {
                index = (pageindex - 1) * count;
            }
            List<Auto_News_Car> news_list = new List<Auto_News_Car>();
            // A nonzero class_ID narrows to that class; 0 instead takes all of the brand's news
            // except three parent classes and one class ID.
            if (class_ID != 0)
            {
                news_list = objDB.Auto_News_Cars.Where(c => c.Car_ID == car_ID && c.News_Class_ID == class_ID).OrderByDescending(c => c.Create_Time).Skip(index).Take(count).ToList();
            }
            else
            {
                news_list = objDB.Auto_News_Cars.Where(c => c.Car_ID == car_ID && c.News_Class_Pid != 14 && c.News_Class_Pid != 10 && c.News_Class_Pid != 12 && c.News_Class_ID != 59).OrderByDescending(c => c.Create_Time).Skip(index).Take(count).ToList();
            }
            return news_list;
        }

        //获取总数
        public int Sele_News_By_Brand_ID_Page_total(string brand_ID, int class_ID)
        {
            int car_ID = Convert.ToInt32(brand_ID);
            // Must keep exactly the same filters as Sele_News_By_Brand_ID_Page, otherwise the
            // total and the pages it feeds would disagree.
            if (class_ID != 0)
            {
                return objDB.Auto_News_Cars.Where(c => c.Car_ID == car_ID && c.News_Class_ID == class_ID).OrderByDescending(c => c.Create_Time).Count();
            }
            else
            {
                return objDB.Auto_News_Cars.Where(c => c.Car_ID == car_ID && c.News_Class_Pid != 14 && c.News_Class_Pid != 10 && c.News_Class_Pid != 12 && c.News_Class_ID != 59).Count();
            }
        }



        /// <summary>
        /// 获取首页新闻资讯栏目公司信息
        /// </summary>
        /// <param name="count"></param>
        /// <param name="class_ID"></param>
        /// <param name="if_good"></param>
        /// <returns></returns>
        public List<Auto_News_Company> Sele_Index_News_Company(int count, int class_ID, bool if_good)
        {
            // This is set on the shared context and not switched back here, so it stays in effect
            // for later calls on objDB.
            objDB.Configuration.AutoDetectChangesEnabled = false;
            List<Auto_News_Company> news_list = new List<Auto_News_Company>();
            // Rows are loaded untracked, so the Link values written below only change the returned
            // objects and are not saved by the context.
            List<Auto_News_Company> query = objDB.Auto_News_Companys.AsNoTracking().Where(c => c.Auto_News.News_Class_ID==class_ID).OrderByDescending(c=>c.Auto_News.Create_Time).Take(count).ToList();
            var sys_query = objDB.Auto_Sys_Configs.FirstOrDefault();
            foreach (var n in query)
            {
                // Finds the company's info row by user ID; a missing row is handled like any theme
                // other than 4.
                var home_query = objDB.Auto_Company_Infos.Where(c => c.User_ID == n.Company_ID).FirstOrDefault();
                // If_Domain chooses a subdomain form, e.g. domain D, company 7, news 42 gives
                // dealer.D/7/shownews/42 for theme 4, otherwise vip.D/7/shownews/42.
                if (sys_query.If_Domain)
                {
                    if (home_query != null && home_query.Theme_ID==4)
                    {
                        n.Auto_News.Link = "dealer." + sys_query.Site_Domain + "/" + n.Company_ID + "/shownews/" + n.News_ID;
                    }
                    else
                    {
                        n.Auto_News.Link = "vip." + sys_query.Site_Domain + "/" + n.Company_ID + "/shownews/" + n.News_ID;
                    }
                }
                else
                {
                    // Without subdomains the same parts go into the path instead, e.g.
                    // D/dealer/7/shownews/42 or D/vip/7/shownews/42.
                    if (home_query != null && home_query.Theme_ID == 4)
                    {
                        n.Auto_News.Link = sys_query.Site_Domain + "/dealer/" + n.Company_ID + "/shownews/" + n.News_ID;
                    }
                    else
                    {
                        n.Auto_News.Link = sys_query.Site_Domain + "/vip/" + n.Company_ID + "/shownews/" + n.News_ID;
                    }
                }
                news_list.Add(n);
            }
            return news_list;
        }

        /// <summary>
        /// 获取首页新闻资讯栏目数据
        /// </summary>
        /// <param name="count"></param>
        /// <param name="class_ID"></param>
        /// <param name="if_good"></param>
        /// <returns></returns>
        public IQueryable<Auto_News> Sele_Index_News_Shi_ping(int count, int class_ID, bool if_good)
        {
            objDB.Configuration.AutoDetectChangesEnabled = false;
            // Filters on the parent class ID rather than the class ID, and the query is returned
            // unexecuted, so it runs when the caller enumerates it.
            var query = objDB.Auto_Newss.AsNoTracking().Where(c => c.News_Class_Pid == class_ID && c.If_Good == if_good).OrderByDescending(c => c.Create_Time).Take(count); ;
            return query;

        }

        public IQueryable<Auto_News> Sele_Index_News(int count, int class_ID, bool if_good)
        {
            objDB.Configuration.AutoDetectChangesEnabled = false;
            // Returned unexecuted and tracked, so the query runs against objDB only when
            // enumerated and needs the context still alive then.
            var query = objDB.Auto_Newss.Where(c => c.News_Class_ID == class_ID && c.If_Good == if_good).OrderByDescending(c => c.Create_Time).Take(count).AsQueryable(); ;
            return query;
        }

        public List<Auto_News> Sele_Index_News_by_ID(int count, string class_ID, bool if_good)
        {
            objDB.Configuration.AutoDetectChangesEnabled = false;
            // class_ID must be exactly two comma-separated numbers, e.g. "5,6"; "5" or "5,6,7"
            // return null.
            if (class_ID.Split(',').Length == 2)
            {
                int id1 = Convert.ToInt32(class_ID.Split(',')[0]);
                int id2 = Convert.ToInt32(class_ID.Split(',')[1]);
                // If_Good only limits rows of the first class; rows of the second class are
                // included whatever their If_Good value.
                var query = objDB.Auto_Newss.AsNoTracking().Where(c => (c.If_Good == if_good && c.News_Class_ID == id1) || (c.News_Class_ID == id2)).OrderByDescending(c => c.Create_Time).Take(count).ToList();
                return query;
            }
            else
            {
                return null;
            }
        }

        public List<Auto_News> Sele_Index_News_Pid(int count, int Pid, bool if_good)
        {
            objDB.Configuration.AutoDetectChangesEnabled = false;
            var query = objDB.Auto_Newss.Where(c => c.News_Class_Pid == Pid && c.If_Good == if_good).OrderByDescending(c => c.Create_Time).Take(count).ToList();
            return query;
        }

        //首页抢先看quxunchu
        public List<Auto_News> Sele_Index_News_skip(int count, int class_ID, bool if_good, int count_skip)
        {
            objDB.Configuration.AutoDetectChangesEnabled = false;
            // Skips the newest count_skip rows, then takes count, e.g. skip 3 and take 5 returns
            // the 4th to 8th newest.
            var query = objDB.Auto_Newss.AsNoTracking().Where(c => c.News_Class_ID == class_ID && c.If_Good == if_good).OrderByDescending(c => c.Create_Time).Skip(count_skip).Take(count);
            return query.ToList();
        }

        //首页导购模块选取
        public List<Auto_News> Sele_Index_News_list(int count, int[] class_ID, int position_ID)
        {
            objDB.Configuration.AutoDetectChangesEnabled = false;
            // The two newest position entries by ID for this slot supply the articles that are
            // shown first and must not repeat below.
            var query_choice = objDB.Auto_News_Postions.Where(c => c.Postion_ID == position_ID).OrderByDescending(c => c.ID).Take(2).ToList();
            List<Auto_News> query_news = new List<Auto_News>(2);
            foreach (var n in query_choice)
            {
                query_news.Add(n.Auto_News);
            }
            List<Auto_News> query_list = new List<Auto_News>(count);
            List<Auto_News> query_news_after = new List<Auto_News>(6);
            // Only one or two class IDs are handled; any other array length leaves the candidate
            // list empty, so the result is empty.
            if (class_ID.Length == 1)
            {
                int id1 = class_ID[0];
                query_news_after = objDB.Auto_Newss.Where(c => c.News_Class_ID == id1).OrderByDescending(c => c.Create_Time).Take(6).ToList();
            }
            else if (class_ID.Length == 2)
            {
                int id1 = class_ID[0];
                int id2 = class_ID[1];
                query_news_after = objDB.Auto_Newss.Where(c => c.News_Class_ID == id1 || c.News_Class_ID == id2).OrderByDescending(c => c.Create_Time).Take(6).ToList();
            }

            //循环判断是否重复数据
            foreach (var n in query_news_after)
            {
                // Stops at four items, taken in order from up to six newest candidates.
                if (query_list.Count >= 4)//若已获取要求数量
                {
                    break;
                }
                else
                {
                    // Contains uses Auto_News equality; both queries are tracked by the same
                    // context, so an article already picked for a position slot comes back as the
                    // same object and is skipped.
                    if (!query_news.Contains(n))
                    {
                        query_list.Add(n);
                    }
                }
            }
            return query_list;

        }
    }
}
