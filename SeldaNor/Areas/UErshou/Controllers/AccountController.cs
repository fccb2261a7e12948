/*
 * Serves the dealer account pages behind the ErShouAuthorize and Error attributes. Each
 * data-loading action reads the dealer ID from the session key "d_User_ID", resolves a repository
 * from the controller's Unity container and passes the loaded record or picture path to its view.
 */
using IException;
using Authorization;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using DoMain;
using System;
using System.Xml.Serialization;
using System.Web;
using System.Data.SqlClient;
using System.Web.Mvc;
using SeldaNor.Controllers;
using DoMain.Models;
using Newtonsoft.Json;
using DomainRoute;


namespace SeldaNor.Areas.UErshou.Controllers
{
    [ErShouAuthorize]
    [Error]
    public class AccountController : Controller
    {

        /// <summary>
        /// Shows the person record for the session user, where a missing session value converts to
        /// ID 0.
        /// </summary>
        public ActionResult MyMobileSuccess() {
            // 加载UNITY
            my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            IRep_Auto_Person rep_Person = my_container.Resolve<Rep_Auto_Person>();
            Auto_Person ap = rep_Person.Sele_Person_By_ID(Convert.ToInt32(Session["d_User_ID"]));
            return View(ap);
        }

        /// <summary>
        /// Each controller instance gets its own container, and actions register their mapping just
        /// before resolving.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();

        // GET: /UErshou/Account/

        public ActionResult Index()
        {
            int dealer_id = Convert.ToInt32(Session["d_User_ID"]);

            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info repCompany_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            Auto_Company_Info aci = repCompany_Info.Sele_entity(dealer_id);
            // With no stored picture path, both view entries fall back to the shared default
            // dealer image.
            if (!string.IsNullOrEmpty(aci.User_Pic_Path))
            {
                ViewData["pic"] = aci.User_Pic_Path;
                ViewData["img_path"] = aci.User_Pic_Path;
            }
            else
            {
                ViewData["pic"] = "../../../../uploadfile/dealer/default.gif";
                ViewData["img_path"] = "../../../../uploadfile/dealer/default.gif";
            }
            return View();
        }

        public ActionResult ChangePassword()
        {
            return View();
        }

    }
}
