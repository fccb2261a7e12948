/*
 * Registers the UZulin MVC area with ASP.NET and maps its default route under the "UZulin/" URL
 * prefix.
 */
using System.Web.Mvc;

namespace SeldaNor.Areas.UZulin
{
    public class UZulinAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "UZulin";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // A missing action defaults to Index and id may be omitted, but controller has no
            // default.
            context.MapRoute(
                "UZulin_default",
                "UZulin/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
