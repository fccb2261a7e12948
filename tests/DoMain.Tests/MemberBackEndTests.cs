/*
 * Tests drive the member back ends of the used-car dealer, driving school, coach and rental areas
 * through real handlers, controllers and authorize attributes, with the logged-in member's
 * identity in the session or in the ulogin cookie. The constructor seeds area "1" and car 10,
 * which every test reuses. Member adds a checked VIP company member with login, company and
 * contact rows. Login, With and SendWith carry that member's cookie into handler and controller
 * requests. Authorize runs an authorize attribute against a dummy action: a null Result means the
 * member got in, and a RedirectResult means the attribute refused the member.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Authorization;
using DoMain.DB_Context;
using DoMain.Models;
using SeldaNor.Controllers;
using UserServerce;
using Xunit;
using UErshou = SeldaNor.Areas.UErshou.Controllers;
using UJiaXiao = SeldaNor.Areas.UJiaXiao.Controllers;
using UJiaoLian = SeldaNor.Areas.UJiaoLian.Controllers;
using UZulin = SeldaNor.Areas.UZulin.Controllers;

namespace DoMain.Tests
{
    /// <summary>The member back ends of used-car dealers (UErshou), driving schools (UJiaXiao), coaches (UJiaoLian) and
    /// rental companies (UZulin), as a logged-in member's request reaches them.</summary>
    public class MemberBackEndTests : StandInDatabase
    {
        public MemberBackEndTests()
        {
            using (var db = new Soltato_DB())
            {
                // The configured area and the one area row share ID "1", matching the Area_ID that
                // Member gives each login, so area lookups in the handlers find a shown area.
                db.Auto_Sys_Configs.Single().Area_ID = "1";
                db.Auto_Areas.Add(new Auto_Area { Area_ID = "1", Name = "Haishu", City_ID = "c1", If_Show = true });
                AddAudiA4L(db);
                // Car 10 carries a guide price of 30.5 and brand 3, which the car-posting and
                // rental tests refer to as Car_ID=10 and xilie=3.
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 10, 车型名称 = "A4L 40 TFSI", 厂商指导价 = 30.5, Brand_ID = 3, Create_Time = DateTime.Now });
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Writes one login, one company and one contact row under the same User_ID, all with
        /// password 123456 and VIP time running 30 days from now, so the handlers' checked and VIP
        /// checks pass.
        /// </summary>
        static void Member(int id, int userType, string name)
        {
            using (var db = new Soltato_DB())
            {
                db.Auto_Logins.Add(new Auto_Login { User_ID = id, User_Name = name, Pass_Word = Md5Of123456, User_Type = userType, If_Check = true, If_Vip = true, Area_ID = "1", Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = id, Company_Name = name, Company_Short_Name = name, Vip_Begin_Time = DateTime.Now, Vip_End_Time = DateTime.Now.AddDays(30), Message_Count = 0 });
                db.Auto_Persons.Add(new Auto_Person { User_ID = id, Name = "Wang", Tel = "13800000005" });
                db.SaveChanges();
            }
        }

        /// <summary>Logs in at /Passport/login's handler and gives the ulogin cookie it sets.</summary>
        HttpCookie Login(string name)
        {
            // The login handler must reply with its success text; otherwise the cookie read below
            // would belong to no login, so the test stops here.
            Assert.Contains("验证成功", Send(new Sev_Image(), "type=Login_Check", "username=" + name + "&password=123456"));
            // Send leaves the handler's context as HttpContext.Current, so the cookie that the
            // login handler set on its response is read from there.
            return HttpContext.Current.Response.Cookies["ulogin"];
        }

        /// <summary>
        /// The controller must already have a request context, built by Get, before the cookie can
        /// go on its Request; callers therefore wrap Get(...) in With.
        /// </summary>
        T With<T>(T controller, HttpCookie cookie) where T : Controller
        {
            controller.Request.Cookies.Add(cookie);
            return controller;
        }

        /// <summary>
        /// Builds its own request rather than using Send, because the cookie has to be on the
        /// request before ProcessRequest runs and reads it.
        /// </summary>
        string SendWith(IHttpHandler handler, HttpCookie cookie, string query, string form)
        {
            var output = new System.IO.StringWriter();
            HttpContext context = Request("Server/x.ashx", query, form, output);
            context.Request.Cookies.Add(cookie);
            handler.ProcessRequest(context);
            // Flushing pushes the buffered response into the StringWriter; without it the returned
            // string could be empty.
            context.Response.Flush();
            return output.ToString();
        }

        /// <summary>
        /// The attribute needs a full AuthorizationContext, so errorController.Index serves as the
        /// action. If no request exists yet, a request for "/" is made so the session set by the
        /// test is still visible.
        /// </summary>
        AuthorizationContext Authorize(AuthorizeAttribute attribute)
        {
            var controller = new errorController();
            var context = new AuthorizationContext(
                new ControllerContext(new HttpContextWrapper(HttpContext.Current ?? Request("/")), new RouteData(), controller),
                new ReflectedActionDescriptor(typeof(errorController).GetMethod("Index"), "Index", new ReflectedControllerDescriptor(typeof(errorController))));
            attribute.OnAuthorization(context);
            return context;
        }

        [Fact]
        public void A_used_car_dealer_adds_a_car_that_its_back_end_counts_and_the_public_list_shows()
        {
            Member(1, 7, "ershou");
            using (var db = new Soltato_DB())
            {
                // Switches on the check of company-posted used cars; the test still expects the
                // new car in both the member count and the public list.
                db.Auto_Sys_Configs.Single().Company_2car_Check = true;
                db.SaveChanges();
            }
            Login("ershou");

            Assert.Contains("添加成功", Send(new Sev_Ershou(), "type=fabu", "Car_ID=10&Car_Bian_Su=1&Car_Body=&Che_Pai_Area=1&Month=3&Year=2020&Person_Type=1" +
                "&Car_Color=1&Car_describe=fine&Car_Desk=&Price=18.5&Car_Distance=3.2&Car_Pai_Liang=2&Car_Qulity_ID=1&If_Bao_Yang=0&pic_p_list=&Title=A4L+2020&Car_oil=&Car_Seat=&pic_p_first="));

            var admin = (ViewResult)Get(new UErshou.AdminController(), "/UErshou/Admin/Index").Index();
            Assert.Equal(1, admin.ViewData["allcount"]);
            // The all-zero filter segments with page 1 list every shown car, so the one car posted
            // above is the single entry.
            var list = (ViewResult)Get(new ershouController(), "/ershou/list/0_0_0_0_0_0_0_0_1").list("0_0_0_0_0_0_0_0_1");
            Assert.Equal("A4L 2020", ((View_Mode_Ershou_Index)list.Model).Auto_2car.Single().Title);
        }

        [Fact]
        public void A_coach_adds_a_course_and_the_school_approves_the_coach_with_the_course()
        {
            Member(2, 8, "school");
            var teacher = new Auto_Teacher { User_Name = "coach", Name = "Sun", Company_ID = 2, Area_ID = "1", Pic_path = "", Create_Time = DateTime.Now, Last_Time = DateTime.Now };
            using (var db = new Soltato_DB())
            {
                db.Auto_Teachers.Add(teacher);
                db.SaveChanges();
            }
            // The coach's identity sits in the same session keys the member login uses, so the
            // JiaoLian attribute admits it without a real login.
            Session["d_user_name"] = "coach";
            Session["d_User_ID"] = teacher.Teacher_ID;
            Assert.Null(Authorize(new JiaoLianAuthorizeAttribute()).Result);
            Assert.Contains("添加成功", Send(new Sev_Teacher(), "type=KechengAdd", "Title=C1&Price=3800&End_Time=2027-06-30&lession=301&editorValue=weekends"));
            // Another member ID in the session cannot delete the course, because the course
            // belongs to the coach who added it.
            Session["d_User_ID"] = 99;
            Assert.Contains("删除失败", Send(new Sev_Teacher(), "type=Dele", "Price_ID=1"));

            // Switching the session to school 2 lets the Post call act for the school that owns
            // the coach; state=0 yields State 1 in the reply.
            Session["d_User_ID"] = 2;
            Assert.Contains("\"State\":\"1\"", Send(new Sev_Teacher(), "type=Post", "teacher_ID=" + teacher.Teacher_ID + "&name=&state=0"));
            var school = (ViewResult)Get(new UJiaXiao.AdminController(), "/UJiaXiao/Admin/Index").Index();
            // After the approval, the school's counts read one coach in total, one passed and none
            // refused.
            Assert.Equal(new object[] { 1, 1, 0 }, new[] { school.ViewData["All_Count"], school.ViewData["pass"], school.ViewData["nopass"] });

            Session["d_User_ID"] = teacher.Teacher_ID;
            var coach = (ViewResult)Get(new UJiaoLian.AdminController(), "/UJiaoLian/Admin/Index").Index();
            Assert.Equal(new object[] { "school", 1 }, new[] { coach.ViewData["School_Name"], coach.ViewData["lession_NO"] });
            // The approval also marks the coach's course as posted, not just the coach.
            using (var db = new Soltato_DB())
                Assert.True(db.Auto_Xue_Che_Prices.Single().If_Post);
        }

        [Fact]
        public void A_coach_registers_at_its_school_which_approves_it_and_logs_in_to_its_back_end_that_refuses_the_school()
        {
            Member(2, 8, "school");
            Session["reg_gif"] = "k7Pq";
            // The session code "k7Pq" is answered with "k7pq", so the register handler compares
            // codes without regard to case; Company=2 ties the new coach to school 2.
            Assert.Contains("添加成功", Send(new Sev_Auto_Company_Info(), "type=register", "User_Name=coach&Company_Type=14&Company=2&Pass_Word=123456" +
                "&city=1&Name=Sun&Email=sun@example.com&Xiao_Shou_Tel=13900000003&Address=&Company_Name=Sun&seccode=k7pq"));
            Session["d_User_ID"] = 2;
            Send(new Sev_Teacher(), "type=Post", "teacher_ID=3&name=&state=0");
            Assert.Contains("\"y\"", Send(new Serverces.Sev_User_Company(), "type=Check", "User_ID=3"));
            using (var db = new Soltato_DB())
            {
                // the VIP that the admin gives at /Manage/User/User_Company_Edit
                db.Auto_Logins.Find(3).If_Vip = true;
                db.Auto_Company_Infos.Find(3).Vip_End_Time = DateTime.Now.AddDays(30);
                db.SaveChanges();
            }

            // The login reply carries the member type 14 that registration stored from
            // Company_Type.
            Assert.Contains("\"status\":\"14\"", Send(new Sev_Image(), "type=Login_Check", "username=coach&password=123456"));
            Assert.Null(Authorize(new JiaoLianAuthorizeAttribute()).Result);
            var coach = (ViewResult)Get(new UJiaoLian.AdminController(), "/UJiaoLian/Admin/Index").Index();
            Assert.Equal(new object[] { "school", true }, new object[] { coach.ViewData["School_Name"], ((Auto_Teacher)coach.Model).If_Post });

            // Logging in as the school replaces the coach's session identity, so the coach area's
            // attribute now redirects.
            Login("school");
            Assert.IsType<RedirectResult>(Authorize(new JiaoLianAuthorizeAttribute()).Result);
        }

        /// <summary>School 2 with coach 4's course 1 (class 301).</summary>
        static void Course()
        {
            // Seeds school 2 with course 1 of coach 4 in class 301; no Auto_Teacher row is
            // written, so the coach exists only as the Teacher_ID on the course and its sign-ups.
            Member(2, 8, "school");
            using (var db = new Soltato_DB())
            {
                db.Auto_Xue_Che_Prices.Add(new Auto_Xue_Che_Price { Price_ID = 1, Title = "C1", Class_ID = 301, Teacher_ID = 4, Company_ID = 2, Create_Time = DateTime.Now, End_Time = DateTime.Now, Vip_Begin_Time = DateTime.Now, Vip_End_Time = DateTime.Now });
                // The class row goes in by SQL so it carries exactly the ID 301 that Class_ID
                // refers to.
                db.Database.ExecuteSqlCommand("insert into Auto_Class(Class_ID, Item_Name, Pid, Type, Rank) values(301, 'Part 2', 30, 1, 0)");
                db.SaveChanges();
            }
        }

        [Fact]
        public void A_coach_lists_the_sign_ups_of_the_course_and_sets_their_state()
        {
            Course();
            using (var db = new Soltato_DB())
            {
                db.Auto_Xue_Che_BMs.Add(new Auto_Xue_Che_BM { Price_ID = 1, Teacher_ID = 4, User_Name = "Zhou", Tel = "13600000006", title = "C1", Create_Time = DateTime.Now });
                db.SaveChanges();
            }
            // The session names coach 4, the Teacher_ID of course 1, so the sign-up list shows
            // that course's one sign-up.
            Session["d_User_ID"] = 4;

            var baomin = (ViewResult)Get(new UJiaoLian.WebsiteController(), "/UJiaoLian/Website/BaoMin").BaoMin();
            Assert.Equal(1, baomin.ViewData["Count"]);
            Assert.Contains("\"User_Name\":\"Zhou\"", Send(new Sev_Teacher(), "type=Sele_Bao_Ming_First"));
            // Coach 5 owns no course, so its edit of sign-up 1 fails; the row's state stays
            // untouched until coach 4 sets it to 1.
            Session["d_User_ID"] = 5;
            Assert.Contains("修改失败", Send(new Sev_Teacher(), "type=BaoMin_Edit", "Bao_Min_ID=1&state=2&Remake=no"));
            Session["d_User_ID"] = 4;
            Assert.Contains("修改成功", Send(new Sev_Teacher(), "type=BaoMin_Edit", "Bao_Min_ID=1&state=1&Remake=called"));
            using (var db = new Soltato_DB())
                Assert.Equal(1, db.Auto_Xue_Che_BMs.Single().State);
        }

        [Fact]
        public void Sign_ups_from_the_schools_public_and_mobile_pages_are_listed_for_the_coach()
        {
            Course();
            // The public page and the mobile page each write a sign-up for course 1, which carries
            // Teacher_ID 4; neither request names the coach.
            Get(new jiaxiaoController(), "/jiaxiao/Car_Order_Add", "company_ID=2&price_ID=1&title=C1&price=3800&price_type=C1&Name=Zhou&Tel=13600000006&Remake=").Car_Order_Add();
            Get(new wapController(), "/wap/add_xueche_order", "Company_ID=2&Price_ID=1&price=3800&price_type=C1&title=C1&name=Qian&tel=13500000007").add_xueche_order();
            Session["d_User_ID"] = 4;

            string list = Send(new Sev_Teacher(), "type=Sele_Bao_Ming_First");
            Assert.Contains("\"User_Name\":\"Zhou\"", list);
            Assert.Contains("\"User_Name\":\"Qian\"", list);
            // A coach with no course sees neither sign-up, so the list filters by the coach in the
            // session.
            Session["d_User_ID"] = 5;
            Assert.DoesNotContain("Zhou", Send(new Sev_Teacher(), "type=Sele_Bao_Ming_First"));
        }

        [Fact]
        public void A_rental_company_logged_in_by_its_cookie_adds_a_price_once_and_lists_a_booking()
        {
            Member(3, 9, "rental");
            // The rental member logs in by cookie only; its ulogin_id value is the User_ID 3 given
            // to Member.
            HttpCookie ulogin = Login("rental");
            Assert.Equal("3", ulogin["ulogin_id"]);

            const string price = "Pid=1&xilie=3&day_price=300&week_price=1800&month_price=6000&yajing=5000&baoxianfei=50";
            Assert.Contains("添加成功", SendWith(new Sev_zulin_price(), ulogin, "type=Addzulin_price", price));
            // Sending the same model and series again is refused with the already-exists message
            // instead of a second price row.
            Assert.Contains("已存在该车型报价", SendWith(new Sev_zulin_price(), ulogin, "type=Addzulin_price", price));
            var edit = (ViewResult)With(Get(new UZulin.CRMController(), "/UZulin/CRM/PriceEdit/1"), ulogin).PriceEdit(1);
            Assert.Equal(new object[] { "A4L", 3, "rental" }, new object[] { ((Auto_zulin_price)edit.Model).brand_name, ((Auto_zulin_price)edit.Model).company_ID, ((Auto_zulin_price)edit.Model).company_name });
            // The form claims company 9, yet the stored row keeps company 3, so the edit takes the
            // company from the cookie, not from the form; only day_price changes, 300 to 280.
            Assert.Contains("修改成功", SendWith(new Sev_zulin_price(), ulogin, "type=editzulin_price", price.Replace("300", "280") + "&zulin_ID=1&company_ID=9"));
            using (var db = new Soltato_DB())
                Assert.Equal(new object[] { 280.0, 3 }, new object[] { db.Auto_zulin_prices.Single().day_price, db.Auto_zulin_prices.Single().company_ID });

            // A public booking for company 3 is what the rental back end counts in its online
            // list.
            Get(new zulinController(), "/zulin/add_message", "Company_ID=3&Pid=3&User_Name=Qian&Tel=13500000007&Title=book+A4L").add_message();
            var bookings = (ViewResult)With(Get(new UZulin.CRMController(), "/UZulin/CRM/OnlineQA"), ulogin).OnlineQA();
            Assert.Equal(1, bookings.ViewData["Count"]);
        }

        [Fact]
        public void Each_back_end_refuses_a_member_of_another_type()
        {
            // Two members of different types exist so each attribute can be tried with a member
            // that is logged in but of the wrong type.
            Member(1, 7, "ershou");
            Member(3, 9, "rental");
            HttpCookie ershouCookie = Login("ershou");

            Assert.Null(Authorize(new ErShouAuthorizeAttribute()).Result);
            // Puts the used-car dealer's cookie on a new current request, so the zulin attribute
            // sees a valid cookie of the wrong member type and still redirects.
            Get(new errorController(), "/UZulin/Account").Request.Cookies.Add(ershouCookie);
            Assert.IsType<RedirectResult>(Authorize(new ZulinAuthorizeAttribute()).Result);
            Assert.IsType<RedirectResult>(Authorize(new JiaXiaoAuthorizeAttribute()).Result);
            Assert.IsType<RedirectResult>(Authorize(new JiaoLianAuthorizeAttribute()).Result);

            // After the rental member logs in, the used-car attribute refuses it as well, so the
            // check works in both directions.
            Login("rental");
            Assert.IsType<RedirectResult>(Authorize(new ErShouAuthorizeAttribute()).Result);
        }

        [Fact]
        public void A_coach_with_more_than_15_courses_lists_them_newest_first_with_the_days_left_of_a_pin()
        {
            Member(2, 8, "school");
            var teacher = new Auto_Teacher { User_Name = "coach", Name = "Sun", Company_ID = 2, Area_ID = "1", Pic_path = "", Create_Time = DateTime.Now, Last_Time = DateTime.Now };
            var c1 = new Auto_Class { Item_Name = "C1" };
            using (var db = new Soltato_DB())
            {
                db.Auto_Teachers.Add(teacher);
                db.Auto_Classs.Add(c1);
                db.SaveChanges();
                // Course 15, the newest, was pinned ten days ago until three days from now.
                for (int i = 0; i < 16; i++)
                    db.Auto_Xue_Che_Prices.Add(new Auto_Xue_Che_Price { Title = "course " + i, Teacher_ID = teacher.Teacher_ID, Company_ID = 2, Class_ID = c1.Class_ID, Create_Time = DateTime.Now.AddMinutes(i),
                        End_Time = DateTime.Now, If_Top = i == 15, Vip_Begin_Time = DateTime.Now.AddDays(-10), Vip_End_Time = i == 15 ? DateTime.Now.AddDays(3).AddHours(1) : DateTime.Now.AddDays(-1) });
                db.SaveChanges();
            }
            Session["d_User_ID"] = teacher.Teacher_ID;

            var rows = Newtonsoft.Json.Linq.JArray.Parse(Send(new Sev_Teacher(), "type=Sele_Lession_First"));

            // Sixteen courses give fifteen rows, so the first page holds fifteen; the unpinned
            // course 14 shows an empty day text.
            Assert.Equal(15, rows.Count);
            Assert.Equal(new[] { "course 15", "course 14" }, rows.Take(2).Select(r => (string)r["Title"]));
            Assert.Equal(new[] { "置顶还剩3天", "" }, rows.Take(2).Select(r => (string)r["day"]));
        }
    }
}
