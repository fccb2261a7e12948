/*
 * Builds a dealer's page for one car model, where id selects the dealer and page selects the model
 * record. Repositories are registered on and resolved from the controller's Unity container
 * my_container. They are then queried in a fixed order to assemble HTML fragments as strings in
 * ViewData: a grouped list of the models the dealer quotes, promotions, a model summary, the price
 * table, news, page title and meta text, photo tiles, videos, and config and photo links. The
 * dealer's view counter is incremented, and the company record is returned as the view model after
 * its phone fields may have been rewritten. Because the action uses the Cache30min output cache
 * profile, a cached response does not run this body, so the counter moves only on cache misses.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain.Models;
using IException;
using DoMain.IRepository;
using DoMain.Repository;

namespace SeldaNor.Controllers
{
    /// <summary>
    /// 经销商页面
    /// </summary>
    public partial class dealerController : Controller
    {

        //
        // GET: /dealer/
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult car(int id, int page)
        {
            // Each request maps every repository interface to its class on my_container before
            // anything is resolved.
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_News, DoMain.Repository.Rep_Auto_News>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Company_Info, DoMain.Repository.Rep_Auto_Company_Info>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Car_Brand, DoMain.Repository.Rep_Auto_Car_Brand>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Sys_Config, DoMain.Repository.Rep_Auto_Sys_Config>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_User_Company_Theme, DoMain.Repository.Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Can_Shu, DoMain.Repository.Rep_Auto_Can_Shu>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Car_Price, DoMain.Repository.Rep_Auto_Car_Price>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Fa_Dong_Ji, DoMain.Repository.Rep_Auto_Fa_Dong_Ji>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Area, DoMain.Repository.Rep_Auto_Area>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Login, DoMain.Repository.Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();

            // Each repository below is resolved by its concrete class and held through its
            // interface.
            IRep_Auto_Photo _IRep_Auto_Photo = my_container.Resolve<Rep_Auto_Photo>();

            IRep_Auto_Login _IRep_Auto_Login = my_container.Resolve<Rep_Auto_Login>();

            IRep_Auto_Area _IRep_Auto_Area = my_container.Resolve<Rep_Auto_Area>();

            IRep_Auto_Fa_Dong_Ji _IRep_Auto_Fa_Dong_Ji = my_container.Resolve<Rep_Auto_Fa_Dong_Ji>();

            IRep_Auto_Car_Price _IRep_Auto_Car_Price = my_container.Resolve<Rep_Auto_Car_Price>();

            IRep_Auto_Can_Shu _IRep_Auto_Can_Shu = my_container.Resolve<Rep_Auto_Can_Shu>();

            IRep_Auto_Car_Brand _IRep_Auto_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();

            IRep_Auto_Company_Info _IRep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();

            IRep_Auto_News IRep_Auto_News = my_container.Resolve<Rep_Auto_News>();

            IRep_Auto_User_Company_Theme IRep_Auto_User_Company_Theme = my_container.Resolve<Rep_Auto_User_Company_Theme>();

            IRep_Auto_Sys_Config IRep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();

            //公共部分
            Auto_Company_Info _Auto_Company_Info = _IRep_Auto_Company_Info.Sele_entity(id);      
            // The site-wide config supplies the site name, Site_Domain, the If_Domain switch that
            // picks between subdomain and path-style links, and the Site_400 number.
            Auto_Sys_Config _Auto_Sys_Config = IRep_Auto_Sys_Config.Sele_Config();
            // The page parameter is a brand-table ID for the model, not a page number. car_brand_p
            // is that record's Pid parent; both are needed later to build the photo links.
            Auto_Car_Brand car_brand = _IRep_Auto_Car_Brand.Sele_Brand_byID(page);
            Auto_Car_Brand car_brand_p = _IRep_Auto_Car_Brand.Sele_Brand_byID(car_brand.Pid);

            // The company's Theme_ID selects its theme, and the theme's Theme_Path reaches the
            // view as Url.
            Auto_User_Company_Theme _Auto_User_Company_Theme = IRep_Auto_User_Company_Theme.Sele_Only_By_ID(_Auto_Company_Info.Theme_ID);
            ViewData["sitename"] = _Auto_Sys_Config.Site_Name;
            ViewData["Url"] = _Auto_User_Company_Theme.Theme_Path;//经销商页面主题路径

            // The ?? "" turns a null Car into a single empty element, which the announcement loop
            // further down skips. For example, "12,15," splits into "12", "15" and "".
            string[] car_id_array = (_Auto_Company_Info.Car ?? "").Split(',');//获取经销商可报价车型车型

            // The request URL is parsed only so that its Host can be read, here and again when the
            // photo links are built.
            Uri uriResult = new Uri(Request.Url.ToString());    //获取域名

            string[] dealer_con = uriResult.Host.Split('.');   //判断是否为Dealer.的域名        

            bool _bool = false;    //判断是否为dealer.开头
            if (dealer_con[0] != "dealer")
            {
                _bool = true;
            }



            // brand_list gathers the grouped HTML. brand_name and brand_name_p remember the
            // grandparent and parent names of the last group written, so that the next entry can
            // tell whether to open a new block.
            string brand_list = "";
            string brand_name = "";
            string brand_name_p = "";
            // The list is built only when Car has a comma after its first character. A single ID
            // such as "12" gives IndexOf -1, and ",12" gives 0, so neither builds anything.
            if (_Auto_Company_Info.Car != null && _Auto_Company_Info.Car.IndexOf(',') > 0)
            {
                string[] brand_id_array = _Auto_Company_Info.Car.Split(',');

                for (int i = 0; i < brand_id_array.Length; i++)
                {
                    if (brand_id_array[i] != "")
                    {
                       // Each ID is walked up two Pid levels to get the model, its parent and its
                       // grandparent. Convert.ToInt32 throws on a non-numeric entry, and a missing
                       // level at any step makes the entry be skipped just below.
                       Auto_Car_Brand _Auto_Car_Brand1 = _IRep_Auto_Car_Brand.Sele_Brand_byID(Convert.ToInt32( brand_id_array[i]));//车型
                        Auto_Car_Brand _Auto_Car_Brand2 = _Auto_Car_Brand1 != null ? _IRep_Auto_Car_Brand.Sele_Brand_byID(_Auto_Car_Brand1.Pid) : null;//品牌
                        Auto_Car_Brand _Auto_Car_Brand3 = _Auto_Car_Brand2 != null ? _IRep_Auto_Car_Brand.Sele_Brand_byID(_Auto_Car_Brand2.Pid) : null;//厂商                    
                        if (_Auto_Car_Brand3 == null) continue;
                        // The first usable entry opens the first dl block with the grandparent's
                        // logo and name and the parent's h3 heading.
                        if (brand_list == "")
                        {
                            brand_list = "<dl class=\"brand\"><dt><img title=" + _Auto_Car_Brand3.Brand_Name + " alt=" + _Auto_Car_Brand3.Brand_Name + " src=" + _Auto_Car_Brand3.Brand_Logo_Pic + " /><span title=" + _Auto_Car_Brand3.Brand_Name + ">" + _Auto_Car_Brand3.Brand_Name + "</span> </dt><dd>";
                            brand_list += "<h3 title=" + _Auto_Car_Brand2.Brand_Name + ">" + _Auto_Car_Brand2.Brand_Name + "</h3>";
                            // Link forms, repeated in every branch: on a non-dealer host the link
                            // is /dealer/{id}/car/{modelId}; on a dealer host it is
                            // ../car/{modelId} when If_Domain is set, otherwise
                            // ../dealer/{id}/car/{modelId}.
                            if (_bool)
                            {
                                brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"/dealer/" + id + "/car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                            }
                            else
                            {
                                if (_Auto_Sys_Config.If_Domain)
                                {
                                    brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"../car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                                }
                                else
                                {
                                    brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"../dealer/" + id + "/car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                                }
                            }
                            // Both names are recorded so that later entries are compared against
                            // this group.
                            brand_name = _Auto_Car_Brand3.Brand_Name;
                            brand_name_p = _Auto_Car_Brand2.Brand_Name;
                        }
                        else if (brand_name_p != _Auto_Car_Brand2.Brand_Name)
                        {
                            // A new grandparent closes the current dl and opens a fresh block
                            // headed by the new logo and parent.
                            if (brand_name != _Auto_Car_Brand3.Brand_Name)
                            {
                                brand_name = _Auto_Car_Brand3.Brand_Name;
                                brand_name_p = _Auto_Car_Brand2.Brand_Name;
                                brand_list = brand_list + "</dd></dl><dl class=\"brand\"><dt><img title=" + _Auto_Car_Brand3.Brand_Name + " alt=" + _Auto_Car_Brand3.Brand_Name + " src=" + _Auto_Car_Brand3.Brand_Logo_Pic + " /><span title=" + _Auto_Car_Brand3.Brand_Name + ">" + _Auto_Car_Brand3.Brand_Name + "</span> </dt><dd>";
                                brand_list = brand_list + "<h3 title=" + _Auto_Car_Brand2.Brand_Name + ">" + _Auto_Car_Brand2.Brand_Name + "</h3>";
                                if (_bool)
                                {
                                    brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"/dealer/" + id + "/car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                                }
                                else
                                {
                                    if (_Auto_Sys_Config.If_Domain)
                                    {
                                        brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"../car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                                    }
                                    else
                                    {
                                        brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"../dealer/" + id + "/car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                                    }
                                }
                            }
                            else
                            {
                                // Same grandparent under a new parent: only a new h3 is added
                                // inside the open dd.
                                brand_name_p = _Auto_Car_Brand2.Brand_Name;
                                brand_list = brand_list + "<h3 title=" + _Auto_Car_Brand2.Brand_Name + ">" + _Auto_Car_Brand2.Brand_Name + "</h3>";
                                if (_bool)
                                {
                                    brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"/dealer/" + id + "/car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                                }
                                else
                                {
                                    if (_Auto_Sys_Config.If_Domain)
                                    {
                                        brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"../car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                                    }
                                    else
                                    {
                                        brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"../dealer/" + id + "/car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                                    }
                                }
                            }
                        }
                        else if (_bool)
                        {
                            brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"/dealer/" + id + "/car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                        }
                        else
                        {
                            if (_Auto_Sys_Config.If_Domain)
                            {
                                brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"../car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                            }
                            else
                            {
                                brand_list = brand_list + "<a title=" + _Auto_Car_Brand1.Brand_Name + " href=\"../dealer/" + id + "/car/" + _Auto_Car_Brand1.Brand_ID + "\">" + _Auto_Car_Brand1.Brand_Name + "</a> ";
                            }
                        }
                    }
                }
                // This closes the last open block.
                brand_list = brand_list + "</dd></dl>";
            }
            ViewData["brand_list"] = brand_list;


            //促销动态
            List<Auto_News_Company> _Auto_News_Companys = IRep_Auto_News.Sele_Any_News_By_ID(id.ToString(), 7, 16);
            string cuxiao = "";
            foreach (Auto_News_Company _Auto_News_Company in _Auto_News_Companys)
            {
                // The date is month and day without padding, so 5 March shows as "3-5". The link
                // is attribute-encoded and the short title HTML-encoded.
                cuxiao = cuxiao + "<li><span>" + _Auto_News_Company.Auto_News.Create_Time.Month + "-" + _Auto_News_Company.Auto_News.Create_Time.Day + "</span><a href=\"" + HttpUtility.HtmlAttributeEncode(_Auto_News_Company.Auto_News.Link) + "\">" + HttpUtility.HtmlEncode(_Auto_News_Company.Auto_News.Item_Name_Duan) + "</a></li>";
            }

            ViewData["cuxiao"] = cuxiao;

            //品牌信息
            Auto_Car_Brand _Auto_Car_Brand = _IRep_Auto_Car_Brand.Sele_Brand_byID(page);
            ViewData["brand_name"] = _Auto_Car_Brand.Brand_Name;
           

            //品牌简介
            string images = _IRep_Auto_Can_Shu.Get_Factory_Price(_Auto_Car_Brand.Brand_ID);
            string para = _IRep_Auto_Can_Shu.Sele_Dealer_Entity(_Auto_Car_Brand.Brand_ID);            
            string[] Array_para = para.Split(',');
            // The dealer's own price interval for this model is looked up by both model ID and
            // dealer id.
            string Factory_Price = _IRep_Auto_Car_Price.Sele_Dealer_Price_interval(_Auto_Car_Brand.Brand_ID, id);
            // The summary item links to the model, the inquiry page and the test-drive page with
            // paths relative to the current URL. Its engine, drive, level and body fields come
            // from para indexes 3, 2, 0 and 1.
            ViewData["brand_about"] = "<li class=\"list-item\"><div class=\"imgbox120\"><a href=\"../car/" + _Auto_Car_Brand.Brand_ID + "\"><img src=\"" + _Auto_Car_Brand.Url4 + "\" alt=" + _Auto_Car_Brand.Brand_Name + " /></a></div><div class=\"list-item-content\"><div class=\"list-item-content-title\"><a class=\"topicLink\" href=\"../car/" + _Auto_Car_Brand.Brand_ID + "\">" + _Auto_Car_Brand.Brand_Name + "</a></div><div class=\"list-item-content-meta\"><span>指导价：" + images + "万元</span><span>本店价：<i>" + Factory_Price + "万元</i></span><span>发动机："
              + Array_para[3] + "</span><span>驱动方式：" + Array_para[2] + "</span><span>级别：" + Array_para[0] + "</span><span>车身结构：" + Array_para[1] + "</span></div></div><span class=\"list-item-block\"><a class=\"abtn_arrow_blue_r\" href=\"../inquerys/" + _Auto_Car_Brand.Brand_ID + "\"><em>询问底价</em></a><br /><a class=\"abtn_arrow_blue_r\" href=\"../drives/" + _Auto_Car_Brand.Brand_ID + "\"><em>申请试驾</em></a></span></li>";

            //车型报价列表
            List<Auto_Can_Shu> _Auto_Can_Shu = _IRep_Auto_Can_Shu.Get_List_dealer(page);
            string car_html = "";
            foreach (Auto_Can_Shu _Auto_Can_Shu1 in _Auto_Can_Shu)
            {

                Auto_Fa_Dong_Ji _Auto_Fa_Dong_Ji = _IRep_Auto_Fa_Dong_Ji.Get_Entity(_Auto_Can_Shu1.Car_ID);
                Auto_Car_Price _Auto_Car_Price = _IRep_Auto_Car_Price.Get_Entity_By_ID(id, _Auto_Can_Shu1.Car_ID);
                // With a dealer price, the row shows the encoded Sale_Info and Dealer_Price.
                // Without one, the sale column shows 暂无 and the dealer price column repeats the
                // guide price.
                if (_Auto_Car_Price != null)
                {
                    car_html = car_html + "<tr><td class=\"t_l\"><strong><a href=\"../cars/" + _Auto_Can_Shu1.Car_ID + "\">" + _Auto_Can_Shu1.车型名称 + "</a></strong></td><td>" + _Auto_Can_Shu1.发动机 + "</td><td>" + HttpUtility.HtmlEncode(_Auto_Car_Price.Sale_Info) + "</td><td class=\"t_r\">" + _Auto_Can_Shu1.厂商指导价 + "万</td><td class=\"t_r\">" + _Auto_Car_Price.Dealer_Price + "万</td></tr>";
                }
                else
                {
                    car_html = car_html + "<tr><td class=\"t_l\"><strong><a href=\"../cars/" + _Auto_Can_Shu1.Car_ID + "\">" + _Auto_Can_Shu1.车型名称 + "</a></strong></td><td>" + _Auto_Can_Shu1.发动机 + "</td><td>暂无</td><td class=\"t_r\">" + _Auto_Can_Shu1.厂商指导价 + "万</td><td class=\"t_r\">" + _Auto_Can_Shu1.厂商指导价 + "万</td></tr>";
                }
            }

            ViewData["car_html"] = car_html;

            // News for the model is fetched with a count argument of 6 and page as a string.
            // Entries whose Auto_News is null are skipped rather than dereferenced.
            List<Auto_News_Car> _Auto_News_Car = IRep_Auto_News.Sele_News_List(6, page.ToString());//查询新闻动态列表
            string news_html = "";
            foreach (Auto_News_Car _Auto_News_Car1 in _Auto_News_Car)
            {
                if (_Auto_News_Car1.Auto_News != null)
                {
                    news_html = news_html + "<dd><a href=\"../shownews/" + _Auto_News_Car1.News_ID + "\">" + HttpUtility.HtmlEncode(_Auto_News_Car1.Auto_News.Item_Name_Chang) + "</a><span>" + _Auto_News_Car1.Create_Time.Month + "-" + _Auto_News_Car1.Create_Time.Day + "</span></dd>";
                }

            }

            ViewData["news_html"] = news_html;

            //公告部分
            Auto_Login _Auto_Login = _IRep_Auto_Login.Sele_by_ID(id);
            Auto_Area auto_area = _IRep_Auto_Area.Get_Entity(_Auto_Login.Area_ID);

            // brand_str joins the names of every non-empty ID in Car, each followed by "|". For
            // example, IDs 12 and 15 give "name12|name15|".
            string brand_str = "";

            for (int i = 0; i < car_id_array.Length; i++)
            {
                if (car_id_array[i] != "")
                {
                    Auto_Car_Brand _Auto_Car_Brand2 = _IRep_Auto_Car_Brand.Sele_Brand_byID(Convert.ToInt32(car_id_array[i]));
                    brand_str = brand_str + _Auto_Car_Brand2.Brand_Name + "|";
                }
            }


            //页面标题关键词修改

            Auto_Car_Brand brand = _IRep_Auto_Car_Brand.Sele_Brand_byID(page);

            Auto_Car_Brand brand_p = _IRep_Auto_Car_Brand.Sele_Brand_byID(brand.Pid);

            // Title shape: 【area+model报价|model最新报价】_parent+model+short name-site name.
            ViewData["companytitle"] = "【" + auto_area.Name + brand.Brand_Name + "报价|" + brand.Brand_Name + "最新报价】_" + brand_p.Brand_Name + brand.Brand_Name + _Auto_Company_Info.Company_Short_Name + "-" + _Auto_Sys_Config.Site_Name;
            ViewData["companykeywords"] = auto_area.Name + brand.Brand_Name + "报价," + brand.Brand_Name + "最新报价," + _Auto_Company_Info.Company_Short_Name + "," + _Auto_Company_Info.Company_Name;
            //400电话栏
            if (_Auto_Company_Info.If_400)
            {
                ViewData["companydescription"] = brand.Brand_Name + "报价," + _Auto_Company_Info.Company_Short_Name + "提供" + brand_p.Brand_Name + brand.Brand_Name + "报价," + brand.Brand_Name + "图片," + brand.Brand_Name + "款式报价等,是您了解" + brand.Brand_Name + "报价首选网站【" + _Auto_Company_Info.Company_Short_Name + brand.Brand_Name + "销售电话:" + _Auto_Sys_Config.Site_400 + "转" + _Auto_Company_Info.Tel_400_1 + "】";

                _Auto_Company_Info.Xiao_Shou_Tel = _Auto_Sys_Config.Site_400 + "转" + _Auto_Company_Info.Tel_400_1;
                _Auto_Company_Info.Shou_Hou_Tel = _Auto_Sys_Config.Site_400 + "转" + _Auto_Company_Info.Tel_400_2;
            }
            else
            {
                // Without If_400, the description uses the stored Xiao_Shou_Tel, and the phone
                // fields are left unchanged.
                ViewData["companydescription"] = brand.Brand_Name + "报价," + _Auto_Company_Info.Company_Short_Name + "提供" + brand_p.Brand_Name + brand.Brand_Name + "报价," + brand.Brand_Name + "图片," + brand.Brand_Name + "款式报价等,是您了解" + brand.Brand_Name + "报价首选网站【" + _Auto_Company_Info.Company_Short_Name + brand.Brand_Name + "销售电话:" + _Auto_Company_Info.Xiao_Shou_Tel + "】";
            }

            ViewData["site_url"] = _Auto_Sys_Config.Site_Domain;            

            //图片部分

            string uri = "";
            string uri2 = "";

            if (_Auto_Sys_Config.If_Domain)
            {
                // For parent 3 and model 12, uri is .../serial/3_0_12_0. Each category then
                // appends _N_0, so the exterior link ends in 3_0_12_0_1_0.
                uri = "http://photo." + uriResult.Host.Replace("www.", string.Empty) + "/serial/" + car_brand_p.Brand_ID + "_0_" + car_brand.Brand_ID + "_0";
                uri2 = "http://photo." + uriResult.Host.Replace("www.", string.Empty) + "/photoplay/";
            }
            else
            {
                uri = _Auto_Sys_Config.Site_Domain + "/photo/serial/" + car_brand_p.Brand_ID + "_0_" + car_brand.Brand_ID + "_0";
                uri2 = _Auto_Sys_Config.Site_Domain + "/photo/photoplay/";
            }
            string list_photo_str_waiguan = "";
            //设置图片实体
            Auto_Photo _Auto_Photo_sum = new Auto_Photo();//总图片实体
            _Auto_Photo_sum.Photo_Small_Path = "/Common/images/nopic.gif";

            //整体外观
            //图片集                    
            _Auto_Photo_sum.Pid = _IRep_Auto_Photo.Sele_Brand_Photo_By_Postion(page, "waiguan");
            // When a first photo exists, the tile's image links to photoplay/{Photo_ID}_1 and uses
            // that thumbnail. Otherwise the tile shows the placeholder and links to the category
            // list.
            Auto_Photo _Auto_Photo_waiguan = _IRep_Auto_Photo.Sele_Auto_Photo_By_Position_top1(page, "waiguan");
            if (_Auto_Photo_waiguan != null)
            {
                list_photo_str_waiguan = "<li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + uri2 + _Auto_Photo_waiguan.Photo_ID + "_1\"> <img width=\"120\" height=\"90\" src=\"" + _Auto_Photo_waiguan.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + uri + "_1_0\">整体外观(" + _Auto_Photo_sum.Pid + "张)<span></span></a></p></li>";
            }
            else
            {
                list_photo_str_waiguan = "<li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + uri + "_1_0\"> <img width=\"120\" height=\"90\" src=\"" + _Auto_Photo_sum.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + uri + "_1_0\">整体外观(" + _Auto_Photo_sum.Pid + "张)<span></span></a></p></li>";
            }
            ViewData["list_photo_str_waiguan"] = list_photo_str_waiguan;

            string list_photo_str_zhong_kong = "";
            _Auto_Photo_sum.Photo_Small_Path = "/Common/images/nopic.gif";
            // Same pattern for category 2, with links ending _2 and _2_0.
            _Auto_Photo_sum.Pid = _IRep_Auto_Photo.Sele_Brand_Photo_By_Postion(page, "zhongkong");
            Auto_Photo _Auto_Photo_zhong_kong = _IRep_Auto_Photo.Sele_Auto_Photo_By_Position_top1(page, "zhongkong");

            if (_Auto_Photo_zhong_kong != null)
            {
                list_photo_str_zhong_kong = "<li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + uri2 + _Auto_Photo_zhong_kong.Photo_ID + "_2\"> <img width=\"120\" height=\"90\" src=\"" + _Auto_Photo_zhong_kong.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + uri + "_2_0\">中控台(" + _Auto_Photo_sum.Pid + "张)<span></span></a></p></li>";
            }
            else
            {
                list_photo_str_zhong_kong = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + uri + "_2_0\"> <img width=\"120\" height=\"90\" src=\"" + _Auto_Photo_sum.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + uri + "_2_0\">中控台(" + _Auto_Photo_sum.Pid + "张)<span></span></a></p></li>";
            }
            ViewData["list_photo_str_zhong_kong"] = list_photo_str_zhong_kong;

            string list_photo_str_zuo_yi = "";
            _Auto_Photo_sum.Photo_Small_Path = "/Common/images/nopic.gif";
            // Same pattern for category 3, with links ending _3 and _3_0.
            _Auto_Photo_sum.Pid = _IRep_Auto_Photo.Sele_Brand_Photo_By_Postion(page, "zuoyi");
            Auto_Photo _Auto_Photo_zuo_yi = _IRep_Auto_Photo.Sele_Auto_Photo_By_Position_top1(page, "zuoyi");

            if (_Auto_Photo_zuo_yi != null)
            {
                list_photo_str_zuo_yi = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + uri2 + _Auto_Photo_zuo_yi.Photo_ID + "_3\"> <img width=\"120\" height=\"90\" src=\"" + _Auto_Photo_zuo_yi.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + uri + "_3_0\">车厢座椅(" + _Auto_Photo_sum.Pid + "张)<span></span></a></p></li>";
            }
            else
            {
                list_photo_str_zuo_yi = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + uri + "_3_0\"> <img width=\"120\" height=\"90\" src=\"" + _Auto_Photo_sum.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + uri + "_3_0\">车厢座椅(" + _Auto_Photo_sum.Pid + "张)<span></span></a></p></li>";
            }
            ViewData["list_photo_str_zuo_yi"] = list_photo_str_zuo_yi;

            string list_photo_str_xijie = "";
            _Auto_Photo_sum.Photo_Small_Path = "/Common/images/nopic.gif";
            // Same pattern for category 4, with links ending _4 and _4_0.
            _Auto_Photo_sum.Pid = _IRep_Auto_Photo.Sele_Brand_Photo_By_Postion(page, "xijie");
            Auto_Photo _Auto_Photo_xijie = _IRep_Auto_Photo.Sele_Auto_Photo_By_Position_top1(page, "xijie");

            if (_Auto_Photo_xijie != null)
            {
                list_photo_str_xijie = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + uri2 + _Auto_Photo_xijie.Photo_ID + "_4\"> <img width=\"120\" height=\"90\" src=\"" + _Auto_Photo_xijie.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + uri + "_4_0\">其他细节(" + _Auto_Photo_sum.Pid + "张)<span></span></a></p></li>";
            }
            else
            {
                list_photo_str_xijie = "   <li><a title=\"" + car_brand.Brand_Name + " 图片\" target=\"_blank\" href=\"" + uri + "_4_0\"> <img width=\"120\" height=\"90\" src=\"" + _Auto_Photo_sum.Photo_Small_Path + "\"></a><p><a target=\"_blank\" href=\"" + uri + "_4_0\">其他细节(" + _Auto_Photo_sum.Pid + "张)<span></span></a></p></li>";
            }
            ViewData["list_photo_str_xijie"] = list_photo_str_xijie;

            //更新访问量+1
            _IRep_Auto_Company_Info.Update_Dealer_Views(id);

            //评测视频：
            string video_str = "";

            // Up to the count argument of 5 items of type "video" are fetched for the model. Each
            // link is Site_Domain joined with the news Link, and every value is attribute-encoded
            // or HTML-encoded before use.
            List<Auto_News_Car> video_list = IRep_Auto_News.Sele_News_By_Types("video", 5, page.ToString());
            foreach (Auto_News_Car _Auto_News_Car1 in video_list)
            {
                video_str = video_str + "    <li><a title=\"" + HttpUtility.HtmlAttributeEncode(car_brand.Brand_Name) + "\" target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(_Auto_Sys_Config.Site_Domain + _Auto_News_Car1.Auto_News.Link) + "\"> <img width=\"120\" height=\"90\" src=\"" + HttpUtility.HtmlAttributeEncode(_Auto_News_Car1.Auto_News.Pic_Path) + "\"></a><p><a target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(_Auto_Sys_Config.Site_Domain + _Auto_News_Car1.Auto_News.Link) + "\">" + HttpUtility.HtmlEncode(_Auto_News_Car1.Auto_News.Item_Name_Chang) + "<span></span></a></p></li>";
            }

            ViewData["video_str"] = video_str;
         
            string config="";
            string photo="";

            if (_Auto_Sys_Config.If_Domain)
            {
                config = _Auto_Sys_Config.Site_Domain.Replace("http://www", "http://car") + "/" + page + "/config";
                photo = _Auto_Sys_Config.Site_Domain.Replace("http://www", "http://photo") + "/list/" + car_brand_p.Brand_ID + "_" + page;
            }
            else
            {
                config = _Auto_Sys_Config.Site_Domain + "/car/" + car_brand.Brand_ID + "/config";
                photo = _Auto_Sys_Config.Site_Domain + "/photo/list/" + car_brand_p.Brand_ID + "_" + page;
            }
            ViewData["photo"] = photo;
            ViewData["config"] = config;
           
            this.Dispose();
            // The company record, including any phone fields rewritten in the 400 branch, is the
            // view's model, while all the fragments travel through ViewData.
            return View(_Auto_Company_Info);
        }



    }
}
