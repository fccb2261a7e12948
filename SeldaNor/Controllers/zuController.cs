/*
 * Serves the car rental price list pages and the rental news list pages. Index and list follow one
 * flow: they read the current template, and if an entry exists under "zu_index_view" they restore
 * every ViewData value from its zu_index_* key and render that entry. Otherwise they load the site
 * config, the area name, the total count and one page of price rows, build the pager, breadcrumb
 * HTML and page metadata, and write each value back through Rep_Auto_Public.Set_Cach. news parses
 * an id of the form class_page and renders up to 50 news rows for that class. Every link takes
 * either a subdomain form or a /zu/ path form, chosen by the config's If_Domain flag.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.Repository;
using DoMain.DB_Context;
using DoMain.Models;
using IException;



namespace SeldaNor.Controllers
{
    public class zuController : Controller
    {
        /// <summary>
        /// Helper used by Index and list for cache reads and writes, area names and pager HTML;
        /// news makes the same kind of calls through the second instance, objRep_Auto_Public.
        /// </summary>
        private Rep_Auto_Public objpublic = new Rep_Auto_Public();
        private Rep_Auto_2car objRep_Auto_2car = new Rep_Auto_2car();
        private Rep_Auto_Car_Brand obj_Car_Brand = new Rep_Auto_Car_Brand();
        private Rep_Auto_City obj_Auto_City = new Rep_Auto_City();
        private Rep_Auto_Area objAuto_Area = new Rep_Auto_Area();
        private Rep_template_cur objtempcur = new Rep_template_cur();
        private Rep_Auto_News objAuto_News = new Rep_Auto_News();
        private Rep_Auto_Company_Info objAuto_Company_Info = new Rep_Auto_Company_Info();
        private Rep_Auto_Public objRep_Auto_Public = new Rep_Auto_Public();
        /// <summary>
        /// Source of the rental price rows and of their total count, used by Index and list.
        /// </summary>
        private Rep_Auto_zulin_price objzulin = new Rep_Auto_zulin_price();

        /// <summary>
        /// Always renders page 1 of the price list; id is never read.
        /// </summary>
        public ActionResult Index(string id)
        {
            // The template value is set before the cache check, so it reaches the view on both the
            // cached and the freshly built path.
            template_cur tem = objtempcur.get_cur("0");
            ViewData["template"] = tem.value;
             #region config
            // When this entry exists, the fourteen ViewData values are restored from the same
            // zu_index_* keys that the Set_Cach calls at the end of the method write. The entry
            // itself becomes the model, so no config, count or list query runs on this path.
            if (objpublic.Get_Cach("zu_index_view") != null)
            {
                ViewData["cartype"] = objpublic.Get_Cach("zu_index_cartype");
                ViewData["orderby"] = objpublic.Get_Cach("zu_index_orderby");
                ViewData["pages"] = objpublic.Get_Cach("zu_index_pages");
                ViewData["all_count"] = objpublic.Get_Cach("zu_index_all_count");
                ViewData["all_page"] = objpublic.Get_Cach("zu_index_all_page");
                ViewData["mypage"] = objpublic.Get_Cach("zu_index_mypage");
                ViewData["soltato_position"] = objpublic.Get_Cach("zu_index_soltato_position");
                ViewData["title"] = objpublic.Get_Cach("zu_index_title");
                ViewData["keywords"] = objpublic.Get_Cach("zu_index_keywords");
                ViewData["description"] = objpublic.Get_Cach("zu_index_description");
                ViewData["Top7_2car"] = objpublic.Get_Cach("zu_index_Top7_2car");
                ViewData["Top15_2car"] = objpublic.Get_Cach("zu_index_Top15_2car");
                ViewData["Check_2car"] = objpublic.Get_Cach("zu_index_Check_2car");
                ViewData["Site_Tel"] = objpublic.Get_Cach("zu_index_Site_Tel");
                return View(objpublic.Get_Cach("zu_index_view"));
            }
            // The config supplies the area, the domain mode, the site name and domain, and the
            // Top7_2car, Top15_2car, Check_2car and Site_Tel values copied into ViewData below.
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
            // Both values are fixed at "0" here; no action in this controller sets them to
            // anything else.
            ViewData["cartype"] = "0";
            ViewData["orderby"] = "0";

            Auto_Area area = objAuto_Area.Get_Entity(config.Area_ID);
            string AreaName = "";
            // AreaName is the prefix for the breadcrumb link text, the title, the keywords and the
            // description.
            AreaName = objpublic.Sele_Name(config.Area_ID);


            int pages = 1;
            ViewData["pages"] = 1;


            int intAllCount = objzulin.get_all_count();

            // The page number 1 goes to sele_list, and the pager below is built with 20 rows per
            // page.
            List<Auto_zulin_price> resultlist = objzulin.sele_list(1);

            ViewData["all_count"] = intAllCount;
            // Ceiling division by the 20-row page size: 45 rows gives 45 % 20 = 5, so 45 / 20 + 1
            // = 3 pages; 40 rows gives exactly 2; 0 rows gives 0.
            ViewData["all_page"] = (intAllCount % 20 == 0) ? intAllCount / 20 : (intAllCount / 20 + 1);
            string SelCity = "";
            // The pager base is "/list" in domain mode and "/zu/list" otherwise. SelCity stays
            // empty in both.
            if (config.If_Domain)
            {
                ViewData["mypage"] = objpublic.mypage2("/list", SelCity, intAllCount, pages, 20);
            }
            else
            {
                ViewData["mypage"] = objpublic.mypage2("/zu/list", SelCity, intAllCount, pages, 20);
            }
                       



            #region 其他
            // Side-panel data: a company list and two news lists, for classes 67 and 68, are
            // placed in the view model alongside the price rows.
            List<Auto_Company_Info> adv654 = objAuto_Company_Info.Sele_entity_if_top(5, true, 9);
            List<Auto_News> resultnews1 = objAuto_News.Get_News_Class(5, 67);
            List<Auto_News> resultnews2 = objAuto_News.Get_News_Class(5, 68);
            List<Auto_News> resultDIC = new List<Auto_News>();

            View_Mode_zulin_Index mode = new View_Mode_zulin_Index(resultlist, resultnews1, resultnews2, adv654);
            if (config.If_Domain)
            {
                // In domain mode the breadcrumb links to Site_Domain with "www" replaced by "zu";
                // otherwise it links to Site_Domain followed by /zu/.
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + config.Site_Domain.Replace("www", "zu") + "\">" + AreaName + "汽车租赁" + "</a></div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + config.Site_Domain + "/zu/\">" + AreaName + "汽车租赁" + "</a></div>";
            }
            // The title is built from AreaName and Site_Name; keywords and description are built
            // from AreaName alone.
            ViewData["title"] = "【" + AreaName + "汽车租赁报价|" + AreaName + "汽车租赁价格】_" + AreaName + "汽车租赁网_" + config.Site_Name;
            ViewData["keywords"] = AreaName + "汽车租赁|" + AreaName + "汽车租赁价格";
            ViewData["description"] = AreaName + "汽车租赁网汽车租赁车源列表，提供最新的" + AreaName + "汽车租赁报价信息，详解每个汽车租赁车源的配置、年份、里程等信息，帮您选择适合您的汽车租赁。";
            ViewData["Top7_2car"] = config.Top7_2car;
            ViewData["Top15_2car"] = config.Top15_2car;
            ViewData["Check_2car"] = config.Check_2car;
            ViewData["Site_Tel"] = config.Site_Tel;
            // Each Set_Cach reads the value already placed in ViewData above, so these calls must
            // stay after those assignments. The model itself is stored under "zu_Index".
            objpublic.Set_Cach(mode, "zu_Index");
            objpublic.Set_Cach(ViewData["cartype"], "zu_index_cartype");
            objpublic.Set_Cach(ViewData["orderby"], "zu_index_orderby");
            objpublic.Set_Cach(ViewData["pages"], "zu_index_pages");
            objpublic.Set_Cach(ViewData["all_count"], "zu_index_all_count");
            objpublic.Set_Cach(ViewData["all_page"], "zu_index_all_page");
            objpublic.Set_Cach(ViewData["mypage"], "zu_index_mypage");
            objpublic.Set_Cach(ViewData["soltato_position"], "zu_index_soltato_position");
            objpublic.Set_Cach(ViewData["title"], "zu_index_title");
            objpublic.Set_Cach(ViewData["keywords"], "zu_index_keywords");
            objpublic.Set_Cach(ViewData["description"], "zu_index_description");
            objpublic.Set_Cach(ViewData["Top7_2car"], "zu_index_Top7_2car");
            objpublic.Set_Cach(ViewData["Top15_2car"], "zu_index_Top15_2car");
            objpublic.Set_Cach(ViewData["Check_2car"], "zu_index_Check_2car");
            objpublic.Set_Cach(ViewData["Site_Tel"], "zu_index_Site_Tel");
            #endregion

            #endregion
            return View(mode);
        }
      
        /// <summary>
        /// Output is cached under the Cachezidingyi profile from the application configuration, so
        /// repeated requests may be answered without running the method. The flow is the same as in
        /// Index, except that id is the page number.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult list(string id)
        {


            template_cur tem = objtempcur.get_cur("0");
            ViewData["template"] = tem.value;
            #region config
            if (objpublic.Get_Cach("zu_index_view") != null)
            {
                ViewData["cartype"] = objpublic.Get_Cach("zu_index_cartype");
                ViewData["orderby"] = objpublic.Get_Cach("zu_index_orderby");
                ViewData["pages"] = objpublic.Get_Cach("zu_index_pages");
                ViewData["all_count"] = objpublic.Get_Cach("zu_index_all_count");
                ViewData["all_page"] = objpublic.Get_Cach("zu_index_all_page");
                ViewData["mypage"] = objpublic.Get_Cach("zu_index_mypage");
                ViewData["soltato_position"] = objpublic.Get_Cach("zu_index_soltato_position");
                ViewData["title"] = objpublic.Get_Cach("zu_index_title");
                ViewData["keywords"] = objpublic.Get_Cach("zu_index_keywords");
                ViewData["description"] = objpublic.Get_Cach("zu_index_description");
                ViewData["Top7_2car"] = objpublic.Get_Cach("zu_index_Top7_2car");
                ViewData["Top15_2car"] = objpublic.Get_Cach("zu_index_Top15_2car");
                ViewData["Check_2car"] = objpublic.Get_Cach("zu_index_Check_2car");
                ViewData["Site_Tel"] = objpublic.Get_Cach("zu_index_Site_Tel");
                return View(objpublic.Get_Cach("zu_index_view"));
            }
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
            ViewData["cartype"] = "0";
            ViewData["orderby"] = "0";

            Auto_Area area = objAuto_Area.Get_Entity(config.Area_ID);
            string AreaName = "";
            AreaName = objpublic.Sele_Name(config.Area_ID);


            // Convert.ToInt32 returns 0 for a null id and throws FormatException for non-numeric
            // text. The raw id string, not the parsed number, is what goes into ViewData["pages"].
            // For example, id "3" with 45 rows requests page 3 of 3 pages.
            int pages = Convert.ToInt32(id);
            ViewData["pages"] = id;


            int intAllCount = objzulin.get_all_count();

            List<Auto_zulin_price> resultlist = objzulin.sele_list(Convert.ToInt32(id));

            ViewData["all_count"] = intAllCount;
            ViewData["all_page"] = (intAllCount % 20 == 0) ? intAllCount / 20 : (intAllCount / 20 + 1);
            string SelCity = "";
            // The pager bases are the same as in Index, but the requested page number is passed
            // instead of 1.
            if (config.If_Domain)
            {
                ViewData["mypage"] = objpublic.mypage2("/list", SelCity, intAllCount, pages, 20);
            }
            else
            {
                ViewData["mypage"] = objpublic.mypage2("/zu/list", SelCity, intAllCount, pages, 20);
            }
                       



            #region 其他
            List<Auto_Company_Info> adv654 = objAuto_Company_Info.Sele_entity_if_top(5, true, 9);
            List<Auto_News> resultnews1 = objAuto_News.Get_News_Class(5, 67);
            List<Auto_News> resultnews2 = objAuto_News.Get_News_Class(5, 68);
            List<Auto_News> resultDIC = new List<Auto_News>();

            View_Mode_zulin_Index mode = new View_Mode_zulin_Index(resultlist, resultnews1, resultnews2, adv654);
            if (config.If_Domain)
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + config.Site_Domain.Replace("www.", "zulin.") + "\">" + AreaName + "汽车租赁" + "</a></div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/zu/\">" + AreaName + "汽车租赁" + "</a></div>";
            }
            ViewData["title"] = "【" + AreaName + "汽车租赁报价|" + AreaName + "汽车租赁价格】_" + AreaName + "汽车租赁网_" + config.Site_Name;
            ViewData["keywords"] = AreaName + "汽车租赁|" + AreaName + "汽车租赁价格";
            ViewData["description"] = AreaName + "汽车租赁网汽车租赁车源列表，提供最新的" + AreaName + "汽车租赁报价信息，详解每个汽车租赁车源的配置、年份、里程等信息，帮您选择适合您的汽车租赁。";
            ViewData["Top7_2car"] = config.Top7_2car;
            ViewData["Top15_2car"] = config.Top15_2car;
            ViewData["Check_2car"] = config.Check_2car;
            ViewData["Site_Tel"] = config.Site_Tel;
            // Writes the same zu_index_* keys as Index, including the requested page number and
            // its pager HTML.
            objpublic.Set_Cach(mode, "zu_Index");
            objpublic.Set_Cach(ViewData["cartype"], "zu_index_cartype");
            objpublic.Set_Cach(ViewData["orderby"], "zu_index_orderby");
            objpublic.Set_Cach(ViewData["pages"], "zu_index_pages");
            objpublic.Set_Cach(ViewData["all_count"], "zu_index_all_count");
            objpublic.Set_Cach(ViewData["all_page"], "zu_index_all_page");
            objpublic.Set_Cach(ViewData["mypage"], "zu_index_mypage");
            objpublic.Set_Cach(ViewData["soltato_position"], "zu_index_soltato_position");
            objpublic.Set_Cach(ViewData["title"], "zu_index_title");
            objpublic.Set_Cach(ViewData["keywords"], "zu_index_keywords");
            objpublic.Set_Cach(ViewData["description"], "zu_index_description");
            objpublic.Set_Cach(ViewData["Top7_2car"], "zu_index_Top7_2car");
            objpublic.Set_Cach(ViewData["Top15_2car"], "zu_index_Top15_2car");
            objpublic.Set_Cach(ViewData["Check_2car"], "zu_index_Check_2car");
            objpublic.Set_Cach(ViewData["Site_Tel"], "zu_index_Site_Tel");
            #endregion

            #endregion
            return View(mode);
        }
        /// <summary>
        /// Lists the news of one class, 50 rows per page. The id has the form class_page, and 0 in
        /// either segment means the default: class 0 or page 1.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult news(string id)
        {

            template_cur tem = objtempcur.get_cur("0");
            ViewData["template"] = tem.value;
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
            int mycount = 0;
            int pages = 1;
            int newsclass = 0;
            ViewData["newsclass"] = 0;
            // A null or empty id becomes "0_0", which gives class 0 on page 1.
            if (id == null || id == "") { id = "0_0"; }
            // Example: "68_3" splits to ["68","3"], giving class 68 and page 3, while "67" splits
            // to one entry and keeps page 1. RemoveEmptyEntries drops empty pieces, so "_5" yields
            // ["5"] and is read as class 5.
            string[] stringList = id.Split(new string[] { "_" }, System.StringSplitOptions.RemoveEmptyEntries);
            // A class segment of "0" leaves newsclass at 0. Any other segment must be numeric, or
            // Convert.ToInt32 throws FormatException.
            if (stringList[0].ToString() != "0")
            {
                newsclass = Convert.ToInt32(stringList[0].ToString());
                ViewData["newsclass"] = newsclass;
            }
            // The page stays 1 when the second segment is missing or is "0".
            if (stringList.Length > 1 && stringList[1].ToString() != "0")
            {
                pages = Convert.ToInt32(stringList[1].ToString());
            }
            // mycount receives the total row count for the class, which feeds all_count and the
            // pager.
            List<Auto_News> resultlist = objAuto_News.Sele_Table_2car_List(newsclass, out mycount, pages, 50);
            ViewData["all_count"] = mycount;
            // The raw class segment is passed to mypage2 as its SelCity argument, together with
            // the 50-row page size.
            string SelCity = stringList[0].ToString();
            if (config.If_Domain)
            {
                ViewData["mypage"] = objRep_Auto_Public.mypage2("/news", SelCity, mycount, pages, 50);
            }
            else
            {
                ViewData["mypage"] = objRep_Auto_Public.mypage2("/zu/news", SelCity, mycount, pages, 50);
            }

            View_Mode_Ershou_Newslist mode = new View_Mode_Ershou_Newslist(resultlist);
            // A title is set only for classes 68 and 67; for any other class, ViewData holds no
            // title.
            if (ViewData["newsclass"].ToString() == "68")
            {
                ViewData["title"] = "租赁指南_" + config.Site_Name;
            }
            if (ViewData["newsclass"].ToString() == "67")
            {
                ViewData["title"] = "商家租赁促销_" + config.Site_Name;
            }
            Auto_Area area = objAuto_Area.Get_Entity(config.Area_ID);
            string AreaName = "";
            AreaName = objRep_Auto_Public.Sele_Name(config.Area_ID);
            // For classes 68 and 67 the breadcrumb gets a second link, to that class's first page
            // (/news/68_0 or /news/67_0). It uses the "zu." subdomain in domain mode and the /zu/
            // path otherwise. Any other class gets no soltato_position value.
            if (newsclass == 68)
            {
                if (config.If_Domain)
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + config.Site_Domain.Replace("www.", "zu.") + "\">" + AreaName + "汽车租赁" + "</a> > <a href=\"" + config.Site_Domain.Replace("www.", "zu.") + "/news/68_0\">租赁指南</a></a></div>";
                }
                else
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/zu/\">" + AreaName + "汽车租赁" + "</a> > <a href=\"/zu/news/68_0\">租赁指南</a></div>";
                }
            }
            if (newsclass == 67)
            {
                if (config.If_Domain)
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + config.Site_Domain.Replace("www.", "zu.") + "\">" + AreaName + "汽车租赁" + "</a> > <a href=\"" + config.Site_Domain.Replace("www.", "zu.") + "/news/67_0\">商家租赁促销</a></div>";
                }
                else
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/zu/\">" + AreaName + "汽车租赁" + "</a> > <a href=\"/zu/news/67_0\">商家租赁促销</a></div>";
                }
            }

            this.Dispose();
            return View(mode);
        }
        

    }
}
