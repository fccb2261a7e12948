/*
 * Adds the UJiaoLian area route UJiaoLian/{controller}/{action}/{id}, with action defaulting to
 * Index and id optional, so a two-segment URL reaches that controller's Index.
 */
using System.Web.Mvc;

namespace SeldaNor.Areas.UJiaoLian
{
    public class UJiaoLianAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "UJiaoLian";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            context.MapRoute(
                "UJiaoLian_default",
                "UJiaoLian/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
