/*
 * Seeds two signed-up members, then acts as one or the other by writing the session that sign-in
 * leaves. Handlers are driven through Send and controller actions through Get. Changes made
 * through the handlers are read back from the actions' ViewData or model, so each test follows
 * data from an edit into the pages that show it. Several tests switch member midway to check that
 * a record owned by member 1 gives member 2 an HttpNotFoundResult or an empty value. Authorization
 * is tested by running the area attributes' OnAuthorization on an AuthorizationContext built by
 * hand.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Authorization;
using DoMain.DB_Context;
using DoMain.Models;
using UserServerce;
using Xunit;
using Udealer = SeldaNor.Areas.Udealer.Controllers;
using UBiz = SeldaNor.Areas.UBiz.Controllers;

namespace DoMain.Tests
{
    /// <summary>The member back ends of dealers (Udealer) and other businesses (UBiz), as a signed-in member reaches them.</summary>
    public class MemberAreaTests : StandInDatabase
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this seeding runs before every test and
        /// each one starts from the same two members, car data and area.
        /// </summary>
        public MemberAreaTests()
        {
            using (var db = new Soltato_DB())
            {
                // Both members and the site config are placed in area 330201.
                db.Auto_Areas.Add(new Auto_Area { Area_ID = "330201", Name = "Haishu", City_ID = "330200" });
                // Member 1 has type 5 and member 2 has type 10. The authorization test relies on
                // the dealer attribute accepting only the first type and the business attribute
                // only the second.
                foreach (var member in new[] { new { id = 1, name = "dealer", type = 5, person = "Zhang" }, new { id = 2, name = "biz", type = 10, person = "Li" } })
                {
                    // Both logins store Md5Of123456, the same value SignIn puts in the session as
                    // the password, so the two match unless a test overrides it.
                    db.Auto_Logins.Add(new Auto_Login { User_ID = member.id, User_Name = member.name, Pass_Word = Md5Of123456, User_Type = member.type, If_Check = true, If_Vip = true, Area_ID = "330201", Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                    // Car and Brand hold comma-terminated ID lists. Vip_End_Time lies thirty days
                    // ahead, so the membership is still running during the test.
                    db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = member.id, Company_Name = member.name + " company", Company_Short_Name = member.name, Theme_ID = 4, Car = "3,", Brand = "2,", If_Open = true, User_Pic_Path = "/uploadfile/dealer/default.gif", Vip_End_Time = DateTime.Now.AddDays(30) });
                    // Each phone number ends with the member's id, so the two numbers differ.
                    db.Auto_Persons.Add(new Auto_Person { User_ID = member.id, Name = member.person, Tel = "1380000000" + member.id, Email = member.name + "@example.com" });
                }
                for (int theme = 1; theme <= 4; theme++)
                    db.Auto_User_Company_Themes.Add(new Auto_User_Company_Theme { Theme_Path = "/theme/" + theme });
                AddAudiA4L(db);
                // Car 10 under brand 3 is the car that the price tests list and price, and that
                // the CRM test orders.
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 10, 车型名称 = "A4L 40 TFSI", 厂商指导价 = 30.5, Brand_ID = 3, If_Make = true, 发动机 = "2.0T", Create_Time = DateTime.Now });
                db.Auto_DiPans.Add(new Auto_Di_Pan { Car_ID = 10 });
                // Find(1) expects the seeded config row to have key 1. Moving that row to 330201
                // matches the members' area.
                db.Auto_Sys_Configs.Find(1).Area_ID = "330201";
                db.Auto_CheShengs.Add(new Auto_Che_Sheng { Car_ID = 10 });
                db.SaveChanges();
            }
        }

        /// <summary>The session that Sev_Image's Login_Check leaves for this member.</summary>
        void SignIn(int id, string name)
        {
            Session["d_user_name"] = name;
            // The authorization test overrides this value to make it differ from the stored
            // Pass_Word.
            Session["d_pass_word"] = Md5Of123456;
            Session["d_User_ID"] = id;
        }

        [Fact]
        public void Account_pages_show_the_signed_in_member()
        {
            SignIn(1, "dealer");
            // Changing the avatar through Sev_Auto_Company_Info is expected to store the new path,
            // which the Account index then hands out as pic.
            Assert.Contains("修改成功", Send(new Sev_Auto_Company_Info(), "type=Avatar", "img_path=/uploadfile/dealer/me.gif"));
            Assert.Equal("/uploadfile/dealer/me.gif", ((ViewResult)Get(new Udealer.AccountController(), "/Udealer/Account").Index()).ViewData["pic"]);

            SignIn(2, "biz");
            // The page's model is member 2's Auto_Person row, so its name is Li.
            Assert.Equal("Li", ((Auto_Person)((ViewResult)Get(new UBiz.AccountController(), "/UBiz/Account/MyMobileSuccess").MyMobileSuccess()).Model).Name);
        }

        [Fact]
        public void A_price_added_in_the_dealer_area_is_counted_and_shown_on_the_dealers_public_price_list()
        {
            SignIn(1, "dealer");
            // Brand 3's car list includes car 10 before any price exists.
            Assert.Contains("\"Car_ID\":\"10\"", Send(new Sev_Dealer_Price(), "type=Sele_Car_list&brand_ID=3"));
            // brand carries a comma-terminated list of car IDs. Exactly one price row must result,
            // because Single below throws otherwise.
            Assert.Contains("添加成功", Send(new Sev_Dealer_Price(), "type=Add_Price", "brand=10,"));
            int price = new Soltato_DB().Auto_Car_Prices.Single().Price_ID;
            // In the form body "+" decodes to a space, so Sale_Info arrives as "2k off".
            Assert.Contains("修改成功", Send(new Sev_Dealer_Price(), "type=PriceEdit", "Price_ID=" + price + "&Sale_Info=2k+off&Dealer_Price=28.8&If_Good=0"));

            // The dealer's price page counts the single price that was added.
            Assert.Equal(1, ((ViewResult)Get(new Udealer.WebsiteController(), "/Udealer/Website/PriceManage").PriceManage()).ViewData["Allcount"]);
            // The public price list for company 1 must show the dealer price from the edit.
            Assert.Contains("28.8", (string)((ViewResult)Get(new SeldaNor.Controllers.dealerController(), "/dealer/1/price").price(1)).ViewData["brand_list_price"]);
        }

        [Fact]
        public void A_series_without_cars_lists_none_as_the_price_pages_read_it()
        {
            SignIn(1, "dealer");
            // Brand 2 has no cars. The reply is then a one-element array whose pagecount is the
            // string "0", not an empty array.
            Assert.Equal("[{\"pagecount\":\"0\"}]", Send(new Sev_Dealer_Price(), "type=Sele_Car_list&brand_ID=2"));
        }

        [Fact]
        public void An_order_and_an_enquiry_are_listed_in_the_dealers_CRM()
        {
            using (var db = new Soltato_DB())
            {
                // The order and the message both belong to company 1, the dealer, so member 2 owns
                // neither.
                db.Auto_Orders.Add(new Auto_Order { Name = "Chen", Tel = "13600000011", Company_ID = 1, Car_ID = 10, Brand_ID = 3, State = 1, Area_ID = "330201", Worker_ID = -1, Order_Time = DateTime.Now });
                db.Auto_Company_Messages.Add(new Auto_Company_Message { Company_ID = 1, User_Name = "Sun", Tel = "13600000012", Title = "Is the A4L in stock?", Brand_ID = 3, Create_Time = DateTime.Now, Reply_Time = DateTime.Now });
                db.SaveChanges();
            }
            SignIn(1, "dealer");

            Assert.Equal(1, ((ViewResult)Get(new Udealer.CRMController(), "/Udealer/CRM/Inquiry").Inquiry()).ViewData["count"]);
            Assert.Equal("Chen", ((Auto_Order)((ViewResult)Get(new Udealer.CRMController(), "/Udealer/CRM/InquiryEdit", "Order_ID=1").InquiryEdit()).Model).Name);
            Assert.Equal(1, ((ViewResult)Get(new Udealer.CRMController(), "/Udealer/CRM/OnlineQA").OnlineQA()).ViewData["Count"]);
            var enquiry = (ViewResult)Get(new Udealer.CRMController(), "/Udealer/CRM/OnlineQAEdit", "Message_ID=1").OnlineQAEdit();
            // brand comes back as the series name, not as ID 3.
            Assert.Equal(new object[] { "Sun", "A4L" }, new[] { enquiry.ViewData["Name"], enquiry.ViewData["brand"] });
            // id lists a non-numeric "on" entry before 1. The phone returned is the one from
            // message 1.
            Assert.Equal("13600000012", ((ViewResult)Get(new Udealer.CRMController(), "/Udealer/CRM/Sms_Send", "Type=OnlineQA&id=on,1").Sms_Send()).ViewData["tel"]);

            // Another member gets neither the order, the enquiry nor the asker's phone.
            SignIn(2, "biz");
            Assert.IsType<HttpNotFoundResult>(Get(new Udealer.CRMController(), "/Udealer/CRM/InquiryEdit", "Order_ID=1").InquiryEdit());
            Assert.IsType<HttpNotFoundResult>(Get(new Udealer.CRMController(), "/Udealer/CRM/OnlineQAEdit", "Message_ID=1").OnlineQAEdit());
            Assert.IsType<HttpNotFoundResult>(Get(new UBiz.CRMController(), "/UBiz/CRM/OnlineQAEdit", "Message_ID=1").OnlineQAEdit());
            // For member 2 the SMS page still renders, but with an empty tel.
            Assert.Equal("", ((ViewResult)Get(new Udealer.CRMController(), "/Udealer/CRM/Sms_Send", "Type=OnlineQA&id=on,1").Sms_Send()).ViewData["tel"]);
        }

        [Fact]
        public void Company_information_edited_in_the_member_areas_is_shown_there()
        {
            SignIn(1, "dealer");
            // editorValue is expected to come back as the Company_Memo view value.
            Assert.Contains("修改成功", Send(new Sev_Auto_Company_Info(), "type=Edit_CompanyIntroduction", "Company_Name=Star+Audi+4S&Company_Short_Name=Star&editorValue=Sales+and+service"));
            var index = (ViewResult)Get(new Udealer.CompanyController(), "/Udealer/Company").Index();
            Assert.Equal(new object[] { "Star Audi 4S", "Sales and service" }, new[] { ((Auto_Company_Info)index.Model).Company_Name, index.ViewData["Company_Memo"] });

            SignIn(2, "biz");
            // The business member edits the contact fields. Email is read back from ViewData, not
            // from the model.
            Assert.Contains("修改成功", Send(new Sev_Auto_Company_Info(), "type=Edit_Contect", "Hr_Person=Wang&Email=w@example.com&Xiao_Shou_Tel=0574-1&Shou_Hou_Tel=0574-2&Area_ID=330201&Address=Main+St"));
            var contact = (ViewResult)Get(new UBiz.CompanyController(), "/UBiz/Company/Contact").Contact();
            Assert.Equal(new object[] { "Wang", "Main St", "w@example.com" }, new[] { ((Auto_Company_Info)contact.Model).Hr_Person, ((Auto_Company_Info)contact.Model).Address, contact.ViewData["Email"] });
        }

        [Fact]
        public void A_member_of_another_type_or_a_wrong_password_is_sent_to_the_login_page()
        {
            // A null Result means the attribute let the request through.
            Assert.Null(Authorize(new DealerAuthorizeAttribute(), 1, "dealer", Md5Of123456));
            Assert.Null(Authorize(new BizAuthorizeAttribute(), 2, "biz", Md5Of123456));
            // A member of the other type is redirected, and the next line checks the same in the
            // other direction.
            Assert.Equal("~/Passport/login", ((RedirectResult)Authorize(new DealerAuthorizeAttribute(), 2, "biz", Md5Of123456)).Url);
            Assert.Equal("~/Passport/login", ((RedirectResult)Authorize(new BizAuthorizeAttribute(), 1, "dealer", Md5Of123456)).Url);
            // The right member with a password that does not match the stored one is sent to the
            // login page as well.
            Assert.Equal("~/Passport/login", ((RedirectResult)Authorize(new DealerAuthorizeAttribute(), 1, "dealer", "wrong")).Url);
        }

        /// <summary>
        /// Runs the attribute directly on a context built for Udealer AccountController.Index. Both
        /// attributes get this same action, so only the attribute's own checks decide the outcome.
        /// </summary>
        ActionResult Authorize(AuthorizeAttribute attribute, int id, string name, string password)
        {
            SignIn(id, name);
            // Replaces the password that SignIn set, which makes the wrong-password case possible.
            Session["d_pass_word"] = password;
            var controller = Get(new Udealer.AccountController(), "/Udealer/Account");
            var context = new AuthorizationContext(controller.ControllerContext, new ReflectedActionDescriptor(typeof(Udealer.AccountController).GetMethod("Index"), "Index",
                new ReflectedControllerDescriptor(typeof(Udealer.AccountController))));
            attribute.OnAuthorization(context);
            return context.Result;
        }

        [Fact]
        public void A_business_article_opens_for_editing_with_its_cars_and_the_picture_size_apart()
        {
            using (var db = new Soltato_DB())
            {
                // News 1 belongs to user 2, the business member, and is linked to car 3.
                db.Auto_Newss.Add(new Auto_News { News_ID = 1, User_ID = 2, Item_Name_Chang = "Winter check", Item_Name_Duan = "Winter check", News_Class_ID = 1, Create_Time = DateTime.Now });
                db.Auto_News_Cars.Add(new Auto_News_Car { News_ID = 1, Car_ID = 3 });
                db.SaveChanges();
            }
            SignIn(2, "biz");

            var edit = (ViewResult)Get(new UBiz.AdminController(), "/UBiz/Admin/NewsEdit", "ID=1").NewsEdit();
            // The linked car IDs come back as a comma-terminated list.
            Assert.Equal("3,", edit.ViewData["brand_ID"]);
            // Only the KB suffix is checked; the number in front of it is not.
            Assert.EndsWith("KB", (string)edit.ViewData["Pic_Size"]);
        }

        [Fact]
        public void A_members_news_shows_in_the_news_list_of_each_member_back_end()
        {
            SignIn(1, "dealer");
            // The reply must contain "y", the test's sign that adding the news succeeded.
            Assert.Contains("\"y\"", Send(new Serverces.Sev_News(), "type=Add_Dealer_News", "Item_Name_Chang=Spring+offer&Item_Name_Duan=Offer&Item_Color=&News_Class_ID=16&If_Good=0&Pic_Path=&brand_ID=3,&Create_Time=&Views=0&User_ID=1&editorValue=Body"));

            // Each back end's list page posts its form's news_type to the list handler.
            foreach (string page in new[] { "Udealer/Views/Website/NewsManage", "UBiz/Views/Admin/Index", "UErshou/Views/Admin/NewsManage", "UJiaXiao/Views/Admin/NewsManage", "UZulin/Views/Admin/news_admin" })
            {
                // The path climbs four levels from the output directory into SeldaNor's Areas
                // folder, so the views must sit at that place relative to the build.
                string markup = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../SeldaNor/Areas", page + ".cshtml"));
                // If the markup has no such input, Groups[1].Value is empty and the list is asked
                // with an empty news_type, which must still find the news.
                string newsType = Regex.Match(markup, "name=\"news_type\" value=\"(\\w*)\"").Groups[1].Value;
                // Every other filter is empty and state is 0, so news_type is the only thing that
                // changes across the five pages.
                Assert.Contains("Spring offer", Send(new Serverces.Sev_News(), "type=First_Sele_Dealer", "pageindex=1&News_Class_ID=&begin_time=&end_time=&itemname=&state=0&news_type=" + newsType));
            }
        }
    }
}
