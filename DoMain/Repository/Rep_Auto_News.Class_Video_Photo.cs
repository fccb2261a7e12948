/*
 * Reads news, video and photo records through objDB for listing pages. The short lists chain Where
 * filters on class, car, posted and good flags or a time window, sort newest or most-viewed first,
 * and cut the result with Take. The two paged methods build the query step by step from optional
 * string filters, where an empty string means no filter. They then read the full match count into
 * total, skip to the requested page, and copy selected fields into new Auto_News objects. The
 * methods share only the class's objDB context and need no call order.
 */
using System;
using System.Collections.Generic;

using System.Linq;


using DoMain.IRepository;

using DoMain.Models;

namespace DoMain.Repository
{
    public partial class Rep_Auto_News:IRep_Auto_News
    {
        /// <summary>
        /// 获取车系的视频数据
        /// </summary>
        /// <param name="count"></param>
        /// <param name="Brand_ID"></param>
        /// <returns></returns>
        public List<Models.Auto_News_Car> Sele_News_List(int count, String Brand_ID)
        {
            // Convert.ToInt32 throws FormatException for non-numeric text and yields 0 for null,
            // so a null Brand_ID matches rows whose Car_ID is 0.
            int car_ID = Convert.ToInt32(Brand_ID);       
           // No OrderBy precedes Take, so which link rows make up the first count is left to the
           // store.
           List<Models.Auto_News_Car> List_News = objDB.Auto_News_Cars.Where(c => c.Car_ID == car_ID).Take(count).ToList();
            return List_News;
        }
        
        /// <summary>
        /// 热门新闻分类
        /// </summary>
        /// <param name="count"></param>
        /// <param name="News_Class_ID"></param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Get_News_Class(int count, int News_Class_ID)
        {
      
            // Newest first by Create_Time, and Take caps the list: count 5 returns at most five
            // items of the class, fewer if the class holds fewer.
            List<DoMain.Models.Auto_News> List_Auto_News = objDB.Auto_Newss.Where(c =>c.News_Class_ID == News_Class_ID).OrderByDescending(c=>c.Create_Time).Take(count).ToList();          
            return List_Auto_News;
        }
          /// <summary>
        /// 热门新闻分类如果Good是且是发布
        /// </summary>
        /// <param name="count"></param>
        /// <param name="News_Class_ID"></param>
        /// <returns></returns>
        public IQueryable<DoMain.Models.Auto_News> Get_News_Class_If_Good(int count, int News_Class_ID)
        {
            // Only items that are both posted and marked good qualify. AsQueryable ends the chain
            // without ToList, so the query is not run here; it runs when the caller enumerates the
            // result.
            IQueryable<DoMain.Models.Auto_News> List_Auto_News = objDB.Auto_Newss.Where(c => c.News_Class_ID == News_Class_ID).Where(c=>c.If_Post==true).Where(c=>c.If_Good==true).OrderByDescending(c => c.Create_Time).Take(count).AsQueryable();
            return List_Auto_News;
        }

        /// <summary>
        /// 查询根据查询视频
        /// </summary>
        /// <param name="count"></param>
        /// <param name="begin_time">开始时间</param>
        /// <param name="end_time">截止时间</param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Get_News_Views(int count, DateTime begin_time, DateTime end_time)
        {
            // Both time bounds are inclusive, so an item created exactly at begin_time or end_time
            // is kept. The order is Views descending, giving the most-viewed posted videos of the
            // window rather than the newest.
            List<DoMain.Models.Auto_News> List_Auto_News = objDB.Auto_Newss.Where(c => c.News_type == "video").Where(c => c.If_Post == true).Where(c => c.Create_Time >= begin_time).Where(c => c.Create_Time <= end_time).OrderByDescending(c => c.Views).Take(count).ToList();
            return List_Auto_News;
        }

