/*
 * Serves the public pages of one company's mini-site and has one endpoint that stores a visitor's
 * question. The pages are home, rental price list, about, news list, single article, contact, map
 * and Q&A. Most page actions load the company record by id, the global site config and the
 * company's theme. They fill ViewData with HTML fragments built from strings and with title,
 * keyword and description text. When If_400 is set they rewrite the sales and after-sales phones
 * to the site hotline plus an extension, then bump the dealer view counter and return the view
 * with the company record as model. All actions share the repository fields, which are created
 * when the controller is constructed.
 */
using System;
using DoMain.Repository;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using DoMain.Models;
using System.Text;
using System.Web;
using DoMain.DB_Context;
using DoMain;
using System.Web.UI.WebControls;

namespace SeldaNor.Controllers
{
    public class zulinController : Controller
    {
        /// <summary>
        /// Repository objects created with the controller and shared by every action below; the
        /// actions never pass them in or replace them.
        /// </summary>
        Rep_Auto_Public objpublic = new Rep_Auto_Public();
        Rep_Auto_Area objarea = new Rep_Auto_Area();
        Rep_Auto_Class objclass = new Rep_Auto_Class();
        Rep_Auto_Login objlogin = new Rep_Auto_Login();
        Rep_Auto_Car_Price objprice = new Rep_Auto_Car_Price();
        Rep_Auto_Can_Shu objcanshu = new Rep_Auto_Can_Shu();
        Rep_Auto_Car_Brand objbrand = new Rep_Auto_Car_Brand();
        Rep_Auto_Company_Info objinfo = new Rep_Auto_Company_Info();
        Rep_Auto_News objnews = new Rep_Auto_News();

