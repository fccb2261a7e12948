/*
 * Drives the site's home controller, route table and back-end authorize attributes the way a
 * request would reach them, on a fresh database per test from the StandInDatabase base. Tests seed
 * rows through Soltato_DB and save them before any controller runs, because the controllers read
 * the same database. The static Request helper builds a bare HttpContext with an empty session and
 * binds it to a controller. Root and Get build host-less requests, so the routes registered by
 * SeldaNor.MvcApplication.RegisterRoutes can be matched by host name and path without a web
 * server.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using Authorization;
using DoMain.DB_Context;
using DoMain.Models;
using SeldaNor.Controllers;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The web site's controllers and authorize attributes, as a request reaches them.</summary>
    public class SiteTests : StandInDatabase
    {
        /// <summary>
        /// Builds a real HttpContext for url, gives it a new empty session on every call, unlike
        /// the base class's Request, whose Session lasts across a test's requests, and sets it as
        /// the controller's ControllerContext. The RouteData is empty, so the action sees no route
        /// values.
        /// </summary>
        static ControllerContext Request(string url, Controller controller)
        {
            var context = new HttpContext(new HttpRequest("", url, ""), new HttpResponse(new StringWriter()));
            // The authorize attributes read the session, so one must be attached or
            // HttpContext.Session would be null. The arguments give the session id "test" and a
            // 20-minute timeout, and mark it as new.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // A GenericIdentity with an empty name is not authenticated, and the empty array gives
            // it no roles.
            context.User = new GenericPrincipal(new GenericIdentity(""), new string[0]);
            // The assignment expression yields the new context, so the caller can use it or ignore
            // it.
            return controller.ControllerContext = new ControllerContext(new HttpContextWrapper(context), new RouteData(), controller);
        }

        [Fact]
        public void Home_page_shows_the_news_and_brands_of_the_database()
        {
            // The rows must be saved before Index runs, because the controller reads through its
            // own context and sees only committed rows.
            using (var db = new Soltato_DB())
            {
                // The asserts below use Single, so each list in the model must hold exactly this
                // one row.
                db.Auto_Newss.Add(new Auto_News { Item_Name_Duan = "New A6 arrives", Item_Name_Chang = "New A6 arrives", News_Class_ID = 32, If_Post = true, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_Name = "Audi A4", Brand_Type = 2, Brand_Grade = "3", Create_Time = DateTime.Now });
                db.SaveChanges();
            }
            var home = new homeController();
            Request("http://127.0.0.1/home/index", home);

            // Both casts throw if Index returns another result type or model type, which fails the
            // test.
            var model = (View_Mode_Index)((ViewResult)home.Index()).Model;

            Assert.Equal("New A6 arrives", model.Auto_News_Xin_Che_Zi_Xun.Single().Item_Name_Duan);
            Assert.Equal("Audi A4", model.Auto_Car_Brand_jin_cou.Single().Brand_Name);
        }

        /// <summary>A request for "/" on this host name, as the host hands it on.</summary>
        class Root : SimpleWorkerRequest
        {
            readonly string host;
            /// <summary>
            /// An empty page and query make the request path the application root "/".
            /// </summary>
            public Root(string host) : base("", "", new StringWriter()) { this.host = host; }
            /// <summary>
            /// Host-based routes read the server name, so this override is what decides which host
            /// the request appears to come from.
            /// </summary>
            public override string GetServerName() { return host; }
        }

        [Fact]
        public void Root_gives_a_dealers_bound_domain_the_dealers_page_and_the_sites_own_host_its_index_html()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Logins.Add(new Auto_Login { User_ID = 5, User_Name = "dealer", User_Type = 5, Area_ID = "1", Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                db.Auto_Areas.Add(new Auto_Area { Area_ID = "1", Name = "Haidian" });
                db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = 5, Company_Name = "Star 4S", Erji_Dns = "http://star4s.example", If_Open = true, Theme_ID = 4 });
                // Adds one theme row per theme number up to the company's Theme_ID of 4.
                for (int theme = 1; theme <= 4; theme++)
                    db.Auto_User_Company_Themes.Add(new Auto_User_Company_Theme { Theme_Path = "/theme/" + theme });
                db.SaveChanges();
            }
            // Gives the default-document mapping a file to rewrite the site's own root to.
            File.WriteAllText(Path.Combine(WebRoot, "index.html"), "static home");
            var routes = new RouteCollection();
            SeldaNor.MvcApplication.RegisterRoutes(routes);
            // For one host, this routes the request, then applies the default-document mapping to
            // whatever routing left. The asserts below show that routing leaves the site's root at
            // "/index.html" and the dealer domain's root at "/".
            Func<string, HttpContext> root = host =>
            {
                var context = new HttpContext(new Root(host));
                new UrlRoutingModule { RouteCollection = routes }.PostResolveRequestCache(new HttpContextWrapper(context));
                IisStandIn.DefaultDocument.Map(context);
                return context;
            };
            // The dealer host matches the company's Erji_Dns value without its scheme.
            HttpContext site = root("localhost"), dealer = root("star4s.example");
            var home = new homeController();
            // The controller gets the dealer request's RequestContext, which carries the route
            // data that routing set on it.
            home.ControllerContext = new ControllerContext(dealer.Request.RequestContext, home);

            var result = (ViewResult)home.Index();

            Assert.Equal("/index.html", site.Request.FilePath);
            Assert.Equal("/", dealer.Request.FilePath);
            // The view is chosen by path, and the model is the company row bound to that domain.
            Assert.Equal("~/views/dealer/index.cshtml", result.ViewName);
            Assert.Equal("Star 4S", ((Auto_Company_Info)result.Model).Company_Name);
        }

        /// <summary>
        /// Gives routing only what it reads: the request's Url for host and path, plus the two path
        /// properties below. Any other member falls back to HttpContextBase, whose defaults throw
        /// NotImplementedException.
        /// </summary>
        class Get : HttpContextBase
        {
            readonly HttpRequestBase request;
            public Get(string url) { request = new UrlOnly(new Uri(url)); }
            public override HttpRequestBase Request { get { return request; } }

            class UrlOnly : HttpRequestBase
            {
                readonly Uri url;
                public UrlOnly(Uri url) { this.url = url; }
                public override Uri Url { get { return url; } }
                public override string AppRelativeCurrentExecutionFilePath { get { return "~" + url.AbsolutePath; } }
                public override string PathInfo { get { return ""; } }
            }
        }

        [Fact]
        public void Routes_take_the_main_sites_root_to_its_static_page_and_ids_and_sub_domains_to_their_controllers()
        {
            var routes = new RouteCollection();
            SeldaNor.MvcApplication.RegisterRoutes(routes);
            Func<string, string> route = url =>
            {
                RouteData data = routes.GetRouteData(new Get(url));
                // string.Join writes a missing value as nothing. For example, star4s.example with
                // controller Home, action index and no id or page gives "Home  index ".
                return data.RouteHandler is StopRoutingHandler ? "static" : string.Join(" ", new[] { "controller", "id", "action", "page" }.Select(k => data.Values[k]));
            };

            Assert.Equal("static", route("http://localhost/"));
            Assert.Equal("Home  index ", route("http://star4s.example/"));
            Assert.Equal("dealer 5 Index ", route("http://localhost/dealer/5"));
            Assert.Equal("car 5 company ", route("http://localhost/car/5/company"));
            Assert.Equal("dealer 5 news 15_1", route("http://localhost/dealer/5/news/15_1"));
            Assert.Equal("tupian 1_2 list ", route("http://localhost/photo/list/1_2"));
            // The dealer sub-domain gives the same values as the path form /dealer/5/news/15_1.
            Assert.Equal("dealer 5 news 15_1", route("http://dealer.localhost/5/news/15_1"));
            Assert.Equal("car 5_3 Order ", route("http://car.localhost/5_3/Order"));
            Assert.Equal("ershou  detail ", route("http://ershou.localhost/detail"));
            Assert.Equal("xinwen 3 list ", route("http://localhost/news/list/3"));
        }

        [Fact]
        public void Back_ends_send_a_missing_or_unknown_session_to_their_login_page()
        {
            // Builds an authorization check for errorController.Index at a back-end URL. A null
            // user leaves the session empty; otherwise the user name and a password are put in the
            // session keys the attributes read. The cast to RedirectResult fails the test if the
            // attribute lets the request through or answers in another way.
            Func<AuthorizeAttribute, string, string> redirect = (attribute, user) =>
            {
                var controller = new errorController();
                var context = new AuthorizationContext(Request("http://127.0.0.1/Udealer/Account", controller),
                    new ReflectedActionDescriptor(typeof(errorController).GetMethod("Index"), "Index", new ReflectedControllerDescriptor(typeof(errorController))));
                if (user != null)
                {
                    context.HttpContext.Session["d_user_name"] = user;
                    context.HttpContext.Session["d_pass_word"] = "x";
                }
                attribute.OnAuthorization(context);
                return ((RedirectResult)context.Result).Url;
            };

            Assert.Equal("~/Passport/login", redirect(new DealerAuthorizeAttribute(), null));
            Assert.Equal("~/Passport/login", redirect(new DealerAuthorizeAttribute(), "nobody"));
            Assert.Equal("~/Passport/login", redirect(new ErShouAuthorizeAttribute(), "nobody"));
            // UserAuthorizeAttribute sends to a different login page from the dealer and
            // second-hand attributes.
            Assert.Equal("~/Manage/login", redirect(new UserAuthorizeAttribute(), null));
        }
    }
}
