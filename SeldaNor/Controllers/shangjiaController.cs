/*
 * Renders the public pages of one dealer's mini-site: home, about, news list, contact, Q&A list,
 * Q&A form, news article and map, plus head and foot partials. Each action registers repository
 * types in the controller's own Unity container, resolves the ones it needs, loads the company
 * record for the route id, the site configuration and the company's theme, and writes HTML
 * fragments built as strings into ViewData. Most actions then set title, keywords and description
 * text, raise the company view counter and return the view with the company record as model.
 * Output caching with the "Cache30min" profile wraps most actions, and while a cached response is
 * served the action body, counter update included, does not run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using Unity.Resolution;

namespace SeldaNor.Controllers
{
    /// <summary>
    /// Serves the dealer mini-site pages. Every action except head, foot, companyinfo and cuxiao
    /// takes the company id from the route and uses it as the key for company, staff, message,
    /// login and person lookups alike.
    /// </summary>
    public class shangjiaController : Controller
    {
        /// <summary>
        /// Container created with each controller instance; MVC's default factory builds a new
        /// controller per request, so every action registers the mappings it needs before resolving
        /// and no registration carries over between requests.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();
        /// <summary>
        /// Empty constructor; all dependencies are obtained inside the actions from my_container
        /// rather than injected.
        /// </summary>
        public shangjiaController()
        {
        }

        //
        // GET: /shangjia/

        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult index(int id)
        {
            // Registrations map each repository interface to its implementation; registering a
            // mapping that already exists simply replaces it, so repeating them per action is
            // harmless.
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Di_Pan, Rep_Auto_Di_Pan>();
            my_container.RegisterType<IRep_Auto_Che_Sheng, Rep_Auto_Che_Sheng>();
            my_container.Resolve<Rep_Auto_Che_Sheng>(new ResolverOverride[] { });
            my_container.Resolve<Rep_Auto_Di_Pan>(new ResolverOverride[] { });
            // Resolve is asked for the concrete repository class, which Unity constructs directly;
            // the result is held through its interface.
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>(new ResolverOverride[] { });
            IRep_Auto_Area area = my_container.Resolve<Rep_Auto_Area>(new ResolverOverride[] { });
            IRep_Auto_Company_Message dealer_mse = my_container.Resolve<Rep_Auto_Company_Message>(new ResolverOverride[] { });
            my_container.Resolve<Rep_Auto_Can_Shu>(new ResolverOverride[] { });
            my_container.Resolve<Rep_Auto_Car_Price>(new ResolverOverride[] { });
            IRep_Auto_News news = my_container.Resolve<Rep_Auto_News>(new ResolverOverride[] { });
            IRep_Auto_Company_Worker worker = my_container.Resolve<Rep_Auto_Company_Worker>(new ResolverOverride[] { });
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[] { });
            IRep_Auto_User_Company_Theme theme = my_container.Resolve<Rep_Auto_User_Company_Theme>(new ResolverOverride[] { });
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[] { });
            IRep_Auto_Company_Info dealer = my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[] { });
            // The company record drives the rest of the page: its Theme_ID selects the theme, its
            // phone, brand and SEO fields feed the text below, and it becomes the view model.
            Auto_Company_Info dealer_model = dealer.Sele_entity(id);
            Auto_Sys_Config config_model = config.Sele_Config();
            // The theme row supplies Theme_Path, which the view receives as ViewData["Url"].
            Auto_User_Company_Theme theme_model = theme.Sele_Only_By_ID(dealer_model.Theme_ID);
            // When If_400 is set, both displayed phones are replaced by the site-wide 400 number,
            // "转" and the company's extension, e.g. Site_400 "S" and Tel_400_1 "12" give "S转12".
            // This changes the model object handed to the view.
            if (dealer_model.If_400)
            {
                dealer_model.Xiao_Shou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_1;
                dealer_model.Shou_Hou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_2;
            }
            ViewData["sitename"] = config_model.Site_Name;
            ViewData["Url"] = theme_model.Theme_Path;
            // Staff of the company, rendered below as one <li> per worker; an empty list leaves
            // valuer_view as "".
            List<Auto_Company_Worker> worker_model = worker.Get_List_By_ID(id);
            string valuer_view = "";
            foreach (Auto_Company_Worker item in worker_model)
            {
                // Picture path and name go into attributes through HtmlAttributeEncode; name,
                // phone and job text go into element content through HtmlEncode.
                valuer_view += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            // Builds a fixed four-slot picture strip from Pic_Url1..4 (link targets) and
            // Pic_Url1_Path..4 (image sources); all four slots are emitted whatever the field
            // values.
            ViewData["light"] = "<li><div class=\"pic\"><a target=\"_blank\" href=\"" + dealer_model.Pic_Url1 + "\"><img src=" + dealer_model.Pic_Url1_Path + "></a></div></li><li><div class=\"pic\"><a  target=\"_blank\" href=\"" + dealer_model.Pic_Url2 + "\"><img src=" + dealer_model.Pic_Url2_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + dealer_model.Pic_Url3 + "\"><img src=" + dealer_model.Pic_Url3_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + dealer_model.Pic_Url4 + "\"><img src=" + dealer_model.Pic_Url4_Path + "></a></div></li>";
            ViewData["valuer_view"] = valuer_view;
            {
                // Asks the news repository for featured items of this company, passing the id as a
                // string, the flag true and 1.
                List<Auto_News_Company> news_model1 = news.Get_Any_News_Good(id.ToString(), true, 1);
                if (news_model1.Count > 0)
                {
                    // The heading is reassigned on every pass, so when several items come back
                    // only the last one is shown.
                    foreach (var item in news_model1)
                    {
                        // The link points at shownews in this controller with the news id in the
                        // page route value.
                        ViewData["tuijian"] = "<h1 class=\"headingTle\"><a target=\"_blank\" href=\"" + Url.Action("shownews", "shangjia", new { id = id, page = item.News_ID }) + "\">" + item.Auto_News.Item_Name_Duan + "</a></h1>";
                    }
                }
                else
                {
                    // Set explicitly so the view finds an empty string rather than a missing key
                    // when there are no featured items.
                    ViewData["tuijian"] = "";
                }
            }
            {
                // Second news query with the flag false and 6, rendered as a dated list.
                List<Auto_News_Company> news_model2 = news.Get_Any_News_Good(id.ToString(), false, 6);
                string list_new = "";
                string urlnews = "shangjia";
                foreach (var item in news_model2)
                {
                    // The date is month and day without zero padding, e.g. 5 March gives "3-5";
                    // the long title Item_Name_Chang is used here, the short one Item_Name_Duan
                    // for the featured heading.
                    list_new = list_new + "<li><span>" + item.Auto_News.Create_Time.Month + "-" + item.Auto_News.Create_Time.Day + "</span><a href=\"" + Url.Action("shownews", urlnews, new { id = id, page = item.News_ID }) + "\">" + item.Auto_News.Item_Name_Chang + "</a></li>";
                }
                ViewData["news_list"] = list_new;
            }
            {
                string page_list = "";
                // Takes the company's latest messages (5 requested) for the home page preview; the
                // total count is fetched separately below.
                List<Auto_Company_Message> message = dealer_mse.Get_Entity_List(id, 5);
                foreach (Auto_Company_Message item in message)
                {
                    // Title is HTML-encoded; Create_Time is concatenated in its default string
                    // form.
                    page_list = page_list + "<li><p>" + HttpUtility.HtmlEncode(item.Title) + "</p><div class=\"from\"> <span>" + config_model.Site_Name + "网友 提问于</span> <q>" + item.Create_Time + "</q></div>";

                    // Only messages with If_Ok true get the reply block with the encoded Reply
                    // text.
                    if (item.If_Ok == true)//有回复
                    {
                        page_list += "<div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(item.Reply) + "</div></div></li>";
                    }
                }
                ViewData["page_list"] = page_list;
                // Total number of messages for the company, shown independently of the five
                // rendered above.
                ViewData["all_count"] = dealer_mse.Dealer_Message_Count(id);
            }

            {
                // Login record looked up with the company id; its Area_ID is passed on to the area
                // repository.
                Auto_Login login_model = login.Sele_by_ID(id);
                area.Get_Entity(login_model.Area_ID);
                //经营品牌
                string Brandname = "";
                string Pname = "";
                // Brand holds comma-separated brand ids; a null or empty value skips brand lookup
                // altogether.
                if (dealer_model.Brand != null && dealer_model.Brand != "")
                {
                    // Split on ',' keeps empty pieces, e.g. ",12,7" gives "", "12", "7"; empty
                    // pieces are skipped and a non-numeric piece makes Convert.ToInt32 throw
                    // FormatException.
                    string[] String_brand = dealer_model.Brand.Split(Convert.ToChar(","));
                    for (int i = 0; i < String_brand.Length; i++)
                    {
                        if (String_brand[i] != "")
                        {
                            // For the first non-empty id only (the loop breaks after it), takes
                            // the brand's name and then the name of its parent brand through Pid.
                            var brand1 = brand.Sele_Brand_Pid(Convert.ToInt32(String_brand[i]));
                            Brandname += brand1.Brand_Name;
                            var brand2 = brand.Sele_Brand_Pid(brand1.Pid);
                            Pname += brand2.Brand_Name;
                            break;
                        }
                    }
                }

                // A company Title overrides the generated one; comparison is with "" only, so a
                // null Title takes this branch as well.
                if (dealer_model.Title != "")
                {
                    ViewData["companytitle"] = dealer_model.Title;
                }
                else
                {
                    // Generated title is name, "地址_电话:", phone and site name joined, with the 400
                    // number plus extension replacing the sales phone when If_400 is set.
                    if (dealer_model.If_400)
                    {
                        ViewData["companytitle"] = dealer_model.Company_Name + "地址_电话:" + config_model.Site_400 + "转" + dealer_model.Tel_400_1 + "_" + config_model.Site_Name;
                    }
                    else
                    {
                        ViewData["companytitle"] = dealer_model.Company_Name + "地址_电话:" + dealer_model.Xiao_Shou_Tel + "_" + config_model.Site_Name;
                    }
                }
                // Keywords fall back to full name, short name and phone, separated by commas,
                // following the same 400 rule.
                if (dealer_model.META_Keywords != "")
                {
                    ViewData["companykeywords"] = dealer_model.META_Keywords;
                }
                else
	            {
                    if (dealer_model.If_400)
                    {
                       ViewData["companykeywords"] = dealer_model.Company_Name + "," + dealer_model.Company_Short_Name + ","+ config_model.Site_400 + "转" + dealer_model.Tel_400_1 ;
                    }
                    else
                    {
                        ViewData["companykeywords"] = dealer_model.Company_Name + "," + dealer_model.Company_Short_Name + "," + dealer_model.Xiao_Shou_Tel;
                    }
	            }

                // Description falls back to site name and company name text when META_Description
                // is empty.
                if (dealer_model.META_Description != "")
                {
                    ViewData["companydescription"] = dealer_model.META_Description;
                }
                else
                {
                    ViewData["companydescription"] = config_model.Site_Name + "提供" + dealer_model.Company_Name + "电话及地址," + dealer_model.Company_Name + "优惠信息等";
                }
            }
            // Site domain for absolute links in the view.
            ViewData["site_url"] = config_model.Site_Domain;
            // Counts a visit after all page data is gathered; only runs on a cache miss under
            // OutputCache.
            dealer.Update_Dealer_Views(id);
            Dispose();
            return View(dealer_model);
        }

        /// <summary>
        /// Header partial with no data of its own.
        /// </summary>
        public ActionResult head()
        {
            return View();
        }

        /// <summary>
        /// Footer partial; only needs the configured site domain, so it registers and resolves the
        /// configuration repository alone.
        /// </summary>
        public ActionResult foot()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[] { });
            Auto_Sys_Config config_model = config.Sele_Config();
            ViewData["site_url"] = config_model.Site_Domain;
            return View();
        }

        /// <summary>
        /// Company profile page: same company, config, theme and staff setup as index, with
        /// profile-specific SEO text.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult about(int id)
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[] { });
            IRep_Auto_Area area = my_container.Resolve<Rep_Auto_Area>(new ResolverOverride[] { });
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>(new ResolverOverride[] { });
            IRep_Auto_Company_Worker worker = my_container.Resolve<Rep_Auto_Company_Worker>(new ResolverOverride[] { });
            IRep_Auto_User_Company_Theme theme = my_container.Resolve<Rep_Auto_User_Company_Theme>(new ResolverOverride[] { });
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[] { });
            IRep_Auto_Company_Info dealer = my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[] { });
            // Loaded from the same route id as in index; the theme, 400 and staff steps below
            // repeat index's logic.
            Auto_Company_Info dealer_model = dealer.Sele_entity(id);
            Auto_Sys_Config config_model = config.Sele_Config();
            Auto_User_Company_Theme theme_model = theme.Sele_Only_By_ID(dealer_model.Theme_ID);
            if (dealer_model.If_400)
            {
                dealer_model.Xiao_Shou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_1;
                dealer_model.Shou_Hou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_2;
            }
            ViewData["sitename"] = config_model.Site_Name;
            ViewData["Url"] = theme_model.Theme_Path;
            List<Auto_Company_Worker> worker_model = worker.Get_List_By_ID(id);
            string valuer_view = "";
            foreach (Auto_Company_Worker item in worker_model)
            {
                valuer_view += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer_view;

            Auto_Login login_model = login.Sele_by_ID(id);
            // Area of the company's login record.
            Auto_Area area_model_city = area.Get_Entity(login_model.Area_ID);
            //经营品牌
            string Brandname = "";
            // Concatenates the names of all listed brands, each followed by "|", e.g. Brand "12,7"
            // naming A and B gives "A|B|".
            if (dealer_model.Brand != null && dealer_model.Brand != "")
            {
                string[] String_brand = dealer_model.Brand.Split(Convert.ToChar(","));
                for (int i = 0; i < String_brand.Length; i++)
                {
                    if (String_brand[i] != "")
                    {
                        var brand_model = brand.Sele_Brand_byID(Convert.ToInt32(String_brand[i]));
                        Brandname += brand_model.Brand_Name + "|";
                    }
                }
            }
            // Title follows the pattern "【short name_公司简介】-site name".
            ViewData["companytitle"] = "【" + dealer_model.Company_Short_Name + "_公司简介】-" + config_model.Site_Name;
            ViewData["companykeywords"] = dealer_model.Company_Short_Name + "_公司简介";
            // The description embeds the sales phone, taken from the 400 number plus extension
            // when If_400 is set, otherwise from Xiao_Shou_Tel; at this point Xiao_Shou_Tel
            // already holds the 400 form anyway because of the earlier override.
            if (dealer_model.If_400)
            {
                ViewData["companydescription"] = dealer_model.Company_Short_Name + "," + config_model.Site_Name + "为您提供" + dealer_model.Company_Name + "介绍、公司动态,【销售电话：" + config_model.Site_400 + "转" + dealer_model.Tel_400_1 + "】是您了解" + dealer_model.Company_Short_Name + "首选网站";
            }
            else
            {
                ViewData["companydescription"] = dealer_model.Company_Short_Name + "," + config_model.Site_Name + "为您提供" + dealer_model.Company_Name + "介绍、公司动态,【销售电话：" + dealer_model.Xiao_Shou_Tel + "】是您了解" + dealer_model.Company_Short_Name + "首选网站";
            }
            // With If_Domain the about link is empty; otherwise it is the relative path
            // "../{id}/about", e.g. id 8 gives "../8/about".
            if (config_model.If_Domain)
            {
                ViewData["company_about"] = "";
            }
            else
            {
                ViewData["company_about"] = "../" + id + "/about";
            }
            ViewData["site_url"] = config_model.Site_Domain;
            // Same visit counting as index.
            dealer.Update_Dealer_Views(id);
            Dispose();
            return View(dealer_model);
        }

        /// <summary>
        /// Static company info view with no data.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult companyinfo()
        {
            return View();
        }

        /// <summary>
        /// News list page; page is "classId_pageIndex", e.g. "3_2" means class 3, page 2, and class
        /// 0 means all classes.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult news(int id, string page)
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            // Public helper repository used below to render the pager HTML.
            IRep_Auto_Public mypage = my_container.Resolve<Rep_Auto_Public>(new ResolverOverride[] { });
            IRep_Auto_News_Class news_class = my_container.Resolve<Rep_Auto_News_Class>(new ResolverOverride[] { });
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>(new ResolverOverride[] { });
            IRep_Auto_News news = my_container.Resolve<Rep_Auto_News>(new ResolverOverride[] { });
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[] { });
            IRep_Auto_Area area = my_container.Resolve<Rep_Auto_Area>(new ResolverOverride[] { });
            IRep_Auto_Company_Worker worker = my_container.Resolve<Rep_Auto_Company_Worker>(new ResolverOverride[] { });
            IRep_Auto_User_Company_Theme theme = my_container.Resolve<Rep_Auto_User_Company_Theme>(new ResolverOverride[] { });
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[] { });
            IRep_Auto_Company_Info dealer = my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[] { });
            // The company record is read first because its Theme_ID and SEO fields are needed
            // later.
            Auto_Company_Info dealer_model = dealer.Sele_entity(id);
            Auto_Sys_Config config_model = config.Sele_Config();

            Auto_User_Company_Theme theme_model = theme.Sele_Only_By_ID(dealer_model.Theme_ID);
            ViewData["sitename"] = config_model.Site_Name;
            ViewData["Url"] = theme_model.Theme_Path;
            List<Auto_Company_Worker> worker_model = worker.Get_List_By_ID(id);
            string valuer_view = "";
            foreach (Auto_Company_Worker item in worker_model)
            {
                valuer_view += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer_view;
            {
                // Side list of this company's news from a separate query (7 and 16 passed),
                // rendered with each item's stored Link as target.
                List<Auto_News_Company> users_news_company_model = news.Sele_Any_News_By_ID(id.ToString(), 7, 16);
                string cuxiao = "";
                foreach (Auto_News_Company item in users_news_company_model)
                {
                    // Short titles and unpadded month-day dates, as on the home page.
                    cuxiao = cuxiao + "<li><span>" + item.Auto_News.Create_Time.Month + "-" + item.Auto_News.Create_Time.Day + "</span><a href=" + item.Auto_News.Link + ">" + item.Auto_News.Item_Name_Duan + "</a></li>";
                }
                ViewData["cuxiao"] = cuxiao;
            }
            //类别
            string[] menus = page.Split(Convert.ToChar("_"));
            int pageindex = Convert.ToInt32(menus[1]);
            string news_class_ID = menus[0];
            // Kept as the raw string so the view and the tab loop can compare it textually.
            ViewData["news_class_ID"] = menus[0];//列表中判断c类别哪一个跳转到资讯中显示
            {
                int class_ID = Convert.ToInt32(menus[0]);
                // The class record is only read in the non-zero branch of the SEO text below, so
                // its value for class 0 does not affect the page.
                Auto_News_Class news_class_model = news_class.Sele_News_Class_By_ID(class_ID);
                ViewData["all_count"] = news.Get_Dealer_Count(id.ToString(), class_ID);
                // The repository renders the page of news items itself and receives the request
                // context to build its links.
                ViewData["news_list"] = news.Sele_Dealer_News_List(id.ToString(), class_ID, pageindex, Url.RequestContext);
                // The tab bar lists the child classes of class 14.
                List<Auto_News_Class> news_class_model_pid = news_class.Sele_Auto_News_Class_Pid(14);
                // "全部" (all) tab always comes first and links to class 0, page 1; every tab link
                // resets to page 1.
                string news_type = "<a href=\"../news/0_1\" id=\"a0\">全部</a>";
                if (news_class_ID == "0")
                {
                    news_type = "<a class=\"current\" href=\"../news/0_1\" id=\"a0\">全部</a>";//当class_id == 0改变全部为当前样式
                }
                for (int i = 0; i < news_class_model_pid.Count; i++)
                {
                    // Matches by string, so "3_1" marks class 3 as current but "03_1" would match
                    // no tab even though it parses to 3.
                    if (news_class_model_pid[i].News_Class_ID.ToString() == news_class_ID)
                    {
                        news_type = news_type + "<a class=\"current\" href=\"../news/" + news_class_model_pid[i].News_Class_ID + "_1\" id=\"a0\">" + news_class_model_pid[i].News_Class_Name + "</a>";
                    }
                    else
                    {
                        news_type = news_type + "<a href=\"../news/" + news_class_model_pid[i].News_Class_ID + "_1\" id=\"a0\">" + news_class_model_pid[i].News_Class_Name + "</a>";
                    }
                }
                ViewData["news_type"] = news_type;
                // Total number of news items in the selected class, passed to the view and to the
                // pager.
                int count = news.Get_Dealer_Count(id.ToString(), class_ID);
                ViewData["count"] = count;
                // Rounds count/10 up to whole pages; see the same computation in onlineqa for a
                // worked example.
                double pages = Convert.ToDouble(count) / 10;
                int pagess = Convert.ToInt32(pages);
                if (pages > pagess)
                {
                    pagess = pagess + 1;
                }
                // The pager is built from the action URL for this company, the class id string,
                // the total count, the current page index and 10 items per page.
                ViewData["page"] = mypage.mypage(Url.Action("news", "shangjia", new { id = id }), menus[0], count, Convert.ToInt32(menus[1]), 10);

                //所在地
                Auto_Login login_model = login.Sele_by_ID(id);
                Auto_Area area_model_city = area.Get_Entity(login_model.Area_ID);
                //经营品牌
                string Brandname = "";
                // Builds the "A|B|" list of brand names as on the about page.
                if (dealer_model.Brand != null && dealer_model.Brand != "")
                {
                    string[] String_brand = dealer_model.Brand.Split(Convert.ToChar(","));
                    for (int i = 0; i < String_brand.Length; i++)
                    {
                        if (String_brand[i] != "")
                        {
                            var brand_model = brand.Sele_Brand_byID(Convert.ToInt32(String_brand[i]));
                            Brandname = Brandname + brand_model.Brand_Name + "|";
                        }
                    }
                }
                // Class 0 gets generic "latest news" title, keywords and description built from
                // the short name.
                if (class_ID == 0)
                {
                    ViewData["companytitle"] = dealer_model.Company_Short_Name + "最新资讯-" + config_model.Site_Name;
                    ViewData["companykeywords"] = dealer_model.Company_Short_Name + "-最新资讯";
                    ViewData["companydescription"] = dealer_model.Company_Short_Name + "-最新资讯";
                }
                else
                {
                    // Specific classes put the class name into title and keywords, separated by
                    // "-".
                    ViewData["companytitle"] = dealer_model.Company_Name + "-" + news_class_model.News_Class_Name + "-" + config_model.Site_Name;
                    ViewData["companykeywords"] = dealer_model.Company_Name + "-" + news_class_model.News_Class_Name + "-" + config_model.Site_Name;
                    // This description reads Xiao_Shou_Tel before the 400 override just below, so
                    // in the else branch it uses the company's own sales phone.
                    if (dealer_model.If_400)
                    {
                        ViewData["companydescription"] = dealer_model.Company_Name + news_class_model.News_Class_Name + "，" + config_model.Site_Name + "提供" + news_class_model.News_Class_Name + "," + dealer_model.Company_Short_Name + news_class_model.News_Class_Name + "【销售电话：" + config_model.Site_400 + "转" + dealer_model.Tel_400_1 + "】是您了解" + dealer_model.Company_Name + "首选网站";
                    }
                    else
                    {
                        ViewData["companydescription"] = dealer_model.Company_Name + news_class_model.News_Class_Name + "，" + config_model.Site_Name + "提供" + news_class_model.News_Class_Name + "," + dealer_model.Company_Short_Name + news_class_model.News_Class_Name + "【销售电话：" + dealer_model.Xiao_Shou_Tel + "】是您了解" + dealer_model.Company_Name + "首选网站";
                    }
                }
                // The 400 override is applied after the SEO text here, so it affects only the
                // model handed to the view.
                if (dealer_model.If_400)
                {
                    dealer_model.Xiao_Shou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_1;
                    dealer_model.Shou_Hou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_2;
                }
            }
                // Both branches give "../about", so If_Domain does not change the link on this
                // page.
                if (config_model.If_Domain)
                {
                    ViewData["company_about"] = "../about";
                }
                else
                {
                    ViewData["company_about"] = "../about";
                }
                ViewData["site_url"] = config_model.Site_Domain;
                // Same visit counting as the other pages.
                dealer.Update_Dealer_Views(id);
                Dispose();
                return View(dealer_model);
        }
        /// <summary>
        /// Promotion view with no data.
        /// </summary>
        public ActionResult cuxiao()
        {
            return View();
        }

        /// <summary>
        /// Contact page: common setup plus contact-specific SEO text and the company e-mail.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult contact(int id)
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            IRep_Auto_Person person = my_container.Resolve<Rep_Auto_Person>(new ResolverOverride[] { });
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>(new ResolverOverride[] { });
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[] { });
            IRep_Auto_Area area = my_container.Resolve<Rep_Auto_Area>(new ResolverOverride[] { });
            IRep_Auto_Company_Worker worker = my_container.Resolve<Rep_Auto_Company_Worker>(new ResolverOverride[] { });
            IRep_Auto_User_Company_Theme theme = my_container.Resolve<Rep_Auto_User_Company_Theme>(new ResolverOverride[] { });
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[] { });
            IRep_Auto_Company_Info dealer = my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[] { });
            Auto_Company_Info dealer_model = dealer.Sele_entity(id);
            Auto_Sys_Config config_model = config.Sele_Config();

            // Theme lookup uses the company's Theme_ID as on the other pages.
            Auto_User_Company_Theme theme_model = theme.Sele_Only_By_ID(dealer_model.Theme_ID);
            ViewData["sitename"] = config_model.Site_Name;
            ViewData["Url"] = theme_model.Theme_Path;
            List<Auto_Company_Worker> worker_model = worker.Get_List_By_ID(id);
            string valuer_view = "";
            foreach (Auto_Company_Worker item in worker_model)
            {
                valuer_view += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer_view;

            // Title follows "【short name_联系方式】-site name".
            ViewData["companytitle"] = "【" + dealer_model.Company_Short_Name + "_联系方式】-" + config_model.Site_Name;
            ViewData["companykeywords"] = dealer_model.Company_Short_Name + "_联系方式";
            // Both branches build the same text; the description contains no phone number.
            if (dealer_model.If_400)
            {
                ViewData["companydescription"] = dealer_model.Company_Short_Name + "," + config_model.Site_Name + "为您提供" + dealer_model.Company_Name + "联系方式】是您了解" + dealer_model.Company_Short_Name + "首选网站";
            }
            else
            {
                ViewData["companydescription"] = dealer_model.Company_Short_Name + "," + config_model.Site_Name + "为您提供" + dealer_model.Company_Name + "联系方式】是您了解" + dealer_model.Company_Short_Name + "首选网站";
            }
            // 400 override for the phones shown in the view.
            if (dealer_model.If_400)
            {
                dealer_model.Xiao_Shou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_1;
                dealer_model.Shou_Hou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_2;
            }

            ViewData["site_url"] = config_model.Site_Domain;
            // E-mail comes from the person record looked up with the company id; if no record is
            // returned, reading Email throws NullReferenceException.
            ViewData["email"] = person.Sele_Person_By_ID(id).Email;
            dealer.Update_Dealer_Views(id);
            Dispose();
            return View(dealer_model);
        }

        /// <summary>
        /// Q&amp;A submission form: passes the company's brand list and the company id for the form
        /// to post with.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult OnlineQAsub(int id)
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[] { });
            // Company brands as produced by the brand repository, for the form's brand choice.
            ViewData["Pid"] = brand.Sele_Company_Brand(id);
            ViewData["company_ID"] = id;
            Dispose();
            return View();
        }

        /// <summary>
        /// News article page; here page is the news id, not a page number.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult shownews(int id, int page)
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            IRep_Auto_News_Main news_main = my_container.Resolve<Rep_Auto_News_Main>(new ResolverOverride[] { });
            IRep_Auto_Sys_Wei_Bo weibo = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>(new ResolverOverride[] { });
            IRep_Auto_Class newclass = my_container.Resolve<Rep_Auto_Class>(new ResolverOverride[] { });
            IRep_Auto_News news = my_container.Resolve<Rep_Auto_News>(new ResolverOverride[] { });
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>(new ResolverOverride[] { });
            IRep_Auto_News_Class news_class = my_container.Resolve<Rep_Auto_News_Class>(new ResolverOverride[] { });
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[] { });
            IRep_Auto_Area area = my_container.Resolve<Rep_Auto_Area>(new ResolverOverride[] { });
            IRep_Auto_Company_Worker worker = my_container.Resolve<Rep_Auto_Company_Worker>(new ResolverOverride[] { });
            IRep_Auto_User_Company_Theme theme = my_container.Resolve<Rep_Auto_User_Company_Theme>(new ResolverOverride[] { });
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[] { });
            IRep_Auto_Company_Info dealer = my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[] { });
            // Common setup as on the other pages, followed by city, brand and colour data for the
            // enquiry form shown with the article.
            Auto_Company_Info dealer_model = dealer.Sele_entity(id);
            Auto_Sys_Config config_model = config.Sele_Config();

            Auto_User_Company_Theme theme_model = theme.Sele_Only_By_ID(dealer_model.Theme_ID);
            ViewData["sitename"] = config_model.Site_Name;
            ViewData["Url"] = theme_model.Theme_Path;
            List<Auto_Company_Worker> worker_model = worker.Get_List_By_ID(id);
            string valuer_view = "";
            foreach (Auto_Company_Worker item in worker_model)
            {
                valuer_view += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer_view;
            // The city name comes from the site configuration's area, not from the company, and is
            // used to fetch the area list for the form.
            string Cityname = area.Sele_city_ID(config_model.Area_ID);
            ViewData["Pid"] = brand.Sele_Company_Brand(id);
            ViewData["city"] = area.Sele_Area_List(Cityname);
            ViewData["company_ID"] = id;
            // Colour options from class group 24 with the prompt "请选择颜色" as the first entry.
            ViewData["color"] = newclass.Sele_Entity_list(24, false, "请选择颜色", "");
            {
                // The login record's area gives the city name used in the SEO text.
                Auto_Login login_model = login.Sele_by_ID(id);
                //所在地
                Auto_Area area_model_city = area.Get_Entity(login_model.Area_ID);
                //经营品牌
                string Brandname = "";
                // Brand names joined with "|" as on the about page; here they are used in the text
                // below.
                if (dealer_model.Brand != null && dealer_model.Brand != "")
                {
                    string[] String_brand = dealer_model.Brand.Split(Convert.ToChar(","));
                    for (int i = 0; i < String_brand.Length; i++)
                    {
                        if (String_brand[i] != "")
                        {
                            var brand_model = brand.Sele_Brand_byID(Convert.ToInt32(String_brand[i]));
                            Brandname = Brandname + brand_model.Brand_Name + "|";
                        }
                    }
                }
                // E.g. city "C", brands A and B: title "【CA|B|询价】" followed by short name, "-" and
                // site name.
                ViewData["companytitle"] = "【" + area_model_city.Name + Brandname + "询价】" + dealer_model.Company_Short_Name + "-" + config_model.Site_Name;
                ViewData["companykeywords"] = area_model_city.Name + Brandname + "询价";
                // Description repeats city, brands and the sales phone, using the 400 number plus
                // extension when If_400 is set.
                if (dealer_model.If_400)
                {
                    ViewData["companydescription"] = area_model_city.Name + Brandname + "询价," + config_model.Site_Name + "提供" + Brandname + "询价服务," + dealer_model.Company_Short_Name + Brandname + "询价【销售电话：" + config_model.Site_400 + "转" + dealer_model.Tel_400_1 + "】是您了解" + Brandname + "询价首选网站";
                }
                else
                {
                    ViewData["companydescription"] = area_model_city.Name + Brandname + "询价," + config_model.Site_Name + "提供" + Brandname + "询价服务," + dealer_model.Company_Short_Name + Brandname + "询价【销售电话：" + dealer_model.Xiao_Shou_Tel + "】是您了解" + Brandname + "询价首选网站";
                }
                // The override follows the SEO text and only changes what the view model shows.
                if (dealer_model.If_400)
                {
                    dealer_model.Xiao_Shou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_1;
                    dealer_model.Shou_Hou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_2;
                }
                // Both branches give "../{id}/about".
                if (config_model.If_Domain)
                {
                    ViewData["company_about"] = "../" + id + "/about";
                }
                else
                {
                    ViewData["company_about"] = "../" + id + "/about";
                }
                ViewData["site_url"] = config_model.Site_Domain;
                dealer.Update_Dealer_Views(id);//更新经销商的浏览量
                // Article counter raised before the article is read, so the read comes after the
                // increment.
                news.Update_News_Views(Convert.ToInt32(page));

                // The article's long title, view count and creation time are exposed to the view.
                Auto_News news_model = news.Sele_entity_by_ID(page);
                ViewData["news_title"] = news_model.Item_Name_Chang;
                ViewData["views"] = news_model.Views;
                ViewData["createtime"] = news_model.Create_Time;
                int pageid = Convert.ToInt32(page);
                // The article body HTML comes from the news-main repository by the same id and is
                // passed to the view as-is.
                string html = news_main.Get_Str(pageid);
                ViewData["html"] = html;
                //相关资讯
                Auto_News_Class class_model = news_class.Sele_News_Class_By_ID(news_model.News_Class_ID);
                ViewData["new_class"] = class_model.News_Class_Name;
                // Up to the count of 6 requested, other news of this company in the same class.
                List<Auto_News_Company> news_model1 = news.Sele_News_By_User_ID(id, 6, class_model.News_Class_ID);
                string list_news = "";

                foreach (var item in news_model1)
                {
                    // Theme 4 links related items to the "dealer" controller, every other theme to
                    // "vip"; both use the shownews action with the same id and page values.
                    if (dealer_model.Theme_ID == 4)
                    {
                        list_news = list_news + "<dd><a href=\"" + Url.Action("shownews", "dealer", new { id = id, page = item.News_ID }) + "\">" + item.Auto_News.Item_Name_Duan + "</a><span>" + item.Auto_News.Create_Time.Month + "-" + item.Auto_News.Create_Time.Day + "</span></dd>";
                    }
                    else
                    {
                        list_news = list_news + "<dd><a href=\"" + Url.Action("shownews", "vip", new { id = id, page = item.News_ID }) + "\">" + item.Auto_News.Item_Name_Duan + "</a><span>" + item.Auto_News.Create_Time.Month + "-" + item.Auto_News.Create_Time.Day + "</span></dd>";
                    }
                }
                ViewData["list_news"] = list_news;
                // Site-wide comment and share settings from the single configuration row returned
                // by Sele.
                Auto_Sys_Wei_Bo wibo_model = weibo.Sele();
                ViewData["dicuss"] = wibo_model.Disuss;
                ViewData["share"] = wibo_model.share;
                Dispose();
                return View(dealer_model);
            }
        }

        /// <summary>
        /// Map page: company coordinates, name and logo path for the view.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult maps(int id)
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info dealer = my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[] { });
            Auto_Company_Info dealer_model = dealer.Sele_entity(id);
            ViewData["x"] = dealer_model.Map_x;
            ViewData["y"] = dealer_model.Map_y;
            ViewData["company_name"] = dealer_model.Company_Name;
            // Url.Content resolves "~/" against the application root, e.g. "upload/a.jpg" becomes
            // "/upload/a.jpg" for an app at the site root.
            ViewData["pic_path"] = Url.Content("~/" + dealer_model.User_Pic_Path);
            Dispose();
            return View(dealer_model);
        }

        /// <summary>
        /// Q&amp;A list for a company with 10 messages per page and a hand-built pager; page is
        /// 1-based.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult onlineqa(int id, int page)
        {
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[] { });
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>(new ResolverOverride[] { });
            IRep_Auto_Area area = my_container.Resolve<Rep_Auto_Area>(new ResolverOverride[] { });
            IRep_Auto_Company_Message dealer_mse = my_container.Resolve<Rep_Auto_Company_Message>(new ResolverOverride[] { });
            IRep_Auto_Company_Worker worker = my_container.Resolve<Rep_Auto_Company_Worker>(new ResolverOverride[] { });
            IRep_Auto_User_Company_Theme theme = my_container.Resolve<Rep_Auto_User_Company_Theme>(new ResolverOverride[] { });
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[] { });
            IRep_Auto_Company_Info dealer = my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[] { });
            Auto_Company_Info dealer_model = dealer.Sele_entity(id);
            Auto_Sys_Config config_model = config.Sele_Config();

            // Relative link to the Q&A form of this company, two levels up from the list URL.
            ViewData["Url1"] = "../../" + id + "/OnlineQAsub";
            Auto_User_Company_Theme theme_model = theme.Sele_Only_By_ID(dealer_model.Theme_ID);
            ViewData["sitename"] = config_model.Site_Name;
            ViewData["Url"] = theme_model.Theme_Path;
            List<Auto_Company_Worker> worker_model = worker.Get_List_By_ID(id);
            string valuer_view = "";
            foreach (Auto_Company_Worker item in worker_model)
            {
                valuer_view += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer_view;
            {
                // The message repository returns the requested page; Get_Pages gives the total
                // message count used for the page total.
                List<Auto_Company_Message> company_message = dealer_mse.Dealer_Message(id, page);
                int All_Acount = dealer_mse.Get_Pages(id);
                // Rounds up: 25 messages give 2.5, Convert.ToInt32 rounds half to even to 2, and
                // 2.5 > 2 adds one for 3 pages; 26 gives 2.6, rounded to 3, no correction; 20
                // gives exactly 2.
                double all_acounts = Convert.ToDouble(All_Acount) / 10;
                int all_acountss = Convert.ToInt32(all_acounts);
                if (all_acounts > all_acountss)
                {
                    all_acountss = all_acountss + 1;
                }
                string message = "";
                for (int i = 0; i < company_message.Count; i++)
                {
                    // Each message is one <li>; title is HTML-encoded and the reply block is added
                    // only when If_Ok is true.
                    message = message + "<li><p>" + HttpUtility.HtmlEncode(company_message[i].Title) + "</p><div class=\"from\"><span>" + config_model.Site_Name + "网友  提问于</span><q>" + company_message[i].Create_Time + "</q></div>";
                    if (company_message[i].If_Ok == true)//有回复
                    {
                        message += " <div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(company_message[i].Reply) + "</div></div>";
                    }
                    // Closes the list item whether or not a reply was added.
                    message += "</li>";
                }
                //分页标签
                string page_all = "";
                // On page 1 the first and previous entries are plain disabled items; otherwise
                // they link to page 1 and page-1.
                if (page == 1)//首页标签
                {
                    page_all = "<div id=\"pager\"><ul class=\"pages\">" +
                                      "<li class=\"pgEmpty\">首页</li><li class=\"pgEmpty\">上一页</li>";
                }
                else
                {
                    page_all = "<div id=\"pager\"><ul class=\"pages\">" +
                              "<a href=\"../../" + id + "/onlineqa/1\"><li>首页</li></a>" +
                              "<a href=\"../../" + id + "/onlineqa/" + (page - 1) + "\"><li>上一页</li></a>";
                }
                string num = "";
                // Collects up to three earlier pages, each prepended so they come out in ascending
                // order. When page-j reaches 0 the current page is appended, so pages 1 to 3 show
                // the current number here: page 2 gives "1 2".
                for (int j = 1; j <= 3; j++)
                {
                    if ((page - j) > 0)
                    {
                        num = "<a href=\"../../" + id + "/onlineqa/" + (page - j) + "\"><li>" + (page - j) + "</li></a>" + num;
                    }
                    else if ((page - j) == 0)
                    {
                        num = num + "<a href=\"../../" + id + "/onlineqa/" + page + "\"><li class=\"pgCurrent\">" + page + "</li></a>";
                    }
                }
                page_all = page_all + num;
                // From page 4 on the loop above never reaches 0, so the current page is added here
                // instead: page 5 gives "2 3 4 5". Either way the current page appears once.
                if (page > 3)
                {
                    page_all = page_all + "<a href=\"../../" + id + "/onlineqa/" + page + "\"><li class=\"pgCurrent\">" + page + "</li></a>";
                }
                // Up to two following pages, stopping once page+k would pass the total: page 5 of
                // 6 adds only 6; page 5 of 8 adds 6 and 7.
                for (int k = 1; k <= 2; k++)
                {
                    if ((all_acountss - page - k) < 0)
                    {
                        break;
                    }
                    page_all = page_all + "<a href=\"../../" + id + "/onlineqa/" + (page + k) + "\"><li>" + (page + k) + "</li></a>";
                }
                // With no messages, or on the last page, next and last are disabled; otherwise
                // next links to page+1 and last to the total page count.
                if (all_acountss == 0)
                {
                    page_all = page_all + "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>";
                }
                else if ((page - all_acountss) == 0)
                {
                    page_all = page_all + "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>";
                }
                else
                {
                    page_all = page_all + "<a href=\"../../" + id + "/onlineqa/" + (page + 1) + " \"><li>下一页</li></a>" +
                                "<a href=\"../../" + id + "/onlineqa/" + all_acountss + "\"><li>末页</li></a></ul></div>";
                }
                ViewData["page"] = page_all;
                ViewData["message"] = message;
                {
                    // Login area provides the city name for the keywords.
                    Auto_Login login_model = login.Sele_by_ID(id);
                    Auto_Area area_model_city = area.Get_Entity(login_model.Area_ID);
                    ViewData["companytitle"] = "【" + dealer_model.Company_Short_Name + "问答_专家解析-" + config_model.Site_Name;
                    ViewData["companykeywords"] = area_model_city.Name + "购车问答_专家解析";
                    // Description embeds the 400 number plus extension when If_400 is set,
                    // otherwise the company's own sales phone.
                    if (dealer_model.If_400)
                    {
                        ViewData["companydescription"] = config_model.Site_Name + "提供" + dealer_model.Company_Short_Name + "问答_专家解析【销售电话：" + config_model.Site_400 + "转" + dealer_model.Tel_400_1 + "】是您了解" + dealer_model.Company_Name + "解析首选网站";
                    }
                    else
                    {
                        ViewData["companydescription"] = config_model.Site_Name + "提供" + dealer_model.Company_Short_Name + "问答_专家解析【销售电话：" + dealer_model.Xiao_Shou_Tel + "】是您了解" + dealer_model.Company_Name + "首选网站";
                    }
                    // Phone override for the model passed to the view, applied after the SEO text.
                    if (dealer_model.If_400)
                    {
                        dealer_model.Xiao_Shou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_1;
                        dealer_model.Shou_Hou_Tel = config_model.Site_400 + "转" + dealer_model.Tel_400_2;
                    }
                    // Both branches give "../about".
                    if (config_model.If_Domain)
                    {
                        ViewData["company_about"] = "../about";
                    }
                    else
                    {
                        ViewData["company_about"] = "../about";
                    }
                    ViewData["site_url"] = config_model.Site_Domain;
                    // Visit counting as on the other pages, then the view receives the company
                    // record.
                    dealer.Update_Dealer_Views(id);//更新经销商的浏览量
                    Dispose();
                    return View(dealer_model);
                }
            }

        }

    }
}
