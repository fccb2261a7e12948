/*
 * Backs the dealer account pages, all behind the DealerAuthorize filter. Index loads the company
 * info of the dealer whose ID is in Session["d_User_ID"] and picks an avatar path, ChangePassword
 * only renders its view, and MyMobileSuccess passes that user's person record to its view.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Mvc;
using Authorization;
using Unity;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain.Models;


namespace SeldaNor.Areas.Udealer.Controllers
{
    [DealerAuthorize]
    public class AccountController : Controller
    {
        /// <summary>
        /// Each controller instance gets its own container, and each action registers the mapping
        /// it needs before resolving the repository.
        /// </summary>
        IUnityContainer my_container = new UnityContainer(); 
        public ActionResult Index()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info s_company_info_ = my_container.Resolve<Rep_Auto_Company_Info>(); 
            // Convert.ToInt32 turns a missing session value (null) into 0, so the lookup then runs
            // with ID 0.
            Auto_Company_Info model = s_company_info_.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            // A non-empty User_Pic_Path fills both ViewData keys; an empty one gives both keys the
            // same default image path.
            if (model.User_Pic_Path.Length > 0)
            { ViewData["pic"] = model.User_Pic_Path; ViewData["img_path"] = model.User_Pic_Path; }
            else
            {
                ViewData["pic"] = "../../../../uploadfile/dealer/default.gif"; ViewData["img_path"] = "../../../../uploadfile/dealer/default.gif";
            }
            return View(); 
        }
        public ActionResult ChangePassword()
        {
            return View(); 
        }
        public ActionResult MyMobileSuccess()
        {
            my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            IRep_Auto_Person person = my_container.Resolve<Rep_Auto_Person>();
            Auto_Person p = person.Sele_Person_By_ID(Convert.ToInt32(Session["d_User_ID"]));
            return View(p);
        }
    }
}
