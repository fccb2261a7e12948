/*
 * An MVC authorization filter that reads the "ulogin" cookie, DES-decrypts the user name and
 * password stored in it, and looks up a matching Auto_Login row. The request is redirected to the
 * login page unless a row with User_Type 9 is found. Whenever the cookie exists, it is re-sent
 * with its expiry moved one hour ahead.
 */
using DoMain;
using DoMain.DB_Context;
using DoMain.Models;
using DoMain.Repository;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Authorization
{
    public class ZulinAuthorizeAttribute : AuthorizeAttribute
    {
        private Rep_EncryptPassword objpassword = new Rep_EncryptPassword();
        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            Auto_Login objUsers = new Auto_Login();
            HttpCookie authcookie = filterContext.HttpContext.Request.Cookies["ulogin"];
            if (authcookie!=null)
            {
                var username = objpassword.DecryptDES(authcookie["ulogin_name"], "CHANGEME");
                var password = objpassword.DecryptDES(authcookie["ulogin_password"], "CHANGEME");
                using (var objDB = new Soltato_DB())
                {
                    // Both decrypted values must equal the stored columns; when no row matches,
                    // objUsers becomes null.
                    objUsers = objDB.Auto_Logins.FirstOrDefault(c => c.User_Name == username && c.Pass_Word == password);
                }
                if (objUsers==null)
                {
                    // The base check runs first, but its Result is then replaced, so the login
                    // redirect takes effect.
                    base.OnAuthorization(filterContext);
                    filterContext.Result = new RedirectResult("~/Passport/login");
                }
                else if (objUsers.User_Type != 9)
                {
                    base.OnAuthorization(filterContext);
                    filterContext.Result = new RedirectResult("~/Passport/login");
                }
                // This runs whether or not the user passed, so the cookie's expiry slides forward
                // on every request that carries it.
                authcookie.Expires = DateTime.Now.AddHours(1);
                filterContext.HttpContext.Response.Cookies.Add(authcookie);
            }
            else
            {
                base.OnAuthorization(filterContext);
                filterContext.Result = new RedirectResult("~/Passport/login");
            }
        }
    }
}