        Rep_Auto_User_Company_Theme objtheme = new Rep_Auto_User_Company_Theme();
        Rep_Auto_zulin_price objzuliprice = new Rep_Auto_zulin_price();
        Rep_Auto_Company_Worker objworker = new Rep_Auto_Company_Worker();
        Rep_Auto_Company_Message objmessage = new Rep_Auto_Company_Message();
        Rep_Auto_News_Class objnewsclass = new Rep_Auto_News_Class();
        Rep_Auto_Person objperson = new Rep_Auto_Person();
        Rep_Auto_News_Main objnewsmain = new Rep_Auto_News_Main();
        Rep_Auto_Sys_Wei_Bo objweibo = new Rep_Auto_Sys_Wei_Bo();
        /// <summary>
        /// Writes a JSON status string straight to the response and returns no result. The question
        /// is saved first. An SMS notice to the company is tried only when the save succeeds, the
        /// company's Message_Count is above zero and SMS is enabled in the site config.
        /// Update_Messsage_Count is called only when the gateway's reply equals the literal success
        /// text.
        /// </summary>
        [ValidateAntiForgeryToken]
        public void add_message()
        {
            Auto_Company_Message add = new Auto_Company_Message();

            // Request[...] searches the query string, form, cookies and server variables. A Pid
            // that is present but not numeric makes Convert.ToInt32 throw; an absent Pid stores
            // brand 0.
            if (Request["Pid"] != null)
            {
                add.Brand_ID = Convert.ToInt32(Request["Pid"]);
            }
            else
            {
                add.Brand_ID = 0;
            }
            // A missing Company_ID becomes 0 rather than throwing, because Convert.ToInt32 maps a
            // null string to 0.
            add.Company_ID = Convert.ToInt32(Request["Company_ID"]);
            add.Create_Time = DateTime.Now.ToLocalTime();
            add.Reply_Time = DateTime.Now.ToLocalTime();
            // New questions start unanswered. The index and onlineqa pages render a reply block
            // only for messages whose If_Ok is true.
            add.If_Ok = false;
            string user_ip = "";
            // A proxy-supplied X-Forwarded-For value is stored as sent, and it can hold a
            // comma-separated chain of addresses. Without that header the direct peer address from
            // REMOTE_ADDR is used.
            if (Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                user_ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            }
            else
            {
                user_ip = Request.ServerVariables["REMOTE_ADDR"];
            }
            add.IP = user_ip;
            // Tel, Title and User_Name must be present. If one is absent, ToString on the null
            // value throws before anything is saved.
            add.Tel = Request["Tel"].ToString();
            if (Session["User_ID"] != null)
            {
                add.User_ID = Convert.ToInt32(Session["User_ID"]);
            }
            else
            {
                add.User_ID = 0;
            }
            add.Title = Request["Title"].ToString();
            add.User_Name = Request["User_Name"].ToString();
            if (objmessage.Add(add))
            {
                Auto_Company_Info c = objinfo.Sele_entity(add.Company_ID);
                // The SMS path runs only while the company's Message_Count is positive. At zero or
                // below, the question is still saved and success is reported.
                if (c.Message_Count > 0)
                {
                Auto_Sys_Config sys_con = DoMain.DB_Context.DbSessionFactory.Get_Config();
                // The phone that receives the notice comes from the person record looked up by
                // company id, not from the posted form.
                Auto_Person model = objperson.Gete_Entity(add.Company_ID);
                if (sys_con.Is_SMS)
                {
                    // The sms_code prefix is placed in front of the notice text for both gateways.
                    string head = objpublic.sms_code();
                    // The gateway is chosen by comparing SMS_Type to two literal channel names.
                    // This branch URL-encodes the credentials and the text and passes an extra
                    // "sendsms" argument. The other branch passes them unencoded to SendSMS. If
                    // SMS_Type matches neither name, nothing is written to the response.
                    if (sys_con.SMS_Type == "短信通道二")
                    {
                        if (objpublic.SendSMSMethod(HttpUtility.UrlEncode(sys_con.SMS_uid), HttpUtility.UrlEncode(sys_con.SMS_pwd), "sendsms", model.Tel, HttpUtility.UrlEncode(head + c.Company_Short_Name + "您好," + add.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + sys_con.Site_Name + "查看并尽快回复！")) == "发送成功")
                        {
                            // After a successful send, the success JSON is written only when
                            // Update_Messsage_Count returns true.
                            if (objinfo.Update_Messsage_Count(add.Company_ID))
                            {
                                Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                            }
                        }
                        else
                        {
                            // A failed send still reports success, because the message row was
                            // already stored by objmessage.Add.
                            Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                    }
                    if (sys_con.SMS_Type == "短信通道一")
                    {
                        if (objpublic.SendSMS(sys_con.SMS_uid, sys_con.SMS_pwd, model.Tel, head + c.Company_Short_Name + "您好," + add.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + sys_con.Site_Name + "查看并尽快回复！") == "发送成功")
                        {
                            if (objinfo.Update_Messsage_Count(add.Company_ID))
                            {
                                Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                            }
                        }
                        else
                        {
                            Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                    }
                }
                else
                {
                    // SMS is switched off in config, so the saved question is reported as added
                    // without any notice.
                    Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                }
                }
                else
                {
                    Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                }
            }
            else
            {
                // objmessage.Add returned false, so the failure JSON with status "n" is written
                // and no SMS is tried.
                Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
            }
        }
        /// <summary>
        /// The OutputCache profile serves cached HTML without running the action. Both the
        /// view-counter update and the database reads happen only on cache misses.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult price(int id, int page)
        {
            Auto_Company_Info m_List = objinfo.Sele_entity(id);
            Auto_Sys_Config custom = DbSessionFactory.Get_Config();
            Auto_User_Company_Theme theme = objtheme.Sele_Only_By_ID(m_List.Theme_ID);

            ViewData["sitename"] = custom.Site_Name;
            ViewData["Url"] = theme.Theme_Path;
            // sele_page takes the page number first and the company id second, the reverse of this
            // action's parameter order.
            List<Auto_zulin_price> c_price_List = objzuliprice.sele_page(page, id);
            // Each repository item is projected to its Auto_News property, so the loop below sees
            // plain news rows.
            List<Auto_News> cu_List = objnews.Sele_Any_News_By_ID(id.ToString(), 7, 16).Select(n => n.Auto_News).ToList();

            string cuxiao = "";
            foreach (Auto_News M_list in cu_List)
            {
                // The date is month-day with no zero padding, so a row from 7 March shows "3-7".
                // The Link value is placed in an unquoted href.
                cuxiao += "<li><span>" + M_list.Create_Time.Month.ToString() + "-" + M_list.Create_Time.Day.ToString() + "</span><a href=" + M_list.Link + ">" + M_list.Item_Name_Duan + "</a></li>";
            }
            ViewData["cuxiao"] = cuxiao;
            StringBuilder sb = new StringBuilder();
            sb.Append("");
            sb.Append("<ul class=\"list-thumb\">");
            
            foreach (Auto_zulin_price c_price in c_price_List)
            {
                int Brand_ID = Convert.ToInt32(c_price.brand_ID);
                Auto_Car_Brand models = objbrand.Get_Entity(Brand_ID);
                // A price row whose brand_ID finds no brand record is left out of the list
                // entirely.
                if (models != null)
                {

                    string modelscanshu = objcanshu.Get_Factory_Price(Brand_ID);
                    string[] typess = objcanshu.Sele_Dealer_Entity(Brand_ID).Split(',');
                    string modelprice = objprice.Sele_Dealer_Price_interval(Brand_ID, id);

                    // Each list item shows the brand's Url4 image and name, followed by day, week
                    // and month rent, deposit and insurance, each with the 元 unit.
                    sb.Append("<li class=\"list-item\"><div class=\"imgbox120\"><img src=\""+models.Url4+"\" alt=" + models.Brand_Name + " /></div><div class=\"list-item-content\">"
                        + models.Brand_Name + "</div><div class=\"list-item-content-meta\"><span>日租金："+c_price.day_price+"元</span><span>周租金："+c_price.week_price+"元</span><span>月租金："+c_price.month_price+"元</span><span>押金："+c_price.yajing+"元</span><span>保险费："+c_price.baoxianfei+"元</span></div></li>");
                }
            }

            sb.Append("</ul>");
            ViewData["brand_list_price"] = sb.ToString();
            Auto_Login area_ID = objlogin.Sele_by_ID(id);//查询所在城市
            Auto_Area entity_area = objarea.Get_Entity(area_ID.Area_ID);

            ViewData["companytitle"] = "【车型报价】_" + m_List.Company_Short_Name + "-" + custom.Site_Name;
            ViewData["companykeywords"] = m_List.Company_Short_Name + ",车型报价";
            // The description is built before the phones are rewritten at the If_400 block below,
            // so this branch composes the hotline itself. For example, hotline 4001234567 with
            // extension 88 gives "4001234567转88".
            if (m_List.If_400)
            {
                ViewData["companydescription"] = custom.Site_Name + "为您提供" + m_List.Company_Name + "【销售电话：" + custom.Site_400 + "转" + m_List.Tel_400_1 + "】车型报价大全,最新报价优惠信息。" + m_List.Company_Name + "店面地址：" + m_List.Address;
            }
            else
            {
                ViewData["companydescription"] = custom.Site_Name + "为您提供" + m_List.Company_Name + "【销售电话：" + m_List.Xiao_Shou_Tel + "】车型报价大全,最新报价优惠信息。" + m_List.Company_Name + "店面地址：" + m_List.Address;
            }

            if (m_List.If_400)
            {
                m_List.Shou_Hou_Tel = custom.Site_400+"转"+m_List.Tel_400_2;
                m_List.Xiao_Shou_Tel = custom.Site_400 + "转" + m_List.Tel_400_1;
            }
            ViewData["site_url"] = custom.Site_Domain;

            // The total price count drives the pager at 10 rows per page. The base URL is the
            // price action for this company id, with the page number supplied by mypage_price.
            int cou = objzuliprice.get_all_price(id);
            ViewData["page"] = objpublic.mypage_price(Url.Action("price", "zulin", new { id = id }), cou, page, 10);

            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(m_List);
        }

        /// <summary>
        /// Builds the company home page from several parts: the HTML-encoded staff list, four
        /// picture links, one recommended headline, latest news and the five newest questions.
        /// Title, keywords and description use the company's own values and fall back to generated
        /// text.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult index(int id)
        {
            Auto_Company_Info model = objinfo.Sele_entity(id);
            Auto_Sys_Config custom = DoMain.DB_Context.DbSessionFactory.Get_Config();
            Auto_User_Company_Theme theme = objtheme.Sele_Only_By_ID(model.Theme_ID);
            // Rewriting the phones here means the non-400 title and keyword fallbacks below read
            // the company's own Xiao_Shou_Tel. The view also receives the hotline form whenever
            // If_400 is set.
            if (model.If_400)
            {
                model.Xiao_Shou_Tel = custom.Site_400 + "转" + model.Tel_400_1;
                model.Shou_Hou_Tel = custom.Site_400 + "转" + model.Tel_400_2;
            }
            ViewData["sitename"] = custom.Site_Name;


            ViewData["Url"] = theme.Theme_Path;
            List<Auto_Company_Worker> c = objworker.Get_List_By_ID(id);
            string result = "";
            foreach (var m in c)
            {
                // Staff fields are HTML-encoded, with attribute encoding for src and alt and
                // element encoding for text. The same fragment is rebuilt by about, news, contact,
                // shownews and onlineqa.
                result += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(m.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(m.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(m.Name) + "</p><p>" + HttpUtility.HtmlEncode(m.Tel) + "</p><p>" + HttpUtility.HtmlEncode(m.Worker_Name) + "</p></li>";

            }

            // The four picture slots are always emitted, whether or not their URLs are filled, and
            // the image src values are unquoted.
            ViewData["light"] = "<li><div class=\"pic\"><a target=\"_blank\" href=\"" + model.Pic_Url1 + "\"><img src=" + model.Pic_Url1_Path + "></a></div></li><li><div class=\"pic\"><a  target=\"_blank\" href=\"" + model.Pic_Url2 + "\"><img src=" + model.Pic_Url2_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + model.Pic_Url3 + "\"><img src=" + model.Pic_Url3_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + model.Pic_Url4 + "\"><img src=" + model.Pic_Url4_Path + "></a></div></li>";
            ViewData["valuer_view"] = result;
            // Every pass overwrites ViewData["tuijian"], so only the last returned item ends up on
            // the page. The headline link's id route value is the company's User_ID rather than
            // the action's id.
            List<Auto_News> tuijian_List = objnews.Get_Any_News_Good(id.ToString(), true, Convert.ToInt32(1)).Select(n => n.Auto_News).ToList();
            if (tuijian_List.Count > 0)
            {
                foreach (var item in tuijian_List)
                {
                    ViewData["tuijian"] = "<h1 class=\"headingTle\"><a target=\"_blank\" href=\"" + Url.Action("shownews", "zulin", new { id = model.User_ID, page = item.News_ID }) + "\">" + item.Item_Name_Duan + "</a></h1>";
                }
            }
            else
            {
                // An empty string is set explicitly so the view reads a defined value when there
                // is no recommended item.
                ViewData["tuijian"] = "";
            }
            List<Auto_News> news_list = objnews.Get_Any_News_Good(id.ToString(), false, Convert.ToInt32(6)).Select(n => n.Auto_News).ToList();
            string news_new = "";
            string companyurl = "zulin";
            foreach (var item in news_list)
            {
                // The article links route to shownews with the company id and pass the news id as
                // the page value, which shownews treats as the article key.
                news_new += "<li><span>" + item.Create_Time.Month.ToString() + "-" + item.Create_Time.Day.ToString() + "</span><a href=\"" + Url.Action("shownews", companyurl, new { id = id, page = item.News_ID }) + "\">" + item.Item_Name_Chang + "</a></li>";

            }
            ViewData["news_list"] = news_new;
            string result2 = "";
            List<Auto_Company_Message> page_list = objmessage.Get_Entity_List(id, 5);
            foreach (Auto_Company_Message m in page_list)
            {
                // The question title and the reply are HTML-encoded. The timestamp uses the
                // server's default DateTime format.
                result2 += "<li><p>" + HttpUtility.HtmlEncode(m.Title) + "</p><div class=\"from\"> <span>" + custom.Site_Name + "网友 提问于</span> <q>" + m.Create_Time.ToString() + "</q></div>";

                if (m.If_Ok)
                {
                    result2 += "<div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(m.Reply) + "</div></div></li>";
                }


            }
            ViewData["page_list"] = result2;
            ViewData["all_count"] = objmessage.Dealer_Message_Count(id);
            Auto_Login area_ID = objlogin.Sele_by_ID(id);//查询所在城市
            Auto_Area entity_area = objarea.Get_Entity(area_ID.Area_ID);
            // Only the exact empty string triggers the generated fallback. A null Title is not
            // equal to "" and is assigned as it is. The keyword and description checks below
            // follow the same rule.
            if (model.Title != "")
            {
                ViewData["companytitle"] = model.Title;
            }
            else
            {
                if (model.If_400)
                {
                    // The hotline form is written out in full here, even though the model's
                    // Xiao_Shou_Tel already holds it after the rewrite above.
                    ViewData["companytitle"] = model.Company_Name + "地址_电话:" + custom.Site_400 + "转" + model.Tel_400_1 + "_" + custom.Site_Name;
                }
                else
                {
                    ViewData["companytitle"] = model.Company_Name + "地址_电话:" + model.Xiao_Shou_Tel + "_" + custom.Site_Name;
                }

            }
            if (model.META_Keywords != "")
            {
                ViewData["companykeywords"] = model.META_Keywords;

            }
            else
            {
                if (model.If_400)
                {
                    ViewData["companykeywords"] = model.Company_Name + "," + model.Company_Short_Name + "," + custom.Site_400 + "转" + model.Tel_400_1;

                }
                else
                {
                    ViewData["companykeywords"] = model.Company_Name + "," + model.Company_Short_Name + "," + model.Xiao_Shou_Tel;

                }
            }
            if (model.META_Description != "")
            {
                ViewData["companydescription"] = model.META_Description;

            }
            else
            {
                // The fallback description has no phone number, so it does not depend on If_400.
                ViewData["companydescription"] = custom.Site_Name + "提供" + model.Company_Name + "电话及地址," + model.Company_Name + "优惠信息等";
            }
            ViewData["site_url"] = custom.Site_Domain;
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(model);
        }
        public ActionResult head()
        {
            return View();
        }


        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult companyinfo()
        {
            return View();
        }


        /// <summary>
        /// The footer partial receives only the site domain from config.
        /// </summary>
        public ActionResult foot()
        {
            Auto_Sys_Config sys_Con = DbSessionFactory.Get_Config();
            ViewData["site_url"] = sys_Con.Site_Domain;
            return View();
        }
        /// <summary>
        /// Builds the about page with staff list, title, keywords and description. The description
        /// has the same If_400 phone split as the price page.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult about(int id)
        {
            Auto_Company_Info model = objinfo.Sele_entity(id);
            Auto_Sys_Config custom = DbSessionFactory.Get_Config();
            Auto_User_Company_Theme theme = objtheme.Sele_Only_By_ID(model.Theme_ID);
            if (model.If_400)
            {
                model.Xiao_Shou_Tel = custom.Site_400 + "转" + model.Tel_400_1;
                model.Shou_Hou_Tel = custom.Site_400 + "转" + model.Tel_400_2;
            }
            ViewData["sitename"] = custom.Site_Name;
            ViewData["Url"] = theme.Theme_Path;
            List<Auto_Company_Worker> c = objworker.Get_List_By_ID(id);
            string result = "";
            foreach (var m in c)
            {
                result += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(m.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(m.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(m.Name) + "</p><p>" + HttpUtility.HtmlEncode(m.Tel) + "</p><p>" + HttpUtility.HtmlEncode(m.Worker_Name) + "</p></li>";

            }
            ViewData["valuer_view"] = result;
            Auto_Login area_ID = objlogin.Sele_by_ID(id);//查询所在城市
            Auto_Area entity_area = objarea.Get_Entity(area_ID.Area_ID);
            ViewData["companytitle"] = "【" + model.Company_Short_Name + "_公司简介】-" + custom.Site_Name;
            ViewData["companykeywords"] = model.Company_Short_Name + "_公司简介";
            if (model.If_400)
            {
                ViewData["companydescription"] = model.Company_Short_Name + "," + custom.Site_Name + "为您提供" + model.Company_Name + "介绍、公司动态,【销售电话：" + custom.Site_400 + "转" + model.Tel_400_1 + "】是您了解" + model.Company_Short_Name + "首选网站";
            }
            else
            {
                ViewData["companydescription"] = model.Company_Short_Name + "," + custom.Site_Name + "为您提供" + model.Company_Name + "介绍、公司动态,【销售电话：" + model.Xiao_Shou_Tel + "】是您了解" + model.Company_Short_Name + "首选网站";
            }
            // When config If_Domain is set, the about link is left empty. Otherwise it is the
            // relative path "../{id}/about", which is "../25/about" for company 25.
            if (custom.If_Domain)
            {
                ViewData["company_about"] = "";
            }
            else
            {
                ViewData["company_about"] = "../" + id + "/about";
            }
            ViewData["site_url"] = custom.Site_Domain;
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(model);

        }


        /// <summary>
        /// The page value has the form "classId_pageNo". For example, "3_2" means news class 3,
        /// page 2, and "0_1" means every class from page 1. Without an underscore, pages[1] throws
        /// IndexOutOfRangeException, and a non-numeric part makes Convert.ToInt32 throw.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult news(int id, string page)
        {
            Auto_Company_Info model = objinfo.Sele_entity(id);
            Auto_Sys_Config custom = DbSessionFactory.Get_Config();
            Auto_User_Company_Theme theme = objtheme.Sele_Only_By_ID(model.Theme_ID);
            ViewData["sitename"] = custom.Site_Name;
            ViewData["Url"] = theme.Theme_Path;
            List<Auto_Company_Worker> c = objworker.Get_List_By_ID(id);
            string result = "";
            foreach (var m in c)
            {
                result += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(m.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(m.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(m.Name) + "</p><p>" + HttpUtility.HtmlEncode(m.Tel) + "</p><p>" + HttpUtility.HtmlEncode(m.Worker_Name) + "</p></li>";

            }
            ViewData["valuer_view"] = result;
            List<Auto_News> cu_List = objnews.Sele_Any_News_By_ID(id.ToString(), 7, 16).Select(n => n.Auto_News).ToList();

            string cuxiao = "";
            foreach (Auto_News M_list in cu_List)
            {
                cuxiao += "<li><span>" + M_list.Create_Time.Month.ToString() + "-" + M_list.Create_Time.Day.ToString() + "</span><a href=" + M_list.Link + ">" + M_list.Item_Name_Duan + "</a></li>";
            }
            ViewData["cuxiao"] = cuxiao;
            string[] pages = page.Split('_');
            int page1 = Convert.ToInt32(pages[1]);
            string pagess = pages[0];
            ViewData["news_class_ID"] = pages[0];
            int news_class = Convert.ToInt32(pages[0]);
            // The class row is looked up even for class 0, but its name is read only in the
            // non-zero branch below.
            Auto_News_Class news_class_entity = objnewsclass.Sele_News_Class_By_ID(news_class);
            ViewData["all_count"] = objnews.Get_Dealer_Count(id.ToString(), news_class);
            ViewData["news_list"] = objnews.Sele_Dealer_News_List(id.ToString(), news_class, page1, Url.RequestContext);
            string news_new = "";
            // The tab bar starts with an "all" tab that is marked current when the class part is
            // "0". Then each child class from Sele_Auto_News_Class_Pid(14) is added. Classes 18,
            // 16 and 19 are left out unless one of them is the selected class. Every tab shares
            // the element id "a0".
            List<Auto_News_Class> n_newsList = objnewsclass.Sele_Auto_News_Class_Pid(14);
            if (pagess == "0")
            {
                news_new = "<a class=\"current\" href=\"../news/0_1\" id=\"a0\">全部</a>";
            }
            else
            {
                news_new = "<a href=\"../news/0_1\" id=\"a0\">全部</a>";
            }
            for (int i = 0; i < n_newsList.Count; i++)
            {
                if (n_newsList[i].News_Class_ID.ToString() == pagess)
                {
                    news_new += "<a class=\"current\" href=\"../news/" + n_newsList[i].News_Class_ID.ToString() + "_1" + "\" id=\"a0\">" + n_newsList[i].News_Class_Name + "</a>";
                }
                else if (n_newsList[i].News_Class_ID != 18 && n_newsList[i].News_Class_ID != 16 && n_newsList[i].News_Class_ID != 19)
                {
                    news_new += "<a href=\"../news/" + n_newsList[i].News_Class_ID.ToString() + "_1" + "\" id=\"a0\">" + n_newsList[i].News_Class_Name + "</a>";
                }
            }
            ViewData["news_type"] = news_new;
            int count_new = objnews.Get_Dealer_Count(id.ToString(), news_class);
            ViewData["count"] = count_new;

            // The pager receives the class part as a string and the page number as an int, at 10
            // items per page. Its base URL is the news action for this company.
            ViewData["page"] = objpublic.mypage(Url.Action("news", "zulin", new { id = id }), pages[0], count_new, Convert.ToInt32(pages[1]), 10);


            Auto_Login area_ID = objlogin.Sele_by_ID(id);//查询所在城市
            Auto_Area entity_area = objarea.Get_Entity(area_ID.Area_ID);
            // Class 0 gets short generic title, keyword and description text. The other classes
            // add the class name and the If_400 phone form.
            if (news_class == 0)
            {
                ViewData["companytitle"] = model.Company_Short_Name + "最新资讯-" + custom.Site_Name;
                ViewData["companykeywords"] = model.Company_Short_Name + "-最新资讯";
                ViewData["companydescription"] = model.Company_Short_Name + "-最新资讯";
            }
            else
            {
                ViewData["companytitle"] = model.Company_Name + "-" + news_class_entity.News_Class_Name + "-" + custom.Site_Name;
                ViewData["companykeywords"] = model.Company_Name + "-" + news_class_entity.News_Class_Name + "-" + custom.Site_Name;
                if (model.If_400)
                {
                    ViewData["companydescription"] = model.Company_Name + news_class_entity.News_Class_Name + "，" + custom.Site_Name + "提供" + news_class_entity.News_Class_Name + "," + model.Company_Short_Name + news_class_entity.News_Class_Name + "【销售电话：" + custom.Site_400 + "转" + model.Tel_400_1 + "】是您了解" + model.Company_Name + "首选网站";
                }
                else
                {
                    ViewData["companydescription"] = model.Company_Name + news_class_entity.News_Class_Name + "，" + custom.Site_Name + "提供" + news_class_entity.News_Class_Name + "," + model.Company_Short_Name + news_class_entity.News_Class_Name + "【销售电话：" + model.Xiao_Shou_Tel + "】是您了解" + model.Company_Name + "首选网站";
                }
            }
            if (model.If_400)
            {
                model.Xiao_Shou_Tel = custom.Site_400 + "转" + model.Tel_400_1;
                model.Shou_Hou_Tel = custom.Site_400 + "转" + model.Tel_400_2;
            }
            // The about link here is the fixed relative path "../about". The about action builds
            // it with the company id instead.
            ViewData["company_about"] = "../about";
            ViewData["site_url"] = custom.Site_Domain;
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(model);
        }
        public ActionResult cuxiao()
        {
            return View();
        }
        /// <summary>
        /// Builds the contact page, which carries the staff list, title text and the email from the
        /// person record looked up by company id. When If_400 is set, the phones shown are the
        /// hotline with extensions.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult contact(int id)
        {
            Auto_Company_Info model = objinfo.Sele_entity(id);
            Auto_Sys_Config custom = DbSessionFactory.Get_Config();
            Auto_User_Company_Theme theme = objtheme.Sele_Only_By_ID(model.Theme_ID);
            ViewData["sitename"] = custom.Site_Name;
            ViewData["Url"] = theme.Theme_Path;
            List<Auto_Company_Worker> c = objworker.Get_List_By_ID(id);
            string result = "";
            foreach (var m in c)
            {
                result += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(m.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(m.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(m.Name) + "</p><p>" + HttpUtility.HtmlEncode(m.Tel) + "</p><p>" + HttpUtility.HtmlEncode(m.Worker_Name) + "</p></li>";

            }
            ViewData["valuer_view"] = result;
            ViewData["companytitle"] = "【" + model.Company_Short_Name + "_联系方式】-" + custom.Site_Name;
            ViewData["companykeywords"] = model.Company_Short_Name + "_联系方式";
            if (model.If_400)
            {
                ViewData["companydescription"] = model.Company_Short_Name + "," + custom.Site_Name + "为您提供" + model.Company_Name + "联系方式】是您了解" + model.Company_Short_Name + "首选网站";
            }
            else
            {
                ViewData["companydescription"] = model.Company_Short_Name + "," + custom.Site_Name + "为您提供" + model.Company_Name + "联系方式】是您了解" + model.Company_Short_Name + "首选网站";
            }
            if (model.If_400)
            {
                model.Xiao_Shou_Tel = custom.Site_400 + "转" + model.Tel_400_1;
                model.Shou_Hou_Tel = custom.Site_400 + "转" + model.Tel_400_2;
            }
            ViewData["site_url"] = custom.Site_Domain;
            // Sele_Person_By_ID is keyed by the company id. The add_message notice looks up its
            // phone the same way, by company id.
            Auto_Person per = objperson.Sele_Person_By_ID(id);
            ViewData["email"] = per.Email;
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(model);
        }
        /// <summary>
        /// Supplies the question form with the company's brand choices and its id. The rest is left
        /// to the view.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult OnlineQAsub(int id)
        {
            ViewData["Pid"] = objbrand.Sele_Company_Brand(id);

            ViewData["company_ID"] = id;
            Dispose();
            return View();
        }
        /// <summary>
        /// Renders one article. The page parameter is the news id, not a page number. The dealer
        /// counter and the article's own view counter are both bumped before the article is read,
        /// so the Views value shown is read after the increment.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult shownews(int id, int page)
        {
            Auto_Company_Info model = objinfo.Sele_entity(id);
            Auto_Sys_Config custom = DbSessionFactory.Get_Config();
            Auto_User_Company_Theme theme = objtheme.Sele_Only_By_ID(model.Theme_ID);
            ViewData["sitename"] = custom.Site_Name;
            ViewData["Url"] = theme.Theme_Path;
            List<Auto_Company_Worker> c = objworker.Get_List_By_ID(id);
            string result = "";
            foreach (var m in c)
            {
                result += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(m.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(m.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(m.Name) + "</p><p>" + HttpUtility.HtmlEncode(m.Tel) + "</p><p>" + HttpUtility.HtmlEncode(m.Worker_Name) + "</p></li>";

            }
            ViewData["valuer_view"] = result;
            // The city list comes from the site config's Area_ID, not from the company's own area.
            string city_list = objarea.Sele_city_ID(custom.Area_ID);
            ViewData["Pid"] = objbrand.Sele_Company_Brand(id);
            ViewData["city"] = objarea.Sele_Area_List(city_list);


            ViewData["company_ID"] = id;

            ViewData["color"] = objclass.Sele_Entity_list(24, false, "请选择颜色", "");
            Auto_Login area_ID = objlogin.Sele_by_ID(id);//查询所在城市
            Auto_Area entity_area = objarea.Get_Entity(area_ID.Area_ID);
            if (model.If_400)
            {
                model.Xiao_Shou_Tel = custom.Site_400 + "转" + model.Tel_400_1;
                model.Shou_Hou_Tel = custom.Site_400 + "转" + model.Tel_400_2;
            }
            ViewData["company_about"] = "../" + id + "/about";
            ViewData["site_url"] = custom.Site_Domain;
            objinfo.Update_Dealer_Views(id);
            objnews.Update_News_Views(Convert.ToInt32(page));
            // Sele_entity_by_ID looks up the article by primary key. Its News_Class_ID then picks
            // the class name and the related-article list.
            Auto_News n_list = objnews.Sele_entity_by_ID(page);//主键查询
            ViewData["news_title"] = n_list.Item_Name_Chang;
            ViewData["views"] = n_list.Views;
            ViewData["createtime"] = n_list.Create_Time;
            // The article body comes back as an HTML string and goes to the view unchanged.
            string html = objnewsmain.Get_Str(Convert.ToInt32(page));
            ViewData["html"] = html;
            Auto_News_Class newscalss = objnewsclass.Sele_News_Class_By_ID(n_list.News_Class_ID);
            ViewData["new_class"] = newscalss.News_Class_Name;
            // Related articles come from the same class for this company id, and the list links
            // back into shownews.
            List<Auto_News> news_list = objnews.Sele_News_By_User_ID(id, 6, newscalss.News_Class_ID).Select(n => n.Auto_News).ToList();
            string aa = "";
            foreach (var item in news_list)
            {
                aa += "<dd><a href=\"" + Url.Action("shownews", "zulin", new { id = id, page = item.News_ID }) + "\">" + item.Item_Name_Duan + "</a><span>" + item.Create_Time.Month.ToString() + "-" + item.Create_Time.Day.ToString() + "</span></dd>";
            }
            ViewData["list_news"] = aa;
            // The discussion and share settings are read from the one Wei_Bo config row returned
            // by Sele.
            Auto_Sys_Wei_Bo entity = objweibo.Sele();
            ViewData["dicuss"] = entity.Disuss;
            ViewData["share"] = entity.share;
            Dispose();
            return View(model);
        }
        /// <summary>
        /// Supplies the map view with the stored coordinates, the company name and a picture path.
        /// Url.Content resolves a "~/"-rooted path against the application root.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult maps(int id)
        {
            Auto_Company_Info entity = objinfo.Sele_entity(id);
            ViewData["x"] = entity.Map_x;
            ViewData["y"] = entity.Map_y;
            ViewData["company_name"] = entity.Company_Name;
            ViewData["pic_path"] = Url.Content(entity.User_Pic_Path);
            Dispose();
            return View(entity);
        }
        /// <summary>
        /// Renders one page of questions with a pager built by hand. Links use paths relative to
        /// "../../{id}/onlineqa/{n}", so they depend on the route depth of the current URL.
        /// </summary>
        [OutputCache(CacheProfile = "Cachezidingyi")]
        public ActionResult onlineqa(int id, int page)
        {
            Auto_Company_Info model = objinfo.Sele_entity(id);
            Auto_Sys_Config custom = DbSessionFactory.Get_Config();
            // The ask-a-question link is a relative path to this company's OnlineQAsub page.
            ViewData["Url1"] = "../../" + id + "/OnlineQAsub";
            Auto_User_Company_Theme theme = objtheme.Sele_Only_By_ID(model.Theme_ID);
            ViewData["sitename"] = custom.Site_Name;
            ViewData["Url"] = theme.Theme_Path;
            List<Auto_Company_Worker> c = objworker.Get_List_By_ID(id);
            string result = "";
            foreach (var m in c)
            {
                result += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(m.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(m.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(m.Name) + "</p><p>" + HttpUtility.HtmlEncode(m.Tel) + "</p><p>" + HttpUtility.HtmlEncode(m.Worker_Name) + "</p></li>";

            }
            ViewData["valuer_view"] = result;
            List<Auto_Company_Message> message_list = objmessage.Dealer_Message(id, page);
            string messages = "";
            // Get_Pages is used as the total number of questions, and the page count is its
            // ceiling at 10 per page. 23 gives 2.3, which rounds to 2 and is below 2.3, so the
            // count becomes 3. 25 gives 2.5, which rounds to even 2, so the count becomes 3. 35
            // gives 3.5, which rounds to 4 and stays 4. 0 stays 0.
            int count = objmessage.Get_Pages(id);
            double countss = Convert.ToDouble(count) / 10.0;
            int countssss = Convert.ToInt32(countss);
            if (countss > countssss)
            {
                countssss = countssss + 1;
            }

            for (int i = 0; i < message_list.Count; i++)
            {
                messages += "<li><p>" + HttpUtility.HtmlEncode(message_list[i].Title) + "</p><div class=\"from\"><span>" + custom.Site_Name + "网友  提问于</span><q>" + message_list[i].Create_Time.ToString() + "</q></div>";

                // The reply block is added only for answered questions, and every item is closed
                // whether or not it has a reply.
                if (message_list[i].If_Ok)
                {
                    messages += " <div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(message_list[i].Reply) + "</div></div>";
                }
                messages += "</li>";

            }
            string page_form = "";
            // On page 1, the "first" and "previous" entries are plain disabled items. On other
            // pages they link to page 1 and to page-1.
            if (page == 1)
            {
                page_form = "<div id=\"pager\"><ul class=\"pages\"><li class=\"pgEmpty\">首页</li><li class=\"pgEmpty\">上一页</li>";
            }
            else
            {
                page_form = "<div id=\"pager\"><ul class=\"pages\"><a href=\"../../" + id + "/onlineqa/1\"><li>首页</li></a><a href=\"../../" + id + "/onlineqa/" + (page - 1).ToString() + "\"><li>上一页</li></a>";
            }
            string page_num = "";
            // Up to three earlier page numbers are prepended, nearest last. For page 2: z=1
            // prepends 1, then z=2 hits zero and appends the current 2, giving "1 2". For page 5:
            // 4, 3 and 2 are prepended, giving "2 3 4", and the current page is added after the
            // loop.
            for (int z = 1; z <= 3; z++)
            {
                if (page - z > 0)
                {
                    page_num = "<a href=\"../../" + id + "/onlineqa/" + (page - z).ToString() + "\"><li>" + (page - z).ToString() + "</li></a>" + page_num;
                }
                else if (page - z == 0)
                {
                    page_num += "<a href=\"../../" + id + "/onlineqa/" + page.ToString() + "\"><li class=\"pgCurrent\">" + page.ToString() + "</li></a>";
                    break;
                }
            }
            page_form += page_num;
            // Only pages above 3 need the current number added here. For pages 1 to 3, the loop
            // above appends it when page-z reaches zero.
            if (page > 3)
            {
                page_form += "<a href=\"../../" + id + "/onlineqa/" + page.ToString() + "\"><li class=\"pgCurrent\">" + page.ToString() + "</li></a>";
            }
            // Up to two later page numbers are added while they stay within countssss. For
            // example, with 6 pages on page 5, only 6 is added, and z=2 breaks.
            for (int z = 1; z <= 2; z++)
            {
                if (countssss - page - z >= 0)
                {
                    page_form += "<a href=\"../../" + id + "/onlineqa/" + (page + z).ToString() + "\"><li>" + (page + z).ToString() + "</li></a>";
                }
                else if (countssss - page - z < 0)
                {
                    break;
                }
            }
            // "Next" and "last" are disabled when there are no questions or the current page
            // equals the page count. Otherwise they link to page+1 and to the last page.
            if (countssss == 0)
            {
                page_form += "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>";
            }
            else if (page - countssss == 0)
            {
                page_form += "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>";
            }
            else
            {
                page_form += "<a href=\"../../" + id + "/onlineqa/" + (page + 1).ToString() + " \"><li>下一页</li></a><a href=\"../../" + id + "/onlineqa/" + (countssss).ToString() + "\"><li>末页</li></a></ul></div>";
            }
            ViewData["page"] = page_form;
            ViewData["message"] = messages;
            Auto_Login area_ID = objlogin.Sele_by_ID(id);//查询所在城市
            Auto_Area entity_area = objarea.Get_Entity(area_ID.Area_ID);
            ViewData["companytitle"] = "【" + model.Company_Short_Name + "问答_专家解析-" + custom.Site_Name;
            // The keyword line uses the name of the area found through the company's login record.
            ViewData["companykeywords"] = entity_area.Name + "购车问答_专家解析";
            if (model.If_400)
            {
                ViewData["companydescription"] = custom.Site_Name + "提供" + model.Company_Short_Name + "问答_专家解析【销售电话：" + custom.Site_400 + "转" + model.Tel_400_1 + "】是您了解" + model.Company_Name + "解析首选网站";
            }
            else
            {
                ViewData["companydescription"] = custom.Site_Name + "提供" + model.Company_Short_Name + "问答_专家解析【销售电话：" + model.Xiao_Shou_Tel + "】是您了解" + model.Company_Name + "首选网站";
            }
            if (model.If_400)
            {
                model.Xiao_Shou_Tel = custom.Site_400+"转"+model.Tel_400_1;
                model.Shou_Hou_Tel = custom.Site_400 + "转" + model.Tel_400_2;
            }
            ViewData["company_about"] = "../about";
            ViewData["site_url"] = custom.Site_Domain;
            objinfo.Update_Dealer_Views(id);
            Dispose();
            return View(model);
        }





    }
}
