/*
 * Exercises the DoMain repositories against the database that StandInDatabase provides. Each test
 * seeds rows directly through Soltato_DB, then calls one repository method and checks either what
 * it returns or what it leaves in the tables. The assertions rely on the tables holding only what
 * the test itself adds, apart from the configuration row loaded by the installer script. Several
 * tests parse or scan the JSON text that the admin search methods return, so the exact shape of
 * that text is part of what they check.
 */
using System;
using System.Linq;
using DoMain.DB_Context;
using DoMain.Models;
using DoMain.Repository;
using Xunit;

namespace DoMain.Tests
{
    public class RepositoryTests : StandInDatabase
    {
        [Fact]
        public void Configuration_row_1_loads_from_the_installer_script()
        {
            // The test adds no configuration of its own, so these values must come from row 1 as
            // the installer script loads it.
            Auto_Sys_Config config = new Rep_Auto_Sys_Config().Sele_Config();

            Assert.Equal("http://localhost", config.Site_Domain);
            Assert.Equal(500, config.Pic_Size);
        }

        [Fact]
        public void Added_news_is_listed_newest_first_in_pages_of_posted_articles()
        {
            var rep = new Rep_Auto_News();
            for (int day = 1; day <= 3; day++)
                Assert.True(rep.Add(News("article " + day, 55, new DateTime(2026, 1, day), true)));
            // The unposted draft carries the newest date, so it would lead page 1 if the list did
            // not leave out articles with If_Post false.
            var draft = News("draft", 55, new DateTime(2026, 1, 9), false);
            rep.Add(draft);

            // Add is expected to write the generated key back into the entity, and the lookup by
            // ID then uses that key.
            Assert.True(draft.News_ID > 0);
            Assert.Equal("draft", new Rep_Auto_News().Sele_entity_by_ID(draft.News_ID).Item_Name_Chang);
            int total;
            // Pages are 1-based with size 2. Three posted articles give page 1 = days 3 and 2 and
            // page 2 = day 1, and total is 3 on either page.
            var first = new Rep_Auto_News().Sele_Table_2car_List(55, out total, 1, 2);
            var second = new Rep_Auto_News().Sele_Table_2car_List(55, out total, 2, 2);
            Assert.Equal(3, total);
            Assert.Equal(new[] { "article 3", "article 2" }, first.Select(n => n.Item_Name_Chang));
            Assert.Equal(new[] { "article 1" }, second.Select(n => n.Item_Name_Chang));
        }

        [Fact]
        public void Member_login_needs_the_password_a_checked_account_and_an_unexpired_vip()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Logins.Add(new Auto_Login { User_ID = 7, User_Name = "dealer", Pass_Word = "21232F297A57A5A743894A0E4A801FC3", If_Vip = true, If_Check = true, Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = 7, Vip_End_Time = DateTime.Now.AddDays(30) });
                db.SaveChanges();
            }
            // The password passed is the hash string exactly as the seeded row stores it, so no
            // hashing happens in this test.
            Func<string, Auto_Login> login = pass => new Rep_Auto_Login().Check_Login(new Auto_Login { User_Name = "dealer", Pass_Word = pass });

