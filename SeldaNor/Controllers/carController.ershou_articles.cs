/*
 * Builds two cached brand pages for the car controller: a paged list of second-hand car listings
 * for one brand, and a paged list of news articles for that brand filtered by news class. Both
 * actions split the page route value at '_' into a key and a page number. They resolve
 * repositories from the container shared by this partial class, load the brand, its parent brand
 * and the site configuration, and fill a view model with related brands, forum settings and an
 * HTML dealer block. Each action then adds its own list, plus HTML fragments in ViewData for
 * paging and for the sort or class links, and returns the view. The two actions repeat the same
 * forum and dealer logic, so a change to one usually belongs in the other as well.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain.Repository;
using DoMain.IRepository;
using Newtonsoft.Json.Linq;
using DoMain.Models;
using SeldaNor;

namespace SeldaNor.Controllers
{
    public partial class carController : Controller
    {
        /// <summary>
        /// Output is cached under the Cache30min profile from configuration. The assembled page,
        /// including the dealer block and the sort links, is served from cache for matching
        /// requests until it expires, so repository changes do not show before then.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult ershou(int id,string page)
        {
            #region 分页参数
            string[] pag_str;
            // Split keeps every piece, so "mouren_3" gives ["mouren", "3"]; only the first two
            // elements are used.
            pag_str = page.Split('_');
            #endregion

            DoMain.Models.View_Mode_Car_Ershou view_mode = new DoMain.Models.View_Mode_Car_Ershou();

            // Maps each repository interface onto its implementation on the container shared by
            // this partial class, then resolves each repository by its concrete class. This runs
            // again on every request that misses the output cache.
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>();

            IRep_Auto_Area Area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_2car auto_2car = my_container.Resolve<Rep_Auto_2car>();

            IRep_Auto_Public f = my_container.Resolve<Rep_Auto_Public>();

            IRep_Auto_News news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Company_Info INFO = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Config con = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Company_Message message = my_container.Resolve<Rep_Auto_Company_Message>();
            // Fills the company message list for this brand, passing the brand id with 6 and 1 to
            // the repository.
            view_mode.Auto_Company_Message = message.list_Company_List(id, 6, 1);
            // The brand must exist. Every later read of model_brand, starting with its Pid a few
            // lines down, dereferences it without a null check.
            DoMain.Models.Auto_Car_Brand model_brand = brand.Sele_Brand_byID(id);
            DoMain.Models.Auto_Sys_Config conf = con.Sele_Config();
           
            

            // Brands under the same parent, passing the current Brand_ID along with the parent ID.
            view_mode.Auto_Car_Brands = brand.Select_The_Same_Of_Pid_Of_Brand(model_brand.Pid, model_brand.Brand_ID);//相似车型
            view_mode.Other_Car_Brands = brand.Sele_The_Same_Price_By_Pid(model_brand.Brand_ID, 6);//相同价位
            // Loads the parent brand by Pid, and it must exist too, since its ID, Pid, logo and
            // name are read unchecked. Example: brand 15 with Pid 3, and brand 3 with Pid 1, gives
            // view_mode.Pid 3 and view_mode.PPid 1.
            DoMain.Models.Auto_Car_Brand model_brand2 = brand.Sele_Brand_byID(model_brand.Pid);

            view_mode.Car_ID = id.ToString();
            
            view_mode.Site_Name = conf.Site_Name;
            // Site_Domain must be an absolute URI or the Uri constructor throws. It is parsed here
            // even when no dealer branch ends up using its host.
            Uri domin = new Uri(conf.Site_Domain);
            
            
            #region 论坛
            // Brand-level forum settings win over the site-wide ones; both null and the empty
            // string count as unset and fall back to the configuration values.
            if (model_brand.Brand_BBS != "" && model_brand.Brand_BBS != null)
            {
                view_mode.bbsurl = model_brand.Brand_BBS;
            }
            else
            {
                view_mode.bbsurl = conf.Site_Bbs_Url;
            }
            if (model_brand.Brand_BBS_Js != "" && model_brand.Brand_BBS_Js != null)
            {
                view_mode.bbs_html = model_brand.Brand_BBS_Js;
            }
            else
            {
                view_mode.bbs_html = conf.Site_Bbs_JS;
            }
            #endregion
            view_mode.Pid = model_brand2.Brand_ID;
            view_mode.PPid = model_brand2.Pid;
            view_mode.Auto_Sys_Config = conf;
            view_mode.Brand_Name = model_brand.Brand_Name;
            // The recommended and hot brand lists are site-wide (the repository gets 0 and 21, and
            // 21) and do not depend on id.
            view_mode.tuijian_brand = brand.Sele_If_Good(0, 21);
            view_mode.hot_brand = brand.Sele_Hot_Brand(21);
            
         
            view_mode.logo_url = model_brand2.Brand_Logo_Pic;//父品牌logo
            view_mode.Pid_Name = model_brand2.Brand_Name;//父品牌名字
            view_mode.qq = conf.QQ_qun;//qq群聊
            #region 推荐经销商
            // The dealer block is HTML built here and stored in view_mode.company. A User_ID of 0
            // means the brand has no linked dealer and yields an empty string. Otherwise the
            // dealer is shown only when its company record and its login both exist and the
            // login's If_Check is true; if any of these fails, company is left unassigned. The
            // link target depends on If_Open, the site's If_Domain and the dealer's Theme_ID, and
            // the phone text depends on If_400.
            DoMain.Models.Auto_Company_Info model_info;
            DoMain.Models.Auto_Login model_login;
            //判断是否有推荐
            if (model_brand.User_ID == 0)
            {
                view_mode.company = "";
            }
            else
            {
                model_info = INFO.Sele_entity(model_brand.User_ID);
                // The login is looked up only when the company record exists, so a missing record
                // short-circuits to null instead of reading User_ID from null.
                model_login = model_info != null ? login.Sele_by_ID(model_info.User_ID) : null;
                if (model_info != null && model_login != null && model_login.If_Check == true)
                {
                    //判断是否开通400
                    if (model_info.If_400 == true)
                    {                        //判断是否开通二级域名
                        // Dealers with If_Open link to their own Erji_Dns address. It is
                        // attribute-encoded because it goes inside href, while the name and phone
                        // number are HTML-encoded as text.
                        if (model_info.If_Open == true)
                        {
                            view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(model_info.Erji_Dns) + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                        }
                        else
                        {
                            //判断是否设置全局域名
                            if (conf.If_Domain == true)
                            {
                                if (model_info.Theme_ID == 4)
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"" + domin.Host.Replace("www", "http://dealer") + "/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                                }
                                else
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                               "<a target=\"_blank\" href=\"" + domin.Host.Replace("www", "http://vip") + "/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                              "<span class=\"tel\">购车热线：</span>" +
                               "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                   "</span>";
                                }
                            }
                            else
                            {
                                //如果商家模板为4
                                if (model_info.Theme_ID == 4)
                                {
                                    // Without the site-wide domain the link is relative,
                                    // "../dealer/42" for User_ID 42. Only the two relative cases
                                    // show the site's Site_400 number followed by 转 and the
                                    // dealer's Tel_400_1 extension. The If_Open and domain cases
                                    // above show Xiao_Shou_Tel even when If_400 is set.
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"../dealer/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + conf.Site_400 + "</em>" + "<i>转</i>" + "<em>" + HttpUtility.HtmlEncode(model_info.Tel_400_1) + "</em>" +
                                    "</span>";
                                }
                                else
                                {
                                    // Same as the theme 4 case but under ../vip/, which applies to
                                    // every Theme_ID other than 4.
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"../vip/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + conf.Site_400 + "</em>" + "<i>转</i>" + "<em>" + HttpUtility.HtmlEncode(model_info.Tel_400_1) + "</em>" +
                                    "</span>";
                                }
                            }
                        }

                    }
                    else
                    {
                        //判断是否开通二级域名
                        if (model_info.If_Open == true)
                        {
                            // Without If_400 the branches mirror the ones above, except that every
                            // case, the relative links included, shows Xiao_Shou_Tel as the sales
                            // phone.
                            view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(model_info.Erji_Dns) + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                        }
                        else
                        {
                            //判断是否设置全局域名
                            if (conf.If_Domain == true)
                            {
                                if (model_info.Theme_ID == 4)
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"" + domin.Host.Replace("www", "http://dealer") + "/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                                }
                                else
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                              "<a target=\"_blank\" href=\"" + domin.Host.Replace("www", "http://vip") + "/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                             "<span class=\"tel\">购车热线：</span>" +
                              "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                  "</span>";
                                }
                            }
                            else
                            {
                                //如果商家模板为4
                                if (model_info.Theme_ID == 4)
                                {
                                    // Relative link as in the If_400 branch, but with the dealer's
                                    // own sales phone instead of the site number and extension.
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"../dealer/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                                }
                                else
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"../vip/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                                }
                            }
                        }
                    }
                }
               
               
            }
            #endregion



            // Area_Name comes from the configured Area_ID, not from the brand.
            view_mode.Area_Name = f.Sele_Name(conf.Area_ID);
            // Brands with the same Brand_Grade as this one, passing 10 to the repository.
            view_mode.Pai_Hang = brand.Sele_The_Same_Grade(model_brand.Brand_Grade, 10);//同级品牌

            #region 二手车
            int Count;
            // The total listing count for this brand drives the pager. The listings themselves are
            // fetched with the sort key, the page number and a page size of 10.
            Count = auto_2car.Get_Auto_2car_Count_By_Brand_ID(id);

            // paixu goes to the repository as the sort key exactly as it arrived in the route.
            string paixu = pag_str[0];

            // Convert.ToInt32 throws FormatException when the part after the underscore is not an
            // integer, for example "mouren_x".
            view_mode.Auto_2cars = auto_2car.Sele_2car_By_Brand_ID(paixu, id, Convert.ToInt32(pag_str[1]), 10);

            // Pager HTML is built from the base path "/car/{id}/ershou" ("/car/15/ershou" for id
            // 15), the sort key, the total count, the current page and a page size of 10. Because
            // the sort key is passed along, pager links keep the current sort order.
            ViewData["mypage"] = f.mypage("/car/" + id+"/ershou", pag_str[0], Count, Convert.ToInt32(pag_str[1]), 10);

            // One URL per sort order, each pointing at page 1, so switching sort order restarts
            // paging. Only page is supplied; the other route values come from MVC route generation
            // for the current request.
            string ersh_mouren = Url.Action("ershou", "car", new { page = "mouren_1" });
            string ersh_jindaoyuan = Url.Action("ershou", "car", new { page = "jindaoyuan_1" });
            string ersh_didaogao = Url.Action("ershou", "car", new { page = "didaogao_1" });
            string ersh_gaodaodi = Url.Action("ershou", "car", new { page = "gaodaodi_1" });
            string ersh_yuandaojin = Url.Action("ershou", "car", new { page = "yuandaojin_1" });

            // Builds the sort menu with the five links in a fixed order and marks the link whose
            // key equals pag_str[0] with class current. The labels in the markup read default (by
            // publish date), price low to high, price high to low, car age near to far, and car
            // age far to near. A sort key other than these five leaves ViewData["paixu"] unset.
            if (pag_str[0].ToString() == "jindaoyuan")
            {
                ViewData["paixu"] = " <dd><a href=\"" + ersh_mouren + "\" >默认（按发布日期）</a></dd>"
                                              +"<dd><a href=\""+ersh_didaogao+"\" })\" >按价格由低到高</a></dd>"
                                               + "<dd><a href=\"" + ersh_gaodaodi + "\" })\" >按价格由高到低</a></dd>"
                                               + "<dd><a class=\"current\" href=\"" + ersh_jindaoyuan + "\" >按车龄由近到远</a></dd>"
                                              + "<dd><a href=\"" + ersh_yuandaojin + "\" })\" >按车龄由远到近</a></dd>";
            }
            else if (pag_str[0].ToString() == "mouren")
            {
                ViewData["paixu"] = " <dd><a class=\"current\" href=\"" + ersh_mouren + "\" >默认（按发布日期）</a></dd>"
                                              + "<dd><a href=\"" + ersh_didaogao + "\" })\" >按价格由低到高</a></dd>"
                                               + "<dd><a href=\"" + ersh_gaodaodi + "\" })\" >按价格由高到低</a></dd>"
                                               + "<dd><a  href=\"" + ersh_jindaoyuan + "\" >按车龄由近到远</a></dd>"
                                              + "<dd><a href=\"" + ersh_yuandaojin + "\" })\" >按车龄由远到近</a></dd>";


            }
            else if (pag_str[0].ToString() == "didaogao")
            {
                ViewData["paixu"] = " <dd><a href=\"" + ersh_mouren + "\" >默认（按发布日期）</a></dd>"
                                              + "<dd><a class=\"current\" href=\"" + ersh_didaogao + "\" })\" >按价格由低到高</a></dd>"
                                               + "<dd><a href=\"" + ersh_gaodaodi + "\" })\" >按价格由高到低</a></dd>"
                                               + "<dd><a  href=\"" + ersh_jindaoyuan + "\" >按车龄由近到远</a></dd>"
                                              + "<dd><a href=\"" + ersh_yuandaojin + "\" })\" >按车龄由远到近</a></dd>";
            }
            else if (pag_str[0].ToString() == "gaodaodi")
            {
                ViewData["paixu"] = " <dd><a href=\"" + ersh_mouren + "\" >默认（按发布日期）</a></dd>"
                                             + "<dd><a href=\"" + ersh_didaogao + "\" })\" >按价格由低到高</a></dd>"
                                              + "<dd><a class=\"current\" href=\"" + ersh_gaodaodi + "\" })\" >按价格由高到低</a></dd>"
                                              + "<dd><a  href=\"" + ersh_jindaoyuan + "\" >按车龄由近到远</a></dd>"
                                             + "<dd><a href=\"" + ersh_yuandaojin + "\" })\" >按车龄由远到近</a></dd>";
            }
            else if (pag_str[0].ToString() == "yuandaojin")
            {
                ViewData["paixu"] = " <dd><a  href=\"" + ersh_mouren + "\" >默认（按发布日期）</a></dd>"
                                              + "<dd><a href=\"" + ersh_didaogao + "\" })\" >按价格由低到高</a></dd>"
                                               + "<dd><a href=\"" + ersh_gaodaodi + "\" })\" >按价格由高到低</a></dd>"
                                               + "<dd><a  href=\"" + ersh_jindaoyuan + "\" >按车龄由近到远</a></dd>"
                                              + "<dd><a class=\"current\" href=\"" + ersh_yuandaojin + "\" })\" >按车龄由远到近</a></dd>";
            }
            #endregion
            Dispose();
            // The view receives view_mode, while the pager and sort menu HTML travel separately in
            // ViewData under "mypage" and "paixu".
            return View(view_mode);
        }

        /// <summary>
        /// Cached under the same profile as the second-hand page, so the class menu and dealer
        /// block are served from cache as well.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult articles(int id, string page)
        {
            #region 分页参数
            string[] pag_str; ;
            pag_str = page.Split('_');
            #endregion

            DoMain.Models.View_Mode_Car_Articles view_mode = new DoMain.Models.View_Mode_Car_Articles();
            // Same registrations as the second-hand page plus the news class repository, which
            // supplies the class menu.
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_News_Class news_class = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Area Area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_2car auto_2car = my_container.Resolve<Rep_Auto_2car>();

            IRep_Auto_Public f = my_container.Resolve<Rep_Auto_Public>();

            IRep_Auto_News news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Company_Info INFO = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Config con = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Company_Message message = my_container.Resolve<Rep_Auto_Company_Message>();
            view_mode.Auto_Company_Message = message.list_Company_List(id, 6, 1);
            DoMain.Models.Auto_Car_Brand model_brand = brand.Sele_Brand_byID(id);
            // model_brand2 (via Get_Entity) and model_brand3 (via Sele_Brand_byID) are both loaded
            // from the same Pid. Pid and PPid come from the first, and the parent logo and name
            // from the second, so both must exist.
            DoMain.Models.Auto_Car_Brand model_brand2 = brand.Get_Entity(model_brand.Pid);
            DoMain.Models.Auto_Sys_Config conf = con.Sele_Config();

            view_mode.Auto_Car_Brands = brand.Select_The_Same_Of_Pid_Of_Brand(model_brand.Pid, model_brand.Brand_ID);//相似车型
            view_mode.Other_Car_Brands = brand.Sele_The_Same_Price_By_Pid(model_brand.Brand_ID, 6);//相同价位
            DoMain.Models.Auto_Car_Brand model_brand3 = brand.Sele_Brand_byID(model_brand.Pid);

            view_mode.Car_ID = id.ToString();
            #region 论坛
            // As on the second-hand page, Site_Domain must parse as an absolute URI. The forum
            // fallback rules are the same, but this view model names the script field bbshtml.
            Uri domin = new Uri(conf.Site_Domain);
            if (model_brand.Brand_BBS != "" && model_brand.Brand_BBS != null)
            {
                view_mode.bbsurl = model_brand.Brand_BBS;
            }
            else
            {
                view_mode.bbsurl = conf.Site_Bbs_Url;
            }
            if (model_brand.Brand_BBS_Js != "" && model_brand.Brand_BBS_Js != null)
            {
                view_mode.bbshtml = model_brand.Brand_BBS_Js;
            }
            else
            {
                view_mode.bbshtml = conf.Site_Bbs_JS;
            }
            #endregion
            view_mode.Brand_Name = model_brand.Brand_Name;
            view_mode.Auto_Sys_Config = conf;
            view_mode.Pid = model_brand2.Brand_ID;
            view_mode.PPid = model_brand2.Pid;
            view_mode.tuijian_brand = brand.Sele_If_Good(0, 21);
            view_mode.hot_brand = brand.Sele_Hot_Brand(21);
            
           
            view_mode.logo_url = model_brand3.Brand_Logo_Pic;//父品牌logo
            view_mode.Pid_Name = model_brand3.Brand_Name;//父品牌名字
            view_mode.qq = conf.QQ_qun;//qq群聊


            
            #region 推荐经销商
            DoMain.Models.Auto_Company_Info model_info;
            DoMain.Models.Auto_Login model_login;
            //判断是否有推荐
            if (model_brand.User_ID == 0)
            {
                view_mode.company = "";
            }
            else
            {
                model_info = INFO.Sele_entity(model_brand.User_ID);
                model_login = model_info != null ? login.Sele_by_ID(model_info.User_ID) : null;
                // This dealer block matches the one in ershou: same conditions, same link choices
                // and same phone choice, so keep them in step.
                if (model_info != null && model_login != null && model_login.If_Check == true)
                {
                    //判断是否开通400
                    if (model_info.If_400 == true)
                    {                        //判断是否开通二级域名
                        if (model_info.If_Open == true)
                        {
                            view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                            "<a target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(model_info.Erji_Dns) + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                                           "<span class=\"tel\">购车热线：</span>" +
                                            "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                                "</span>";
                        }
                        else
                        {
                            //判断是否设置全局域名
                            if (conf.If_Domain == true)
                            {
                                if (model_info.Theme_ID == 4)
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"" + domin.Host.Replace("www", "http://dealer") + "/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                                }
                                else
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                               "<a target=\"_blank\" href=\"" + domin.Host.Replace("www", "http://vip") + "/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                              "<span class=\"tel\">购车热线：</span>" +
                               "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                   "</span>";
                                }
                            }
                            else
                            {
                                //如果商家模板为4
                                if (model_info.Theme_ID == 4)
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"../dealer/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + conf.Site_400 + "</em>" + "<i>转</i>" + "<em>" + HttpUtility.HtmlEncode(model_info.Tel_400_1) + "</em>" +
                                    "</span>";
                                }
                                else
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"../vip/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + conf.Site_400 + "</em>" + "<i>转</i>" + "<em>" + HttpUtility.HtmlEncode(model_info.Tel_400_1) + "</em>" +
                                    "</span>";
                                }
                            }
                        }

                    }
                    else
                    {
                        //判断是否开通二级域名
                        if (model_info.If_Open == true)
                        {
                            view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"" + HttpUtility.HtmlAttributeEncode(model_info.Erji_Dns) + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                        }
                        else
                        {
                            //判断是否设置全局域名
                            if (conf.If_Domain == true)
                            {
                                if (model_info.Theme_ID == 4)
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"" + domin.Host.Replace("www", "http://dealer") + "/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                                }
                                else
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                              "<a target=\"_blank\" href=\"" + domin.Host.Replace("www", "http://vip") + "/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                             "<span class=\"tel\">购车热线：</span>" +
                              "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                  "</span>";
                                }
                            }
                            else
                            {
                                //如果商家模板为4
                                if (model_info.Theme_ID == 4)
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"../dealer/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                                }
                                else
                                {
                                    view_mode.company = "<span id=\"dealer\">推荐经销商：" +
                                "<a target=\"_blank\" href=\"../vip/" + model_info.User_ID + "\">" + HttpUtility.HtmlEncode(model_info.Company_Short_Name) + "</a>" +
                               "<span class=\"tel\">购车热线：</span>" +
                                "<em>" + HttpUtility.HtmlEncode(model_info.Xiao_Shou_Tel) + "</em>" +
                                    "</span>";
                                }
                            }
                        }
                    }
                }
                
            }
            #endregion
            DoMain.Models.Auto_Area area = Area.Get_Entity(conf.Area_ID);
            // Brands with the same Brand_Grade as this one, passing 10 to the repository.
            view_mode.Pai_Hang = brand.Sele_The_Same_Grade(model_brand.Brand_Grade, 10);//同级品牌

            #region 文章文章分类
            // The class menu starts with the 全部 link to class 0, page 1, then adds one link per
            // news class from the repository, in the order returned. With news_url U, class 3
            // links to U/3_1, so every class link restarts at page 1.
            List<DoMain.Models.Auto_News_Class> list1 = new List<DoMain.Models.Auto_News_Class>();
            list1 = news_class.Sele_News_Class_By_ID();
            string news_url = Url.Action("articles", "car", new { id = id });
            // The 全部 link is written plain first and rewritten with class current when pag_str[0]
            // is "0"; the class links are then appended after it.
            string listtype = "<dd><a href=\"" + news_url + "/0_1\">全部</a></dd>";

            if (pag_str[0].ToString() == "0")
            {
                listtype = "<dd><a class=\"current\" href=\"" + news_url + "/0_1\">全部</a></dd>";
            }
            foreach (DoMain.Models.Auto_News_Class list in list1)
            {
                // The current link is chosen by string comparison of the class ID against
                // pag_str[0]; the articles themselves are selected from the same value after
                // integer conversion.
                if (pag_str[0].ToString() == list.News_Class_ID.ToString())
                {
                    listtype += "<dd><a class=\"current\" href=\"" + news_url + "/" + list.News_Class_ID + "_1\">" + list.News_Class_Name + "</a></dd>";
                }
                else
                {
                    listtype += "<dd><a href=\"" + news_url + "/" + list.News_Class_ID + "_1\">" + list.News_Class_Name + "</a></dd>";
                }
            }
            // The finished class menu HTML reaches the view through ViewData["news_type"] rather
            // than the view model.
            ViewData["news_type"] = listtype;
            #endregion
            view_mode.Site_Name = conf.Site_Name;


            #region 文章
            {
                // The extra braces give Count its own scope, and the method returns from inside
                // them.
                int Count;

                // The total for this brand and class drives the pager. The same id string and
                // class ID, plus page size 10 and the page number, fetch the current page. Class 0
                // is passed through as is, and the repository decides how it filters.
                Count = news.Sele_News_By_Brand_ID_Page_total(id.ToString(), Convert.ToInt32(pag_str[0]));
                view_mode.Auto_Newss = news.Sele_News_By_Brand_ID_Page(10, id.ToString(), Convert.ToInt32(pag_str[0]), Convert.ToInt32(pag_str[1]));
                // The pager base path is the articles URL for this id without a page segment, and
                // pag_str[0] is passed so pager links stay within the selected class.
                ViewData["mypage"] = f.mypage(Url.Action("articles", "car", new { id = id }), pag_str[0], Count, Convert.ToInt32(pag_str[1]), 10);

                Dispose();
                return View(view_mode);
            }
            #endregion
        }
        
        
       

    }
}
