/*
 * Builds the dealer home page for company id and renders it through the view, or returns 404 when
 * the company is not found. Only companies with Theme_ID 4 get the page; any other theme is
 * redirected to the vip controller. For theme 4 the action loads company, system config and theme
 * records, then builds several HTML fragments as strings (brand tree, staff, picture slides, news,
 * recommended cars, messages) plus SEO title, keywords and description, and puts them all in
 * ViewData. Most links use one three-way rule: root-relative "/dealer/{id}/..." when the request
 * host's first label is not "dealer", "../{id}/..." when SysModel.If_Domain is set, else
 * "../dealer/{id}/...". The view counter is updated last, just before the view is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using IException;
namespace SeldaNor.Controllers
{
    public partial class dealerController : Controller//车市第二版 经销商网站
    {
        /// <summary>
        /// The cache profile's settings live in configuration; when a response is served from the
        /// output cache the action body does not run, so the view counter update at the end only
        /// happens on cache misses.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult index(int id)
        {
            // Each repository interface is mapped to its concrete class on my_container; this runs
            // on every request that reaches the action body.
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
            
            // The concrete repository classes are resolved directly and held in interface-typed
            // locals, which are the only handles the rest of the method uses.
            IRep_Auto_Che_Sheng car = my_container.Resolve<Rep_Auto_Che_Sheng>();
            IRep_Auto_Di_Pan ref_di = my_container.Resolve<Rep_Auto_Di_Pan>();
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Area arear = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Message message = my_container.Resolve<Rep_Auto_Company_Message>();
            IRep_Auto_Can_Shu canshu = my_container.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Car_Price price = my_container.Resolve<Rep_Auto_Car_Price>();
            IRep_Auto_News news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Company_Worker worker = my_container.Resolve<Rep_Auto_Company_Worker>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_User_Company_Theme theme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Sys_Config sys_config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info company = my_container.Resolve<Rep_Auto_Company_Info>();
            

                Auto_Company_Info model = company.Sele_entity(id);//载入厂商的基本信息
                // A missing company stops here with 404, before the system config is loaded or any
                // ViewData is set.
                if (model == null) return HttpNotFound();
                Auto_Sys_Config SysModel = sys_config.Sele_Config();//载入系统参数
                // Only theme 4 builds the dealer page; for every other theme control skips to the
                // redirect at the end of the method.
                if (model.Theme_ID == 4)//载入经销商专用经销商页面
                {
                    // theme_model supplies Theme_Path, which the view receives as its template
                    // location.
                    Auto_User_Company_Theme theme_model = theme.Sele_Only_By_ID(model.Theme_ID);//是否有这个主题
                    // The phone fields are overwritten on the model itself, so the view and the
                    // later title and description fallbacks see the combined number; for example
                    // Site_400 "4001234567" with Tel_400_1 "8" gives "4001234567转8".
                    if (model.If_400 == true)
                    {
                        model.Xiao_Shou_Tel = SysModel.Site_400 + "转" + model.Tel_400_1;
                        model.Shou_Hou_Tel = SysModel.Site_400 + "转" + model.Tel_400_2;
                    }
                    ViewData["sitename"] = SysModel.Site_Name;//载入网站名称
                    ViewData["Url"] = theme_model.Theme_Path;//载入经销商页面首页模版位置

                    //载入对应的生产的品牌
                    Uri MyUrl = new Uri(Request.Url.ToString());
                    // The host is split on dots and only its first label is checked: a host whose
                    // first label is "dealer" leaves If_Domain false, any other first label sets
                    // it true.
                    string host = MyUrl.Host;
                    string[] str = host.Split('.');
                    // If_Domain true makes links root-relative under "/dealer/{id}/"; when false,
                    // SysModel.If_Domain chooses between "../{id}/" and "../dealer/{id}/". The
                    // brand links and the news, recommend and buy URLs repeat this same choice.
                    bool If_Domain = false;
                    if (str[0] != "dealer")
                    {
                        If_Domain = true;
                    }
                    // ss accumulates the brand HTML, ss1 holds the top-level brand name of the
                    // group currently open, and ss2 holds the current middle-level brand name.
                    string ss = "";
                    string ss1 = "";
                    string ss2 = "";//用来判断品牌是否显示
                    // model.Car is a comma-separated list of brand IDs and is parsed only when a
                    // comma occurs after the first character, so a single ID with no comma leaves
                    // the brand list empty; "12,34," splits into "12", "34" and an empty entry,
                    // and the empty entry is skipped.
                    if (model.Car != null && model.Car.IndexOf(',') > 0)
                    {
                        string[] s = model.Car.Split(',');

                        for (int inde = 0; inde < s.Length; inde++)
                        {
                            if (s[inde] != "")
                            {
                                // Convert.ToInt32 throws FormatException on a non-numeric entry,
                                // which aborts the whole request.
                                DoMain.Models.Auto_Car_Brand car_brand = brand.Sele_Brand_byID(Convert.ToInt32(s[inde]));//传品牌Id查其自己的信息
                                // The lookup walks up two levels: car_brand is the listed brand,
                                // car_brand1 its parent and car_brand2 the grandparent; any failed
                                // lookup makes car_brand2 null and the entry is skipped.
                                DoMain.Models.Auto_Car_Brand car_brand1 = car_brand != null ? brand.Sele_Brand_byID(car_brand.Pid) : null;//查父品牌信息
                                DoMain.Models.Auto_Car_Brand car_brand2 = car_brand1 != null ? brand.Sele_Brand_byID(car_brand1.Pid) : null;//查父品牌的父信息
                                if (car_brand2 == null) continue;
                                // The first entry that survives opens a dl with the top-level logo
                                // and name, an h3 for the middle level and a link to the listed
                                // brand.
                                if (ss == "")
                                {
                                    ss = "<dl class=\"brand\"><dt><img title=" + car_brand2.Brand_Name + " alt=" + car_brand2.Brand_Name + " src=" + car_brand2.Brand_Logo_Pic + " /><span title=" + car_brand2.Brand_Name + ">" + car_brand2.Brand_Name + "</span> </dt><dd>";
                                    ss = ss + "<h3 title=" + car_brand1.Brand_Name + ">" + car_brand1.Brand_Name + "</h3>";
                                    if (If_Domain)
                                    {
                                        ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"/dealer/" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                    }
                                    else if (SysModel.If_Domain)
                                    {
                                        ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"../" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                    }
                                    else
                                    {
                                        ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"../dealer/" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                    }
                                    ss1 = car_brand2.Brand_Name;  //用来判断品牌的顶级品牌相同将不显示
                                    ss2 = car_brand1.Brand_Name;
                                }
                                else
                                {
                                    // Each entry is compared only with the previous one. A new
                                    // middle level under a new top level closes the dl and opens a
                                    // new one. A new middle level under the same top level adds
                                    // only an h3. The same middle level adds only a link. IDs with
                                    // a common top-level brand are therefore grouped only when
                                    // they are adjacent in model.Car: for A and C under X and B
                                    // under Y, the order A,B,C produces two separate X groups.
                                    if (ss2 != car_brand1.Brand_Name)
                                    {
                                        if (ss1 != car_brand2.Brand_Name)
                                        {
                                            ss1 = car_brand2.Brand_Name;
                                            ss2 = car_brand1.Brand_Name;
                                            ss = ss + "</dd></dl><dl class=\"brand\"><dt><img title=" + car_brand2.Brand_Name + " alt=" + car_brand2.Brand_Name + " src=" + car_brand2.Brand_Logo_Pic + " /><span title=" + car_brand2.Brand_Name + ">" + car_brand2.Brand_Name + "</span> </dt><dd>";
                                            ss = ss + "<h3 title=" + car_brand1.Brand_Name + ">" + car_brand1.Brand_Name + "</h3>";
                                            if (If_Domain)
                                            {
                                                ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"/dealer/" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                            }
                                            else if (SysModel.If_Domain)
                                            {
                                                ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"../" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                            }
                                            else
                                            {
                                                ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"../dealer/" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                            }
                                        }
                                        else
                                        {
                                            ss2 = car_brand1.Brand_Name;
                                            ss = ss + "<h3 title=" + car_brand1.Brand_Name + ">" + car_brand1.Brand_Name + "</h3>";
                                            if (If_Domain)
                                            {
                                                ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"/dealer/" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                            }
                                            else if (SysModel.If_Domain)
                                            {
                                                ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"../" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                            }
                                            else
                                            {
                                                ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"../dealer/" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (If_Domain)
                                        {
                                            ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"/dealer/" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                        }
                                        else if (SysModel.If_Domain)
                                        {
                                            ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"../" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                        }
                                        else
                                        {
                                            ss = ss + "<a title=" + car_brand.Brand_Name + " href=\"../dealer/" + id + "/car/" + car_brand.Brand_ID + "\">" + car_brand.Brand_Name + "</a> ";
                                        }
                                    }
                                }
                            }
                        }
                        // The closing tags are appended whenever parsing happened, even if every
                        // entry was skipped.
                        ss = ss + "</dd></dl>";
                    }
                    // Each worker becomes one li with a 60x80 photo, name, phone and Worker_Name,
                    // all HTML-encoded.
                    List<Auto_Company_Worker> company_worder = worker.Get_List_By_ID(id);//根据经销商ID查集团业务员
                    string a1 = "";
                    foreach (Auto_Company_Worker cw in company_worder)
                    {
                        a1 = a1 + "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(cw.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(cw.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(cw.Name) + "</p><p>" + HttpUtility.HtmlEncode(cw.Tel) + "</p><p>" + HttpUtility.HtmlEncode(cw.Worker_Name) + "</p></li>";
                    }
                    // Exactly four slide items are always emitted from Pic_Url1..4 and their image
                    // paths, whether or not those values are filled.
                    ViewData["light"] = "<li><div class=\"pic\"><a target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(model.Pic_Url1) + "\"><img src=\"" + HttpUtility.HtmlAttributeEncode(model.Pic_Url1_Path) + "\"></a></div></li>" +
                                  "<li><div class=\"pic\"><a  target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(model.Pic_Url2) + "\"><img src=\"" + HttpUtility.HtmlAttributeEncode(model.Pic_Url2_Path) + "\"></a></div></li>" +
                                  "<li><div class=\"pic\"><a target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(model.Pic_Url3) + "\"><img src=\"" + HttpUtility.HtmlAttributeEncode(model.Pic_Url3_Path) + "\"></a></div></li>" +
                                  "<li><div class=\"pic\"><a target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(model.Pic_Url4) + "\"><img src=\"" + HttpUtility.HtmlAttributeEncode(model.Pic_Url4_Path) + "\"></a></div></li>";

                    ViewData["valuer_view"] = a1;//评估师在页面的显示

                    // The three page links follow the same host-dependent rule as the brand links,
                    // with fixed suffixes per page.
                    if (If_Domain == true)//是否二级域名则新闻，推荐，购车传递的参数
                    {
                        ViewData["news_url"] = "/dealer/" + id + "/news/15_1";
                        ViewData["tuijian_url"] = "/dealer/" + id + "/price";
                        ViewData["gouche_url"] = "/dealer/" + id + "/onlineqa/1";
                    }
                    else if (SysModel.If_Domain == true)
                    {
                        ViewData["news_url"] = "../" + id + "/news/15_1";
                        ViewData["tuijian_url"] = "../" + id + "/price";
                        ViewData["gouche_url"] = "../" + id + "/onlineqa/1";
                    }
                    else
                    {
                        ViewData["news_url"] = "../dealer/" + id + "/news/15_1";
                        ViewData["tuijian_url"] = "../dealer/" + id + "/price";
                        ViewData["gouche_url"] = "../dealer/" + id + "/onlineqa/1";
                    }

                    //载入最新动态新闻
                    List<Auto_News_Company> news_list = news.Get_Any_News_Good(id.ToString(), false, 6);
                    string News_List = "";
                    string controller_name = "";
                    // The outer Theme_ID check already guarantees 4 here, so controller_name
                    // always ends up "dealer".
                    if (model.Theme_ID == 4)
                    {
                        controller_name = "dealer";
                    }
                    else
                    {
                        controller_name = "vip";
                    }
                    foreach (Auto_News_Company n1 in news_list)
                    {
                        // On a non-"dealer" host the news link is root-relative. Otherwise
                        // Url.Action builds it from the route table for shownews with id and
                        // news_id. The date is month-day without padding, e.g. March 7 shows as
                        // 3-7.
                        if (If_Domain == true)
                        {
                            News_List = News_List + "<li><span>" + n1.Auto_News.Create_Time.Month + "-" + n1.Auto_News.Create_Time.Day + "</span><a href=\"/dealer/" + id + "/shownews/" + n1.News_ID + "\">" + n1.Auto_News.Item_Name_Chang + "</a></li>";
                        }
                        else
                        {
                            News_List = News_List + "<li><span>" + n1.Auto_News.Create_Time.Month + "-" + n1.Auto_News.Create_Time.Day + "</span><a href=\"" + Url.Action("shownews", controller_name, new { id = id, news_id = n1.News_ID }) + "\">" + n1.Auto_News.Item_Name_Chang + "</a></li>";

                        }

                    }
                    ViewData["news_list"] = News_List;//显示在页面上的新闻

                    ViewData["brand_list"] = ss;
                    //载入推荐的4辆车
                    List<DoMain.Models.Auto_Car_Price> price_list = price.Get_Any_Price(id, true, 4);
                    string strLiVariable = "";

                    foreach (DoMain.Models.Auto_Car_Price pm in price_list)
                    {
                        var car_model = canshu.Get_Entity(pm.Car_ID);
                        var di_pan_model = ref_di.Get_Entity(pm.Car_ID);
                        var brand_model = brand.Sele_Brand_byID(pm.Brand_ID);
                        var che_sheng_model = car.Get_Entity(pm.Car_ID);
                        if (car_model != null && di_pan_model != null && brand_model != null && che_sheng_model != null)
                        {
                            // With If_Open, links are built from model.Erji_Dns and model.User_ID
                            // rather than the request id. The price-inquiry and test-drive links
                            // carry car_model.Brand_ID, not the Car_ID used for the detail link.
                            // Prices are shown in units of 万元.
                            if (model.If_Open == true)
                            {
                                strLiVariable = strLiVariable + "<li class=\"list-item\"><div class=\"imgbox120\"><a href=\"" + model.Erji_Dns + "/dealer/" + model.User_ID + "/cars/" + car_model.Car_ID + "\"><img src=" + brand_model.Url4 + " alt=" + car_model.车型名称 + " /></a></div><div class=\"list-item-content\"><div class=\"list-item-content-title\"><a href=\"" + model.Erji_Dns + "/dealer/" + model.User_ID + "/cars/" + car_model.Car_ID + "\">" + car_model.车型名称 + "</a></div>";
                                strLiVariable = strLiVariable + "<div class=\"list-item-content-meta\"><span>指导价：" + pm.Car_Price + "万元</span><span>本店价：<em>" + pm.Dealer_Price + "万元</em></span><span>发动机：" + car_model.发动机 + "</span><span>驱动方式：" + di_pan_model.驱动方式 + "</span><span>级别：" + car_model.级别 + "</span><span>车身结构：" + che_sheng_model.车身结构 + "</span></div></div>";
                                strLiVariable = strLiVariable + "<span class=\"list-item-block\"><a class=\"abtn_arrow_blue_r\" href=\"" + model.Erji_Dns + "/dealer/" + model.User_ID + "/inquerys/" + car_model.Brand_ID + "\"><em>询问底价</em></a><br /><a class=\"abtn_arrow_blue_r\" href=\"" + model.Erji_Dns + "/dealer/" + model.User_ID + "/drives/" + car_model.Brand_ID + "\"><em>申请试驾</em></a></span></li>";
                            }
                            else if (SysModel.If_Domain == true)
                            {
                                // Without If_Open, the relative prefix depends only on
                                // SysModel.If_Domain; the host check used elsewhere is not applied
                                // to this list.
                                strLiVariable = strLiVariable + "<li class=\"list-item\"><div class=\"imgbox120\"><a href=\"../" + id + "/cars/" + car_model.Car_ID + "\"><img src=" + brand_model.Url4 + " alt=" + car_model.车型名称 + " /></a></div><div class=\"list-item-content\"><div class=\"list-item-content-title\"><a href=\"../" + id + "/cars/" + car_model.Car_ID + "\">" + car_model.车型名称 + "</a></div>";
                                strLiVariable = strLiVariable + "<div class=\"list-item-content-meta\"><span>指导价：" + pm.Car_Price + "万元</span><span>本店价：<em>" + pm.Dealer_Price + "万元</em></span><span>发动机：" + car_model.发动机 + "</span><span>驱动方式：" + di_pan_model.驱动方式 + "</span><span>级别：" + car_model.级别 + "</span><span>车身结构：" + che_sheng_model.车身结构 + "</span></div></div>";
                                strLiVariable = strLiVariable + "<span class=\"list-item-block\"><a class=\"abtn_arrow_blue_r\" href=\"../" + id + "/inquerys/" + car_model.Brand_ID + "\"><em>询问底价</em></a><br /><a class=\"abtn_arrow_blue_r\" href=\"../" + id + "/drives/" + car_model.Brand_ID + "\"><em>申请试驾</em></a></span></li>";

                            }
                            else
                            {
                                strLiVariable = strLiVariable + "<li class=\"list-item\"><div class=\"imgbox120\"><a href=\"../dealer/" + id + "/cars/" + car_model.Car_ID + "\"><img src=" + brand_model.Url4 + " alt=" + car_model.车型名称 + " /></a></div><div class=\"list-item-content\"><div class=\"list-item-content-title\"><a href=\"../dealer/" + id + "/cars/" + car_model.Car_ID + "\">" + car_model.车型名称 + "</a></div>";
                                strLiVariable = strLiVariable + "<div class=\"list-item-content-meta\"><span>指导价：" + pm.Car_Price + "万元</span><span>本店价：<em>" + pm.Dealer_Price + "万元</em></span><span>发动机：" + car_model.发动机 + "</span><span>驱动方式：" + di_pan_model.驱动方式 + "</span><span>级别：" + car_model.级别 + "</span><span>车身结构：" + che_sheng_model.车身结构 + "</span></div></div>";
                                strLiVariable = strLiVariable + "<span class=\"list-item-block\"><a class=\"abtn_arrow_blue_r\" href=\"../dealer/" + id + "/inquerys/" + car_model.Brand_ID + "\"><em>询问底价</em></a><br /><a class=\"abtn_arrow_blue_r\" href=\"../dealer/" + id + "/drives/" + car_model.Brand_ID + "\"><em>申请试驾</em></a></span></li>";
                            }
                        }

                    }
                    ViewData["pricelist"] = strLiVariable;



                    //载入留言
                    string msStrVariable = "";
                    List<Auto_Company_Message> mssage_list = message.Get_Entity_List(id, 5);
                    foreach (Auto_Company_Message am in mssage_list)
                    {
                        // The title and reply are HTML-encoded, while the site name and
                        // Create_Time's default string form are inserted as they are.
                        msStrVariable = msStrVariable + "<li><p>" + HttpUtility.HtmlEncode(am.Title) + "</p><div class=\"from\"> <span>" + SysModel.Site_Name + "网友 提问于</span> <q>" + am.Create_Time + "</q></div>";
                        // A reply block is added only when If_Ok is true.
                        if (am.If_Ok == true)
                        {
                            msStrVariable = msStrVariable + "<div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(am.Reply) + "</div></div></li>";
                        }
                    }

                    ViewData["page_list"] = msStrVariable;

                    // all_count is a separate total from Dealer_Message_Count, independent of how
                    // many messages were listed above.
                    ViewData["all_count"] = message.Dealer_Message_Count(id);

                    // The login record is looked up with the same id as the company. Its Area_ID
                    // gives the area whose Name starts the title, keywords and description
                    // fallbacks.
                    Auto_Login login_mod = login.Sele_by_ID(id);//用经销商的登录id查地区信息
                    Auto_Area ar = arear.Get_Entity(login_mod.Area_ID);
                    

                    string companyBrand = "";
                    string companyBrandPid = "";

                    // model.Brand is split on commas even when it holds a single ID. Brand names
                    // and their parents' names are concatenated with no separator: IDs 5 and 9
                    // with names N5 and N9 and parents P5 and P9 give "N5N9" and "P5P9". A missing
                    // brand or parent adds nothing.
                    if (model.Brand != null)
                    {
                        string[] brand_str = model.Brand.Split(',');
                        for (int bst = 0; bst < brand_str.Length; bst++)
                        {
                            if (brand_str[bst] != "")
                            {
                               Auto_Car_Brand ACB= brand.Sele_Brand_byID(Convert.ToInt32(brand_str[bst]));
                                if(ACB!=null)
                                {
                                    companyBrand = companyBrand + ACB.Brand_Name;
                                }
                                else
                                {
                                    companyBrand = companyBrand + "";
                                }
                              
                                Auto_Car_Brand ACB1 = ACB != null ? brand.Sele_Brand_byID(ACB.Pid) : null;
                                if (ACB1 != null)
                                {
                                    companyBrandPid = companyBrandPid + ACB1.Brand_Name;
                                }
                                else
                                {
                                    companyBrandPid = companyBrandPid +"";
                                }
                            }
                        }
                    }

                    // The stored Title, META_Keywords and META_Description are used when not
                    // empty; otherwise each is built from area, brand strings, company names and
                    // the phone. A null value is not equal to "" and is therefore stored as it is.
                    if (model.Title != "")//载入页面标题
                    {
                        ViewData["companytitle"] = model.Title;

                    }
                    else
                    {
                        if (model.If_400 == true)
                        {
                            // With If_400 the title shows the 400 number plus extension rather
                            // than Xiao_Shou_Tel. Xiao_Shou_Tel already holds that same combined
                            // value from the earlier overwrite.
                            ViewData["companytitle"] = "【" + ar.Name + companyBrandPid + companyBrand + "4S店】" + model.Company_Short_Name + companyBrandPid + "4S店地址_电话:" + SysModel.Site_400 + "转" + model.Tel_400_1 + "_" + SysModel.Site_Name;
                        }
                        else
                        {
                            ViewData["companytitle"] = "【" + ar.Name + companyBrandPid + companyBrand + "4S店】" + model.Company_Short_Name + companyBrandPid + "4S店地址_电话:" + model.Xiao_Shou_Tel + "_" + SysModel.Site_Name;
                        }
                    }

                    if (model.META_Keywords != "")//载入关键字
                    {
                        ViewData["companykeywords"] = model.META_Keywords;
                    }
                    else
                    {
                        if (model.If_400 == true)
                        {
                            // The fallback keywords join company name, short name, phone and
                            // area-plus-brands with commas.
                            ViewData["companykeywords"] = model.Company_Name + "," + model.Company_Short_Name + "," + SysModel.Site_400 + "转" + model.Tel_400_1 + "," + ar.Name + companyBrand + "4S店";
                        }
                        else
                        {
                            ViewData["companykeywords"] = model.Company_Name + "," + model.Company_Short_Name + "," + model.Xiao_Shou_Tel + "," + ar.Name + companyBrand + "4S店";

                        }

                    }

                    if (model.META_Description != "")//载入描述
                    {
                        ViewData["companydescription"] = model.META_Description;
                    }
                    else
                    {
                        if (model.If_400 == true)
                        {
                            // The fallback description uses only the brand names (companyBrand),
                            // not their parents.
                            ViewData["companydescription"] = model.Company_Name + "提供" + ar.Name + companyBrand + "报价,优惠信息等。公司电话:" + SysModel.Site_400 + "转" + model.Tel_400_1 + "，地址:" + model.Address;

                        }
                        else
                        {
                            ViewData["companydescription"] = model.Company_Name + "提供" + ar.Name + companyBrand + "报价,优惠信息等。公司电话:" + model.Xiao_Shou_Tel + "，地址:" + model.Address;

                        }

                    }

                    // Site_Domain is the target of the view's link back to the site home.
                    ViewData["site_url"] = SysModel.Site_Domain;//跳转到首页

                    // This runs after all reads succeed, so any exception above leaves the counter
                    // unchanged.
                    company.Update_Dealer_Views(id);//更新经销商页面浏览数据

                    this.Dispose();
                    return View(model);
                }
            
            // Companies whose Theme_ID is not 4 are sent to the vip controller's index with the
            // same id.
            return RedirectToAction("index", "vip", new { id = id });
        }
    }
}
