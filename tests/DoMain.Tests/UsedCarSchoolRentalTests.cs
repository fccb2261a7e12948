/*
 * Tests the used-car, driving-school and rental pages and repositories against rows seeded through
 * Soltato_DB. Most tests add their rows and then open a controller through the base class's Get
 * with a path, and sometimes a query or form string and an output writer. They call the action and
 * check ViewData, the view model, the written response or the saved rows. The constructor runs
 * before every test and seeds the shared configuration and areas. The Company and Car helpers
 * build a company's three linked rows and a posted used car. The sell-form tests must open the
 * sell page before Send, because the check code comes from Session.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using DoMain.DB_Context;
using DoMain.Models;
using DoMain.Repository;
using SeldaNor;
using SeldaNor.Controllers;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The used-car (ershou), driving-school (jiaxiao, xueche) and car-rental (zulin, zu) pages, as a request reaches them.</summary>
    public class UsedCarSchoolRentalTests : StandInDatabase
    {

        /// <summary>
        /// xUnit builds a new instance for each test, so this seeding runs before every test.
        /// Single requires exactly one Auto_Sys_Configs row to exist already. That row then gets
        /// site area "1" and the used-car brand VW with ID "1", and two shown areas of city c1 are
        /// added.
        /// </summary>
        public UsedCarSchoolRentalTests()
        {
            using (var db = new Soltato_DB())
            {
                var config = db.Auto_Sys_Configs.Single();
                config.Area_ID = "1";
                config.Site_ershou_Brand = "VW";
                config.Site_ershou_Brand_ID = "1";
                db.Auto_Areas.Add(new Auto_Area { Area_ID = "1", Name = "Haidian", City_ID = "c1", If_Show = true });
                db.Auto_Areas.Add(new Auto_Area { Area_ID = "2", Name = "Chaoyang", City_ID = "c1", If_Show = true });
                db.Auto_Sys_Wei_Bos.Add(new Auto_Sys_Wei_Bo { share = "share" });
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Adds a login, company info and contact person that share the same User_ID. The tests
        /// pass user type 8 for driving schools and 9 for the rental company. Vip_End_Time is set
        /// 30 days ahead.
        /// </summary>
        static void Company(int id, int userType, string name)
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Logins.Add(new Auto_Login { User_ID = id, User_Name = name, User_Type = userType, Area_ID = "1", Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = id, Company_Name = name, Company_Short_Name = name, Theme_ID = 4, Message_Count = 1, Vip_End_Time = DateTime.Now.AddDays(30) });
                db.Auto_Persons.Add(new Auto_Person { User_ID = id, Name = "Wang", Tel = "13800000005" });
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Builds a posted car (If_Post true) whose Html_Path is made from the title. Its plate
        /// date is two years back and its Begin_Time and End_Time are the creation moment, so a pin
        /// set on it has already ended unless a test changes End_Time.
        /// </summary>
        static Auto_2car Car(string title, double price, int brandPid, string area)
        {
            return new Auto_2car { Title = title, Price = price, Brand_Pid = brandPid, Che_Pai_Area = area, If_Post = true, Html_Path = "/html/ershou/" + title + ".html",
                Create_Date = DateTime.Now, Che_Pai_Date = DateTime.Now.AddYears(-2), Begin_Time = DateTime.Now, End_Time = DateTime.Now };
        }

        /// <summary>
        /// Twenty-one Jettas of Brand_Pid 5 in area 1 cost 6, 7 or 8 (6 + i % 3). The four extra
        /// cars should be left out: "Jetta dear" by price 25, "Jetta far" by area 2, "Corolla" by
        /// Brand_Pid 2 and "Jetta hidden" because it is not posted. At twenty a page, 21 matches
        /// give 2 pages and page two holds one car.
        /// </summary>
        [Fact]
        public void Used_car_search_filters_by_brand_price_and_area_twenty_a_page()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 5, Brand_Name = "VW", Pid = 1, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 4, Brand_Name = "Jetta", Pid = 5, Create_Time = DateTime.Now });
                for (int i = 0; i < 21; i++)
                    db.Auto_2cars.Add(Car("Jetta " + i, 6 + i % 3, 5, "1"));
                db.Auto_2cars.Add(Car("Jetta dear", 25, 5, "1"));
                db.Auto_2cars.Add(Car("Jetta far", 6, 5, "2"));
                db.Auto_2cars.Add(Car("Corolla", 6, 2, "1"));
                db.Auto_2cars.Add(Car("Jetta hidden", 6, 5, "1"));
                // Local.Last() is the entity added just before, so only "Jetta hidden" loses
                // If_Post before the save.
                db.Auto_2cars.Local.Last().If_Post = false;
                db.SaveChanges();
            }
            var ershou = Get(new ershouController(), "/ershou/list/5_0_5l10_0_0_1_0_0_2");

            // The same route token used to build the request is passed to the action.
            var page2 = (ViewResult)ershou.list("5_0_5l10_0_0_1_0_0_2");

            Assert.Equal(21, page2.ViewData["all_count"]);
            Assert.Equal(2, page2.ViewData["all_page"]);
            Assert.StartsWith("Jetta ", ((View_Mode_Ershou_Index)page2.Model).Auto_2car.Single().Title);
        }

        [Fact]
        public void A_used_cars_detail_page_shows_the_car_and_its_state_and_phone_links()
        {
            using (var db = new Soltato_DB())
            {
                // This is the only car, so the query ID=1 expects it to have received identity 1.
                db.Auto_2cars.Add(Car("Jetta 2019", 6.5, 0, "1"));
                db.SaveChanges();
            }
            var ershou = Get(new ershouController(), "/ershou/detail", "ID=1");

            var car = ((View_Mode_Ershou_Detail)((ViewResult)ershou.detail()).Model).Auto_2car;

            Assert.Equal("Jetta 2019", car.Title);
            Assert.Equal("/ershou/PopState", ershou.ViewData["PopStateurl"]);
            Assert.Contains("Jetta 2019", (string)ershou.ViewData["title"]);
        }

        [Fact]
        public void The_brand_link_of_a_car_without_a_brand_and_the_search_pager_open_their_pages()
        {
            using (var db = new Soltato_DB())
            {
                for (int i = 0; i < 11; i++)
                    db.Auto_2cars.Add(Car("Jetta " + i, 6, 0, "1"));
                db.SaveChanges();
            }
            var detail = Get(new ershouController(), "/ershou/detail", "ID=1");
            detail.detail();
            // The breadcrumb in soltato_position links to the car's brand search, and the group
            // captures the route token up to the closing quote.
            string brand = Regex.Match((string)detail.ViewData["soltato_position"], "/ershou/search/([^\"]*)").Groups[1].Value;

            var search = (ViewResult)Get(new ershouController(), "/ershou/search/" + brand).search(brand);
            Assert.Equal(11, search.ViewData["all_count"]);
            // The pager HTML links page 2 as an anchor followed by "<li>2<". The captured token is
            // then opened, and that page must report pages "2".
            string next = Regex.Match((string)search.ViewData["mypage"], "/ershou/search/([^\"]*)\"><li>2<").Groups[1].Value;
            Assert.Equal("2", ((ViewResult)Get(new ershouController(), "/ershou/search/" + next).search(next)).ViewData["pages"]);
        }

        [Fact]
        public void A_sell_request_is_written_with_the_check_code_of_the_sell_page_and_refused_without_it()
        {
            // Opening the sell page first stores the check code in Session["CreatePass"]. The form
            // string ends with "CreatePass=", so whatever is appended becomes the code sent.
            Get(new ershouController(), "/ershou/fabu").fabu();
            string form = "Car_ID=0&Car_Bian_Su=52&Car_Body=&Che_Pai_Area=1&Month=5&Year=2019&Person_Type=1&Car_Color=0&Car_describe=fine&Car_Desk=" +
                "&Price=6.5&Car_Distance=3.2&Car_Pai_Liang=0&Car_Qulity_ID=0&If_Bao_Yang=0&pic_p_list=&Title=Jetta&Car_oil=&Car_Seat=&pic_p_first=" +
                "&txtSName=Zhang&sex=男&txtSMobile=139&txtSQq=1&txtLookPlace=Haidian&txtLandMarkBuilding=Mall&statepassword=pw&type=fabu_Person&CreatePass=";

            // A wrong code is expected to give an empty answer and to write nothing. The Single
            // call below proves that only the second request stored a row.
            Assert.Equal("", Send(new UserServerce.Sev_Ershou(), form + "WRONG"));
            Assert.Contains("添加成功", Send(new UserServerce.Sev_Ershou(), form + Session["CreatePass"]));

            using (var db = new Soltato_DB())
            {
                var car = db.Auto_2cars.Single();
                // A "fabu_Person" request stores txtSName as Connect_Person and statepassword as
                // Password, and leaves If_Pin_Gu false.
                Assert.Equal(new object[] { "Jetta", 6.5, "Zhang", "pw", false }, new object[] { car.Title, car.Price, car.Connect_Person, car.Password, car.If_Pin_Gu });
            }
        }

        [Fact]
        public void A_valuation_request_goes_to_the_chosen_valuer_of_the_valuation_page()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Valuers.Add(new Auto_Valuer { Name = "Chen", Tel = "133", Create_Time = DateTime.Now });
                db.SaveChanges();
            }
            // The valuer ID is read from the valuation page's model and posted as "shifu", so the
            // request names a valuer that the page offered.
            var pinggu = (View_Mode_Index_Pinggu)((ViewResult)Get(new ershouController(), "/ershou/pinggu").pinggu()).Model;
            int valuer = pinggu.listAuto_Valuer.Single().Auto_Valer_ID;

            Assert.Contains("添加成功", Send(new UserServerce.Sev_Ershou(), "type=fabu_Person_pinggu&Car_ID=0&Car_Bian_Su=51&Car_Body=&Che_Pai_Area=2&Month=11&Year=2018" +
                "&Person_Type=1&Car_Color=0&Car_describe=ok&Car_Desk=&Price=8&Car_Distance=5&Car_Pai_Liang=0&Car_Qulity_ID=0&If_Bao_Yang=1&pic_p_list=" +
                "&Title=Corolla&Car_oil=&Car_Seat=&pic_p_first=&txtSName=Sun&sex=女&txtSMobile=139&shifu=" + valuer));

            using (var db = new Soltato_DB())
            {
                var car = db.Auto_2cars.Single();
                Assert.True(car.If_Pin_Gu);
                Assert.Equal(valuer, car.Auto_Valer_ID);
                // The valuation form sent no statepassword. A PopState request with an empty
                // password is still expected to be refused with "密码错误".
                Assert.Contains("密码错误", Send(new UserServerce.Sev_Ershou(), "type=PopState&statepassword=&select=1&ID=" + car.ID));
            }
        }

        [Fact]
        public void A_schools_price_page_lists_its_courses_ten_a_page_and_a_sign_up_is_written()
        {
            // A second school with its own course checks that listing and counting stay within
            // company 5.
            Company(5, 8, "Anshun");
            Company(6, 8, "Other");
            using (var db = new Soltato_DB())
            {
                // Create_Time grows by a minute per course, so "C1 class 10" is the last one
                // added. With ten courses a page, page 2 is expected to hold only that eleventh
                // course and not "C1 class 9".
                for (int i = 0; i < 11; i++)
                    db.Auto_Xue_Che_Prices.Add(new Auto_Xue_Che_Price { Company_ID = 5, Title = "C1 class " + i, Price = 4800, price_type = "C1", Create_Time = DateTime.Now.AddMinutes(i),
                        End_Time = DateTime.Now, Vip_Begin_Time = DateTime.Now, Vip_End_Time = DateTime.Now });
                db.Auto_Xue_Che_Prices.Add(new Auto_Xue_Che_Price { Company_ID = 6, Title = "B2 class", Create_Time = DateTime.Now, End_Time = DateTime.Now, Vip_Begin_Time = DateTime.Now, Vip_End_Time = DateTime.Now });
                db.SaveChanges();
            }
            var jiaxiao = Get(new jiaxiaoController(), "/jiaxiao/5/price/2");

            jiaxiao.price(5, 2);

            string list = (string)jiaxiao.ViewData["brand_list_price"];
            Assert.Contains("C1 class 10", list);
            Assert.Contains("驾照类型：C1", list);
            Assert.DoesNotContain("C1 class 9", list);
            // get_all_price counts the 11 courses of company 5 and excludes company 6's course.
            Assert.Equal(11, new Rep_Auto_Xue_Che_Price().get_all_price(5));

            var output = new StringWriter();
            // The StringWriter collects the response body. Flush is needed before reading it, or
            // the "提交成功" text may still be buffered.
            var order = Get(new jiaxiaoController(), "/jiaxiao/Car_Order_Add", "company_ID=5&price=4800&price_type=C1&title=C1+class+0&Name=Li&Tel=137&Remake=weekend", output);
            order.Car_Order_Add();
            order.Response.Flush();

            Assert.Contains("提交成功", output.ToString());
            using (var db = new Soltato_DB())
            {
                var bm = db.Auto_Xue_Che_BMs.Single();
                // The sign-up is stored under the school's company_ID as User_ID, with the course
                // title, price and licence type copied from the form.
                Assert.Equal(new object[] { 5, "Li", "C1 class 0", 4800, "C1" }, new object[] { bm.User_ID, bm.User_Name, bm.title, bm.price, bm.price_type });
            }
        }

        [Fact]
        public void The_driving_school_list_puts_courses_pinned_until_later_first_on_every_page()
        {
            using (var db = new Soltato_DB())
            {
                // All 21 courses have a Vip_End_Time of yesterday. Course 0 keeps If_Top, but its
                // pin has ended, so it is ranked like the others.
                for (int i = 0; i < 21; i++)
                    db.Auto_Xue_Che_Prices.Add(new Auto_Xue_Che_Price { Title = "course " + i, Create_Time = DateTime.Now.AddMinutes(i), End_Time = DateTime.Now,
                        Vip_Begin_Time = DateTime.Now, Vip_End_Time = DateTime.Now.AddDays(-1), If_Top = i == 0 });
                // This course is the oldest by Create_Time, but its Vip_End_Time is five days
                // ahead, so it must lead every page.
                db.Auto_Xue_Che_Prices.Add(new Auto_Xue_Che_Price { Title = "pinned", Create_Time = DateTime.Now.AddDays(-9), End_Time = DateTime.Now,
                    Vip_Begin_Time = DateTime.Now, Vip_End_Time = DateTime.Now.AddDays(5), If_Top = true });
                db.SaveChanges();
            }

            var page2 = (ViewResult)Get(new xuecheController(), "/xueche/list/2").list("2");

            var courses = ((View_Mode_xueche_Index)page2.Model).Auto_xueche;
            // The 21 unpinned courses, newest first at twenty a page, leave only the oldest,
            // "course 0", for page two behind the repeated pinned course. all_count still counts
            // 22 rows.
            Assert.Equal(new[] { "pinned", "course 0" }, courses.Select(c => c.Title));
            Assert.Equal(22, page2.ViewData["all_count"]);
        }

        [Fact]
        public void A_rental_companys_price_page_shows_its_rates_and_a_booking_is_written()
        {
            Company(6, 9, "QuickRent");
            using (var db = new Soltato_DB())
            {
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 3, Brand_Name = "Jetta", Create_Time = DateTime.Now });
                // Each rate is stored with the company and brand it belongs to. day_price 200 is
                // the figure the price page must show as "日租金：200元".
                db.Auto_zulin_prices.Add(new Auto_zulin_price { company_ID = 6, brand_ID = 3, brand_name = "Jetta", day_price = 200, week_price = 1200, month_price = 4000,
                    create_time = DateTime.Now, top_end_time = DateTime.Now });
                db.SaveChanges();
            }
            var zulin = Get(new zulinController(), "/zulin/6/price/1");

            zulin.price(6, 1);

            Assert.Contains("日租金：200元", (string)zulin.ViewData["brand_list_price"]);

            var output = new StringWriter();
            // Pid carries the brand ID, and the booking is expected to be stored as Brand_ID 3
            // with If_Ok false.
            var post = Get(new zulinController(), "/zulin/add_message", "Company_ID=6&Pid=3&Title=Two+days&User_Name=Wang&Tel=136", output);
            post.add_message();
            post.Response.Flush();

            Assert.Contains("添加成功", output.ToString());
            using (var db = new Soltato_DB())
            {
                var booking = db.Auto_Company_Messages.Single();
                Assert.Equal(new object[] { 6, 3, "Two days", "Wang", false }, new object[] { booking.Company_ID, booking.Brand_ID, booking.Title, booking.User_Name, booking.If_Ok });
            }
        }

        [Fact]
        public void Used_car_lists_paged_past_their_last_page_answer_an_empty_json_array()
        {
            using (var db = new Soltato_DB())
            {
                // Each pass adds one ordinary car and one valuation car for user 9, so 32 rows are
                // added, 16 of each kind. Local.Last() sets fields on the car just added.
                for (int i = 0; i < 16; i++)
                {
                    db.Auto_2cars.Add(Car("Jetta " + i, 6, 5, "1"));
                    db.Auto_2cars.Local.Last().User_ID = 9;
                    db.Auto_2cars.Add(Car("Valued " + i, 6, 5, "1"));
                    db.Auto_2cars.Local.Last().User_ID = 9;
                    db.Auto_2cars.Local.Last().If_Pin_Gu = true;
                }
                db.SaveChanges();
            }

            // Each call asks for page 3 and leaves its filters as empty strings, zeros, false or
            // DateTime.MinValue. Past the last page, each is expected to answer the JSON text
            // "[]".
            Assert.Equal("[]", new Rep_Auto_2car().Sele_Manage_Admin(3, "", "", 0, "", 0, 0, 0));
            Assert.Equal("[]", new Rep_Auto_2car().Sele_PingGu_Admin(3, "", 0));
            Assert.Equal("[]", new Rep_Auto_2car().Sele_Admin(3, 9, false));
            Assert.Equal("[]", new Rep_Auto_2car().Sele_Dealer_Search(3, 9, false, "", DateTime.MinValue, DateTime.MinValue));
            Assert.Equal("[]", new Rep_Auto_2car().Sele_Dealer_Pinggu(3, 9, "", "", DateTime.MinValue, DateTime.MinValue));
        }

        [Fact]
        public void A_brands_used_cars_come_newest_first_and_include_one_whose_pinning_has_ended()
        {
            using (var db = new Soltato_DB())
            {
                // The class row is saved first so that Class_ID is assigned before the cars refer
                // to it.
                var name = new Auto_Class { Item_Name = "1.6L" };
                db.Auto_Classs.Add(name);
                db.SaveChanges();
                var older = Car("Jetta older", 6, 5, "1");
                older.Create_Date = DateTime.Now.AddDays(-2);
                var pinned = Car("Jetta pinned until yesterday", 6, 5, "1");
                pinned.Create_Date = DateTime.Now.AddDays(-1);
                pinned.If_Top = true;
                pinned.End_Time = DateTime.Now.AddDays(-1);
                foreach (var car in new[] { older, pinned })
                {
                    car.Brand_ID = 7;
                    // The chained assignment gives displacement, gearbox and colour the same class
                    // ID.
                    car.Car_Pai_Liang = car.Car_Bian_Su = car.Car_Color = name.Class_ID;
                    db.Auto_2cars.Add(car);
                }
                db.SaveChanges();
            }

            // The car pinned until yesterday is the newer by Create_Date (one day old against
            // two), so it comes first even though its pin has ended.
            Assert.Equal("Jetta pinned until yesterday", new Rep_Auto_2car().Get_Any_News_Brand_ID(7, 1).Single().Title);
            Assert.Equal(new[] { "Jetta pinned until yesterday", "Jetta older" }, new Rep_Auto_2car().Sele_2car_By_Brand_ID("mouren", 7, 1, 10).Select(c => c.Title));
        }

        [Fact]
        public void The_rental_list_puts_prices_pinned_until_later_first_on_every_page_and_each_other_price_once()
        {
            using (var db = new Soltato_DB())
            {
                // All 22 prices have a top_end_time of now and increasing create_time, so "rent
                // 21" is the newest.
                for (int i = 0; i < 22; i++)
                    db.Auto_zulin_prices.Add(new Auto_zulin_price { brand_name = "rent " + i, create_time = DateTime.Now.AddMinutes(i), top_end_time = DateTime.Now });
                // create_time is a day ahead, so date order alone would also put this price first.
                // Its reappearance on page 2 shows that the pin, not the date, places it.
                db.Auto_zulin_prices.Add(new Auto_zulin_price { brand_name = "pinned", create_time = DateTime.Now.AddDays(1), if_top = 1, top_end_time = DateTime.Now.AddDays(5) });
                db.SaveChanges();
            }

            var page1 = new Rep_Auto_zulin_price().sele_list(1).Select(p => p.brand_name).ToList();
            var page2 = new Rep_Auto_zulin_price().sele_list(2).Select(p => p.brand_name).ToList();

            // Page 1 is the pinned price and then 20 others, newest first: "rent 21" down to "rent
            // 2".
            Assert.Equal(new[] { "pinned" }.Concat(Enumerable.Range(2, 20).Reverse().Select(i => "rent " + i)), page1);
            // Page 2 repeats the pinned price and then the two oldest, so no unpinned price is
            // shown twice or skipped.
            Assert.Equal(new[] { "pinned", "rent 1", "rent 0" }, page2);
        }
    }
}
