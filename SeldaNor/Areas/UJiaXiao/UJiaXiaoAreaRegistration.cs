/*
 * Registers the UJiaXiao MVC area, so URLs of the form UJiaXiao/{controller}/{action}/{id} reach
 * its controllers, with action defaulting to Index and id optional.
 */
using System.Web.Mvc;

namespace SeldaNor.Areas.UJiaXiao
{
    public class UJiaXiaoAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "UJiaXiao";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "JiaXiao_default",
                "UJiaXiao/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
