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
    /// <summary>The public pages of issue 12 (news, site pages, company search, tools, group buying, topics).</summary>
    public class PublicPageTests : StandInDatabase
    {
        /// <summary>The site's area (Auto_Sys_Config.Area_ID), its city and province, as the installer leaves them.</summary>
        public PublicPageTests()
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Provinces.Add(new Auto_Province { Province_ID = "330000", Name = "Zhejiang" });
                db.Auto_Citys.Add(new Auto_City { City_ID = "3302", Name = "Ningbo", Province_ID = "330000" });
                db.Auto_Areas.Add(new Auto_Area { Area_ID = "330201", Name = "Haishu", City_ID = "3302", If_Show = true });
                db.Auto_Sys_Configs.Single().Area_ID = "330201";
                db.SaveChanges();
            }
        }

        /// <summary>A news class under a parent class, and news in it; gives the class's id.</summary>
        static int News(params Auto_News[] news)
        {
            using (var db = new Soltato_DB())
            {
                var parent = db.Auto_News_Classs.Add(new Auto_News_Class { News_Class_Name = "News" });
                db.SaveChanges();
                var child = db.Auto_News_Classs.Add(new Auto_News_Class { News_Class_Name = "Industry", Pid = parent.News_Class_ID });
                db.SaveChanges();
                foreach (Auto_News n in news)
                {
                    n.News_Class_ID = child.News_Class_ID;
                    n.News_Class_Pid = parent.News_Class_ID;
                }
                db.Auto_Newss.AddRange(news);
                db.SaveChanges();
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
                db.Auto_News_Cars.Add(new Auto_News_Car { News_ID = 1, Car_ID = 3 });
                db.Auto_News_Cars.Add(new Auto_News_Car { News_ID = 2, Car_ID = 3 });
                db.SaveChanges();
            }
            var xinwen = Get(new xinwenController(), "/xinwen/Shownews", "News_ID=1");

            var page = (ViewResult)xinwen.Shownews();

            Assert.Equal("A4L price cut", page.ViewData["Item_Name_Chang"]);
            Assert.Equal("<p>body</p>", page.ViewData["Memory_Html"]);
            Assert.Equal("Industry", page.ViewData["News_Class_Name_list"]);
            Assert.Equal("10.5-18.9万", page.ViewData["car_price"]);
            Assert.Contains("A4L road test", (string)page.ViewData["car_News"]);
        }
    }
}
