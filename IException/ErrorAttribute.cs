/*
 * MVC exception filter that answers an action's unhandled exception by redirecting the browser to
 * the error page under the site domain stored in the system configuration.
 */
using DoMain.Models;
using DoMain.Repository;
using System.Web;
using System.Web.Mvc;

namespace IException
{
    public class ErrorAttribute : FilterAttribute, IExceptionFilter
    {
        public void OnException(ExceptionContext filterContext)
        {
            DoMain.Repository.Rep_Auto_Sys_Config rep_config = new DoMain.Repository.Rep_Auto_Sys_Config();
            DoMain.Models.Auto_Sys_Config config = rep_config.Sele_Config();

            UrlHelper urlHelper = new UrlHelper(filterContext.RequestContext);

            // The target is the configured Site_Domain followed by "/error/index", so the
            // configured domain's value sets where users land.
            filterContext.Result = new RedirectResult(config.Site_Domain + "/error/index");
            // Marking the exception handled stops MVC from rethrowing it, so the client receives
            // this redirect instead.
            filterContext.ExceptionHandled = true;
        }
    }
}
