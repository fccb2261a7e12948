/*
 * Serves the video section: a cached home page, a paged list per class, a single clip page and a
 * brand and series search. Each action resolves repositories from the controller's Unity
 * container, reads the site config to choose between subdomain URLs and "/video" paths, and fills
 * ViewData with plain strings and ready-made HTML fragments before returning a view. List and
 * Search parse an underscore-separated id into filters, sort order and page, fetch one page of 20
 * clips with a total count, and build the class menu, sort links, pager and a 7-day ranking
 * sidebar. Index stores its view model and five ViewData values through the public repository's
 * cache, so a later call that finds the view key skips every query.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using IException;
using Unity;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;

namespace SeldaNor.Controllers
{
   /// <summary>
   /// The attribute sits on the class, so it applies to all four actions.
   /// </summary>
   [ErrorAttribute]
    public class VideoController : Controller
    {
       /// <summary>
       /// Each controller instance builds its own container. Every action registers the types it
       /// needs before resolving them, so no registration carries over between requests.
       /// </summary>
       private IUnityContainer my_container = new UnityContainer();
        
       //
       // GET: /Video/

     public ActionResult Index()
    {

        // Index has two paths. A cache hit restores the model and five ViewData entries. A miss
        // runs the queries, builds View_Mode_Video_Index, sets the same ViewData keys and writes
        // all six values to the cache before rendering.
        my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
        // This resolves the concrete class, so the interface registration on the line above is not
        // needed for this resolve.
        IRep_Auto_Public rep_a_p = my_container.Resolve<Rep_Auto_Public>();


        // Only the view key decides whether the cache is used; the other five keys are written
        // alongside it below and are read back without their own checks.
        if (rep_a_p.Get_Cach("video_index_view") != null)
        {
            // Each cached value goes back under the same ViewData key that the miss branch sets,
            // so the view reads the same keys on either path.
            ViewData["soltato_position"] = rep_a_p.Get_Cach("video_index_soltato_position");
            ViewData["title"] = rep_a_p.Get_Cach("video_index_title");
            ViewData["Pid"] = rep_a_p.Get_Cach("video_index_Pid");
            ViewData["videosearch"] = rep_a_p.Get_Cach("video_index_videosearch");
            ViewData["videourl"] = rep_a_p.Get_Cach("video_index_videourl");
            // The model is whatever object was cached under the view key. On the miss path that
            // object is the View_Mode_Video_Index built below.
            return View(rep_a_p.Get_Cach("video_index_view"));
        }
        else
        {
            // Resolve asks for the concrete class, so Unity builds Rep_Auto_News_Class directly.
            // The registration only maps the interface.
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_a_n_c = my_container.Resolve<Rep_Auto_News_Class>();
            // The 12 ranked classes become the first constructor argument. List, Showvideo and
            // Search ask for the same 12 to build their menus.
            List<Auto_News_Class> li_a_n_c21 = rep_a_n_c.Sele_Auto_News_Class_Rank(12);


            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News rep_a_n = my_container.Resolve<Rep_Auto_News>();
            // The list returned for the arguments 23 and 1 becomes the last of the thirteen
            // constructor arguments.
            List<Auto_News_Postion> li_a_n_p23_1 = rep_a_n.Sele_News_By_Position_ID(23, 1);

            // Six items from this call become the second constructor argument.
            List<Auto_News> li_a_n_tj6 = rep_a_n.Get_News_Video_tj_list(6);

            List<SelectListItem> li_brandpid1 = new List<SelectListItem>();
            // No registration precedes this resolve. Unity can build a concrete class without one.
            // The empty list on the line above is replaced at once by the brand list.
            IRep_Auto_Car_Brand rep_a_c_b = my_container.Resolve<Rep_Auto_Car_Brand>();
            li_brandpid1 = rep_a_c_b.Sele_Brand_first();

            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config rep_a_s_c = my_container.Resolve<Rep_Auto_Sys_Config>();
            // This one config row decides the URL style and supplies the domain and site name for
            // the breadcrumb and title.
            Auto_Sys_Config en_a_s_c = rep_a_s_c.Sele_Config();

            // Both empty values are overwritten by whichever branch below runs.
            ViewData["videourl"] = "";
            ViewData["videosearch"] = "";
            if (en_a_s_c.If_Domain)
            {
                ViewData["videourl"] = en_a_s_c.Site_Domain.Replace("www.", "video.") + "/list";
                ViewData["videosearch"] = en_a_s_c.Site_Domain.Replace("www.", "video.") + "/search";
            }
            else
            {
                ViewData["videourl"] = "/video/list";
                ViewData["videosearch"] = "/video/search";
            }

            // Pid carries the brand SelectListItem list straight to the view and is cached as that
            // same list object.
            ViewData["Pid"] = li_brandpid1;

            // The most viewed clips for the index are taken from the last 90 days, ten items.
            DateTime st = DateTime.Now.AddDays(-90);
            DateTime et = DateTime.Now;
            // These ten most viewed clips over 90 days become the third constructor argument.
            List<Auto_News> li_a_n_s = rep_a_n.Get_News_Views(10, st, et);

            st = DateTime.Now.AddDays(-30);

            // The six newest clips across all classes become the fourth constructor argument.
            List<Auto_News> li_a_n_s_1 = rep_a_n.Get_News_Create_Time(6);
            for (int i = 0; i < li_a_n_s_1.Count; i++)
            {
                // Author_Name is overwritten with the class name for display. This costs one class
                // lookup per item, six in all.
                Auto_News_Class en_a_n_c = rep_a_n_c.Sele_News_Class_By_ID(li_a_n_s_1[i].News_Class_ID);
                li_a_n_s_1[i].Author_Name = en_a_n_c.News_Class_Name;
            }
            // Each of these fixed class IDs gives its four newest clips. Their order must match
            // the View_Mode_Video_Index constructor arguments.
            List<Auto_News> li_a_n_s_2 = rep_a_n.Get_News_Create_Time_News_Class(13, 4);
            List<Auto_News> li_a_n_s_3 = rep_a_n.Get_News_Create_Time_News_Class(34, 4);
            List<Auto_News> li_a_n_s_4 = rep_a_n.Get_News_Create_Time_News_Class(36, 4);
            List<Auto_News> li_a_n_s_5 = rep_a_n.Get_News_Create_Time_News_Class(37, 4);
            List<Auto_News> li_a_n_s_6 = rep_a_n.Get_News_Create_Time_News_Class(39, 4);
            List<Auto_News> li_a_n_s_7 = rep_a_n.Get_News_Create_Time_News_Class(35, 4);
            List<Auto_News> li_a_n_s_8 = rep_a_n.Get_News_Create_Time_News_Class(38, 4);
            List<Auto_News> li_a_n_s_9 = rep_a_n.Get_News_Create_Time_News_Class(40, 4);
            // The constructor takes thirteen lists by position. Most of them share the type
            // List<Auto_News>, so swapping two still compiles but fills the wrong section.
            View_Mode_Video_Index vm_v_i = new View_Mode_Video_Index(li_a_n_c21, li_a_n_tj6, li_a_n_s, li_a_n_s_1, li_a_n_s_2, li_a_n_s_3, li_a_n_s_4, li_a_n_s_5, li_a_n_s_6, li_a_n_s_7, li_a_n_s_8, li_a_n_s_9, li_a_n_p23_1);
            // The breadcrumb is a link to the site home followed by a link to "/video/". List,
            // Showvideo and Search build the same markup.
            ViewData["soltato_position"] = "<div><a href=\"" + en_a_s_c.Site_Domain + "\">" + en_a_s_c.Site_Name + "</a> &gt; <a target=\"_self\" href=\"/video/\">视频</a></div>";
            // The title is a fixed prefix, an underscore and the site name. No class or clip name
            // is included.
            ViewData["title"] = "视频_" + en_a_s_c.Site_Name;
            
            
                // These six writes must stay together and use the same keys as the read branch
                // above, or a cache hit would fill ViewData with nulls.
                rep_a_p.Set_Cach(vm_v_i, "video_index_view");
                // The values cached are the ViewData objects themselves. The breadcrumb and title
                // are strings, and Pid is the brand list.
                rep_a_p.Set_Cach(ViewData["soltato_position"], "video_index_soltato_position");
                rep_a_p.Set_Cach(ViewData["title"], "video_index_title");
                rep_a_p.Set_Cach(ViewData["Pid"], "video_index_Pid");
                rep_a_p.Set_Cach(ViewData["videosearch"], "video_index_videosearch");
                rep_a_p.Set_Cach(ViewData["videourl"], "video_index_videourl");
            // The freshly built model is rendered directly. It is the same object that was just
            // cached.
            return View(vm_v_i);
        }
    }

      /// <summary>
      /// List shows one page of clips for a class, or for all classes, in the chosen order. The id
      /// is padded to class_order_page, and each part picks a filter, the sort link markup or the
      /// page number. The class menu, pager and ranking sidebar are then built as HTML strings in
      /// ViewData.
      /// </summary>
      public ActionResult List(string id)
      {


          // Rep_Auto_Car_Brand and Rep_Auto_News_Class are resolved as concrete types without
          // registration, which Unity permits.
          IRep_Auto_Car_Brand rep_a_c_b = my_container.Resolve<Rep_Auto_Car_Brand>();
          my_container.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>();
          my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
          IRep_Auto_News rep_n = my_container.Resolve<Rep_Auto_News>();
          List<SelectListItem> li_s = new List<SelectListItem>();

          my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
          IRep_Auto_Public rep_a_p = my_container.Resolve<Rep_Auto_Public>();

          IRep_Auto_News_Class rep_n_c = my_container.Resolve<Rep_Auto_News_Class>();
          List<Auto_News_Class> li_n_c = rep_n_c.Sele_Auto_News_Class_Rank(12);

          my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
          IRep_Auto_Sys_Config re_a_s_c = my_container.Resolve<Rep_Auto_Sys_Config>();
          Auto_Sys_Config en_s_c = re_a_s_c.Sele_Config();

          li_s = rep_a_c_b.Sele_Brand_first();
            // These defaults remain when no class in the ranked list matches the id. The short
            // name keeps its fixed label and the class name stays empty.
            ViewData["News_Class_ID"] = "0";
            ViewData["navmenu"] = "";
            ViewData["News_Class_Name_list"] = "";
            ViewData["videourl"] = "";
            ViewData["videosearch"] = "";
            ViewData["News_Class_Short_Name"] = "搜索";
            string urls = "";
            // urls is the list base for the class menu and sort links. Its domain and non-domain
            // values match videourl.
            if (en_s_c.If_Domain)
            {
                ViewData["videosearch"] = en_s_c.Site_Domain.Replace("www.", "video.") + "/search";
                ViewData["videourl"] = en_s_c.Site_Domain.Replace("www.", "video.") + "/list";
                urls = en_s_c.Site_Domain.Replace("www.", "video.") + "/list";
            }
            else
            {
                ViewData["videosearch"] = "/video/search";
                ViewData["videourl"] = "/video/list";
                urls = "/video/list";
            }

          ViewData["Pid"] = li_s;
          // A missing or empty id means all classes, newest first, page 1.
          if (id == null || id == "")
          {
              id = "0_0_0";
          }
          // The id has the form class_order_page, for example "12_1_3". A shorter id is padded
          // with "_0" parts, so "12" becomes "12_0_0" and always has three parts.
          string[] s_id = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
          // Empty parts are dropped before padding. For example, "12__3" splits to two parts,
          // becomes "12__3_0", and so reads as class 12, order 3, page 1. An id of only
          // underscores yields no parts, so reading s_id[0] below throws. Parts beyond the third
          // are ignored.
          if (s_id.Length > 0)
          {
              if (s_id.Length == 1)
              {
                  id = id + "_0_0";
                  s_id=id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
              }
              // This check runs after the one-part case, which already leaves three parts, so at
              // most one padding step runs.
              if (s_id.Length == 2)
              {
                  id = id + "_0";
                  s_id = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
              }
          }
            // An empty string tells Sele_Table_Video_List not to filter by class.
            string News_Class_ID = "";
            // A value of "0" means all classes, so an empty class filter goes to the query. The
            // View keeps "0".
            if (s_id[0].ToString()!="0"){
           // Any class part other than "0" is kept as text, numeric or not. The menu loop below is
           // what converts it.
           ViewData["News_Class_ID"] = s_id[0].ToString();
           News_Class_ID = s_id[0].ToString();
            }
          // Two sort links are built here: _0 for newest and _1 for most played. The inner span
          // marks the active one. By default newest is active, and the block below moves the span
          // when order is not "0".
          ViewData["orderby"] = "<span class='fl'><span><a  href='" + urls + "/" + HttpUtility.HtmlEncode(s_id[0].ToString()) + "_0'>最新发布</a></span>|<a href='" + urls + "/" + HttpUtility.HtmlEncode(s_id[0].ToString()) + "_1'>播放最多</a></span>";
            // For order "0" the query gets an empty order. Any other value, not just "1", is
            // passed through as text.
            string orderby="";
            // The alternative markup moves the inner span from the first link onto the second.
            if (s_id[1].ToString()!="0"){

                ViewData["orderby"] = "<span class='fl'><a  href='" + urls + "/" + HttpUtility.HtmlEncode(s_id[0].ToString()) + "_0'>最新发布</a>|<span><a href='" + urls + "/" + HttpUtility.HtmlEncode(s_id[0].ToString()) + "_1'>播放最多</a></span></span>";
                orderby = s_id[1].ToString();
            }
          // For example, "12_1_3" gives page 3, and a page part of "0" keeps page 1.
          int PageIndex=1;
          if (s_id[2].ToString()!="0"){
              // Convert.ToInt32 throws a FormatException when the page part is not numeric. "0"
              // keeps page 1.
              PageIndex = Convert.ToInt32(s_id[2].ToString());
          }

          


          // One menu item is added per ranked class, each linking to urls plus the class ID. The
          // class whose ID equals the class part gets class="current" and sets the name and short
          // name used for the title.
          for (int i = 0; i < li_n_c.Count; i++)
          {
                  // The class part must be numeric here as well, because it is converted on every
                  // pass through the loop.
                  if (li_n_c[i].News_Class_ID == Convert.ToInt32(s_id[0].ToString()))
                  {
                      ViewData["News_Class_Name_list"] = li_n_c[i].News_Class_Name;
                      ViewData["News_Class_Short_Name"] = li_n_c[i].News_Class_Short_Name;
                      // ViewData returns object, and adding a string concatenates, so the entry is
                      // rebuilt as a longer string on each pass.
                      ViewData["navmenu"] = ViewData["navmenu"] + "<li><a href=\"" + urls + "/" + li_n_c[i].News_Class_ID + "\" class=\"current\">" + li_n_c[i].News_Class_Short_Name + "</a></li>";

                  }
              else
              {
                  ViewData["navmenu"] = ViewData["navmenu"] + "<li><a href=\"" + urls + "/" + li_n_c[i].News_Class_ID + "\">" + li_n_c[i].News_Class_Short_Name + "</a></li>";
              }
          }
          
          // total is filled through the out parameter with the count of all matching rows, not
          // just this page.
          int total = 0;
          // The page size is 20 and must match the mypage calls below. The total count of matching
          // rows comes back through out.
          List<Auto_News> ex_news_c = rep_n.Sele_Table_Video_List(News_Class_ID, orderby,"","", out total, PageIndex, 20);
          // The view reads total, and the pager below also uses it.
          ViewData["total"] = total;
          string currentpage = "";
          // This keeps class and order but leaves out the page, for example "12_1" from "12_1_3".
          currentpage = s_id[0].ToString() + "_" + s_id[1].ToString();
          if (en_s_c.If_Domain)
          {
              // In domain mode the host is already the video subdomain, so the paging base is
              // "/List" and not "/video/List".
              ViewData["mypage"] = rep_a_p.mypage("/List", currentpage, total, PageIndex, 20);
          }
          else
          {
              // In path mode, paging links live under "/video/List", matching the non-domain urls.
              ViewData["mypage"] = rep_a_p.mypage("/video/List", currentpage, total, PageIndex, 20);
          }

          // The ranking sidebar counts views over the last 7 days, ten items.
          DateTime st = DateTime.Now.AddDays(-7);
          DateTime et = DateTime.Now;
          // These ten clips feed only the rank_ul sidebar built below.
          List<Auto_News> li_a_n_s = rep_n.Get_News_Views(10, st, et);
          

          // Each item links to Site_Domain plus the clip's Link and shows its picture, long and
          // short names and view count. Unlike Showvideo, a null Pic_Path is not replaced, so it
          // concatenates as an empty src.
          ViewData["rank_ul"] = "";
          for (int i = 0; i < li_a_n_s.Count; i++)
          {
              ViewData["rank_ul"] = ViewData["rank_ul"] + "<li><div class=\"lipic\"> <a href=\"" + en_s_c.Site_Domain + li_a_n_s[i].Link + "\"><img src=\"" + li_a_n_s[i].Pic_Path + "\" alt=\"" + li_a_n_s[i].Item_Name_Chang + "\" title=\"" + li_a_n_s[i].Item_Name_Duan + "\" /><em class=\"v_play_s\"></em></a></div><div> <a target=\"_blank\" href=\"" + en_s_c.Site_Domain + li_a_n_s[i].Link + "\" title=\"" + li_a_n_s[i].Item_Name_Chang + "\">" + li_a_n_s[i].Item_Name_Chang + "</a></div><div> <span class=\"ic_bro\"  title=\"播放数\">" + li_a_n_s[i].Views + "</span></div></li>";
          }
          // The breadcrumb is the same as Index.
          ViewData["soltato_position"] = "<div><a href=\"" + en_s_c.Site_Domain + "\">" + en_s_c.Site_Name + "</a> &gt; <a target=\"_self\" href=\"/video/\">视频</a></div>";
          // The title is the class name plus the site name, or "_" plus the site name when no
          // class matched.
          ViewData["title"] = ((string)ViewData["News_Class_Name_list"]).ToString() + "_" + en_s_c.Site_Name;

          Dispose();
          // The model is the page of at most 20 clips returned by Sele_Table_Video_List.
          return View(ex_news_c);
      }

      /// <summary>
      /// Showvideo reads News_ID from the request and builds the single clip page. When News_ID is
      /// present it loads the clip, its body HTML, the share and comment settings, a class menu,
      /// two thumbnail lists and the meta keywords and description. The title and breadcrumb are
      /// set in every case.
      /// </summary>
      public ActionResult Showvideo()
      {

          // The ranked classes are used here only for the menu links. No item is marked current.
          IRep_Auto_News_Class rep_n_c = my_container.Resolve<Rep_Auto_News_Class>();
          List<Auto_News_Class> li_n_c = rep_n_c.Sele_Auto_News_Class_Rank(12);


          my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
          IRep_Auto_News rep_n = my_container.Resolve<Rep_Auto_News>();

          my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
          IRep_Auto_Sys_Wei_Bo rep_s_w_b = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
          // The settings row from Sele supplies share and Disuss, which are the same for every
          // clip.
          Auto_Sys_Wei_Bo en_s_w_b = rep_s_w_b.Sele();

          my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
          IRep_Auto_Sys_Config re_a_s_c = my_container.Resolve<Rep_Auto_Sys_Config>();
          Auto_Sys_Config en_s_c = re_a_s_c.Sele_Config();

          my_container.RegisterType<IRep_Tools, Rep_Tools>();
          // Rep_Tools supplies stripHtml, used when the description falls back to the body text.
          IRep_Tools re_t = my_container.Resolve<Rep_Tools>();

          my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
          // Get_Str(News_ID) returns the clip body, which is shown as Memory_Html and also serves
          // as the description source.
          IRep_Auto_News_Main re_a_n_m = my_container.Resolve<Rep_Auto_News_Main>();

          // Without News_ID only the title and the breadcrumb are set. The title then becomes "_"
          // plus the site name, because Item_Name_Chang is null.
          if (Request["News_ID"] != null && Request["News_ID"] != "")
          {

              // The menu starts with a link to the video home: the video subdomain root in domain
              // mode, or "/video/" otherwise.
              ViewData["navmenu"] = "";

              string urls = "";
              if (en_s_c.If_Domain)
              {
                  ViewData["videourl"] = en_s_c.Site_Domain.Replace("www.", "video.") + "/list";
                  urls = en_s_c.Site_Domain.Replace("www.", "video.") + "/list";
                  ViewData["navmenu"] = "<li><a href=\"" + en_s_c.Site_Domain.Replace("www.", "video.") + "\" target=\"_self\">视频首页</a></li>";
              }
              else
              {
                  ViewData["videourl"] = "/video/list";
                  urls = "/video/list";
                  ViewData["navmenu"] = "<li><a href=\"/video/\" target=\"_self\">视频首页</a></li>";
              }
              for (int i = 0; i < li_n_c.Count; i++)
              {
                  ViewData["navmenu"] = ViewData["navmenu"] + "<li><a href=\"" + urls + "/" + li_n_c[i].News_Class_ID + "\">" + li_n_c[i].News_Class_Short_Name + "</a></li>";

              }
              //新闻ID
              int News_ID = Convert.ToInt32(Request["News_ID"].ToString());
              // Convert.ToInt32 on the line above throws a FormatException for a non-numeric
              // News_ID, so only numeric ids reach this point.
              ViewData["News_ID"] = News_ID.ToString();
              // en_news supplies the names, views, date, class, keywords and summary used for the
              // rest of this branch.
              Auto_News en_news = rep_n.Sele_entity_by_ID(News_ID);
              ViewData["Item_Name_Chang"] = en_news.Item_Name_Chang;
              ViewData["Item_Name_Duan"] = en_news.Item_Name_Duan;
              ViewData["Views"] = en_news.Views;
              // The date is written as year年month月day日 with no zero padding.
              ViewData["Create_Time"] = en_news.Create_Time.Year.ToString() + "年" + en_news.Create_Time.Month.ToString() + "月" + en_news.Create_Time.Day.ToString() + "日";
              // Both share and Disuss are copied into ViewData unchanged.
              ViewData["share"] = en_s_w_b.share;
              string mstr = re_a_n_m.Get_Str(News_ID);
              ViewData["Memory_Html"] = mstr;
              ViewData["Site_Name"] = en_s_c.Site_Name;
              ViewData["Disuss"] = en_s_w_b.Disuss;


              
              //相似的
              ViewData["piclist_iPic1"] = "<ul class=\"piclist iPic\">";
              // The related list is the five clips from the same class as this clip.
              List<Auto_News> li_n_l1 = rep_n.Get_News_Class(5, en_news.News_Class_ID);
              // The related list shows up to five clips from this clip's class. A missing picture
              // falls back to the placeholder gif.
              for (int i = 0; i < li_n_l1.Count; i++)
              {
                  if (li_n_l1[i].Pic_Path == null)
                  {
                      li_n_l1[i].Pic_Path = "/Common/images/noBorderPic.gif";
                  }
                  if (li_n_l1[i].Pic_Path == null)
                  {
                      li_n_l1[i].Pic_Path = "/Common/images/noBorderPic.gif";
                  }
                  // The image src is a blank gif, and the real picture path goes in data-original.
                  // Links are Site_Domain plus the clip's Link.
                  ViewData["piclist_iPic1"] = ViewData["piclist_iPic1"] +
                      "        <li><div class=\"pic_bbg\"><a href=\"" + en_s_c.Site_Domain + li_n_l1[i].Link +
                                          "\"><img src=\"/common/images/blank.gif\" data-original=\"" + li_n_l1[i].Pic_Path + "\" alt=\"" + li_n_l1[i].Item_Name_Duan +
                                          "\" title=\"" + li_n_l1[i].Item_Name_Chang + "\" /><em class=\"playicon\"></em></a></div><div> <a title='" + li_n_l1[i].Item_Name_Chang + "'  href=\"" + en_s_c.Site_Domain + li_n_l1[i].Link +
                                          "\">" + li_n_l1[i].Item_Name_Chang + "</a></div><div> <span class=\"ic_bro\"  title=\"播放数\">" + li_n_l1[i].Views +
                                          "</span></div></li>";

              }
              // The list is closed after the loop. An empty result leaves an empty ul element.
              ViewData["piclist_iPic1"] = ViewData["piclist_iPic1"] + "</ul>";
              //近期播放
              ViewData["piclist_iPic2"] = "<ul class=\"piclist iPic\">";
              // The recent list covers the last 30 days, compared with 7 days in the List and
              // Search sidebars.
              DateTime st = DateTime.Now.AddDays(-30);
              DateTime et = DateTime.Now;
              // The recently played list is the five most viewed clips over the last 30 days.
              List<Auto_News> li_n_l2 = rep_n.Get_News_Views(5, st, et);
              for (int i = 0; i < li_n_l2.Count; i++)
              {
                  if (li_n_l2[i].Pic_Path == null)
                  {
                      li_n_l2[i].Pic_Path = "/Common/images/noBorderPic.gif";
                  }
                  if (li_n_l2[i].Pic_Path == null)
                  {
                      li_n_l2[i].Pic_Path = "/Common/images/noBorderPic.gif";
                  }
                  ViewData["piclist_iPic2"] = ViewData["piclist_iPic2"] +
                      "<li><div class=\"pic_bbg\"><a href=\"" + en_s_c.Site_Domain + li_n_l2[i].Link +
                                          "\"><img src=\"/common/images/blank.gif\" data-original=\"" + li_n_l2[i].Pic_Path + "\" alt=\"" + li_n_l2[i].Item_Name_Duan +
                                          "\" title=\"" + li_n_l2[i].Item_Name_Chang + "\" /><em class=\"playicon\"></em></a></div><div> <a title='" + li_n_l2[i].Item_Name_Chang + "'  href=\"" + en_s_c.Site_Domain + li_n_l2[i].Link +
                                          "\">" + li_n_l2[i].Item_Name_Chang + "</a></div><div> <span class=\"ic_bro\"  title=\"播放数\">" + li_n_l2[i].Views +
                                          "</span></div></li>";

              }
              // The list is closed the same way as the related list.
              ViewData["piclist_iPic2"] = ViewData["piclist_iPic2"] + "</ul>";


              //设置keywords
              if (en_news.News_Key != null)
              {
                  // When News_Key is null the keywords entry is never set, so the view reads null
                  // for it.
                  ViewData["keywords"] = en_news.News_Key;
              }
              //设置description
              if (en_news.Memo_Sum != null)
              {
                  // A non-empty Memo_Sum becomes the description. An empty or null summary falls
                  // back to the body text with its tags stripped.
                  if (en_news.Memo_Sum != "")
                  {
                      ViewData["description"] = en_news.Memo_Sum;
                  }
                  else
                  {
                      // stripHtml removes the markup from the body loaded earlier before it is
                      // trimmed.
                      string main_mem = re_t.stripHtml(mstr);
                      if (main_mem != "")
                      {
                          // Text longer than 100 characters keeps its first 99. Otherwise the last
                          // character is dropped, so 40 characters become 39.
                          if (main_mem.Length > 100)
                          {
                              // The result is never longer than 99 characters. For example, 250
                              // characters become 99, exactly 100 go to the else branch and also
                              // become 99, and a single character becomes empty.
                              main_mem = main_mem.Substring(0, 99);
                          }
                          else
                          {
                              // Length minus one drops the last character, so a one-character text
                              // gives an empty description.
                              main_mem = main_mem.Substring(0, main_mem.Length - 1);
                          }
                      }
                      // An empty stripped body gives an empty description rather than leaving the
                      // key unset.
                      ViewData["description"] = main_mem;
                  }
              }
              else
              {
                  // A null Memo_Sum takes the same stripping and trimming path as an empty one.
                  string main_mem2 = re_t.stripHtml(mstr);
                  if (main_mem2 != "")
                  {
                      if (main_mem2.Length > 100)
                      {
                          main_mem2 = main_mem2.Substring(0, 99);
                      }
                      else
                      {
                          main_mem2 = main_mem2.Substring(0, main_mem2.Length - 1);
                      }
                  }
                  ViewData["description"] = main_mem2;
              }


          }

          // ViewData["Item_Name_Chang"] is an object, so concatenation with "_" works even when it
          // was never set.
          ViewData["title"] = ViewData["Item_Name_Chang"] + "_" + en_s_c.Site_Name;
          ViewData["soltato_position"] = "<div><a href=\"" + en_s_c.Site_Domain + "\">" + en_s_c.Site_Name + "</a> &gt; <a target=\"_self\" href=\"/video/\">视频</a></div>";
          Dispose();
          // View() is called without a model; everything the page shows travels in ViewData.
          return View();
      }



       

      /// <summary>
      /// Search lists clips filtered by brand and series rather than class. The id is padded to
      /// four parts: brand, series, order and page. Paging, the ranking sidebar, the breadcrumb and
      /// the title follow List, with sort and paging links based on the search path.
      /// </summary>
      public ActionResult Search(string id)
      {


          // The repository setup is the same as in List, including resolving the concrete types
          // without registration.
          IRep_Auto_Car_Brand rep_a_c_b = my_container.Resolve<Rep_Auto_Car_Brand>();
          my_container.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>();
          my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
          IRep_Auto_News rep_n = my_container.Resolve<Rep_Auto_News>();
          List<SelectListItem> li_s = new List<SelectListItem>();

          my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
          IRep_Auto_Public rep_a_p = my_container.Resolve<Rep_Auto_Public>();

          IRep_Auto_News_Class rep_n_c = my_container.Resolve<Rep_Auto_News_Class>();
          List<Auto_News_Class> li_n_c = rep_n_c.Sele_Auto_News_Class_Rank(12);

          my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
          IRep_Auto_Sys_Config re_a_s_c = my_container.Resolve<Rep_Auto_Sys_Config>();
          Auto_Sys_Config en_s_c = re_a_s_c.Sele_Config();

          li_s = rep_a_c_b.Sele_Brand_first();
          ViewData["Pid"] = li_s;
          ViewData["News_Class_ID"] = "0";
          ViewData["navmenu"] = "";
          ViewData["News_Class_Name_list"] = "";
          ViewData["videourl"] = "";
          ViewData["News_Class_Short_Name"] = "搜索";
          ViewData["videosearch"] = "";
          string urls = "";
          // searchs is the base for the sort links here, while urls still serves the class menu.
          string 	searchs="";
          if (en_s_c.If_Domain)
          {
              ViewData["videosearch"] = en_s_c.Site_Domain.Replace("www.", "video.") + "/search";
              ViewData["videourl"] = en_s_c.Site_Domain.Replace("www.", "video.") + "/list";
              urls = en_s_c.Site_Domain.Replace("www.", "video.") + "/list";
              searchs = en_s_c.Site_Domain.Replace("www.", "video.") + "/search";
          }
          else
          {
              ViewData["videosearch"] = "/video/search";
              ViewData["videourl"] = "/video/list";
              urls = "/video/list";
              searchs = "/video/search";
          }
          // A missing or empty id means no brand, no series, newest first and page 1.
          if (id == null || id == "")
          {
              id = "0_0_0_0";
          }
          // The search id has the form brand_series_order_page. It is padded to four parts the
          // same way as in List.
          string[] s_id = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
          // For example, "3" becomes "3_0_0_0" and "3_7" becomes "3_7_0_0". Each padding step
          // leaves four parts, so the later checks are false.
          if (s_id.Length > 0)
          {
              if (s_id.Length == 1)
              {
                  id = id + "_0_0_0";
                  s_id = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
              }
              if (s_id.Length == 2)
              {
                  id = id + "_0_0";
                  s_id = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
              }
              if (s_id.Length == 3)
              {
                  id = id + "_0";
                  s_id = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
              }
          }
          string brandedit="";
          // A brand part of "0" leaves brandedit empty, which means no brand filter. Any other
          // value is passed to the query as text.
          if (s_id[0].ToString() != "0")
          {
              brandedit = s_id[0].ToString();
          }
          string courtdedit="";
          // The series part follows the same rule: "0" means no series filter.
          if (s_id[1].ToString()!="0"){
            
              courtdedit = s_id[1].ToString();
          }
            
          // Both sort links keep the brand and series parts and differ only in the order suffix,
          // _0 or _1.
          ViewData["orderby"] = "<span class='fl'><span><a  href='" + searchs + "/" + HttpUtility.HtmlEncode(s_id[0].ToString()) + "_" + HttpUtility.HtmlEncode(s_id[1].ToString()) + "_0'>最新发布</a></span>|<a href='" + searchs + "/" + HttpUtility.HtmlEncode(s_id[0].ToString()) + "_" + HttpUtility.HtmlEncode(s_id[1].ToString()) + "_1'>播放最多</a></span>";
         string orderby="";
         // Any order other than "0" moves the active span and is passed through as text.
         if (s_id[2].ToString()!="0"){

             ViewData["orderby"] = "<span class='fl'><a  href='" + searchs + "/" + HttpUtility.HtmlEncode(s_id[0].ToString()) + "_" + HttpUtility.HtmlEncode(s_id[1].ToString()) + "_0'>最新发布</a>|<span><a href='" + searchs + "/" + HttpUtility.HtmlEncode(s_id[0].ToString()) + "_" + HttpUtility.HtmlEncode(s_id[1].ToString()) + "_1'>播放最多</a></span></span>";
          orderby = s_id[2].ToString();
         }
          int PageIndex=1;
          // Convert.ToInt32 throws a FormatException when the page part is not numeric.
          if (s_id[3].ToString()!="0"){
              PageIndex = Convert.ToInt32(s_id[3].ToString());
          }

          


          // The class menu is built with the same markup as List, linking into urls.
          for (int i = 0; i < li_n_c.Count; i++)
          {

              if (li_n_c[i].News_Class_ID == Convert.ToInt32(s_id[3].ToString()))
              {
                  ViewData["News_Class_Name_list"] = li_n_c[i].News_Class_Name;
                  ViewData["News_Class_Short_Name"] = li_n_c[i].News_Class_Short_Name;
                  ViewData["navmenu"] = ViewData["navmenu"] + "<li><a href=\"" + urls + "/" + li_n_c[i].News_Class_ID + "\" class=\"current\">" + li_n_c[i].News_Class_Short_Name + "</a></li>";

              }
              else
              {
                  ViewData["navmenu"] = ViewData["navmenu"] + "<li><a href=\"" + urls + "/" + li_n_c[i].News_Class_ID + "\">" + li_n_c[i].News_Class_Short_Name + "</a></li>";
              }
          }
          // total receives the full match count through the out parameter, as in List.
          int total = 0;
          // The class filter is empty here; the results are filtered by brand and series only.
          List<Auto_News> ex_news_c = rep_n.Sele_Table_Video_List("", orderby, brandedit, courtdedit, out total, PageIndex, 20);
          ViewData["total"] = total;
          string currentpage = "";
          // This holds brand, series and order without the page, for example "3_7_1".
          currentpage = s_id[0].ToString() + "_" + s_id[1].ToString() + "_" + s_id[2].ToString();
          // In domain mode the host is already the video subdomain, so the paging base is
          // "/Search".
          if (en_s_c.If_Domain)
          {
              ViewData["mypage"] = rep_a_p.mypage("/Search", currentpage, total, PageIndex, 20);
          }
          else
          {
              ViewData["mypage"] = rep_a_p.mypage("/video/Search", currentpage, total, PageIndex, 20);
          }
          

          // The sidebar uses the same 7-day ranking as List.
          DateTime st = DateTime.Now.AddDays(-7);
          DateTime et = DateTime.Now;
          // This is the same 7-day, ten-item ranking query as List.
          List<Auto_News> li_a_n_s = rep_n.Get_News_Views(10, st, et);


          // The markup for each ranking item is identical to List, including an empty src when
          // Pic_Path is null.
          ViewData["rank_ul"] = "";
          for (int i = 0; i < li_a_n_s.Count; i++)
          {
              ViewData["rank_ul"] = ViewData["rank_ul"] + "<li><div class=\"lipic\"> <a href=\"" + en_s_c.Site_Domain + li_a_n_s[i].Link + "\"><img src=\"" + li_a_n_s[i].Pic_Path + "\" alt=\"" + li_a_n_s[i].Item_Name_Chang + "\" title=\"" + li_a_n_s[i].Item_Name_Duan + "\" /><em class=\"v_play_s\"></em></a></div><div> <a target=\"_blank\" href=\"" + en_s_c.Site_Domain + li_a_n_s[i].Link + "\" title=\"" + li_a_n_s[i].Item_Name_Chang + "\">" + li_a_n_s[i].Item_Name_Chang + "</a></div><div> <span class=\"ic_bro\"  title=\"播放数\">" + li_a_n_s[i].Views + "</span></div></li>";
          }
          ViewData["soltato_position"] = "<div><a href=\"" + en_s_c.Site_Domain + "\">" + en_s_c.Site_Name + "</a> &gt; <a target=\"_self\" href=\"/video/\">视频</a></div>";
          // The class name entry defaults to an empty string, so the title is "_" plus the site
          // name unless a menu class matched.
          ViewData["title"] = ((string)ViewData["News_Class_Name_list"]).ToString() + "_" + en_s_c.Site_Name;

          Dispose();
          // The model is the page of at most 20 clips filtered by brand and series.
          return View(ex_news_c);
      }



      
       


    
    }
}
