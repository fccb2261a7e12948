/*
 * Loads the dealer's news editing pages and back-office home. NewsAdd and NewsEdit both show the
 * configured picture size limit. NewsEdit loads the article by the request's ID and returns a 404
 * unless the article belongs to the session user. Otherwise it fills the view with the stored
 * HTML, the brand ID string and brand list, the position flag and the category list. Index shows
 * the category list and the user's article count, and updates the user's active value when the
 * last login date is not today.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Authorization;
using DomainRoute;


namespace SeldaNor.Areas.UBiz.Controllers
{
    [IException.ErrorAttribute]
    [BizAuthorize]
    public class AdminController : Controller
    {
        /// <summary>
        /// There is one container per controller instance, and each action registers what it needs
        /// before resolving concrete repository classes.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();

        /// <summary>
        /// 加载添加文章页
        /// </summary>
        /// <returns></returns>
        public ActionResult NewsAdd()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

            IRep_Auto_News_Class bll = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Sys_Config bll_config = my_container.Resolve<Rep_Auto_Sys_Config>();

            Auto_Sys_Config m = bll_config.Sele_Config();
            // The size is shown with a unit suffix; for example, a Pic_Size of 200 becomes
            // "200KB".
            ViewData["Pic_Size"] = m.Pic_Size.ToString() + "KB";
            return View();
        }

        /// <summary>
        /// 加载编辑文章页
        /// </summary>
        /// <returns></returns>
        public ActionResult NewsEdit()
        {
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            my_container.RegisterType<IRep_Auto_News_Car, Rep_Auto_News_Car>();

            IRep_Auto_News_Car bll_Car = my_container.Resolve<Rep_Auto_News_Car>();
            IRep_Auto_News_Main bll_Main = my_container.Resolve<Rep_Auto_News_Main>();
            IRep_Auto_Sys_Config bll_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Login bll_Brand = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Position bll_Position = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_News_Class bll_class = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_News bll = my_container.Resolve<Rep_Auto_News>();//引用资讯接口
            // A missing ID converts to 0, while a non-numeric one makes Convert.ToInt32 throw.
            int ID = Convert.ToInt32(Request["ID"]);//从上一个界面获得系统参数赋给参数

            string Main_Html = bll_Main.Get_Str(ID);
            Auto_News m_news = bll.Sele_entity_by_ID(ID);
            // This is an ownership check: the article's User_ID must match the signed-in user,
            // otherwise the action returns 404 and no view data is filled. The Get_Str call above
            // has already run by this point.
            if (m_news.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            Auto_Sys_Config m_Config=bll_Config.Sele_Config();
            // This brand ID string is both stored in ViewData["brand_ID"] and passed to
            // Sele_brand_list below.
            string Brand_ID = bll_Car.Get_Car_ID(ID);
            ViewData["Memory_Html"] = Main_Html;
            ViewData["brand_ID"] = Brand_ID;
            ViewData["Pic_Size"] = m_Config.Pic_Size.ToString() + "KB";
            ViewData["If_Good"] = bll_Position.Sele_Is_Position(m_news.If_Good);

            ViewData["brand_list"] = bll_Brand.Sele_brand_list(Brand_ID);
            // The class argument 14 is the same one Index passes to Sele_Dealer_News_Class, and
            // the article's News_Class_ID is given alongside it.
            ViewData["Pid"] = bll_class.Sele_Biz_News_Class_Selected(14, m_news.News_Class_ID);
            return View(m_news);
        }

        /// <summary>
        /// 加载出错页
        /// </summary>
        /// <returns></returns>
        public ActionResult Error()
        {
            return View();
        }

        /// <summary>
        /// 跳转到成功提示页面
        /// </summary>
        /// <returns></returns>
        public ActionResult Success()
        {
            return View();
        }

        /// <summary>
        /// 跳转到企业后台主页
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login bll = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_News bll_news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_News_Class bll_class = my_container.Resolve<Rep_Auto_News_Class>();//新闻类别接口

            ViewData["Pid"] = bll_class.Sele_Dealer_News_Class(14);
            Int32 User_ID = Convert.ToInt32(Session["d_User_ID"]);
            Auto_Login m = bll.Sele_by_ID(User_ID);
            m.User_ID = User_ID;
            ViewData["count"] = bll_news.Get_Dealer_News_Count(Convert.ToInt32(Session["d_User_ID"]));

            // Only the date parts are compared. A last login yesterday at 23:50 triggers
            // Update_Active_Value, but one earlier today does not.
            if (m.Last_Login_Time.Date != System.DateTime.Now.ToLocalTime().Date)
            {
                bll.Update_Active_Value(User_ID);
            }
            return View();
        }

        public ActionResult jifen()
        {
            return View();
        }
    }
}