        /// <summary>
        /// 查询根据查询视频
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Get_News_Create_Time(int count)
        {
            // Same video and posted filters as Get_News_Views but with no time window, and ordered
            // newest first.
            List<DoMain.Models.Auto_News> List_Auto_News = objDB.Auto_Newss.Where(c => c.News_type == "video").Where(c => c.If_Post == true).OrderByDescending(c=>c.Create_Time).Take(count).ToList();
            return List_Auto_News;
        }
              /// <summary>
        /// 根据分类查询 时间段 视频
        /// </summary>
        /// <param name="News_Class_ID"></param>
        /// <param name="count"></param>
        /// <param name="begin_time"></param>
        /// <param name="end_time"></param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Get_News_Views_News_Class(int News_Class_ID, int count, DateTime begin_time, DateTime end_time)
        {
            // Within the class and the inclusive time window the result is ordered by Create_Time,
            // not by Views as in Get_News_Views.
            List<DoMain.Models.Auto_News> List_Auto_News = objDB.Auto_Newss.Where(c => c.News_type == "video").Where(c => c.If_Post == true).Where(c=>c.News_Class_ID==News_Class_ID).Where(c => c.Create_Time >= begin_time).Where(c => c.Create_Time <= end_time).OrderByDescending(c => c.Create_Time).Take(count).ToList();
            return List_Auto_News;
        }

        /// <summary>
        /// 根据分类查询 时间 视频
        /// </summary>
        /// <param name="News_Class_ID"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Get_News_Create_Time_News_Class(int News_Class_ID, int count)
        {
            // Class-limited counterpart of Get_News_Create_Time: posted videos of one class,
            // newest first, at most count rows.
            List<DoMain.Models.Auto_News> List_Auto_News = objDB.Auto_Newss.Where(c => c.News_type == "video").Where(c => c.If_Post == true).Where(c => c.News_Class_ID == News_Class_ID).OrderByDescending(c => c.Create_Time).Take(count).ToList();
            return List_Auto_News;
        }


        /// <summary>
        /// 根据新闻类型查询 新闻
        /// </summary>
        /// <param name="News_type"></param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Sele_News_type_All(string News_type)
        {
            var ado = new { News_type = News_type };
            // There is no Take and no If_Post filter, so every row of the given type, posted or
            // not, is loaded, newest first.
            List<DoMain.Models.Auto_News> List_Auto_News = objDB.Auto_Newss.Where(c => c.News_type == ado.News_type).OrderByDescending(c=>c.Create_Time).ToList();
            return List_Auto_News;
        }
        /// <summary>
        /// 根据新闻类型查询 新闻
        /// </summary>
        /// <param name="News_type"></param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Sele_News_type_html(string News_type)
        {
            var ado = new { News_type = News_type };
            // Same as Sele_News_type_All, except that rows whose News_Class_Pid equals 14 are left
            // out.
            List<DoMain.Models.Auto_News> List_Auto_News = objDB.Auto_Newss.Where(c => c.News_type == ado.News_type).Where(c => c.News_Class_Pid!= 14).OrderByDescending(c => c.Create_Time).ToList();
            return List_Auto_News;
        }

