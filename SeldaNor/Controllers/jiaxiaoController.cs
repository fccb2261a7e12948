/*
 * Renders the public pages of one company's mini-site (home, about, news, course prices, sign-up,
 * contact, map, Q&A) and accepts two AJAX form posts, a sign-up order and a visitor question. Each
 * page action loads the company record by id, the site-wide config from
 * DbSessionFactory.Get_Config and the company's theme, then fills ViewData with ready-made HTML
 * fragments and SEO title, keyword and description strings before returning the view with the
 * company record as model. When the company's If_400 flag is set, the pages replace the company's
 * own sales and after-sales numbers with the site's shared 400 number plus the company's
 * extension. The two post actions save a record first, then may text the company's contact phone
 * through one of two SMS channels chosen by the config, and answer with a small JSON object whose
 * status is y or n.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using DoMain.Repository;
using System.IO;
using DoMain.Models;
using DoMain.DB_Context;
using Newtonsoft.Json;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Security.Cryptography;
namespace SeldaNor.Controllers
{
    /// <summary>
    /// Page actions share the same recipe: company info, then config, then theme by the company's
    /// Theme_ID, then a staff list, then title, keywords and description, then a view-counter
    /// update. The id route value is always the company key that every repository lookup here uses.
    /// </summary>
    public class jiaxiaoController : Controller
    {
        /// <summary>
        /// Each repository is created along with the controller instance, so with the default MVC
        /// controller factory every request gets its own set.
        /// </summary>
        private Rep_Auto_Public objpublic = new Rep_Auto_Public();
        private Rep_Auto_Area objarea = new Rep_Auto_Area();
        private Rep_Auto_Class objclass = new Rep_Auto_Class();
        private Rep_Auto_Login objlogin = new Rep_Auto_Login();
        private Rep_Auto_Can_Shu objcanshu = new Rep_Auto_Can_Shu();

        private Rep_Auto_Car_Brand objbrand = new Rep_Auto_Car_Brand();
        private Rep_Auto_Company_Info objinfo = new Rep_Auto_Company_Info();
        private Rep_Auto_News objnews = new Rep_Auto_News();
        private Rep_Auto_User_Company_Theme objtheme = new Rep_Auto_User_Company_Theme();
        private Rep_Auto_Xue_Che_Price objprice = new Rep_Auto_Xue_Che_Price();

        private Rep_Auto_Company_Worker objworker = new Rep_Auto_Company_Worker();
        private Rep_Auto_Company_Message objmessage = new Rep_Auto_Company_Message();
        private Rep_Auto_News_Class objnewsclass = new Rep_Auto_News_Class();
        private Rep_Auto_Person objperson = new Rep_Auto_Person();
        private Rep_Auto_News_Main objnewsmain = new Rep_Auto_News_Main();

        private Rep_Auto_Sys_Wei_Bo objweibo = new Rep_Auto_Sys_Wei_Bo();
        private Rep_Auto_Xue_Che_BM objbm = new Rep_Auto_Xue_Che_BM();


        /// <summary>
        /// Takes a sign-up for one price entry and answers with JSON; status y means the order row
        /// was saved, whether or not any SMS went out.
        /// </summary>
        [ValidateAntiForgeryToken]
        public void Car_Order_Add()
        {
            // The order is built entirely from request fields, so the posting form must use these
            // exact names.
            Auto_Xue_Che_BM info = new Auto_Xue_Che_BM();
            info.Create_Time = System.DateTime.Now.ToLocalTime();
            // company_ID is stored as User_ID, and the same number later keys the company info and
            // person lookups. Convert.ToInt32 turns a missing field (null) into 0, but a
            // non-numeric value such as "12.5" throws FormatException.
            info.User_ID = Convert.ToInt32(Request["company_ID"]);
            info.Price_ID = Convert.ToInt32(Request["price_ID"]);
            info.price = Convert.ToInt32(Request["price"]);
            info.price_type = Request["price_type"];
            info.Remake = Request["Remake"];
            // New orders start in state 0.
            info.State = 0;
            info.Tel = Request["Tel"];

            info.title = Request["title"];
            info.User_Name = Request["Name"];

            // Only a successful insert leads on to the SMS step; a failed insert answers status n
            // and nothing else happens.
            if (objbm.Add(info))
            {
                Auto_Company_Info messages = objinfo.Sele_entity(info.User_ID);
                // Message_Count on the company record acts as an allowance; a company with 0 or
                // less gets no SMS but the caller still sees success.
                if (messages.Message_Count > 0)
                {
                    Auto_Sys_Config sysconfig = DbSessionFactory.Get_Config();
                    // The contact phone used as the SMS target comes from the person record that
                    // shares the company's id.
                    Auto_Person persons = objperson.Gete_Entity(info.User_ID);
                    if (sysconfig.Is_SMS == true)
                    {
                        // The code from sms_code is put in front of the message text, so the text
                        // sent starts with it.
                        string gno = objpublic.sms_code();
                        string con = messages.Company_Short_Name + "您好," + info.User_Name + "报名" + info.title + ",更多信息请登录" + sysconfig.Site_Name + "查看详细信息！";
                        con = gno + con;
                        
                        // SMS_Type picks the channel by exact string match; a value matching
                        // neither channel sends nothing.
                        if (sysconfig.SMS_Type == "短信通道二")
                        {
                            // Channel two receives the account, password and text URL-encoded, and
                            // success is judged only by comparing its return string with the fixed
                            // success text.
                            if (objpublic.SendSMSMethod(HttpUtility.UrlEncode(sysconfig.SMS_uid), HttpUtility.UrlEncode(sysconfig.SMS_pwd), "sendsms", persons.Tel, HttpUtility.UrlEncode(con)) == "发送成功")
                            {
                                // Update_Messsage_Count is called only after a send that reported
                                // success, so failed sends leave the company's count alone.
                                if (objinfo.Update_Messsage_Count(info.User_ID) == true)
                                {
                                    Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                }
                            }
                            else
                            {
                                Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                            }
                        }
                        // Channel one receives the account, password and text as plain strings,
                        // with no URL encoding.
                        if (sysconfig.SMS_Type == "短信通道一")
                        {
                            if (objpublic.SendSMS(sysconfig.SMS_uid, sysconfig.SMS_pwd, persons.Tel, con) == "发送成功")
                            {
                                if (objinfo.Update_Messsage_Count(info.User_ID) == true)
                                {
                                    Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                    return;
                                }
                            }
                            else
                            {
                                Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                                return;
                            }
                        }
                    }
                    else
                    {
                        // SMS switched off in the config: the order is kept and the caller is told
                        // it succeeded.
                        Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                        return;
                    }
                }
                else
                {
                    // The company has no message allowance left, so no SMS is tried; the order
                    // itself is still saved.
                    Response.Write("{\"info\":\"提交成功\",\"status\":\"y\"}");
                    return;
                }
            }
            else
            {
                // Reached only when objbm.Add returned false.
                Response.Write("{\"info\":\"提交失败\",\"status\":\"n\"}");
            }
        }
        /// <summary>
        /// Character set for CreatePass: the ten digits and 25 capital letters, 35 entries in all,
        /// indexed 0 to 34.
        /// </summary>
        private static readonly string[] _allChar = new string[] {
            "0", "1", "2", "3", "4", "5",
            "6", "7", "8", "9", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L",
            "M", "N", "O", "P", "Q", "R", "S", "T", "U", "W", "X", "Y", "Z"
        };
        /// <summary>
        /// Builds a random string of the given length from _allChar using the platform's
        /// cryptographic generator; a length of 0 or less returns an empty string.
        /// </summary>
        public static string CreatePass(int length)
        {
            StringBuilder newRandom = new StringBuilder();
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                // The 4-byte buffer is reused on each pass and refilled before it is read, so no
                // bytes carry over between characters.
                byte[] buffer = new byte[4];
                for (int i = 0; i < length; i++)
                {
                    rng.GetBytes(buffer);
                    // Four random bytes become one unsigned 32-bit value.
                    uint value = BitConverter.ToUInt32(buffer, 0);
                    // The value is reduced modulo 35 to pick an entry; for example 100 % 35 = 30,
                    // which selects "U".
                    newRandom.Append(_allChar[value % (uint)_allChar.Length]);
                }
            }
            return newRandom.ToString();
        }



        /// <summary>
        /// Sign-up page for one price entry: id is the company and page is the price entry's ID,
        /// not a page number.
        /// </summary>
        public ActionResult inquery(int id ,int page )
        {
            // The price ID goes back to the view so the sign-up form can post it to Car_Order_Add
            // as price_ID.
            ViewData["price_ID"] = page;
            // An 8-character code is made for each render; ViewData and the session both hold the
            // same value.
            ViewData["CreatePass"] = CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];
            // Title, price, licence type and memo of the chosen entry fill the form; an ID with no
            // matching entry leaves price null and the next line throws.
            Auto_Xue_Che_Price price = objprice.Get_Entity(page);
            ViewData["title"] = price.Title;
            ViewData["price"] = price.Price;
            ViewData["price_type"] = price.price_type;
            ViewData["main"] = price.Memo;

            Auto_Company_Info info = objinfo.Sele_entity(id);
            Auto_Sys_Config sys_config = DbSessionFactory.Get_Config();

            Auto_User_Company_Theme theme_info = objtheme.Sele_Only_By_ID(info.Theme_ID);


            ViewData["sitename"] = sys_config.Site_Name;
            ViewData["Url"] = theme_info.Theme_Path;

            // Staff cards are built the same way on most pages here: every worker field is
            // HTML-encoded, attribute values with HtmlAttributeEncode and text with HtmlEncode.
            List<Auto_Company_Worker> worker_info = objworker.Get_List_By_ID(id);
            string valuer = "";
            foreach (Auto_Company_Worker item in worker_info)
            {
                valuer += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>"
                + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer;
           // The site's configured Area_ID is turned into a value passed straight to
           // Sele_Area_List to build the city list.
           string sheng =  objarea.Sele_city_ID(sys_config.Area_ID);
           ViewData["Pid"] = objbrand.Sele_driver_Brand(id);
           ViewData["city"] = objarea.Sele_Area_List(sheng);
           ViewData["company_ID"] = id;
            // Colour options come from objclass, given the fixed arguments 24, false, a
            // placeholder caption and an empty string.
            ViewData["color"]=objclass.Sele_Entity_list(24, false, "请选择颜色", "");
            // The company's login row supplies Area_ID, whose area name is used in the page title
            // and keywords.
            Auto_Login thelogin = objlogin.Sele_by_ID(id);
            Auto_Area valuearea = objarea.Get_Entity(thelogin.Area_ID);
            ViewData["companytitle"] = "【" + valuearea.Name + "驾校报名】" + info.Company_Short_Name + "-" + sys_config.Site_Name;
            ViewData["companykeywords"] = valuearea.Name + "驾校报名";
            // The description shows either the shared 400 number with the company's first
            // extension or the company's own sales number.
            if (info.If_400 == true)
            {
                ViewData["companydescription"] = valuearea.Name + "驾校报名," + sys_config.Site_Name + "提供" + info.Company_Short_Name + "考驾照询价【销售电话：" + sys_config.Site_400 + "转" + info.Tel_400_1 + "】是您了解本地驾校首选网站";
            }
            else
            {
                ViewData["companydescription"] = valuearea.Name + "驾校报名," + sys_config.Site_Name + "提供" + info.Company_Short_Name + "考驾照询价【销售电话：" + info.Xiao_Shou_Tel + "】是您了解本地驾校首选网站";
            }
            // The phone fields on the model are overwritten only in memory, so the view shows the
            // 400 number plus extension, e.g. Site_400 "4001234" and Tel_400_1 "8" give
            // "4001234转8".
            if (info.If_400)
            {
                info.Xiao_Shou_Tel = sys_config.Site_400 + "转" + info.Tel_400_1;
                info.Shou_Hou_Tel = sys_config.Site_400 + "转" + info.Tel_400_2;
            }
            if (sys_config.If_Domain)
            {
                ViewData["company_about"] = "../" + id.ToString() + "/about";
            }
            else
            {
                ViewData["company_about"] = "../" + id.ToString() + "/about";
            }
            ViewData["site_url"] = sys_config.Site_Domain;
            // Counts a view for the company each time this action runs.
            objinfo.Update_Dealer_Views(id);
            return View(info);
        
        }

        /// <summary>
        /// Saves a visitor question for a company and answers with JSON; the SMS steps follow the
        /// same pattern as Car_Order_Add but with question wording.
        /// </summary>
        [ValidateAntiForgeryToken]
        public void add_message()
        {
            //定义留言信息表
            Auto_Company_Message Message_Info = new Auto_Company_Message();
            //获取品牌ID
            if (Request["Pid"] != null)
            {
                // Pid is optional; when it is absent the brand is stored as 0.
                Message_Info.Brand_ID = Convert.ToInt32(Request["Pid"]);
            }
            else
            {
                Message_Info.Brand_ID = 0;
            }
            //获取经销商ID
            Message_Info.Company_ID = Convert.ToInt32(Request["Company_ID"]);
            // Create_Time and Reply_Time get the same timestamp at creation; If_Ok false marks the
            // question as not yet answered, and the index and onlineqa pages show a reply only
            // once it is true.
            Message_Info.Create_Time = System.DateTime.Now.ToLocalTime();
            Message_Info.Reply_Time = System.DateTime.Now.ToLocalTime();
            Message_Info.If_Ok = false;
            //获取IP地址
            string userIP;
            // The X-Forwarded-For header, when present, is stored as sent by the client, and it
            // can hold a list of addresses; REMOTE_ADDR is used only when the header is missing.
            if (Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                userIP = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            }
            else
            {
                userIP = Request.ServerVariables["REMOTE_ADDR"];
            }
            Message_Info.IP = userIP;
            // Tel, Title and User_Name must all be posted; a missing field is null and calling
            // ToString on it throws.
            Message_Info.Tel = Request["Tel"].ToString();
            // A logged-in user's session ID is stored; anonymous questions get User_ID 0.
            if (Session["User_ID"] != null)
            {
                Message_Info.User_ID = Convert.ToInt32(Session["User_ID"]);
            }
            else
            {
                Message_Info.User_ID = 0;
            }
            Message_Info.Title = Request["Title"].ToString();
            Message_Info.User_Name = Request["User_Name"].ToString();

            // Only a saved question leads on to SMS; a failed insert answers status n.
            if (objmessage.Add(Message_Info))
            {
                //如果经销商留言大于0，1.短信配置打开2.手机号码不为空
                Auto_Company_Info messages = objinfo.Sele_entity(Message_Info.Company_ID);
                if (messages.Message_Count > 0)
                {

                    Auto_Sys_Config sysconfig = DbSessionFactory.Get_Config();
                    // As in Car_Order_Add, the SMS target phone comes from the person record with
                    // the company's id.
                    Auto_Person persons = objperson.Gete_Entity(Message_Info.Company_ID);

                    if (sysconfig.Is_SMS == true)
                    {
                        string gno = objpublic.sms_code();
                       // Channel two: account, password and the whole text, code prefix included,
                       // are URL-encoded before sending.
                       if (sysconfig.SMS_Type == "短信通道二")
                        {
                            if (objpublic.SendSMSMethod(HttpUtility.UrlEncode(sysconfig.SMS_uid), HttpUtility.UrlEncode(sysconfig.SMS_pwd), "sendsms", persons.Tel, HttpUtility.UrlEncode(gno + messages.Company_Short_Name + "您好," + Message_Info.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + sysconfig.Site_Name + "查看并尽快回复！")) == "发送成功")
                            {
                                if (objinfo.Update_Messsage_Count(Message_Info.Company_ID) == true)
                                {
                                    Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                            }
                            else
                            {
                                Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                            }
                        }
                        if (sysconfig.SMS_Type == "短信通道一")
                        {
                            // Channel one: the same text sent unencoded; a reported success is
                            // followed by Update_Messsage_Count for the company.
                            if (objpublic.SendSMS(sysconfig.SMS_uid, sysconfig.SMS_pwd, persons.Tel, gno + messages.Company_Short_Name + "您好," + Message_Info.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + sysconfig.Site_Name + "查看并尽快回复！") == "发送成功")
                            {
                                if (objinfo.Update_Messsage_Count(Message_Info.Company_ID) == true)
                                {
                                    Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                    return;
                                }
                            }
                            else
                            {
                                Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                return;
                            }
                        }
                    }
                    else
                    {
                        Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        return;
                    }
                }
                else
                {
                    Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    return;
                }
            }
            else
            {
                Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
            }
        }
        /// <summary>
        /// 驾校报价
        /// </summary>
        /// <param name="id">当前参数的ID</param>
        /// <param name="page">当前页数</param>
        /// <returns></returns>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult price(int id,int page)
        {
            // Price list page: id is the company and page is the page number passed to
            // sele_list_page and to the pager.
            Auto_Company_Info info = objinfo.Sele_entity(id);

            Auto_Sys_Config sys_config = DbSessionFactory.Get_Config();

            Auto_User_Company_Theme theme_info = objtheme.Sele_Only_By_ID(info.Theme_ID);


            ViewData["sitename"] = sys_config.Site_Name;
            ViewData["Url"] = theme_info.Theme_Path;

            Uri uri = new Uri(this.Request.Url.ToString());

            string[] domain = uri.Host.Split('.');

            List<Auto_Xue_Che_Price> brand_list = objprice.sele_list_page(page, id);
            // Sidebar items come from Sele_Any_News_By_ID with the fixed arguments 7 and 16,
            // unwrapped to Auto_News; they are rendered as date plus short title.
            List<Auto_News> list_news1 = objnews.Sele_Any_News_By_ID(id.ToString(), 7, 16).Select(n => n.Auto_News).ToList();
            string cuxiao = "";
            foreach (Auto_News item in list_news1)
            {
                // Dates are written as month-day with no zero padding, so 5 March becomes "3-5".
                cuxiao += "<li><span>" + item.Create_Time.Month.ToString() + "-" + item.Create_Time.Day.ToString() + "</span><a href=" + item.Link + ">" + item.Item_Name_Duan + "</a></li>";

            }
            ViewData["cuxiao"] = cuxiao;
            string price_list;
            price_list = "";
            price_list = price_list + "<ul class=\"list-thumb\">";
            foreach (Auto_Xue_Che_Price list in brand_list)
            {
                // Each entry becomes a card with picture, title, price in yuan, licence type and a
                // sign-up link to ../inquery/{Price_ID}, which leads to inquery with the entry's
                // ID.
                price_list = price_list + "<li class=\"list-item\"><div class=\"imgbox120\"><img width=\"120px\" height=\"90px\" src=\"" + list.pic_path + "\" alt=" + list.Title + " /></div><div class=\"list-item-content\">" + list.Title + "</div><div class=\"list-item-content-meta\"><span>价格：" + list.Price.ToString() + "元</span><span>驾照类型：" + list.price_type + "</span><a class=\"abtn_arrow_blue_r\" href=\"../inquery/" + list.Price_ID.ToString() + "\"><em>马上报名</em></a></div></li>";

            }
            price_list = price_list + "</ul>";
            ViewData["brand_list_price"] = price_list; 
            Auto_Login thelogin = objlogin.Sele_by_ID(id);
            Auto_Area valuearea = objarea.Get_Entity(thelogin.Area_ID);
            ViewData["companytitle"] = "【考驾照报价】_" + info.Company_Short_Name + "-" + sys_config.Site_Name;
            ViewData["companykeywords"] = info.Company_Short_Name + ",考驾照报价";
            // Description wording differs by If_400 only in which sales number it shows.
            if (info.If_400 == true)
            {
                ViewData["companydescription"] = sys_config.Site_Name + "为您提供" + info.Company_Name + "【销售电话：" + sys_config.Site_400 + "转" + info.Tel_400_1 + "】考驾照大全,最新考驾照优惠信息。" + info.Company_Name + "店面地址：" + info.Address;
            }
            else
            {
                ViewData["companydescription"] = sys_config.Site_Name + "为您提供" + info.Company_Name + "【销售电话：" + info.Xiao_Shou_Tel + "】考驾照大全,最新考驾照优惠信息。" + info.Company_Name + "店面地址：" + info.Address;
            }
            if (info.If_400)
            {
                info.Shou_Hou_Tel = sys_config.Site_400 + "转" + info.Tel_400_2;
                info.Xiao_Shou_Tel = sys_config.Site_400 + "转" + info.Tel_400_1;
            }
            ViewData["site_url"] = sys_config.Site_Domain; 
            // Total number of price entries for the company, used with the current page by the
            // pager.
            int all_count = objprice.get_all_price(id);
            // mypage_price gets the route URL for this action and company, the total, the current
            // page and 10, and its result is placed in ViewData as the pager markup.
            ViewData["page"] = objpublic.mypage_price(Url.Action("price", "jiaxiao", new { id }), all_count, page, Convert.ToInt32(10));
            
            // With the OutputCache profile on this action, the counter moves only when the action
            // runs, not when a cached copy is served.
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(info);
        }
        

        /// <summary>
        /// 公司首页
        /// </summary>
        /// <param name="id">当前用户ID</param>
        /// <returns></returns>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult index(int id)
        {
            // Company home page: slide pictures, staff, one featured news item, the latest news,
            // the latest questions and the SEO fields.
            Auto_Company_Info info = objinfo.Sele_entity(id);
            Auto_Sys_Config sys_config = DbSessionFactory.Get_Config();

            Auto_User_Company_Theme theme_info = objtheme.Sele_Only_By_ID(info.Theme_ID);


            // Here the phone fields are overwritten before any description is built, so later
            // If_400 checks and the model agree.
            if (info.If_400)
            {
                info.Xiao_Shou_Tel = sys_config.Site_400 + "转" + info.Tel_400_1;
                info.Shou_Hou_Tel = sys_config.Site_400 + "转" + info.Tel_400_2;
            }
            ViewData["sitename"] = sys_config.Site_Name;
            ViewData["Url"] = theme_info.Theme_Path;
            List<Auto_Company_Worker> worker_info = objworker.Get_List_By_ID(id);
            string valuer = "";
            foreach (Auto_Company_Worker item in worker_info)
            {
                valuer += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>"
                + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            // Four fixed slide slots pair each Pic_UrlN link with its Pic_UrlNN_Path image; all
            // four are emitted even when a slot is empty.
            string up_light = "<li><div class=\"pic\"><a target=\"_blank\" href=\"" + info.Pic_Url1 + "\"><img src=" + info.Pic_Url1_Path + "></a></div></li><li><div class=\"pic\"><a  target=\"_blank\" href=\"" + info.Pic_Url2 + "\"><img src=" + info.Pic_Url2_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + info.Pic_Url3 + "\"><img src=" + info.Pic_Url3_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + info.Pic_Url4 + "\"><img src=" + info.Pic_Url4_Path + "></a></div></li>";
            ViewData["light"] = up_light;
            ViewData["valuer_view"] = valuer;
            //推荐焦点信息
            List<Auto_News> aa1;
            // Featured news: Get_Any_News_Good is called with true and 1 here and with false and 6
            // for the latest list below.
            aa1 = objnews.Get_Any_News_Good(id.ToString(), true, 1).Select(n => n.Auto_News).ToList();
            if (aa1.Count > 0)
            {
                foreach (Auto_News item in aa1)
                {
                    // The loop assigns on each pass, so when several items come back the last one
                    // is the headline shown.
                    ViewData["tuijian"] = "<h1 class=\"headingTle\"><a target=\"_blank\" href=\"" + Url.Action("shownews", "jiaxiao", new { id = id, page = item.News_ID }) + "\">" + item.Item_Name_Duan + "</a></h1>";
                }
            }
            else
            {
                // Without a featured item the slot is an empty string, so the view never gets a
                // null.
                ViewData["tuijian"] = "";
            }
            //最新焦点信息
            List<Auto_News> aa2;
            aa2 = objnews.Get_Any_News_Good(id.ToString(), false, 6).Select(n => n.Auto_News).ToList();
            string newsinfo;
            newsinfo = "";
            foreach (Auto_News item in aa2)
            {
                string id1 = "jiaxiao";
                // Each news link goes through the shownews route with the company id and the news
                // ID as page.
                newsinfo = newsinfo + "<li><span>" + item.Create_Time.Month.ToString() + "-" + item.Create_Time.Day.ToString() + "</span><a href=\"" + Url.Action("shownews", id1, new { id = id, page = item.News_ID }) + "\">" + item.Item_Name_Chang + "</a></li>";
            }
            ViewData["news_list"] = newsinfo;
            //最新驾校留言
            string messageinfo;
            messageinfo = "";
            // The company's most recent questions, requested with 5.
            List<Auto_Company_Message> messages = objmessage.Get_Entity_List(id, 5);
            foreach (Auto_Company_Message item in messages)
            {

                // Question titles and replies are HTML-encoded because they come from visitor
                // input.
                messageinfo = messageinfo + "<li><p>" + HttpUtility.HtmlEncode(item.Title) + "</p><div class=\"from\"> <span>" + sys_config.Site_Name + "网友 提问于</span> <q>" + item.Create_Time.ToString() + "</q></div>";
                // A reply block is added only for answered questions, those with If_Ok true.
                if (item.If_Ok)
                {
                    messageinfo = messageinfo + "<div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(item.Reply) + "</div></div></li>";
                }
            }
            ViewData["page_list"] = messageinfo;
            // Total question count for the company, shown alongside the short list.
            ViewData["all_count"] = objmessage.Dealer_Message_Count(id);

            Auto_Login thelogin = objlogin.Sele_by_ID(id);
            Auto_Area valuearea = objarea.Get_Entity(thelogin.Area_ID);
            // A custom title, keywords and description on the company record win; an empty string
            // falls back to text built from company name, phone and site name.
            if (info.Title != "")
            {
                ViewData["companytitle"] = info.Title;
            }
            else
            {
                if (info.If_400 == true)
                {
                    ViewData["companytitle"] = info.Company_Name + "地址_电话:" + sys_config.Site_400 + "转" + info.Tel_400_1 + "_" + sys_config.Site_Name;
                }
                else
                {
                    ViewData["companytitle"] = info.Company_Name + "地址_电话:" + info.Xiao_Shou_Tel + "_" + sys_config.Site_Name;
                }
            }
            if (info.META_Keywords != "")
            {
                ViewData["companykeywords"] = info.META_Keywords;
            }
            else
            {
                if (info.If_400 == true)
                {
                    ViewData["companykeywords"] = info.Company_Name + "," + info.Company_Short_Name + "," + sys_config.Site_400 + "转" + info.Tel_400_1;
                }
                else
                {
                    ViewData["companykeywords"] = info.Company_Name + "," + info.Company_Short_Name + "," + info.Xiao_Shou_Tel;
                }
            }
            if (info.META_Description != "")
            {
                ViewData["companydescription"] = info.META_Description;
            }
            else
            {
                ViewData["companydescription"] = sys_config.Site_Name + "提供" + info.Company_Name + "电话及地址," + info.Company_Name + "优惠信息等";
            }
            ViewData["site_url"] = sys_config.Site_Domain;
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(info);
        }
        /// <summary>
        /// Renders the shared header view with no data.
        /// </summary>
        public ActionResult head()
        {
            return View();
        }


        /// <summary>
        /// Static company-info view with no data; served under the same cache profile as the other
        /// pages.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult companyinfo()
        {
            return View();
        }


        /// <summary>
        /// Footer view; only needs the site domain from the config.
        /// </summary>
        public ActionResult foot()
        {
            Auto_Sys_Config sys_info = DbSessionFactory.Get_Config();
            ViewData["site_url"] = sys_info.Site_Domain;
            return View();
        }
        /// <summary>
        /// 公司简介
        /// </summary>
        /// <param name="id">当前用户ID</param>
        /// <returns></returns>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult about(int id)
        {
            //根据id获取门店信息
            Auto_Company_Info info = objinfo.Sele_entity(id);

            // About page: same base data as the other pages, plus the about link and SEO text
            // naming the company's introduction.
            Auto_Sys_Config sys_config = DbSessionFactory.Get_Config();

            Auto_User_Company_Theme theme_info = objtheme.Sele_Only_By_ID(info.Theme_ID);


            // The 400 number replaces the phones before the description below is built.
            if (info.If_400)
            {
                info.Xiao_Shou_Tel = sys_config.Site_400 + "转" + info.Tel_400_1;
                info.Shou_Hou_Tel = sys_config.Site_400 + "转" + info.Tel_400_2;
            }
            ViewData["sitename"] = sys_config.Site_Name;
            ViewData["Url"] = theme_info.Theme_Path;
            //加载店员信息
            List<Auto_Company_Worker> worker_info = objworker.Get_List_By_ID(id);
            string valuer = "";
            foreach (Auto_Company_Worker item in worker_info)
            {
                valuer += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>"
                + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer;
            Auto_Login thelogin = objlogin.Sele_by_ID(id);
            Auto_Area valuearea = objarea.Get_Entity(thelogin.Area_ID);
            ViewData["companytitle"] = "【" + info.Company_Short_Name + "_公司简介】-" + sys_config.Site_Name;
            ViewData["companykeywords"] = info.Company_Short_Name + "_公司简介";

            if (info.If_400 == true)
            {
                ViewData["companydescription"] = info.Company_Short_Name + "," + sys_config.Site_Name + "为您提供" + info.Company_Name + "介绍、公司动态,【销售电话：" + sys_config.Site_400 + "转" + info.Tel_400_1 + "】是您了解" + info.Company_Short_Name + "首选网站";
            }
            else
            {
                ViewData["companydescription"] = info.Company_Short_Name + "," + sys_config.Site_Name + "为您提供" + info.Company_Name + "介绍、公司动态,【销售电话：" + info.Xiao_Shou_Tel + "】是您了解" + info.Company_Short_Name + "首选网站";
            }
            // With If_Domain set the about link is left empty; otherwise it points relatively to
            // ../{id}/about.
            if (sys_config.If_Domain == true)
            {
                ViewData["company_about"] = "";
            }
            else
            {
                ViewData["company_about"] = "../" + id.ToString() + "/about";
            }
            ViewData["site_url"] = sys_config.Site_Domain;
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(info);
        }


        [OutputCache(CacheProfile = "Cachezidingyi")]
        /// <summary>
        /// 最新信息
        /// </summary>
        /// <param name="id">当前用户ID</param>
        /// <param name="page"></param>
        /// <returns></returns>
        public ActionResult news(int id,string page)
        {
            //根据id获取门店信息
            Auto_Company_Info info = objinfo.Sele_entity(id);

            // News list page: page is a string made of two numbers joined by an underscore, class
            // ID first and page number second.
            Auto_Sys_Config sys_config = DbSessionFactory.Get_Config();

            Auto_User_Company_Theme theme_info = objtheme.Sele_Only_By_ID(info.Theme_ID);

            
            ViewData["sitename"] = sys_config.Site_Name;
            ViewData["Url"] =theme_info.Theme_Path;
            //加载店员信息
            List<Auto_Company_Worker> worker_info = objworker.Get_List_By_ID(id);
            string valuer = "";
            foreach (Auto_Company_Worker item in worker_info)
            {
                valuer += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>"
                + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer;

            // Same sidebar list as on the price page, with the same fixed arguments 7 and 16.
            List<Auto_News> list_news1 = objnews.Sele_Any_News_By_ID(id.ToString(), 7, 16).Select(n => n.Auto_News).ToList();
            string cuxiao;
            cuxiao = "";
            foreach (Auto_News item in list_news1)
            {
                cuxiao = cuxiao + "<li><span>" + item.Create_Time.Month.ToString() + "-" + item.Create_Time.Day.ToString() + "</span><a href=" + item.Link + ">" + item.Item_Name_Duan + "</a></li>";

            }
            ViewData["cuxiao"] = cuxiao;


            string[] page1;
            // "3_2" splits into class 3 and page 2; the value must contain an underscore or
            // page1[1] throws, and both parts must be numeric.
            page1 = page.Split('_');
            int page2 = Convert.ToInt32(page1[1]);

            // The class ID goes to the view as the raw string part.
            ViewData["news_class_ID"] = page1[0];

            int news_class_id = Convert.ToInt32(page1[0]);

            // The class record supplies the name used in the titles; class 0 is handled below
            // without using it.
            Auto_News_Class news_class_info = objnewsclass.Sele_News_Class_By_ID(news_class_id);

            // The same count is fetched twice, once for all_count and once for the pager below.
            ViewData["all_count"] = objnews.Get_Dealer_Count(id.ToString(), news_class_id);

            // The list markup is built inside the repository from the company, class, page and the
            // current request context.
            ViewData["news_list"] = objnews.Sele_Dealer_News_List(id.ToString(), news_class_id,page2, Url.RequestContext);
            //新闻栏目
            List<Auto_News_Class> newsclass = objnewsclass.Sele_Auto_News_Class_Pid(14);
            int allcount = objnews.Get_Dealer_Count(id.ToString(), news_class_id);

            ViewData["count"] = allcount;
            double all_page = Convert.ToDouble(allcount) / 10;

            int allpage = Convert.ToInt32(all_page);

            if (all_page > allpage)
            {
                allpage = allpage + 1;
            }

            // mypage is given the route URL for this action, the class ID string, the total, the
            // page number and 10, so its links can carry both parts of the page value.
            ViewData["page"] = objpublic.mypage(Url.Action("news", "jiaxiao", new { id }), page1[0], allcount, Convert.ToInt32(page1[1]), Convert.ToInt32(10));
            Auto_Login thelogin = objlogin.Sele_by_ID(id);
            Auto_Area valuearea = objarea.Get_Entity(thelogin.Area_ID);
            // Class 0 gets generic latest-news titles; any other class puts its name in the title,
            // keywords and description.
            if (news_class_id == 0)
            {
                ViewData["companytitle"] = info.Company_Short_Name + "最新资讯-" + sys_config.Site_Name;
                ViewData["companykeywords"] = info.Company_Short_Name + "-最新资讯";
                ViewData["companydescription"] = info.Company_Short_Name + "-最新资讯";
            }
            else
            {

                ViewData["companytitle"] = info.Company_Name + "-"
                    + news_class_info.News_Class_Name + "-" + sys_config.Site_Name;

                ViewData["companykeywords"] = info.Company_Name + "-"
                 + news_class_info.News_Class_Name + "-" + sys_config.Site_Name;
                if (info.If_400 == true)
                {
                    ViewData["companydescription"] = info.Company_Name + news_class_info.News_Class_Name + "，"
                        + sys_config.Site_Name + "提供" + news_class_info.News_Class_Name + ","
                    + info.Company_Short_Name + news_class_info.News_Class_Name + "【销售电话：" + sys_config.Site_400 + "转" + info.Tel_400_1 + "】是您了解" + info.Company_Name + "首选网站";
                }
                else
                {
                    ViewData["companydescription"] = info.Company_Name + news_class_info.News_Class_Name + "，"
                        + sys_config.Site_Name + "提供" + news_class_info.News_Class_Name + ","
                    + info.Company_Short_Name + news_class_info.News_Class_Name + "【销售电话：" + info.Xiao_Shou_Tel + "】是您了解" + info.Company_Name + "首选网站";
                }
            }
            // The phones are overwritten only after the description, which read the original sales
            // number when If_400 is off.
            if (info.If_400)
            {
                info.Xiao_Shou_Tel = sys_config.Site_400 + "转" + info.Tel_400_1;
                info.Shou_Hou_Tel = sys_config.Site_400 + "转" + info.Tel_400_2;
            }
            if (sys_config.If_Domain)
            {
                ViewData["company_about"] ="../about";
            }
            else
            {
                ViewData["company_about"] = "../about";
            }
            ViewData["site_url"] = sys_config.Site_Domain;
            objinfo.Update_Dealer_Views(id);

            Dispose();
            return View(info);
        }
        [OutputCache(CacheProfile = "Cachezidingyi")]
        /// <summary>
        /// 联系方式
        /// </summary>
        public ActionResult contact(int id)
        {
            // Contact page: base data plus the e-mail of the person record that has the company's
            // id.
            Auto_Company_Info info = objinfo.Sele_entity(id);

            Auto_Sys_Config sys_config = DbSessionFactory.Get_Config();

            Auto_User_Company_Theme theme_info = objtheme.Sele_Only_By_ID(info.Theme_ID);

            
            ViewData["sitename"] = sys_config.Site_Name;
            ViewData["Url"] = theme_info.Theme_Path;
            //加载店员信息
            List<Auto_Company_Worker> worker_info = objworker.Get_List_By_ID(id);
            string valuer = "";
            foreach (Auto_Company_Worker item in worker_info)
            {
                valuer += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>"
                + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer;


            ViewData["companytitle"] = "【" + info.Company_Short_Name + "_联系方式】-" + sys_config.Site_Name;
            ViewData["companykeywords"] = info.Company_Short_Name + "_联系方式";
            if (info.If_400 == true)
            {
                ViewData["companydescription"] = info.Company_Short_Name + "," + sys_config.Site_Name + "为您提供" + info.Company_Name + "联系方式】是您了解" + info.Company_Short_Name + "首选网站";
            }
            else
            {
                ViewData["companydescription"] = info.Company_Short_Name + "," + sys_config.Site_Name + "为您提供" + info.Company_Name + "联系方式】是您了解" + info.Company_Short_Name + "首选网站";
            }
            if (info.If_400)
            {
                info.Xiao_Shou_Tel = sys_config.Site_400 + "转" + info.Tel_400_1;
                info.Shou_Hou_Tel = sys_config.Site_400 + "转" + info.Tel_400_2;
            }
            ViewData["site_url"] = sys_config.Site_Domain;
            // The person record is looked up by the company id; its Email is the only field used.
            Auto_Person person_info = objperson.Sele_Person_By_ID(id);
            ViewData["email"] = person_info.Email;
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(info);
        }

        [OutputCache(CacheProfile = "Cachezidingyi")]    
        ///<summary>
        ///问题留言
        ///</summary>
        public ActionResult OnlineQAsub(int id)
        {
           
            // Question form: gives the view the company's brand list and id, under the same names
            // that add_message reads back as Pid and Company_ID.
            ViewData["Pid"] = objbrand.Sele_Company_Brand(id);
            ViewData["company_ID"] = id;
            Dispose();
            return View();
        }
        


        [OutputCache(CacheProfile = "Cachezidingyi")]  
        public ActionResult shownews(int id, int page)
        {
            //根据id获取门店信息
            Auto_Company_Info info = objinfo.Sele_entity(id);

            // News detail page: id is the company, page is the news item's ID.
            Auto_Sys_Config sys_config = DbSessionFactory.Get_Config();

            Auto_User_Company_Theme theme_info = objtheme.Sele_Only_By_ID(info.Theme_ID);

            
            ViewData["sitename"] = sys_config.Site_Name;
            ViewData["Url"] = theme_info.Theme_Path;
            //加载店员信息
            List<Auto_Company_Worker> worker_info = objworker.Get_List_By_ID(id);
            string valuer = "";
            foreach (Auto_Company_Worker item in worker_info)
            {
                valuer += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>"
                + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer;


            // City and colour lists are built as on the sign-up page, but the brand list comes
            // from Sele_Company_Brand rather than Sele_driver_Brand.
            string valuercity = objarea.Sele_city_ID(sys_config.Area_ID);
            ViewData["Pid"] = objbrand.Sele_Company_Brand(id);
            ViewData["city"] = objarea.Sele_Area_List(valuercity);
            ViewData["company_ID"] = id;
            ViewData["color"] = objclass.Sele_Entity_list(24, false, "请选择颜色", "");


            Auto_Login thelogin = objlogin.Sele_by_ID(id);
            Auto_Area valuearea = objarea.Get_Entity(thelogin.Area_ID);

            // The 400 number replaces the company phones for display.
            if (info.If_400)
            {
                info.Xiao_Shou_Tel = sys_config.Site_400 + "转" + info.Tel_400_1;
                info.Shou_Hou_Tel = sys_config.Site_400 + "转" + info.Tel_400_2;
            }
            if (sys_config.If_Domain == true)
            {
                ViewData["company_about"] = "../" + id.ToString() + "/about";
            }
            else
            {
                ViewData["company_about"] = "../" + id.ToString() + "/about";
            }
            ViewData["site_url"] = sys_config.Site_Domain;
            // Both the company view counter and the news item's own view counter are updated
            // before the item is read for display.
            objinfo.Update_Dealer_Views(id);
            //阅读次数
            objnews.Update_News_Views(Convert.ToInt32(page));
            // Title, view count and date come from the news record; the body HTML comes from
            // objnewsmain by the same ID.
            Auto_News news_info = objnews.Sele_entity_by_ID(page);

            ViewData["news_title"] = news_info.Item_Name_Chang;
            ViewData["views"] = news_info.Views;
            ViewData["createtime"] = news_info.Create_Time;
            string html = objnewsmain.Get_Str(Convert.ToInt32(page));
            ViewData["html"] = html;
            // The item's class gives the heading text and the class used to pick the related
            // articles below.
            Auto_News_Class news_class = objnewsclass.Sele_News_Class_By_ID(news_info.News_Class_ID);
            ViewData["new_class"] = news_class.News_Class_Name;
            //其他文章
            List<Auto_News> list_news = objnews.Sele_News_By_User_ID(id, 6, news_class.News_Class_ID).Select(n => n.Auto_News).ToList();
            // Related articles are listed for the same company and class, requested with 6, with
            // links back into this action.
            string liststring = "";
            foreach (Auto_News rs in list_news)
            {
                liststring = liststring + "<dd><a href=\"" + Url.Action("shownews", "jiaxiao", new { id = id, page = rs.News_ID }) + "\">"
               + rs.Item_Name_Duan
               + "</a><span>" + rs.Create_Time.Month.ToString() + "-" + rs.Create_Time.Day.ToString() + "</span></dd>";
            }
            ViewData["list_news"] = liststring;
            //微博
            Auto_Sys_Wei_Bo sysweibo = objweibo.Sele();
            ViewData["dicuss"] = sysweibo.Disuss;
            ViewData["share"] = sysweibo.share;

            Dispose();
            return View(info);
        }


        [OutputCache(CacheProfile = "Cachezidingyi")]
        /// <summary>
        /// 驾校地图
        /// </summary>
        /// <param name="id">当前驾校的ID</param>
        /// <returns>驾校地图详细及店铺</returns>
        public ActionResult maps(int id)
        {
            // Map page: passes the company's map coordinates, name and picture to the view.
            Auto_Company_Info companyinfo = objinfo.Sele_entity(id);
            ViewData["x"] = companyinfo.Map_x;
            ViewData["y"] = companyinfo.Map_y;
            ViewData["company_name"] = companyinfo.Company_Name;
            // Url.Content turns an application-relative "~/" path into a URL the browser can use.
            ViewData["pic_path"] = Url.Content(companyinfo.User_Pic_Path);
            Dispose();
            return View(companyinfo);

        }

        ///<summary>
        ///在线问答
        ///</summary>

        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult onlineqa(int id, int page)
        {
            // Q&A page: paged list of the company's questions with replies, built with its own
            // pager markup rather than a helper.
            Auto_Company_Info info = objinfo.Sele_entity(id);
            Auto_Sys_Config sys_config = DbSessionFactory.Get_Config();
            // Relative link from /{id}/onlineqa/{page} back up to this company's question form.
            ViewData["Url1"] = "../../" + id.ToString() + "/OnlineQAsub";
            Auto_User_Company_Theme theme_info = objtheme.Sele_Only_By_ID(info.Theme_ID);

            
            ViewData["sitename"] = sys_config.Site_Name;
            ViewData["Url"] = theme_info.Theme_Path;
            //加载店员信息
            List<Auto_Company_Worker> worker_info = objworker.Get_List_By_ID(id);
            string valuer = "";
            foreach (Auto_Company_Worker item in worker_info)
            {
                valuer += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>"
                + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer;


            // One page of questions; the value from Get_Pages is divided by 10 below to give the
            // page count.
            List<Auto_Company_Message> list = objmessage.Dealer_Message(id, page);
            int allPage = objmessage.Get_Pages(id);
            double allpage1;
            allpage1 = Convert.ToDouble(allPage) / 10;
            // Convert.ToInt32 rounds to the nearest whole number, halves to even, and the check
            // below rounds up any remainder: 25 gives 2.5, then 2, then 3; 36 gives 3.6, then 4,
            // which stays 4.
            int allpage3 = Convert.ToInt32(allpage1);
            if (allpage1 > allpage3)
            {
                allpage3 = allpage3 + 1;
            }
            string message;
            message = "";
            // Each question opens an li, adds an encoded reply block only when answered, and
            // closes the li.
            for (int i = 0; i < list.Count; i++)
            {

                message = message + "<li><p>" + HttpUtility.HtmlEncode(list[i].Title) + "</p><div class=\"from\"><span>" + sys_config.Site_Name + "网友  提问于</span><q>" + list[i].Create_Time.ToString() + "</q></div>";
                if (list[i].If_Ok)
                {
                    message = message + " <div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(list[i].Reply) + "</div></div>";
                }
                message = message + "</li>";
            }

            // On page 1 the first and previous entries are plain text; otherwise they link to page
            // 1 and page-1.
            string page2 = "";
            if (page == 1)
            {
                page2 = "<div id=\"pager\"><ul class=\"pages\"><li class=\"pgEmpty\">首页</li><li class=\"pgEmpty\">上一页</li>";
            }
            else
            {
                page2 = "<div id=\"pager\"><ul class=\"pages\"><a href=\"../../" + id.ToString() + "/onlineqa/1\"><li>首页</li></a><a href=\"../../" + id.ToString() + "/onlineqa/" + (page - 1) + "\"><li>上一页</li></a>";
            }
            string page3 = "";
            // Adds up to three earlier page numbers, each put in front so they stay ascending.
            // When page-i reaches 0 the current page is added as pgCurrent and the loop stops,
            // which happens only for pages 1 to 3; for page 5 the result is 2 3 4.
            for (int i = 1; i <= 3; i++)
            {

                if (page - i > 0)
                {
                    page3 = "<a href=\"../../" + id.ToString() + "/onlineqa/" + (page - i).ToString() + "\"><li>" + (page - i).ToString() + "</li></a>" + page3;

                }

                else if (page - i == 0)
                {
                    page3 = page3 + "<a href=\"../../" + id.ToString() + "/onlineqa/" + page.ToString() + "\"><li class=\"pgCurrent\">" + (page).ToString() + "</li></a>";

                    break;
                }
            }
            page2 = page2 + page3;
            // For page 4 and above the loop never reaches 0, so the current page is added here
            // instead.
            if (page > 3)
            {
                page2 = page2 + "<a href=\"../../" + id.ToString() + "/onlineqa/" + page.ToString() + "\"><li class=\"pgCurrent\">" + (page).ToString() + "</li></a>";
            }
            // Adds up to two later pages while page+i does not exceed the page count; with 7 pages
            // and page 5, pages 6 and 7 are added, and with page 7 none are.
            for (int i = 1; i <= 2; i++)
            {
                if (allpage3 - page - i < 0)
                {
                    break;
                }
                page2 = page2 + "<a href=\"../../" + id.ToString() + "/onlineqa/" + (page + i).ToString() + "\"><li>" + (page + i).ToString() + "</li></a>";

            }
            // With no questions the page count is 0, so next and last are plain text.
            if (allpage3 == 0)
            {
                page2 = page2 + "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>";
            }
            else
            {
                // On the last page next and last are plain text; otherwise they link to page+1 and
                // to the last page number.
                if (page - allpage3 == 0)
                {
                    page2 = page2 + "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>";
                }
                else
                {
                    page2 = page2 + "<a href=\"../../" + id.ToString() + "/onlineqa/" + (page + 1).ToString() + " \"><li>下一页</li></a><a href=\"../../" + id.ToString() + "/onlineqa/" + allpage3.ToString() + "\"><li>末页</li></a></ul></div>";
                }
            }
            ViewData["page"] = page2;
            ViewData["message"] = message;
            // The login row's area name is used in the keywords for this page.
            Auto_Login thelogin = objlogin.Sele_by_ID(id);
            Auto_Area valuearea = objarea.Get_Entity(thelogin.Area_ID);


            ViewData["companytitle"] = "【" + info.Company_Short_Name + "驾校问答_专家解析-" + sys_config.Site_Name;
            ViewData["companykeywords"] = valuearea.Name + "驾校问答_专家解析";
            if (info.If_400 == true)
            {
                ViewData["companydescription"] = sys_config.Site_Name + "提供" + info.Company_Short_Name + "驾校问答_专家解析【销售电话：" + sys_config.Site_400 + "转" + info.Tel_400_1 + "】是您了解" + info.Company_Name + "解析首选网站";
            }
            else
            {
                ViewData["companydescription"] = sys_config.Site_Name + "提供" + info.Company_Short_Name + "驾校问答_专家解析【销售电话：" + info.Xiao_Shou_Tel + "】是您了解" + info.Company_Name + "首选网站";
            }
            if (info.If_400)
            {
                info.Xiao_Shou_Tel = sys_config.Site_400 + "转" + info.Tel_400_1;
                info.Shou_Hou_Tel = sys_config.Site_400 + "转" + info.Tel_400_2;
            }
            if (sys_config.If_Domain == true)
            {
                ViewData["company_about"] = "../about";
            }
            else
            {
                ViewData["company_about"] = "../about";
            }
            ViewData["site_url"] = sys_config.Site_Domain;
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(info);
        }
        
       
       
    }
}
