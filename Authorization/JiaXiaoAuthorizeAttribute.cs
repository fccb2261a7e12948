/*
 * Lets a request reach the action only when the session's user name and password match an
 * Auto_Logins row whose User_Type is 8; any other outcome ends in a redirect to ~/Passport/login.
 * The session user name is checked first, so an anonymous request never queries the database.
 */
using System.Linq;
using System.Web.Mvc;
using DoMain.DB_Context;
using DoMain.Models;

namespace Authorization
{
    public class JiaXiaoAuthorizeAttribute : AuthorizeAttribute
    {
        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            Auto_Login model = new Auto_Login();
            if (filterContext.HttpContext.Session["d_user_name"] != null)
            {
                var username = filterContext.RequestContext.HttpContext.Session["d_user_name"].ToString();
                var password = filterContext.RequestContext.HttpContext.Session["d_pass_word"].ToString();
                //验证用户名密码是否正确
                var objDB = new Soltato_DB();
                // Both name and password must match the same row; if no row matches,
                // FirstOrDefault yields null and the redirect below follows.
                model = objDB.Auto_Logins.FirstOrDefault(c => c.User_Name == username && c.Pass_Word == password);
                if (model == null)
                {
                    base.OnAuthorization(filterContext);
                    filterContext.Result = new RedirectResult("~/Passport/login"); // RedirectResult跳转到根目录下的登录页面
                }
                else
                {
                    // Type 8 is the only accepted value, so a type 7 login is redirected.
                    if (model.User_Type != 8)
                    {
                        base.OnAuthorization(filterContext);
                        filterContext.Result = new RedirectResult("~/Passport/login"); // RedirectResult跳转到根目录下的登录页面
                    }
                }
            }
            else
            {
                base.OnAuthorization(filterContext);
                filterContext.Result = new RedirectResult("~/Passport/login"); // RedirectResult跳转到根目录下的登录页面
            }

        }
    }
}