        /// <summary>
        /// 根据视频列表 
        /// </summary>
        /// <param name="News_Class_ID">分类ID</param>
        /// <param name="pageindex">当前页码</param>
        /// <param name="count">每页数量</param>
        /// <param name="Order">分类规则</param>
        /// <param name="Brand_Car_ID">车系分类</param>
        /// <param name="Item_Name_Chang">当前内容标题</param>
        /// <param name="total">返回结果集</param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Sele_Table_Video_List(string News_Class_ID, string Order, string Brand_Car_ID, string Item_Name_Chang, out int total, int pageindex, int count)
        {

            // total_Count is the number of rows to skip. Page 1 skips none; otherwise it skips
            // (pageindex - 1) * count, so page 3 with count 10 skips 20 rows.
            int total_Count = 0;
             if (pageindex != 1)
            {
                total_Count = ((pageindex - 1) * count);
            }
            List<DoMain.Models.Auto_News> list = new List<Models.Auto_News>();
             // A non-empty Brand_Car_ID makes the query start from the news-to-car link rows and
             // reach news fields through Auto_News. An empty one uses the news table directly in
             // the else branch.
             if (Brand_Car_ID != "")
             {
                 var List_Auto_Ne = objDB.Auto_News_Cars.Where(c => c.Auto_News.News_type == "video").Where(c => c.Auto_News.If_Post == true);

                 if (News_Class_ID != "")
                 {
                     // A non-numeric class ID makes Convert.ToInt32 throw FormatException, ending
                     // the method with no result.
                     var class_ID = Convert.ToInt32(News_Class_ID);

                     List_Auto_Ne = List_Auto_Ne.Where(ID => ID.Auto_News.News_Class_ID == class_ID);

                 }
                 if (Brand_Car_ID != "")
                 {
                     int car_ID = Convert.ToInt32(Brand_Car_ID);
                     List_Auto_Ne = List_Auto_Ne.Where(ID => ID.Car_ID == car_ID);
                 }
                 if (Item_Name_Chang != "")
                 {
                     // Contains makes the title filter a substring match: "SUV" keeps any title
                     // containing that text.
                     List_Auto_Ne = List_Auto_Ne.Where(ID => ID.Auto_News.Item_Name_Chang.Contains(Item_Name_Chang) == true);
                 }
                 //按类型排序
                 if (Order != "")
                 {
                     // Any non-empty Order sorts by Views descending, whatever its text; only the
                     // empty string falls back to newest first.
                     List_Auto_Ne = List_Auto_Ne.OrderByDescending(ID => ID.Auto_News.Views);

                 }
                 else
                 {
                     List_Auto_Ne = List_Auto_Ne.OrderByDescending(ID => ID.Auto_News.Create_Time);
                 }
                 // Count runs on the filtered query before paging, so total is the full match
                 // count across all pages, not the size of this page.
                 total = List_Auto_Ne.Count();              
                 // Skipping happens after ordering, so page N holds up to count rows starting at
                 // position (N-1)*count of the chosen order.
                 List_Auto_Ne = List_Auto_Ne.Skip(total_Count).Take(count);
                 // Enumerating the query runs it. Each link row's news is copied into a new
                 // Auto_News holding only the seven fields below, so the other properties of the
                 // returned items keep their defaults.
                 foreach (var item in List_Auto_Ne)
                 {
                     DoMain.Models.Auto_News auto_Newss = new Models.Auto_News();
                     auto_Newss.Pic_Path = item.Auto_News.Pic_Path;
                     auto_Newss.Link_Url = item.Auto_News.Link_Url;
                     auto_Newss.Link = item.Auto_News.Link;
                     auto_Newss.If_Link = item.Auto_News.If_Link;
                     auto_Newss.Item_Name_Chang = item.Auto_News.Item_Name_Chang;
                     // Create_Time here is read from the link row itself, while every other copied
                     // field comes from its Auto_News.
                     auto_Newss.Create_Time = item.Create_Time;
                     auto_Newss.Views = item.Auto_News.Views;
                     list.Add(auto_Newss);
                 }
             }
             else
             {
                 // Without a car filter, the same optional class, title and order rules apply
                 // directly to posted videos in the news table.
                 var List_Auto_News = objDB.Auto_Newss.Where(c => c.News_type == "video").Where(c => c.If_Post == true);
                 if (News_Class_ID != "")
                 {
                     var class_ID = Convert.ToInt32(News_Class_ID);
                     List_Auto_News = List_Auto_News.Where(ID => ID.News_Class_ID == class_ID);
                 }
                 if (Item_Name_Chang != "")
                 {
                     List_Auto_News = List_Auto_News.Where(ID => ID.Item_Name_Chang.Contains(Item_Name_Chang) == true);
                 }
                 //按类型排序
                 if (Order != "")
                 {
                     List_Auto_News = List_Auto_News.OrderByDescending(ID => ID.Views);
                 }
                 else
                 {
                     List_Auto_News = List_Auto_News.OrderByDescending(ID => ID.Create_Time);
                 }
                 // As in the car branch, total counts every match before the page is cut.
                 total = List_Auto_News.Count();
                 List_Auto_News = List_Auto_News.Skip(total_Count).Take(count);
                 // Copies the same seven fields as the car branch into fresh objects, but takes
                 // Create_Time from the news row.
                 foreach (var item in List_Auto_News)
                 {
                     DoMain.Models.Auto_News auto_News = new Models.Auto_News();
                     auto_News.Pic_Path = item.Pic_Path;
                     auto_News.Link_Url = item.Link_Url;
                     auto_News.Link = item.Link;
                     auto_News.If_Link = item.If_Link;
                     auto_News.Item_Name_Chang = item.Item_Name_Chang;
                     auto_News.Create_Time = item.Create_Time;
                     auto_News.Views = item.Views;
                     list.Add(auto_News);
                 }
            }
            // list is empty, not null, when nothing matches or the page lies past the last match.
            return list;
        }

