/*
 * Registers the UBiz MVC area so that URLs of the form UBiz/{controller}/{action}/{id} reach its
 * controllers, with action defaulting to Index and id optional.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace SeldaNor.Areas.UBiz
{
    public class UBizAreaRegistration: AreaRegistration
    {
        public override string AreaName 
        { 
            get { return "UBiz"; } 
        }


        public override void RegisterArea(AreaRegistrationContext context)
        {
            context.MapRoute(
                "UBiz_default",
                "UBiz/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
