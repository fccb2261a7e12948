/*
 * Each test seeds rows through Soltato_DB into the database that the base constructor has just
 * rebuilt. It then points a site controller or handler at one request with Get or Send and checks
 * the view data, the view model or the response text. The instance constructor adds the site's
 * city and area first, so every test starts from that configured area. News and Brands seed the
 * fixtures that several tests share. A few tests read the database again after a request to see
 * what the handler wrote, and Get and Send within one test share its session.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using DoMain.DB_Context;
using DoMain.Models;
using SeldaNor.Controllers;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The public pages (news, site pages, company search, tools, group buying, topics).</summary>
    public class PublicPageTests : StandInDatabase
    {
        /// <summary>
        /// This runs after the base constructor has recreated the database file, so the area rows
        /// land in the new database that this test alone uses.
        /// </summary>
        public PublicPageTests()
        {
            SiteArea();
        }

        /// <summary>A news class under a parent class, and news in it; gives the class's id.</summary>
        static int News(params Auto_News[] news)
        {
            // The parent is saved before the child is built so that its generated News_Class_ID
            // exists when the child takes it as Pid. The child is saved before the loop for the
            // same reason, since each article copies both ids.
            using (var db = new Soltato_DB())
            {
                var parent = db.Auto_News_Classs.Add(new Auto_News_Class { News_Class_Name = "News" });
                db.SaveChanges();
                var child = db.Auto_News_Classs.Add(new Auto_News_Class { News_Class_Name = "Industry", Pid = parent.News_Class_ID });
                db.SaveChanges();
                foreach (Auto_News n in news)
                {
                    // The passed articles are changed in place: each goes into the child class,
                    // with the parent kept as News_Class_Pid, before all of them are added in one
                    // call.
                    n.News_Class_ID = child.News_Class_ID;
                    n.News_Class_Pid = parent.News_Class_ID;
                }
                db.Auto_Newss.AddRange(news);
                db.SaveChanges();
                // The class listing test builds its page id from this value, as "1_" + id + "_" +
                // page.
                return child.News_Class_ID;
            }
        }

        [Fact]
        public void A_news_article_shows_with_its_body_and_its_cars_prices_and_related_news()
        {
            News(new Auto_News { Item_Name_Chang = "A4L price cut", If_Post = true, Create_Time = new DateTime(2026, 3, 2), Author_Name = "Li" },
                new Auto_News { Item_Name_Chang = "A4L road test", If_Post = true, Create_Time = new DateTime(2026, 3, 1) });
            using (var db = new Soltato_DB())
            {
                db.Auto_News_Mains.Add(new Auto_News_Main { News_ID = 1, News_Html = "<p>body</p>" });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 2, Brand_Name = "FAW Audi", Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 3, Brand_Name = "A4L", Pid = 2, Create_Time = DateTime.Now });
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 10, Brand_ID = 3, 厂商指导价 = 18.9, Create_Time = DateTime.Now });
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 11, Brand_ID = 3, 厂商指导价 = 10.5, Create_Time = DateTime.Now });
                // Both articles link to Car_ID 3, which is the series' Brand_ID and not a model's
                // Car_ID. The page is expected to gather prices from the Auto_Can_Shu rows with
                // Brand_ID 3 and to find the other article through the same link.
                db.Auto_News_Cars.Add(new Auto_News_Car { News_ID = 1, Car_ID = 3 });
                db.Auto_News_Cars.Add(new Auto_News_Car { News_ID = 2, Car_ID = 3 });
                db.SaveChanges();
            }
            // Shownews takes no argument, so the article id reaches it only through the query
            // string. The News_ID values 1 and 2 above assume that the two articles got those ids
            // in argument order.
            var xinwen = Get(new xinwenController(), "/xinwen/Shownews", "News_ID=1");

            var page = (ViewResult)xinwen.Shownews();

            Assert.Equal("A4L price cut", page.ViewData["Item_Name_Chang"]);
            Assert.Equal("<p>body</p>", page.ViewData["Memory_Html"]);
            Assert.Equal("Industry", page.ViewData["News_Class_Name_list"]);
            // The range runs from the lowest to the highest guide price of the series' models:
            // 10.5 from Car 11 and 18.9 from Car 10, even though Car 10 was added first.
            Assert.Equal("10.5-18.9万", page.ViewData["car_price"]);
            Assert.Contains("A4L road test", (string)page.ViewData["car_News"]);
        }
    
        [Fact]
        public void A_news_class_lists_its_news_newest_first_fifty_a_page()
        {
            // Article i is created i hours after the start of the year, so "news 51" is the newest
            // and "news 1" the oldest.
            int cls = News(Enumerable.Range(1, 51).Select(i => new Auto_News { Item_Name_Chang = "news " + i, If_Post = true, Create_Time = new DateTime(2026, 1, 1).AddHours(i) }).ToArray());
            // The list id joins three parts with underscores: the middle part is the class id and
            // the last is the page number.
            Func<int, ViewDataDictionary> page = p => ((ViewResult)Get(new xinwenController(), "/news/list").List("1_" + cls + "_" + p)).ViewData;

            // Count is the class's whole total of 51, not the 50 rows of one page.
            Assert.Equal(51, page(1)["Count"]);
            string first = (string)page(1)["Table_News_List"], second = (string)page(2)["Table_News_List"];
            Assert.True(first.IndexOf("news 51") < first.IndexOf("news 50"));
            // The trailing "<" stops "news 1" from matching inside "news 10" to "news 19" or "news
            // 51". Page one holds the 50 newest, news 51 down to news 2, so news 1 falls alone on
            // page two.
            Assert.DoesNotContain("news 1<", first);
            Assert.Contains("news 1<", second);
            Assert.DoesNotContain("news 2<", second);
        }

        [Fact]
        public void A_fixed_page_shows_its_text_from_the_site_settings()
        {
            new DoMain.Repository.Rep_Auto_About().Update("Page_About", "<p>about us</p>");

            var about = (ViewResult)Get(new webController(), "/web/about").about();

            Assert.Equal("<p>about us</p>", about.ViewData["Page_About"]);
            // The test does not set the site name, so it comes with the database built from
            // car2008.sql.
            Assert.Equal("汽车网", about.ViewData["Site_Name"]);
        }

        [Fact]
        public void A_friend_link_of_the_install_type_2_is_listed_by_the_admin_and_shown_on_the_link_page()
        {
            // The add request carries its fields in the form with an empty query. The URL is
            // percent-encoded because the form string is parsed as a query string, and Pid 2 is a
            // link type that the built database already holds.
            Assert.Contains("成功", Send(new Serverces.Sev_Auto_Firend_Link(), "", "caozuo=Add&Link_Name=Autohome&Link_Url=http%3A%2F%2Fa.example&Pid=2&Rank=1"));

            // The admin listing answers in JSON, with the type's name joined in as Pid_Name.
            Assert.Contains("\"Pid_Name\":\"友情链接\"", Send(new Serverces.Sev_Auto_Firend_Link(), "type=Sele_First&pageindex=1"));
            Assert.Contains("Autohome", (string)((ViewResult)Get(new webController(), "/web/flink").flink()).ViewData["yqlj"]);
        }

        [Fact]
        public void Company_search_lists_the_companies_of_the_area_and_type_asked()
        {
            using (var db = new Soltato_DB())
            {
                // This is a second area of the same city. Company 2 sits in it, so it must be left
                // out when area 330201 is asked for.
                db.Auto_Areas.Add(new Auto_Area { Area_ID = "330202", Name = "Jiangdong", City_ID = "3302", If_Show = true });
                // Each tuple gives user id, area and User_Type. Company 1 matches both area and
                // type, company 2 matches only the type, and company 3 matches only the area.
                foreach (var c in new[] { Tuple.Create(1, "330201", 5), Tuple.Create(2, "330202", 5), Tuple.Create(3, "330201", 7) })
                {
                    db.Auto_Logins.Add(new Auto_Login { User_ID = c.Item1, User_Name = "c" + c.Item1, Area_ID = c.Item2, User_Type = c.Item3, If_Check = true, Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                    // Top_End_Time lies in the past, so no company is pinned.
                    db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = c.Item1, Company_Name = "company " + c.Item1, Top_End_Time = DateTime.Now.AddDays(-1) });
                }
                db.SaveChanges();
            }

            // The id reads area, type and page: area 330201, type 5, page 1.
            var page = (ViewResult)Get(new CompanyController(), "/company").index("330201_5_1");

            var search = (View_Mode_Company_Search)page.Model;
            Assert.Equal(new[] { "company 1" }, search.Auto_Company_Infos.Select(c => c.Company_Name));
            Assert.Equal("4S店", search.Company_Type1);
            Assert.Equal("商家列表 共1条", page.ViewData["allcount"]);
        }

        [Fact]
        public void A_pinned_dealer_heads_the_first_page_of_all_areas_and_the_next_page_goes_on_through_the_others()
        {
            using (var db = new Soltato_DB())
            {
                for (int i = 1; i <= 11; i++)
                {
                    db.Auto_Logins.Add(new Auto_Login { User_ID = i, User_Name = "c" + i, Area_ID = "330201", User_Type = 5, If_Check = true, Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                    // Only company 11 is pinned, with a window running from yesterday to tomorrow.
                    // The other ten have If_Top false and a window that ended yesterday.
                    db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = i, Company_Name = "company " + i, If_Top = i == 11, Top_Begin_Time = DateTime.Now.AddDays(-1), Top_End_Time = DateTime.Now.AddDays(i == 11 ? 1 : -1) });
                }
                db.SaveChanges();
            }
            // Each page is reduced to its User_IDs in order, joined by commas, so one string
            // comparison checks both membership and order.
            Func<string, string> page = id => string.Join(",", ((View_Mode_Company_Search)((ViewResult)Get(new CompanyController(), "/company").index(id)).Model).Auto_Company_Infos.Select(c => c.User_ID));

            // Area 0 asks for all areas. Pages hold ten rows and the pinned dealer counts toward
            // them: page one is company 11 followed by companies 1 to 9, which leaves only company
            // 10 for page two.
            Assert.Equal("11,1,2,3,4,5,6,7,8,9", page("0_5_1"));
            Assert.Equal("10", page("0_5_2"));
        }
    
        /// <summary>
        /// This seeds series A4L (3) under FAW Audi (2) under Audi (4), which sits under brand root
        /// 1, and saves them.
        /// </summary>
        static void Brands()
        {
            using (var db = new Soltato_DB())
            {
                AddAudiA4L(db);
                db.SaveChanges();
            }
        }

        [Fact]
        public void A_group_buy_sign_up_from_its_page_is_written_and_one_without_a_valid_phone_refused()
        {
            Brands();
            // The sign-up page for series 3 supplies the CreatePass and Pid that its form posts
            // back.
            var page = (ViewResult)Get(new tgController(), "/tg/qbaoming/3").qbaoming("3");
            // tel is left last and empty, so the same form is sent first without a phone and then
            // with the number appended.
            string form = "CreatePass=" + page.ViewData["CreatePass"] + "&car_ID=3&pid=" + page.ViewData["Pid"] + "&name=Li&qq=&Message=&Payment=full&Area=330201&orderBuyTime=soon&tel=";

            // The handler refuses the form without a phone and writes nothing, as the Single read
            // further down proves.
            Assert.Contains("添加失败", Send(new Siteserver.Order_server(), "type=tg_add", form));
            Assert.Contains("\"y\"", Send(new Siteserver.Order_server(), "type=tg_add", form + "13800138000"));

            using (var db = new Soltato_DB())
            {
                Auto_I_Tg_BM bm = db.Auto_I_Tg_BMs.Single();
                // Pid is expected to be 4, the top brand above the series: A4L (3) has parent FAW
                // Audi (2), whose parent is Audi (4), directly under root 1.
                Assert.Equal(new object[] { 3, 4, "Li", "13800138000", "330201" }, new object[] { bm.Brand_ID, bm.Pid, bm.Name, bm.Tel, bm.Area_ID });
            }
        }

        [Fact]
        public void An_event_page_shows_its_group_buy_with_the_cars_to_sign_up_for_and_a_sign_up_with_its_pass_is_written()
        {
            Brands();
            using (var db = new Soltato_DB())
            {
                // A group buy's Brand_ID is a comma-terminated list of series ids, here series 3
                // alone.
                db.Auto_Car_Tgs.Add(new Auto_Car_Tg { Tg_Name = "A4L week", Brand_ID = "3,", Begin_Time = DateTime.Now, End_Time = DateTime.Now.AddDays(7), Tg_Create_Time = DateTime.Now });
                db.SaveChanges();
            }

            var topic = (ViewResult)Get(new huodongController(), "/huodong/topic/1").topic("1");

            Assert.Equal("A4L week", ((View_Mode_huodong_topic)topic.Model).Auto_Car_Tg.Tg_Name);
            // The Pid view data holds option markup, and the pattern allows whitespace around the
            // series name.
            Assert.Matches("<option value=\"3\">\\s*A4L\\s*</option>", (string)topic.ViewData["Pid"]);
            Assert.Equal("A4L week_汽车网", topic.ViewData["title"]);

            string form = "tg_ID=1&City_ID=3302&brand=3&Pid=3&name=Li&sex=1&tel=13800138000&qq=&Area=330201&CreatePass=";
            // With a wrong CreatePass the handler answers with an empty body and writes nothing,
            // since the Single reads below find exactly one row.
            Assert.Equal("", Send(new Siteserver.Order_server(), "type=huodong", form + "WRONG"));
            Assert.Contains("\"y\"", Send(new Siteserver.Order_server(), "type=huodong", form + topic.ViewData["CreatePass"]));
            // After one accepted sign-up, the row carries Pid 3 from the form and the group buy's
            // Count has risen to 1.
            using (var db = new Soltato_DB())
                Assert.Equal(new object[] { "Li", 3, 1 }, new object[] { db.Auto_Car_Tg_BMs.Single().Name, db.Auto_Car_Tg_BMs.Single().Pid, db.Auto_Car_Tgs.Single().Count });
        }

        [Fact]
        public void A_new_car_topic_shows_its_series_body_styles_and_its_pinned_advice_then_the_newest_other()
        {
            using (var db = new Soltato_DB())
            {
                AddAudiA4L(db);
                db.Auto_Logins.Add(new Auto_Login { User_ID = 7, User_Name = "star", User_Type = 5, If_Check = true, Area_ID = "330201", Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = 7, Company_Name = "Star Audi 4S", Top_End_Time = DateTime.Now });
                db.Auto_Specials.Add(new Auto_Special { Special_Name = "A4L launch", Car_ID = "3", Company_ID = "7", Template_ID = 3, Create_Time = DateTime.Now });
                // Two models of the series; the new one has no body row yet.
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 101, 车型名称 = "40 TFSI", 发动机 = "2.0T", Brand_ID = 3, If_Make = true, Create_Time = DateTime.Now });
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 102, 车型名称 = "45 TFSI", 发动机 = "2.0T", Brand_ID = 3, If_Make = true, Create_Time = DateTime.Now });
                db.Auto_CheShengs.Add(new Auto_Che_Sheng { Car_ID = 101, 车身结构 = "三厢车" });
                // Buying advice (position 38): a pinned article and two older ones.
                for (int i = 1; i <= 3; i++)
                {
                    // Article i is dated i days ahead, so advice 3 is both the newest and the
                    // pinned one (If_Gu_Ding). The position rows for News_ID 1 to 3 assume the
                    // articles get those ids in this order.
                    db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "advice " + i, Zhuan_Ti_ID = "1", If_Gu_Ding = i == 3, If_Post = true, Create_Time = DateTime.Now.AddDays(i) });
                    db.Auto_News_Postions.Add(new Auto_News_Postion { News_ID = i, Postion_ID = 38 });
                }
                db.SaveChanges();
            }
            var topic = (View_Model_Zhuan_Ti_Newcar)((ViewResult)Get(new zhuantiController(), "/zhuanti/newcar/1").newcar(1)).Model;

            // Only Car 101 has a body row, so the text is its style followed by one space; Car 102
            // adds nothing.
            Assert.Equal("三厢车 ", topic.jiegou);
            // The list holds two entries: the pinned advice 3, then advice 2 as the newest of the
            // rest, with advice 1 left out.
            Assert.Equal(new[] { "advice 3", "advice 2" }, topic.Auto_News_Tui_Jian.Select(p => p.Auto_News.Item_Name_Chang));
        }

        [Fact]
        public void A_car_show_topic_lists_the_news_of_its_own_topic_only()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Specials.Add(new Auto_Special { Special_Name = "Ningbo show", Car_ID = "3", Company_ID = "7", Template_ID = 1, Create_Time = DateTime.Now });
                // Topic IDs are listed with commas; "12" is another topic whose ID holds "1".
                foreach (string topics in new[] { "1", "12", "12,1" })
                    db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = "show " + topics, Zhuan_Ti_ID = topics, News_Class_ID = 2, If_Post = true, Create_Time = DateTime.Now });
                db.SaveChanges();
            }
            var topic = (View_Model_Zhuan_Ti_Che_Zhan)((ViewResult)Get(new zhuantiController(), "/zhuanti/chezhan/1").chezhan(1)).Model;

            // Matching is on whole comma-separated entries: "1" and "12,1" name topic 1, while
            // "12" only contains the digit. The names are sorted because the list's own order is
            // not under test.
            Assert.Equal(new[] { "show 1", "show 12,1" }, topic.Auto_News_Che_Zhan.Select(n => n.Item_Name_Chang).OrderBy(n => n));
        }

        [Fact]
        public void Special_topics_are_listed_newest_first_twenty_a_page_and_by_template()
        {
            using (var db = new Soltato_DB())
            {
                // Topic i is dated day i of January, so topic 21 is the newest, and it alone has
                // Template_ID 2.
                for (int i = 1; i <= 21; i++)
                    db.Auto_Specials.Add(new Auto_Special { Special_Name = "topic " + i, Template_ID = i == 21 ? 2 : 3, Create_Time = new DateTime(2026, 1, i) });
                db.SaveChanges();
            }
            // The list id reads template, then page, with template 0 meaning all templates.
            Func<string, View_Model_Zhuan_Ti_list> list = id => (View_Model_Zhuan_Ti_list)((ViewResult)Get(new zhuantiController(), "/zhuanti/list/" + id).list(id)).Model;

            Assert.Equal(20, list("0_1").Auto_Special_list.Count);
            Assert.Equal("topic 21", list("0_1").Auto_Special_list[0].Special_Name);
            // Twenty topics fill page one, newest first, so topic 1, the oldest, is the only one
            // left for page two.
            Assert.Equal(new[] { "topic 1" }, list("0_2").Auto_Special_list.Select(t => t.Special_Name));
            // Page 0 yields the first page, here of template 2, whose only topic is 21.
            Assert.Equal(new[] { "topic 21" }, list("2_0").Auto_Special_list.Select(t => t.Special_Name));
        }
    }
}
