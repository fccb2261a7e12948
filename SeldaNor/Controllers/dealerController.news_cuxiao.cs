/*
 * Builds a dealer's news listing page. It resolves repositories from my_container and loads the
 * dealer's company record, the site config and the dealer's theme. From these it assembles HTML
 * fragments and SEO strings into ViewData: a staff list, a grouped brand tree, a short news list,
 * category tabs and a pager. The page argument carries the news category and the page number. The
 * method then increments the dealer's view counter and renders the company record as the model,
 * while a second action only returns its view.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using DoMain.IRepository;
using DoMain;

namespace SeldaNor.Controllers
{
    public partial class dealerController : Controller
    {
        /// <summary>
        /// While a cached response is being served, this body does not run, so the view-count
        /// update at the end only happens when the cache misses.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult news(int id, string page)
        {
            // These calls map each interface to its repository class in my_container on every
            // request. The Resolve calls below ask for the concrete classes directly.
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
            IRep_Auto_Public public_rep = my_container.Resolve<Rep_Auto_Public>();
            IRep_Auto_News_Class newsClass_rep = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Login login_rep = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_News news_rep = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Car_Brand carbrand_rep = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area autoarea_rep = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Worker Company_Worker_rep = my_container.Resolve<Rep_Auto_Company_Worker>();
            IRep_Auto_User_Company_Theme Theme_rep = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Sys_Config system_rep = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info compony_rep = my_container.Resolve<Rep_Auto_Company_Info>();

            // The same id keys the company record, its workers, its news, its login row and the
            // view counter. The company's Theme_ID picks the theme whose path the view receives.
            Auto_Company_Info com_info = compony_rep.Sele_entity(id);
            Auto_Sys_Config Config = system_rep.Sele_Config();
            Auto_User_Company_Theme theme = Theme_rep.Sele_Only_By_ID(com_info.Theme_ID);
            ViewData["sitename"] = Config.Site_Name;
            ViewData["Url"] = theme.Theme_Path;
            List<Auto_Company_Worker> company_worker = Company_Worker_rep.Get_List_By_ID(id);
            string valuer_view = "";
            foreach (var item in company_worker)
            {
                // Each worker becomes one list item. Every value is HTML-encoded for its position,
                // attribute or text, so the stored values cannot alter the markup.
                valuer_view += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer_view;
            string brand_list = "";
            string temp = "";
            string temp1 = "";
            // Car holds comma-separated brand ids. IndexOf(',') > 0 requires a comma after the
            // first character, so "12" alone yields an empty brand list while "12," or "12,40" is
            // processed.
            if (com_info.Car != null && com_info.Car != "" && com_info.Car.IndexOf(',') > 0)
            {
                string[] carlist = com_info.Car.Split(',');
                for (int i = 0; i < carlist.Length; i++)
                {
                    if (carlist[i] != "")
                    {
                        // Each id is walked up two parent levels through Pid: brand, then
                        // sub-brand, then root brand. If any level is missing the entry is
                        // skipped. A non-numeric id makes Convert.ToInt32 throw.
                        Auto_Car_Brand Brand = carbrand_rep.Sele_Brand_byID(Convert.ToInt32(carlist[i]));
                        Auto_Car_Brand sub_Brand = Brand != null ? carbrand_rep.Sele_Brand_byID(Brand.Pid) : null;
                        Auto_Car_Brand Root_Brand = sub_Brand != null ? carbrand_rep.Sele_Brand_byID(sub_Brand.Pid) : null;
                        if (Root_Brand == null) continue;
                        string brandName = HttpUtility.HtmlAttributeEncode(Brand.Brand_Name);
                        string subName = HttpUtility.HtmlAttributeEncode(sub_Brand.Brand_Name);
                        string rootName = HttpUtility.HtmlAttributeEncode(Root_Brand.Brand_Name);
                        string rootLogo = HttpUtility.HtmlAttributeEncode(Root_Brand.Brand_Logo_Pic);
                        // temp and temp1 hold the root and sub-brand names of the group currently
                        // open. Example: for ids A, B, C, D with parents S1/R1, S1/R1, S2/R1 and
                        // S3/R2, A opens an R1 dt/dd with h3 S1 and a link. B adds only a link. C
                        // adds h3 S2 and a link. D closes the dd and opens an R2 group. Only
                        // consecutive entries merge, so the order of the ids decides the grouping.
                        if (brand_list == "")
                        {
                            brand_list = "<dt><img title=\"" + rootName + "\" alt=\"" + rootName + "\" src=\"" + rootLogo + "\" /><span title=\"" + rootName + "\">" + rootName + "</span> </dt><dd>";
                            brand_list += "<h3 title=\"" + subName + "\">" + subName + "</h3>";
                            brand_list += "<a title=\"" + brandName + "\" href=\"\">" + brandName + "</a> ";
                            temp = Root_Brand.Brand_Name;
                            temp1 = sub_Brand.Brand_Name;
                        }
                        else
                        {
                            // The root name is compared only after the sub-brand name has changed.
                            if (temp1 != sub_Brand.Brand_Name)
                            {
                                if (temp != Root_Brand.Brand_Name)
                                {
                                    temp = Root_Brand.Brand_Name;
                                    temp1 = sub_Brand.Brand_Name;
                                    brand_list += "</dd><dt><img title=\"" + rootName + "\" alt=\"" + rootName + "\" src=\"" + rootLogo + "\" /><span title=\"" + rootName + "\">" + rootName + "</span> </dt><dd>";
                                    brand_list += "<h3 title=\"" + subName + "\">" + subName + "</h3>";
                                    brand_list += "<a title=\"" + brandName + "\" href=\"\">" + brandName + "</a> ";
                                }
                                else
                                {
                                    temp1 = sub_Brand.Brand_Name;
                                    brand_list += "<h3 title=\"" + subName + "\">" + subName + "</h3>";
                                    brand_list += "<a title=\"" + brandName + "\" href=\"\">" + brandName + "</a> ";
                                }
                            }
                            else
                            {
                                brand_list += "<a title=\"" + brandName + "\" href=\"\">" + brandName + "</a> ";
                            }
                        }
                    }
                }
                // This closes the dd left open by the last group.
                brand_list += "</dd>";
            }
            ViewData["brand_list"] = brand_list;
            // These are the dealer's news items, fetched with the id passed as a string and the
            // fixed arguments 7 and 16. Each item's date is written as month-day without padding,
            // for example 3-5.
            List<Auto_News_Company> company_news = news_rep.Sele_Any_News_By_ID(id.ToString(), 7, 16);
            string cuxiao_html = "";
            foreach (Auto_News_Company item in company_news)
            {
                cuxiao_html +="<li><span>" +item.Auto_News.Create_Time.Month +"-"+ item.Auto_News.Create_Time.Day + "</span><a href=\"" + HttpUtility.HtmlAttributeEncode(item.Auto_News.Link) + "\">" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Duan) + "</a></li>";
            }
            ViewData["cuxiao"] = cuxiao_html;
            // page must look like "<classId>_<pageNo>", for example "3_2" for category 3, page 2,
            // where class 0 means all categories. A value with no underscore throws
            // IndexOutOfRangeException, and a non-numeric part throws FormatException.
            string[] fenye_list = page.Split('_');
            int fenye = Convert.ToInt32(fenye_list[1]);
            string newstype = fenye_list[0];
            ViewData["news_class_ID"] = fenye_list[0];
            int News_Pid = Convert.ToInt32(fenye_list[0]);
            Auto_News_Class newsclass = newsClass_rep.Sele_News_Class_By_ID(News_Pid);
            // The dealer's news count for this category is queried here, and again below for the
            // pager.
            ViewData["all_count"] = news_rep.Get_Dealer_Count(id.ToString(), News_Pid);
            ViewData["news_list"] = news_rep.Sele_Dealer_News_List(id.ToString(), News_Pid, fenye, this.Url.RequestContext);
            // The tabs come from the news classes whose parent is 14. They follow the
            // all-categories link, and whichever tab matches the requested class gets the current
            // CSS class.
            List<Auto_News_Class> allClass = newsClass_rep.Sele_Auto_News_Class_Pid(14);
            string news_type = "<a href=\"../news/0_1\" id=\"a0\">全部</a>";
            if (newstype == "0")
            {
                news_type = "<a class=\"current\" href=\"../news/0_1\" id=\"a0\">全部</a>";
            }

            for (int i = 0; i < allClass.Count; i++)
            {
                if (allClass[i].News_Class_ID.ToString() == newstype)
                {
                    news_type = news_type + "<a class=\"current\" href=\"../news/" + allClass[i].News_Class_ID + "_1\" id=\"a0\">" + HttpUtility.HtmlEncode(allClass[i].News_Class_Name) + "</a>";
                }
                else
                {
                    news_type = news_type + "<a href=\"../news/" + allClass[i].News_Class_ID + "_1\" id=\"a0\">" + HttpUtility.HtmlEncode(allClass[i].News_Class_Name) + "</a>";
                }
            }
            ViewData["news_type"] = news_type;
            int count = news_rep.Get_Dealer_Count(id.ToString(), News_Pid);
            ViewData["count"] = count;
            // This is a ceiling division by the page size of 10. For 23 items, 2.3 converts to 2,
            // which is less than 2.3, so the result becomes 3. For 27 items, 2.7 rounds to 3 and
            // stays 3. For 25 items, 2.5 rounds to even 2, which is less than 2.5, giving 3.
            double temppagecount = Convert.ToDouble(count) / 10;
            int pagecount = Convert.ToInt32(temppagecount);
            if (temppagecount > pagecount)
            {
                pagecount += 1;
            }
            // If_Open picks the pager's base URL: either the fixed "/dealer/{id}/news" path or the
            // routed URL for this action. The pager uses 10 items per page.
            if (com_info.If_Open)
            {
                ViewData["page"] = public_rep.mypage("/dealer/" + id + "/news", fenye_list[0], count, Convert.ToInt32(fenye_list[1]), 10);
            }
            else
            {
                ViewData["page"] = public_rep.mypage(Url.Action("news", "dealer", new { id = id }), fenye_list[0], count, Convert.ToInt32(fenye_list[1]), 10);
            }
            // The login row with the same id supplies Area_ID, and that area's name leads the page
            // title.
            Auto_Login login = login_rep.Sele_by_ID(id);
            Auto_Area arealist = autoarea_rep.Get_Entity(login.Area_ID);
            string brandlist = "";
            // Brand is a comma-separated list of brand ids, turned into names each followed by
            // "|". For example "5,9" gives "NameA|NameB|". Unlike Car, a single id with no comma
            // is still used.
            if (com_info.Brand != null && com_info.Brand != "")
            {
                string[] Brand1 = com_info.Brand.Split(',');
                for (int i = 0; i < Brand1.Length; i++)
                {
                    if (Brand1[i] != "")
                    {
                        Auto_Car_Brand Brand2 = carbrand_rep.Sele_Brand_byID(Convert.ToInt32(Brand1[i]));
                        brandlist = brandlist + Brand2.Brand_Name + "|";
                    }
                }
            }

            // Class 0 uses generic wording in the title, keywords and description. Any other class
            // inserts that class's name. If_400 decides which phone goes into the description: the
            // site's 400 number with the company's extension, or the company's sales phone.
            if (News_Pid == 0)
            {
                ViewData["companytitle"] = "【" + arealist.Name + brandlist + "资讯】" + com_info.Company_Short_Name + "-" + Config.Site_Name;
                ViewData["companykeywords"] = brandlist + "资讯";
                if (com_info.If_400)
                {
                    ViewData["companydescription"] = com_info.Company_Short_Name + brandlist + "资讯，" + Config.Site_Name + "提供" + brandlist + "各种车型最新资讯," + com_info.Company_Short_Name + brandlist + "新车到店，资讯【销售电话：" + Config.Site_400 + "转" + com_info.Tel_400_1 + "】是您了解" + brandlist + "资讯首选网站";
                }
                else
                {
                    ViewData["companydescription"] = com_info.Company_Short_Name + brandlist + "资讯，" + Config.Site_Name + "提供" + brandlist + "各种车型最新资讯," + com_info.Company_Short_Name + brandlist + "新车到店，资讯【销售电话：" + com_info.Xiao_Shou_Tel + "】是您了解" + brandlist + "资讯首选网站";
                }
            }
            else
            {
                ViewData["companytitle"] = "【" + arealist.Name + brandlist + newsclass.News_Class_Name + "】" + com_info.Company_Short_Name + "-" + Config.Site_Name;
                ViewData["companykeywords"] = brandlist + newsclass.News_Class_Name;
                if (com_info.If_400)
                {
                    ViewData["companydescription"] = com_info.Company_Short_Name + brandlist + newsclass.News_Class_Name + "，" + Config.Site_Name + "提供" + brandlist + "各种车型最新" + newsclass.News_Class_Name + "," + com_info.Company_Short_Name + brandlist + "新车到店，" + newsclass.News_Class_Name + "【销售电话：" + Config.Site_400 + "转" + com_info.Tel_400_1 + "】是您了解" + brandlist + newsclass.News_Class_Name + "首选网站";
                }
                else
                {
                    ViewData["companydescription"] = com_info.Company_Short_Name + brandlist + newsclass.News_Class_Name + "，" + Config.Site_Name + "提供" + brandlist + "各种车型最新" + newsclass.News_Class_Name + "," + com_info.Company_Short_Name + brandlist + "新车到店，" + newsclass.News_Class_Name + "【销售电话：" + com_info.Xiao_Shou_Tel + "】是您了解" + brandlist + newsclass.News_Class_Name + "首选网站";
                }
            }
            // The model's phone fields are overwritten only after the SEO strings are built, so
            // the view shows the 400 number with the extension instead of the stored numbers.
            if (com_info.If_400)
            {
                com_info.Xiao_Shou_Tel = Config.Site_400 + "转" + com_info.Tel_400_1;
                com_info.Shou_Hou_Tel = Config.Site_400 + "转" + com_info.Tel_400_2;
            }
            if (Config.If_Domain)
            {
                ViewData["company_about"] = "../about";
            }
            else
            {
                ViewData["company_about"] = "../about";
            }
            ViewData["site_url"] = Config.Site_Domain;
            // The view count is updated last, so any exception earlier in the method leaves it
            // unchanged.
            compony_rep.Update_Dealer_Views(id);
            return View(com_info);
        }

        /// <summary>
        /// This action renders its view with no model and no ViewData.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult cuxiao()
        {
            return View();
        }
    }
}
