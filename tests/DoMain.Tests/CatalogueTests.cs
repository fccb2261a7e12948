/*
 * Calls the public catalogue controllers, the brand repository and the Car_Brand Q&A handler
 * against rows written as raw SQL, and reads back the ViewData strings and view models they
 * return. The constructor seeds one three-level brand tree with two cars, one dealer selling the
 * series and one dealer news item. Tests add further rows for their own case. A controller is
 * obtained through Get with the request path and query it is meant to see, and its action is then
 * called directly.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using DoMain.DB_Context;
using DoMain.Models;
using DoMain.Repository;
using SeldaNor.Controllers;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The car catalogue (brand, car, pk, tupian, Video) as a request reaches it, and the Q&amp;A handler its form posts to.</summary>
    public class CatalogueTests : StandInDatabase
    {
        public CatalogueTests()
        {
            // A brand (5, under the brand root 1) with its maker (2) and series (3, sold by dealer 7), two cars of the series with their specs.
            Sql("update Auto_Sys_Config set Area_ID='110108' where ID=1",
                "insert into Auto_Area(Area_ID,Name,City_ID,If_Show,Rank) values('110108','Haidian','1101',1,1)",
                "insert into Auto_Car_Brand(Brand_ID,Brand_Name,Brand_Pin_Yin,Pid,Chan_Di,Brand_Grade,IfMake,Max_Price,User_ID,If_Good,Min_Price,Views,Brand_Type,Rank,Factory_Min_Price,Factory_Max_Price,Photo_Count,Create_Time) values"
                + "(5,'Audi','A',1,0,'',0,0,0,0,0,0,0,1,0,0,0,'2024-01-01'),(2,'FAW Audi','A',5,0,'',0,0,0,0,0,0,1,1,0,0,0,'2024-01-01'),(3,'Audi A4L','A',2,0,'4',0,40,7,0,30,0,2,1,28,39,0,'2024-01-01')",
                "insert into Auto_Can_Shu(Car_ID,车型名称,厂商指导价,Brand_ID,发动机,Year,If_Make,Create_Time) values(101,'40 TFSI',32.18,3,'2.0T 190hp',2024,1,'2024-01-01'),(102,'45 TFSI quattro',39.68,3,'2.0T 265hp',2024,1,'2024-01-01')",
                "insert into Auto_Fa_Dong_Ji(Car_ID,最大马力,Pai_Liang) values(101,'190',2.0),(102,'265',2.0)");
            // Each of these spec tables gets a row holding only Car_ID for both cars, so every
            // per-car table has a row to read.
            foreach (string table in new[] { "Di_Pan", "Che_Sheng", "Wai_Pei_Zhi", "Zuo_Yi", "Deng_Guang", "Gao_Ke_Ji", "Cao_Kong", "Bo_Li", "Nei_Pei_Zhi", "Duo_Mei_Ti", "Kong_Tiao", "An_Quan", "Bian_Su_Xiang", "Che_Lun" })
                Sql("insert into Auto_" + table + "(Car_ID) values(101),(102)");
            // Dealer 7 is a checked, posting login of type 5. Its company sells series 3 (Car
            // '3'), and its one news item is in class 16.
            Sql("insert into Auto_Login(User_ID,User_Name,Last_Login_Time,If_Vip,Area_ID,User_Type,Reg_Time,If_Disable,Active_Value,If_Check,If_Post,Count) values(7,'star','2024-01-01',1,'110108',5,'2024-01-01',0,0,1,1,0)",
                "insert into Auto_Company_Info(User_ID,Company_Name,Company_Short_Name,Xiao_Shou_Tel,Car,Views,Vip_Begin_Time,Vip_End_Time,Theme_ID,If_400,Message_Count,If_Top,Top_Begin_Time,Top_End_Time,Company_Check,Tel_Check,If_Open)"
                + " values(7,'Star Audi 4S','Star','010-88886666','3',0,'2024-01-01','2030-01-01',4,0,0,0,'2024-01-01','2024-01-01',1,1,0)",
                "insert into Auto_News(Item_Name_Chang,Item_Name_Duan,If_Post,If_Good,Views,Create_Time,News_Class_ID,If_Link,User_ID,If_Gu_Ding,Rank,News_Class_Pid,Postion_ID) values('A4L 30000 off','A4L 30000 off',1,0,0,'2024-05-01',16,0,7,0,0,0,0)",
                "update Auto_Sys_Wei_Bo set share='<i>share</i>', Disuss='<i>talk</i>' where ID=1");
        }

        /// <summary>
        /// Runs each statement in order through one context. Raw SQL lets the seed set the IDs that
        /// rows refer to one another by.
        /// </summary>
        static void Sql(params string[] statements)
        {
            using (var db = new Soltato_DB())
                foreach (string sql in statements)
                    db.Database.ExecuteSqlCommand(sql);
        }

        [Fact]
        public void Hot_brands_are_the_most_viewed_series_and_an_unknown_series_gives_no_views_no_same_price_cars_and_no_guide_prices()
        {
            // Series 6 has 90 views while every other brand row has 0.
            Sql("insert into Auto_Car_Brand(Brand_ID,Brand_Name,Brand_Pin_Yin,Pid,Chan_Di,Brand_Grade,IfMake,Max_Price,User_ID,If_Good,Min_Price,Views,Brand_Type,Rank,Factory_Min_Price,Factory_Max_Price,Photo_Count,Create_Time) values"
                + "(6,'Audi Q5L','A',2,0,'4',0,50,7,0,40,90,2,2,38,49,0,'2024-01-01')");
            var brands = new Rep_Auto_Car_Brand();

            // Sele_Hot_Brand(1) returns the single most viewed series.
            Assert.Equal("Audi Q5L", brands.Sele_Hot_Brand(1).Single().Brand_Name);
            // Updating the views of an ID that does not exist returns false.
            Assert.False(brands.Update_Brand_Views(999));
            Assert.Empty(brands.Sele_The_Same_Price_By_Pid(999, 6));
            // An unknown series gets a zero page count in JSON rather than an error.
            Assert.Equal("[{\"pagecount\":\"0\"}]", brands.Sele_Car_Price(999));
        }

        [Fact]
        public void A_brands_page_lists_its_series_and_the_series_page_its_cars_with_links_to_their_specs()
        {
            var brand = Get(new brandController(), "/brand/index");
            string brands = (string)((ViewResult)brand.Index()).ViewData["brand"];
            Assert.Contains("FAW Audi", brands);
            // The maker is listed, and the series links to /car/3.
            Assert.Contains("/car/3\"", brands);

            var car = Get(new carController(), "/car/3");
            var result = (ViewResult)car.Index(3);
            string cars = result.ViewData["brandlist"].ToString();
            Assert.Contains("40 TFSI", cars);
            // A car's spec link carries the car ID in the page query value.
            Assert.Contains("href=\"/car/3/spec?page=102\">45 TFSI quattro", cars);
            Assert.Equal("Star Audi 4S", ((View_Mode_Car_Index)result.Model).Auto_Company_Info_4s.Single().Company_Name);
            // The series page's tabs (/car/3/company, /car/3/video, ...) link by the model's Car_ID.
            Assert.Equal("3", ((View_Mode_Car_Index)result.Model).Car_ID);
        }

        [Fact]
        public void A_cars_spec_page_shows_its_parameters_and_the_dealers_prices()
        {
            // The page query value matches the spec(3, 102) call below, as a real request would
            // carry it.
            var car = Get(new carController(), "/car/3/spec", "page=102");

            var spec = (View_Model_Car_Spec)((ViewResult)car.spec(3, 102)).Model;

            Assert.Equal("45 TFSI quattro", spec.Auto_Can_Shu.车型名称);
            Assert.Equal("265", spec.Auto_Fa_Dong_Ji.最大马力);
            Assert.Equal(102, spec.Auto_Kong_Tiao.Car_ID);
            // The dealer entry's Pic_Url1 carries the title of the dealer's news item.
            Assert.Equal("A4L 30000 off", spec.Auto_Company_Info_4s.Single().Pic_Url1);
            // The news link is the news page under the dealer's own pages.
            Assert.Equal(spec.Auto_Company_Info_4s.Single().Pic_Url2_Path + "/shownews/1", spec.Auto_Company_Info_4s.Single().Pic_Url1_Path);
        }

        [Fact]
        public void A_series_articles_page_lists_the_install_news_classes_and_an_article_of_one()
        {
            // News 2 is in class 23 under class 1 and is linked to series 3 through Auto_News_Car.
            Sql("insert into Auto_News(Item_Name_Chang,Item_Name_Duan,If_Post,If_Good,Views,Create_Time,News_Class_ID,If_Link,User_ID,If_Gu_Ding,Rank,News_Class_Pid,Postion_ID) values('A4L prices','A4L prices',1,0,0,'2024-05-02',23,0,1,0,0,1,0)",
                "insert into Auto_News_Car(Car_ID,News_ID,News_Class_ID,News_Class_Pid,Create_Time) values(3,2,23,1,'2024-05-02')");
            // The id joins the class and the page number with an underscore, here class 23, page
            // 1.
            var car = Get(new carController(), "/car/3/articles/23_1");

            var page = (ViewResult)car.articles(3, "23_1");

            // The class tabs link under the same series, one of them to class 29.
            Assert.Contains("href=\"/car/3/articles/29_1\">导购</a>", (string)page.ViewData["news_type"]);
            Assert.Equal("A4L prices", ((View_Mode_Car_Articles)page.Model).Auto_Newss.Single().Auto_News.Item_Name_Chang);
        }

        [Fact]
        public void Compare_takes_the_cars_the_visitor_picks_in_their_order()
        {
            var pk = Get(new pkController(), "/pk/index", "carIDs=102,101");

            // The action's argument is null, so the cars come from the carIDs query value. They
            // come back in the posted order 102, 101, not sorted by ID.
            var result = (ViewResult)pk.Index(null);

            var model = (View_Model_Pk_Index)result.Model;
            Assert.Equal(new[] { "45 TFSI quattro", "40 TFSI" }, model.Auto_Can_Shu.Select(c => c.车型名称));
            Assert.Equal(new[] { "265", "190" }, model.Auto_Fa_Dong_Ji.Select(f => f.最大马力));
            // The compare page's config JSON names each car's spec ID.
            Assert.Contains("\"specid\": 101", (string)result.ViewData["brand_config"]);
        }

        [Fact]
        public void The_photo_list_pages_by_the_size_its_pager_counts()
        {
            // 35 photo sets in class 11 under class 10. Set i is stamped at 10:(10+i), so a higher
            // i is newer.
            for (int i = 1; i <= 35; i++)
                Sql("insert into Auto_News(Item_Name_Chang,If_Post,If_Good,Views,Create_Time,News_Class_ID,If_Link,News_type,User_ID,If_Gu_Ding,Rank,News_Class_Pid,Postion_ID) values('set " + i + "',1,0,0,'2024-06-01 10:" + (10 + i) + ":00',11,0,'photo',0,0,0,10,0)");

            Func<string, ViewResult> list = id => (ViewResult)Get(new tupianController(), "/tupian/list/" + id).list(id);

            // The first page holds 32 sets.
            Assert.Equal(32, ((View_Mode_Tupian_Index)list("11").Model).list_Auto_News.Count);
            ViewResult second = list("11_2");
            // 35 sets at 32 per page leave 3 for page two, and newest first these are set 3, 2 and
            // 1.
            Assert.Equal(new[] { "set 3", "set 2", "set 1" }, ((View_Mode_Tupian_Index)second.Model).list_Auto_News.Select(n => n.Item_Name_Chang));
            Assert.Contains("/tupian/list/11_1", (string)second.ViewData["mypage"]);
            // The pager of page two links back to page 1 and has no page 3.
            Assert.DoesNotContain("/tupian/list/11_3", (string)second.ViewData["mypage"]);
        }

        [Fact]
        public void A_video_page_shows_the_video_and_its_body()
        {
            // The video gets ID 40 and a body row for that ID.
            Sql("insert into Auto_News(News_ID,Item_Name_Chang,Item_Name_Duan,If_Post,If_Good,Views,Create_Time,News_Class_ID,If_Link,News_type,User_ID,If_Gu_Ding,Rank,News_Class_Pid,Postion_ID,Memo_Sum) values(40,'A4L test drive','A4L drive',1,0,12,'2024-06-01',13,0,'video',0,0,0,12,0,'')",
                "insert into Auto_News_Main(News_ID,News_Html) values(40,'<p>Full test drive on video</p>')");
            var video = Get(new VideoController(), "/video/Showvideo", "News_ID=40");

            var data = ((ViewResult)video.Showvideo()).ViewData;

            Assert.Equal("A4L test drive", data["Item_Name_Chang"]);
            // The share snippet comes from the Auto_Sys_Wei_Bo row updated in the constructor.
            Assert.Equal("<i>share</i>", data["share"]);
        }

        [Fact]
        public void The_video_searchs_sort_and_page_links_stay_on_the_search()
        {
            // 21 video clips with views 1 to 21.
            for (int i = 1; i <= 21; i++)
                Sql("insert into Auto_News(Item_Name_Chang,Item_Name_Duan,If_Post,If_Good,Views,Create_Time,News_Class_ID,If_Link,News_type,User_ID,If_Gu_Ding,Rank,News_Class_Pid,Postion_ID,Memo_Sum) values('clip " + i + "','clip',1,0," + i + ",'2024-06-01',13,0,'video',0,0,0,12,0,'')");
            var data = ((ViewResult)Get(new VideoController(), "/video/search/0_0_1").Search("0_0_1")).ViewData;

            // The sort link keeps the search's own id in its URL.
            Assert.Contains("href='/video/search/0_0_1'>播放最多", (string)data["orderby"]);
            // 21 clips are more than one page holds, so there is a link to page 2, with _2 added
            // to the search id.
            Assert.Contains("/video/Search/0_0_1_2", (string)data["mypage"]);
        }

        [Fact]
        public void A_question_asked_on_a_cars_page_is_written_and_shown_with_its_answer_and_one_without_the_check_code_is_refused()
        {
            var ask = Get(new carController(), "/car/3/OnlineQAsub");
            // The ask page puts a check code in ViewData as CreatePass, which the form posts back.
            string pass = (string)((ViewResult)ask.OnlineQAsub(3)).ViewData["CreatePass"];

            // An empty check code is refused.
            Assert.Contains("\"status\":\"n\"", Send(new Siteserver.Car_Brand(), "type=Add_Car_Message", "Pid=3&CreatePass=&Title=Fuel?&User_Name=Li&Tel=13900139000"));
            Assert.Contains("\"status\":\"y\"", Send(new Siteserver.Car_Brand(), "type=Add_Car_Message", "Pid=3&CreatePass=" + pass + "&Title=Fuel%3F&User_Name=Li&Tel=13900139000"));
            // The answer is set directly in the table, marking the question answered.
            Sql("update Auto_Company_Message set If_Ok=1, Reply='6.5 l' where Title='Fuel?'");

            var page = Get(new carController(), "/car/3/OnlineQA");
            var model = (View_Mode_Index_OnlineQA)((ViewResult)page.OnlineQA(3)).Model;
            Auto_Company_Message message = model.Auto_Company_Messages.Single();
            // A question from a car page belongs to no dealer, so its Company_ID is 0.
            Assert.Equal(new object[] { "Fuel?", "Li", 0, true, "6.5 l" }, new object[] { message.Title, message.User_Name, message.Company_ID, message.If_Ok, message.Reply });
            Assert.Equal(1, model.Message_Count);
        }
    }
}
