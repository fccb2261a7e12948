/*
 * Renders a dealer's news article page. It resolves repositories from a Unity container, then
 * loads the company, site config and theme. It builds HTML strings for the staff list, the grouped
 * car-brand links and the related-news list, and stores them in ViewData with the SEO title,
 * keywords and description. The request host and the site's If_Domain flag decide how brand links
 * are written, and the company's If_Open and Theme_ID decide how news links are written. The
 * dealer and article view counters are bumped before the article is loaded, and the company
 * entity, whose phone numbers may be swapped for the 400 line, is the view model. A static helper
 * builds random strings from a fixed character set using a cryptographic generator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Text;
using IException;

using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
namespace SeldaNor.Controllers
{
    public partial class dealerController : Controller
    {
        /// <summary>
        /// Container held per controller instance; shownews registers all its mappings on each call
        /// before resolving anything from it.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();
        /// <summary>
        /// While a cached response is served the action body does not run, so the view counters
        /// updated below only rise on cache misses.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult shownews(int id, int page)
        {
            string url = new Uri(Request.Url.ToString()).Host;  //后缀
            // The first dot-separated label of the host picks the brand link style used further
            // down.
            string[] strs = url.Split('.');
            // True when the host does not start with "dealer"; brand links then use an absolute
            // /dealer/{id}/car/{brandId} path.
            bool status = false;
            if (strs[0] != "dealer")
            {
                status = true;
            }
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
            IRep_Auto_News_Main m = my_container.Resolve<Rep_Auto_News_Main>();
            IRep_Auto_Sys_Wei_Bo wiboinfo = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
            IRep_Auto_Class classinfo = my_container.Resolve<Rep_Auto_Class>();
            IRep_Auto_News newsdao = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Login logindao = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_News_Class newsclass = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Car_Brand brandinfo = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area areainfo = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Worker valuerinfo = my_container.Resolve<Rep_Auto_Company_Worker>();
            IRep_Auto_User_Company_Theme themeinfo = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info companyinfo = my_container.Resolve<Rep_Auto_Company_Info>();
            // id is the company key and is reused below as the login id, the staff owner and the
            // news owner; page is the article id.
            Auto_Company_Info company = companyinfo.Sele_entity(id);
            Auto_Sys_Config siiteconfig = config.Sele_Config();
            // The theme comes from the company's Theme_ID, so company must be loaded first.
            Auto_User_Company_Theme theme = themeinfo.Sele_Only_By_ID(company.Theme_ID);
            ViewData["sitename"] = siiteconfig.Site_Name;
            ViewData["Url"] = theme.Theme_Path;
            #region 展示品牌顾问
            // Each staff member becomes one li whose photo, name, phone and title are HTML-encoded
            // before concatenation.
            List<Auto_Company_Worker> workerlist = valuerinfo.Get_List_By_ID(id);
            string strMsg = "";
            foreach (Auto_Company_Worker item in workerlist)
            {
                strMsg = strMsg + "  <li>" +
                            "<div class=\"staff\"><img src=\"" + HttpUtility.HtmlEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlEncode(item.Name) + "\" /></div>" +
                            "<p>" + HttpUtility.HtmlEncode(item.Name) + "</p>" +
                            "<p>" + HttpUtility.HtmlEncode(item.Tel) + "</p>" +
                            "<p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p>" +
                    "</li>";
            }
            ViewData["valuer_view"] = strMsg;
            #endregion
            #region 读取品牌
            // t accumulates the brand HTML; brand1 and brand2 hold the raw top-level and
            // second-level names of the group currently open, and are compared unencoded.
            string t = "";
            string brand1 = "";
            string brand2 = "";
            if (company.Car != null)
            {
                // Only a list whose first comma sits after its first character is expanded; a
                // single id without a comma leaves brand_list empty.
                if (company.Car.IndexOf(',') > 0)
                {
                    string[] strabrand = company.Car.Split(',');
                    for (int i = 0; i < strabrand.Length; i++)
                    {
                        // Empty entries, such as the trailing one in "12,15,", are skipped. The first
                        // listed entry writes the opening dl.
                        if (strabrand[i] != "")
                        {
                            // Convert.ToInt32 throws on a non-numeric entry, which aborts the
                            // whole action.
                            Auto_Car_Brand item = brandinfo.Sele_Brand_byID(Convert.ToInt32(strabrand[i]));
                            // Walks up two levels: item is the listed model, car1 its parent
                            // series, car2 the series' parent make.
                            Auto_Car_Brand car1 = item != null ? brandinfo.Sele_Brand_byID(item.Pid) : null;
                            Auto_Car_Brand car2 = car1 != null ? brandinfo.Sele_Brand_byID(car1.Pid) : null;//取父ID
                            // An entry whose parent or grandparent is missing is skipped entirely
                            // and adds no markup.
                            if (car2 == null) continue;
                            string name0 = HttpUtility.HtmlEncode(item.Brand_Name);
                            string name1 = HttpUtility.HtmlEncode(car1.Brand_Name);
                            string name2 = HttpUtility.HtmlEncode(car2.Brand_Name);
                            string logo2 = HttpUtility.HtmlEncode(car2.Brand_Logo_Pic);
                            // An empty t means no dl has been opened yet, so the first entry that
                            // reaches here opens the make block and the series heading.
                            if (t == "")//第一个品牌
                            {
                                t = "<dl class=\"brand\">"
                                    + "<dt><img title=\"" + name2 + "\" alt=\"" + name2 + "\" src=\"" + logo2 + "\" />"
                                    + "<span title=\"" + name2 + "\">" + name2 + "</span> </dt>"
                                    + "<dd>";
                                t = t + "<h3 title=\"" + name1 + "\">" + name1 + "</h3>";
                                if(status)
                                {
                                    t = t + "<a title=\"" + name0 + "\" href=\"/dealer/" + id + "/car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                }
                                else if (siiteconfig.If_Domain)
                                {
                                    t = t + "<a title=\"" + name0 + "\" href=\"../car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                }
                                else
                                {
                                    t = t + "<a title=\"" + name0 + "\" href=\"../dealer/" + id + "/car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                }
                                // Recording both names lets later entries tell whether they
                                // continue this series, start a new series under the same make, or
                                // start a new make.
                                brand1 = car2.Brand_Name;
                                brand2 = car1.Brand_Name;
                            }
                            else if (brand2 != car1.Brand_Name)//判断是否是同个品牌类别
                            {
                                // Series changed: if the make also changed, close the current dl
                                // and open a new one; otherwise only a new h3 is added inside the
                                // same dd. Example: ids "12,15,20" where 12 and 15 share series X
                                // under make A and 20 is series Y under make B give dl(A) h3(X)
                                // link12 link15, then a new dl(B) h3(Y) link20.
                                if (brand1 != car2.Brand_Name)
                                {
                                    brand1 = car2.Brand_Name;
                                    brand2 = car1.Brand_Name;
                                    //新的一级品牌分类
                                    t = t + "</dd></dl>" + "<dl class=\"brand\">"
                                        + "<dt><img title=\"" + name2 + "\" alt=\"" + name2 + "\" src=\"" + logo2 + "\" />"
                                        + "<span title=\"" + name2 + "\">" + name2 + "</span> </dt>"
                                        + "<dd>";
                                    //新的二级品牌分类
                                    t = t + "<h3 title=\"" + name1 + "\">" + name1 + "</h3>";
                                    if (status)
                                    {
                                        t = t + "<a title=\"" + name0 + "\" href=\"/dealer/" + id + "/car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                    }
                                    else if (siiteconfig.If_Domain)
                                    {
                                        t = t + "<a title=\"" + name0 + "\" href=\"../car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                    }
                                    else
                                    {
                                        t = t + "<a title=\"" + name0 + "\" href=\"../dealer/" + id + "/car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                    }
                                }
                                else
                                {
                                    // Same make, new series: only brand2 moves, so the make block
                                    // stays open.
                                    brand2 = car1.Brand_Name;
                                    //新的二级品牌分类
                                    t = t + "<h3 title=\"" + name1 + "\">" + name1 + "</h3>";
                                    if (status)
                                    {
                                        t = t + "<a title=\"" + name0 + "\" href=\"/dealer/" + id + "/car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                    }
                                    else if (siiteconfig.If_Domain)
                                    {
                                        t = t + "<a title=\"" + name0 + "\" href=\"../car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                    }
                                    else
                                    {
                                        t = t + "<a title=\"" + name0 + "\" href=\"../dealer/" + id + "/car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                    }
                                }
                            }
                            else
                            {
                                // Same series as the previous entry: just another link appended
                                // under the current h3.
                                if (status)
                                {
                                    t = t + "<a title=\"" + name0 + "\" href=\"/dealer/" + id + "/car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                }
                                else if (siiteconfig.If_Domain)
                                {
                                    t = t + "<a title=\"" + name0 + "\" href=\"../car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                }
                                else
                                {
                                    t = t + "<a title=\"" + name0 + "\" href=\"../dealer/" + id + "/car/" + item.Brand_ID + "\">" + name0 + "</a> ";
                                }
                            }
                        }
                    }
                    // Closes the last open block; if every entry was skipped, t ends up as just
                    // the closing tags.
                    t = t + "</dd></dl>";
                }
            }
            ViewData["brand_list"] = t;
            #endregion
            #region 显示Info和获取城市
            // The city list is driven by the site-wide Area_ID, not by the dealer's own area.
            string cityid = areainfo.Sele_city_ID(siiteconfig.Area_ID);
            ViewData["Pid"] = brandinfo.Sele_Company_Brand(id);
            ViewData["city"] = areainfo.Sele_Area_List(cityid);
            ViewData["company_ID"] = id;
            // Fetches class list 24 with the given placeholder text as its first option.
            ViewData["color"] = classinfo.Sele_Entity_list(24, false, "请选择颜色", "");
            // The login record with the same id supplies the dealer's Area_ID, whose name prefixes
            // the SEO strings.
            Auto_Login b = logindao.Sele_by_ID(id);
            Auto_Area areamodel = areainfo.Get_Entity(b.Area_ID);
            string brandname = "";
            // Brand names are joined with a trailing "|" each; e.g. Brand "3,7" resolving to A and
            // B gives "A|B|", and area X gives the title "【XA|B|询价】" followed by the short name,
            // "-" and the site name.
            if (company.Brand != null && company.Brand != "")
            {
                string[] brands = company.Brand.Split(',');
                for (int i = 0; i < brands.Length; i++)
                {
                    if (brands[i] != "")
                    {
                        Auto_Car_Brand bbb = brandinfo.Sele_Brand_byID(Convert.ToInt32(brands[i]));
                        // A brand id with no matching record leaves bbb null, so reading
                        // Brand_Name throws.
                        brandname = brandname + bbb.Brand_Name + "|";
                    }
                }
            }
            ViewData["companytitle"] = "【" + areamodel.Name + brandname + "询价】" + company.Company_Short_Name + "-" + siiteconfig.Site_Name;
            ViewData["companykeywords"] = areamodel.Name + brandname + "询价";
            // With If_400 the description shows the site 400 number plus "转" plus Tel_400_1;
            // otherwise the company's own sales phone.
            if (company.If_400)
            {
                ViewData["companydescription"] = areamodel.Name + brandname + "询价," + siiteconfig.Site_Name + "提供" + brandname + "询价服务," + company.Company_Short_Name + brandname + "询价【销售电话：" + siiteconfig.Site_400 + "转" + company.Tel_400_1 + "】是您了解" + brandname + "询价首选网站";
            }
            else
            {
                ViewData["companydescription"] = areamodel.Name + brandname + "询价," + siiteconfig.Site_Name + "提供" + brandname + "询价服务," + company.Company_Short_Name + brandname + "询价【销售电话：" + company.Xiao_Shou_Tel + "】是您了解" + brandname + "询价首选网站";
            }
            // Done after the description is built, so the view model's sales and after-sales
            // phones are replaced by the 400 extensions only when If_400 is set.
            if (company.If_400)
            {
                company.Xiao_Shou_Tel = siiteconfig.Site_400 + "转" + company.Tel_400_1;
                company.Shou_Hou_Tel = siiteconfig.Site_400 + "转" + company.Tel_400_2;
            }
            if (siiteconfig.If_Domain)
            {
                ViewData["company_about"] = "../" + id + "/about";
            }
            else
            {
                ViewData["company_about"] = "../" + id + "/about";
            }
            #endregion
            ViewData["site_url"] = siiteconfig.Site_Domain;
            //访问量加1
            companyinfo.Update_Dealer_Views(id);
            //新闻访问加
            newsdao.Update_News_Views(Convert.ToInt32(page));
            // Loaded after the view-count update; page doubles as the news id for the counter, the
            // entity and the body text.
            Auto_News news = newsdao.Sele_entity_by_ID(page);
            ViewData["news_title"] = news.Item_Name_Chang;
            ViewData["views"] = news.Views;
            ViewData["createtime"] = news.Create_Time;
            // The article body string from the news-main repository is passed to the view
            // unchanged in ViewData["html"].
            string str = m.Get_Str(Convert.ToInt32(page));
            ViewData["html"] = str;
            #region 展示新闻
            // The article's class drives both the class name shown and the related list, which is
            // limited to this company and this class.
            Auto_News_Class newsmodel = newsclass.Sele_News_Class_By_ID(news.News_Class_ID);
            ViewData["new_class"] = newsmodel.News_Class_Name;
            List<Auto_News_Company> list_news = newsdao.Sele_News_By_User_ID(id, 6, newsmodel.News_Class_ID);
            string show = "";
            foreach (Auto_News_Company item in list_news)
            {
                // Open companies get links prefixed with their Erji_Dns value; others get routed
                // URLs. In both cases Theme_ID 4 targets the dealer controller and every other
                // theme targets vip.
                if(company.If_Open)
                {
                    if (company.Theme_ID == 4)
                    {
                        // Dates show as month-day without zero padding, e.g. 3-5 for March 5.
                        show = show + "<dd><a href=\"" + HttpUtility.HtmlEncode(company.Erji_Dns) + "/dealer/" + id + "/shownews/" + item.News_ID + "\">"
                               + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Duan) + "</a><span>" + item.Auto_News.Create_Time.Month + "-" + item.Auto_News.Create_Time.Day + "</span></dd>";
                    }
                    else
                    {
                        show = show + "<dd><a href=\"" + HttpUtility.HtmlEncode(company.Erji_Dns) + "/vip/" + id + "/shownews/" + item.News_ID + "\">"
                               + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Duan) + "</a><span>" + item.Auto_News.Create_Time.Month + "-" + item.Auto_News.Create_Time.Day + "</span></dd>";
                    }
                }
                else
                {
                    if (company.Theme_ID == 4)
                    {
                        show = show + "<dd><a href=\"" + Url.Action("shownews", "dealer", new { id = id, page = item.News_ID }) + "\">"
                               + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Duan) + "</a><span>" + item.Auto_News.Create_Time.Month + "-" + item.Auto_News.Create_Time.Day + "</span></dd>";
                    }
                    else
                    {
                        show = show + "<dd><a href=\"" + Url.Action("shownews", "vip", new { id = id, page = item.News_ID }) + "\">"
                               + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Duan) + "</a><span>" + item.Auto_News.Create_Time.Month + "-" + item.Auto_News.Create_Time.Day + "</span></dd>";
                    }
                }
            }
            ViewData["list_news"] = show;
            #endregion
            #region 读取微博配置
            // Discussion and share settings come from one site-wide record, independent of the
            // dealer.
            Auto_Sys_Wei_Bo weibo = wiboinfo.Sele();
            ViewData["dicuss"] = weibo.Disuss;
            ViewData["share"] = weibo.share;
            #endregion
            base.Dispose();
            // The company entity, possibly with rewritten phone numbers, is the view model.
            return View(company);
        }
        #region 随机生成优惠券
        ///   <summary>              
        ///   生成随机字符串              
        ///   </summary>              
        ///   <param   name="length">生成的字符串的长度</param>              
        ///   <returns> 随机字符串 </returns>              
        public static string CreatePass(int length)
        {
            // Builds a string of length characters, each picked independently; a length of zero or
            // less returns an empty string.
            StringBuilder sb = new StringBuilder();
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                // One 4-byte buffer is refilled on every iteration and gives 32 random bits per
                // character.
                byte[] buffer = new byte[4];
                for (int k = 0; k < length; k++)
                {
                    rng.GetBytes(buffer);
                    uint value = BitConverter.ToUInt32(buffer, 0);
                    // The unsigned value is reduced modulo the 35-entry set; e.g. 1000 % 35 = 20
                    // selects "K" (indexes 0-9 are digits, 10 is "A").
                    sb.Append(_allChar[value % (uint)_allChar.Length]);
                }
            }
            // The set holds the ten digits and the uppercase letters except "V", so output never
            // contains "V" or lowercase letters.
            return sb.ToString();
        }
        //可以用的字符串们
        private static readonly string[] _allChar = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "W", "X", "Y", "Z" };
        #endregion
    }
}
