/*
 * Renders whole theme pages and single tag strings from template/default through PageTemplate_s
 * and Tempinc, after seeding news and a priced dealer through Entity Framework. The tags' SQL
 * reaches the same database through the TDS side that the base class starts. The tests check the
 * rendered HTML, including the text a failing tag leaves in its own place. One test sets the
 * current skin in DataCache and removes it in a finally block, so later tests see the default skin
 * again.
 */
using System;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using DoMain.DB_Context;
using DoMain.Models;
using DoMain.Repository;
using SeldaNor.Areas.Manage.Controllers;
using ttemplate;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The template engine (ttemplate) on the shipped theme template/default, its tags' SQL run through the TDS side.</summary>
    public class TemplateTests : StandInDatabase
    {
        static TemplateTests()
        {
            // The engine joins "template/" to the base directory, which a web host gives with its trailing separator.
            var setup = (AppDomainSetup)typeof(AppDomain).GetMethod("getSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppDomain.CurrentDomain, null);
            // Trimming and then adding back one slash gives exactly one trailing separator whether
            // or not the directory had one: "/x/bin" and "/x/bin/" both become "/x/bin/".
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        }

        static void News(string title, int classId, int daysAgo)
        {
            using (var db = new Soltato_DB())
            {
                // Each article is saved on its own, so ids follow call order, and daysAgo moves
                // Create_Time back so that a tag's date window can be tested.
                db.Auto_Newss.Add(new Auto_News { Item_Name_Chang = title, News_Class_ID = classId, If_Post = true, Link = "/news/" + title + ".html", Create_Time = DateTime.Now.AddDays(-daysAgo) });
                db.SaveChanges();
            }
        }

        static void PricedDealer()
        {
            using (var db = new Soltato_DB())
            {
                // The dealer, brand, model and price rows join on User_ID 10, Brand_ID 2 and
                // Car_ID 1, giving the price tag a guide price of 30.5 and a dealer price of 27.8
                // to render.
                db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = 10, Company_Short_Name = "Audi 4S", Xiao_Shou_Tel = "0574-1111", Theme_ID = 4 });
                db.Auto_Car_Brands.Add(new Auto_Car_Brand { Brand_ID = 2, Brand_Name = "FAW-Audi", Pid = 1, Create_Time = DateTime.Now });
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 1, Brand_ID = 2, 车型名称 = "A4L 2.0T", 厂商指导价 = 30.5 });
                db.Auto_Car_Prices.Add(new Auto_Car_Price { User_ID = 10, Car_ID = 1, Dealer_Price = 27.8, Sale_Info = "3000 off", Price_Date = DateTime.Now });
                db.SaveChanges();
            }
        }

        [Fact]
        public void The_news_list_page_is_generated_with_its_tags_data()
        {
            News("A4L-launched", 2, 0);
            PricedDealer();
            // ConvertTags reads the named page from the theme and replaces every tag with its
            // rows, while leaving Razor calls such as the footer partial untouched.
            string page = new PageTemplate_s().ConvertTags("temp_news_list.html");
            Assert.Contains("A4L-launched</a>", page);
            Assert.Contains("A4L 2.0T</a> 指导价 30.5 报价 27.8 3000 off", page);
            Assert.Contains("@Html.Partial(\"~/Views/Shared/footer.cshtml\")", page);
            Assert.DoesNotContain("<%tag", page);
        }

        [Fact]
        public void The_tag_wizard_previews_the_tag_in_its_cookie()
        {
            News("Civic", 2, 0);
            var c = Get(new templateController(), "/Manage/template/label");
            // The cookie is added after Get, because Get creates the HttpContext.Current whose
            // request label reads. The value is URL-encoded and wrapped in an HTML comment, and
            // code comes back decoded and unwrapped.
            HttpContext.Current.Request.Cookies.Add(new HttpCookie("tag_code", HttpUtility.UrlEncode("<!--<%tag(table=auto_news temp=news count=5)%>-->")));
            ViewDataDictionary view = ((ViewResult)c.label()).ViewData;
            Assert.Equal("<%tag(table=auto_news temp=news count=5)%>", view["code"]);
            Assert.Contains("Civic</a>", (string)view["html"]);
        }

        [Fact]
        public void A_news_tag_takes_the_top_of_its_class_within_its_date_window_and_pages()
        {
            News("old", 2, 40);
            News("other-class", 3, 0);
            News("second", 2, 2);
            News("first", 2, 1);
            // Class 2 with a 30-day window leaves "first" (1 day back) and "second" (2 days back),
            // newest first. "old" is 40 days back and "other-class" sits in class 3.
            string html = new Tempinc().Hope_HtmlResult("<%tag(table=auto_news temp=news classid=(2) count=5 datediff=30)%>");
            Assert.Matches("first</a>.*second</a>", html);
            Assert.DoesNotContain("old</a>", html);
            Assert.DoesNotContain("other-class", html);

            // In the window's order of first, second, count=1,2 yields second alone and leaves out
            // the top row.
            html = new Tempinc().Hope_HtmlResult("<%tag(table=auto_news temp=news classid=(2) count=1,2 datediff=30)%>");
            Assert.Contains("second</a>", html);
            Assert.DoesNotContain("first</a>", html);
        }

        [Fact]
        public void A_price_tag_gives_each_dealer_its_latest_price_and_no_rows_give_the_empty_text()
        {
            // Before any price row exists, the tag renders only the empty-data text.
            Assert.Equal("暂无数据！", new Tempinc().Hope_HtmlResult("<%tag(table=Auto_Car_Price temp=price count=5)%>"));
            PricedDealer();
            string html = new Tempinc().Hope_HtmlResult("<%tag(table=Auto_Car_Price temp=price count=5)%>");
            // The host is stripped from the links so that only paths are compared.
            Assert.Contains("<a href=\"/dealer/10/cars/1\">A4L 2.0T</a> 指导价 30.5 报价 27.8 3000 off <a href=\"/dealer/10\">Audi 4S</a> 0574-1111", html.Replace("http://localhost", ""));
        }

        [Fact]
        public void A_tag_without_table_or_with_a_missing_template_file_renders_the_error_in_its_place()
        {
            // A tag without a table renders its error message in the tag's place, keeping the
            // markup around it.
            Assert.Equal("<p>数据表不能为空！</p>", new Tempinc().Hope_HtmlResult("<p><%tag(temp=news)%></p>"));
            News("x", 2, 0);
            // A missing tag template renders the file exception's message where the tag stood.
            Assert.Matches("^<p>Could not find file .*/template/default/tag/none.html.*</p>$", new Tempinc().Hope_HtmlResult("<p><%tag(table=auto_news temp=none)%></p>"));
            Assert.Equal("", new PageTemplate_s().ConvertTags("temp_none.html"));

            // A skin without its own common footer takes the default skin's.
            DataCache.SetCache("Rep_template_cur_get_cur_0", new template_cur { value = "blue" });
            // The cache entry is removed in finally so that the "blue" skin cannot reach later
            // tests, which run one at a time.
            try { Assert.StartsWith("<div class=\"footer\">", new PageTemplate_s().Convert_common_Tags("temp_footer.html")); }
            finally { DataCache.DeleteCache("Rep_template_cur_get_cur_0"); }
        }
    }
}
