/*
 * Registers the Passport area route Passport/{controller}/{action}/{id}; when the action segment
 * is missing Index is used, and id may be left out entirely.
 */
using System.Web.Mvc;

namespace SeldaNor.Areas.Passport
{
    public class PassportAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Passport";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "Passport_default",
                "Passport/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
