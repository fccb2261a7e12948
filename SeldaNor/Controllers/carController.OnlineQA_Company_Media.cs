/*
 * Serves the brand sub-pages of the car section: the online Q&A list, the dealer ranking and the
 * video list, plus three actions that only return their view. The data actions follow one
 * sequence. They register repositories on the class's my_container and resolve the concrete
 * classes, then load the brand by id, the site configuration and the parent brand through the
 * brand's Pid. They fill a view model with related and recommended brands, the forum address and
 * script, and an HTML dealer block chosen by the dealer's flags. Each then adds its own lists,
 * calls Dispose and returns the view. All six actions are output-cached under the Cache30min
 * profile.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;


namespace SeldaNor.Controllers
{
	public partial class carController : Controller
    {

        /// <summary>
        /// Returns the view with no model, and nothing is loaded from the repositories.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult cheyouhui()
        {
            this.Dispose();
            return View();
        }

        /// <summary>
        /// 在线问答
        /// </summary>
        /// <returns></returns>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult OnlineQA(int id,int page = 1)
        {
            // The local named View hides the controller's View method, so the return at the end
            // has to call base.View.
            View_Mode_Index_OnlineQA View = new View_Mode_Index_OnlineQA();
            // These registrations run on every request against my_container.
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            
            // Concrete repository types are resolved directly, so the interface registrations
            // above do not affect which class is built here.
            IRep_Auto_Login _login = my_container.Resolve<Rep_Auto_Login>();
            // _public is used only at the end, where it builds the pager markup.
            IRep_Auto_Public _public = my_container.Resolve<Rep_Auto_Public>();
            IRep_Auto_News _news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Company_Info _Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Config _Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand _Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Company_Message _Message = my_container.Resolve<Rep_Auto_Company_Message>();
            // This is the short six-item list of the first page of messages, used as a side panel.
            // It is separate from the paged list loaded further down.
            View.Auto_Company_Message = _Message.list_Company_List(id, 6, 1);        
            
            // entity is the brand for id. Its Pid, Brand_ID, User_ID and Brand_Grade drive every
            // later lookup, so it must be loaded first.
            Auto_Car_Brand entity = _Car_Brand.Sele_Brand_byID(id);
            Auto_Sys_Config _config = _Sys_Config.Sele_Config();
            // entity is used without a null check. An id with no brand row throws here, so callers
            // must pass an existing brand id.
            View.Auto_Car_Brands = _Car_Brand.Select_The_Same_Of_Pid_Of_Brand(entity.Pid, entity.Brand_ID);
            View.Other_Car_Brands = _Car_Brand.Sele_The_Same_Price_By_Pid(entity.Brand_ID, 6);
            
            // This is the parent brand, and it is also dereferenced without a check. A brand whose
            // Pid has no matching row fails on the next uses of tostring.
            Auto_Car_Brand tostring = _Car_Brand.Sele_Brand_byID(entity.Pid);
            // Car_ID keeps the requested brand id as text.
            View.Car_ID = id.ToString();
            // The brand's own forum address wins only when it is non-empty. Both null and "" fall
            // back to the site-wide forum address in the configuration.
            if (entity.Brand_BBS != "" && entity.Brand_BBS != null)
            {
                View.bbsurl = entity.Brand_BBS;
            }
            else
            {
                View.bbsurl = _config.Site_Bbs_Url;
            }
            // The forum script snippet follows the same rule as the forum address: brand value
            // first, site configuration when it is null or empty.
            if (entity.Brand_BBS_Js != "" && entity.Brand_BBS_Js != null)
            {
                View.bbs_html = entity.Brand_BBS_Js;
            }
            else
            {
                View.bbs_html = _config.Site_Bbs_JS;
            }
            // Uri throws when Site_Domain is not an absolute URI. It is parsed before any branch
            // needs it, so a bad setting fails the whole page even for brands with no dealer.
            Uri url = new Uri(_config.Site_Domain);
            // Pid and PPid come from the parent brand. Pid is the parent's own id and PPid is the
            // parent's parent, so for brand 15 under parent 3 under brand 1, they are 3 and 1.
            View.Pid = tostring.Brand_ID;
            View.PPid = tostring.Pid;
            View.Auto_Sys_Config = _config;
            View.Brand_Name = entity.Brand_Name;
            // Recommended and hot brand lists are each capped at 21 entries.
            View.tuijian_brand = _Car_Brand.Sele_If_Good(0, 21);
            View.hot_brand = _Car_Brand.Sele_Hot_Brand(21);
            View.logo_url = tostring.Brand_Logo_Pic;
            View.Pid_Name = tostring.Brand_Name;
            View.qq = _config.QQ_qun;
            View.Site_Name = _config.Site_Name;
            // A User_ID of 0 means the brand has no bound dealer. The dealer block is then
            // explicitly blank.
            if (entity.User_ID == 0)
            {
                View.company = "";
            }
            else
            {
                // The company is looked up by the brand's User_ID, and its login by the company's
                // own User_ID. The login is fetched only when a company record exists.
                Auto_Company_Info model_Company = _Company_Info.Sele_entity(entity.User_ID);
                Auto_Login _model_login = model_Company != null ? _login.Sele_by_ID(model_Company.User_ID) : null;
                // A dealer is shown only when its company record exists, its login exists and that
                // login has If_Check set. In every other case View.company keeps its default value
                // rather than the empty string set for User_ID 0.
                if (model_Company != null && _model_login != null && _model_login.If_Check)
                {
                    // Each dealer field is HTML-encoded because View.company is assembled as raw
                    // markup. An unencoded name or phone number would be inserted into the page as
                    // live HTML.
                    string companyName = HttpUtility.HtmlEncode(model_Company.Company_Short_Name);
                    string salesTel = HttpUtility.HtmlEncode(model_Company.Xiao_Shou_Tel);
                    string tel400 = HttpUtility.HtmlEncode(model_Company.Tel_400_1);
                    string dealerUrl = HttpUtility.HtmlEncode(model_Company.Erji_Dns);
                    // The dealer markup is chosen by four tests in order: If_400, then If_Open,
                    // then the site's If_Domain, and finally whether Theme_ID is 4.
                    if (model_Company.If_400)
                    {
                        if (model_Company.If_Open)
                        {
                            // When If_Open is set, the dealer's own address from Erji_Dns is used
                            // as the link, whatever Theme_ID or If_Domain say.
                            View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + dealerUrl + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                        }
                        else
                        {
                            // With If_Domain set, links point to a sub-domain built from the site
                            // host. Without it, they are relative paths under the current site.
                            if (_config.If_Domain)
                            {
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://dealer") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    // Same replacement as the Theme_ID 4 branch, but with the
                                    // "vip" sub-domain. Theme_ID 4 is the only value that selects
                                    // the dealer sub-domain; every other value falls through to
                                    // vip.
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://vip") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                            else
                            {
                                if (model_Company.Theme_ID == 4)
                                {
                                    // Only this combination, with If_400 set, no own domain and no
                                    // site sub-domains, shows the site-wide 400 number followed by
                                    // "转" and the dealer's extension. Every other branch shows the
                                    // dealer's direct sales line.
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + _config.Site_400 + "</em><i>转</i><em>" + tel400 + "</em></span>";
                                }
                                else
                                {
                                    // This matches the Theme_ID 4 case above but links to
                                    // "../vip/" instead of "../dealer/".
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + _config.Site_400 + "</em><i>转</i><em>" + tel400 + "</em></span>";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without If_400, every branch shows the dealer's own sales line. Only the
                        // link target changes, following the same If_Open, If_Domain and Theme_ID
                        // choices as above.
                        if (model_Company.If_Open)
                        {
                            View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + dealerUrl + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                        }
                        else
                        {
                            if (_config.If_Domain)
                            {
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://dealer") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://vip") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                            else
                            {
                                // With neither If_Open nor If_Domain, the link is relative to the
                                // current page, such as "../dealer/42" for Theme_ID 4 and
                                // "../vip/42" otherwise.
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                        }
                    }
                }
            }
            // The ranking lists up to 10 brands that share this brand's grade.
            View.Pai_Hang = _Car_Brand.Sele_The_Same_Grade(entity.Brand_Grade, 10);
            // The question list uses 20 items per page. The same 20 is passed to the pager below,
            // and the two must stay equal or the page links will not match the rows shown.
            View.Auto_Company_Messages = _Message.list_Company_List(id, 20, page);
            // Message_Count is the total for the whole brand, not for the current page, which lets
            // the pager work out how many pages exist.
            View.Message_Count = _Message.Get_Count_By_Brand_ID(id);
            // The pager links are rooted at "/car/{id}/OnlineQA". For example, id 15 with 45
            // messages at 20 per page gives 3 pages.
            ViewData["mypage"] =_public.mypage("/car/"+id+"/OnlineQA", "",View.Message_Count,page,20);
            this.Dispose();
            return base.View(View);
        }

        /// <summary>
        /// Like cheyouhui, this returns the view with no model and loads no data.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult wenda()
        {
            this.Dispose();
            return View();
        }

        /// <summary>
        /// 经销商排行
        /// </summary>
        /// <param name="id">品牌id</param>
        /// <returns></returns>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult company(int id)
        {
            // As in OnlineQA, the local View hides the controller method, hence base.View at the
            // end. This page adds area data and the dealer lists to the shared brand fields.
            View_Mode_Car_Company View = new View_Mode_Car_Company();

            // Besides the set used by OnlineQA, this action registers the area repository. The
            // whole set is registered again on each request.
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();

            // The area repository provides the area name, the city lookup and the dealer-by-area
            // list.
            IRep_Auto_Login _login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Area _public_area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Public _public = my_container.Resolve<Rep_Auto_Public>();
            IRep_Auto_News _news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Company_Info _Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Config _Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand _Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Company_Message _Message = my_container.Resolve<Rep_Auto_Company_Message>();
            // Six messages from page 1 fill the side panel, as on the Q&A page.
            View.Auto_Company_Message = _Message.list_Company_List(id, 6, 1);
            

            // The brand and its parent, loaded below through Pid, are used without null checks. So
            // id must name a brand whose parent row also exists.
            Auto_Car_Brand entity = _Car_Brand.Sele_Brand_byID(id);
            Auto_Sys_Config _config = _Sys_Config.Sele_Config();

            // Area_Pid is derived from the configured site area and limits the dealer-by-area list
            // to that region for this brand.
            string Area_Pid = _public_area.Sele_city_ID(_config.Area_ID);
            // Brands under the same parent are looked up by entity.Pid together with this brand's
            // id.
            View.Auto_Car_Brands = _Car_Brand.Select_The_Same_Of_Pid_Of_Brand(entity.Pid, entity.Brand_ID);
            View.Other_Car_Brands = _Car_Brand.Sele_The_Same_Price_By_Pid(entity.Brand_ID, 6);
            Auto_Car_Brand tostring = _Car_Brand.Sele_Brand_byID(entity.Pid);
            View.Car_ID = id.ToString();
            // As on the Q&A page, Site_Domain must be an absolute URI for this page to render,
            // even though only the If_Domain branches read the host.
            Uri url = new Uri(_config.Site_Domain);
            // The forum address and script fall back to the site configuration under the same
            // null-or-empty rule as OnlineQA.
            if (entity.Brand_BBS != "" && entity.Brand_BBS != null)
            {
                View.bbsurl = entity.Brand_BBS;
            }
            else
            {
                View.bbsurl = _config.Site_Bbs_Url;
            }
            if (entity.Brand_BBS_Js != "" && entity.Brand_BBS_Js != null)
            {
                View.bbs_html = entity.Brand_BBS_Js;
            }
            else
            {
                View.bbs_html = _config.Site_Bbs_JS;
            }
            View.Pid = tostring.Brand_ID;
            View.PPid = tostring.Pid;
            View.Brand_Name = entity.Brand_Name;
            View.tuijian_brand = _Car_Brand.Sele_If_Good(0, 21);
            View.hot_brand = _Car_Brand.Sele_Hot_Brand(21);
            View.logo_url = tostring.Brand_Logo_Pic;
            View.Pid_Name = tostring.Brand_Name;
            View.qq = _config.QQ_qun;
            // Area_Name is the display name of the configured site area, looked up by the same
            // Area_ID used for Area_Pid.
            View.Area_Name = _public.Sele_Name(_config.Area_ID);
            View.Auto_Sys_Config = _config;
            // The dealer block follows the same rules as OnlineQA, except for the site-root links
            // in the branch without If_400 and without If_Domain, noted below.
            if (entity.User_ID == 0)
            {
                View.company = "";
            }
            else
            {
                Auto_Company_Info model_Company = _Company_Info.Sele_entity(entity.User_ID);
                Auto_Login _model_login = model_Company != null ? _login.Sele_by_ID(model_Company.User_ID) : null;
                if (model_Company != null && _model_login != null && _model_login.If_Check)
                {
                    string companyName = HttpUtility.HtmlEncode(model_Company.Company_Short_Name);
                    string salesTel = HttpUtility.HtmlEncode(model_Company.Xiao_Shou_Tel);
                    string tel400 = HttpUtility.HtmlEncode(model_Company.Tel_400_1);
                    string dealerUrl = HttpUtility.HtmlEncode(model_Company.Erji_Dns);
                    if (model_Company.If_400)
                    {
                        if (model_Company.If_Open)
                        {
                            View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + dealerUrl + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                        }
                        else
                        {
                            if (_config.If_Domain)
                            {
                                // With If_Domain set, Theme_ID 4 selects the "dealer" sub-domain
                                // and any other value selects "vip", built from url.Host as on the
                                // Q&A page.
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://dealer") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://vip") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                            else
                            {
                                // With If_400 and no If_Domain, the link shows the site's Site_400
                                // number followed by the dealer's extension, the same as on the
                                // Q&A page.
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + _config.Site_400 + "</em><i>转</i><em>" + tel400 + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + _config.Site_400 + "</em><i>转</i><em>" + tel400 + "</em></span>";
                                }
                            }
                        }
                    }
                    else
                    {
                        if (model_Company.If_Open)
                        {
                            View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + dealerUrl + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                        }
                        else
                        {
                            if (_config.If_Domain)
                            {
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://dealer") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://vip") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                            else
                            {
                                if (model_Company.Theme_ID == 4)
                                {
                                    // Unlike the other pages, this branch builds site-root links
                                    // starting with "/dealer/" and "/vip/" instead of the relative
                                    // "../" form.
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"/dealer/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"/vip/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                        }
                    }
                }
            }
            // Up to 10 brands of the same grade fill the ranking.
            View.Pai_Hang = _Car_Brand.Sele_The_Same_Grade(entity.Brand_Grade, 10);
            // Dealers are listed for the region in Area_Pid and for this brand id, with both
            // passed as text.
            View.Auto_Area = _public_area.Sele_Dealer_By_Area_ID(Area_Pid, id.ToString());
            // area_ID passes the configured site area id on to the view.
            View.area_ID = _config.Area_ID;
            View.Site_Name = _config.Site_Name;
            Auto_Area _area = _public_area.Get_Entity(_config.Area_ID);
            // The 4S list and the general dealer list come from the same query with a different
            // company type, 5 and 6. Their area filters are passed as "0", for all areas.
            View.Auto_Company_Info_4s = _Company_Info.Sele_Auto_Company_Info_4S("0", 5, id.ToString());
            View.Auto_Company_Info_dealer = _Company_Info.Sele_Auto_Company_Info_4S("0", 6, id.ToString());
            this.Dispose();
            return base.View(View);
        }

        /// <summary>
        /// 视频
        /// </summary>
        /// <param name="id">品牌id</param>
        /// <returns></returns>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult video(int id)
        {
            // Here too the local View hides the controller method, so the return uses base.View.
            // The page shares the brand header and dealer block with OnlineQA and adds a list of
            // video news.
            View_Mode_Car_Video View = new View_Mode_Car_Video();
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public _public = my_container.Resolve<Rep_Auto_Public>();
            IRep_Auto_News _news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Company_Info _Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Config _Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand _Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Company_Message _Message = my_container.Resolve<Rep_Auto_Company_Message>();
            // Login is registered and resolved after the other repositories but before its first
            // use in the dealer block, so this order is sufficient.
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login _login = my_container.Resolve<Rep_Auto_Login>();
            // The six-message side panel is loaded before the brand, so it does not depend on the
            // brand row existing.
            View.Auto_Company_Message = _Message.list_Company_List(id, 6, 1);
            Auto_Car_Brand entity = _Car_Brand.Sele_Brand_byID(id);
            Auto_Sys_Config _config = _Sys_Config.Sele_Config();
            // entity is first dereferenced here, so an id with no brand row throws at this line,
            // after only the message list has been set.
            View.Auto_Car_Brands = _Car_Brand.Select_The_Same_Of_Pid_Of_Brand(entity.Pid, entity.Brand_ID);
            View.Other_Car_Brands = _Car_Brand.Sele_The_Same_Price_By_Pid(entity.Brand_ID, 6);
            Auto_Car_Brand tostring = _Car_Brand.Sele_Brand_byID(entity.Pid);
            View.Car_ID = id.ToString();
            // The Uri is read only by the If_Domain branches, but it is built for every request.
            Uri url = new Uri(_config.Site_Domain);
            if (entity.Brand_BBS != "" && entity.Brand_BBS != null)
            {
                View.bbsurl = entity.Brand_BBS;
            }
            else
            {
                View.bbsurl = _config.Site_Bbs_Url;
            }
            if (entity.Brand_BBS_Js != "" && entity.Brand_BBS_Js != null)
            {
                View.bbs_html = entity.Brand_BBS_Js;
            }
            else
            {
                View.bbs_html = _config.Site_Bbs_JS;
            }
            View.Pid = tostring.Brand_ID;
            View.PPid = tostring.Pid;
            View.Auto_Sys_Config = _config;
            View.Brand_Name = entity.Brand_Name;
            View.tuijian_brand = _Car_Brand.Sele_If_Good(0, 21);
            View.hot_brand = _Car_Brand.Sele_Hot_Brand(21);
            View.logo_url = tostring.Brand_Logo_Pic;
            View.Pid_Name = tostring.Brand_Name;
            View.qq = _config.QQ_qun;
            // The dealer block is the same as in OnlineQA, including the Site_400 extension form
            // when If_400 is set and If_Domain is not.
            if (entity.User_ID == 0)
            {
                View.company = "";
            }
            else
            {
                Auto_Company_Info model_Company = _Company_Info.Sele_entity(entity.User_ID);
                Auto_Login _model_login = model_Company != null ? _login.Sele_by_ID(model_Company.User_ID) : null;
                if (model_Company != null && _model_login != null && _model_login.If_Check)
                {
                    string companyName = HttpUtility.HtmlEncode(model_Company.Company_Short_Name);
                    string salesTel = HttpUtility.HtmlEncode(model_Company.Xiao_Shou_Tel);
                    string tel400 = HttpUtility.HtmlEncode(model_Company.Tel_400_1);
                    string dealerUrl = HttpUtility.HtmlEncode(model_Company.Erji_Dns);
                    if (model_Company.If_400)
                    {
                        if (model_Company.If_Open)
                        {
                            View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + dealerUrl + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                        }
                        else
                        {
                            if (_config.If_Domain)
                            {
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://dealer") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://vip") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                            else
                            {
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + _config.Site_400 + "</em><i>转</i><em>" + tel400 + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + _config.Site_400 + "</em><i>转</i><em>" + tel400 + "</em></span>";
                                }
                            }
                        }
                    }
                    else
                    {
                        if (model_Company.If_Open)
                        {
                            View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + dealerUrl + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                        }
                        else
                        {
                            if (_config.If_Domain)
                            {
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://dealer") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + url.Host.Replace("www", "http://vip") + "/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                            else
                            {
                                if (model_Company.Theme_ID == 4)
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                                else
                                {
                                    View.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + model_Company.User_ID + "\">" + companyName + "</a><span class=\"tel\">购车热线：</span><em>" + salesTel + "</em></span>";
                                }
                            }
                        }
                    }
                }
            }
            // The ranking of up to 10 same-grade brands uses the grade of the brand loaded at the
            // start.
            View.Pai_Hang = _Car_Brand.Sele_The_Same_Grade(entity.Brand_Grade, 10);
            // The brand id is passed as text, matching how the news query takes its filter.
            View.Auto_News = _news.Sele_News_By_Types("video", 16, id.ToString());
            View.Site_Name=_config.Site_Name;
            this.Dispose();
            return base.View(View);
        }

        /// <summary>
        /// 图片
        /// </summary>
        /// <param name="id">品牌ID</param>
        /// <returns></returns>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult photo(int id)
        {
            // Returns the view with no model and no repository registrations or lookups.
            return View();
        }
            
	}
}
