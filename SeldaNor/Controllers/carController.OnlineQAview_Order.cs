/*
 * Builds the public car pages: OnlineQAview, OnlineQAsub and the price-request Order form.
 * OnlineQAview gathers the brand, its parent brand, site config, rankings and one company message
 * into a single View_Mode_Car_onlineview, and it builds the recommended-dealer HTML from the
 * company linked to the brand. OnlineQAsub and Order each create a new 8-character code with
 * CreatePass and put it in both ViewData and Session before rendering. Order also splits its id
 * into a car ID and a company ID and builds the area dropdown markup. Dealer names, phones and
 * Erji_Dns values go through Html before they are joined into markup.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Security.Cryptography;
using Unity;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain.Models;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;  

namespace SeldaNor.Controllers
{
    public partial class carController : Controller
    {
        /// <summary>
        /// This container is shared by every action in this partial controller. Each action
        /// registers the mappings it uses on it before resolving.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();
        /// <summary>
        /// The whole page output is cached under the Cache30min profile, so the repository calls
        /// below do not run on requests served from that cache.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult OnlineQAview(int id, int page)
        {
            View_Mode_Car_onlineview v = new View_Mode_Car_onlineview();
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login l = my_container.Resolve<Rep_Auto_Login>();  
            IRep_Auto_Sys_Wei_Bo wb = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
            IRep_Auto_News_Class nc_ = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Area ar = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_2car s2 = my_container.Resolve<Rep_Auto_2car>();
            IRep_Auto_Public s_public_ = my_container.Resolve<Rep_Auto_Public>();

            IRep_Auto_News news_ = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Company_Info s_company_ = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Config s_config_ = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand cb = my_container.Resolve<Rep_Auto_Car_Brand>(); 

            //调用公司报价信息列表  
            IRep_Auto_Company_Message cm_ = my_container.Resolve<Rep_Auto_Company_Message>();
            v.Auto_Company_Message = cm_.list_Company_List(id, 6, 1);//调用公司报价信息列表   
            Auto_Car_Brand ca_Auto_Car_Brand_ById_ = cb.Sele_Brand_byID(id);//按照品牌ID 获取品牌信息
            Auto_Sys_Config s_Config_ = s_config_.Sele_Config();
            // Lists the brands that share this brand's Pid, that is, its siblings under the same
            // parent. The brand's own Brand_ID is passed along with it.
            v.Auto_Car_Brands = cb.Select_The_Same_Of_Pid_Of_Brand(ca_Auto_Car_Brand_ById_.Pid, ca_Auto_Car_Brand_ById_.Brand_ID);
            v.Other_Car_Brands = cb.Sele_The_Same_Price_By_Pid(ca_Auto_Car_Brand_ById_.Brand_ID, 6);
            // Looks up the parent brand through Pid. It supplies logo_url, Pid_Name and PPid
            // further down.
            Auto_Car_Brand s_Auto_Car_Brand_Parent_By_Id_ = cb.Sele_Brand_byID(ca_Auto_Car_Brand_ById_.Pid);
            v.Car_ID = id.ToString();
            v.Auto_Sys_Wei_Bo = wb.Sele();
            // A brand-level forum URL is used only when it is neither null nor empty; otherwise
            // the site-wide Site_Bbs_Url from config is used. The next block applies the same rule
            // to the forum script.
            if (ca_Auto_Car_Brand_ById_.Brand_BBS != ""&&ca_Auto_Car_Brand_ById_.Brand_BBS !=null)
            {
                v.bbsurl = ca_Auto_Car_Brand_ById_.Brand_BBS;
            }
            else
            {
                v.bbsurl = s_Config_.Site_Bbs_Url;
            }
            if (ca_Auto_Car_Brand_ById_.Brand_BBS_Js != ""&&ca_Auto_Car_Brand_ById_.Brand_BBS_Js != null)
            {
                v.bbs_html = ca_Auto_Car_Brand_ById_.Brand_BBS_Js;
            }
            else
            {
                v.bbs_html = s_Config_.Site_Bbs_JS;
            }
            // Site_Domain has to be an absolute URI or this constructor throws. Its Host is read
            // only in the If_Domain branches below.
            Uri u = new Uri(s_Config_.Site_Domain);
            v.Brand_Name = ca_Auto_Car_Brand_ById_.Brand_Name;
            v.tuijian_brand = cb.Sele_If_Good(0, 21);//推荐品牌
            v.hot_brand = cb.Sele_Hot_Brand(21);//热门品牌 
            v.logo_url = s_Auto_Car_Brand_Parent_By_Id_.Brand_Logo_Pic;
            v.Pid_Name = s_Auto_Car_Brand_Parent_By_Id_.Brand_Name;
            v.qq = s_Config_.QQ_qun;
            v.Auto_Sys_Config = s_Config_;
            v.PPid = s_Auto_Car_Brand_Parent_By_Id_.Pid;
            // A brand User_ID of 0 means no company is linked, so the dealer markup is set to an
            // empty string.
            if (ca_Auto_Car_Brand_ById_.User_ID == 0)
            { v.company = ""; }
            else
            {
                Auto_Company_Info s_Auto_Company_Info_ = s_company_.Sele_entity(ca_Auto_Car_Brand_ById_.User_ID);
                // The login record is fetched only when the company was found; otherwise it stays
                // null.
                Auto_Login s_auto_login = s_Auto_Company_Info_ != null ? l.Sele_by_ID(s_Auto_Company_Info_.User_ID) : null;
                // If the company is missing or its login's If_Check is false, v.company is not
                // assigned in this block.
                if (s_Auto_Company_Info_ != null)
                {
                    if (s_auto_login.If_Check)
                    {
                        // The If_400 and non-If_400 branches build the same links. They differ
                        // only in the non-domain case, where If_400 shows Site_400 followed by
                        // Tel_400_1 instead of Xiao_Shou_Tel.
                        if (s_Auto_Company_Info_.If_400)
                        {
                            // If_Open links straight to the company's Erji_Dns value and shows
                            // Xiao_Shou_Tel.
                            if (s_Auto_Company_Info_.If_Open)
                            {
                                v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + Html(s_Auto_Company_Info_.Erji_Dns) + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + Html(s_Auto_Company_Info_.Xiao_Shou_Tel) + "</em></span>";
                            }
                            else
                            {
                                // With If_Domain set, the link is absolute on a host derived from
                                // Site_Domain. Without it, the link is relative (../dealer/ or
                                // ../vip/) to the current page.
                                if (s_Config_.If_Domain)
                                {
                                    // Theme_ID 4 selects the dealer path; any other value selects
                                    // the vip path.
                                    if (s_Auto_Company_Info_.Theme_ID == 4)
                                    {
                                        v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + u.Host.Replace("www", "http://dealer") + "/" + s_Auto_Company_Info_.User_ID + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + Html(s_Auto_Company_Info_.Xiao_Shou_Tel) + "</em></span>";
                                    }
                                    else
                                    {
                                        v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + u.Host.Replace("www", "http://vip") + "/" + s_Auto_Company_Info_.User_ID + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + Html(s_Auto_Company_Info_.Xiao_Shou_Tel) + "</em></span>";
                                    }
                                }
                                else
                                {
                                    if (s_Auto_Company_Info_.Theme_ID == 4)
                                    {
                                        // Site_400 is inserted as stored, followed by the
                                        // company's encoded Tel_400_1 extension.
                                        v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + s_Auto_Company_Info_.User_ID + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + s_Config_.Site_400 + "</em><i>转</i><em>" + Html(s_Auto_Company_Info_.Tel_400_1) + "</em></span>";
                                    }
                                    else
                                    {
                                        v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + s_Auto_Company_Info_.User_ID + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + s_Config_.Site_400 + "</em><i>转</i><em>" + Html(s_Auto_Company_Info_.Tel_400_1) + "</em></span>";
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Same link choices as the If_400 branch, but every variant here shows
                            // Xiao_Shou_Tel.
                            if (s_Auto_Company_Info_.If_Open)
                            {
                                v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + Html(s_Auto_Company_Info_.Erji_Dns) + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + Html(s_Auto_Company_Info_.Xiao_Shou_Tel) + "</em></span>";
                            }
                            else
                            {
                                if (s_Config_.If_Domain)
                                {
                                    if (s_Auto_Company_Info_.Theme_ID == 4)
                                    {
                                        v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + u.Host.Replace("www", "http://dealer") + "/" + s_Auto_Company_Info_.User_ID + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + Html(s_Auto_Company_Info_.Xiao_Shou_Tel) + "</em></span>";
                                    }
                                    else
                                    {
                                        v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"" + u.Host.Replace("www", "http://vip") + "/" + s_Auto_Company_Info_.User_ID + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + Html(s_Auto_Company_Info_.Xiao_Shou_Tel) + "</em></span>";
                                    }
                                }
                                else
                                {
                                    if (s_Auto_Company_Info_.Theme_ID == 4)
                                    {
                                        v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../dealer/" + s_Auto_Company_Info_.User_ID + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + Html(s_Auto_Company_Info_.Xiao_Shou_Tel) + "</em></span>";
                                    }
                                    else
                                    {
                                        v.company = "<span id=\"dealer\">推荐经销商：<a target=\"_blank\" href=\"../vip/" + s_Auto_Company_Info_.User_ID + "\">" + Html(s_Auto_Company_Info_.Company_Short_Name) + "</a><span class=\"tel\">购车热线：</span><em>" + Html(s_Auto_Company_Info_.Xiao_Shou_Tel) + "</em></span>";
                                    }
                                }
                            }
                        }
                    }
                }

            }
            ar.Get_Entity(s_Config_.Area_ID); v.Site_Name = s_Config_.Site_Name;
            // Ranking of brands sharing the current brand's Brand_Grade, with 10 passed as the
            // second argument.
            v.Pai_Hang = cb.Sele_The_Same_Grade(ca_Auto_Car_Brand_ById_.Brand_Grade, 10);//更多排行
            // The page parameter is used as the key of a single company message. That message's
            // Company_ID then selects the company info shown alongside it.
            v.message = cm_.Get_Entity(page);
            v.Auto_Company_Info = s_company_.Sele_entity(v.message.Company_ID);
            this.Dispose();
            return View(v);
        }
        /// <summary>
        /// Caching is turned off so every request runs CreatePass again. A cached page would show a
        /// code that differs from the one stored in this session.
        /// </summary>
        [OutputCache(NoStore = true, Duration = 0, VaryByParam = "*")]
        public ActionResult OnlineQAsub(int id)
        {
            // The same code goes to the view and into Session, so a later request in this session
            // can read the value shown on this page.
            ViewData["CreatePass"] = CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand cb = my_container.Resolve<Rep_Auto_Car_Brand>(); 
            // The route id is passed to the view unchanged as Pid.
            ViewData["Pid"] = id;
            this.Dispose();
            return View();
        }
        [OutputCache(NoStore = true, Duration = 0, VaryByParam = "*")]
        //发送报价
        public ActionResult Order(string id)//id=车型id_经销商id
        {
            ViewData["CreatePass"] = CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            my_container.RegisterType<DoMain.IRepository.IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            IRep_Auto_Car_Brand pp_s = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Can_Shu cs = my_container.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Class class_ = my_container.Resolve<Rep_Auto_Class>();
            // RemoveEmptyEntries drops empty pieces, so "15__42" still yields two parts. Input
            // with fewer than two parts fails at i[1], and a non-numeric part fails in
            // Convert.ToInt32.
            string[] i = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            int v_car = Convert.ToInt32(i[0].ToString());
            ViewData["car_ID"] = v_car;
            // The car's parameter record supplies both the brand ID (pid) and the model name for
            // the view.
            Auto_Can_Shu model=cs.Get_Entity(v_car);
            ViewData["pid"] = model.Brand_ID;
            ViewData["car_name"] = model.车型名称;
            ViewData["company_ID"] = Convert.ToInt32(i[1].ToString());
            ViewData["color"] = class_.Sele_Color_Select(24);//车身颜色

            // These registrations are needed because the four resolves below request interfaces,
            // and Unity cannot build an unregistered interface.
            my_container.RegisterType<IRep_Auto_Province, Rep_Auto_Province>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_City, Rep_Auto_City>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

            IRep_Auto_Province p = my_container.Resolve<IRep_Auto_Province>();
            IRep_Auto_Sys_Config config_ = my_container.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_Area area_ = my_container.Resolve<IRep_Auto_Area>();
            IRep_Auto_City city = my_container.Resolve<IRep_Auto_City>();
            //默认的
            string Area_ID_Default = config_.Sele_Area_Config();
            string City_ID_Default = area_.Sele_city_ID(Area_ID_Default);
            string Province_ID_Default = city.Sele_Province_ID(City_ID_Default);
            SelectList Default_Area = new SelectList(area_.Sele_Area(City_ID_Default), "Area_ID", "Name");
            SelectList City = new SelectList(city.Sele_City(Province_ID_Default), "City_ID", "Name");
            SelectList Province = new SelectList(p.Select_List(), "Province_ID", "Name");

            // Builds raw option tags for the areas of the default city, marking the configured
            // area as selected. Example: if the default is "7", the item with value 7 gets
            // selected="selected" and the others are plain options.
            string option_a = "";
            foreach (SelectListItem i_City in Default_Area)
            {
                if (i_City.Value == Area_ID_Default)
                {
                    option_a += "<option value=" + i_City.Value + " selected=\"selected\">" + i_City.Text + "</option>";
                }
                else
                {
                    option_a += "<option value=" + i_City.Value + ">" + i_City.Text + "</option>";
                }
            }
            ViewData["Area"] = option_a;
            ViewData["City_ID"] = City_ID_Default;
            return View();
        }
        /// <summary>
        /// Convert.ToString turns null into an empty string, and HtmlEncode escapes characters such
        /// as &lt;, &gt; and quotes before the value is joined into markup.
        /// </summary>
        private static string Html(object value)
        {
            return HttpUtility.HtmlEncode(Convert.ToString(value));
        }
        /// <summary> 
        /// 生成指定位数的验证码 
        /// </summary> 
        public static string CreatePass(int length)
        {
            // Each character comes from four fresh bytes of the cryptographic generator, read as
            // an unsigned 32-bit number and reduced modulo the table length to pick an entry of
            // _allChar. A length of 0 returns an empty string.
            StringBuilder sb = new StringBuilder();
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < length; i++)
                {
                    rng.GetBytes(buffer);
                    uint value = BitConverter.ToUInt32(buffer, 0);
                    // Example: a value of 37 gives 37 % 35 = 2, which selects "2".
                    sb.Append(_allChar[value % (uint)_allChar.Length]);
                }
            }
            return sb.ToString();
        }
        //随机字母与数字 
        private static readonly string[] _allChar = new string[]{
     "0","1","2","3","4",
     "5","6","7","8","9",
     "A","B","C","D","E",
     "F","G","H","I","J",
     "K","L","M","N","O",
     "P","Q","R","S","T",
     "U","W","X","Y","Z"
     };
    }
}
