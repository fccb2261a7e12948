/*
 * Serves the public pages of a single dealer's site: home, news list and article, inquiry and
 * test-drive forms, map, Q&A, contact, about, jobs and a car-series page. Each action resolves its
 * repositories from the controller's Unity container and loads the dealer row, site config, banner
 * pictures and theme by the dealer id. It then fills ViewData with SEO strings and HTML fragments
 * built by string concatenation and returns the dealer row as the view model. Form actions also
 * put a random code from CreatePass into both ViewData and Session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using DoMain.Models;
using System.Text;
using System.Web.Routing;
using IException;
using Newtonsoft.Json;
using System.Security.Cryptography;
namespace SeldaNor.Controllers
{
    /// <summary>
    /// Every action below reads repositories resolved from my_container. The [Error] filter also
    /// covers the parse, index and dereference exceptions that these actions can raise on bad ids
    /// or missing rows, as noted at each step.
    /// </summary>
    [Error]//应用异常处理过滤器
    public class vipController : Controller
    {
        /// <summary>
        /// Renders one article for dealer id, where page is the news id as text. The page also
        /// carries the banner, the news class menu, up to six related items of the same class and
        /// the comment/share switches. Under the Cache30min profile a cached response is served
        /// without running this body, so the dealer and news view counters only rise when the page
        /// is actually built.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult shownews(int id, string page)
        {

            // These registrations map interfaces to repositories, but each Resolve below names a
            // concrete Rep_ class, which Unity can construct without any mapping. The mappings
            // only affect resolution through an interface.
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info rep_company = my_container.Resolve<Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
            my_container.RegisterType<IRep_Tools, Rep_Tools>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            IRep_Auto_News_Main rep_newsmain = my_container.Resolve<Rep_Auto_News_Main>();
            IRep_Tools reps = my_container.Resolve<Rep_Tools>();
            IRep_Auto_Sys_Wei_Bo reps1111 = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
            IRep_Auto_News_Class repc = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_News rep_news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme rep_theme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            // Config, picture row and dealer row are all looked up directly. The theme depends on
            // Theme_ID from the dealer row, so the dealer must be loaded before the theme.
            Auto_Sys_Config config = repsys.Sele_Config();
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            Auto_Company_Info dealer_info = rep_company.Sele_entity(id);
            Auto_User_Company_Theme theme = rep_theme.Sele_Only_By_ID(dealer_info.Theme_ID);
            // A non-empty Pic_Xun_Jia wins. Replacing "~" with "../../.." turns an app-relative
            // path such as "~/Upload/a.jpg" into "../../../Upload/a.jpg", which resolves relative
            // to the current page URL.
            if (pic.Pic_Xun_Jia != null && pic.Pic_Xun_Jia != "")
            {
                ViewData["banner"] = pic.Pic_Xun_Jia.Replace("~", "../../..");
            }
            else
            {
                // The fallback banner sits in an images folder beside the theme's css folder. For
                // Theme_Path "~/T/red/css/main.css" the text before "css" is "~/T/red/", giving
                // "~/T/red/images/defaut_banner.jpg". Theme_Path must contain "css": if IndexOf
                // returns -1, Substring throws ArgumentOutOfRangeException.
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../../..");
            }
            // Both counters are bumped before the article is read. Convert.ToInt32 turns a null
            // page into 0 and throws FormatException for non-numeric text, and this parse is
            // repeated wherever page is used below.
            rep_company.Update_Dealer_Views(id);
            rep_news.Update_News_Views(Convert.ToInt32(page));

            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            string brand_pic = rep_company.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;
            ////车系主题
            ViewData["Url"] = theme.Theme_Path;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            // The login row for the same id supplies Area_ID, and that selects the area entity
            // used by the SEO text in other actions.
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);

            string brand = "";
            // The Brand list is expanded only when its first comma comes after index 0. For
            // example, "12,15," splits into "12", "15" and "", and the empty piece is skipped,
            // giving "Name12|Name15|". A single id with no comma leaves brand empty. Each piece
            // must parse as an int, and its brand row must exist because Brand_Name is read
            // without a check.
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand += cb.Brand_Name + "|";
                    }
                }
            }
            //SEO
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;
            //新闻分类
            List<Auto_News_Class> news_class = repc.Sele_Auto_News_Class_Pid(14);
            string string_class = "";
            foreach (Auto_News_Class news in news_class)
            {
                string_class += "<li><a href=/vip/" + id + "/news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>";

            }
            ViewData["news_class"] = string_class;
            //如果为400开头店
            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            //附加表中的新闻
            Auto_News news_content = rep_news.Sele_entity_by_ID(Convert.ToInt32(page));
            ViewData["news_title"] = news_content.Item_Name_Chang;
            ViewData["views"] = news_content.Views;
            ViewData["createtime"] = news_content.Create_Time;
            string strencode = rep_newsmain.Get_Str(Convert.ToInt32(page));
            ViewData["html1"] = reps.StripHT(strencode);
            ViewData["html"] = strencode;

            //查询栏目名称
            Auto_News_Class newclass = rep_newsclass.Sele_News_Class_By_ID(news_content.News_Class_ID);
            ViewData["new_class"] = newclass.News_Class_Name;
            //查询同类新闻
            List<Auto_News_Company> lisnews = rep_news.Sele_News_By_User_ID(id, 6, newclass.News_Class_ID);
            string strnews = "";
            foreach (Auto_News_Company news2 in lisnews)
            {
                // Link form depends on two dealer flags. If_Open builds absolute links under
                // Erji_Dns, otherwise Url.Action builds routed links. Theme_ID 4 points at the
                // dealer controller and any other theme at vip. Each date shows as month-day
                // without padding, so 7 March becomes "3-7".
                if (dealer_info.If_Open)
                {
                    if (dealer_info.Theme_ID == 4)
                    {
                        strnews += "<dd><a  target=\"_blank\" href=\"" + dealer_info.Erji_Dns + "/dealer/" + id + "/shownews/" + news2.News_ID + "\">" + news2.Auto_News.Item_Name_Duan + "</a><span>" + news2.Auto_News.Create_Time.Month + "-" + news2.Auto_News.Create_Time.Day + "</span></dd>";
                    }
                    else
                    {
                        strnews += "<dd><a  target=\"_blank\" href=\"" + dealer_info.Erji_Dns + "/vip/" + id + "/shownews/" + news2.News_ID + "\">" + news2.Auto_News.Item_Name_Duan + "</a><span>" + news2.Auto_News.Create_Time.Month + "-" + news2.Auto_News.Create_Time.Day + "</span></dd>";
                    }
                }
                else
                {
                    if (dealer_info.Theme_ID == 4)
                    {
                        strnews += "<dd><a  target=\"_blank\" href=\"" + Url.Action("shownews", "dealer", new { id = id, page = news2.News_ID }) + "\">" + news2.Auto_News.Item_Name_Duan + "</a><span>" + news2.Auto_News.Create_Time.Month + "-" + news2.Auto_News.Create_Time.Day + "</span></dd>";
                    }
                    else
                    {
                        strnews += "<dd><a target=\"_blank\" href=\"" + Url.Action("shownews", "vip", new { id = id, page = news2.News_ID }) + "\">" + news2.Auto_News.Item_Name_Duan + "</a><span>" + news2.Auto_News.Create_Time.Month + "-" + news2.Auto_News.Create_Time.Day + "</span></dd>";
                    }

                }

            }
            ViewData["list_news"] = strnews;
            // Sele returns a single settings row, and its Disuss and share values switch comments
            // and sharing in the view.
            Auto_Sys_Wei_Bo auditconfig = reps1111.Sele();
            ViewData["dicuss"] = auditconfig.Disuss;
            ViewData["share"] = auditconfig.share;
            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// Home page for dealer id, which arrives as a string and is parsed with Convert.ToInt32
        /// wherever an int is needed. Dealers whose Theme_ID is 4 are redirected to the dealer
        /// controller's index with the same id. Every other dealer gets the slideshow, latest news,
        /// activities, brand-based SEO text and the news links of the vip view.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult Index(string id)
        {

            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_News rep_news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();

            // Convert.ToInt32 returns 0 for a null id and throws FormatException for non-numeric
            // text. If Sele_entity returns null, reading Theme_ID on the next check throws.
            Auto_Company_Info dealer_info = repdealer.Sele_entity(Convert.ToInt32(id));

            //判断是否为vip用户
            Auto_Sys_Config config = repsys.Sele_Config();
            if (dealer_info.Theme_ID != 4)
            {
                ViewData["id"] = id;
                //幻灯片
                List<Auto_News_Company> newsdong = rep_news.Get_News(5, id, false);
                string star_str1 =
                    "<li><a href=" + dealer_info.Pic_Url1 + " target=\"_blank\"><img src=" + dealer_info.Pic_Url1_Path + " /></a></li>"
                    + "<li><a href=" + dealer_info.Pic_Url2 + " target=\"_blank\"><img src=" + dealer_info.Pic_Url2_Path + " /></a></li>"
                    + "<li><a href=" + dealer_info.Pic_Url3 + " target=\"_blank\"><img src=" + dealer_info.Pic_Url3_Path + " /></a></li>"
                    + "<li><a href=" + dealer_info.Pic_Url4 + " target=\"_blank\"><img src=" + dealer_info.Pic_Url4_Path + " /></a></li>";
                ViewData["Img"] = star_str1;
                //钜惠
                string star_str = "";
                // Same host test as in shownews, but here it also chooses the link style. A true
                // value writes relative ../vip/{id}/shownews/{newsId} links, and false uses
                // Url.Action with the id and news id.
                Uri uri = new Uri(Request.Url.ToString());
                string[] vip_url = uri.Host.Split('.');
                bool if_vip = false;
                if (vip_url[0] != "vip")
                {
                    if_vip = true;
                }

                foreach (Auto_News_Company news in newsdong)
                {
                    if (if_vip)
                    {
                        // ToShortDateString follows the current thread culture, so the date format
                        // shown depends on the server's culture settings.
                        star_str += "<li><span>" + news.Auto_News.Create_Time.ToShortDateString() + "</span><a  target=\"_blank\" href=\"../vip/" + id + "/shownews/" + news.News_ID + "\">" + news.Auto_News.Item_Name_Chang + "</a></li>";
                    }
                    else
                    {
                        star_str += "<li><span>" + news.Auto_News.Create_Time.ToShortDateString() + "</span><a  target=\"_blank\" href=\"" + Url.Action("shownews", "vip", new { id = id, page = news.News_ID }) + "\">" + news.Auto_News.Item_Name_Chang + "</a></li>";
                    }
                }
                ViewData["news"] = star_str;
                //活动
                string huodong = "";

                // Six activity items come from Get_News_No_Admin with true, and each one shows a
                // picture. An empty Pic_Path is swapped for /Common/images/nopic.gif, while a null
                // Pic_Path is passed through unchanged.
                List<Auto_News_Company> hdneews = rep_news.Get_News_No_Admin(6, id, true);
                foreach (Auto_News_Company news in hdneews)
                {
                    string pic_path1 = news.Auto_News.Pic_Path;
                    if (news.Auto_News.Pic_Path == "")
                    {
                        pic_path1 = "/Common/images/nopic.gif";
                    }
                    if (if_vip)
                    {
                        // On the if_vip path, the image link is relative to the parent folder
                        // (../vip/...) and the heading link is rooted (/vip/...). Both reach the
                        // same shownews address only when the page sits one level below the site
                        // root.
                        huodong += "<li><div class=\"imgbox\"><a target=\"_blank\" href=\"../vip/" + id + "/shownews/" + news.News_ID + "\" target=\"_blank\" ><img src=" + pic_path1 + " /></a></div><h3><a target=\"_blank\" href=\"/vip/" + id + "/shownews/" + news.News_ID + "\">" + news.Auto_News.Item_Name_Duan + "</a></h3>";
                    }
                    else
                    {
                        huodong += "<li><div class=\"imgbox\"><a target=\"_blank\" href=\"" + Url.Action("shownews", "vip", new { id = id, page = news.News_ID }) + "\" target=\"_blank\" ><img src=" + pic_path1 + " /></a></div><h3><a target=\"_blank\" href=\"" + Url.Action("shownews", "vip", new { id = id, page = news.News_ID }) + "\">" + news.Auto_News.Item_Name_Duan + "</a></h3>";
                    }

                }
                // brand_pic takes the id as an int and the same host flag, exactly as in the other
                // actions.
                string brand_pic = repdealer.Sele_Company_Vip_Brand(Convert.ToInt32(id), if_vip);
                ViewData["brand_pic"] = brand_pic;
                ViewData["huodong"] = huodong;
                //车系主题
                Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
                ViewData["Url"] = theme.Theme_Path;
                //配置seo
                ViewData["sitename"] = config.Site_Name;
                Auto_Login login = replog.Sele_by_ID(Convert.ToInt32(id));
                Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
                string brand = "";
                string brand1 = "";
                // This parse differs from the other actions: it needs no comma and tolerates
                // unknown ids. brand collects each found brand name, and brand1 collects the name
                // of that brand's parent (Pid). With Brand "12,15", where 12's parent is A and
                // 15's is B, brand becomes "N12|N15|" and brand1 "A|B|". An id with no row adds
                // nothing to either string.
                if (dealer_info.Brand != null)
                {
                    string[] brands = dealer_info.Brand.Split(',');
                    for (int j = 0; j < brands.Length; j++)
                    {
                        if (brands[j] != "")
                        {
                            Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                            if (cb != null)
                            {
                                brand += cb.Brand_Name + "|";
                            }
                            else
                            {
                                brand = brand ?? "";
                            }

                            // The parent lookup runs only when the brand itself was found, so cb1
                            // is null both for a missing brand and for a missing parent.
                            Auto_Car_Brand cb1 = cb != null ? repbrand.Sele_Brand_byID(cb.Pid) : null;
                            if (cb1 != null)
                            {
                                brand1 += cb1.Brand_Name + "|";
                            }
                            else
                            {
                                brand1 = brand1 ?? "";
                            }
                        }
                    }
                }
                // 配置title,Keyword,Desceiption：
                //网站首页标题
                if (dealer_info.Title != "" && dealer_info.Title != null)
                {
                    ViewData["companytitle"] = dealer_info.Title;
                }
                else
                {
                    // Example: short name S, parent brand A, area P, company C and site N give
                    // "SA4S店_PA授权经销商_C_N". pro_in must be non-null here, because its Name is read.
                    ViewData["companytitle"] = dealer_info.Company_Short_Name + brand1.Split('|')[0].ToString() + "4S店_" + pro_in.Name + brand1.Split('|')[0] + "授权经销商_" + dealer_info.Company_Name + "_" + config.Site_Name;
                }
                //网站首页Keyword
                if (dealer_info.META_Keywords != "" && dealer_info.META_Keywords != null)
                {
                    ViewData["companykeywords"] = dealer_info.META_Keywords;
                }
                else
                {
                    ViewData["companykeywords"] = dealer_info.Company_Short_Name + "," + pro_in.Name + brand1.Split('|')[0] + "授权4S经销商," + dealer_info.Company_Name;
                }
                //网站首页description
                if (dealer_info.META_Description != "" && dealer_info.META_Description != null)
                {
                    ViewData["companydescription"] = dealer_info.META_Description;
                }
                else
                {
                    // The description embeds the whole brand string, including its trailing "|"
                    // separators. For example, brand "N12|N15|" yields "...公司主营N12|N15|等全系列车款".
                    ViewData["companydescription"] = dealer_info.Company_Name + "是" + brand1.Split('|')[0].ToString() + "授权4S经销商,公司主营" + brand + "等全系列车款";
                }

                //如果为400开通店
                if (dealer_info.If_400)
                {
                    // This rewrite happens after the SEO strings are built, so none of them
                    // include the 400 form of the phone.
                    dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
                }
                //SEO
                ViewData["sitename"] = config.Site_Name;
                ViewData["sitedomain"] = config.Site_Domain;
                //新闻分类
                List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
                string string_class = "";
                foreach (Auto_News_Class news in news_class)
                {
                    // Here the href is just "{id}/news/{class}_1" with no leading slash or dots,
                    // so it resolves relative to the current page's folder.
                    string_class += "<li><a href=" + id + "/news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>";

                }

                ViewData["news_class"] = string_class;

                repdealer.Update_Dealer_Views(Convert.ToInt32(id));

                // The link points to page 1 of news class 15. The /vip segment is dropped only
                // when domain mode is on and the dealer is not If_Open, giving "../8/news/15_1"
                // for dealer 8. Both other cases give "../vip/8/news/15_1".
                if (config.If_Domain)
                {
                    if (dealer_info.If_Open)
                    {
                        ViewData["news_url"] = "../vip/" + id + "/news/" + 15 + "_1";
                    }
                    else
                    {
                        ViewData["news_url"] = "../" + id + "/news/" + 15 + "_1";
                    }
                }
                else
                {
                    ViewData["news_url"] = "../vip/" + id + "/news/" + 15 + "_1";

                }
                return View(dealer_info);
            }
            else
            {
                // The redirect passes the id string unchanged, and none of the view data prepared
                // above reaches the dealer controller.
                return RedirectToAction("index", "dealer", new { id = id });
            }
        }
        /// <summary>
        /// Price-inquiry form for dealer id. It generates an 8-character code and fills the
        /// dropdown sources: the dealer's test-drive brands, the areas of the site's configured
        /// city, and colour list 24 with a placeholder first item. It then adds the inquiry banner
        /// and SEO text built around 询价. Unlike the read-only pages, it carries no OutputCache
        /// attribute.
        /// </summary>
        public ActionResult inquery(int id)
        {
            // The same code string goes to ViewData for rendering and to Session["CreatePass"],
            // where it outlives the request. Each call to inquery, inquerys, drive, drives or
            // OnlineQAsub overwrites the session value.
            ViewData["CreatePass"] = CreatePass(8);
            //创建验证码
            Session["CreatePass"] = ViewData["CreatePass"];
            my_container.RegisterType<IRep_Auto_User_Company_Theme, IRep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Class repclass = my_container.Resolve<Rep_Auto_Class>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            Auto_Sys_Config config = repsys.Sele_Config();
            // The city list comes from the site config's Area_ID, mapped to a city id string. The
            // dealer's own area plays no part in it.
            string city_id = repproin.Sele_city_ID(config.Area_ID);
            ViewData["Pid"] = repbrand.Sele_driver_Brand(id);
            ViewData["city"] = repproin.Sele_Area_List(city_id);
            ViewData["color"] = repclass.Sele_Entity_list(24, false, "请选择颜色", "");
            ViewData["company_ID"] = id;
            // The inquiry page uses its own banner, Pic_Xun_Jia, with the same "~" replacement and
            // theme fallback as shownews.
            if (pic.Pic_Xun_Jia != null && pic.Pic_Xun_Jia != "")
            {
                ViewData["banner"] = pic.Pic_Xun_Jia.Replace("~", "../../..");
            }
            else
            {
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../../..");
            }
            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            string brand_pic = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;
            //车系主题
            ViewData["Url"] = theme.Theme_Path;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
            string brand = "";
            // Same comma rule as in shownews: brand is filled only when Brand has a comma after
            // its first character.
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand += cb.Brand_Name + "|";
                    }
                }
            }
            //SEO
            ViewData["companytitle"] = "【" + pro_in.Name + brand + "询价】" + dealer_info.Company_Short_Name + "-" + config.Site_Name;
            ViewData["companykeywords"] = pro_in.Name + brand + "询价";
            if (dealer_info.If_400)
            {
                ViewData["companydescription"] = pro_in.Name + brand + "询价," + config.Site_Name + "提供" + brand + "询价服务," + dealer_info.Company_Short_Name + brand + "询价【销售电话：" + config.Site_400 + "转" + dealer_info.Tel_400_1 + "】是您了解" + brand + "询价首选网站";
            }
            else
            {
                ViewData["companydescription"] = pro_in.Name + brand + "询价," + config.Site_Name + "提供" + brand + "询价服务," + dealer_info.Company_Short_Name + brand + "询价【销售电话：" + dealer_info.Xiao_Shou_Tel + "】是您了解" + brand + "询价首选网站";
            }
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;
            //新闻分类
            List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            string string_class = "";
            foreach (Auto_News_Class news in news_class)
            {
                // The class links are "../{id}/news/{class}_1", one folder up from the current
                // page and then into this dealer's news.
                string_class += "<li><a href=../" + id + "/news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>";

            }
            ViewData["news_class"] = string_class;

            //如果为400开通店
            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            repdealer.Update_Dealer_Views(Convert.ToInt32(id));
            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// Inquiry form preselected for one car, where page is the car id as text: null gives 0 and
        /// non-numeric text throws. It differs from inquery in the preselected brand list, the
        /// extra car_ID entry and news class links of the form "../news/{class}_1".
        /// </summary>
        public ActionResult inquerys(int id, string page)
        {
            ViewData["CreatePass"] = CreatePass(8);
            //创建验证码
            Session["CreatePass"] = ViewData["CreatePass"];
            my_container.RegisterType<IRep_Auto_User_Company_Theme, IRep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Class repclass = my_container.Resolve<Rep_Auto_Class>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            Auto_Sys_Config config = repsys.Sele_Config();
            string city_id = repproin.Sele_city_ID(config.Area_ID);
            // Sele_driver_Brand_selected receives both the dealer id and the car id. The car id is
            // also passed to Sele_Car_Forth_Make, and its result is exposed to the view as car_ID.
            ViewData["Pid"] = repbrand.Sele_driver_Brand_selected(id, Convert.ToInt32(page));
            ViewData["car_ID"] = repbrand.Sele_Car_Forth_Make(Convert.ToInt32(page));
            ViewData["city"] = repproin.Sele_Area_List(city_id);
            ViewData["color"] = repclass.Sele_Entity_list(24, false, "请选择颜色", "");
            ViewData["company_ID"] = id;
            if (pic.Pic_Xun_Jia != null && pic.Pic_Xun_Jia != "")
            {
                ViewData["banner"] = pic.Pic_Xun_Jia.Replace("~", "../../..");
            }
            else
            {
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../../..");
            }
            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            // Same host flag and brand_pic lookup as in the other actions.
            string brand_pic = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;
            //车系主题
            ViewData["Url"] = theme.Theme_Path;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
            string brand = "";
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand += cb.Brand_Name + "|";
                    }
                }
            }
            //SEO
            ViewData["companytitle"] = "【" + pro_in.Name + brand + "询价】" + dealer_info.Company_Short_Name + "-" + config.Site_Name;
            ViewData["companykeywords"] = pro_in.Name + brand + "询价";
            if (dealer_info.If_400)
            {
                ViewData["companydescription"] = pro_in.Name + brand + "询价," + config.Site_Name + "提供" + brand + "询价服务," + dealer_info.Company_Short_Name + brand + "询价【销售电话：" + config.Site_400 + "转" + dealer_info.Tel_400_1 + "】是您了解" + brand + "询价首选网站";
            }
            else
            {
                ViewData["companydescription"] = pro_in.Name + brand + "询价," + config.Site_Name + "提供" + brand + "询价服务," + dealer_info.Company_Short_Name + brand + "询价【销售电话：" + dealer_info.Xiao_Shou_Tel + "】是您了解" + brand + "询价首选网站";
            }
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;

            //新闻分类
            List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            string string_class = "";
            foreach (Auto_News_Class news in news_class)
            {
                // These links are "../news/{class}_1", without the dealer id that inquery puts
                // before news.
                string_class += "<li><a href=../news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>";

            }
            ViewData["news_class"] = string_class;
            ////如果为400开通店
            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            repdealer.Update_Dealer_Views(Convert.ToInt32(id));
            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// Test-drive booking form for dealer id. It follows inquery's structure with three
        /// differences: the banner comes from Pic_Driver, there is no colour list, and the SEO text
        /// is built around 预约试驾.
        /// </summary>
        public ActionResult drive(int id)
        {
            ViewData["CreatePass"] = CreatePass(8);
            //创建验证码
            Session["CreatePass"] = ViewData["CreatePass"];
            my_container.RegisterType<IRep_Auto_User_Company_Theme, IRep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Class repclass = my_container.Resolve<Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            // The dealer row must be loaded first, because its Theme_ID selects the theme and the
            // theme path is needed for the fallback banner.
            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            Auto_Sys_Config config = repsys.Sele_Config();
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            string city_id = repproin.Sele_city_ID(config.Area_ID);
            ViewData["Pid"] = repbrand.Sele_driver_Brand(id);
            ViewData["city"] = repproin.Sele_Area_List(city_id);
            ViewData["company_ID"] = id;
            // Pic_Driver is the drive page's own banner. A null or empty value falls back to the
            // theme default, as elsewhere.
            if (pic.Pic_Driver != null && pic.Pic_Driver != "")
            {
                ViewData["banner"] = pic.Pic_Driver.Replace("~", "../../..");
            }
            else
            {
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../../..");
            }
            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            string brand_pic = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;
            //车系主题
            ViewData["Url"] = theme.Theme_Path;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
            string brand = "";
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand += cb.Brand_Name + "|";
                    }
                }
            }
            //SEO
            ViewData["companytitle"] = "【" + pro_in.Name + brand + "预约试驾】" + dealer_info.Company_Short_Name + "-" + config.Site_Name;
            ViewData["companykeywords"] = pro_in.Name + brand + "预约试驾";
            if (dealer_info.If_400)
            {
                ViewData["companydescription"] = pro_in.Name + brand + "预约试驾," + config.Site_Name + "提供" + brand + "预约试驾服务," + dealer_info.Company_Short_Name + brand + "预约试驾【销售电话：" + dealer_info.Tel_400_1 + "】是您了解" + brand + "预约试驾首选网站";
            }
            else
            {
                ViewData["companydescription"] = pro_in.Name + brand + "预约试驾," + config.Site_Name + "提供" + brand + "预约试驾服务," + dealer_info.Company_Short_Name + brand + "预约试驾【销售电话：" + dealer_info.Xiao_Shou_Tel + "】是您了解" + brand + "预约试驾首选网站";
            }
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;
            //新闻分类
            List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            string string_class = "";
            foreach (Auto_News_Class news in news_class)
            {
                string_class += "<li><a href=../" + id + "/news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>";

            }
            ViewData["news_class"] = string_class;

            //如果为400开通店
            if (dealer_info.If_400)
            {
                // The model's sales phone is rewritten only after all SEO text is complete,
                // exactly as in inquery.
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            repdealer.Update_Dealer_Views(Convert.ToInt32(id));
            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// Test-drive form preselected for one car, where page is the car id. It relates to drive
        /// the same way inquerys relates to inquery: a selected brand list, a car_ID entry and
        /// "../news/" class links.
        /// </summary>
        public ActionResult drives(int id, string page)
        {

            ViewData["CreatePass"] = CreatePass(8);
            //创建验证码
            Session["CreatePass"] = ViewData["CreatePass"];
            my_container.RegisterType<IRep_Auto_User_Company_Theme, IRep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Class repclass = my_container.Resolve<Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            Auto_Sys_Config config = repsys.Sele_Config();
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            string city_id = repproin.Sele_city_ID(config.Area_ID);
            // The car id is parsed twice from the same text, so a non-numeric page fails at the
            // first of these calls.
            ViewData["Pid"] = repbrand.Sele_driver_Brand_selected(id, Convert.ToInt32(page));
            ViewData["car_ID"] = repbrand.Sele_Car_Forth_Make(Convert.ToInt32(page));
            ViewData["city"] = repproin.Sele_Area_List(city_id);
            ViewData["company_ID"] = id;
            if (pic.Pic_Driver != null && pic.Pic_Driver != "")
            {
                ViewData["banner"] = pic.Pic_Driver.Replace("~", "../../..");
            }
            else
            {
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../../..");
            }
            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            // Same host flag and brand_pic lookup as in drive.
            string brand_pic = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;
            //车系主题
            ViewData["Url"] = theme.Theme_Path;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
            string brand = "";
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand += cb.Brand_Name + "|";
                    }
                }
            }
            //SEO
            ViewData["companytitle"] = "【" + pro_in.Name + brand + "预约试驾】" + dealer_info.Company_Short_Name + "-" + config.Site_Name;
            ViewData["companykeywords"] = pro_in.Name + brand + "预约试驾";
            if (dealer_info.If_400)
            {
                ViewData["companydescription"] = pro_in.Name + brand + "预约试驾," + config.Site_Name + "提供" + brand + "预约试驾服务," + dealer_info.Company_Short_Name + brand + "预约试驾【销售电话：" + dealer_info.Tel_400_1 + "】是您了解" + brand + "预约试驾首选网站";
            }
            else
            {
                ViewData["companydescription"] = pro_in.Name + brand + "预约试驾," + config.Site_Name + "提供" + brand + "预约试驾服务," + dealer_info.Company_Short_Name + brand + "预约试驾【销售电话：" + dealer_info.Xiao_Shou_Tel + "】是您了解" + brand + "预约试驾首选网站";
            }
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;

            //新闻分类
            List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            string string_class = "";
            foreach (Auto_News_Class news in news_class)
            {
                // As in inquerys, the class links omit the dealer id segment.
                string_class += "<li><a href=../news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>";

            }
            ViewData["news_class"] = string_class;

            //如果为400开通店
            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            repdealer.Update_Dealer_Views(Convert.ToInt32(id));
            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// Map page: it exposes the dealer's Map_x and Map_y coordinates, the company name and the
        /// picture path, and bumps the view counter.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult maps(int id)
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            //地图查询
            ViewData["x"] = dealer_info.Map_x;
            ViewData["y"] = dealer_info.Map_y;
            ViewData["company_name"] = dealer_info.Company_Name;
            // Url.Content resolves the "~/" prefix against the application root. So with
            // User_Pic_Path "up/logo.png", an app at the site root gets "/up/logo.png".
            ViewData["pic_path"] = Url.Content("~/" + dealer_info.User_Pic_Path);
            repdealer.Update_Dealer_Views(Convert.ToInt32(id));
            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// Q&amp;A page, where page is the 1-based page number of messages for dealer id. It
        /// encodes the messages into a list and builds a pager by hand at 10 messages per page. The
        /// pager has first/previous, up to three earlier numbers, the current page, up to two later
        /// numbers, and next/last. Banner, brand and SEO data follow as in the other pages.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult onlineqa(int id, int page)
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Person rep_person = my_container.Resolve<Rep_Auto_Person>();
            IRep_Auto_Company_Message rep_message = my_container.Resolve<Rep_Auto_Company_Message>();

            //查询数据接口
            List<Auto_Company_Message> list_view = rep_message.Dealer_Message(id, page);
            //车系主题
            Auto_Sys_Config config = repsys.Sele_Config();
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            // Url here carries the relative address of the question form. The theme stylesheet
            // therefore goes into Url1 further down.
            ViewData["Url"] = "../../" + id + "/OnlineQAsub";
            //SEO

            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            //分页计算
            int count = rep_message.Get_Pages(id);
            double shu = Convert.ToDouble(count) / 10;
            int shu1 = Convert.ToInt32(shu);
            if (shu > shu1)
            {
                shu1 += 1;
            }
            string list = "";
            for (int i = 0; i < list_view.Count; i++)
            {

                // Title and Reply pass through HtmlEncode, so characters such as < and & show as
                // text. Create_Time is written with its default ToString format, and the reply
                // block is added only when If_Ok is set.
                list += "<li><p>" + HttpUtility.HtmlEncode(list_view[i].Title) + "</p><div class=\"from\"><span>网友 提问于</span><q>" + list_view[i].Create_Time + "</q></div>";
                if (list_view[i].If_Ok)
                {
                    list += " <div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(list_view[i].Reply) + "</div></div>";
                }
                list += "</li>";
            }

            string pages = "";
            // Page 1 shows first and previous as inactive items. Any other page links to page 1
            // and to page - 1.
            if (page == 1)
            {
                pages = "<div id=\"pager\"><ul class=\"pages\"> <li class=\"pgEmpty\">首页</li><li class=\"pgEmpty\">上一页</li>";
            }
            else
            {
                pages = "<div id=\"pager\"><ul class=\"pages\"><a href=\"../../" + id + "/onlineqa/1\"><li>首页</li></a><a href=\"../../" + id + "/onlineqa/" + (page - 1) + "\"><li>上一页</li></a>";
            }
            //前两页
            string page_qian = "";
            // Builds up to three earlier page numbers in ascending order by prepending each one.
            // When page - i reaches 0, the current page is appended and the loop stops. Page 2
            // yields "1" then current 2; page 3 yields "1 2" then current 3; page 5 yields "2 3 4"
            // with no current page yet.
            for (int i = 1; i <= 3; i++)
            {
                if (page - i > 0)
                {
                    page_qian = "<a href=\"../../" + id + "/onlineqa/" + (page - i) + "\"><li>" + (page - i) + "</li></a>" + page_qian;
                }
                else if (page - i == 0)
                {
                    page_qian += "<a href=\"../../" + id + "/onlineqa/" + page + "\"><li class=\"pgCurrent\">" + page + "</li></a>";
                    break;
                }

            }
            pages += page_qian;
            // Pages above 3 never reach the page - i == 0 case, so their current-page item is
            // added here. For pages 1 to 3 it was already added by the loop above.
            if (page > 3)
            {
                pages += "<a href=\"../../" + id + "/onlineqa/" + page + "\"><li class=\"pgCurrent\">" + page + "</li></a>";
            }
            // Adds up to two later page numbers, as long as they do not pass shu1. With shu1 = 5,
            // page 4 adds only 5, and page 2 adds 3 and 4.
            for (int i = 1; i <= 2; i++)
            {
                if (shu1 - page - i < 0)
                {
                    break;
                }
                pages += "<a href=\"../../" + id + "/onlineqa/" + (page + i) + "\"><li>" + (page + i) + "</li></a>";
            }
            // 跳转
            if (shu1 == 0) { pages += "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>"; }
            else if (page - shu1 == 0)
            {
                pages += "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>";
            }
            else
            {
                pages += "<a href=\"../../" + id + "/onlineqa/" + (page + 1) + " \"><li>下一页</li></a><a href=\"../../" + id + "/onlineqa/" + shu1 + "\"><li>末页</li></a></ul></div>";
            }
            // The Q&A banner uses Pic_Message, with the three-level "~" replacement and the theme
            // fallback.
            if (pic.Pic_Message != null && pic.Pic_Message != "")
            {
                ViewData["banner"] = pic.Pic_Message.Replace("~", "../../..");
            }
            else
            {
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../../..");
            }
            ViewData["page"] = pages;
            ViewData["message"] = list;
            if (config.If_Domain)
            {
                ViewData["html"] = "<a href=\"../../" + id + "/about\"><h5 class=\"about\">公司简介</h5></a><a href=\"../../" + id + "/job\"><h5 class=\"job\">公司招聘</h5></a><a href=\"../../" + id + "/contact\"><h5 class=\"contact\">联系我们</h5></a>";
            }
            else
            {
                ViewData["html"] = "<a href=\"../../" + id + "/about\"><h5 class=\"about\">公司简介</h5></a><a href=\"../../" + id + "/job\"><h5 class=\"job\">公司招聘</h5></a><a href=\"../../" + id + "/contact\"><h5 class=\"contact\">联系我们</h5></a>";
            }
            //车型品牌
            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            string brand_pic = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;

            // The theme stylesheet is stored as Url1 because Url already holds the OnlineQAsub
            // link.
            ViewData["Url1"] = theme.Theme_Path;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
            string brand = "";
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand += cb.Brand_Name + "|";
                    }
                }
            }
            //SEO
            ViewData["companytitle"] = "【" + pro_in.Name + brand + "购车问答_专家解析】" + dealer_info.Company_Short_Name + "-" + config.Site_Name;
            ViewData["companykeywords"] = pro_in.Name + brand + "购车问答_专家解析";
            if (dealer_info.If_400)
            {
                ViewData["companydescription"] = pro_in.Name + brand + "购车问答_专家解析," + config.Site_Name + "提供" + brand + "购车问答_专家解析服务," + dealer_info.Company_Short_Name + brand + "购车问答_专家解析【销售电话：" + dealer_info.Tel_400_1 + "】是您了解" + brand + "购车问答_专家解析首选网站";
            }
            else
            {
                ViewData["companydescription"] = pro_in.Name + brand + "购车问答_专家解析," + config.Site_Name + "提供" + brand + "购车问答_专家解析服务," + dealer_info.Company_Short_Name + brand + "购车问答_专家解析【销售电话：" + dealer_info.Xiao_Shou_Tel + "】是您了解" + brand + "购车问答_专家解析首选网站";
            }
            ViewData["sitedomain"] = config.Site_Domain;

            //新闻分类
            List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            // The StringBuilder itself is stored in ViewData. The view gets the builder object,
            // whose ToString yields the markup.
            StringBuilder string_class = new StringBuilder();
            foreach (Auto_News_Class news in news_class)
            {
                string_class.Append("<li><a href=../news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>");

            }
            ViewData["news_class"] = string_class;
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;

            //如果为400开通店
            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            repdealer.Update_Dealer_Views(Convert.ToInt32(id));
            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// Contact page. It shows the email from the dealer's person record, the sales and
        /// after-sales phones (in 400 form when If_400 is set) and the address. It also provides
        /// the banner and the about/job/contact link row, all relative with a single ../ level.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult contact(int id)
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            IRep_Auto_Person rep_person = my_container.Resolve<Rep_Auto_Person>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();

            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            // The person record is fetched with Gete_Entity using the same id as the dealer row,
            // and its Email is shown as the contact address.
            Auto_Person dealer_person = rep_person.Gete_Entity(id);
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            //查询管理员信箱
            ViewData["email"] = dealer_person.Email;
            Auto_Sys_Config config = repsys.Sele_Config();
            // With If_400 set, both phones become Site_400 + "转" + extension, using Tel_400_1 for
            // sales and Tel_400_2 for after-sales. Otherwise the stored Xiao_Shou_Tel and
            // Shou_Hou_Tel are shown.
            if (dealer_info.If_400)
            {
                ViewData["xiaoshou"] = config.Site_400 + "转" + dealer_info.Tel_400_1;
                ViewData["shouhuo"] = config.Site_400 + "转" + dealer_info.Tel_400_2;
            }
            else
            {
                ViewData["xiaoshou"] = dealer_info.Xiao_Shou_Tel;
                ViewData["shouhuo"] = dealer_info.Shou_Hou_Tel;
            }

            // Contact, about and job replace "~" with "../.." (two levels) instead of the
            // "../../.." used by the other actions.
            if (pic.Pic_Contect != null && pic.Pic_Contect != "")
            {
                ViewData["banner"] = pic.Pic_Contect.Replace("~", "../..");
            }
            else
            {
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../..");
            }
            ViewData["Address"] = dealer_info.Address;
            // company_ID here is the dealer row's User_ID, whereas the other actions use the route
            // id.
            ViewData["company_ID"] = dealer_info.User_ID;
            if (config.If_Domain)
            {
                ViewData["html"] = "<a href=\"../" + id + "/about\"><h5 class=\"about\">公司简介</h5></a><a href=\"../" + id + "/job\"><h5 class=\"job\">公司招聘</h5></a><a href=\"../" + id + "/contact\"><h5 class=\"contact\">联系我们</h5></a>";
            }
            else
            {
                ViewData["html"] = "<a href=\"../" + id + "/about\"><h5 class=\"about\">公司简介</h5></a><a href=\"../" + id + "/job\"><h5 class=\"job\">公司招聘</h5></a><a href=\"../" + id + "/contact\"><h5 class=\"contact\">联系我们</h5></a>";
            }
            //车型品牌
            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            string brand_pic = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;
            ViewData["Url"] = theme.Theme_Path;
            // The contact title is just the short name plus 联系方式 and the site name, with no brand
            // or area parts. No description is set here.
            ViewData["companytitle"] = "【" + dealer_info.Company_Short_Name + "联系方式】-" + config.Site_Name;
            ViewData["companykeywords"] = dealer_info.Company_Short_Name + "联系方式";
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;
            //新闻分类
            List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            StringBuilder string_class = new StringBuilder();
            foreach (Auto_News_Class news in news_class)
            {
                // These class links are "../{id}/news/{class}_1", one level up, matching the
                // single ../ level used by the link row above.
                string_class.Append("<li><a href=../" + id + "/news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>");

            }
            ViewData["news_class"] = string_class;

            //如果为400开通店
            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            repdealer.Update_Dealer_Views(Convert.ToInt32(id));

            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// Question form for the Q&amp;A page. It gets a fresh code in ViewData and Session, the
        /// dealer's brand list from Sele_Company_Brand and the dealer id. The view receives no
        /// model.
        /// </summary>
        public ActionResult OnlineQAsub(int id)
        {
            ViewData["CreatePass"] = CreatePass(8);
            //创建验证码
            Session["CreatePass"] = ViewData["CreatePass"];
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand rep_brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            ViewData["Pid"] = rep_brand.Sele_Company_Brand(id);
            ViewData["company_ID"] = id;
            Dispose();
            return View();
        }

        /// <summary>
        /// News list for dealer id, where page has the form "{classId}_{pageNo}"; for example,
        /// "15_2" selects class 15, page 2. It renders the list, a pager from Pages.mypage at 10
        /// items per page and the class name. It also builds SEO text from the brand string and the
        /// class name.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult news(int id, string page)
        {


            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public Pages = my_container.Resolve<Rep_Auto_Public>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_News rep_news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class repnewclass = my_container.Resolve<Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            Auto_Sys_Config config = repsys.Sele_Config();
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            //新闻列表
            string[] ss = page.Split('_');
            int pagesize = Convert.ToInt32(ss[1]);
            int news_class_ID = Convert.ToInt32(ss[0]);
            // Sele_Dealer_News_List receives the dealer id as a string and the current
            // RequestContext, and its result is stored directly for the view.
            ViewData["news"] = rep_news.Sele_Dealer_News_List(id.ToString(), news_class_ID, pagesize, Url.RequestContext);
            var news_class = repnewclass.Sele_News_Class_By_ID(news_class_ID);
            // The class row must exist, since its name is read here and reused in every SEO string
            // below.
            ViewData["News_name"] = news_class.News_Class_Name;
            //带页码页脚
            int Count = rep_news.Get_Dealer_Count(id.ToString(), news_class_ID);
            ViewData["count"] = Count;
            // The page total is rounded up the same way as in onlineqa, so 31 items give 3.1 → 3 →
            // 4.
            double pages = Convert.ToDouble(Count) / 10;
            int pages1 = Convert.ToInt32(pages);
            if (pages > pages1)
            {
                pages1++;
            }
            if (pic.Pic_Zi_Xun != null && pic.Pic_Zi_Xun != "")
            {
                ViewData["banner"] = pic.Pic_Zi_Xun.Replace("~", "../../..");
            }
            else
            {
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../../..");
            }
            // mypage receives the base URL, the class id text, the item count, the current page
            // and a page size of 10. If_Open dealers get the literal base "/vip/{id}/news", and
            // all other dealers get the routed Url.Action for news with this id.
            if (dealer_info.If_Open)
            {
                ViewData["page"] = Pages.mypage("/vip/" + id + "/news", ss[0], Count, Convert.ToInt32(ss[1]), 10);
            }
            else
            {
                ViewData["page"] = Pages.mypage(Url.Action("news", "vip", new { id = id }), ss[0], Count, Convert.ToInt32(ss[1]), 10);
            }
            //车型品牌
            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            string brand_pic = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;
            ViewData["Url"] = theme.Theme_Path;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
            // brand is a StringBuilder here. Concatenating it into strings calls its ToString, so
            // the text matches the string-based actions.
            StringBuilder brand = new StringBuilder();
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand.Append(cb.Brand_Name + "|");
                    }
                }
            }
            // Example title: area P, brand "N12|N15|", class name X, short name S and site N give
            // "【PN12|N15|X】S-N".
            ViewData["companytitle"] = "【" + pro_in.Name + brand + news_class.News_Class_Name + "】" + dealer_info.Company_Short_Name + "-" + config.Site_Name;
            ViewData["companykeywords"] = brand + news_class.News_Class_Name;
            if (dealer_info.If_400)
            {
                ViewData["companydescription"] = dealer_info.Company_Short_Name + brand + news_class.News_Class_Name + "，" + config.Site_Name + "提供" + brand + "各种车型最新" + news_class.News_Class_Name + "," + dealer_info.Company_Short_Name + brand + "新车到店，" + news_class.News_Class_Name + "【销售电话：" + config.Site_400 + "转" + dealer_info.Tel_400_1 + "】是您了解" + brand + news_class.News_Class_Name + "首选网站";
            }
            else
            {
                ViewData["companydescription"] = dealer_info.Company_Short_Name + brand + news_class.News_Class_Name + "，" + config.Site_Name + "提供" + brand + "各种车型最新" + news_class.News_Class_Name + "," + dealer_info.Company_Short_Name + brand + "新车到店，" + news_class.News_Class_Name + "【销售电话：" + dealer_info.Xiao_Shou_Tel + "】是您了解" + brand + news_class.News_Class_Name + "首选网站";
            }
            //SEO
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;
            //新闻分类
            List<Auto_News_Class> news_clas = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            StringBuilder string_class = new StringBuilder();
            foreach (Auto_News_Class news in news_clas)
            {
                // Class links here are "../news/{class}_1", relative to the current page's folder.
                string_class.Append("<li><a href=../news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>");

            }
            ViewData["news_class"] = string_class;
            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }

            repdealer.Update_Dealer_Views(Convert.ToInt32(id));

            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// About page. It shows Company_Memo as the about text, with the about banner and brand
        /// image. Its SEO title, keywords and description are built from the short and full company
        /// names, the brand string and the phone.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult about(int id)
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            ////经销商信息    
            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            //车系主题  
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            // Company_Memo is passed to the view as stored, with no encoding step here.
            ViewData["about"] = dealer_info.Company_Memo;
            // The about banner uses Pic_About and the two-level "../.." replacement, like contact
            // and job.
            if (pic.Pic_About != null && pic.Pic_About != "")
            {
                ViewData["banner"] = pic.Pic_About.Replace("~", "../..");
            }
            else
            {
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../..");
            }

            Auto_Sys_Config config = repsys.Sele_Config();

            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            string brand_pic = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;
            ViewData["Url"] = theme.Theme_Path;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
            string brand = "";
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand += cb.Brand_Name + "|";
                    }
                }
            }
            //SEO

            ViewData["companytitle"] = "【" + dealer_info.Company_Short_Name + "_公司简介】-" + config.Site_Name;
            ViewData["companykeywords"] = dealer_info.Company_Short_Name + "_公司简介";
            if (dealer_info.If_400)
            {
                // The description puts the brand string before 新车到店. For 400 dealers it writes the
                // combined 400 phone directly, because Xiao_Shou_Tel is rewritten only afterwards.
                ViewData["companydescription"] = (dealer_info.Company_Short_Name + "," + config.Site_Name + "为您提供" + dealer_info.Company_Name + "介绍、公司动态，" + brand + "新车到店【销售电话：" + config.Site_400 + "转" + dealer_info.Tel_400_1 + "】是您了解" + dealer_info.Company_Short_Name + "首选网站");
            }
            else
            {
                ViewData["companydescription"] = (dealer_info.Company_Short_Name + "," + config.Site_Name + "为您提供" + dealer_info.Company_Name + "介绍、公司动态，" + brand + "新车到店【销售电话：" + dealer_info.Xiao_Shou_Tel + "】是您了解" + dealer_info.Company_Short_Name + "首选网站");
            }
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;

            //新闻分类
            List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            string string_class = "";
            foreach (Auto_News_Class news in news_class)
            {
                // These links come from Url.Action with page "{classId}_1", so they follow the
                // route table instead of the relative form used in the other actions.
                string_class += "<li><a href=" + Url.Action("news", "vip", new { id = id, page = news.News_Class_ID + "_1" }) + ">" + news.News_Class_Name + "</a></li>";

            }
            ViewData["news_class"] = string_class;
            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            repdealer.Update_Dealer_Views(Convert.ToInt32(id));

            Dispose();
            return View(dealer_info);
        }
        /// <summary>
        /// Recruitment page. Each Auto_Company_HR row from Get_List becomes one table with the post
        /// name, headcount, publish date, department, years, diploma, validity dates and
        /// description, and all tables are concatenated into the hr entry.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult job(int id)
        {
            my_container.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Car_Brand repbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Company_HR rep_hr = my_container.Resolve<Rep_Auto_Company_HR>();

            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            //实例化主题
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            ////经销商信息
            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            //招聘信息列表
            List<Auto_Company_HR> list_hr = rep_hr.Get_List(id);
            ////车系主题
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            StringBuilder list_hrs = new StringBuilder();
            foreach (Auto_Company_HR hr in list_hr)
            {
                // Each date uses ToShortDateString, which follows the current culture. The text
                // fields are inserted as stored, so any markup in them is rendered by the browser.
                list_hrs.Append("<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" class=\"job_table\"><tr><td width=\"15%\">职位名称：</td> <td width=\"58%\"><em class=\"job_name\">" + hr.Hr_Name + "</em> &nbsp;&nbsp;<em class=\"job_renshu\">招聘人数：" + hr.Hr_No + "</em></td> <td width=\"27%\" style=\"text-align:right\"><em class=\"job_date\">发布日期：" + hr.Create_Time.ToShortDateString() + "</em></td></tr><tr><td>&nbsp;</td><td colspan=\"2\" class=\"job_miaosu\">所属部门：" + hr.Hr_Branch + "&nbsp;&nbsp;工作年限：" + hr.Hr_Year + "&nbsp;&nbsp;学历要求：" + hr.Hr_Diploma + "&nbsp;&nbsp;有效日期：" + hr.Begin_Time.ToShortDateString() + "&nbsp;&nbsp;结束日期：" + hr.End_Time.ToShortDateString() + "<br/>职位描述：<br />" + hr.Hr_Work + "<br/></td></tr></table>");



            }
            if (pic.Pic_Zhao_Pin != null && pic.Pic_Zhao_Pin != "")
            {
                ViewData["banner"] = pic.Pic_Zhao_Pin.Replace("~", "../..");
            }
            else
            {
                string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                ViewData["banner"] = banner_url1.Replace("~", "../..");
            }
            // The StringBuilder goes to the view as an object, whose ToString yields the
            // concatenated tables.
            ViewData["hr"] = list_hrs;
            //SEO
            Auto_Sys_Config config = repsys.Sele_Config();
            if (config.If_Domain)
            {
                ViewData["html"] = "<a href=\"../" + id + "/about\"><h5 class=\"about\">公司简介</h5></a><a href=\"../" + id + "/job\"><h5 class=\"job\">公司招聘</h5></a><a href=\"../" + id + "/contact\"><h5 class=\"contact\">联系我们</h5></a>";
            }
            else
            {
                ViewData["html"] = "<a href=\"../" + id + "/about\"><h5 class=\"about\">公司简介</h5></a><a href=\"../" + id + "/job\"><h5 class=\"job\">公司招聘</h5></a><a href=\"../" + id + "/contact\"><h5 class=\"contact\">联系我们</h5></a>";
            }
            //车型品牌
            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            string brand_pic = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic;
            ViewData["Url"] = theme.Theme_Path;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
            string brand = "";
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repbrand.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand += cb.Brand_Name + "|";
                    }
                }
            }
            // The job page sets only a title and keywords built from the short name and 公司招聘. No
            // description is set.
            ViewData["companytitle"] = "【" + dealer_info.Company_Short_Name + "_公司招聘】-" + config.Site_Name;
            ViewData["companykeywords"] = dealer_info.Company_Short_Name + "_公司招聘";


            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;
            //新闻分类
            List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            StringBuilder string_class = new StringBuilder();
            foreach (Auto_News_Class news in news_class)
            {
                string_class.Append("<li><a href=../" + id + "/news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>");

            }
            ViewData["news_class"] = string_class;

            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            repdealer.Update_Dealer_Views(Convert.ToInt32(id));

            Dispose();
            return View(dealer_info);

        }
        /// <summary>
        /// Car-series page, where page is a car id. It builds a side menu of the dealer's brands
        /// with their listed models, and a spec table with minimum and maximum guide price. It also
        /// adds related news, banner and car image, SEO text, config and photo links into other
        /// site sections, four photo blocks, videos, and inquiry and test-drive links for this car.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult cars(int id, int page)
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            my_container.RegisterType<IRep_Auto_Fa_Dong_Ji, Rep_Auto_Fa_Dong_Ji>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();

            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();
            IRep_Auto_Photo rep_photo = my_container.Resolve<Rep_Auto_Photo>();
            IRep_Auto_News_Class rep_newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Sys_Config repsys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Login replog = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Car_Brand repcar = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area repproin = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_News rep_news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Fa_Dong_Ji repfa = my_container.Resolve<Rep_Auto_Fa_Dong_Ji>();
            IRep_Auto_Can_Shu repshu = my_container.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Company_Info repdealer = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Company_Pic reppic = my_container.Resolve<Rep_Auto_Company_Pic>();
            Auto_Company_Pic pic = reppic.Get_Entity(id);
            IRep_Auto_User_Company_Theme rep_thrme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            Auto_Company_Info dealer_info = repdealer.Sele_entity(id);
            Auto_User_Company_Theme theme = rep_thrme.Sele_Only_By_ID(dealer_info.Theme_ID);
            Auto_Sys_Config config = repsys.Sele_Config();
            //导航菜单
            Auto_Car_Brand brand = repcar.Sele_Brand_byID(page);
            Auto_Car_Brand brand_pid = repcar.Sele_Brand_byID(brand.Pid);
            // Brand is split here without a null check, so this page requires the dealer to have a
            // Brand value, and its first piece must be numeric.
            string brands_company = dealer_info.Brand;
            string[] ss = brands_company.Split(',');
            // Makes one pass of adjacent swaps ordered by Rank and stops when i + 2 reaches the
            // array length. With Brand "12,15," (three pieces, the last one empty), i = 0 compares
            // 12 and 15 and may swap them. At i = 1 the loop loads ss[1] and stops, so the empty
            // trailing piece is never parsed.
            for (int i = 0; i < ss.Length; i++)
            {

                Auto_Car_Brand bb1 = repcar.Sele_Brand_byID(Convert.ToInt32(ss[i]));
                if (i + 2 >= ss.Length)
                {
                    break;
                }
                Auto_Car_Brand bb2 = repcar.Sele_Brand_byID(Convert.ToInt32(ss[i + 1]));
                if (bb1.Rank > bb2.Rank)
                {
                    string s = ss[i];
                    ss[i] = ss[i + 1];
                    ss[i + 1] = s;
                }

            }
            string brand_web = " <div class=\"col-1_menu_top\"></div>";
            double min_price = 0;
            double max_price = 0;
            // Writes a dl block for each non-empty brand id: the brand name, then a dd link for
            // each third-level child whose Brand_ID appears in the dealer's comma-separated Car
            // list. When a child equals the selected car, brand_name is set from that car's row.
            // dealer_info.Car must be non-null, because it is split for every child.
            foreach (string s in ss)
            {
                if (s != "")
                {
                    Auto_Car_Brand brand1 = repcar.Sele_Brand_byID(Convert.ToInt32(s));
                    Auto_Car_Brand bth3 = repcar.Sele_Brand_byID(Convert.ToInt32(page));

                    brand_web += "<dl class=\"col-1_menu\"><dt>" + brand1.Brand_Name + "</dt>";
                    List<Auto_Car_Brand> listcar = repcar.Sele_Brand_Third_byID(brand1.Brand_ID);
                    foreach (Auto_Car_Brand car in listcar)
                    {
                        if (car.Brand_ID == page)
                        {
                            ViewData["brand_name"] = bth3.Brand_Name;
                        }
                        string[] dddf = dealer_info.Car.Split(',');
                        foreach (string s1 in dddf)
                        {
                            if (s1 == car.Brand_ID.ToString())
                            {
                                string brand_name = car.Brand_Name;
                                brand_web += "<dd><a href=\"../../" + id + "/cars/" + car.Brand_ID + "\">" + car.Brand_Name + "</a></dd>";
                            }
                        }
                    }
                    brand_web += "</dl>";
                    brand_web += "<div class= \"col-1_menu_bottom\"></div>";
                }
            }

            ViewData["brand"] = brand_web;//车型表

            // min and max start at 0, and the first price seeds both, while later prices widen the
            // range. Prices 15.8, 12.5 and 20 give min 12.5 and max 20. If there are no spec rows,
            // both stay 0.
            List<Auto_Can_Shu> list_shu = repshu.Get_List_dealer(page);
            string str = "";
            foreach (Auto_Can_Shu shu in list_shu)
            {
                if (min_price == 0)
                {
                    min_price = shu.厂商指导价;
                }
                if (max_price == 0)
                {
                    max_price = shu.厂商指导价;
                }
                if (shu.厂商指导价 < min_price)
                {
                    min_price = shu.厂商指导价;
                }
                if (shu.厂商指导价 > max_price)
                {
                    max_price = shu.厂商指导价;
                }
                // Each spec row also looks up its engine by Car_ID for torque and torque speed.
                // That row must exist, because its fields are read directly.
                Auto_Fa_Dong_Ji faxing = repfa.Get_Entity(shu.Car_ID);
                str += "<tr><td class=\"t_l\"><strong>" + shu.车型名称 + "</strong></td><td>" + shu.发动机 + "</td><td>" + faxing.最大扭矩 + "/" + faxing.最大扭矩转速 + "</td><td>" + shu.变速箱 + "</td><td class=\"t_r\">" + shu.厂商指导价 + "万</td></tr>";
            }
            //返回车型指导价最低值
            ViewData["min_price"] = min_price;
            ViewData["max_price"] = max_price;
            ViewData["chexing"] = str;
            string str1 = "";
            // Fetches up to six news items tied to this car and this dealer. Each links to
            // ../shownews/{newsId}, and dates are shown as month-day without padding.
            List<Auto_News_Car> list_news = rep_news.Sele_News_Dealer_and_car_ID(6, page, id);
            foreach (Auto_News_Car strcar in list_news)
            {
                str1 += "<dd><a href=\"../shownews/" + strcar.News_ID + "\">" + strcar.Auto_News.Item_Name_Chang + "</a><span>" + strcar.Create_Time.Month + "-" + strcar.Create_Time.Day + "</span></dd>";
            }
            //车型品牌
            Uri uri = new Uri(Request.Url.ToString());
            string[] vip_url = uri.Host.Split('.');
            bool if_vip = false;
            if (vip_url[0] != "vip")
            {
                if_vip = true;
            }
            string brand_pic1 = repdealer.Sele_Company_Vip_Brand(id, if_vip);
            ViewData["brand_pic"] = brand_pic1;
            ViewData["Url"] = theme.Theme_Path;
            ViewData["news"] = str1;
            //查询询价数据
            Auto_Login login = replog.Sele_by_ID(id);
            Auto_Area pro_in = repproin.Get_Entity(login.Area_ID);
            string brand_str = "";
            if (dealer_info.Brand != null && dealer_info.Brand.IndexOf(',') > 0)
            {
                string[] brands = dealer_info.Brand.Split(',');
                for (int j = 0; j < brands.Length; j++)
                {
                    if (brands[j] != "")
                    {
                        Auto_Car_Brand cb = repcar.Sele_Brand_byID(Convert.ToInt32(brands[j]));
                        brand_str += cb.Brand_Name + "|";
                    }
                }
            }
            // When the car's Url5 is set, it becomes carimg; otherwise carimg is "". In both cases
            // the banner is Pic_Che_Xing if set, or else the theme default.
            Auto_Car_Brand car_brand = repcar.Sele_Brand_byID(page);
            if (car_brand.Url5 != null && car_brand.Url5 != "")
            {
                if (pic.Pic_Che_Xing != "" && pic.Pic_Che_Xing != null)
                {

                    ViewData["banner"] = pic.Pic_Che_Xing.Replace("~", "../../..");
                }
                else
                {
                    string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                    ViewData["banner"] = banner_url1.Replace("~", "../../..");
                }
                ViewData["carimg"] = car_brand.Url5;
            }
            else
            {
                if (pic.Pic_Che_Xing != null && pic.Pic_Che_Xing != "")
                {
                    ViewData["banner"] = pic.Pic_Che_Xing.Replace("~", "../../..");
                    ViewData["carimg"] = "";
                }
                else
                {
                    string banner_url1 = theme.Theme_Path.Substring(0, theme.Theme_Path.IndexOf("css")) + "images/defaut_banner.jpg";
                    ViewData["banner"] = banner_url1.Replace("~", "../../..");
                    ViewData["carimg"] = "";
                }
            }

            // brand_parent is the car's parent brand. It is used in the title and description and,
            // through its own Pid, in the photo list URL.
            Auto_Car_Brand brand_parent = repcar.Sele_Brand_byID(car_brand.Pid);
            // Example title: short name S, car C, parent brand B and site N give
            // "【SC最新报价_行情_图片】_BC_N".
            ViewData["companytitle"] = "【" + dealer_info.Company_Short_Name + car_brand.Brand_Name + "最新报价_行情_图片】_" + brand_parent.Brand_Name + car_brand.Brand_Name + "_" + config.Site_Name;
            ViewData["companykeywords"] = pro_in.Name + car_brand.Brand_Name + "报价," + car_brand.Brand_Name + "最新报价" + dealer_info.Company_Short_Name + "," + dealer_info.Company_Name;
            if (dealer_info.If_400)
            {
                ViewData["companydescription"] = car_brand.Brand_Name + "报价," + dealer_info.Company_Short_Name + "提供" + brand_parent.Brand_Name + car_brand.Brand_Name + "报价," + car_brand.Brand_Name + "图片," + car_brand.Brand_Name + "款式报价等,是您了解" + car_brand.Brand_Name + ",是您了解" + car_brand.Brand_Name + "报价首选网站【" + dealer_info.Company_Short_Name + car_brand.Brand_Name + "销售电话:" + config.Site_400 + "转" + dealer_info.Tel_400_1 + "】";
            }
            else
            {
                ViewData["companydescription"] = car_brand.Brand_Name + "报价," + dealer_info.Company_Short_Name + "提供" + brand_parent.Brand_Name + car_brand.Brand_Name + "报价," + car_brand.Brand_Name + "图片," + car_brand.Brand_Name + "款式报价等,是您了解" + car_brand.Brand_Name + ",是您了解" + car_brand.Brand_Name + "报价首选网站【" + dealer_info.Company_Short_Name + car_brand.Brand_Name + "销售电话:" + dealer_info.Xiao_Shou_Tel + "】";
            }
            //SEO
            ViewData["sitename"] = config.Site_Name;
            ViewData["sitedomain"] = config.Site_Domain;

            //新闻分类
            List<Auto_News_Class> news_class = rep_newsclass.Sele_Auto_News_Class_Pid(14);
            string string_class = "";
            foreach (Auto_News_Class news in news_class)
            {
                string_class += "<li><a href=../news/" + news.News_Class_ID + "_1" + ">" + news.News_Class_Name + "</a></li>";

            }
            ViewData["news_class"] = string_class;
            //如果为400开通店
            if (dealer_info.If_400)
            {
                dealer_info.Xiao_Shou_Tel = config.Site_400 + "转" + dealer_info.Tel_400_1;
            }
            //车型配置和图片地址
            string config_url = "";
            string photo_url = "";
            // In domain mode the "www" in Site_Domain is swapped for a section host label, and
            // every "www" in the string is replaced. Otherwise the section becomes a path:
            // Site_Domain + "/car/{car}/config" and Site_Domain +
            // "/photo/list/{brand_parent.Pid}_{car}".
            if (config.If_Domain)
            {
                config_url = config.Site_Domain.Replace("www", "car") + "/" + page + "/config";
                photo_url = config.Site_Domain.Replace("www", "photo") + "/list/" + brand_parent.Pid + "_" + page;
            }
            else
            {
                config_url = config.Site_Domain + "/car/" + page + "/config";
                photo_url = config.Site_Domain + "/photo/list/" + brand_parent.Pid + "_" + page;
            }
            ViewData["photo"] = photo_url;
            ViewData["config"] = config_url;

            repdealer.Update_Dealer_Views(Convert.ToInt32(id));
            //视频和图片
            string img_list = "";
            string img_list_url = "";
            if (config.If_Domain)
            {
                img_list = "http://photo." + config.Site_Domain.Replace("http://www.", string.Empty) + "/serial/" + brand_pid.Brand_ID + "_0_" + brand.Brand_ID + "_0";
                img_list_url = "http://photo." + config.Site_Domain.Replace("http://www.", string.Empty) + "/photoplay/";
            }
            else
            {
                img_list = config.Site_Domain + "/photo/serial/" + brand_pid.Brand_ID + "_0_" + brand.Brand_ID + "_0";
                img_list_url = config.Site_Domain + "/photo/photoplay/";
            }

            ////图片

            //图块图片1
            string list_photo_str_waiguan = "";

            // Each block uses a fresh Auto_Photo only as a holder: Photo_Small_Path keeps the
            // placeholder image and Pid keeps the count. If a top photo exists, the image links to
            // img_list_url + Photo_ID + "_1". Otherwise the placeholder image links to the
            // category list.
            Auto_Photo photo = new Auto_Photo();
            photo.Photo_Small_Path = "Common/images/noBorderPic.gif";
            photo.Pid = rep_photo.Sele_Brand_Photo_By_Postion(page, "waiguan");//对应张数
            Auto_Photo photo_position1 = rep_photo.Sele_Auto_Photo_By_Position_top1(page, "waiguan");//图片对象
            if (photo_position1 != null)
            {
                list_photo_str_waiguan = "<li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + img_list_url + photo_position1.Photo_ID + "_1\"> <img width=\"120\" height=\"90\" src=\"" + photo_position1.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + img_list + "_1_0\">整体外观(" + photo.Pid + "张)<span></span></a></p></li>";
            }
            else
            {
                list_photo_str_waiguan = "<li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + img_list + "_1_0\"> <img width=\"120\" height=\"90\" src=\"" + photo.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + img_list + "_1_0\">整体外观(" + photo.Pid + "张)<span></span></a></p></li>";
            }

            ViewData["list_photo_str_waiguan"] = list_photo_str_waiguan;
            //图块图片2
            string list_photo_str_zhong_kong = "";
            // Same pattern for the "zhongkong" position, with photo suffix _2 and list suffix
            // _2_0.
            Auto_Photo photo1 = new Auto_Photo();
            photo1.Photo_Small_Path = "Common/images/noBorderPic.gif";
            photo1.Pid = rep_photo.Sele_Brand_Photo_By_Postion(page, "zhongkong");//对应张数
            Auto_Photo photo_position2 = rep_photo.Sele_Auto_Photo_By_Position_top1(page, "zhongkong");//图片对象
            if (photo_position2 != null)
            {
                list_photo_str_zhong_kong = "<li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + img_list_url + photo_position2.Photo_ID + "_2\"> <img width=\"120\" height=\"90\" src=\"" + photo_position2.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + img_list + "_2_0\">中控台(" + photo1.Pid + "张)<span></span></a></p></li>";
            }
            else
            {
                list_photo_str_zhong_kong = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + img_list + "_2_0\"> <img width=\"120\" height=\"90\" src=\"" + photo1.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + img_list + "_2_0\">中控台(" + photo1.Pid + "张)<span></span></a></p></li>";
            }


            ViewData["list_photo_str_zhong_kong"] = list_photo_str_zhong_kong;

            //图块图片3
            string list_photo_str_zuo_yi = "";
            // Same pattern for the "zuoyi" position, with photo suffix _3 and list suffix _3_0.
            Auto_Photo photo2 = new Auto_Photo();
            photo2.Photo_Small_Path = "Common/images/noBorderPic.gif";
            photo2.Pid = rep_photo.Sele_Brand_Photo_By_Postion(page, "zuoyi");//对应张数
            Auto_Photo photo_position3 = rep_photo.Sele_Auto_Photo_By_Position_top1(page, "zuoyi");//图片对象
            if (photo_position3 != null)
            {
                list_photo_str_zuo_yi = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + img_list_url + photo_position3.Photo_ID + "_3\"> <img width=\"120\" height=\"90\" src=\"" + photo_position3.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + img_list + "_3_0\">车厢座椅(" + photo2.Pid + "张)<span></span></a></p></li>";
            }
            else
            {
                list_photo_str_zuo_yi = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + img_list + "_3_0\"> <img width=\"120\" height=\"90\" src=\"" + photo2.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + img_list + "_3_0\">车厢座椅(" + photo2.Pid + "张)<span></span></a></p></li>";
            }

            ViewData["list_photo_str_zuo_yi"] = list_photo_str_zuo_yi;

            //图块图片4
            string list_photo_str_xijie = "";
            // Same pattern for the "xijie" position, with photo suffix _4 and list suffix _4_0.
            Auto_Photo photo3 = new Auto_Photo();
            photo3.Photo_Small_Path = "Common/images/noBorderPic.gif";
            photo3.Pid = rep_photo.Sele_Brand_Photo_By_Postion(page, "xijie");//对应张数
            Auto_Photo photo_position4 = rep_photo.Sele_Auto_Photo_By_Position_top1(page, "xijie");//图片对象
            if (photo_position4 != null)
            {
                list_photo_str_xijie = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + img_list_url + photo_position4.Photo_ID + "_4\"> <img width=\"120\" height=\"90\" src=\"" + photo_position4.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + img_list + "_4_0\">其他细节(" + photo3.Pid + "张)<span></span></a></p></li>";
            }
            else
            {
                list_photo_str_xijie = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + img_list + "_4_0\"> <img width=\"120\" height=\"90\" src=\"" + photo3.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + img_list + "_4_0\">其他细节(" + photo3.Pid + "张)<span></span></a></p></li>";
            }
            ViewData["list_photo_str_xijie"] = list_photo_str_xijie;
            //视频
            string video_str = "";
            // Fetches up to five video items, passing the car id as a string. Each link is
            // Site_Domain with the news Link appended directly, with no separator added.
            List<Auto_News_Car> video_list = rep_news.Sele_News_By_Types("video", 5, page.ToString());//查询出对应的视频个数
            foreach (Auto_News_Car video in video_list)
            {
                video_str += "<li><div class=\"pic_bbg\"><a target=\"_blank\" href=" + config.Site_Domain + video.Auto_News.Link + "><img src=" + video.Auto_News.Pic_Path + " width=\"120\" height=\"68\" title=\"" + video.Auto_News.Item_Name_Chang + "\" /><div class=\"playicon\"></div></a></div><div><a href=\"" + config.Site_Domain + video.Auto_News.Link + "\" target=\"_blank\">" + video.Auto_News.Item_Name_Chang + "</a></div></li>";

            }
            ViewData["video_str"] = video_str;

            //车型询价地址

            if (if_vip)
            {
                // The host flag chooses literal "/vip/{User_ID}/inquerys/{car}" and
                // "/vip/{User_ID}/drives/{car}" paths. Otherwise Url.Action builds them from the
                // route id and the car id, pointing at the inquerys and drives actions above.
                ViewData["dijia"] = "/vip/" + dealer_info.User_ID + "/inquerys/" + page;
                ViewData["shijia"] = "/vip/" + dealer_info.User_ID + "/drives/" + page;
            }
            else
            {
                ViewData["dijia"] = Url.Action("inquerys", "vip", new { id = id, page = page });
                ViewData["shijia"] = Url.Action("drives", "vip", new { id = id, page = page });

            }
            return View(dealer_info);
        }
        /// <summary>
        /// Returns the head view with no model or view data.
        /// </summary>
        public ActionResult head()
        {
            return View();
        }
        /// <summary>
        /// Returns the foot view with no model or view data.
        /// </summary>
        public ActionResult foot()
        {
            return View();
        }
        //生成验证码方法
        private static readonly string[] _allChar = new string[] {"0","1","2","3","4","5","6","7","8","9",
                                "A","B","C","D","E","F","G","H","I","J","K","L","M","N",
                                "O","P","Q","R","S","T","U","W","X","Y","Z"};
        #region 生成随机码
        /// <summary>
        /// 生成随机码
        /// </summary>
        /// <param name="length">长度</param>
        /// <returns></returns>
        public static string CreatePass(int length)
        {
            // Builds a code of the given length from the 35 entries of _allChar, digits first and
            // then letters. Each character takes four bytes from the cryptographic generator as a
            // uint and reduces it modulo 35; for example, 100 % 35 = 30 selects "U". A length of
            // zero or less skips the loop and returns "".
            StringBuilder checkCode = new StringBuilder();
            byte[] buffer = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                for ( int i = 0 ; i < length ; i++ )
                {
                    rng.GetBytes(buffer);
                    uint value = BitConverter.ToUInt32(buffer, 0);
                    // The cast keeps the modulo in unsigned arithmetic, so the index always falls
                    // between 0 and 34.
                    checkCode.Append(_allChar[value % (uint)_allChar.Length]);
                }
            }
            return checkCode.ToString();
        }
        #endregion

        /// <summary>
        /// The container is created once per controller instance. MVC's default factory builds a
        /// controller per request, so the registrations an action makes start fresh on each
        /// request.
        /// </summary>
        Unity.IUnityContainer my_container = new Unity.UnityContainer();
    }
}
