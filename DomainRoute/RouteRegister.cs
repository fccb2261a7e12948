/*
 * Builds the MVC route table. Three main-site routes are always added first, so they are tried
 * before any host route, whatever the request host is. Then, only when the if_domain setting is
 * "1", three routes are added for each subdomain in Domains. These host routes match incoming
 * requests only and never produce links.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace DomainRoute
{
    /// <summary>
    /// 注册二级域名（car.、dealer.、vip.……）和主站 /控制器/编号/方法 形式的路由
    /// </summary>
    public class RouteRegister
    {
        // 二级域名 => 控制器
        static readonly string[,] Domains = {
            { "car", "car" }, { "photo", "tupian" }, { "tupian", "tupian" }, { "dealer", "dealer" },
            { "vip", "vip" }, { "shangjia", "shangjia" }, { "ershou", "ershou" }, { "zulin", "zulin" },
            { "zu", "zu" }, { "xueche", "xueche" }, { "tg", "tg" }, { "video", "Video" } };

        /// <summary>
        /// MVC anchors regex constraints to the whole value, so an id must be digit groups joined
        /// by underscores: "5" and "15_1" pass, while "5_" and "a5" fail.
        /// </summary>
        const string Id = @"\d+(_\d+)*";

        public void Register_Start(RouteCollection routes)
        {
            string[] ns = new[] { "SeldaNor.Controllers" };
            // 主站：/photo/list/1_2、/dealer/5、/car/5/company（方法缺省为 Index）
            routes.MapRoute("Domain_photo", "photo/{action}/{id}", new { controller = "tupian", action = "Index", id = UrlParameter.Optional }, ns);
            routes.MapRoute("Domain_id_action", "{controller}/{id}/{action}", new { action = "Index" }, new { id = Id }, ns);
            // 手机版新闻列表：/wap/list/5/1/
            routes.MapRoute("Domain_wap_list", "wap/list/{id}/{page}", new { controller = "wap", action = "list" }, new { id = Id, page = Id }, ns);

            // Any value other than exactly "1", including a missing key, skips every subdomain
            // route.
            if (ConfigurationManager.AppSettings["if_domain"] != "1")
            {
                return;
            }
            // 二级域名：dealer.x.com/5/news/15_1、car.x.com/5_3/Order、ershou.x.com/detail?id=1
            for (int i = 0; i < Domains.GetLength(0); i++)
            {
                string sub = Domains[i, 0];
                object controller = Domains[i, 1];
                routes.Add(new HostRoute(sub, "{id}/{action}/{page}", new { controller, action = "Index" }, new { id = Id }, ns));
                routes.Add(new HostRoute(sub, "{id}/{action}", new { controller, action = "Index" }, new { id = Id }, ns));
                // This route comes after the {id} forms, so car.x.com/5 is taken as id 5 with
                // action Index rather than as action "5"; ershou.x.com/detail fails the id routes
                // and lands here with action detail.
                routes.Add(new HostRoute(sub, "{action}/{id}", new { controller, action = "Index", id = UrlParameter.Optional }, null, ns));
            }
        }

        /// <summary>
        /// 只在主机名第一段是 sub 时匹配；不参与生成链接
        /// </summary>
        class HostRoute : Route
        {
            readonly string sub;

            public HostRoute(string sub, string url, object defaults, object constraints, string[] namespaces)
                : base(url, new RouteValueDictionary(defaults), new RouteValueDictionary(constraints),
                      new RouteValueDictionary { { "Namespaces", namespaces }, { "UseNamespaceFallback", false } }, new MvcRouteHandler())
            {
                this.sub = sub;
            }

            public override RouteData GetRouteData(HttpContextBase httpContext)
            {
                if (!string.Equals(httpContext.Request.Url.Host.Split('.')[0], sub, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                return base.GetRouteData(httpContext);
            }

            public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
            {
                // Returning null makes URL generation skip this route, so Url.Action and similar
                // helpers build links from the main-site routes.
                return null;
            }
        }
    }
}
