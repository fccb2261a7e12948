/*
 * Registers the Udealer area so that its controllers are reached under the Udealer URL prefix.
 */
using System.Web.Mvc;

namespace SeldaNor.Areas.Udealer
{
    public class UdealerAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Udealer";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {

            // No controller default is given, so a URL must name one; for example, Udealer/Home
            // runs action Index with no id.
            context.MapRoute(
                "Udealer",
                "Udealer/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
