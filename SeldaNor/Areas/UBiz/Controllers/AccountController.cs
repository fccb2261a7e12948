/*
 * Builds the dealer account pages from the signed-in user's ID in Session["d_User_ID"]. The home
 * page shows the company's stored picture, or a shared default image when none is stored. The
 * mobile-binding page shows that user's person record. Index and MyMobileSuccess each register a
 * repository type in the controller's container and then resolve the concrete class.
 */
using Authorization;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using IException;
using Unity;
using System;
using System.Runtime.Remoting.Messaging;
using System.Security.Permissions;
using System.ServiceModel;
using System.Web;
using System.Web.Management;
using System.Web.Mvc;
using System.Web.Routing;

namespace SeldaNor.Areas.UBiz.Controllers
{
    [BizAuthorize]
    [Error]
    public class AccountController : Controller
    {
        /// <summary>
        /// This container is created with each controller instance, so registrations made in an
        /// action last only as long as that instance.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();

        #region 我的旺铺
        /// <summary>
        /// 我的旺铺
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            // Resolving the concrete Rep_Auto_Company_Info makes Unity build that class directly,
            // so the interface mapping above does not choose it.
            IRep_Auto_Company_Info rep_cominfo = my_container.Resolve<Rep_Auto_Company_Info>();
            // Convert.ToInt32 turns a missing session value into 0, so the lookup then runs with
            // ID 0.
            Auto_Company_Info table = rep_cominfo.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            if (!string.IsNullOrEmpty(table.User_Pic_Path))
            {
                ViewData["pic"] = table.User_Pic_Path;
                ViewData["img_path"] = table.User_Pic_Path;
            }
            else
            {
                ViewData["pic"] = "../../../../uploadfile/dealer/default.gif";
                ViewData["img_path"] = "../../../../uploadfile/dealer/default.gif";
            }
            return View();
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns></returns>
        public ActionResult ChangePassword()
        {
            return View();
        }
        /// <summary>
        /// 新绑定手机
        /// </summary>
        /// <returns>新绑定手机</returns>
        public ActionResult MyMobileSuccess()
        {
            my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            IRep_Auto_Person reppers = my_container.Resolve<Rep_Auto_Person>();
            Auto_Person table1 = reppers.Sele_Person_By_ID(Convert.ToInt32(Session["d_User_ID"]));
            return View(table1);
        }


        #endregion

    }
}
