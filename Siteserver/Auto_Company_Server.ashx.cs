/*
 * Answers two kinds of AJAX request: lookups of companies by area and car, and a JSONP query that
 * reports whether the session has a logged-in user. Every request first passes the shared
 * Rep_Tools checks on cookies, referrer and request data, and a hit sends the client to /404.html
 * before any lookup runs. A fresh Unity container then supplies the repositories, and the "type"
 * parameter picks the branch. The site configuration comes from the application cache entry
 * "config".
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;

using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;

using Unity;
using System.Text.RegularExpressions;

namespace Siteserver
{
    public class Auto_Company_Server : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Matches CSS expression() inside style attributes, the words alert, confirm or prompt, a
        /// leading "+/v8" or "+/v9", tags whose attributes hold numeric character references,
        /// "and"/"or" followed within six characters by a comparison, block comments, script or img
        /// tags, and SQL statements such as UNION…SELECT or DROP TABLE.
        /// </summary>
        private const string StrRegex = @"(<[^>]+?style=[\w]+?:expression\()|\b(alert|confirm|prompt)\b|(^\+/v(8|9))|(<[^>]*?=[^>]*?&#[^>]*?>)|\b(and|or)\b.{1,6}?(=|>|<|\bin\b|\blike\b)|/\*.+?\*/|<\s*script\b|<\s*img\b|\bEXEC\b|UNION.+?SELECT|UPDATE.+?SET|INSERT\s+INTO.+?VALUES|(SELECT|DELETE).+?FROM|(CREATE|ALTER|DROP|TRUNCATE)\s+(TABLE|DATABASE)";

        /// <summary>
        /// Accepts only dot-separated JavaScript identifiers, so "jQuery17_1.cb" matches and
        /// "cb();x" does not; \z also rejects a trailing newline that $ would let through.
        /// </summary>
        private const string CallbackRegex = @"^[A-Za-z_$][A-Za-z0-9_$]*(\.[A-Za-z_$][A-Za-z0-9_$]*)*\z";

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests, which works because the
        /// class holds only constants and no instance fields.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            // Each of the four guards writes a JSON error and then calls Response.Redirect(url),
            // which ends the response, so nothing below runs once a check reports a hit.
            if (context.Request.Cookies != null)
            {
                if (Rep_Tools.CookieData_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }
            }
            if (context.Request.UrlReferrer != null)
            {
                if (Rep_Tools.referer_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }
            }
            if (context.Request.RequestType.ToUpper() == "POST")
            {
                if (Rep_Tools.PostData_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }
            }
            if (context.Request.RequestType.ToUpper() == "GET")
            {
                if (Rep_Tools.PostData_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }
            }
            var helper = new UrlHelper(context.Request.RequestContext);

            // A new container is built on every request, so no repository instance is shared
            // between requests.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info Rep_Auto_Company_Info = container.Resolve<DoMain.Repository.Rep_Auto_Company_Info>();

            container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            Rep_Auto_Sys_Config Rep_System_config = container.Resolve<Rep_Auto_Sys_Config>();

            //读取系统配置
            var cache = HttpRuntime.Cache;
            // This is null when nothing is cached under "config"; only the Sele_UserCenter branch
            // reads it, so that branch needs the entry to exist.
            var cacheConfig = (Auto_Sys_Config)cache["config"];

            // An unknown "type" value matches no branch and leaves the response empty.
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_area_company_4s")
                {
                    // Both area_ID and car_ID must be present, since calling ToString on a missing
                    // parameter throws.
                    var area_ID = context.Request["area_ID"].ToString();
                    var car_ID = context.Request["car_ID"].ToString();
                    context.Response.Write(Rep_Auto_Company_Info.Sele_Auto_Company_Info_4S_ajax(area_ID, 5, car_ID));
                }

                if (context.Request["type"].ToString() == "Sele_area_company_dealer")
                {
                    var area_ID = context.Request["area_ID"].ToString();
                    var car_ID = context.Request["car_ID"].ToString();
                    // This differs from the 4S branch only in the second argument, 6 instead of 5.
                    context.Response.Write(Rep_Auto_Company_Info.Sele_Auto_Company_Info_4S_ajax(area_ID, 6, car_ID));
                }
                if (context.Request["type"].ToString() == "Sele_UserCenter")
                {
                    // The callback name is written straight into the response, so it must match
                    // the identifier pattern and must not match the filter pattern.
                    if (!Regex.IsMatch(context.Request["jsoncallback"].ToString(), CallbackRegex) || Regex.IsMatch(context.Request["jsoncallback"].ToString(), StrRegex))
                    {
                        context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                        context.Response.Redirect("/404.html");
                    }
                    else
                    {
                        if (context.Session["d_user_name"] != null)
                        {
                            string quote2 = context.Request["jsoncallback"].ToString();
                            // Builds the JSONP reply: with callback "cb", domain "x" and user "a"
                            // it writes cb({"html":"x","if_login":"1","username":"a"});
                            // JavaScriptStringEncode keeps quotes in the values from ending the
                            // strings early.
                            context.Response.Write(quote2 + "({\"html\":\"" + HttpUtility.JavaScriptStringEncode(cacheConfig.Site_Domain) + "\",\"if_login\":\"1\",\"username\":\"" + HttpUtility.JavaScriptStringEncode(context.Session["d_user_name"].ToString()) + "\"})");
                        }
                        else
                        {
                            string quote2 = context.Request["jsoncallback"].ToString();
                            // The logged-out reply has the same shape but carries if_login "0" and
                            // no username.
                            context.Response.Write(quote2 + "({\"html\":\"" + HttpUtility.JavaScriptStringEncode(cacheConfig.Site_Domain) + "\",\"if_login\":\"0\"})");
                        }
                    }
                }
            }
        }
    }
}
