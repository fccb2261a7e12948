/*
 * Serves the login page after removing the sign-in values from the session, and loads two lists
 * into ViewData for the view.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Data.SqlClient;
using System.Web.Security;
using DoMain.Repository;
using IException;

namespace SeldaNor.Areas.Passport.Controllers
{
    public class LoginController : Controller
    {
        // GET: /Passport/Login/
        [Error]
        public ActionResult Index()
        {
            // 清除登陆信息
            Session.Remove("d_user_name");
            // All three keys are removed, so a later request finds no user ID left over from an
            // earlier sign-in.
            Session.Remove("d_pass_word");
            Session.Remove("d_User_ID");
            // 注册：会员类型（Auto_Class 4 之下）与教练所属驾校
            ViewData["Company_Type"] = new Rep_Auto_User_Company_Theme().Sele_List_User_Type();
            ViewData["Company"] = new Rep_Auto_Company_Info().Sele_Jia_Xiao_Selected(0);
            return View();
        }


    }
}
