/*
 * Both actions load a record for the user whose id is in the session entry d_User_ID and hand it
 * to a view: Index exposes the company's picture path through ViewData, and MyMobileSuccess passes
 * the person record as the model. The repositories come from a Unity container that each action
 * registers and resolves on each call.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Authorization;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using IException;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace SeldaNor.Areas.UJiaXiao.Controllers
{
    [JiaXiaoAuthorize]
    [Error]
    public class AccountController : Controller
    {
        #region 注入

        /// <summary>
        /// Each controller instance builds its own container, so the registrations made inside the
        /// actions hold only for that instance.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();

        #endregion

        #region åÆē Page_Load
        /// <summary>
        /// åÆē Page_Load
        /// </summary>
        public ActionResult Index()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info Rep_Company = my_container.Resolve<Rep_Auto_Company_Info>();

            // Convert.ToInt32 turns a missing session value into 0, so the lookup then runs with
            // id 0.
            DoMain.Models.Auto_Company_Info driving_info = Rep_Company.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));

            // A non-empty path goes into both ViewData keys; an empty one falls back to the
            // default image.
            if (driving_info.User_Pic_Path.Length>0)
            {
                ViewData["pic"] = driving_info.User_Pic_Path;
                ViewData["img_path"] = driving_info.User_Pic_Path;
            }
            else
            {
                ViewData["pic"] = "../../../../uploadfile/dealer/default.gif";
                ViewData["img_path"] = "../../../../uploadfile/dealer/default.gif";
            }
            return View();

        }
        #endregion

        #region åÆē ChangePassword
        /// <summary>
        /// åÆē ChangePassword
        /// </summary>
        public ActionResult ChangePassword()
        {
            return View();
        }
        #endregion


        //我的手机
        #region åÆē MyMobileSuccess
        /// <summary>
        /// åÆē MyMobileSuccess
        /// </summary>
        public ActionResult MyMobileSuccess()
        {
            my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            IRep_Auto_Person Rep_Person = my_container.Resolve<Rep_Auto_Person>();
            // The person is looked up by the same session id that Index uses for the company
            // record.
            DoMain.Models.Auto_Person my_Person = Rep_Person.Sele_Person_By_ID(Convert.ToInt32(Session["d_User_ID"]));
            return View(my_Person);
        }
        #endregion
    }

}
