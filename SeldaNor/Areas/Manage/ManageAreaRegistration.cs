/*
 * Registers the Manage area so that Manage/{controller}/{action}/{id} reaches that area's
 * controllers, with action defaulting to Index and id optional; for example, Manage/Home calls
 * Home.Index.
 */
using System.Web.Mvc;

namespace SeldaNor.Areas.Manage
{
    public class ManageAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Manage";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "Manage_default",
                "Manage/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
