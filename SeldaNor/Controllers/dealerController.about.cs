/*
 * Two of the dealer controller's actions build full pages; the rest are cached actions that return
 * their views with no data. `about` shows a dealer's profile and `onlineqa` shows a paged list of
 * visitor questions. Each of these two registers repository types on the shared `my_container` and
 * resolves them. It then loads the company record, the site configuration and the company's theme.
 * From these it builds HTML fragments and SEO title, keyword and description text into ViewData.
 * Last, it increments the dealer's view counter and calls `Dispose()` before returning the view
 * with the company entity as model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using DoMain.IRepository;
using IException;


namespace SeldaNor.Controllers
{
    public partial class dealerController : Controller
    {
        /// <summary>
        /// Caching uses the "Cache30min" profile, as on every action here, so the body runs only on
        /// a cache miss.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult head()
        {
            return View();
        }

        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult foot()
        {
            // The interface mapping is registered on each call, but the resolve below asks for the
            // concrete class directly.
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
           IRep_Auto_Sys_Config Rep_Sys = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config config = Rep_Sys.Sele_Config();

            // The footer view only needs the site's domain from the configuration.
            ViewData["site_url"] = config.Site_Domain;
            return View();
        }

        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult about(int id) //经销商简介
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();


            IRep_Auto_Car_Brand Rep_CB = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area Rep_Area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Login Rep_Login = my_container.Resolve<Rep_Auto_Login>();
             IRep_Auto_Company_Worker Rep_worker = my_container.Resolve<Rep_Auto_Company_Worker>();
             IRep_Auto_User_Company_Theme Rep_the = my_container.Resolve<Rep_Auto_User_Company_Theme>();
             IRep_Auto_Sys_Config Rep_Sys = my_container.Resolve<Rep_Auto_Sys_Config>();
             IRep_Auto_Company_Info Rep_CI = my_container.Resolve<Rep_Auto_Company_Info>();
            // The company record, its theme and its worker list are all keyed by the same `id`
            // route value.
            Auto_Company_Info B = Rep_CI.Sele_entity(id);
            Auto_Sys_Config config = Rep_Sys.Sele_Config();
            Auto_User_Company_Theme Entity_theme = Rep_the.Sele_Only_By_ID(B.Theme_ID);
            // For dealers on the shared 400 line, both phone fields are overwritten before the
            // view renders. For example, site number N and extensions 11 and 12 become "N转11" and
            // "N转12".
            if (B.If_400 == true)
            {
                B.Xiao_Shou_Tel = config.Site_400 + "转" + B.Tel_400_1;
                B.Shou_Hou_Tel = config.Site_400 + "转" + B.Tel_400_2;
            }
            ViewData["sitename"] = config.Site_Name;
            // `Theme_Path` tells the view which theme's assets to use.
            ViewData["Url"] = Entity_theme.Theme_Path;
            List<Auto_Company_Worker> Worker = Rep_worker.Get_List_By_ID(id);
            string valuer_view = "";
            // Each worker becomes one list item with a 60×80 photo, name, phone and title. Values
            // are HTML-encoded, or attribute-encoded inside attributes, because the fragment is
            // emitted as raw markup.
            foreach (Auto_Company_Worker Entity_Worker in Worker)
            {
                valuer_view += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(Entity_Worker.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(Entity_Worker.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(Entity_Worker.Name) + "</p><p>" + HttpUtility.HtmlEncode(Entity_Worker.Tel) + "</p><p>" + HttpUtility.HtmlEncode(Entity_Worker.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer_view;

            // The login record is fetched with the company id, and its `Area_ID` then selects the
            // area.
            Auto_Login Model = Rep_Login.Sele_by_ID(id);
            Auto_Area Area = Rep_Area.Get_Entity(Model.Area_ID);
            string cb = "";
            // `Brand` is a comma-separated list of brand ids. Empty entries are skipped, so
            // "3,,7," makes two lookups and yields "name3|name7|". A non-numeric entry makes
            // `Convert.ToInt32` throw.
            if (B.Brand != null && B.Brand != "")
            {
                string[] str = B.Brand.Split(',');
                for (int k = 0; k < str.Length; k++)
                {
                    if (str[k] != "")
                    {
                        Auto_Car_Brand CB_Entity = Rep_CB.Sele_Brand_byID(Convert.ToInt32(str[k]));
                        cb = cb + CB_Entity.Brand_Name + "|";
                    }
                }
            }
            ViewData["companytitle"] = "【" + B.Company_Short_Name + "_公司简介】-" + config.Site_Name;
            ViewData["companykeywords"] = B.Company_Short_Name + "_公司简介";
            // Because the phone fields were already rewritten above, both branches put the same
            // sales number into the description. The 400 branch rebuilds it from the configuration
            // explicitly.
            if (B.If_400 == false)
            {
                ViewData["companydescription"] = B.Company_Short_Name + "," + config.Site_Name + "为您提供" + B.Company_Name + "介绍、公司动态，" + cb + "新车到店【销售电话：" + B.Xiao_Shou_Tel + "】是您了解" + B.Company_Short_Name + "首选网站";
            }
            else
            {
                ViewData["companydescription"] = B.Company_Short_Name + "," + config.Site_Name + "为您提供" + B.Company_Name + "介绍、公司动态，" + cb + "新车到店【销售电话：" + config.Site_400 + "转" + B.Tel_400_1 + "】是您了解" + B.Company_Short_Name + "首选网站";

            }
            // With per-dealer domains the about link is empty. Otherwise it is the relative path
            // "../{id}/about".
            if (config.If_Domain)
            {
                ViewData["company_about"] = "";
            }
            else
            {
                ViewData["company_about"] = "../" + id + "/about";
            }
            ViewData["site_url"] = config.Site_Domain;
            // The counter is bumped only when the action body runs, so responses served from the
            // output cache are not counted.
            Rep_CI.Update_Dealer_Views(id);
            Dispose();
            return View(B);
        }

        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult companyinfo()
        {
            return View();
        }

        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult companybrand(int id)
        {
            return View();
        }

        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult companyvaluer()
        {
            return View();
        }
      
          [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult onlineqa(int id, int page)
        {
            // Registration and resolution follow the same pattern as in `about`, plus the message
            // repository.
            my_container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            
            
            IRep_Auto_Car_Brand Rep_CB = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Login Rep_Login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Area Rep_Area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Message Rep_msg = my_container.Resolve<Rep_Auto_Company_Message>();
             IRep_Auto_Company_Worker Rep_worker = my_container.Resolve<Rep_Auto_Company_Worker>();
             IRep_Auto_User_Company_Theme Rep_the = my_container.Resolve<Rep_Auto_User_Company_Theme>();
             IRep_Auto_Sys_Config Rep_Sys = my_container.Resolve<Rep_Auto_Sys_Config>();
             IRep_Auto_Company_Info Rep_CI = my_container.Resolve<Rep_Auto_Company_Info>(); 
            Auto_Company_Info A = Rep_CI.Sele_entity(id);
            Auto_Sys_Config config = Rep_Sys.Sele_Config();
            // `Url1` is the relative target for posting a new question.
            ViewData["Url1"] = "../../" + id + "/OnlineQAsub";
            Auto_User_Company_Theme Entity_theme = Rep_the.Sele_Only_By_ID(A.Theme_ID);
            ViewData["sitename"] = config.Site_Name;
            ViewData["Url"] = Entity_theme.Theme_Path;
            List<Auto_Company_Worker> Worker = Rep_worker.Get_List_By_ID(id);
            string valuer_view = "";
            foreach (Auto_Company_Worker Entity_Worker in Worker)
            {
                valuer_view += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(Entity_Worker.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(Entity_Worker.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(Entity_Worker.Name) + "</p><p>" + HttpUtility.HtmlEncode(Entity_Worker.Tel) + "</p><p>" + HttpUtility.HtmlEncode(Entity_Worker.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = valuer_view;
            // `Dealer_Message` returns the messages for the requested page. `Get_Pages` returns a
            // total that is then split into pages of ten.
            List<Auto_Company_Message> Message = Rep_msg.Dealer_Message(id,page);
            int count = Rep_msg.Get_Pages(id);
            // The total page count is the ceiling of count/10. Since `Convert.ToInt32` rounds
            // rather than truncates, the increment only fires when rounding went down. For 23, 2.3
            // rounds to 2 and becomes 3. For 27, 2.7 rounds to 3 and stays. For 25, 2.5 rounds to
            // even 2 and becomes 3. For 0 the result is 0.
            double count1 = Convert.ToDouble(count) / 10;
            int count2 = Convert.ToInt32(count1);
            if (count1 > count2)
            {
                count2 += 1;
            }
            string string1 = "";
            // Each question shows its title and creation time. A reply block is added only when
            // `If_Ok` is set.
            for (int i = 0; i < Message.Count; i++)
            {
                string1 = string1 + "<li><p>" + HttpUtility.HtmlEncode(Message[i].Title) + "</p><div class=\"from\"><span>" + config.Site_Name + "网友  提问于</span><q>" + Message[i].Create_Time + "</q></div>";
                if (Message[i].If_Ok)
                {
                    string1 = string1 + " <div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(Message[i].Reply) + "</div></div>";
                }
                string1 = string1 + "</li>";
            }
            string string2 = "";
            // On page 1 "first" and "previous" are plain, unlinked items. Otherwise they link to
            // page 1 and page-1.
            if (page == 1)
            {
                string2 = "<div id=\"pager\"><ul class=\"pages\"><li class=\"pgEmpty\">首页</li><li class=\"pgEmpty\">上一页</li>";
            }
            else
            {
                string2 = "<div id=\"pager\"><ul class=\"pages\"><a href=\"../../" + id + "/onlineqa/1\"><li>首页</li></a><a href=\"../../" + id + "/onlineqa/" + (page - 1) + "\"><li>上一页</li></a>";
            }
            string string3 = "";
            // Up to three earlier page links are prepended, so they end in ascending order. When a
            // step reaches zero, the current page is appended instead. For page 5 this yields 2 3
            // 4. For page 2 it yields 1 2, then stops.
            for (int j = 1; j <= 3; j++)
            {
                if ((page - j) > 0)
                {
                    string3 = "<a href=\"../../" + id + "/onlineqa/" + (page - j) + "\"><li>" + (page - j) + "</li></a>" + string3;
                }
                else if ((page - j) == 0)
                {
                    string3 = string3 + "<a href=\"../../" + id + "/onlineqa/" + page + "\"><li class=\"pgCurrent\">" + page + "</li></a>";
                }
                else
                {
                    break;
                }
            }
            string2 = string2 + string3;
            // From page 4 onward the loop above never reaches zero, so the current page marker is
            // added here.
            if (page > 3)
            {
                string2 = string2 + "<a href=\"../../" + id + "/onlineqa/" + page + "\"><li class=\"pgCurrent\">" + page + "</li></a>";
            }
            // Up to two following pages are linked, stopping past the last page. With 7 pages and
            // page 5 this yields 6 7. With 6 pages it yields only 6.
            for (int k = 1; k <= 2; k++)
            {
                if ((count2 - page - k) < 0)
                {
                    break;
                }
                string2 = string2 + "<a href=\"../../" + id + "/onlineqa/" + (page + k) + "\"><li>" + (page + k) + "</li></a>";

            }
            // "Next" and "last" are plain items when there are no pages or the current page is the
            // last. Otherwise they link to page+1 and to the last page number.
            if (count2 == 0)
            {
                string2 = string2 + "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>";
            }
            else if ((page - count2) == 0)
            {
                string2 = string2 + "<li class=\"pgEmpty\">下一页</li><li class=\"pgEmpty\">末页</li></ul></div>";
            }
            else
            {
                string2 = string2 + "<a href=\"../../" + id + "/onlineqa/" + (page + 1) + " \"><li>下一页</li></a><a href=\"../../" + id + "/onlineqa/" + count2 + "\"><li>末页</li></a></ul></div>";

            }
            ViewData["page"] = string2;
            ViewData["message"] = string1;
            Auto_Login Model = Rep_Login.Sele_by_ID(id);
            Auto_Area Area = Rep_Area.Get_Entity(Model.Area_ID);
            string cb = "";
            if (A.Brand != null && A.Brand != "")
            {
                string[] str = A.Brand.Split(',');
                for (int k = 0; k < str.Length; k++)
                {
                    if (str[k] != "")
                    {
                        Auto_Car_Brand CB_Entity =Rep_CB.Sele_Brand_byID(Convert.ToInt32(str[k]));
                        cb = cb + CB_Entity.Brand_Name + "|";
                    }
                }
            }
            // Title, keywords and description combine the dealer's area name with the pipe-joined
            // brand names.
            ViewData["companytitle"] = "【" + Area.Name + cb + "购车问答_专家解析】" + A.Company_Short_Name + "-" + config.Site_Name;
            ViewData["companykeywords"] = Area.Name + cb + "购车问答_专家解析";
            // Here the phone rewrite happens after the description is built, so the 400 branch
            // composes the site number and extension itself.
            if (A.If_400 == false)
            {
                ViewData["companydescription"] = Area.Name + cb + "购车问答_专家解析," + config.Site_Name + "提供" + cb + "购车问答_专家解析服务," + A.Company_Short_Name + cb + "购车问答_专家解析【销售电话：" + A.Xiao_Shou_Tel + "】是您了解" + cb + "购车问答_专家解析首选网站";
            }
            else
            {
                ViewData["companydescription"] = Area.Name + cb + "购车问答_专家解析," + config.Site_Name + "提供" + cb + "购车问答_专家解析服务," + A.Company_Short_Name + cb + "购车问答_专家解析【销售电话：" + config.Site_400 + "转" + A.Tel_400_1 + "】是您了解" + cb + "购车问答_专家解析首选网站";

            }
            if (A.If_400 == true)
            {
                A.Xiao_Shou_Tel = config.Site_400 + "转" + A.Tel_400_1;
                A.Shou_Hou_Tel = config.Site_400 + "转" + A.Tel_400_2;
            }
            // Both branches set the same relative about link.
            if (config.If_Domain)
            {
                ViewData["company_about"] = "../about";
            }
            else
            {
                ViewData["company_about"] = "../about";
            }
            ViewData["site_url"] = config.Site_Domain;
            Rep_CI.Update_Dealer_Views(id);
            Dispose();
            return View(A);
        }
       
    }
}
