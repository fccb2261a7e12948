/*
 * Serves a driving-school account's company pages: the profile, map position, contact form and
 * card page each load the company record keyed by the session user ID. Each hands that record, or
 * values taken from it, to a view. Every action first registers the repositories it needs on the
 * controller's own Unity container and then resolves the concrete repository class. Map_Labels
 * also reads the system configuration for fallback coordinates. Contact joins the company record
 * with the person record for the same ID and adds a preselected area list built from the
 * configured area.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain;
using DoMain.Repository;
using DoMain.IRepository;
using Authorization;
using IException;
using DoMain.Models;
namespace SeldaNor.Areas.UJiaXiao.Controllers
{
    [Authorization.JiaXiaoAuthorizeAttribute]
    [ErrorAttribute]
    public class CompanyController : Controller
    {
        /// <summary>
        /// The container is an instance field, so registrations last only as long as this
        /// controller object; that is why each action registers its types again before resolving
        /// them.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();

        //
        // GET: /UJiaXiao/Company/

        public ActionResult Index()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info Rep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            // Convert.ToInt32 turns a missing session value into 0, so the lookup then runs for ID
            // 0 and the next line dereferences whatever Sele_entity returns.
            Auto_Company_Info Auto_Company_Info = Rep_Auto_Company_Info.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["Company_Memo"] = Auto_Company_Info.Company_Memo;
            return View(Auto_Company_Info);
        }

        /// <summary>
        /// 学车免费地图标注
        /// </summary>
        /// <returns></returns>
        public ActionResult Map_Labels()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info Rep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            Auto_Company_Info Auto_Company_Info = Rep_Auto_Company_Info.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config Rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config auto_sys_config = Rep_Auto_Sys_Config.Sele_Config();
            // The configured default coordinates are used only when the company's Map_x renders as
            // an empty string; otherwise both x and y come from the company record, so the view
            // never mixes the company's x with the default y.
            if (Auto_Company_Info.Map_x.ToString().Length == 0)
            {
                ViewData["x"] = auto_sys_config.Map_x;
                ViewData["y"] = auto_sys_config.Map_y;
            }
            else
            {
                ViewData["x"] = Auto_Company_Info.Map_x;
                ViewData["y"] = Auto_Company_Info.Map_y;
            }
            return View(); 
        }

        

        /// <summary>
        /// 学车免费联系方式修改页面
        /// </summary>
        /// <returns></returns>
        public ActionResult Contact()
        {
            int person_id = Convert.ToInt32(Session["d_User_ID"]);
            //area接口对像实例注入
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            //系统配置参数接口对像实例注入
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            //教练员接口对像实例注入
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            //教练员默认信息注入
            my_container.RegisterType<IRep_Auto_Person, IRep_Auto_Person>();
            //jlogin接口对象实例注入
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            
            IRep_Auto_Sys_Config Rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Area Rep_Auto_Area = my_container.Resolve<Rep_Auto_Area>();
            Rep_Auto_Login Rep_Auto_Login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Info Rep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Person Rep_Auto_Person = my_container.Resolve<Rep_Auto_Person>();

            Auto_Sys_Config auto_sys_config = Rep_Auto_Sys_Config.Sele_Config();

            // Sele_city_ID maps the configured area to its parent ID. That parent together with
            // the configured area then builds the area list with the configured entry preselected.
            string city_list = Rep_Auto_Area.Sele_city_ID(auto_sys_config.Area_ID);
            ViewData["Area_ID"] = Rep_Auto_Area.Sele_Area_List_Selected(city_list, auto_sys_config.Area_ID);
            Auto_Company_Info Auto_Company_Info = Rep_Auto_Company_Info.Sele_entity(person_id);
            
            //绑定email
            Auto_Person Auto_Person= Rep_Auto_Person.Sele_Person_By_ID(person_id);
            ViewData["Email"] = Auto_Person.Email;
            // Hr_Person is overwritten with the person's Name just before rendering, so the
            // contact form shows the account holder's name rather than any value stored on the
            // company record.
            Auto_Company_Info.Hr_Person = Auto_Person.Name;
            return View(Auto_Company_Info);
        }

         /// <summary>
         /// 生成现金券
         /// </summary>
         /// <returns></returns>
         public ActionResult MapCard()
        {
             my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
             IRep_Auto_Company_Info Rep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
             Auto_Company_Info Auto_Company_Info = Rep_Auto_Company_Info.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
             return View(Auto_Company_Info);
        }

    }
}
