/*
 * Maps UErshou/{controller}/{action}/{id} to the UErshou area, where action falls back to Index
 * and id is optional, so UErshou/Home/List works without an id.
 */
using System.Web.Mvc;

namespace SeldaNor.Areas.UErshou
{
    public class UErshouAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "UErshou";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "UErshou_default",
                "UErshou/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
