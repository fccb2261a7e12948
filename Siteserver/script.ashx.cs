/*
 * Answers script requests with one fixed JavaScript call after running the same request filters as
 * the other handlers. The result does not depend on the specidlist value it reads.
 */
namespace Siteserver
{
    using DoMain.Models;
    using DoMain.Repository;
    using System;
    using System.Web;
    using System.Web.SessionState;

    /// <summary>
    /// Does not implement IRequiresSessionState, so context.Session is not available to this
    /// handler.
    /// </summary>
    public class Sev_2car : IHttpHandler
    {
        /// <summary>
        /// With IsReusable true, one instance and this container can serve several requests at
        /// once.
        /// </summary>
        private Unity.IUnityContainer my_container = new Unity.UnityContainer();

        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            // Each filter redirects to /404.html, which ends the response before the script is
            // written.
            if ((context.Request.Cookies != null) && Rep_Tools.CookieData_site())
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            if ((context.Request.UrlReferrer != null) && Rep_Tools.referer_site())
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            if ((context.Request.RequestType.ToUpper() == "POST") && Rep_Tools.PostData_site())
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            if ((context.Request.RequestType.ToUpper() == "GET") && Rep_Tools.PostData_site())
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            // A request without specidlist throws NullReferenceException here; the value itself is
            // not used afterwards.
            context.Request["specidlist"].ToString();
            // The output is the same loadScriptAllSuccess call with a literal JSON-like string for
            // every request that reaches this line.
            context.Response.Write("loadScriptAllSuccess(\"[{name:'奥迪啥的',id:13,url:'asdf.com'}]\")");
        }
    }
}
