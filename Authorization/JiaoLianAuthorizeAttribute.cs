/*
 * Lets a request through only when the session user name matches a row in Auto_Teachers, and
 * otherwise redirects to ~/Passport/login. No password or user type is compared, so any session
 * holding a teacher's user name passes.
 */
using System.Linq;
using System.Web.Mvc;
using DoMain.DB_Context;
using DoMain.Models;

namespace Authorization
{
    public class JiaoLianAuthorizeAttribute : AuthorizeAttribute
    {
        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            Auto_Teacher model = new Auto_Teacher();
            if (filterContext.HttpContext.Session["d_user_name"] != null)
            {
                var username = filterContext.RequestContext.HttpContext.Session["d_user_name"].ToString();
                
                //验证是否为教练
                var objDB = new Soltato_DB();
                // FirstOrDefault returns null when no teacher has this name, which triggers the
                // redirect.
                model = objDB.Auto_Teachers.FirstOrDefault(c => c.User_Name == username );
                if (model == null)
                {
                    base.OnAuthorization(filterContext);
                    filterContext.Result = new RedirectResult("~/Passport/login"); // RedirectResult跳转到根目录下的登录页面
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
