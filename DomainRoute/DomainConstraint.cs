/*
 * Route constraint that calls Sele_Config on every match, parses Site_Domain as an absolute URI
 * and matches when its host equals the request host, ignoring case; a Site_Domain that does not
 * parse never matches.
 */
using System;
using System.Web;
using System.Web.Routing;

namespace DomainRoute
{
    /// <summary>
    /// 请求的主机是主站（Auto_Sys_Config.Site_Domain）时成立：主站首页由静态 index.html 提供
    /// </summary>
    public class DomainConstraint : IRouteConstraint
    {
        public bool Match(HttpContextBase httpContext, Route route, string parameterName, RouteValueDictionary values, RouteDirection routeDirection)
        {
            string site = new DoMain.Repository.Rep_Auto_Sys_Config().Sele_Config().Site_Domain;
            Uri main;
            return Uri.TryCreate(site, UriKind.Absolute, out main)
                && string.Equals(main.Host, httpContext.Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }
    }
}
