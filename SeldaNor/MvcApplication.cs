/*
 * Sets up the MVC application at startup: a global error filter, the URL route table, and a timer
 * that every 30 minutes fetches the site's own rendered home page and saves it as index.html in
 * the application folder. RegisterRoutes adds routes in priority order, because the first route
 * that matches a URL wins. That is why fixed prefixes such as news, tg, huodong and company come
 * before the generic controller patterns. sethtml reads the site domain from configuration,
 * downloads the page over HTTP and passes the text to WriteFile, which creates the folder if
 * needed and overwrites the file.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using DomainRoute;

namespace SeldaNor
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801

    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            // HandleErrorAttribute applies to every controller action and renders the shared Error
            // view for unhandled exceptions when custom errors are switched on.
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd resources bypass MVC routing and go to their own handlers.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            // An empty URL matches only the application root. When DomainConstraint accepts the
            // request, the root is left to other handlers instead of being routed to a controller.
            routes.IgnoreRoute("", new { domain = new DomainConstraint()});
            //主站新闻
            routes.MapRoute("Default1", "news/list/{id}", new { controller = "xinwen", action = "list", id = UrlParameter.Optional }, new[] { "SeldaNor.Controllers" });
            //成交保障
            routes.MapRoute("Default17", "tg/{action}/{id}", new { controller = "tg", action = "index", id = UrlParameter.Optional }, new[] { "SeldaNor.Controllers" });
            // Each route passes the SeldaNor.Controllers namespace, so a controller name is looked
            // up only there and not in other namespaces or areas.
            routes.MapRoute("Default18", "huodong/{action}/{id}", new { controller = "huodong", action = "index", id = UrlParameter.Optional }, new[] { "SeldaNor.Controllers" });
            routes.MapRoute("Default2", "news/company/{id}", new { controller = "xinwen", action = "company", id = UrlParameter.Optional }, new[] { "SeldaNor.Controllers" });
            routes.MapRoute("Default3", "company/{id}/{action}", new { controller = "company", action = "Index", id = UrlParameter.Optional }, new[] { "SeldaNor.Controllers" });
            // Register_Start receives the collection at this point in the order, so any route it
            // adds is tried after the fixed-prefix routes above and before Default4.
            DomainRoute.RouteRegister domain = new RouteRegister();
            domain.Register_Start(routes);
            // The page segment has no default, so all four segments must be present and id must be
            // digits. For example, /product/12/list/3 gives controller product, id 12, action list
            // and page 3, while /product/abc/list/3 does not match.
            routes.MapRoute("Default4", "{controller}/{id}/{action}/{page}", new { controller = "Home", action = "Index", id = UrlParameter.Optional }
               , new { id = @"\d+" }, new[] { "SeldaNor.Controllers" });

            // This catches URLs of up to three segments not matched earlier. For example,
            // /news/detail/5 maps to controller news, action detail, id 5, and a bare / maps to
            // Home/index.
            routes.MapRoute(
                "Default5", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Home", action = "index", id = "" },
                 new string[] { "SeldaNor.Controllers" }
             );
            routes.MapRoute(
             "Default6", // Route name
             "{controller}/{id}/{action}", // URL with parameters
             new { controller = "Home", action = "Index", id = "" }, // Parameter defaults
             new[] { "SeldaNor.Controllers" }
            );

        }

        protected void Application_Start()
        {
            //开启生成主站首页静态文件的程序，半小时刷新一次
            System.Timers.Timer t = new System.Timers.Timer();
            // The interval is in milliseconds: 1800000 ms is 30 minutes. The first refresh happens
            // 30 minutes after start-up, not immediately.
            t.Interval = 1800000;
            t.Enabled = true;
            // Elapsed runs on a thread-pool thread with no HttpContext, which is why sethtml
            // builds an absolute URL from configuration and writes using
            // AppDomain.CurrentDomain.BaseDirectory.
            t.Elapsed += new System.Timers.ElapsedEventHandler(sethtml);

            // Areas are registered before RegisterRoutes, so area routes are tried ahead of the
            // routes defined here.
            AreaRegistration.RegisterAllAreas();
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }

        private void Session_Start(object sender, EventArgs e)
        {
            // Session.Timeout is in minutes, so 600 keeps an idle session for 10 hours.
            Session.Timeout = 600;//以下是延长Session时间，遇到异步的时候就需要延长Session时间。
        }

       //将主站首页取出，生成静态页
        public void sethtml(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The configuration row supplies Site_Domain. It must be an absolute http URL with no
            // trailing slash, so that appending /home/index yields a valid address and the cast to
            // HttpWebRequest holds.
            DoMain.Repository.Rep_Auto_Sys_Config bll = new DoMain.Repository.Rep_Auto_Sys_Config();
            DoMain.Models.Auto_Sys_Config m = bll.Sele_Config();
            string url = m.Site_Domain + "/home/index";
            string htmls = "";
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            // The timeout is 30000 ms, that is 30 seconds, for getting a response.
            request.Timeout = 30000;
            request.Headers.Set("Pragma", "no-cache");
            // Any exception from the request, the read or the write is caught and discarded. If
            // the download fails, the previous index.html stays in place until the next tick.
            try
            {
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                System.IO.Stream streamReceive = response.GetResponseStream();
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");
                System.IO.StreamReader streamReader = new System.IO.StreamReader(streamReceive, encoding);
                // The body is decoded as UTF-8 whatever charset the response declares, and
                // WriteFile writes it back out as UTF-8.
                htmls = streamReader.ReadToEnd();

                //朝主站首页地址，写入主站首页html文件
                WriteFile(AppDomain.CurrentDomain.BaseDirectory + "/index.html", htmls);
            }
            catch (Exception)
            {
            }
        }
        //将字符串写成HTML文件
        public static bool WriteFile(string file, string fileContent)
        {
            // The method only ever returns true; when writing fails it throws instead.
            bool writeOK = false;
            // FileInfo is used just to get the target's directory so that the directory can be
            // created first.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(file);//创建一个文件实例，用来获取要写入的文件所处的目录路径，
            if (!System.IO.Directory.Exists(fileInfo.DirectoryName)) //判断该路径的文件是否存在
            {
                System.IO.Directory.CreateDirectory(fileInfo.DirectoryName);//如果不存在，则创建 
            }
            //创建文件写入流
            System.IO.FileStream newfoFile = new System.IO.FileStream(file, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            // FileMode.Create truncates an existing file or creates a new one, so each call fully
            // replaces the previous content.
            System.IO.StreamWriter streamWriterWriteFile = new System.IO.StreamWriter(newfoFile, System.Text.Encoding.GetEncoding("utf-8"));
            try
            {
                streamWriterWriteFile.Write(fileContent);
                writeOK = true;
                return writeOK;

            }
            catch (Exception e)
            {
                // The original exception's text is carried in the message of a new plain
                // Exception.
                throw new Exception(e.ToString());
            }
            finally
            {
                // This runs after the return as well as after a throw. The writer is flushed
                // before the stream so buffered characters reach the file, then both are closed.
                streamWriterWriteFile.Flush();
                newfoFile.Flush();
                streamWriterWriteFile.Close();
                newfoFile.Close();
            }
        } 
    }
}
