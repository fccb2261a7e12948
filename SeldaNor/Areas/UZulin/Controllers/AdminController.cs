/*
 * Runs the rental company's back-office home and news pages. Index and news_admin load the session
 * user's login record and call Update_Active_Value when its last login date differs from today.
 * Index also counts the login on every visit and fills statistics and membership status from the
 * company record. It clears the company's If_Top flag once the VIP end time has passed. NewsEdit
 * shows an article only to the user who owns it, and both news pages read the picture size limit
 * or class lists from shared configuration and repositories.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.DB_Context;
using DoMain.Repository;
using DoMain;
using System.Security.Cryptography;
using IException;
using Authorization;

namespace SeldaNor.Areas.UZulin.Controllers
{
    [Error]
    [ZulinAuthorize]
    public class AdminController : Controller
    {
        Rep_Auto_News_Class objclass = new Rep_Auto_News_Class();
        Rep_Auto_News_Car objnewscar = new Rep_Auto_News_Car();
        Rep_Auto_News_Main objmain = new Rep_Auto_News_Main();
        Rep_Auto_Company_View objview = new Rep_Auto_Company_View();
        Rep_Auto_Login obj_login = new Rep_Auto_Login();
        Rep_Auto_Position obj_position = new Rep_Auto_Position();
        Rep_Auto_Login objlogin = new Rep_Auto_Login();
        Rep_Auto_News objnews = new Rep_Auto_News();
        //信息对象
        Rep_Auto_Company_Info objinfo = new Rep_Auto_Company_Info();
        //消费留言对象
        Rep_Auto_Company_Message objmessage = new Rep_Auto_Company_Message();
        public ActionResult update() 
        {
            return View();
        }

        //资讯发布
        public ActionResult NewsAdd()
        {
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
            ViewData["Pic_Size"] = config.Pic_Size.ToString() + "KB";
            return View();
        }

        //资讯编辑
        public ActionResult NewsEdit()
        {
            // The article ID comes from the request value ID; a missing or empty value converts to
            // 0.
            int id = Convert.ToInt32(Request["ID"]);
            string memory = objmain.Get_Str(id);
            Auto_News model = objnews.Sele_entity_by_ID(id);
            // An article owned by another user returns 404 before any of the lookups below run.
            if (model.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
            string brand_ID = objnewscar.Get_Car_ID(id);
            ViewData["Memory_Html"] = memory;
            ViewData["brand_ID"] = brand_ID;
            ViewData["Pic_Size"] = config.Pic_Size.ToString() + "KB";
            ViewData["If_Good"] = obj_position.Sele_Is_Position(model.If_Good);
            ViewData["brand_list"] = obj_login.Sele_brand_list(brand_ID);
            // The fixed argument 14 is the same one news_admin passes to Sele_Dealer_News_Class;
            // the article's stored News_Class_ID marks the selected entry.
            ViewData["Pid"] = objclass.Sele_Dealer_News_Class_Selected(14, model.News_Class_ID);
            return View(model);
        }

        //错误页面
        public ActionResult Error()
        {
            return View();
        }

        //成功页面
        public ActionResult Success()
        {
            return View();
        }

        //资讯管理
        public ActionResult news_admin()
        {
            ViewData["Pid"] = objclass.Sele_Dealer_News_Class(14);
            int id = Convert.ToInt32(Session["d_User_ID"]);
            Auto_Login model = obj_login.Sele_by_ID(id);
            model.User_ID = id;
            ViewData["count"] = objnews.Get_Dealer_News_Count(Convert.ToInt32(Session["d_User_ID"]));
            // Only the calendar date is compared, so a last login earlier today skips the active
            // update whatever its time of day.
            if (model.Last_Login_Time.Date != System.DateTime.Now.ToLocalTime().Date)
            {
                obj_login.Update_Active_Value(id);
            }
            return View();
        }

        public ActionResult Index()
        {
            int user_id = Convert.ToInt32(Session["d_User_ID"]);
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
            Auto_Login container = objlogin.Sele_by_ID(user_id);
            Auto_Company_Info manager = objinfo.Sele_entity(user_id);
            DateTime timenow;
            if (container.Last_Login_Time.Date != DateTime.Now.ToLocalTime().Date)
            {
                objlogin.Update_Active_Value(user_id);
            }

            // Update_Login_Count runs on every Index visit, unlike the once-a-day active update
            // just above it.
            objlogin.Update_Login_Count(container.User_ID);
            ViewData["views"] = objinfo.Get_Dealer_Views(user_id);
            ViewData["ask_count_month"] = objmessage.Get_Count_Month(user_id);
            ViewData["last_time"] = container.Last_Login_Time.ToString();
            ViewData["Vip_End_Time"] = manager.Vip_End_Time.ToShortDateString();
            ViewData["Vip_Begin_Time"] = manager.Vip_Begin_Time.ToShortDateString();
            ViewData["views_month"] = objview.Get_Dealer_Count_Month(user_id);
            ViewData["company_name"] = manager.Company_Short_Name;
            ViewData["QQ"] = config.Site_QQ;
            ViewData["Message_Count"] = manager.Message_Count;
            // This default link text survives only for non-VIP members. The VIP branch below
            // overwrites it with the service period, so the assignment must stay before that
            // check.
            ViewData["Message"] = "<a class=\"f_red\" target=\"_blank\" href=\"/web/service\">申请开通VIP会员</a>";
            // The end time is inclusive: a Vip_End_Time equal to the current moment still counts
            // as a VIP member.
            if (manager.Vip_End_Time >= System.DateTime.Now.ToLocalTime())
            {
                ViewData["info_grade"] = "高级会员";
                ViewData["Message"] = "服务期限为：" + manager.Vip_Begin_Time.ToShortDateString() + " 至 " + manager.Vip_End_Time.ToShortDateString() + "";
            }
            else
            {
                ViewData["info_grade"] = "免费会员";
            }
            timenow = System.DateTime.Now.ToLocalTime();
            // A top placement outlives the VIP term only until the next Index visit. When If_Top
            // is set and Vip_End_Time has passed, the flag is cleared and the record saved through
            // Update.
            if (manager.If_Top && manager.Vip_End_Time < timenow)
            {
                manager.If_Top = false;
                objinfo.Update(manager);
            }

            ViewData["ask_count"] = objmessage.Get_Count(user_id);
            return View();
        }

        public ActionResult jifen()
        {
            return View();
        }

    }
}
