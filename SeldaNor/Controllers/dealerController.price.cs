/*
 * Renders a dealer's model price page by loading the dealer record, the site configuration and the
 * dealer's theme, then building HTML fragments into ViewData for the view to emit. The dealer's
 * comma-separated Car list is walked twice through the brand repository. The first pass builds a
 * make, series and model navigation tree whose link style depends on the request host and the
 * site's If_Domain flag. The second pass builds a price list grouped by series, with factory
 * price, dealer price and spec fields per model. Names, paths and spec values placed in these
 * fragments go through HtmlText, and the page title, keywords and description are composed before
 * the dealer's view count is updated.
 */
#region using NameSpaces
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using IException;
using Unity;
using System;
#endregion

namespace SeldaNor.Controllers
{
    /// <summary>
    /// 控制器类：dealerController
    /// </summary>
    public partial class dealerController : Controller
    {
        /// <summary>
        /// While a cached response for this action is served, the method body does not run, so
        /// every repository call below, including the view count update, happens only when the
        /// cache misses.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult price(int id)
        {
            #region InitializeController
            #region IOC

            my_container.RegisterType<DoMain.IRepository.IRep_Auto_News, DoMain.Repository.Rep_Auto_News>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Company_Info, DoMain.Repository.Rep_Auto_Company_Info>();

            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Car_Brand, DoMain.Repository.Rep_Auto_Car_Brand>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Sys_Config, DoMain.Repository.Rep_Auto_Sys_Config>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_User_Company_Theme, DoMain.Repository.Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Can_Shu, DoMain.Repository.Rep_Auto_Can_Shu>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Car_Price, DoMain.Repository.Rep_Auto_Car_Price>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Login, DoMain.Repository.Rep_Auto_Login>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Area, DoMain.Repository.Rep_Auto_Area>();

            #endregion

            #endregion


            // Concrete repository classes are resolved from the container and used through their
            // interfaces for the rest of the request.
            DoMain.IRepository.IRep_Auto_Area iauto_area = my_container.Resolve<DoMain.Repository.Rep_Auto_Area>();
            DoMain.IRepository.IRep_Auto_Login iauto_login = my_container.Resolve<DoMain.Repository.Rep_Auto_Login>();

            DoMain.IRepository.IRep_Auto_Car_Price iCarPrice = my_container.Resolve<DoMain.Repository.Rep_Auto_Car_Price>();
            DoMain.IRepository.IRep_Auto_Can_Shu iCanShu = my_container.Resolve<DoMain.Repository.Rep_Auto_Can_Shu>();
            DoMain.IRepository.IRep_Auto_Car_Brand iCarBrand = my_container.Resolve<DoMain.Repository.Rep_Auto_Car_Brand>();
            DoMain.IRepository.IRep_Auto_Company_Info idealer = my_container.Resolve<DoMain.Repository.Rep_Auto_Company_Info>();
            DoMain.IRepository.IRep_Auto_News inews = my_container.Resolve<DoMain.Repository.Rep_Auto_News>();

            DoMain.IRepository.IRep_Auto_User_Company_Theme itheme = my_container.Resolve<DoMain.Repository.Rep_Auto_User_Company_Theme>();
            DoMain.IRepository.IRep_Auto_Sys_Config isysConfig = my_container.Resolve<DoMain.Repository.Rep_Auto_Sys_Config>();
            // The dealer record is dereferenced right away (Theme_ID, Car, Brand), so the id must
            // name an existing dealer.
            Auto_Company_Info modle = idealer.Sele_entity(id);

            Auto_Sys_Config Sys = isysConfig.Sele_Config();
            // The theme is looked up through the dealer's own Theme_ID, and its Theme_Path is
            // handed to the view as "Url".
            Auto_User_Company_Theme theme = itheme.Sele_Only_By_ID(modle.Theme_ID);
            this.ViewData["sitename"] = Sys.Site_Name;
            this.ViewData["Url"] = theme.Theme_Path;
            // The first label of the request host picks the link style. A host of the form
            // dealer.<domain> leaves urltype false and gets relative links, while any other first
            // label sets urltype and gets absolute "/dealer/{id}/car/{model}" links.
            System.Uri my_Url = new System.Uri(Request.Url.ToString());
            string groupID = my_Url.Host;
            string[] url = groupID.Split('.');
            bool urltype = false;
            if (url[0] != "dealer")
            {
                urltype = true;
            }
            // listcar accumulates the navigation markup. retTag and cname hold the make name and
            // series name of the previous listed entry, which later entries are compared against.
            string listcar = "";
            string brand_name = "", retTag = "", cname = "";
            // The tree is built only when Car contains a comma after its first character. A single
            // id with no comma, such as "12", yields an empty brand_list, while "12," is listed.
            if (modle.Car != null && modle.Car.IndexOf(',') > 0)
            {
                string[] cars = modle.Car.Split(',');
                for (int i = 0; i < cars.Length; i++)
                {
                    // Empty pieces, such as the one after a trailing comma, are skipped.
                    // Convert.ToInt32 tolerates surrounding spaces but throws on any non-numeric
                    // piece.
                    if (cars[i] != "")
                    {
                        // Each car id is a model. Its Pid gives the series (brand2), and the
                        // series' Pid gives the make (brand3). An id that does not sit three
                        // levels deep is skipped.
                        DoMain.Models.Auto_Car_Brand brand = iCarBrand.Sele_Brand_byID(Convert.ToInt32(cars[i]));
                        DoMain.Models.Auto_Car_Brand brand2 = brand != null ? iCarBrand.Sele_Brand_byID(brand.Pid) : null;
                        DoMain.Models.Auto_Car_Brand brand3 = brand2 != null ? iCarBrand.Sele_Brand_byID(brand2.Pid) : null;
                        if (brand3 == null) continue;
                        // The first listed entry opens a make block with logo and name, then a
                        // series heading, then the model link.
                        if (listcar == "")
                        {
                            listcar = @"<dl class=""brand""><dt><img title=""" + HtmlText(brand3.Brand_Name) + @""" alt=""" + HtmlText(brand3.Brand_Name) + @""" src=""" + HtmlText(brand3.Brand_Logo_Pic) + @""" /><span title=""" + HtmlText(brand3.Brand_Name) + @""">" + HtmlText(brand3.Brand_Name) + "</span> </dt><dd>";
                            // retTag briefly holds the opening markup here and is reset to the
                            // make name at the end of this branch.
                            retTag = listcar;
                            listcar = retTag + @"<h3 title=""" + HtmlText(brand2.Brand_Name) + @""">" + HtmlText(brand2.Brand_Name) + "</h3>";
                            // In relative mode, If_Domain chooses "../{id}/car/{model}" over
                            // "../dealer/{id}/car/{model}".
                            if (urltype)
                            {
                                listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""/dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                            }
                            else
                            {
                                if (Sys.If_Domain)
                                {
                                    listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""../" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                }
                                else
                                {
                                    listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""../dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                }

                            }
                            // Storing both names lets the next entry decide whether it needs a new
                            // make block, a new series heading or just another link.
                            retTag = brand3.Brand_Name; cname = brand2.Brand_Name;
                        }
                        else
                        {
                            // Grouping compares only with the previous entry, so ids must be
                            // ordered by make and series to group. For models 10 and 11 in series
                            // A of make X, 12 in series B of make X and 13 in series C of make Y,
                            // the output is make X with heading A (links 10 and 11) and heading B
                            // (link 12), then make Y with heading C (link 13).
                            if (cname != brand2.Brand_Name)
                            {
                                // A different make closes the open dd and dl and starts a new make
                                // block with its own series heading.
                                if (retTag != brand3.Brand_Name)
                                {
                                    retTag = brand3.Brand_Name;
                                    cname = brand2.Brand_Name;
                                    listcar = listcar + @"</dd></dl><dl class=""brand""><dt><img title=""" + HtmlText(brand3.Brand_Name) + @""" alt=""" + HtmlText(brand3.Brand_Name) + @""" src=""" + HtmlText(brand3.Brand_Logo_Pic) + @""" /><span title=""" + HtmlText(brand3.Brand_Name) + @""">" + HtmlText(brand3.Brand_Name) + "</span> </dt><dd>";
                                    listcar = listcar + @"<h3 title=""" + HtmlText(brand2.Brand_Name) + @""">" + HtmlText(brand2.Brand_Name) + "</h3>";
                                    if (urltype)
                                    {
                                        listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""/dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                    }
                                    else
                                    {
                                        if (Sys.If_Domain)
                                        {
                                            listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""../" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                        }
                                        else
                                        {
                                            listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""../dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                        }
                                    }
                                }
                                else
                                {
                                    // Same make but a new series: only a new h3 heading is added
                                    // inside the open dd.
                                    cname = brand2.Brand_Name;
                                    listcar = listcar + @"<h3 title=""" + HtmlText(brand2.Brand_Name) + @""">" + HtmlText(brand2.Brand_Name) + "</h3>";
                                    if (urltype)
                                    {
                                        listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""/dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                    }
                                    else
                                        if (urltype)
                                        {
                                            listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""/dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                        }
                                        else
                                        {
                                            if (Sys.If_Domain)
                                            {
                                                listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""../" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                            }
                                            else
                                            {
                                                listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""../dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                            }
                                        }
                                }
                            }
                            else
                            {
                                // Same series as the previous entry: only the model link is
                                // appended.
                                if (urltype)
                                {
                                    listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""/dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                }
                                else
                                {
                                    if (urltype)
                                    {
                                        listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""/dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                    }
                                    else
                                    {
                                        if (Sys.If_Domain)
                                        {
                                            listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""../" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                        }
                                        else
                                        {
                                            listcar = listcar + @"<a title=""" + HtmlText(brand.Brand_Name) + @""" href=""../dealer/" + id + "/car/" + brand.Brand_ID + @""">" + HtmlText(brand.Brand_Name) + @"</a> ";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Closes the last make block. This runs whenever Car passed the comma check, even
                // when every entry was skipped.
                listcar = listcar + "</dd></dl>";
            }
            this.ViewData["brand_list"] = listcar;


            // The dealer id is passed as a string, and each returned item carries the news record
            // used below.
            List<Auto_News_Company> list2 = inews.Sele_Any_News_By_ID(id.ToString(), 7, 16);//品牌最新活动
            string newslist = "";
            foreach (Auto_News_Company item2 in list2)
            {
                // The date is month and day without zero padding, so the fifth of March shows as
                // "3-5". The link and title are HTML-encoded.
                newslist = newslist + @"<li><span>" + item2.Auto_News.Create_Time.Month + "-" + item2.Auto_News.Create_Time.Day + @"</span><a href=""" + HtmlText(item2.Auto_News.Link) + @""">" + HtmlText(item2.Auto_News.Item_Name_Duan) + @"</a></li>";
            }

            this.ViewData["cuxiao"] = newslist;

            // dispricelist accumulates the price list, and cname2 holds the previous entry's
            // series name for grouping.
            string dispricelist = "", pricelist = "", cname2 = "";
            if (modle.Car != null && modle.Car.IndexOf(',') > 0)
            {
                string[] cars = modle.Car.Split(',');
                for (int i = 0; i < cars.Length; i++)
                {
                    if (cars[i] != "")
                    {
                        DoMain.Models.Auto_Car_Brand brand = iCarBrand.Sele_Brand_byID(Convert.ToInt32(cars[i]));
                        DoMain.Models.Auto_Car_Brand brand2 = brand != null ? iCarBrand.Sele_Brand_byID(brand.Pid) : null;
                        // Only the series level is needed here, so a model whose series has no
                        // parent make is still priced here even though the navigation pass skipped
                        // it.
                        if (brand2 == null) continue;
                        // The first entry opens a series caption and list. Each later change of
                        // series closes the open ul and opens a new caption and list, again
                        // comparing only with the previous entry.
                        if (cname2 != "")
                        {
                            if (brand2.Brand_Name != cname2)
                            {
                                dispricelist = dispricelist + "</ul>" + @"<div class=""carinfo"">" + HtmlText(brand2.Brand_Name) + "</div>" + @"<ul class=""list-thumb"">";
                            }
                            cname2 = brand2.Brand_Name;
                        }
                        else
                        {
                            dispricelist = dispricelist + @"<div class=""carinfo"">" + HtmlText(brand2.Brand_Name) + "</div>" + @"<ul class=""list-thumb"">";
                            cname2 = brand2.Brand_Name;
                        }
                        // The factory price and the dealer's price interval are both keyed by
                        // model id, the latter also by dealer id, and are shown in units of 万元.
                        string price = iCanShu.Get_Factory_Price(brand.Brand_ID);
                        // The spec string is split on commas and read by position: 0 is level, 1
                        // is body structure, 2 is drive type and 3 is engine, so it must have at
                        // least four fields.
                        string[] pstring = iCanShu.Sele_Dealer_Entity(brand.Brand_ID).Split(',');
                        string mendian_price = iCarPrice.Sele_Dealer_Price_interval(brand.Brand_ID, id);
                        // Unlike the navigation tree, these links are always relative
                        // ("../{id}/car/{model}", "../{id}/inquery", "../{id}/drive") whatever the
                        // host or If_Domain.
                        dispricelist = dispricelist + @"<li class=""list-item""><div class=""imgbox120""><a href=""../" + id + "/car/" + brand.Brand_ID
                                    + @"""><img src=""" + HtmlText(brand.Url4) + @""" alt=""" + HtmlText(brand.Brand_Name) + @""" /></a></div><div class=""list-item-content""><div class=""list-item-content-title""><a class=""topicLink"" href=""../" + id + "/car/" + brand.Brand_ID
                                    + @""">" + HtmlText(brand.Brand_Name) + @"</a></div><div class=""list-item-content-meta""><span>指导价：" + HtmlText(price)
                                    + @"万元</span><span>本店价：<i>" + HtmlText(mendian_price)
                                    + @"万元</i></span><span>发动机：" + HtmlText(pstring[3])
                                    + @"</span><span>驱动方式：" + HtmlText(pstring[2])
                                    + @"</span><span>级别：" + HtmlText(pstring[0])
                                    + @"</span><span>车身结构：" + HtmlText(pstring[1])
                                    + @"</span></div></div><span class=""list-item-block""><a class=""abtn_arrow_blue_r""  href=""../" + id + "/inquery\"><em>询问底价</em></a><br /><a class=\"abtn_arrow_blue_r\" href=\"../" + id + "/drive\"><em>申请试驾</em></a></span></li>";
                    }
                }
                // Closes the last open ul. It is appended whenever Car passed the comma check.
                dispricelist = dispricelist + "</ul>";
            }

            this.ViewData["brand_list_price"] = dispricelist;
            Auto_Login company = iauto_login.Sele_by_ID(id);
            DoMain.Models.Auto_Area isp = iauto_area.Get_Entity(company.Area_ID);

            string brandlist = "";
            #region 代理品牌
            if (modle.Brand != null && modle.Brand != "")
            {
                string[] brands = modle.Brand.Split(',');
                for (int i = 0; i < brands.Length; i++)
                {
                    if (brands[i] != "")
                    {
                        DoMain.Models.Auto_Car_Brand brand = iCarBrand.Sele_Brand_byID(Convert.ToInt32(brands[i]));
                        brandlist = brandlist + brand.Brand_Name + "|";
                    }
                }
            }

            #endregion

            // Title and keywords combine the dealer's short name with the site name.
            this.ViewData["companytitle"] = @"【车型报价】_" + modle.Company_Short_Name + "-" + Sys.Site_Name;
            this.ViewData["companykeywords"] = @"" + modle.Company_Short_Name + ",车型报价";

            // With If_400 set, the sales number in the description is the site-wide 400 number
            // plus the dealer's extension Tel_400_1; otherwise it is the dealer's own
            // Xiao_Shou_Tel.
            if (modle.If_400)
            {
                this.ViewData["companydescription"] = Sys.Site_Name + "为您提供" + modle.Company_Name + "【销售电话：" + Sys.Site_400 + "转" + modle.Tel_400_1 + "】车型报价大全,最新报价优惠信息。"
                + modle.Company_Name + "店面地址：" + modle.Address;
            }
            else
            {
                this.ViewData["companydescription"] = Sys.Site_Name + "为您提供" + modle.Company_Name + "【销售电话：" + modle.Xiao_Shou_Tel + "】车型报价大全,最新报价优惠信息。"
             + modle.Company_Name + "店面地址：" + modle.Address;
            }

            // The model passed to the view gets its sales and after-sales phones replaced by
            // 400-number forms, using Tel_400_1 and Tel_400_2 respectively. This runs after the
            // description, which builds its own copy from Site_400.
            if (modle.If_400)
            {
                modle.Shou_Hou_Tel = Sys.Site_400 + "转" + modle.Tel_400_2;
                modle.Xiao_Shou_Tel = Sys.Site_400 + "转" + modle.Tel_400_1;
            }
            this.ViewData["site_url"] = Sys.Site_Domain;
            // The view counter for this dealer id is updated as the last repository call, after
            // all ViewData has been filled.
            idealer.Update_Dealer_Views(id);

            this.Dispose();
            return View(modle);
        }

        /// <summary>
        /// HtmlEncode escapes &lt;, &gt;, &amp; and double quotes, so the result can sit both in
        /// element text and inside the double-quoted attributes built above.
        /// </summary>
        private static string HtmlText(string value)
        {
            return HttpUtility.HtmlEncode(value);
        }
    }
}
