/*
 * Queries news rows for the home page columns, the forum recommendation lists and the paged class
 * listings, all through one Soltato_DB context per instance. The three Sele_Index methods filter
 * on fixed class IDs and the If_Good flag, sort newest first, and return untracked queries that
 * have not yet run. Those queries run only when the caller enumerates them, against this context.
 * The other methods run their queries at once and return a list or a count. Two of the index
 * methods turn off automatic change detection on the shared context, and it stays off for later
 * calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.DB_Context;
using DoMain.Models;
using System.Data.Entity;
using DoMain.IRepository;

namespace DoMain.Repository
{
    /// <summary>
    /// 公关页操作类
    /// </summary>
    public partial class Rep_Auto_News : IRep_Auto_News
    {
        /// <summary>
        /// 首页查询【试驾评测】的信息栏目（type）
        /// </summary>
        /// <param name="count">打开数量</param>
        /// <param name="if_good">是否为精华文章 1为精华  2为普通</param>
        /// <returns></returns>
        public IQueryable<Auto_News> Sele_Index_Shi_jia_Ping_Ce(int count, bool if_good)
        {

            //第一步    试驾   30,  品测  31

            objDB.Configuration.AutoDetectChangesEnabled = false;
            // The query is deferred: the filters and Take(count) run in SQL only when the caller
            // enumerates the result, and AsNoTracking keeps the returned entities out of the
            // context.
            IQueryable<Auto_News> list =objDB.Auto_Newss.AsNoTracking().Where(c => (c.News_Class_ID == 30 || c.News_Class_ID==31) && c.If_Good == if_good).OrderByDescending(c => c.Create_Time) .Take(count);
            return list;
        }
        /// <summary>
        /// 首页查询【选车导购】的信息栏目  资讯29
        /// </summary>
        /// <param name="count">打开数量</param>
        /// <param name="if_good">是否为精华文章 1为精华  2为普通</param>
        /// <returns></returns>
        public IQueryable<Auto_News> Sele_Index_Xuan_Che_Dao_Gou(int count, bool if_good)
        {
            // This setting belongs to the context, not to this one query, so it also affects every
            // later call on this instance.
            objDB.Configuration.AutoDetectChangesEnabled = false;
            IQueryable<Auto_News> list = objDB.Auto_Newss.AsNoTracking().Where(c => c.News_Class_ID == 29 && c.If_Good == if_good).OrderByDescending(c => c.Create_Time)
                 .Take(count);
            return list;
        }
        /// <summary>
        /// 首页查询【车谈资讯】的信息栏目
        /// </summary>
        /// <param name="count">打开数量</param>
        /// <param name="if_good">是否为精华文章 1为精华  2为普通</param>
        /// <returns></returns>
        public IQueryable<Auto_News> Sele_Index_Che_Tan_Zi_Xun(int count, bool if_good)
        {
            // Unlike the two methods above, this one does not change automatic change detection.
            // The trailing AsQueryable adds nothing to a query that is already IQueryable.
            IQueryable<Auto_News> list = objDB.Auto_Newss.AsNoTracking().Where(c => (c.News_Class_ID == 7 || c.News_Class_ID == 8) && c.If_Good == if_good).OrderByDescending(c => c.Create_Time).Take(count).AsQueryable();
            return list;
        }

        /*---------------------文章性的放这下面去---------------------------------*/


        /// <summary>
        /// 输入选择条件，输出想要查询的车论坛猜你喜欢列表
        /// </summary>
        /// <param name="count">查询数量</param>
        /// <returns></returns>
        public List<Auto_News> Sele_bbs(int count)
        {
            List<Auto_News> list;
            IQueryable<Auto_News> news = objDB.Auto_Newss.Where(c => c.News_Class_Pid == 65);
                // Keeps only news under News_Class_Pid 65 that have a non-empty Pic_Path, newest
                // first, up to count rows.
                list = news.Where(c => c.Pic_Path != "").OrderByDescending(c => c.Create_Time).Take(count).ToList();
               
            return list;
        }
        /// <summary>
        /// 输入选择条件，输出想要查询的车论坛猜你喜欢列表，只输出带图片的新闻（ps当banner图片不够时就要用到这面的方法）
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<Auto_News> Sele_bbs_Pic_Path(int count)
        {
            List<Auto_News> list;
            IQueryable<Auto_News> news = objDB.Auto_Newss.Where(c => c.News_Class_Pid == 65);
            // Uses the same filter and order as Sele_bbs, so both methods return the same rows for
            // the same count.
            list = news.Where(c => c.Pic_Path != "" ).OrderByDescending(c => c.Create_Time).Take(count).ToList();


            return list;
        }
        /// <summary>
        /// 根据栏目大ID查询新闻，按时间降序
        /// </summary>
        /// <param name="count"></param>
        /// <param name="news_class_Pid"></param>
        /// <returns></returns>
        public List<Auto_News> Sele_News_By_Class_Pid(int count, int news_class_Pid)
        {
            // Filters on News_Class_Pid rather than News_Class_ID, newest first, up to count rows.
            List<Auto_News> list=objDB.Auto_Newss.Where(c => c.News_Class_Pid == news_class_Pid).OrderByDescending(c=>c.Create_Time).Take(count).ToList();
            return list;
        }
        /// <summary>
        /// 获取文章总数
        /// </summary>
        /// <returns></returns>
        public int Get_News_Count(string News_Class_ID)
        {
            // An empty string counts every news row. Any other value must parse as an integer;
            // Convert.ToInt32 turns null into 0, so null counts class 0.
            if (News_Class_ID != "")
            {
                int Class_ID = Convert.ToInt32(News_Class_ID);
                return objDB.Auto_Newss.Where(c => c.News_Class_ID == Class_ID).Count();
            }
            return objDB.Auto_Newss.Count();
        }

        /// <summary>
        /// A class's news, 30 a page (the wap list's page size), newest first.
        /// </summary>
        public List<Auto_News> Sele_Page_By_News_Class_ID(int news_Class_ID, int page)
        {
            // Page 1 or below skips nothing; page 3 skips 60 rows and returns rows 61 to 90.
            int skip = page > 1 ? (page - 1) * 30 : 0;
            // News_ID breaks ties between equal Create_Time values, so rows keep a fixed order
            // from page to page and no row repeats across pages.
            return objDB.Auto_Newss.Where(c => c.News_Class_ID == news_Class_ID).OrderByDescending(c => c.Create_Time).ThenByDescending(c => c.News_ID).Skip(skip).Take(30).ToList();
        }

        /// <summary>
        /// Shared by every query in this class, including the AutoDetectChangesEnabled setting
        /// changed above.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
    }
}