            Assert.Equal(7, login("21232F297A57A5A743894A0E4A801FC3").User_ID);
            Assert.Null(login("wrong"));
            // Change saves through a separate context, so each later login sees first an unchecked
            // account, then a checked one whose VIP ended a day ago.
            Change(l => l.If_Check = false, c => { });
            Assert.Null(login("21232F297A57A5A743894A0E4A801FC3"));
            Change(l => l.If_Check = true, c => c.Vip_End_Time = DateTime.Now.AddDays(-1));
            Assert.Null(login("21232F297A57A5A743894A0E4A801FC3"));
        }

        [Fact]
        public void Sele_ID_gives_the_highest_person_id_through_the_programs_own_sql()
        {
            // Zero is expected while Auto_Persons has no rows.
            Assert.Equal(0, new Rep_Auto_Login().Sele_ID());
            using (var db = new Soltato_DB())
            {
                // The ids are inserted out of order, so the result has to be the maximum rather
                // than the last row added.
                db.Auto_Persons.Add(new Auto_Person { User_ID = 8 });
                db.Auto_Persons.Add(new Auto_Person { User_ID = 3 });
                db.SaveChanges();
            }

            Assert.Equal(8, new Rep_Auto_Login().Sele_ID());
        }

        [Fact]
        public void Admin_news_search_matches_part_of_the_title_whatever_its_case()
        {
            // A minimal HttpContext for a request to localhost is set before Sele_Admin runs.
            System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("", "http://localhost/", ""), new System.Web.HttpResponse(new System.IO.StringWriter()));
            var newsClass = new Auto_News_Class { News_Class_Name = "new cars" };
            using (var db = new Soltato_DB())
            {
                db.Auto_News_Classs.Add(newsClass);
                db.SaveChanges();
            }
            var rep = new Rep_Auto_News();
            var audi = News("Audi A6 road test", newsClass.News_Class_ID, DateTime.Now, true);
            audi.User_ID = 1;
            rep.Add(audi);
            var bmw = News("BMW X5 prices", newsClass.News_Class_ID, DateTime.Now, true);
            bmw.User_ID = 1;
            rep.Add(bmw);

            // The keyword is lower-case "audi", so the assertions require the title match to
            // ignore case and to match only part of the title.
            string json = new Rep_Auto_News().Sele_Admin(1, 0, Convert.ToDateTime("2001-1-1"), Convert.ToDateTime("2001-1-1"), "audi", "article", 1);

            Assert.Contains("Audi A6 road test", json);
            Assert.DoesNotContain("BMW", json);
        }

        [Fact]
        public void The_admin_news_list_paged_past_its_last_page_answers_an_empty_json_array()
        {
            var rep = new Rep_Auto_News();
            for (int i = 0; i < 16; i++)
            {
                var article = News("article " + i, 55, DateTime.Now, true);
                article.User_ID = 1;
                rep.Add(article);
            }

            // With sixteen posted articles, page 3 is expected to lie past the end, and the answer
            // must be the literal text [].
            Assert.Equal("[]", new Rep_Auto_News().Sele_Admin(1, 0, Convert.ToDateTime("2001-1-1"), Convert.ToDateTime("2001-1-1"), "", "article", 3));
        }

        [Fact]
        public void Stopping_production_changes_every_posted_model()
        {
            using (var db = new Soltato_DB())
            {
                // Both models start in production. After the two calls, none may still have
                // If_Make set.
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 10, If_Make = true, Create_Time = DateTime.Now });
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 11, If_Make = true, Create_Time = DateTime.Now });
                db.SaveChanges();
            }

            Assert.True(new Rep_Auto_Can_Shu().Ting_Chan(new[] { "10" }, true));
            // Splitting "on,11," gives "on", "11" and an empty string. The call must still return
            // true and change car 11.
            Assert.True(new Rep_Auto_Can_Shu().Ting_Chan("on,11,".Split(','), true));
            using (var db = new Soltato_DB())
            {
                Assert.False(db.Auto_CanShus.Any(c => c.If_Make));
            }
        }

        /// <summary>
        /// Builds an article of type "article" from the given title, class, creation time and
        /// posted flag. User_ID is left for the caller to set.
        /// </summary>
        static Auto_News News(string title, int classId, DateTime created, bool posted)
        {
            return new Auto_News { Item_Name_Chang = title, News_Class_ID = classId, Create_Time = created, If_Post = posted, News_type = "article" };
        }

        /// <summary>
        /// Applies one edit to user 7's login row and one to its company row, then saves both
        /// together. Single throws if either row is missing.
        /// </summary>
        static void Change(Action<Auto_Login> login, Action<Auto_Company_Info> company)
        {
            using (var db = new Soltato_DB())
            {
                login(db.Auto_Logins.Single(l => l.User_ID == 7));
                company(db.Auto_Company_Infos.Single(c => c.User_ID == 7));
                db.SaveChanges();
            }
        }

        [Fact]
        public void Admin_order_search_by_brand_lists_unassigned_orders_of_a_car_named_with_quotes_on_one_page_or_many()
        {
            using (var db = new Soltato_DB())
            {
                // The model name contains double quotes, and JArray.Parse below only succeeds if
                // the search output escapes them.
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 10, 车型名称 = "A4L \"40 TFSI\"", Brand_ID = 3, Create_Time = DateTime.Now });
                // This order has Company_ID 0, and the expected Company_Name for it is an empty
                // string.
                db.Auto_Orders.Add(new Auto_Order { Brand_ID = 3, Car_ID = 10, Company_ID = 0, State = 1, Name = "Li", Order_Time = DateTime.Now });
                db.SaveChanges();
            }
            Func<Newtonsoft.Json.Linq.JArray> search = () => Newtonsoft.Json.Linq.JArray.Parse(new Rep_Auto_Order().Sele_Admin_Search(1, 0, 3));

            var one = search();
            Assert.Equal("", (string)one.Single()["Company_Name"]);
            Assert.Contains("40 TFSI", (string)one.Single()["Car_Name"]);
            using (var db = new Soltato_DB())
            {
                // Fifteen more orders of the same brand and car bring the total to 16.
                for (int i = 0; i < 15; i++)
                    db.Auto_Orders.Add(new Auto_Order { Brand_ID = 3, Car_ID = 10, Company_ID = 0, State = 1, Name = "Li", Order_Time = DateTime.Now.AddMinutes(-i - 1) });
                db.SaveChanges();
            }
            var first = search();
            // The first page holds 15 of the 16 orders. Its first row reports count 16 and
            // pagecount 2, which is 16 orders at 15 per page.
            Assert.Equal(15, first.Count);
            Assert.Equal(new[] { "16", "2" }, new[] { (string)first[0]["count"], (string)first[0]["pagecount"] });
        }
    }
}
