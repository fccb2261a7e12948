/*
 * Tests of the Manage area's Admin, Info and sms controllers and their service handlers, run as a
 * logged-in admin. The constructor seeds a second role and two users, then writes the admin's
 * session keys, so every test starts with user 1 signed in. Each test seeds rows through
 * Soltato_DB. It then calls a controller action through Get or a handler through Send. It checks
 * view data, the response text, files under WebRoot, or rows read back with a new context. The
 * tests that point Site_Domain at the loopback reserve a free port by starting and stopping a
 * TcpListener.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Mvc;
using Authorization;
using DoMain.DB_Context;
using DoMain.Models;
using Serverces;
using SeldaNor.Areas.Manage.Controllers;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The admin back end (Manage's Admin, Info and sms controllers), as a logged-in admin's requests reach it.</summary>
    public class AdminBackEndTests : StandInDatabase
    {
        public AdminBackEndTests()
        {
            SiteArea();
            using (var db = new Soltato_DB())
            {
                // Only role 2 is added here. The admin's role 1 is not, and the dashboard test
                // reads its name from the database as it stands.
                db.Auto_Roles.Add(new Auto_Role { ID = 2, Name = "Editor", Rank = 1 });
                // User IDs are given explicitly so that Login(1, "admin") and the session's
                // User_ID match this row. The password column holds the same hash that Login puts
                // in the session.
                db.Auto_Users.Add(new Auto_User { User_ID = 1, User_Name = "admin", Pass_Word = "E10ADC3949BA59ABBE56E057F20F883E", Role_ID = 1, Last_Time = DateTime.Now, Last_IP = "127.0.0.1" });
                db.Auto_Users.Add(new Auto_User { User_ID = 2, User_Name = "editor", Pass_Word = "E10ADC3949BA59ABBE56E057F20F883E", Role_ID = 2, Last_Time = DateTime.Now });
                db.SaveChanges();
            }
            // Tests that need another identity call Login again or clear the session, which
            // overrides this default.
            Login(1, "admin");
        }

        /// <summary>The session that /Server/User/Sev_Image.ashx?type=Check_Pass_Word leaves for an admin.</summary>
        void Login(int id, string name)
        {
            // The session is changed without touching the database. The authorization test relies
            // on this to switch to a user that the role handlers created.
            Session["User_ID"] = id;
            Session["f_user_name"] = name;
            Session["f_pass_word"] = "E10ADC3949BA59ABBE56E057F20F883E";
        }

        [Fact]
        public void The_dashboard_counts_this_months_articles_and_shows_the_admin_and_role()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "A4L", News_type = "article", Create_Time = DateTime.Now });
                db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "Old", News_type = "article", Create_Time = DateTime.Now.AddYears(-1) });
                db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "Photos", News_type = "photo", Create_Time = DateTime.Now });
                db.SaveChanges();
            }
            // Of the three rows, only "A4L" is an article created now. "Old" is a year back and
            // "Photos" has the photo type, so the month count and the day count are each 1.
            var view = (ViewResult)Get(new AdminController(), "/Manage/Admin/Main").Main();

            Assert.Equal("admin", view.ViewData["User_Name"]);
            Assert.Equal("超级管理员", view.ViewData["Role_Name"]);
            Assert.Equal(1, view.ViewData["M_News_count"]);
            Assert.Equal(1, view.ViewData["D_News_count"]);
            Assert.Equal(0, view.ViewData["T_News_count"]);
            // The page (Main.cshtml) shows today's count under 今天: its heads above the article row's counts.
            string[] page = File.ReadAllLines(Path.Combine(WebRoot, "Areas/Manage/Views/Admin/Main.cshtml"));
            // Header texts are taken from the single line holding <th>, and cell texts from the
            // article row. Single throws if either line is missing or appears twice.
            var heads = Regex.Matches(page.Single(l => l.Contains("<th>")), "<th>(.*?)</th>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            var counts = Regex.Matches(page.Single(l => l.Contains("<td>文章</td>")), "<td>(.*?)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            // The header's index picks the cell, so the check fails if the view puts another count
            // under that heading. If the heading is gone, IndexOf gives -1 and the indexer throws.
            Assert.Equal("@ViewData[\"D_News_count\"]", counts[heads.IndexOf("今天")]);
            // The all-time count takes both articles whatever their date, while the photo total
            // counts only the "Photos" row.
            Assert.Equal(2, view.ViewData["ALL_News_count"]);
            Assert.Equal(1, view.ViewData["ALL_News_Photo_count"]);
        }

        [Fact]
        public void The_dashboards_week_counts_run_from_this_sundays_midnight_to_the_end_of_saturday()
        {
            // Noon on this week's Saturday: DayOfWeek counts Sunday as 0, so on a Wednesday (3)
            // the date moves 6 - 3 = 3 days ahead. The row seven days earlier falls before this
            // Sunday's midnight.
            DateTime saturday = DateTime.Now.Date.AddDays(6 - (int)DateTime.Now.DayOfWeek).AddHours(12);
            using (var db = new Soltato_DB())
            {
                foreach (string type in new[] { "article", "photo", "video" })
                {
                    db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "This week", News_type = type, Create_Time = saturday });
                    db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "Last week", News_type = type, Create_Time = saturday.AddDays(-7) });
                }
                db.SaveChanges();
            }
            var view = (ViewResult)Get(new AdminController(), "/Manage/Admin/Main").Main();

            // Each week count must be 1, one row per type. Both arrays hold boxed ints, so Equal
            // compares them element by element.
            Assert.Equal(new object[] { 1, 1, 1 }, new[] { view.ViewData["W_News_count"], view.ViewData["W_News_Photo_count"], view.ViewData["W_News_Video_count"] });
        }

        [Fact]
        public void Regenerating_the_used_car_pages_or_the_whole_site_keeps_a_page_whose_fetch_failed()
        {
            // The site's address (Site_Domain) is a port where nothing listens, so every fetch fails.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            // Binding to port 0 lets the system pick a free port. Stopping the listener at once
            // leaves that port closed when the action connects.
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string folder = Path.Combine(WebRoot, "html", "ershou", "20261");
            Directory.CreateDirectory(folder);
            using (var db = new Soltato_DB())
            {
                db.Auto_Sys_Configs.Single().Site_Domain = "http://127.0.0.1:" + port;
                // One company ad and one private ad, so both kinds of regeneration meet the failed
                // fetch.
                foreach (bool company in new[] { true, false })
                {
                    string name = (company ? "company" : "person") + ".html";
                    File.WriteAllText(Path.Combine(folder, name), "<h1>" + name + "</h1>");
                    db.Auto_2cars.Add(new Auto_2car { Title = name, If_Company = company, Html_Path = "/html/ershou/20261/" + name, Create_Date = DateTime.Now,
                        Che_Pai_Date = DateTime.Now, Begin_Time = DateTime.Now, End_Time = DateTime.Now });
                }
                db.SaveChanges();
            }

            var output = new StringWriter();
            // The fourth argument is the writer that the response's text reaches; the assertions
            // read it below.
            Get(new AdminController(), "/Manage/Admin/Tohtml_ershou", "News_Class_ID=&num=2", output).Tohtml_ershou();

            Assert.Contains("生成失败", output.ToString());
            // The pre-written files still hold their markers, so a failed fetch left the existing
            // pages in place.
            Assert.Equal("<h1>company.html</h1>", File.ReadAllText(Path.Combine(folder, "company.html")).Trim());
            Assert.Equal("<h1>person.html</h1>", File.ReadAllText(Path.Combine(folder, "person.html")).Trim());

            string index = Path.Combine(WebRoot, "index.html");
            File.WriteAllText(index, "<h1>home</h1>");
            // The same writer is reused, so its text accumulates across both calls. Only the index
            // file's content is checked after this one.
            Get(new AdminController(), "/Manage/Admin/Html_Update/site_index", "", output).Html_Update("site_index", null);
            Assert.Equal("<h1>home</h1>", File.ReadAllText(index));
        }

        [Fact]
        public void An_admin_without_the_right_to_an_action_is_refused_and_one_without_a_session_sent_to_the_login()
        {
            // A role made on the role page without the site settings right (zdsz, action 44 of the install's rows).
            Assert.Contains("\"y\"", Send(new Sev_Role(), "type=Add", "Name=Writer&Rank=2&quanxian=xinwen"));
            // role=3 expects the new role to be the third row, after the admin's role 1 and the
            // seeded role 2.
            Assert.Contains("\"y\"", Send(new Sev_Role(), "type=Add_Admin", "role=3&Rank=1&User_Name=writer&Pass_Word=123456"));
            // Each call builds a fresh controller and sets the route's controller and action by
            // hand. It runs the attribute's check and returns the written text followed by any
            // redirect URL.
            Func<string> authorize = () =>
            {
                var output = new StringWriter();
                AdminController admin = Get(new AdminController(), "/Manage/Admin/SysConfig", "", output);
                admin.RouteData.Values["controller"] = "Admin";
                admin.RouteData.Values["action"] = "SysConfig";
                var context = new AuthorizationContext(admin.ControllerContext, new ReflectedActionDescriptor(typeof(AdminController).GetMethod("SysConfig"), "SysConfig", new ReflectedControllerDescriptor(typeof(AdminController))));
                new UserAuthorizeAttribute().OnAuthorization(context);
                // Flushing moves anything the attribute wrote into the output writer before it is
                // read.
                admin.Response.Flush();
                return output + (context.Result is RedirectResult redirect ? redirect.Url : "");
            };

            // The seeded admin passes: nothing is written and no redirect is set.
            Assert.Equal("", authorize());
            Login(3, "writer");
            Assert.Equal("无权访问", authorize());
            // With no session at all, the result is a redirect instead of the refusal text.
            Session.Clear();
            Assert.Equal("~/Manage/login", authorize());
        }

        [Fact]
        public void The_home_pages_update_writes_the_sites_own_home_page_to_index_html()
        {
            // The site's own address (Site_Domain): a listener here answers its /home/index.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var site = new HttpListener();
            site.Prefixes.Add("http://127.0.0.1:" + port + "/");
            site.Start();
            string asked = null;
            // Only one BeginGetContext is issued, so only the first request is answered and its
            // path recorded.
            site.BeginGetContext(r =>
            {
                HttpListenerContext c = site.EndGetContext(r);
                asked = c.Request.Url.AbsolutePath;
                byte[] page = Encoding.UTF8.GetBytes("<h1>汽车网 home</h1>");
                c.Response.OutputStream.Write(page, 0, page.Length);
                c.Response.Close();
            }, null);
            using (var db = new Soltato_DB())
            {
                db.Auto_Sys_Configs.Single().Site_Domain = "http://127.0.0.1:" + port;
                db.SaveChanges();
            }
            string index = Path.Combine(WebRoot, "index.html");
            // Deleting the file first means the content read back can only have come from this
            // action.
            File.Delete(index);

            var output = new StringWriter();
            Get(new AdminController(), "/Manage/Admin/Html_Update/home_index", "", output).Html_Update("home_index", null);
            // The listener is stopped after the action returns, and only then are the recorded
            // path and the file checked.
            site.Stop();

            Assert.Equal("/home/index", asked);
            Assert.Equal("<h1>汽车网 home</h1>", File.ReadAllText(index));
            Assert.Contains("BeginTrans('恭喜，首页更新成功", output.ToString());
        }

        [Fact]
        public void The_settings_page_shows_the_sites_settings_with_its_area_selected()
        {
            using (var db = new Soltato_DB())
            {
                Auto_Sys_Config config = db.Auto_Sys_Configs.Single();
                config.Site_Name = "Car Portal";
                config.Email_Server = "127.0.0.1";
                db.SaveChanges();
            }
            var view = (ViewResult)Get(new AdminController(), "/Manage/Admin/SysConfig").SysConfig();

            var model = (Auto_Sys_Config)view.Model;
            Assert.Equal("Car Portal", model.Site_Name);
            Assert.Equal("127.0.0.1", model.Email_Server);
            // Single throws unless exactly one item in each list is selected, so this also checks
            // that the settings page selects a single area and city.
            Assert.Equal("Haishu", ((System.Collections.Generic.List<SelectListItem>)view.ViewData["Area"]).Single(i => i.Selected).Text);
            Assert.Equal("Ningbo", ((System.Collections.Generic.List<SelectListItem>)view.ViewData["City"]).Single(i => i.Selected).Text);
        }

        [Fact]
        public void The_sms_balance_is_the_gateways_and_a_sent_message_counts_it_down()
        {
            // The gateway object is shared with DealerSiteTests. Each accounts line holds an
            // account, its secret and its balance, separated by tabs.
            SmsGatewayStandIn.SmsGateway gateway = DealerSiteTests.gateway;
            File.WriteAllText(gateway.Accounts, "site\tsecret\t5\n");
            Assert.Contains("\"y\"", Send(new Sev_Sys_Config(), "type=Update_SMS", "SMS_uid=site&SMS_pwd=secret&Is_SMS=1&SMS_Type=" + Uri.EscapeDataString("短信通道一")));
            // Removing the "config" cache entry makes the next request read the settings just
            // saved.
            System.Web.HttpRuntime.Cache.Remove("config");

            Assert.Equal("5", ((ViewResult)Get(new smsController(), "/Manage/sms/sms_Balance").sms_Balance()).ViewData["SMS_Count"]);
            // Two numbers receive one message each, so the balance drops from 5 to 3.
            Assert.Contains("\"y\"", Send(new Sev_sms(), "type=Sms_Send", "txttel=13800000001,13800000002&sms_content=hello"));
            Assert.Equal("3", ((ViewResult)Get(new smsController(), "/Manage/sms/sms_Balance").sms_Balance()).ViewData["SMS_Count"]);

            // SMS off: no request to the gateway, nothing on the page's count.
            Assert.Contains("\"y\"", Send(new Sev_Sys_Config(), "type=Update_SMS", "SMS_uid=site&SMS_pwd=secret&Is_SMS=0&SMS_Type=" + Uri.EscapeDataString("短信通道一")));
            // Cache cleared again so that the switched-off setting is the one the balance page
            // sees.
            System.Web.HttpRuntime.Cache.Remove("config");
            Assert.Equal("0条", ((ViewResult)Get(new smsController(), "/Manage/sms/sms_Balance").sms_Balance()).ViewData["SMS_Count"]);
            Session.Remove("User_ID");
            // Without the admin's User_ID in the session, sending is refused even though the rest
            // of the session remains.
            Assert.Contains("发送失败", Send(new Sev_sms(), "type=Sms_Send", "txttel=13800000001&sms_content=hello"));
        }

        [Fact]
        public void A_wanted_ad_posted_and_withdrawn_stays_one_ad_and_its_edit_page_selects_its_area()
        {
            using (var db = new Soltato_DB())
            {
                // Brand 3 hangs under root 1, and 2 is a series under brand 3. Brand 2 is what the
                // ad's brand field and the edit page refer to.
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 3, Brand_Name = "Audi", Pid = 1, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 2, Brand_Name = "A4L", Pid = 3, Create_Time = DateTime.Now });
                db.SaveChanges();
            }
            Assert.Contains("\"y\"", Send(new Sev_Car_2Buy(), "type=Add", "Title=A4L+wanted&Price=20&Person_Name=Li&Tel=13800000001&Memo=m&brand=2&Area_ID=330201&End_Time=30"));
            int id;
            using (var db = new Soltato_DB())
                id = db.Auto_2car_Buys.Single().Buy_ID;

            // The Post response carries the list page, which includes the ad's title.
            Assert.Contains("A4L wanted", Send(new Sev_Car_2Buy(), "type=Post", "Buy_ID=" + id + "&pageindex=1&state=0"));
            using (var db = new Soltato_DB())
                Assert.True(db.Auto_2car_Buys.Single().If_Post);
            Send(new Sev_Car_2Buy(), "type=Cancel_Post", "Buy_ID=" + id + "&pageindex=1&state=0");
            using (var db = new Soltato_DB())
                Assert.False(db.Auto_2car_Buys.Single().If_Post);

            var view = (ViewResult)Get(new InfoController(), "/Manage/Info/Car_2Buy_Edit", "buy_ID=" + id).Car_2Buy_Edit();
            Assert.Equal("A4L wanted", ((Auto_2car_Buy)view.Model).Title);
            Assert.Equal("330201", ((System.Collections.Generic.List<SelectListItem>)view.ViewData["Area_ID"]).Single(i => i.Selected).Value);
            // Brand_ID view data is an HTML option string, not a list, so the check matches the
            // selected option's text.
            Assert.Contains("selected=\"selected\" value=2>A4L", (string)view.ViewData["Brand_ID"]);
        }

        [Fact]
        public void A_wanted_ad_runs_its_chosen_days_from_when_it_is_added_or_edited()
        {
            // End_Time is posted as a number of days, appended to this shared form.
            string ad = "Title=A4L+wanted&Price=20&Person_Name=Li&Tel=13800000001&Memo=m&brand=2&Area_ID=330201&End_Time=";
            Assert.Contains("\"y\"", Send(new Sev_Car_2Buy(), "type=Add", ad + "30"));
            Auto_2car_Buy added;
            using (var db = new Soltato_DB())
                added = db.Auto_2car_Buys.Single();
            // The lower bound one day early leaves room for the time passed between the add and
            // this check.
            Assert.InRange(added.End_Time, DateTime.Now.AddDays(29), DateTime.Now.AddDays(30));

            // After an edit with 7 days, the expiry runs 7 days from the edit, not from the first
            // add.
            Assert.Contains("\"y\"", Send(new Sev_Car_2Buy(), "type=Edit", ad + "7&Buy_ID=" + added.Buy_ID));
            using (var db = new Soltato_DB())
                Assert.InRange(db.Auto_2car_Buys.Single().End_Time, DateTime.Now.AddDays(6), DateTime.Now.AddDays(7));
        }
    }
}
