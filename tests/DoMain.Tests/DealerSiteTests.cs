/*
 * Calls the dealer mini-site controllers, the commitController enquiry actions and the Siteserver
 * handlers against one seeded dealer: user 1, selling series 3 with car 10. A static constructor
 * starts one SmsGateway for the whole class on the port of the sms_gateway app setting. Each test
 * rewrites the gateway's account file and deletes its message file. Sms turns texting on or off in
 * the config row and clears the cached config, and Texts reads back what the gateway recorded.
 * Tests then compare texts sent, orders written and the dealer's Message_Count.
 */
using System;
using System.Configuration;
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
using SmsGatewayStandIn;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>Dealer mini-sites (dealer, vip, shangjia), the enquiries of commitController and Siteserver's site handlers, with
    /// the SMS gateway stand-in at appSettings sms_gateway.</summary>
    public class DealerSiteTests : StandInDatabase
    {
        /// <summary>
        /// Shared by every test of the class. It is started once below and not stopped in this
        /// class.
        /// </summary>
        internal static readonly SmsGateway gateway;
        static DealerSiteTests()
        {
            // The port is taken from the sms_gateway setting, so the gateway listens where that
            // setting points.
            gateway = new SmsGateway(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sms"), new Uri(ConfigurationManager.AppSettings["sms_gateway"]).Port);
            gateway.Start();
        }

        public DealerSiteTests()
        {
            // Server.MapPath maps into this folder, as the host maps into the web root.
            AppDomain.CurrentDomain.SetData(".appPath", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webroot") + "/");
            // The virtual root is / so that paths map from the site root.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // One account line with user, password and a third field of 5. After three texts the
            // order test expects 2 there, one less per text.
            File.WriteAllText(gateway.Accounts, "site\tsecret\t5\n");
            // Starts each test with no recorded messages, so Texts counts only this test's texts.
            File.Delete(gateway.Messages);
            using (var db = new Soltato_DB())
            {
                db.Auto_Areas.Add(new Auto_Area { Area_ID = "330201", Name = "Haishu", City_ID = "330200" });
                db.Auto_Logins.Add(new Auto_Login { User_ID = 1, User_Name = "star", User_Type = 5, If_Check = true, Area_ID = "330201", Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                // Dealer 1 sells series 3 of maker 2, has 3 on Message_Count and theme 4, is open,
                // and its VIP period ends 30 days from now.
                db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = 1, Company_Name = "Star Audi 4S", Company_Short_Name = "Star", Theme_ID = 4, Car = "3,", Brand = "2,", Message_Count = 3, If_Open = true, Vip_End_Time = DateTime.Now.AddDays(30) });
                db.Auto_Persons.Add(new Auto_Person { User_ID = 1, Name = "Zhang", Tel = "13800000001" });
                // Four themes are added, so theme 4 exists for the dealer.
                for (int theme = 1; theme <= 4; theme++)
                    db.Auto_User_Company_Themes.Add(new Auto_User_Company_Theme { Theme_Path = "/theme/" + theme });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 4, Brand_Name = "Audi", Pid = 1, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 2, Brand_Name = "FAW Audi", Pid = 4, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 3, Brand_Name = "A4L", Pid = 2, IfMake = 1, Create_Time = DateTime.Now });
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 10, 车型名称 = "A4L 40 TFSI", 厂商指导价 = 30.5, Brand_ID = 3, If_Make = true, 发动机 = "2.0T", Create_Time = DateTime.Now });
                // Car 10 gets only a chassis row and a body row. The remaining spec rows are added
                // by the test that needs them.
                db.Auto_DiPans.Add(new Auto_Di_Pan { Car_ID = 10 });
                db.Auto_CheShengs.Add(new Auto_Che_Sheng { Car_ID = 10 });
                db.Auto_News_Companys.Add(new Auto_News_Company { Company_ID = 1, News_ID = 1, Create_Time = DateTime.Now });
                db.Auto_Car_Prices.Add(new Auto_Car_Price { Car_ID = 10, Brand_ID = 3, User_ID = 1, Car_Price = 30.5, Dealer_Price = 28.8, If_Post = true, Price_Date = DateTime.Now });
                db.Auto_Newss.Add(new Auto_News { User_ID = 1, Item_Name_Duan = "A4L 30k off", Item_Name_Chang = "A4L 30k off", News_Class_ID = 15, News_Class_Pid = 14, Memo_Sum = "30k off", If_Post = true, Create_Time = DateTime.Now });
                db.Auto_Company_Workers.Add(new Auto_Company_Worker { Company_ID = 1, Name = "Li Na", Worker_Name = "Sales adviser", Tel = "13900000009", Create_Time = DateTime.Now });
                db.Auto_Company_Messages.Add(new Auto_Company_Message { Company_ID = 1, Title = "Is the A4L in stock?", Reply = "Yes, in stock", If_Ok = true, Create_Time = DateTime.Now, Reply_Time = DateTime.Now });
                db.SaveChanges();
            }
        }

        /// <summary>Posts the form to a commitController action and returns its answer.</summary>
        string Commit(Action<commitController> action, string form)
        {
            var output = new StringWriter();
            var commit = Get(new commitController(), "/commit", form, output);
            action(commit);
            commit.Response.Flush();
            return output.ToString();
        }

        /// <summary>
        /// Sets the SMS fields on the first config row and removes the cached config, so the next
        /// request reads them. A password other than secret fails to match the account line written
        /// by the constructor.
        /// </summary>
        static void Sms(bool on, string password = "secret")
        {
            using (var db = new Soltato_DB())
            {
                Auto_Sys_Config config = db.Auto_Sys_Configs.First();
                config.Area_ID = "330201";
                config.Is_SMS = on;
                config.SMS_Type = "短信通道一";
                config.SMS_uid = "site";
                config.SMS_pwd = password;
                db.SaveChanges();
            }
            HttpRuntime.Cache.Remove("config");
        }

        static string[] Texts()
        {
            // No file means no text was recorded, since the constructor deletes it.
            return File.Exists(gateway.Messages) ? File.ReadAllLines(gateway.Messages) : new string[0];
        }

        /// <summary>
        /// The phone number comes last, so each test appends its own.
        /// </summary>
        const string Enquiry = "name=Zhao&sex=1&car_ID=3&ccar_ID=10&color=0&orderBuyTime=soon&Area_id=330201&City_ID=330200&Company_ID=1&Payment=cash&tel=";

        [Fact]
        public void A_dealers_home_news_prices_staff_and_questions_come_from_the_database()
        {
            Sms(false);
            var home = (ViewResult)Get(new dealerController(), "/dealer/1").index(1);
            Assert.Contains("Li Na", (string)home.ViewData["valuer_view"]);
            // The home page's news link opens the install's class 15.
            Assert.EndsWith("/1/news/15_1", (string)home.ViewData["news_url"]);
            Assert.Contains("A4L 30k off", (string)((ViewResult)Get(new dealerController(), "/dealer/1/news/15_1").news(1, "15_1")).ViewData["news_list"]);
            // The price page shows the dealer's price of 28.8 for car 10.
            Assert.Contains("28.8", (string)((ViewResult)Get(new dealerController(), "/dealer/1").price(1)).ViewData["brand_list_price"]);
            Assert.Contains("Yes, in stock", (string)((ViewResult)Get(new dealerController(), "/dealer/1").onlineqa(1, 1)).ViewData["message"]);
            // The shop page's headline is a highlighted article only; the dealer's one article is not.
            var shop = (ViewResult)Get(new shangjiaController(), "/shangjia/1").index(1);
            Assert.Equal("", shop.ViewData["tuijian"]);
            Assert.Contains("A4L 30k off", (string)shop.ViewData["news_list"]);
        }

        [Fact]
        public void A_dealers_price_page_keeps_three_series_of_one_make_in_one_block()
        {
            // Two more makers under brand 4 each get one series, 6 and 8, and the dealer now sells
            // 3, 6 and 8.
            using (var db = new Soltato_DB())
            {
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 5, Brand_Name = "Audi Import", Pid = 4, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 6, Brand_Name = "Q5", Pid = 5, IfMake = 1, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 7, Brand_Name = "Audi Sport", Pid = 4, Create_Time = DateTime.Now });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 8, Brand_Name = "RS4", Pid = 7, IfMake = 1, Create_Time = DateTime.Now });
                db.Auto_Company_Infos.Single(c => c.User_ID == 1).Car = "3,6,8,";
                db.SaveChanges();
            }
            string brands = (string)((ViewResult)Get(new dealerController(), "/dealer/1/price").price(1)).ViewData["brand_list"];
            // Splitting on the block tag gives one piece more than there are blocks. For a single
            // block that is two pieces, so Length - 1 is 1.
            Assert.Equal(1, brands.Split(new[] { "<dl class=\"brand\">" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("RS4", brands);
        }

        [Fact]
        public void A_dealer_without_cars_or_with_a_deleted_car_still_has_its_pages_and_an_unknown_dealer_is_not_found()
        {
            using (var db = new Soltato_DB())
            {
                // Car 11 is offered at a price but has no chassis or body record; brand 99 no longer exists.
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 11, 车型名称 = "A4L 45 TFSI", 厂商指导价 = 35.5, Brand_ID = 3, If_Make = true, 发动机 = "2.0T", Create_Time = DateTime.Now });
                db.Auto_Car_Prices.Add(new Auto_Car_Price { Car_ID = 11, Brand_ID = 3, User_ID = 1, Car_Price = 35.5, Dealer_Price = 33.3, If_Post = true, Price_Date = DateTime.Now });
                // The unknown brand 99 comes first in the list, ahead of series 3.
                db.Auto_Company_Infos.Single(c => c.User_ID == 1).Car = "99,3,";
                db.SaveChanges();
            }
            var home = (ViewResult)Get(new dealerController(), "/dealer/1").index(1);
            Assert.StartsWith("<dl class=\"brand\">", (string)home.ViewData["brand_list"]);
            Assert.Contains("A4L", (string)home.ViewData["brand_list"]);
            Assert.Contains("28.8", (string)home.ViewData["pricelist"]);
            Assert.StartsWith("<dl class=\"brand\">", (string)((ViewResult)Get(new dealerController(), "/dealer/1/price").price(1)).ViewData["brand_list"]);
            // A dealer ID with no company gets HttpNotFoundResult.
            Assert.IsType<HttpNotFoundResult>(Get(new dealerController(), "/dealer/42").index(42));

            using (var db = new Soltato_DB())
            {
                db.Auto_Company_Infos.Single(c => c.User_ID == 1).Car = null;
                db.SaveChanges();
                // With no cars listed, car 10 gets its engine row and the remaining spec rows, so
                // its cars page has them.
                db.Database.ExecuteSqlCommand("insert into Auto_Fa_Dong_Ji(Car_ID,最大马力,Pai_Liang) values(10,'190',2.0)");
                foreach (string table in new[] { "Cao_Kong", "Gao_Ke_Ji", "Wai_Pei_Zhi", "Nei_Pei_Zhi", "Duo_Mei_Ti", "Zuo_Yi", "Deng_Guang", "Bo_Li", "Kong_Tiao" })
                    db.Database.ExecuteSqlCommand("insert into Auto_" + table + "(Car_ID) values(10)");
            }
            // With Car null, the brand list is only the closing tag.
            Assert.Equal("</dd>", ((ViewResult)Get(new dealerController(), "/dealer/1/cars/10").cars(1, 10)).ViewData["brand_list"]);
            Assert.IsType<ViewResult>(Get(new dealerController(), "/dealer/1/car/3").car(1, 3));
        }

        [Fact]
        public void A_vip_dealers_page_without_its_own_picture_takes_the_banner_of_the_install_theme()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Company_Pics.Add(new Auto_Company_Pic { User_ID = 1 });
                db.SaveChanges();
            }
            var contact = (ViewResult)Get(new vipController(), "/vip/1/contact").contact(1);
            // The picture row has no banner, so the theme's default banner path is used.
            Assert.Equal("../../theme/dealer/images/defaut_banner.jpg", contact.ViewData["banner"]);
        }

        [Fact]
        public void A_vip_dealers_series_page_lists_the_dealers_own_news_of_the_series()
        {
            using (var db = new Soltato_DB())
            {
                db.Database.ExecuteSqlCommand("insert into Auto_Fa_Dong_Ji(Car_ID,最大马力,Pai_Liang) values(10,'190',2.0)");
                db.Auto_Company_Pics.Add(new Auto_Company_Pic { User_ID = 1, Pic_Che_Xing = "~/a4l.jpg" });
                // News 2 is by user 9 and linked to company 9, and news 3 is by user 1 and linked
                // to company 1. Both are tagged with series 3. Their IDs follow the constructor's
                // news 1.
                db.Auto_Newss.Add(new Auto_News { User_ID = 9, Item_Name_Chang = "Other dealer's A4L", News_Class_ID = 15, News_Class_Pid = 14, If_Post = true, Create_Time = DateTime.Now });
                db.Auto_Newss.Add(new Auto_News { User_ID = 1, Item_Name_Chang = "Star's A4L", News_Class_ID = 15, News_Class_Pid = 14, If_Post = true, Create_Time = DateTime.Now });
                db.Auto_News_Companys.Add(new Auto_News_Company { Company_ID = 1, News_ID = 3, Create_Time = DateTime.Now });
                db.Auto_News_Companys.Add(new Auto_News_Company { Company_ID = 9, News_ID = 2, Create_Time = DateTime.Now });
                foreach (int news in new[] { 2, 3 })
                    db.Auto_News_Cars.Add(new Auto_News_Car { News_ID = news, Car_ID = 3, News_Class_ID = 15, News_Class_Pid = 14, Create_Time = DateTime.Now });
                db.SaveChanges();
            }
            string news_list = (string)((ViewResult)Get(new vipController(), "/vip/1/cars/3").cars(1, 3)).ViewData["news"];
            Assert.Contains("Star's A4L", news_list);
            Assert.DoesNotContain("Other dealer's", news_list);
        }

        [Fact]
        public void A_price_enquiry_a_test_drive_and_an_order_are_written_and_each_texts_the_dealer()
        {
            Sms(true);
            // fadd writes an order and texts the dealer.
            Assert.Contains("\"y\"", Commit(c => c.fadd(), Enquiry + "13700000011"));
            Assert.Contains("\"y\"", Commit(c => c.Driver_Add(), "city=330201&Car_ID=10&Pid=3&Name=Qian&Sex=0&Tel=13700000012&Company_ID=1"));
            Assert.Contains("\"y\"", Commit(c => c.Car_Order_Add(), "Pid=3&car_ID=10&city=330201&color=&company_ID=1&Discount_Money=1k&Name=Sun&Remake=&Sex=1&Tel=13700000013&Ti_Che_Time=soon"));

            using (var db = new Soltato_DB())
            {
                // The enquiry and the order both land in Auto_Orders, and the test drive lands in
                // Auto_Drivers.
                Assert.Equal(new[] { "13700000011", "13700000013" }, db.Auto_Orders.Select(o => o.Tel).OrderBy(t => t).ToArray());
                Assert.Equal("Qian", db.Auto_Drivers.Single().Name);
                // The seeded 3 drops to 0 after three texts. The next test sends none and keeps 3.
                Assert.Equal(0, db.Auto_Company_Infos.Single(c => c.User_ID == 1).Message_Count);
            }
            string[] texts = Texts();
            Assert.Equal(3, texts.Length);
            // Every text goes to the dealer contact's Tel.
            Assert.All(texts, t => Assert.Contains("\t13800000001\t", t));
            // The first text is the enquiry, carrying the enquirer's name.
            Assert.Contains("Zhao", texts[0]);
            // The account's last field went from 5 to 2, one less per text.
            Assert.Equal("site\tsecret\t2", File.ReadAllText(gateway.Accounts).Trim());
        }

        [Fact]
        public void Nothing_is_texted_when_sms_is_off_or_the_gateway_refuses_and_a_bad_phone_is_refused()
        {
            Sms(false);
            Assert.Contains("\"y\"", Commit(c => c.fadd(), Enquiry + "13700000011"));
            // The wrong password makes the gateway refuse, yet the enquiry is still accepted.
            Sms(true, "wrong");
            Assert.Contains("\"y\"", Commit(c => c.fadd(), Enquiry + "13700000012"));
            Assert.Empty(Texts());
            // A malformed phone number is refused and writes no order, so only the first two
            // orders exist.
            Assert.Contains("\"n\"", Commit(c => c.fadd(), Enquiry + "12345"));
            using (var db = new Soltato_DB())
            {
                Assert.Equal(2, db.Auto_Orders.Count());
                Assert.Equal(3, db.Auto_Company_Infos.Single(c => c.User_ID == 1).Message_Count);
            }
        }

        [Fact]
        public void An_order_sent_after_the_session_lost_its_code_is_refused_and_one_code_writes_one_order()
        {
            Sms(false);
            const string order = "type=Car_Order_Add&CreatePass=AB12CD34&Pid=3&car_ID=10&city=330201&color=&company_ID=1&Discount_Money=1k&Name=Sun&Remake=&Sex=1&Ti_Che_Time=soon&Tel=";
            // With no code in the session, the posted code is refused.
            Assert.Contains("验证失效", Send(new Siteserver.Order_server(), "type=add&CreatePass=AB12CD34&" + Enquiry + "13700000015"));
            Assert.Contains("\"n\"", Send(new Siteserver.Car_Brand(), order + "13700000017"));

            Session["CreatePass"] = "AB12CD34";
            // A bad phone number is refused without using up the code, since the next post with
            // the same code succeeds. That success uses it up, so the third post is refused.
            Assert.Contains("\"n\"", Send(new Siteserver.Car_Brand(), order + "12345"));
            Assert.Contains("\"y\"", Send(new Siteserver.Car_Brand(), order + "13700000017"));
            Assert.Contains("\"n\"", Send(new Siteserver.Car_Brand(), order + "13700000018"));
            using (var db = new Soltato_DB())
                Assert.Equal("13700000017", db.Auto_Orders.Single().Tel);
        }

        [Fact]
        public void Site_handlers_write_an_order_list_a_brands_cars_and_answer_the_script()
        {
            Sms(false);
            Session["CreatePass"] = "AB12CD34";
            // Order_server takes the series as pid and the car as car_ID. The first Replace turns
            // car_ID=3 into pid=3, and the second turns ccar_ID=10 into car_ID=10.
            Assert.Contains("\"y\"", Send(new Siteserver.Order_server(), "type=add&CreatePass=AB12CD34&" + Enquiry.Replace("car_ID=3", "pid=3").Replace("ccar_ID", "car_ID") + "13700000015"));
            // A code that differs from the session's code is refused.
            Assert.Contains("验证失效", Send(new Siteserver.Order_server(), "type=add&CreatePass=other&" + Enquiry + "13700000016"));
            using (var db = new Soltato_DB())
                Assert.Equal("13700000015", db.Auto_Orders.Single().Tel);
            // The car-list answer is option tags for the cars of series 3.
            Assert.Contains("<option value=10>A4L 40 TFSI</option>", Send(new Siteserver.Car_Brand(), "type=sele_car_forth&Pid=3"));
            // The answer is a script call to loadScriptAllSuccess.
            Assert.StartsWith("loadScriptAllSuccess(", Send(new Siteserver.Sev_2car(), "specidlist=10"));
        }
    }
}
