/*
 * Guards MVC actions by reading the user name and password stored in session, finding a matching
 * row in Auto_Logins, and admitting the request only when that row's User_Type is 5 or 6; every
 * other case, including no session user, redirects to the login page.
 */
using System.Web.Mvc;
using System.Linq;
using DoMain.DB_Context;
using DoMain.Models;

namespace Authorization
{
    /// <summary>
    /// 经销商权限判断
    /// </summary>
    public class DealerAuthorizeAttribute : AuthorizeAttribute
    {
        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            Auto_Login login = new Auto_Login();
            if (filterContext.HttpContext.Session["d_user_name"] != null)
            {
                string username = filterContext.RequestContext.HttpContext.Session["d_user_name"].ToString();
                string password = filterContext.RequestContext.HttpContext.Session["d_pass_word"].ToString();
                var objDB = new Soltato_DB();
                // Both name and password must match; no match yields null.
                login = objDB.Auto_Logins.FirstOrDefault(c => c.User_Name == username && c.Pass_Word == password);
                if (login == null)
                {
                    base.OnAuthorization(filterContext);
                    // Set after the base call, so this redirect replaces any result the base check
                    // produced.
                    filterContext.Result = new RedirectResult("~/Passport/login");
                }
                else
                {
                    // Passing leaves Result unset, so the action runs.
                    if (login.User_Type != 5 && login.User_Type != 6)
                    {
                        base.OnAuthorization(filterContext);
                        filterContext.Result = new RedirectResult("~/Passport/login");
                    }
                }
            }
            else
            {
                base.OnAuthorization(filterContext);
                filterContext.Result = new RedirectResult("~/Passport/login");
            }
        }
    }
}
