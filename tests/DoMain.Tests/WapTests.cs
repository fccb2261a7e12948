/*
 * Runs the mobile-site controller's actions against seeded rows and checks the view data, models
 * or JSON they return. The constructor seeds one root brand, its maker, two series, one dealer
 * with prices, news, photos and SMS settings, then clears cached entries and resets the gateway's
 * account and message files. Each test builds a fresh controller through Wap, which attaches a
 * request whose query carries the form fields. Texts reads back the lines the gateway wrote, so
 * enquiry tests can count the messages sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using DoMain.DB_Context;
using DoMain.Models;
using SeldaNor.Controllers;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The mobile site (wapController) as a request reaches it, with the SMS gateway stand-in of DealerSiteTests.</summary>
    public class WapTests : StandInDatabase
    {
        public WapTests()
        {
            // A brand (5, under the brand root 1), its maker (2) and two series (3, 4); dealer 7 sells series 3 with two priced cars, school 8.
            Sql("update Auto_Sys_Config set Area_ID='110108', Is_SMS=1, SMS_Type='短信通道一', SMS_uid='site', SMS_pwd='secret' where ID=1",
                "insert into Auto_Area(Area_ID,Name,City_ID,If_Show,Rank) values('110108','Haidian','1101',1,1)",
                "insert into Auto_Car_Brand(Brand_ID,Brand_Name,Brand_Pin_Yin,Pid,Chan_Di,Brand_Grade,IfMake,Max_Price,User_ID,If_Good,Min_Price,Views,Brand_Type,Rank,Factory_Min_Price,Factory_Max_Price,Photo_Count,Create_Time) values"
                + "(5,'Audi','A',1,0,'',0,0,0,1,0,0,0,1,0,0,0,'2024-01-01'),(2,'FAW Audi','A',5,0,'',0,0,0,0,0,0,1,1,0,0,0,'2024-01-01'),"
                + "(3,'Audi A4L','A',2,0,'4',0,0,0,1,0,0,2,1,28,39,0,'2024-01-01'),(4,'Audi Q5L','A',2,0,'8',0,0,0,0,0,0,2,2,38,49,0,'2024-01-01')",
                "insert into Auto_Can_Shu(Car_ID,车型名称,厂商指导价,Brand_ID,发动机,Year,If_Make,Create_Time) values(101,'40 TFSI',32.18,3,'2.0T 190hp',2024,1,'2024-01-01'),(102,'45 TFSI',39.68,3,'2.0T 265hp',2024,1,'2024-01-01')",
                "insert into Auto_Fa_Dong_Ji(Car_ID,Pai_Liang) values(101,2.0),(102,2.0)",
                "insert into Auto_Login(User_ID,User_Name,Last_Login_Time,If_Vip,Area_ID,User_Type,Reg_Time,If_Disable,Active_Value,If_Check,If_Post,Count) values(7,'star','2024-01-01',1,'110108',5,'2024-01-01',0,0,1,1,0)",
                "insert into Auto_Company_Info(User_ID,Company_Name,Company_Short_Name,Xiao_Shou_Tel,Brand,Car,Views,Vip_Begin_Time,Vip_End_Time,Theme_ID,If_400,Message_Count,If_Top,Top_Begin_Time,Top_End_Time,Company_Check,Tel_Check,If_Open)"
                + " values(7,'Star Audi 4S','Star','010-88886666','2','3',0,'2024-01-01','2030-01-01',4,0,5,1,'2024-01-01','2030-01-01',1,1,0)",
                "insert into Auto_Person(User_ID,Sex,Is_Have_Car,Tel) values(7,0,0,'13800000007')",
                "insert into Auto_Car_Price(Car_ID,Car_Price,Brand_ID,User_ID,Price_Date,Sale_Info,If_Post,Dealer_Price) values(101,32.18,3,7,'2024-05-01','',1,29.5),(101,32.18,3,7,'2024-05-02','',0,20),(102,39.68,3,7,'2024-05-03','',1,37)",
                "insert into Auto_News(Item_Name_Chang,Item_Name_Duan,If_Post,If_Good,Views,Create_Time,News_Class_ID,If_Link,User_ID,If_Gu_Ding,Rank,News_Class_Pid,Postion_ID) values"
                + "('A4L price cut','A4L cut',1,0,0,'2024-05-01',23,0,7,0,0,1,0),('Q5L arrives','Q5L arrives',1,0,0,'2024-05-02',23,0,1,0,0,1,0)",
                "insert into Auto_News_Main(News_ID,News_Html) values(1,'<p>one</p>_ueditor_page_break_tag_<p>two</p>'),(2,'<p>Q5L</p>')",
                "insert into Auto_News_Car(Car_ID,News_ID,News_Class_ID,News_Class_Pid,Create_Time) values(3,1,23,1,'2024-05-01')",
                "insert into Auto_News_Company(Company_ID,News_ID,Create_Time) values(7,1,'2024-05-01')",
                "insert into Auto_Photo(Photo_Name,Photo_Big_Path,Create_Time,Car_ID,Postion_Type,Pid,Photo_Small_Path) values"
                + "('a','/p/1.jpg','2024-01-01',101,'waiguan',3,''),('b','/p/2.jpg','2024-01-01',101,'zuoyi',3,''),('c','/p/3.jpg','2024-01-01',101,'waiguan',3,''),('d','/p/4.jpg','2024-01-01',101,'waiguan',3,'')");
            // Entries under "mindex" and the news_ and all_page_count_ prefixes are removed, so
            // values cached while an earlier test ran cannot answer this test's requests; ToList
            // copies the keys first because removing entries while enumerating the cache would
            // change the collection being iterated.
            foreach (string key in HttpRuntime.Cache.Cast<DictionaryEntry>().Select(e => (string)e.Key).Where(k => k == "mindex" || k.StartsWith("news_") || k.StartsWith("all_page_count_")).ToList())
                HttpRuntime.Cache.Remove(key);
            // Writes one tab-separated account line whose user and password match the SMS_uid and
            // SMS_pwd set on config row 1.
            File.WriteAllText(DealerSiteTests.gateway.Accounts, "site\tsecret\t5\n");
            // With the message file gone, Texts starts empty; File.Delete does not throw when the
            // file is already absent.
            File.Delete(DealerSiteTests.gateway.Messages);
        }

        /// <summary>
        /// Runs the statements in order on one context; a statement that fails throws and the rest
        /// are not run.
        /// </summary>
        static void Sql(params string[] statements)
        {
            using (var db = new Soltato_DB())
                foreach (string sql in statements)
                    db.Database.ExecuteSqlCommand(sql);
        }

        /// <summary>The controller gets a request with the form fields in its query, as Request[...] reads them.</summary>
        static wapController Wap(string form = "")
        {
            // The third HttpRequest argument is the query string, and Request[...] also looks in
            // the query, so the fields read as form input.
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/wap/index", form), new HttpResponse(new StringWriter()));
            // Code that reads HttpContext.Current sees the same request as the controller.
            HttpContext.Current = context;
            var wap = new wapController();
            // Without a ControllerContext the controller's Request and HttpContext would be null.
            wap.ControllerContext = new ControllerContext(new HttpContextWrapper(context), new RouteData(), wap);
            return wap;
        }

        static string[] Texts()
        {
            // A missing file yields an empty array, so callers fail on an assertion instead of a
            // FileNotFoundException.
            return File.Exists(DealerSiteTests.gateway.Messages) ? File.ReadAllLines(DealerSiteTests.gateway.Messages) : new string[0];
        }

        [Fact]
        public void The_home_page_shows_the_pinned_dealer_with_its_brands_and_the_recommended_brands_and_series()
        {
            var home = (ViewResult)Wap().Index();

            // The dealer's Brand field holds '2', the maker; its parent is brand 5, so the page
            // shows brand 5's name.
            var dealer = ((List<Auto_Company_Info>)home.ViewData["list_info"]).Single();
            Assert.Equal("Star Audi 4S", dealer.Company_Name);
            Assert.Equal("Audi", dealer.Brand);
            // Only brand 5 has Pid 1 and If_Good=1, and only series 3 of the two series has
            // If_Good=1.
            Assert.Equal("Audi", ((List<Auto_Car_Brand>)home.ViewData["list_brand_pid"]).Single().Brand_Name);
            Assert.Equal("Audi A4L", ((List<Auto_Car_Brand>)home.ViewData["list_brand"]).Single().Brand_Name);
        }

        [Fact]
        public void A_news_list_and_a_news_pages_second_part_with_its_dealer()
        {
            var list = (ViewResult)Wap().list(23, 1);
            // Both items are in class 23; item 2 is created a day later and comes first.
            Assert.Equal(new[] { "Q5L arrives", "A4L cut" }, ((List<Auto_News>)list.Model).Select(n => n.Item_Name_Duan));

            // Id "1_2" asks for item 1, part 2; its html holds one page-break tag, so it splits
            // into two parts and part 2 is "<p>two</p>".
            var show = (ViewResult)Wap().newshow("1_2");
            Assert.Equal("<p>two</p>", show.ViewData["html"]);
            Assert.Equal(2, show.ViewData["all_page"]);
            // Item 1 is linked to series 3 and dealer 7; the link reads root brand 5, series 3,
            // car 0, dealer 7.
            Assert.Contains("/wap/car_ask/5_3_0_7/", (string)show.ViewData["company_info1"]);
            // Item 2 has no Auto_News_Company row, so no dealer block is built.
            Assert.Equal("", ((ViewResult)Wap().newshow("2")).ViewData["company_info1"]);
        }

        [Fact]
        public void A_news_page_past_the_articles_last_part_shows_no_text()
        {
            // Part 3 of a two-part item gives empty text, while all_page still reports the two
            // parts.
            var show = (ViewResult)Wap().newshow("1_3");
            Assert.Equal("", show.ViewData["html"]);
            Assert.Equal(2, show.ViewData["all_page"]);
        }

        [Fact]
        public void The_series_photo_overview_shows_the_official_photos()
        {
            // Adds one photo of type guanfang to series 3, so the overview shows that type with a
            // count of 1.
            Sql("insert into Auto_Photo(Photo_Name,Photo_Big_Path,Create_Time,Car_ID,Postion_Type,Pid,Photo_Small_Path) values('e','/p/5.jpg','2024-01-01',101,'guanfang',3,'')");
            string photos = ((ViewResult)Wap().photo(3)).ViewData["photo_list"].ToString();
            Assert.Contains("_guanfang_", photos);
            Assert.Contains("官方图(1张)", photos);
        }

        [Fact]
        public void A_series_page_gives_each_car_its_lowest_reviewed_dealer_price()
        {
            string cars = ((ViewResult)Wap().car(3)).ViewData["brandlist"].ToString();

            // Car 101 has prices 29.5 (If_Post=1) and 20 (If_Post=0); the lower one is skipped
            // because it is not posted, leaving 29.5.
            Assert.Contains("/wap/car_ask/5_3_101_7/\">咨询最低价</a></span>4S店最低报价：29.5万", cars);
            Assert.Contains("4S店最低报价：37万", cars);
        }

        [Fact]
        public void A_photo_shows_the_photos_before_and_after_it_of_the_same_type_and_none_past_the_ends()
        {
            // Series 3 has waiguan photos 1, 3 and 4; photo 2 has another type, so from photo 3
            // the next is 4 and the previous is 1.
            var middle = (ViewResult)Wap().photo_show("3_waiguan_3");
            Assert.Equal("/p/4.jpg", ((Auto_Photo)middle.ViewData["front_photo"]).Photo_Big_Path);
            Assert.Equal("/p/1.jpg", ((Auto_Photo)middle.ViewData["back_photo"]).Photo_Big_Path);

            // Photo 4 is the highest waiguan id, so there is no front photo.
            var last = (ViewResult)Wap().photo_show("3_waiguan_4");
            Assert.Null(last.ViewData["front_photo"]);
            Assert.Equal("/p/3.jpg", ((Auto_Photo)last.ViewData["back_photo"]).Photo_Big_Path);
        }

        [Fact]
        public void The_car_search_filters_by_brand_price_and_grade_and_pages_ten_a_page()
        {
            // The id's fields, separated by underscores, are brand, price range, grade, a fourth
            // field, keyword and page; 0 leaves a field unfiltered.
            Func<string, List<Auto_Car_Brand>> search = id => (List<Auto_Car_Brand>)((ViewResult)Wap().car_search(id)).Model;
            Assert.Equal(new[] { "Audi Q5L", "Audi A4L" }, search("5_0_0_0_0_1").Select(b => b.Brand_Name));
            // With the fourth field set to 1, the same two series come back in the other order.
            Assert.Equal(new[] { "Audi A4L", "Audi Q5L" }, search("0_0_0_1_0_1").Select(b => b.Brand_Name));
            // Range 20-35 keeps series 3 (factory price 28 to 39) and drops series 4, whose
            // minimum is 38.
            Assert.Equal("Audi A4L", search("5_20-35_0_0_0_1").Single().Brand_Name);
            // Grade 8 matches only series 4's Brand_Grade '8'; the keyword Q5 matches only its
            // name.
            Assert.Equal("Audi Q5L", search("0_0_8_0_0_1").Single().Brand_Name);
            Assert.Equal("Audi Q5L", search("0_0_0_0_Q5_1").Single().Brand_Name);

            // Adds nine more series, ids 10 to 18, under maker 2, giving brand 5 eleven series.
            Sql("insert into Auto_Car_Brand(Brand_ID,Brand_Name,Pid,Chan_Di,IfMake,Max_Price,User_ID,If_Good,Min_Price,Views,Brand_Type,Rank,Factory_Min_Price,Factory_Max_Price,Photo_Count,Create_Time) values"
                + string.Join(",", Enumerable.Range(10, 9).Select(i => "(" + i + ",'Audi X" + i + "',2,0,0,0,0,0,0,0,2,0," + i + ",50,0,'2024-01-01')")));
            var page2 = (ViewResult)Wap().car_search("5_0_0_0_0_2");
            // Eleven results at ten a page give two pages, the second holding one series.
            Assert.Equal(11, (int)page2.ViewData["allcount"]);
            Assert.Equal(2, (int)page2.ViewData["allpage"]);
            Assert.Equal("Audi X10", ((List<Auto_Car_Brand>)page2.Model).Single().Brand_Name);
        }

        [Fact]
        public void A_dealer_list_by_series_finds_the_dealers_selling_it()
        {
            // Series 3 appears in the dealer's Car field; series 0 matches any series under brand
            // 5; series 4 is not sold by the dealer.
            Assert.Equal("Star Audi 4S", ((List<Auto_Company_Info>)((ViewResult)Wap().dealer("5_3_1")).Model).Single().Company_Name);
            Assert.Equal("Star Audi 4S", ((List<Auto_Company_Info>)((ViewResult)Wap().dealer("5_0_1")).Model).Single().Company_Name);
            Assert.Empty((List<Auto_Company_Info>)((ViewResult)Wap().dealer("5_4_1")).Model);
        }

        [Fact]
        public void An_enquiry_is_written_and_texts_the_dealer_but_not_when_the_dealer_has_no_phone()
        {
            // The JSON data holds "y" when the enquiry is accepted.
            Assert.Contains("\"y\"", (string)Wap("Company_ID=7&brand_ID=3&car_ID=101&name=Li&tel=13900000001").add_order().Data);

            // The text goes to the dealer's Auto_Person Tel and names car 101's model.
            Assert.Contains("\t13800000007\t", Texts().Single());
            Assert.Contains("Li询问40 TFSI报价", Texts().Single());
            // With the dealer's phone blank, the next enquiry is still saved but sends no text.
            Sql("update Auto_Person set Tel='' where User_ID=7");
            Assert.Contains("\"y\"", (string)Wap("Company_ID=7&brand_ID=3&car_ID=102&name=Wu&tel=13900000002").add_order().Data);
            using (var db = new Soltato_DB())
            {
                Assert.Equal(new[] { "Li", "Wu" }, db.Auto_Orders.OrderBy(o => o.Order_ID).Select(o => o.Name).ToArray());
                // Message_Count drops from 5 to 4 over the two enquiries, one fewer, matching the
                // single text sent.
                Assert.Equal(4, db.Auto_Company_Infos.Single(c => c.User_ID == 7).Message_Count);
            }
            Assert.Single(Texts());
        }
    }
}
