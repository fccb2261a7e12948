/*
 * Drives the site's install, conversion, update and admin handlers against the database that
 * StandInDatabase provides, and checks both their replies and the rows they leave behind. Each
 * install test first fills the session the way the wizard's fourth step would, through Step4. It
 * then sends install_datainfo and reads the result back through Soltato_DB. The install marks
 * itself as finished with install/ok.txt under the web root, so every test that installs deletes
 * that file first and again in a finally block. The conversion test turns the seeded database into
 * the old catalog and rebuilds a fresh one before it invokes the page's button handler by
 * reflection.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using data_services.admin.data_services;
using data_services.install.convert;
using DoMain.DB_Context;
using DoMain.Models;
using SeldaNor.install;
using SeldaNor.Server.Serverce;
using SeldaNor.update;
using SqlServerStandIn;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The installer (install_datainfo with the session that step4 fills), the updater, the area lists and the
    /// admin's SQL handler, on the stand-in's TDS side.</summary>
    public class InstallerTests : StandInDatabase
    {
        /// <summary>
        /// The server, catalog, user and password come from the EFCTP connection string in the test
        /// configuration, and the tests reuse them as the values a person would type into the
        /// wizard.
        /// </summary>
        static readonly SqlConnectionStringBuilder Efctp = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["EFCTP"].ConnectionString);
        /// <summary>
        /// The install writes this marker when it finishes. The first test checks that the file
        /// exists, and with the file in place a second install answers "0".
        /// </summary>
        static readonly string OkFile = Path.Combine(WebRoot, "install", "ok.txt");

        /// <summary>
        /// Fills the session keys that the wizard's step 4 leaves behind. Only the database
        /// password is a parameter, so one test can feed in a wrong one.
        /// </summary>
        void Step4(string password)
        {
            Session["sqltype"] = "SQL2008";
            Session["ifdate"] = "2";
            Session["txt_server"] = Efctp.DataSource;
            Session["txt_sql"] = Efctp.InitialCatalog;
            Session["txt_name"] = Efctp.UserID;
            Session["password"] = password;
            Session["txt_InternetName"] = "Star Cars";
            Session["txt_Url"] = "http://cars.test";
            Session["txt_admin"] = "boss";
            Session["pwd"] = "secret9";
        }

        [Fact]
        public void Install_makes_the_tables_writes_the_site_and_admin_and_ok_txt_then_runs_no_more()
        {
            // Removes any marker that an earlier run left, which would otherwise make the install
            // answer "0" at once.
            File.Delete(OkFile);
            Step4(Efctp.Password);
            try
            {
                // "1" is the handler's success reply. Send gets the handler and an empty query
                // string.
                Assert.Equal("1", Send(new install_datainfo(), ""));
                Assert.True(File.Exists(OkFile));
                using (var db = new Soltato_DB())
                {
                    // Single throws unless exactly one row exists, so these lines also prove that
                    // the install left one config row and one user.
                    Auto_Sys_Config config = db.Auto_Sys_Configs.Single();
                    Assert.Equal("Star Cars", config.Site_Name);
                    Assert.Equal("http://cars.test", config.Site_Domain);
                    Auto_User admin = db.Auto_Users.Single();
                    Assert.Equal("boss", admin.User_Name);
                    // The stored password is compared with Rep_EncryptPassword's MD5 form of
                    // "secret9", so this check fails if the install hashes in another way.
                    Assert.Equal(new Repository.Rep_EncryptPassword().EncryptPassword("secret9", "MD5"), admin.Pass_Word);
                    // The install is expected to write exactly two area rows.
                    Assert.Equal(2, db.Auto_Areas.Count());
                }
                // With ok.txt now present the handler answers "0", and the user count below shows
                // that no second admin was inserted.
                Assert.Equal("0", Send(new install_datainfo(), ""));
                using (var db = new Soltato_DB())
                    Assert.Equal(1, db.Auto_Users.Count());
            }
            finally
            {
                // Deleting the marker in finally means a failing assertion cannot leave it behind
                // for the next test.
                File.Delete(OkFile);
            }
        }

        [Fact]
        public void A_dealer_registered_after_an_install_is_listed_with_its_type()
        {
            File.Delete(OkFile);
            Step4(Efctp.Password);
            try
            {
                Assert.Equal("1", Send(new install_datainfo(), ""));
                using (var db = new Soltato_DB())
                {
                    // The rows are keyed on user 1 with type 5 and theme 4. The company list below
                    // is expected to report this as the 4S type.
                    db.Auto_Logins.Add(new Auto_Login { User_ID = 1, User_Name = "star", User_Type = 5, Area_ID = "330203", Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                    db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = 1, Company_Name = "Star 4S", Theme_ID = 4 });
                    db.Auto_Persons.Add(new Auto_Person { User_ID = 1, Name = "Li" });
                    db.SaveChanges();
                }
                // Asks Sev_User_Company's Sele_First list for page 1 with every filter at a
                // neutral value. The JSON reply must carry the 4S type label for the company just
                // added.
                Assert.Contains("\"company_type\":\"4S店\"", Send(new Serverces.Sev_User_Company(), "type=Sele_First&pageindex=1&username=&leixing=0&state=4&area=0&active=0"));
            }
            finally
            {
                File.Delete(OkFile);
            }
        }

        [Fact]
        public void Install_with_a_wrong_database_password_stops_before_dropping_anything()
        {
            File.Delete(OkFile);
            Step4("wrong");
            // Because the password is wrong, the handler answers with the connection-failed text
            // instead of "1".
            Assert.Equal("数据库连接失败", Send(new install_datainfo(), ""));
            Assert.False(File.Exists(OkFile));
            // The seeded config row still has its original site name, which shows that nothing was
            // dropped or rewritten before the connection check failed.
            using (var db = new Soltato_DB())
                Assert.Equal("汽车网", db.Auto_Sys_Configs.Single().Site_Name);
        }

        [Fact]
        public void Conversion_copies_the_old_news_of_a_mapped_class_with_their_cars_under_the_new_class()
        {
            using (var db = new Soltato_DB())
            {
                // Two news rows are in class 16 under parent 14 and one is in class 2. The car and
                // body rows below expect the first two to get News_ID 1 and 2.
                db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "A4L arrives", News_Class_ID = 16, News_Class_Pid = 14, If_Post = true, Create_Time = DateTime.Now });
                db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "A4L 30k off", News_Class_ID = 16, News_Class_Pid = 14, If_Post = true, Create_Time = DateTime.Now });
                db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "Unmapped", News_Class_ID = 2, News_Class_Pid = 1, If_Post = true, Create_Time = DateTime.Now });
                db.Auto_News_Cars.Add(new Auto_News_Car { News_ID = 1, Car_ID = 3, News_Class_ID = 16, News_Class_Pid = 14, Create_Time = DateTime.Now });
                db.Auto_News_Cars.Add(new Auto_News_Car { News_ID = 2, Car_ID = 3, News_Class_ID = 16, News_Class_Pid = 14, Create_Time = DateTime.Now });
                db.Auto_News_Mains.Add(new Auto_News_Main { News_ID = 1, News_Html = "<p>body</p>" });
                db.SaveChanges();
            }
            // That database becomes the old one (catalog old), and the new one starts again from car2008.sql.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(dir, "stand-in.db"), Path.Combine(dir, "old.db"), true);
            File.Delete(Path.Combine(dir, "stand-in.db"));
            SqliteSchema.Create(Path.Combine(dir, "car2008.sql"), Path.Combine(dir, "stand-in.db"));
            // Both connections use the same server and login; only the catalog names differ.
            Session["orderip"] = Session["newip"] = Efctp.DataSource;
            Session["orderusername"] = Session["newusername"] = Efctp.UserID;
            Session["orderpassword"] = Session["newpassword"] = Efctp.Password;
            Session["ordername"] = "old";
            Session["newname"] = Efctp.InitialCatalog;
            // The assertions below expect this value as the City_ID of every copied news row.
            Session["Area_ID"] = "330203";
            // Read side by side, old class 2 faces the empty first entry of ",2" and old class 16
            // faces 2. The assertions expect only the class 16 news to arrive, filed as class 2
            // under parent 1.
            Session["strold_News_Class_ID"] = "2,16";
            Session["strNews_Class_ID"] = ",2";
            // The button's postback, on the page as the host hands it the request.
            var page = new out_datainfo2();
            // The form carries the button's name and value, just as a browser posting that button
            // would.
            HttpContext context = Request("data_services/install/convert/out_datainfo2.aspx", "", "next=开始转换");
            // SetContext is non-public on Page, so reflection attaches the request context that
            // the host would normally attach before any event runs.
            typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { context });
            // next_Click is called directly with a null sender and empty event args. The redirect
            // it leaves on the response is the only sign of its outcome that the test checks.
            typeof(out_datainfo2).GetMethod("next_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });
            Assert.EndsWith("out_datainfo3.aspx", context.Response.RedirectLocation);
            using (var db = new Soltato_DB())
            {
                // ToList comes before Select so the string building runs in memory, not in the
                // query. Each string is the ID, title, class, parent class and city.
                Assert.Equal(new[] { "1 A4L arrives 2 1 330203", "2 A4L 30k off 2 1 330203" }, db.Auto_Newss.OrderBy(n => n.News_ID).ToList().Select(n => n.News_ID + " " + n.Item_Name_Chang + " " + n.News_Class_ID + " " + n.News_Class_Pid + " " + n.City_ID));
                Assert.Equal(new[] { "1 3 2 1", "2 3 2 1" }, db.Auto_News_Cars.OrderBy(c => c.News_ID).ToList().Select(c => c.News_ID + " " + c.Car_ID + " " + c.News_Class_ID + " " + c.News_Class_Pid));
                Assert.Equal("<p>body</p>", db.Auto_News_Mains.Single(m => m.News_ID == 1).News_Html);
            }
        }

        [Fact]
        public void Update_adds_the_three_new_actions_and_their_rights_for_each_role_once()
        {
            using (var db = new Soltato_DB())
            {
                // A second role forces the update to add rights for roles other than 1.
                db.Auto_Roles.Add(new Auto_Role { ID = 2, Name = "editor" });
                // A database from before the update: the install's rows without the three actions and their rights.
                db.Auto_Controller_Actions.RemoveRange(db.Auto_Controller_Actions.Where(a => a.ID >= 122));
                db.Auto_Controller_Action_Roles.RemoveRange(db.Auto_Controller_Action_Roles.Where(r => r.Controller_Action_ID >= 122));
                db.SaveChanges();
            }
            // The update runs twice, and the exact ID lists below prove that the second run adds
            // no duplicate actions or rights.
            Assert.Equal("1", Send(new update_datainfo(), ""));
            Assert.Equal("1", Send(new update_datainfo(), ""));
            using (var db = new Soltato_DB())
            {
                Assert.Equal(new[] { 122, 123, 124 }, db.Auto_Controller_Actions.Where(a => a.ID >= 122).Select(a => a.ID).OrderBy(id => id).ToArray());
                var rights = db.Auto_Controller_Action_Roles.Where(r => r.Controller_Action_ID >= 122).ToList();
                // Role 1 is expected to get all three actions allowed, and role 2 to get 123 and
                // 124 as denied rows.
                Assert.Equal(new[] { 122, 123, 124 }, rights.Where(r => r.Role_ID == 1 && r.Is_Allowed).Select(r => r.Controller_Action_ID).OrderBy(id => id).ToArray());
                Assert.Equal(new[] { 123, 124 }, rights.Where(r => r.Role_ID == 2 && !r.Is_Allowed).Select(r => r.Controller_Action_ID).OrderBy(id => id).ToArray());
            }
        }

        [Fact]
        public void City_list_gives_the_provinces_cities_with_the_default_selected()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Provinces.Add(new Auto_Province { Province_ID = "320000", Name = "Jiangsu" });
                db.Auto_Citys.Add(new Auto_City { City_ID = "320100", Name = "Nanjing", Province_ID = "320000" });
                db.Auto_Citys.Add(new Auto_City { City_ID = "320200", Name = "Wuxi", Province_ID = "320000" });
                db.Auto_Citys.Add(new Auto_City { City_ID = "310100", Name = "Shanghai", Province_ID = "310000" });
                db.SaveChanges();
            }
            // This is an exact match, including the double space inside each option tag. Only
            // cities under 320000 appear, and only 320200, given as def, carries selected.
            Assert.Equal("<option  value=320100>Nanjing</option><option selected  value=320200>Wuxi</option>", Send(new City(), "PARENTID=320000&def=320200"));
            // A parent with no cities yields an empty string.
            Assert.Equal("", Send(new City(), "PARENTID=440000"));
        }

        [Fact]
        public void Tosql_check_connects_with_the_login_given_for_the_logged_in_admin_only()
        {
            // The password is left for last so each call can append either the correct one or a
            // wrong one.
            string form = "type=check&ip=" + Efctp.DataSource + "&username=" + Efctp.UserID + "&name=" + Efctp.InitialCatalog + "&password=";
            // With no User_ID in the session the handler answers an empty string, even when the
            // login is correct.
            Assert.Equal("", Send(new Tosql(), "", form + Efctp.Password));
            Session["User_ID"] = 1;
            // Once User_ID is set, the reply depends on whether the given password actually
            // connects.
            Assert.Equal("数据库连接成功", Send(new Tosql(), "", form + Efctp.Password));
            Assert.Equal("数据库连接失败", Send(new Tosql(), "", form + "wrong"));
        }
    }
}
