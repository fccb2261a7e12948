/*
 * Serves the driving-school section. Index and list build one page of price entries together with
 * recommended companies, two news lists, pagination HTML, a breadcrumb and SEO texts; news builds
 * a paged list for a single news class. Index and list first look up a view model under the key
 * xueche_index_view through Rep_Auto_Public.Get_Cach. When one is found, they restore every
 * ViewData value from its own xueche_index_* key and return at once. Otherwise they query the
 * repositories and the site config, fill ViewData, and then store the view model and each ViewData
 * value with Set_Cach.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.Repository;
using DoMain.DB_Context;


namespace SeldaNor.Controllers
{
    public class xuecheController : Controller
    {
        /// <summary>
        /// Each field creates its own repository object when the controller is constructed.
        /// objpublic and objRep_Auto_Public are two separate Rep_Auto_Public instances: Index and
        /// list use the first, news uses the second.
        /// </summary>
        Rep_Auto_Public objpublic = new Rep_Auto_Public();
        Rep_Auto_2car objRep_Auto_2car = new Rep_Auto_2car();
        Rep_Auto_Car_Brand obj_Car_Brand = new Rep_Auto_Car_Brand();
        Rep_Auto_City obj_Auto_City = new Rep_Auto_City();
        Rep_Auto_Area objAuto_Area = new Rep_Auto_Area();
        Rep_template_cur objtempcur = new Rep_template_cur();
        Rep_Auto_News objAuto_News = new Rep_Auto_News();
        Rep_Auto_Company_Info objAuto_Company_Info = new Rep_Auto_Company_Info();
        Rep_Auto_Public objRep_Auto_Public = new Rep_Auto_Public();
        Rep_Auto_Xue_Che_Price objprice = new Rep_Auto_Xue_Che_Price();

        //学车首页
        public ActionResult Index(string id)
        {
            // The template value is read with key "0" before the cache check, so the cached path
            // and the fresh path both set ViewData["template"]; it is never written to the cache.
            template_cur model = objtempcur.get_cur("0");
            ViewData["template"] = model.value;
            // Only the view model key is tested. The other fourteen keys are then read without a
            // null check, on the expectation that the Set_Cach block below wrote them together
            // with the view model.
            if (objpublic.Get_Cach("xueche_index_view") != null)
            {
                ViewData["cartype"] = objpublic.Get_Cach("xueche_index_cartype");
                ViewData["orderby"] = objpublic.Get_Cach("xueche_index_orderby");
                ViewData["pages"] = objpublic.Get_Cach("xueche_index_pages");
                ViewData["all_count"] = objpublic.Get_Cach("xueche_index_all_count");
                ViewData["all_page"] = objpublic.Get_Cach("xueche_index_all_page");
                ViewData["mypage"] = objpublic.Get_Cach("xueche_index_mypage");
                ViewData["soltato_position"] = objpublic.Get_Cach("xueche_index_soltato_position");
                ViewData["title"] = objpublic.Get_Cach("xueche_index_title");
                ViewData["keywords"] = objpublic.Get_Cach("xueche_index_keywords");
                ViewData["description"] = objpublic.Get_Cach("xueche_index_description");
                ViewData["Top7_2car"] = objpublic.Get_Cach("xueche_index_Top7_2car");
                ViewData["Top15_2car"] = objpublic.Get_Cach("xueche_index_Top15_2car");
                ViewData["Check_2car"] = objpublic.Get_Cach("xueche_index_Check_2car");
                ViewData["Site_Tel"] = objpublic.Get_Cach("xueche_index_Site_Tel");
                return View(objpublic.Get_Cach("xueche_index_view"));
            }

            // Fresh path: the site configuration supplies the area id, the If_Domain flag, the
            // site name, the Top7/Top15/Check values and the telephone number copied into
            // ViewData.
            Auto_Sys_Config Config = DbSessionFactory.Get_Config();
            ViewData["cartype"] = "0";
            ViewData["orderby"] = "0";
            Auto_Area obj_logo = objAuto_Area.Get_Entity(Config.Area_ID);
            string city_name = "";
            // city_name is repeated in the breadcrumb link text, the title, the keywords and the
            // description.
            city_name = objpublic.Sele_Name(Config.Area_ID);
            // Index always builds page 1: i is passed to mypage2, and sele_list receives the
            // literal 1.
            int i = 1;
            ViewData["pages"] = 1;
            int count = objprice.Get_Count();
            IList<Auto_Xue_Che_Price> model1 = objprice.sele_list(1);
            ViewData["all_count"] = count;
            // The page count is count divided by 20, rounded up. For example, 45 entries give 45 %
            // 20 = 5, so 45 / 20 + 1 = 3 pages; 40 entries give exactly 2; 0 entries give 0.
            ViewData["all_page"] = ((count % 20 == 0) ? (count / 20) : ((count / 20) + 1));


            #region 分页

            string orderby = "";
            // If_Domain chooses the base path passed to mypage2: "/list" when it is true,
            // "/xueche/list" otherwise. The order string is empty and the size is the same 20 used
            // for all_page.
            if (Config.If_Domain == true)
            {
                ViewData["mypage"] = objpublic.mypage2("/list", orderby, count, i, 20);
            }
            else
            {
                ViewData["mypage"] = objpublic.mypage2("/xueche/list", orderby, count, i, 20);

            }
            #endregion

            #region 驾校推荐
            IList<Auto_Company_Info> tCompany = objAuto_Company_Info.Sele_entity_if_top(5, true, 8);
            #endregion

            #region 热门信息、通知公告

            IList<Auto_News> tNews = objAuto_News.Get_News_Class(5, 67);
            IList<Auto_News> tNews1 = objAuto_News.Get_News_Class(5, 68);
            #endregion

            // The view model bundles the price page, the class 67 news, the class 68 news and the
            // company list, in the constructor's parameter order.
            View_Mode_xueche_Index viewmodel = new View_Mode_xueche_Index(model1, tNews, tNews1, tCompany);

            if (Config.If_Domain == true)
            {
                // In domain mode the breadcrumb links to Site_Domain with "www" replaced by
                // "xueche". String.Replace changes every occurrence, not just the first. Otherwise
                // the link is Site_Domain followed by "/xueche/".
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + Config.Site_Domain.Replace("www", "xueche") + "\">" + city_name + "驾校</a></div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + Config.Site_Domain + "/xueche/\">" + city_name + "驾校</a></div>";
            }

            // The title wraps four city-prefixed phrases in 【】 and appends the site name after an
            // underscore.
            ViewData["title"] = "【" + city_name + "学车|" + city_name + "驾校|" + city_name + "考驾照|" + city_name + "学车价格】_" + Config.Site_Name;
            ViewData["keywords"] = city_name + "学车|" + city_name + "驾校|" + city_name + "考驾照|" + city_name + "学车价格";
            ViewData["description"] = city_name + "学车套餐列表，提供最新的" + city_name + "驾校信息，详解每个驾照套餐，帮您选择适合您的学车套餐。";
            ViewData["Top7_2car"] = Config.Top7_2car;
            ViewData["Top15_2car"] = Config.Top15_2car;
            ViewData["Check_2car"] = Config.Check_2car;
            ViewData["Site_Tel"] = Config.Site_Tel;

            // Caching comes last because each Set_Cach call reads back from ViewData, so every
            // value must already be set. The view model, which is the key the cache check tests,
            // is stored first.
            objpublic.Set_Cach(viewmodel, "xueche_index_view");
            objpublic.Set_Cach(ViewData["cartype"], "xueche_index_cartype");
            objpublic.Set_Cach(ViewData["orderby"], "xueche_index_orderby");
            objpublic.Set_Cach(ViewData["pages"], "xueche_index_pages");
            objpublic.Set_Cach(ViewData["all_count"], "xueche_index_all_count");
            objpublic.Set_Cach(ViewData["all_page"], "xueche_index_all_page");
            objpublic.Set_Cach(ViewData["mypage"], "xueche_index_mypage");
            objpublic.Set_Cach(ViewData["soltato_position"], "xueche_index_soltato_position");
            objpublic.Set_Cach(ViewData["title"], "xueche_index_title");
            objpublic.Set_Cach(ViewData["keywords"], "xueche_index_keywords");
            objpublic.Set_Cach(ViewData["description"], "xueche_index_description");
            objpublic.Set_Cach(ViewData["Top7_2car"], "xueche_index_Top7_2car");
            objpublic.Set_Cach(ViewData["Top15_2car"], "xueche_index_Top15_2car");
            objpublic.Set_Cach(ViewData["Check_2car"], "xueche_index_Check_2car");
            objpublic.Set_Cach(ViewData["Site_Tel"], "xueche_index_Site_Tel");

            return View(viewmodel);
        }


        #region 学车方案详细列表Action
        //学车方案详细列表Action
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult list(string id)
        {
            // Follows the same steps and the same cache keys as Index, except that the page number
            // comes from id. The OutputCache profile Cachezidingyi also lets ASP.NET reuse whole
            // rendered responses.
            template_cur model = objtempcur.get_cur("0");
            ViewData["template"] = model.value;
            if (objpublic.Get_Cach("xueche_index_view") != null)
            {
                ViewData["cartype"] = objpublic.Get_Cach("xueche_index_cartype");
                ViewData["orderby"] = objpublic.Get_Cach("xueche_index_orderby");
                ViewData["pages"] = objpublic.Get_Cach("xueche_index_pages");
                ViewData["all_count"] = objpublic.Get_Cach("xueche_index_all_count");
                ViewData["all_page"] = objpublic.Get_Cach("xueche_index_all_page");
                ViewData["mypage"] = objpublic.Get_Cach("xueche_index_mypage");
                ViewData["soltato_position"] = objpublic.Get_Cach("xueche_index_soltato_position");
                ViewData["title"] = objpublic.Get_Cach("xueche_index_title");
                ViewData["keywords"] = objpublic.Get_Cach("xueche_index_keywords");
                ViewData["description"] = objpublic.Get_Cach("xueche_index_description");
                ViewData["Top7_2car"] = objpublic.Get_Cach("xueche_index_Top7_2car");
                ViewData["Top15_2car"] = objpublic.Get_Cach("xueche_index_Top15_2car");
                ViewData["Check_2car"] = objpublic.Get_Cach("xueche_index_Check_2car");
                ViewData["Site_Tel"] = objpublic.Get_Cach("xueche_index_Site_Tel");
                return View(objpublic.Get_Cach("xueche_index_view"));
            }

            Auto_Sys_Config Config = DbSessionFactory.Get_Config();
            ViewData["cartype"] = "0";
            ViewData["orderby"] = "0";
            Auto_Area obj_logo = objAuto_Area.Get_Entity(Config.Area_ID);
            string city_name = "";
            city_name = objpublic.Sele_Name(Config.Area_ID);
            // Convert.ToInt32 returns 0 for a null id and throws FormatException for text that is
            // not an integer, such as "abc".
            int i = Convert.ToInt32(id);
            // Here pages holds the raw id string, whereas Index stores the int 1 under the same
            // key.
            ViewData["pages"] = id;
            int count = objprice.Get_Count();
            // sele_list receives the same page number, parsed again from id.
            IList<Auto_Xue_Che_Price> model1 = objprice.sele_list(Convert.ToInt32(id));
            ViewData["all_count"] = count;
            // Same rounding up as Index at 20 per page: 21 entries give 21 / 20 + 1 = 2 pages.
            ViewData["all_page"] = ((count % 20 == 0) ? (count / 20) : ((count / 20) + 1));


            #region 分页

            string orderby = "";
            if (Config.If_Domain == true)
            {
                ViewData["mypage"] = objpublic.mypage2("/list", orderby, count, i, 20);
            }
            else
            {
                ViewData["mypage"] = objpublic.mypage2("/xueche/list", orderby, count, i, 20);

            }
            #endregion

            #region 驾校推荐
            IList<Auto_Company_Info> tCompany = objAuto_Company_Info.Sele_entity_if_top(5, true, 8);
            #endregion

            #region 热门信息、通知公告

            IList<Auto_News> tNews = objAuto_News.Get_News_Class(5, 67);
            IList<Auto_News> tNews1 = objAuto_News.Get_News_Class(5, 68);
            #endregion

            View_Mode_xueche_Index viewmodel = new View_Mode_xueche_Index(model1, tNews, tNews1, tCompany);

            if (Config.If_Domain == true)
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + Config.Site_Domain.Replace("www", "xueche") + "\">" + city_name + "驾校</a></div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + Config.Site_Domain + "/xueche/\">" + city_name + "驾校</a></div>";
            }

            ViewData["title"] = "【" + city_name + "学车|" + city_name + "驾校|" + city_name + "考驾照|" + city_name + "学车价格】_" + Config.Site_Name;
            ViewData["keywords"] = city_name + "学车|" + city_name + "驾校|" + city_name + "考驾照|" + city_name + "学车价格";
            ViewData["description"] = city_name + "学车套餐列表，提供最新的" + city_name + "驾校信息，详解每个驾照套餐，帮您选择适合您的学车套餐。";
            ViewData["Top7_2car"] = Config.Top7_2car;
            ViewData["Top15_2car"] = Config.Top15_2car;
            ViewData["Check_2car"] = Config.Check_2car;
            ViewData["Site_Tel"] = Config.Site_Tel;

            objpublic.Set_Cach(viewmodel, "xueche_index_view");
            objpublic.Set_Cach(ViewData["cartype"], "xueche_index_cartype");
            objpublic.Set_Cach(ViewData["orderby"], "xueche_index_orderby");
            objpublic.Set_Cach(ViewData["pages"], "xueche_index_pages");
            objpublic.Set_Cach(ViewData["all_count"], "xueche_index_all_count");
            objpublic.Set_Cach(ViewData["all_page"], "xueche_index_all_page");
            objpublic.Set_Cach(ViewData["mypage"], "xueche_index_mypage");
            objpublic.Set_Cach(ViewData["soltato_position"], "xueche_index_soltato_position");
            objpublic.Set_Cach(ViewData["title"], "xueche_index_title");
            objpublic.Set_Cach(ViewData["keywords"], "xueche_index_keywords");
            objpublic.Set_Cach(ViewData["description"], "xueche_index_description");
            objpublic.Set_Cach(ViewData["Top7_2car"], "xueche_index_Top7_2car");
            objpublic.Set_Cach(ViewData["Top15_2car"], "xueche_index_Top15_2car");
            objpublic.Set_Cach(ViewData["Check_2car"], "xueche_index_Check_2car");
            objpublic.Set_Cach(ViewData["Site_Tel"], "xueche_index_Site_Tel");

            return View(viewmodel);
            
        }
        #endregion

        #region 学车资讯Action
        /// <summary>
        /// Rendered responses are cached under the Cachezidingyi profile. This action does not use
        /// the Get_Cach/Set_Cach store that Index and list rely on.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult news(string id)
        {
            template_cur model = objtempcur.get_cur("0");
            ViewData["template"] = model.value;
            Auto_Sys_Config Config = DbSessionFactory.Get_Config();
            // count is filled by Sele_Table_2car_List through its out parameter; page stays 1
            // unless id names another page.
            int count = 0;
            int page = 1;

            // ViewData["newsclass"] starts at 0, so the title checks below always have a value to
            // call ToString on.
            int newsClass = 0;
            ViewData["newsclass"] = 0;
            // id has the form class_page; for example, "66_3" asks for class 66, page 3. A null or
            // empty id becomes "0_0", which gives class 0 and page 1, because a "0" part keeps the
            // default.
            if (id == null || id == "")
            { id = "0_0"; }
            string[] strId = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            if (strId[0].ToString() != "0")
            {
                newsClass = Convert.ToInt32(strId[0].ToString());
                ViewData["newsclass"] = newsClass;
            }
            // A page part of "0" keeps page 1, so "66_0" and "66_1" both request the first page.
            if (strId[1].ToString() != "0")
            {
                page = Convert.ToInt32(strId[1].ToString());
            }
            // Fetches 50 items for the chosen class and page. The same 50 is passed to mypage2, so
            // the pagination uses the same page size as the query.
            IList<Auto_News> container = objAuto_News.Sele_Table_2car_List(newsClass, out count, page, 50);
            ViewData["all_count"] = count;

            #region 分页
            // The class part of id is passed as the orderby argument, whereas Index and list pass
            // an empty string.
            string orderby = strId[0].ToString();
            if (Config.If_Domain == true)
            {
                ViewData["mypage"] = objRep_Auto_Public.mypage2("/news", orderby, count, page, 50);
            }
            else
            {
                ViewData["mypage"] = objRep_Auto_Public.mypage2("/xueche/news", orderby, count, page, 50);

            }
            #endregion
           
            // The news items are wrapped in View_Mode_Ershou_Newslist, which becomes the model
            // handed to the view.
            View_Mode_Ershou_Newslist list = new View_Mode_Ershou_Newslist(container);

            // Only classes 49, 66 and 50 get a title, each with its own prefix before the site
            // name. Any other class, including 0, leaves ViewData["title"] unset.
            if (ViewData["newsclass"].ToString() == "49")
            {
                ViewData["title"] = "学车指南_" + Config.Site_Name;
            }
            if (ViewData["newsclass"].ToString() == "66")
            {
                ViewData["title"] = "学车资讯_" + Config.Site_Name;
            }
            if (ViewData["newsclass"].ToString() == "50")
            {
                ViewData["title"] = "学车心得_" + Config.Site_Name;
            }
            Auto_Area obj_logo = objAuto_Area.Get_Entity(Config.Area_ID);
            string city_name = "";
            city_name = objRep_Auto_Public.Sele_Name(Config.Area_ID);
            if (newsClass == 66)
            {
                if (Config.If_Domain == true)
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + Config.Site_Domain.Replace("www.", "xueche.") + "\">" + city_name + "汽车驾校</a> > <a href=\"" + Config.Site_Domain.Replace("www.", "xueche.") + "/news/66_0\">学车资讯</a></div>";
                }
                else
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/xueche/\">" + city_name + "汽车驾校</a> > <a href=\"/zu/news/66_0\">学车资讯</a></div>";
                }
            }
            if (newsClass == 49)
            {
                if (Config.If_Domain == true)
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + Config.Site_Domain.Replace("www.", "xueche.") + "\">" + city_name + "汽车驾校</a> > <a href=\"" + Config.Site_Domain.Replace("www.", "xueche.") + "/news/49_0\">学车指南</a></a></div>";
                }
                else
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/xueche/\">" + city_name + "汽车驾校</a> > <a href=\"/zu/news/49_0\">学车指南</a></div>";
                }
            }
            if (newsClass == 50)
            {
                if (Config.If_Domain == true)
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + Config.Site_Domain.Replace("www.", "xueche.") + "\">" + city_name + "汽车驾校</a> > <a href=\"" + Config.Site_Domain.Replace("www.", "xueche.") + "/news/50_0\">学车心得</a></div>";
                }
                else
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/xueche/\">" + city_name + "汽车驾校</a> > <a href=\"/zu/news/50_0\">学车心得</a></div>";
                }
            }
            this.Dispose();
            return View(list);
        }
        #endregion
    }
}
