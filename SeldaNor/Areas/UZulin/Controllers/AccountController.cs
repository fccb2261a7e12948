/*
 * Shows a rental company's own account pages. Index picks a profile picture from the session
 * user's company record, and MyMobileSuccess passes that user's person record to its view. Both
 * repositories are created directly as fields, with no container involved.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DoMain.Repository;
using DoMain.Models;
using DoMain;
using DoMain.DB_Context;
using IException;
using Authorization;

namespace SeldaNor.Areas.UZulin.Controllers
{
    [ZulinAuthorize]
    [Error]
    public class AccountController : Controller
    {
        //公司信息对象
        Rep_Auto_Company_Info objinfo = new Rep_Auto_Company_Info();
        Rep_Auto_Person objperson = new Rep_Auto_Person();

        // GET: /UZulin/Account/
        public ActionResult Index()
        {
            Auto_Company_Info model = objinfo.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            // User_Pic_Path must not be null here. An empty path falls back to the default dealer
            // image for both keys, and that relative path climbs four folders, so it depends on
            // the page URL's depth.
            if (model.User_Pic_Path.Length > 0)
            {
                ViewData["pic"] = model.User_Pic_Path;
                ViewData["img_path"] = model.User_Pic_Path;
            }
            else
            {
                ViewData["pic"] = "../../../../uploadfile/dealer/default.gif";
                ViewData["img_path"] = "../../../../uploadfile/dealer/default.gif";

            }

            return View();
        }

        //修改登录密码
        public ActionResult ChangePassword() {
            return View();
        }

        //手机验证
        public ActionResult MyMobileSuccess()
        {
            Auto_Person person = objperson.Sele_Person_By_ID(Convert.ToInt32(Session["d_User_ID"]));
            return View(person);
        }
    }
}
