using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using DoMain.DB_Context;
using DoMain.Models;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DoMain.Tests
{
    /// <summary>Each test starts on a new stand-in database built from install/car2008.sql (EFCTP in App.config), which
    /// Entity Framework and SqlClient (through the stand-in's TDS side) both reach.</summary>
    public abstract class StandInDatabase
    {
        /// <summary>The web root of the requests that tests make (Server.MapPath maps into it, as the host maps into its own).</summary>
        protected static readonly string WebRoot = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webroot");

        static StandInDatabase()
        {
            // Mono's HttpRuntime (its cache holds the site configuration) swaps in the web configuration system,
            // which outside a web host reads machine.config alone: the test's App.config is put back.
            FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object appConfig = system.GetValue(null);
            HttpRuntime.Cache.Remove("config");
            system.SetValue(null, appConfig);
            AppDomain.CurrentDomain.SetData(".appPath", WebRoot + "/");
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // The TDS side, for the code that opens SqlClient connections, at the address and login of EFCTP.
            var efctp = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["EFCTP"].ConnectionString);
            new TdsServer(AppDomain.CurrentDomain.BaseDirectory, int.Parse(efctp.DataSource.Split(',')[1]), efctp.UserID, efctp.Password).Start();
        }

        protected StandInDatabase()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.Delete(Path.Combine(dir, "stand-in.db"));
            SqliteSchema.Create(Path.Combine(dir, "car2008.sql"), Path.Combine(dir, "stand-in.db"));
            HttpRuntime.Cache.Remove("config");
        }
    
        /// <summary>The stored password hash (MD5, upper hex) of "123456".</summary>
        protected const string Md5Of123456 = "E10ADC3949BA59ABBE56E057F20F883E";

        /// <summary>A brand under the install's brand root 1, its maker and its series (ids 4, 2, 3), added to the test's context.</summary>
        protected static void AddAudiA4L(Soltato_DB db)
        {
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 4, Brand_Name = "Audi", Pid = 1, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 2, Brand_Name = "FAW Audi", Pid = 4, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 3, Brand_Name = "A4L", Pid = 2, Create_Time = DateTime.Now });
        }

        /// <summary>The site's area (Auto_Sys_Config.Area_ID) and its city, in the province that car2008.sql gives.</summary>
        protected static void SiteArea()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Citys.Add(new Auto_City { City_ID = "3302", Name = "Ningbo", Province_ID = "330000" });
                db.Auto_Areas.Add(new Auto_Area { Area_ID = "330201", Name = "Haishu", City_ID = "3302", If_Show = true });
                db.Auto_Sys_Configs.Single().Area_ID = "330201";
                db.SaveChanges();
            }
        }

        /// <summary>This test's session, kept across its requests as the host keeps it across a visitor's.</summary>
        protected readonly SessionStateItemCollection Session = new SessionStateItemCollection();

        /// <summary>A request for path?query with these form fields posted, in this test's session, as the host hands it on.</summary>
        protected HttpContext Request(string path, string query = "", string form = "", TextWriter output = null, HttpWorkerRequest worker = null)
        {
            var context = new HttpContext(worker ?? new SimpleWorkerRequest(path.TrimStart('/'), query, output ?? new StringWriter()));
            NameValueCollection posted = context.Request.Form;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(posted, false);
            posted.Add(HttpUtility.ParseQueryString(form));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", Session,
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            context.User = new GenericPrincipal(new GenericIdentity(""), new string[0]);
            HttpContext.Current = context;
            return context;
        }

        /// <summary>Runs the handler on one request (query and form as the pages send them) and gives its answer.</summary>
        protected string Send(IHttpHandler handler, string query, string form = "")
        {
            var output = new StringWriter();
            HttpContext context = Request("Server/x.ashx", query, form, output);
            handler.ProcessRequest(context);
            context.Response.Flush();
            return output.ToString();
        }

        /// <summary>Runs the handler on one file posted as a page's upload form posts it, and gives its answer.</summary>
        protected string Upload(IHttpHandler handler, string query, string fileName, byte[] content)
        {
            var output = new StringWriter();
            HttpContext context = Request("Server/x.ashx", query, "", output, new FilePost(query, output, fileName, content));
            handler.ProcessRequest(context);
            context.Response.Flush();
            return output.ToString();
        }

        class FilePost : SimpleWorkerRequest
        {
            const string Boundary = "upload";
            readonly byte[] body;

            public FilePost(string query, TextWriter output, string fileName, byte[] content) : base("Server/x.ashx", query, output)
            {
                body = System.Text.Encoding.UTF8.GetBytes("--" + Boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n")
                    .Concat(content).Concat(System.Text.Encoding.UTF8.GetBytes("\r\n--" + Boundary + "--\r\n")).ToArray();
            }

            public override string GetHttpVerbName() { return "POST"; }
            public override string GetKnownRequestHeader(int index)
            {
                return index == HeaderContentType ? "multipart/form-data; boundary=" + Boundary : index == HeaderContentLength ? body.Length.ToString() : base.GetKnownRequestHeader(index);
            }
            public override byte[] GetPreloadedEntityBody() { return body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        }

        /// <summary>The controller gets a request for path?query (its response written to output), and the site's routes for its links.</summary>
        protected T Get<T>(T controller, string path, string query = "", TextWriter output = null) where T : Controller
        {
            var routes = new RouteCollection();
            SeldaNor.MvcApplication.RegisterRoutes(routes);
            var wrapper = new HttpContextWrapper(Request(path, query, "", output));
            var request = new RequestContext(wrapper, routes.GetRouteData(wrapper) ?? new RouteData());
            controller.ControllerContext = new ControllerContext(request, controller);
            controller.Url = new UrlHelper(request, routes);
            return controller;
        }
    }
}