        /// <summary>
        /// 热门视频推荐的内容，
        /// 视频的分页列表
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Get_News_Video_tj_list(int count)
        {
            // Posted videos marked good, newest first, capped at count. Unlike
            // Get_News_Class_If_Good, this spans all classes and runs the query here with ToList.
            List<DoMain.Models.Auto_News> List_Auto_News = objDB.Auto_Newss.Where(c => c.News_type == "video").Where(c => c.If_Post == true).Where(c => c.If_Good == true).OrderByDescending(c => c.Create_Time).Take(count).ToList();
            return List_Auto_News;
        }

        /// <summary>
        /// 根据图片列表
        /// </summary>
        /// <param name="News_Class_ID">分类ID</param>
        /// <param name="pageindex">当前页码</param>
        /// <param name="count">每页数量</param>
        /// <param name="Order">分类规则</param>
        /// <param name="total">返回结果集</param>
        /// <returns></returns>
        public List<DoMain.Models.Auto_News> Sele_Table_photo_List(string News_Class_ID, string Order, out int total, int pageindex, int count)
        {

            // Same skip arithmetic as the video list: page 2 with count 12 skips 12 rows.
            int total_Count = 0;
            if (pageindex != 1)
            {
                total_Count = ((pageindex - 1) * count);
            }
            List<DoMain.Models.Auto_News> list = new List<Models.Auto_News>();

            // Mirrors the video list's non-car branch with News_type "photo" and no title filter.
            var List_Auto_News = objDB.Auto_Newss.Where(c => c.News_type == "photo").Where(c => c.If_Post == true);
            if (News_Class_ID != "")
            {
                var class_ID = Convert.ToInt32(News_Class_ID);
                List_Auto_News = List_Auto_News.Where(ID => ID.News_Class_ID == class_ID);
            }
           
            //按类型排序
            if (Order != "")
            {
                List_Auto_News = List_Auto_News.OrderByDescending(ID => ID.Views);
            }
            else
            {
                List_Auto_News = List_Auto_News.OrderByDescending(ID => ID.Create_Time);
            }
            // total is taken before Skip and Take, so it reflects all matching posted photos.
            total = List_Auto_News.Count();
            List_Auto_News = List_Auto_News.Skip(total_Count).Take(count);
            // Only the seven copied fields are set on the returned objects; Create_Time comes from
            // the news row.
            foreach (var item in List_Auto_News)
            {
                DoMain.Models.Auto_News auto_News = new Models.Auto_News();
                auto_News.Pic_Path = item.Pic_Path;
                auto_News.Link_Url = item.Link_Url;
                auto_News.Link = item.Link;
                auto_News.If_Link = item.If_Link;
                auto_News.Item_Name_Chang = item.Item_Name_Chang;
                auto_News.Create_Time = item.Create_Time;
                auto_News.Views = item.Views;
                list.Add(auto_News);
            }

            return list;
        }

    }
}
