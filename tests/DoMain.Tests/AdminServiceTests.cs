/*
 * Drives the admin handlers of Serverces and the Manage area's AdminController through Send and
 * Get, then checks what they leave behind: database rows, static pages under WebRoot, backup
 * folders and stored pictures. Each test builds the rows it needs, and its asserts read the
 * handler's answer as JSON text, a bare status word or fields split on -||-. The two collection
 * tests serve article pages and pictures from a local HttpListener on a free loopback port. Some
 * tests read field names and queries out of the admin views, so their posts carry the same names
 * the pages send.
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
using System.Web.Routing;
using DoMain.DB_Context;
using DoMain.Models;
using DoMain.Repository;
using Serverces;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>Serverces' admin services (/Server/Serverce/*.ashx), as the admin back end's requests reach them.</summary>
    public class AdminServiceTests : StandInDatabase
    {
        /// <summary>
        /// The settings form as one url-encoded body. Site_Domain starts as a scheme-and-port
        /// address, which the second refusal test swaps for a bare www name; the tests append
        /// If_Domain.
        /// </summary>
        const string Settings = "Email=a@example.com&Email_Name=Site&Email_Password=pw&Email_Port=25&Email_Server=127.0.0.1&Pic_Size=2048&Shui_Yin_Text=Mark" +
            "&Site_Address=a&Site_Bbs_Url=&Site_Copy_Right=c&Site_Description=d&Site_Domain=http://127.0.0.1:8080&Site_Key_Words=k&Site_Name=Car+Portal" +
            "&Site_Phone=1&Site_QQ=1&Site_Stat=&Site_Tel=2&Site_Title=t&Map_x=1&Map_y=2&Tou_Min_Du=80&Site_Bbs_tu_JS=&Site_Bbs_JS=&Area=330201&Site_400=" +
            "&uid_400=&pwd_400=&Site_Violate_Url=&Top7_2car=1&Top15_2car=2&Check_2car=3&Site_ershou_QQ=&Site_ershou_Tel=&QQ_qun=&QQ_cyh=" +
            "&Person_2car_Check=0&Shui_Yin_Type_Wen=0&Is_Shui_Yin=0&Is_400=1&Auto_photo_Check=1&WEBID_800=";
        /// <summary>
        /// The news list's page and filters (page 1, article type, state 0, the rest empty),
        /// appended to the post, delete and batch-delete calls.
        /// </summary>
        const string NewsList = "pageindex=1&news_type=article&News_Class_ID=&begin_time=&end_time=&itemname=&state=0";

        public AdminServiceTests()
        {
            // xUnit builds a new instance for every fact, so this runs before each test.
            SiteArea();
        }

        [Fact]
        public void An_sms_settings_update_is_read_back_a_failed_test_mail_is_told_and_sub_domains_need_a_www_address()
        {
            // The SMS type is non-ASCII text, so it is escaped to fit the url-encoded body.
            Assert.Contains("\"y\"", Send(new Sev_Sys_Config(), "type=Update_SMS", "SMS_uid=site&SMS_pwd=secret&Is_SMS=1&SMS_Type=" + Uri.EscapeDataString("短信通道二")));
            // Without this removal, Sele_Config could hand back the config cached before the
            // update instead of the row just written.
            System.Web.HttpRuntime.Cache.Remove("config");
            Auto_Sys_Config config = new Rep_Auto_Sys_Config().Sele_Config();
            Assert.True(config.Is_SMS);
            Assert.Equal("site", config.SMS_uid);
            Assert.Equal("短信通道二", config.SMS_Type);
            // No mail server answers on this machine: the test mail's failure is told.
            Assert.Contains("发送失败", Send(new Sev_Sys_Config(), "type=emaitest", "username=a@example.com&password=pw&service=127.0.0.1&recuser=b@example.com&sub=Hi&str=Test"));


            // The whole settings form (type=Update) then opens the site's Web.config, which a test has not: only its refusals here.
            Assert.Equal("{\"info\":\"无法启用二级域名\",\"status\":\"n\"}", Send(new Sev_Sys_Config(), "type=Update", Settings + "&If_Domain=0"));
            // The only difference from the previous call is a Site_Domain without a scheme, and it
            // gets a different refusal.
            Assert.Equal("{\"info\":\"域名不规范\",\"status\":\"n\"}", Send(new Sev_Sys_Config(), "type=Update", Settings.Replace("http://127.0.0.1:8080", "www.a.cn") + "&If_Domain=0"));
        }

        [Fact]
        public void Switching_sub_domains_gives_the_route_table_of_a_start()
        {
            // RouteTable.Routes is process-wide. Clearing it first keeps routes left by other
            // tests out of the baseline, and the clear at the end leaves it empty for them.
            RouteTable.Routes.Clear();
            // Area routes are registered first and RegisterRoutes second, so start describes the
            // table that sequence builds.
            foreach (Type t in typeof(SeldaNor.MvcApplication).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(AreaRegistration))))
            {
                var area = (AreaRegistration)Activator.CreateInstance(t);
                area.RegisterArea(new AreaRegistrationContext(area.AreaName, RouteTable.Routes));
            }
            SeldaNor.MvcApplication.RegisterRoutes(RouteTable.Routes);
            string start = Describe(RouteTable.Routes);

            // Sev_Sys_Config.RegisterRoutes rebuilds the same global table, and its result must
            // describe identically, route for route and in the same order.
            new Sev_Sys_Config().RegisterRoutes(RouteTable.Routes);
            Assert.Equal(start, Describe(RouteTable.Routes));
            RouteTable.Routes.Clear();
        }

        /// <summary>
        /// Flattens a route table to one line per entry, so two tables compare as plain strings in
        /// order. A Route gives its type name, Url, defaults and constraints, each pair joined as
        /// KeyValuePair text. For example, defaults {controller=Home} become "[controller, Home]".
        /// Any other RouteBase gives only its type name. A null Defaults or Constraints joins to an
        /// empty string, the same as an empty dictionary.
        /// </summary>
        static string Describe(RouteCollection routes)
        {
            return string.Join("\n", routes.Select(r => r is Route route
                ? route.GetType().Name + " " + route.Url + " " + string.Join(",", route.Defaults ?? new RouteValueDictionary()) + " " + string.Join(",", route.Constraints ?? new RouteValueDictionary())
                : r.GetType().Name));
        }

        [Fact]
        public void A_news_item_is_added_with_its_static_page_edited_regenerated_posted_and_deleted()
        {
            Assert.Contains("\"y\"", Send(new Sev_Auto_News_Class(), "type=Add", "META_Description=d&META_Keywords=k&News_Class_Name=News&News_Class_Short_Name=n&Template_Type=list&Pid=0&Title=t&Rank=1"));
            // Pid=1 makes this a child of the class added above. Its name holds double quotes, to
            // show they survive into the JSON that Sele_First returns.
            Assert.Contains("\"y\"", Send(new Sev_Auto_News_Class(), "type=Add", "META_Description=d&META_Keywords=k&News_Class_Name=" + Uri.EscapeDataString("\"New\" cars") + "&News_Class_Short_Name=l&Template_Type=list&Pid=1&Title=t&Rank=1"));
            // JArray.Parse throws if the quotes broke the JSON. Child classes are listed with the
            // └ prefix before their name.
            Assert.Contains(Newtonsoft.Json.Linq.JArray.Parse(Send(new Sev_Auto_News_Class(), "type=Sele_First")), c => (string)c["News_Class_Name"] == "└ \"New\" cars");
            // News_Class_ID=2 is the child class, the second row added above.
            const string item = "Item_Name_Duan=A4L&Link_Url=&Item_Color=&Area=330201&Memo_Sum=&News_Class_ID=2&Zhuan_Ti_ID=&Pic_Path=&News_Key=A4L" +
                "&Create_Time=&Views=5&If_Good=0&brand_ID=&company_ID=&position_ID=&if_link=0";

            // The body holds two pages joined by the editor's page-break tag, so the handler
            // writes a second static page for the item.
            Assert.Equal("{\"info\":\"添加成功\",\"status\":\"y\"}", Send(new Sev_News(), "type=Add",
                item + "&Item_Name_Chang=A4L+launched&author=Li&source=Site&If_Post=0&editorValue=" + Uri.EscapeDataString("<p>First page</p>_baidu_page_break_tag_<p>Second page</p>")));
            Auto_News news = Entity();
            Assert.False(news.If_Post);
            // The summary is the tag-free text of both pages, with the page-break marker between
            // them. Removing the marker and its leading space leaves the two texts joined by one
            // space.
            Assert.Equal("First page Second page", news.Memo_Sum.Replace(" _baidu_page_break_tag_", ""));
            // Page two sits beside the first page: for a Link ending in name.html, it is
            // name_2.html under WebRoot.
            string page = Path.Combine(WebRoot, news.Link.TrimStart('/').Replace(".html", "_2.html"));
            Assert.Contains("<h1>A4L launched</h1>", File.ReadAllText(page));
            Assert.Contains("<p>Second page</p>", File.ReadAllText(page));

            // The edit form names these fields Author_Name and Source_Item, where the add form
            // uses author and source. A one-page body is written back into the item's first page.
            Assert.Contains("\"y\"", Send(new Sev_News(), "type=article_Edit",
                item + "&News_ID=1&Item_Name_Chang=A4L+on+sale&Author_Name=Zhao&Source_Item=Site&If_Post=0&editorValue=" + Uri.EscapeDataString("<p>Edited, see wz.gov.cn</p>")));
            Assert.Equal("Zhao", Entity().Author_Name);
            // A single-page body is written into the page wrapped in a div.
            Assert.Contains("<div><p>Edited, see wz.gov.cn</p></div>", File.ReadAllText(Path.Combine(WebRoot, news.Link.TrimStart('/'))));
            // The admin's regeneration of the articles, given no start number, starts at the first.
            File.Delete(Path.Combine(WebRoot, news.Link.TrimStart('/')));
            // The action's return value is ignored. Only the page file it writes again is checked.
            Get(new SeldaNor.Areas.Manage.Controllers.AdminController(), "/Manage/Admin/Tohtml_xinwen", "News_Class_ID=&num=1", new StringWriter()).Tohtml_xinwen();
            Assert.Contains("<div><p>Edited, see wz.gov.cn</p></div>", File.ReadAllText(Path.Combine(WebRoot, news.Link.TrimStart('/'))));

            // Str_ID picks the items to post; here it is item 1.
            Send(new Sev_News(), "type=Post", "Str_ID=1&" + NewsList);
            Assert.True(Entity().If_Post);

            // Deleting the item must also remove its Auto_News_Main body row, as the two empty
            // tables below check.
            Send(new Sev_News(), "type=News_article_Dele", "News_ID=1&" + NewsList);
            using (var db = new Soltato_DB())
            {
                Assert.Empty(db.Auto_Newss);
                Assert.Empty(db.Auto_News_Mains);
            }
        }

        [Fact]
        public void A_batch_delete_removes_every_car_position_and_company_link_of_a_news_item()
        {
            Assert.Contains("\"y\"", Send(new Sev_Auto_News_Class(), "type=Add", "META_Description=d&META_Keywords=k&News_Class_Name=News&News_Class_Short_Name=n&Template_Type=list&Pid=0&Title=t&Rank=1"));
            // Each link list holds two IDs (brands 3,4, companies 5,6, positions 1,2), so every
            // link table gets two rows.
            Assert.Contains("\"y\"", Send(new Sev_News(), "type=Add", "Item_Name_Duan=A4L&Link_Url=&Item_Color=&Area=330201&Memo_Sum=&News_Class_ID=1&Zhuan_Ti_ID=&Pic_Path=&News_Key=A4L" +
                "&Create_Time=&Views=5&If_Good=0&brand_ID=3,4&company_ID=5,6&position_ID=1,2&if_link=0&Item_Name_Chang=A4L+launched&author=Li&source=Site&If_Post=1&editorValue=Body"));
            // Counts the car, position and company link rows, in that order, with a fresh context
            // on each call. After the add the result is "2 2 2".
            Func<string> links = () =>
            {
                using (var db = new Soltato_DB())
                {
                    return db.Auto_News_Cars.Count() + " " + db.Auto_News_Postions.Count() + " " + db.Auto_News_Companys.Count();
                }
            };
            Assert.Equal("2 2 2", links());

            // The ID list ends with a comma ("1,"). The batch delete must still find item 1 and
            // clear all six link rows.
            Send(new Sev_News(), "type=Dele_All", "Str_ID=1,&" + NewsList);
            Assert.Equal("0 0 0", links());
        }

        /// <summary>
        /// Reads the single news row through a new context, so values come from the database rather
        /// than from an entity some earlier context tracked. Single fails the test if there are no
        /// rows or more than one.
        /// </summary>
        static Auto_News Entity()
        {
            using (var db = new Soltato_DB())
            {
                return db.Auto_Newss.Single();
            }
        }

        [Fact]
        public void A_role_and_an_admin_are_added_and_a_role_in_use_or_a_name_that_exists_is_refused()
        {
            Assert.Contains("\"y\"", Send(new Sev_Role(), "type=Add", "Name=Editor&Rank=2&quanxian=pingpai"));
            // role=2 is the role added just above, whose ID is 2, as the Role_ID check below
            // confirms.
            Assert.Contains("\"y\"", Send(new Sev_Role(), "type=Add_Admin", "role=2&Rank=1&User_Name=editor&Pass_Word=123456"));
            using (var db = new Soltato_DB())
            {
                Auto_User admin = db.Auto_Users.Single();
                Assert.Equal(2, admin.Role_ID);
                // The stored password is this fixed 32-character value, not the posted text.
                Assert.Equal("E10ADC3949BA59ABBE56E057F20F883E", admin.Pass_Word);
                // Adding a role with quanxian also writes controller-action rows for that role.
                Assert.True(db.Auto_Controller_Action_Roles.Any(r => r.Role_ID == 2));
            }

            // A post with name and param and no type is a uniqueness check. An existing role name
            // returns this refusal text instead of y.
            Assert.Equal("该角色名称已经存在！！", Send(new Sev_Role(), "name=Name&param=Editor"));
            // The admin add page (Sys_Admin_Add) asks the handler whether the name is in use before it adds.
            string ask = Regex.Match(File.ReadAllText(Path.Combine(WebRoot, "Areas/Manage/Views/Admin/Sys_Admin_Add.cshtml")), "\"/Server/Serverce/Sev_Role.ashx\"\\);.*\"(name=User_Name&param=)\"", RegexOptions.Singleline).Groups[1].Value;
            Assert.Equal("该用户名已经存在！！", Send(new Sev_Role(), ask + "editor"));
            // A free user name gets back the bare y.
            Assert.Equal("y", Send(new Sev_Role(), ask + "other"));
            // Role 2 is refused deletion while the admin added above still has it.
            Assert.Contains("\"n\"", Send(new Sev_Role(), "type=Dele&ID=2"));
        }

        [Fact]
        public void A_registered_dealer_is_approved()
        {
            using (var db = new Soltato_DB())
            {
                // Five Auto_Class rows, the last being 5, which is the login's User_Type below.
                for (int i = 1; i <= 5; i++)
                {
                    db.Auto_Classs.Add(new Auto_Class { Item_Name = "type " + i });
                }
                // The login sets no If_Check, so the dealer starts out waiting for approval.
                db.Auto_Logins.Add(new Auto_Login { User_ID = 1, User_Name = "star", User_Type = 5, Area_ID = "330201", Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = 1, Company_Name = "Star 4S" });
                db.Auto_Persons.Add(new Auto_Person { User_ID = 1, Name = "Li" });
                db.SaveChanges();
            }
            // The waiting list's query. After Check the dealer no longer matches it, so the page
            // count becomes 0.
            const string waiting = "type=Sele_First&pageindex=1&username=&leixing=0&state=4&area=0&active=0";
            Assert.Contains("\"Company_Name\":\"Star 4S\"", Send(new Sev_User_Company(), waiting));
            Assert.Equal("该用户名已经存在！！", Send(new Sev_User_Company(), "name=User_Name&param=star"));

            Assert.Contains("\"y\"", Send(new Sev_User_Company(), "type=Check", "User_ID=1"));
            Assert.Equal("[{\"pagecount\":\"0\"}]", Send(new Sev_User_Company(), waiting));
        }

        [Fact]
        public void A_backup_is_written_found_and_restored()
        {
            // The backup folder is removed first, so the Single below sees only the folder this
            // call creates.
            string backups = Path.Combine(WebRoot, "data", "Backup");
            if (Directory.Exists(backups))
            {
                Directory.Delete(backups, true);
            }
            Send(new Sev_Sys_Config(), "type=data_backup_pt");
            string name = Path.GetFileName(Directory.GetDirectories(backups).Single());
            Assert.True(File.Exists(Path.Combine(backups, name, "sql_data.bak")));
            // The search lists the one backup folder by name, on one page with a count of one.
            Assert.Equal("[{\"filesname\":\"" + name + "\",\"pagecount\":\"1\",\"count\":\"1\"}]", Send(new Sev_Sys_Config(), "type=data_backup_search&pageindex=1"));

            using (var db = new Soltato_DB())
            {
                // Changing Site_Name after the backup lets the restore be seen undoing it.
                db.Auto_Sys_Configs.Single().Site_Name = "changed";
                db.SaveChanges();
            }
            Assert.Equal("数据库恢复完成", Send(new Sev_Sys_Config(), "type=data_backup_back&filename=" + name));
            using (var db = new Soltato_DB())
            {
                Assert.NotEqual("changed", db.Auto_Sys_Configs.Single().Site_Name);
            }
            // A folder name that does not exist gets the failure text.
            Assert.Equal("数据库恢复失败", Send(new Sev_Sys_Config(), "type=data_backup_back&filename=none"));

            // The ID list holds an extra leading on before the folder name, and the delete still
            // removes the folder.
            Send(new Sev_Sys_Config(), "type=data_backup_delete&str_ID=on," + name);
            Assert.Empty(Directory.GetDirectories(backups));
        }

        [Fact]
        public void A_news_page_is_collected_with_its_pictures_stored_and_watermarked()
        {
            using (var db = new Soltato_DB())
            {
                Auto_Sys_Config config = db.Auto_Sys_Configs.Single();
                // A text watermark is switched on, so a stored picture also gets a marked copy.
                config.Is_Shui_Yin = true;
                config.Shui_Yin_Type_Wen = true;
                config.Shui_Yin_Text = "Mark";
                db.SaveChanges();
            }
            // Port 0 lets the operating system pick a free port. The listener is stopped at once
            // so HttpListener can bind to that port.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string site = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            // The saved page points at a fixed local address. Decoding it as GB2312, replacing
            // that address with site and encoding it back keeps the page's encoding while its
            // picture links reach this listener.
            byte[] article = gb2312.GetBytes(gb2312.GetString(File.ReadAllBytes("autohome-article.html")).Replace("http://127.0.0.1:18111/", site));
            var picture = new MemoryStream();
            // A blank 120 by 80 JPEG is served for every .jpg path.
            new System.Drawing.Bitmap(120, 80).Save(picture, System.Drawing.Imaging.ImageFormat.Jpeg);

            var listener = new HttpListener();
            listener.Prefixes.Add(site);
            listener.Start();
            // A background thread answers each request: paths ending in .jpg get the JPEG, and all
            // others get the article. GetContext throws HttpListenerException once Stop is called,
            // which ends the loop.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = listener.GetContext(); } catch (HttpListenerException) { return; }
                    byte[] body = c.Request.Url.AbsolutePath.EndsWith(".jpg") ? picture.ToArray() : article;
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
            // The finally block stops the listener even when an assert fails, which also ends the
            // serving thread.
            try
            {
                // The article form's collection fields (News_Add), posted as its script posts them.
                Match form = Regex.Match(File.ReadAllText(Path.Combine(WebRoot, "Areas/Manage/Views/News/News_Add.cshtml")),
                    "action=\"/Server/Serverce/Sev_News.ashx\">\\s*<p>\\S+ <select name=\"(\\w+)\"><option>(汽车之家)</option>.*?<input name=\"(\\w+)\" />");
                // The posted query is empty, so the handler acts on the form alone. Its answer is
                // fields joined by -||-: index 0 is the body, 1 the title, 2 the author and 4 the
                // source.
                string[] fields = Send(new Sev_News(), "", form.Groups[1] + "=" + Uri.EscapeDataString(form.Groups[2].Value) + "&" + form.Groups[3] + "=" + Uri.EscapeDataString(site + "article.html"))
                    .Split(new[] { "-||-" }, StringSplitOptions.None);
                Assert.Equal("全新奥迪A4L正式上市", fields[1]);
                Assert.Equal("李明", fields[2]);
                Assert.Equal("汽车之家", fields[4]);
                // The picture's src in the body is rewritten to a stored path under
                // /uploadfile/News/.
                Assert.StartsWith("<p>全新奥迪A4L今日上市，售价30.5万元起。</p><p><img src=\"/uploadfile/News/", fields[0]);

                string stored = System.Text.RegularExpressions.Regex.Match(fields[0], "src=\"(/uploadfile/[^\"]+)\"").Groups[1].Value;
                string marked = Path.Combine(WebRoot, stored.TrimStart('/'));
                // The original is stored under the marked name minus its first character. For a
                // marked file 0autoX.jpg, the original is autoX.jpg in the same folder.
                string original = Path.Combine(Path.GetDirectoryName(marked), Path.GetFileName(marked).Substring(1));
                Assert.StartsWith("0auto", Path.GetFileName(marked));
                // The original keeps the served bytes exactly, while the marked copy differs
                // because the watermark was drawn on it.
                Assert.Equal(picture.ToArray(), File.ReadAllBytes(original));
                Assert.NotEqual(File.ReadAllBytes(original), File.ReadAllBytes(marked));
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void An_xcar_article_is_collected_with_each_pages_own_pictures_and_without_its_missing_one()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string site = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            // Builds an article page: the body inside the newsbody div, followed by the content
            // and keyword comments and the article_keys div.
            Func<string, string> page = body => "<html><body><div class=\"artical_player_wrap\" id=\"newsbody\">" + body
                + "</div>            <!-- content -->            <!-- 关键词 -->            <div class=\"article_keys\"></div></body></html>";
            // two.html is an index page whose hidden dd links to p1.html and p2.html, and each of
            // those pages holds one absolute picture. one.html holds relative pictures, and the
            // server has no gone.jpg.
            var pages = new System.Collections.Generic.Dictionary<string, string>
            {
                { "/a/two.html", "<html><body><dl><dd style=\"display: none;\"><a href=\"p1.html\">1</a><a href=\"p2.html\">2</a></dd>                </dl></body></html>" },
                { "/a/p1.html", page("<p>one</p><img src=\"" + site + "1.jpg\" />") },
                { "/a/p2.html", page("<p>two</p><img src=\"" + site + "2.jpg\" />") },
                { "/a/one.html", page("<p>only</p><img src=\"gone.jpg\" /><img src=\"1.jpg\" />") }
            };
            var listener = new HttpListener();
            listener.Prefixes.Add(site);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    try { c = listener.GetContext(); } catch (HttpListenerException) { return; }
                    string path = c.Request.Url.AbsolutePath;
                    // A path ending in 1.jpg gets the single byte 1 and one ending in 2.jpg gets
                    // byte 2. Relative /a/1.jpg therefore also gets byte 1, while /a/gone.jpg and
                    // any other unknown path get no body.
                    byte[] body = path.EndsWith("1.jpg") ? new byte[] { 1 } : path.EndsWith("2.jpg") ? new byte[] { 2 } : pages.ContainsKey(path) ? Encoding.GetEncoding("GB2312").GetBytes(pages[path]) : null;
                    // A null body becomes a 404, so the collector meets the missing picture as a
                    // failed download.
                    c.Response.StatusCode = body == null ? 404 : 200;
                    if (body != null) c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
            try
            {
                // The source select's option text plus an empty URL field, to which each test
                // appends its page address.
                string xcar = "drpurl=" + Uri.EscapeDataString("爱卡汽车网") + "&txturl=";
                // Two pages: each page's picture is stored under its own name.
                string[] stored = Regex.Matches(Send(new Sev_News(), "", xcar + Uri.EscapeDataString(site + "a/two.html")), "src=\"(/uploadfile/[^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                // One stored picture per page, in page order.
                Assert.Equal(2, stored.Length);
                Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(Path.Combine(WebRoot, stored[0].TrimStart('/'))));
                // The two stored files hold different bytes, so the second page did not reuse the
                // first page's file.
                Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(Path.Combine(WebRoot, stored[1].TrimStart('/'))));

                // One page, its pictures given relative to it, one of them missing: the article still comes back.
                string only = Send(new Sev_News(), "", xcar + Uri.EscapeDataString(site + "a/one.html")).Split(new[] { "-||-" }, StringSplitOptions.None)[0];
                // The missing gone.jpg keeps its src unchanged. The relative 1.jpg resolves
                // against a/one.html and is stored under /uploadfile/News/.
                Assert.Contains("<p>only</p><img src=\"gone.jpg\" /><img src=\"/uploadfile/News/", only);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
