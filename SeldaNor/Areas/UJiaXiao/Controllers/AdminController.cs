/*
 * Back-office pages for a signed-in account in the UJiaXiao area. They are a dashboard with visit
 * and teacher counts, plus add, edit and list pages for its articles. Each action registers and
 * resolves repositories on the controller's own Unity container, takes the account id from
 * Session["d_User_ID"] and fills ViewData for its view. The dashboard also updates login
 * statistics and clears an expired top flag, and the edit page answers 404 for articles owned by
 * another account.
 */
using System;
using System.Web;
using System.Web.Mvc;
using IException;
using Authorization;

using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using Unity;


namespace SeldaNor.Areas.UJiaXiao.Controllers
{
    [Error]
    [JiaXiaoAuthorize]
    public class AdminController : Controller
    {

        /// <summary>
        /// There is one container per controller instance, so the registrations below are repeated
        /// in every action.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();

        //首页
        public ActionResult Index()
        {
            // A missing session value converts to 0, and all lookups below then run with that id.
            int Company_ID = Convert.ToInt32(Session["d_User_ID"]);

            #region 初始化Repository
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Teacher, Rep_Auto_Teacher>();

            IRep_Auto_Teacher rat = my_container.Resolve<Rep_Auto_Teacher>();
            IRep_Auto_Login ral = my_container.Resolve<Rep_Auto_Login>();
            // This resolve names the interface, so it relies on the Sys_Config registration above;
            // the other three name concrete classes.
            IRep_Auto_Sys_Config rsc = my_container.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_Company_Info raci = my_container.Resolve<Rep_Auto_Company_Info>();
            #endregion

            Auto_Sys_Config cfg = rsc.Sele_Config();
            Auto_Login model = ral.Sele_by_ID(Company_ID);
            Auto_Company_Info info_model = raci.Sele_entity(Company_ID);

            //判断是否今日第一次登录,更新活跃度
            if (model.Last_Login_Time.Date != DateTime.Now.ToLocalTime().Date)
            {
                //更新活跃度
                ral.Update_Active_Value(Company_ID);
            }
            //更新登录次数
            ral.Update_Login_Count(model.User_ID);

            // Views, passed teachers and pending teachers come from separate queries. All_Count is
            // its own query, not the sum of pass and nopass.
            ViewData["views"] = raci.Get_Dealer_Views(Company_ID);           //访问量
            ViewData["pass"] = rat.Get_Teachers_NO(true, Company_ID);    //已通过认证的师傅人数
            ViewData["nopass"] = rat.Get_Teachers_NO(false, Company_ID); //待入驻师傅人数
            ViewData["All_Count"] = rat.Get_Reginter_Teachers(Company_ID);//全部报名师傅

            ViewData["last_time"] = model.Last_Login_Time.ToString();
            ViewData["Company_name"] = info_model.Company_Short_Name;     // 单位简称
            // Both VIP dates are formatted as short dates for display.
            ViewData["Vip_End_Time"] = info_model.Vip_End_Time.ToShortDateString(); // VIP结束时间
            ViewData["Vip_Begin_Time"] = info_model.Vip_Begin_Time.ToShortDateString(); // VIP开始时间
            // The configured Site_QQ value is inserted into a fixed contact link for the view.
            ViewData["QQ"] = "http://wpa.qq.com/msgrd?v=3&uin=" + cfg.Site_QQ + "&site=qq&menu=yes";  //QQ号

            //处理VIP是否到期
            DateTime now = System.DateTime.Now.ToLocalTime();
            // An expired top placement is switched off and saved during this page load.
            if (info_model.If_Top && info_model.Vip_End_Time < now)
            {
                info_model.If_Top = false;
                raci.Update(info_model);
            }

            return View();
        }

        //发布新闻
        public ActionResult NewsAdd()
        {
            #region 初始化Repository
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

            IRep_Auto_News_Class rac = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Sys_Config ras = my_container.Resolve<Rep_Auto_Sys_Config>();
            #endregion

            Auto_Sys_Config cfg = ras.Sele_Config();

            // The category dropdown uses the argument 14, as the edit and manage pages do.
            ViewData["Pid"] = rac.Sele_Dealer_News_Class(14);//加载汽车文章类别
            // The upload size becomes text, so a Pic_Size of 200 gives "200KB".
            ViewData["Pic_Size"] = cfg.Pic_Size.ToString() + "KB";//上传所需信息

            return View();
        }

        //编辑新闻
        public ActionResult NewsEdit()
        {
            #region 初始化Repository
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_News_Car, Rep_Auto_News_Car>();
            IRep_Auto_News_Car rac = my_container.Resolve<Rep_Auto_News_Car>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            IRep_Auto_News_Main ram = my_container.Resolve<Rep_Auto_News_Main>();

            IRep_Auto_Sys_Config ras = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Login ral = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Position rap = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_News_Class rac_ = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_News ran = my_container.Resolve<Rep_Auto_News>();
            #endregion

            // A missing ID becomes 0, and a non-numeric one throws before any lookup.
            int Auto_News_ID = Convert.ToInt32(Request["ID"]);
            Auto_News anew = ran.Sele_entity_by_ID(Auto_News_ID);
            // Articles whose User_ID differs from the session user get a 404.
            if (anew.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            Auto_Sys_Config cfg = ras.Sele_Config();

            string Memory_Html = ram.Get_Str(Auto_News_ID);
            // The car id string linked to the article drives the brand list, and Memory_Html
            // carries the stored body HTML.
            string car_ID = rac.Get_Car_ID(Auto_News_ID);

            ViewData["Memory_Html"] = Memory_Html;
            ViewData["Pic_Size"] = cfg.Pic_Size.ToString() + "KB";//上传所需信息
            ViewData["If_Good"] = rap.Sele_Is_Position(anew.If_Good);//标题是否加粗加红所需信息
            ViewData["brand_list"] = ral.Sele_brand_list(car_ID);//加载汽车品牌所需信息
            // Same category list as NewsAdd, with the article's current class preselected.
            ViewData["Pid"] = rac_.Sele_Dealer_News_Class_Selected(14, anew.News_Class_ID); //加载汽车文章类别

            return View(anew);
        }

        //文章管理
        public ActionResult NewsManage()
        {
            #region 初始化Repository
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();

            IRep_Auto_News ran = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_News_Class rac = my_container.Resolve<Rep_Auto_News_Class>();
            #endregion

            ViewData["Pid"] = rac.Sele_Dealer_News_Class(14); //加载汽车文章类别
            // Article count for the session user, queried with id 0 when the session has none.
            ViewData["count"] = ran.Get_Dealer_News_Count(Convert.ToInt32(Session["d_User_ID"])); //显示文章总数

            return View();
        }

        /// <summary>
        /// 显示error
        /// </summary>
        /// <returns></returns>
        public ActionResult Error()
        {
            // Error and Success render their views without data.
            return View();
        }

        # region 显示Error和Successa
        public ActionResult Success()
        {
            return View();
        }
        #endregion
    }
}
