/*
 * Tests call the UserServerce member handlers directly with a query, a form and the test's
 * session, and then read the database to see what the handlers wrote. Dealer seeds a company
 * member of type 5, checked or not, with a VIP account and password 123456. Car seeds car 10 of
 * brand 3 with guide price 30.5. Most tests put a member ID in the session key d_User_ID to act as
 * that dealer, then switch it to another ID to show that the handler refuses to touch rows the
 * other dealer owns. The upload and used-car tests also check files written under the site root.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;
using Authorization;
using DoMain.DB_Context;
using DoMain.Models;
using UserServerce;
using Xunit;
using UErshou = SeldaNor.Areas.UErshou.Controllers;

namespace DoMain.Tests
{
    /// <summary>UserServerce's member services (/Server/User/*.ashx), as a request with query, form and session reaches them.</summary>
    public class MemberServiceTests : StandInDatabase
    {
        /// <summary>
        /// The site root is read once per test so the static page of a posted used car can be found
        /// on disk.
        /// </summary>
        readonly string root = WebRoot;
        static void Dealer(int id, string name, bool check)
        {
            using (var db = new Soltato_DB())
            {
                // The check flag decides If_Check, letting a test pair a usable dealer with one
                // that must fail at login.
                db.Auto_Logins.Add(new Auto_Login { User_ID = id, User_Name = name, Pass_Word = Md5Of123456, User_Type = 5, If_Vip = true, If_Check = check, Area_ID = "330201", Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                db.Auto_Company_Infos.Add(new Auto_Company_Info { User_ID = id, Company_Short_Name = "Star", Vip_End_Time = DateTime.Now.AddDays(30), Car = "3," });
                db.Auto_Persons.Add(new Auto_Person { User_ID = id, Name = "Zhang", Tel = "13800000001" });
                db.SaveChanges();
            }
        }

        static void Car()
        {
            using (var db = new Soltato_DB())
            {
                AddAudiA4L(db);
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 10, 车型名称 = "A4L 40 TFSI", 厂商指导价 = 30.5, Brand_ID = 3, Create_Time = DateTime.Now });
                db.SaveChanges();
            }
        }

        [Fact]
        public void Member_login_sets_the_session_that_the_dealer_area_checks_and_refuses_a_wrong_password_or_unchecked_account()
        {
            Dealer(1, "dealer", true);
            Dealer(2, "unchecked", false);

            // A wrong password and an unchecked account get the same failure reply, so the reply
            // does not tell which of the two was at fault.
            Assert.Equal("{\"info\":\"验证失败\",\"status\":\"0\"}", Send(new Sev_Image(), "type=Login_Check", "username=dealer&password=wrong"));
            Assert.Equal("{\"info\":\"验证失败\",\"status\":\"0\"}", Send(new Sev_Image(), "type=Login_Check", "username=unchecked&password=123456"));
            Assert.Equal("{\"info\":\"验证失败\",\"status\":\"0\"}", Send(new Sev_Image(), "type=Login_Check_dw", "User_ID=1"));
            // None of the failed attempts leaves a member name in the session.
            Assert.Null(Session["d_user_name"]);
            // The success reply's status is the member's User_Type, 5 for a dealer.
            Assert.Equal("{\"info\":\"验证成功\",\"status\":\"5\"}", Send(new Sev_Image(), "type=Login_Check", "username=dealer&password=123456"));
            Assert.Equal(1, Session["d_User_ID"]);

            var controller = new SeldaNor.Controllers.errorController();
            var authorization = new System.Web.Mvc.AuthorizationContext(
                new System.Web.Mvc.ControllerContext(new HttpContextWrapper(HttpContext.Current), new System.Web.Routing.RouteData(), controller),
                new System.Web.Mvc.ReflectedActionDescriptor(typeof(SeldaNor.Controllers.errorController).GetMethod("Index"), "Index",
                    new System.Web.Mvc.ReflectedControllerDescriptor(typeof(SeldaNor.Controllers.errorController))));
            // The dealer area's attribute accepts the session that Login_Check just set, with no
            // cookie needed.
            new DealerAuthorizeAttribute().OnAuthorization(authorization);
            Assert.Null(authorization.Result);
        }

        [Fact]
        public void Admin_login_compares_the_check_image_then_the_password()
        {
            using (var db = new Soltato_DB())
            {
                // The admin account lives in Auto_Users, apart from the member logins, and admin
                // sign-in uses the f_user_name session key.
                db.Auto_Users.Add(new Auto_User { User_Name = "admin", Pass_Word = Md5Of123456, Role_ID = 1, Last_Time = DateTime.Now });
                db.SaveChanges();
            }
            Session["gif"] = "Ab3d";

            Assert.Contains("\"n\"", Send(new Sev_Image(), "type=Check_Pass_Word", "username=admin&password=123456&image=xxxx"));
            // A tried image is spent: the page fetches a new one (a new code in the session) for the next try.
            Assert.Contains("\"n\"", Send(new Sev_Image(), "type=Check_Pass_Word", "username=admin&password=123456&image=ab3d"));
            Session["gif"] = "Ab3d";
            // With a fresh image code but a wrong password, the login fails and no admin name is
            // set.
            Assert.Contains("\"n\"", Send(new Sev_Image(), "type=Check_Pass_Word", "username=admin&password=wrong&image=ab3d"));
            Assert.Null(Session["f_user_name"]);
            Session["gif"] = "Ab3d";
            Assert.Contains("\"y\"", Send(new Sev_Image(), "type=Check_Pass_Word", "username=admin&password=123456&image=ab3d"));
            Assert.Equal("admin", Session["f_user_name"]);
            using (var db = new Soltato_DB())
                Assert.Equal(1, db.Auto_Users.Single().Login_Count);
        }

        [Fact]
        public void Registration_writes_an_unchecked_company_member_and_refuses_a_wrong_check_code()
        {
            Session["reg_gif"] = "k7Pq";
            const string form = "User_Name=newdealer&Company_Type=5&Pass_Word=123456&city=330201&Name=Li&Email=li@example.com&Xiao_Shou_Tel=13900000002&Address=Main+St&Company_Name=Star+4S";

            // A wrong code is refused with its own message before the form is looked at.
            Assert.Contains("验证码错误", Send(new Sev_Auto_Company_Info(), "type=register", form + "&seccode=zzzz"));
            // A tried code is spent: the form fetches a new image (a new code in the session) after each answer.
            Assert.DoesNotContain("\"y\"", Send(new Sev_Auto_Company_Info(), "type=register", form + "&seccode=K7PQ"));
            Session["reg_gif"] = "k7Pq";
            // The code in upper case is accepted, so the comparison ignores case.
            Assert.Contains("\"y\"", Send(new Sev_Auto_Company_Info(), "type=register", form + "&seccode=K7PQ"));

            using (var db = new Soltato_DB())
            {
                Auto_Login login = db.Auto_Logins.Single();
                // The new member has type 5 from Company_Type, the same password hash that
                // Dealer's fixtures use, and If_Check false, so an administrator must check it
                // before Login_Check admits it.
                Assert.Equal(new object[] { "newdealer", Md5Of123456, 5, false }, new object[] { login.User_Name, login.Pass_Word, login.User_Type, login.If_Check });
                Assert.Equal("Star 4S", db.Auto_Company_Infos.Single(c => c.User_ID == login.User_ID).Company_Name);
                Assert.Equal("li@example.com", db.Auto_Persons.Single(p => p.User_ID == login.User_ID).Email);
            }
        }

        [Fact]
        public void A_price_enquiry_order_is_written_for_the_dealer_and_listed_in_the_dealer_area()
        {
            Dealer(1, "dealer", true);
            Car();
            Session["d_User_ID"] = 1;

            // The enquiry names Company_ID=1 in its form, and the order is written for that
            // dealer.
            Assert.Contains("保存成功", Send(new Sev_Dealer_Order(), "type=add",
                "name=Wang&sex=1&tel=13700000003&pid=3&car_ID=10&color=0&orderBuyTime=soon&Area_id=330201&City_ID=3302&Company_ID=1&Payment=1"));

            using (var db = new Soltato_DB())
            {
                Auto_Order order = db.Auto_Orders.Single();
                // Worker_ID -1 marks the order as not yet handed to any of the dealer's workers.
                Assert.Equal(new object[] { "Wang", 10, 1, -1 }, new object[] { order.Name, order.Car_ID, order.Company_ID, order.Worker_ID });
            }
            // State=0 and Person_ID=-1 with empty filters list the dealer's orders with no
            // narrowing, so the new order shows.
            Assert.Contains("\"Name\":\"Wang\"", Send(new Sev_Dealer_Order(), "type=Sele_First&State=0&Order_ID=&BeginTime=&EndTime=&Person_ID=-1&Car_ID=&Brand_ID=&pageindex=1"));

            Session["d_User_ID"] = 2;
            // Dealer 2 cannot edit dealer 1's order; the later success shows the Message change is
            // stored.
            Assert.Contains("修改失败", Send(new Sev_Dealer_Order(), "type=Edit", "Order_ID=1&state=2&Work=-1&Message=mine"));
            Session["d_User_ID"] = 1;
            Assert.Contains("修改成功", Send(new Sev_Dealer_Order(), "type=Edit", "Order_ID=1&state=2&Work=-1&Message=called"));
            using (var db = new Soltato_DB())
                Assert.Equal("called", db.Auto_Orders.Single().Message);
        }

        [Fact]
        public void An_unclaimed_order_goes_to_the_first_dealer_that_claims_it()
        {
            Dealer(1, "dealer", true);
            Dealer(2, "other", true);
            using (var db = new Soltato_DB())
            {
                // Both dealers get the same active value, so the handler's outcome depends only on
                // who claims the order first.
                foreach (Auto_Login login in db.Auto_Logins)
                    login.Active_Value = 10;
                // The order has no Company_ID and Worker_ID -1, so it starts unclaimed.
                db.Auto_Orders.Add(new Auto_Order { Name = "Chen", Tel = "13600000011", Car_ID = 10, Brand_ID = 3, State = 1, Area_ID = "330201", Worker_ID = -1, Order_Time = DateTime.Now });
                db.SaveChanges();
            }
            Session["d_User_ID"] = 1;
            Assert.Contains("抢单成功", Send(new Sev_Dealer_Order(), "type=Inquiry_qiang", "Order_ID=1"));
            Session["d_User_ID"] = 2;
            // The second claim is refused with the taken-by-someone-else message, and the order
            // keeps company 1.
            Assert.Contains("别人已抢", Send(new Sev_Dealer_Order(), "type=Inquiry_qiang", "Order_ID=1"));
            using (var db = new Soltato_DB())
                Assert.Equal(1, db.Auto_Orders.Single().Company_ID);
        }

        [Fact]
        public void A_dealer_handles_its_own_test_drive_and_not_another_dealers()
        {
            Dealer(1, "dealer", true);
            Dealer(2, "other", true);
            using (var db = new Soltato_DB())
            {
                db.Auto_Drivers.Add(new Auto_Driver { Company_ID = 1, Car_ID = 10, Name = "Qian", Tel = "138", Message = "", Remake = "", Driver_Time = "", State = 1, Worker_ID = -1, Create_Time = DateTime.Now });
                db.SaveChanges();
            }
            Session["d_User_ID"] = 2;
            // The test drive belongs to company 1, so dealer 2's edit fails and leaves its state
            // and remark as they were.
            Assert.Contains("修改失败", Send(new Sev_Dealer_Driver(), "type=Edit", "Driver_ID=1&state=3&Work=-1&Remake=mine"));
            Session["d_User_ID"] = 1;
            Assert.Contains("修改成功", Send(new Sev_Dealer_Driver(), "type=Edit", "Driver_ID=1&state=3&Work=-1&Remake=called"));
            using (var db = new Soltato_DB())
                Assert.Equal(new object[] { 3, "called" }, new object[] { db.Auto_Drivers.Single().State, db.Auto_Drivers.Single().Remake });
        }

        [Fact]
        public void A_dealers_picture_is_uploaded_and_a_file_that_is_no_picture_or_comes_without_login_is_refused()
        {
            Session["d_User_ID"] = 1;
            // The upper-case ".JPG" is accepted, so the extension check ignores case; the two
            // bytes land unchanged under the site root.
            string stored = Upload(new Sev_Auto_Company_Info(), "type=Add_Pic", "shop.JPG", new byte[] { 1, 2 });
            Assert.StartsWith("/uploadfile/dealer/", stored);
            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Path.Combine(WebRoot, stored.TrimStart('/'))));
            // A file with a script-page extension is refused even with a dealer in the session.
            Assert.Contains("上传失败", Upload(new Sev_Auto_Company_Info(), "type=Add_Pic", "shop.aspx", new byte[] { 1 }));
            Session.Remove("d_User_ID");
            // Without a dealer in the session the same picture name is refused.
            Assert.Contains("上传失败", Upload(new Sev_Auto_Company_Info(), "type=Add_Pic", "shop.jpg", new byte[] { 1 }));
        }

        [Fact]
        public void A_dealer_changes_its_password_with_the_old_one_and_logs_in_with_the_new()
        {
            Dealer(1, "dealer", true);
            Session["d_User_ID"] = 1;

            // A wrong old password is refused; the password changes only with 123456.
            Assert.Contains("修改失败", Send(new Sev_Auto_Company_Info(), "type=ChangePassword", "txtoldpassword=wrong&txtNewPassword=654321"));
            Assert.Contains("修改成功", Send(new Sev_Auto_Company_Info(), "type=ChangePassword", "txtoldpassword=123456&txtNewPassword=654321"));
            // The new password works at the member login, so the change updated the stored hash.
            Assert.Contains("\"status\":\"5\"", Send(new Sev_Image(), "type=Login_Check", "username=dealer&password=654321"));
        }

        [Fact]
        public void A_dealers_worker_is_added_and_only_that_dealer_edits_or_deletes_it()
        {
            Session["d_User_ID"] = 1;
            // No Dealer row is needed: the worker is tied to the session's dealer ID 1.
            Assert.Contains("添加成功", Send(new Sev_Auto_Company_Worker(), "type=StaffAdd", "Name=Li&Pic_Path=&Tel=139&If_Good=0&Worker_Name=Sales"));

            Session["d_User_ID"] = 2;
            // Dealer 2's edit fails, and its delete call below leaves the worker's name as "Li".
            Assert.Contains("修改失败", Send(new Sev_Auto_Company_Worker(), "type=StaffEdit", "Worker_ID=1&Name=X&Pic_Path=&Tel=1&If_Good=0&Worker_Name=X"));
            // The delete handler reads the ID from the key "Work_ID", not "Worker_ID".
            Send(new Sev_Auto_Company_Worker(), "type=Dele", "Work_ID=1");
            Assert.Equal("Li", new Soltato_DB().Auto_Company_Workers.Single().Name);

            Session["d_User_ID"] = 1;
            Send(new Sev_Auto_Company_Worker(), "type=Dele", "Work_ID=1");
            Assert.Empty(new Soltato_DB().Auto_Company_Workers);
        }

        [Fact]
        public void A_dealers_price_is_added_from_the_cars_guide_price_and_edited()
        {
            Dealer(1, "dealer", true);
            Car();
            Session["d_User_ID"] = 1;

            // The brand value is a comma list whose first item is car 10; the new price starts at
            // that car's guide price of 30.5, with brand 3 taken from the car.
            Assert.Contains("添加成功", Send(new Sev_Dealer_Price(), "type=Add_Price", "brand=10,on"));
            int id;
            using (var db = new Soltato_DB())
            {
                Auto_Car_Price price = db.Auto_Car_Prices.Single();
                Assert.Equal(new object[] { 10, 3, 1, 30.5 }, new object[] { price.Car_ID, price.Brand_ID, price.User_ID, price.Dealer_Price });
                id = price.Price_ID;
            }
            Assert.Contains("修改成功", Send(new Sev_Dealer_Price(), "type=PriceEdit", "Price_ID=" + id + "&Sale_Info=2k+off&Dealer_Price=28.5&If_Good=0"));
            using (var db = new Soltato_DB())
                Assert.Equal(new object[] { 28.5, "2k off", true }, new object[] { db.Auto_Car_Prices.Single().Dealer_Price, db.Auto_Car_Prices.Single().Sale_Info, db.Auto_Car_Prices.Single().If_Post });

            // Another dealer can neither edit nor delete it.
            Dealer(2, "other", true);
            Session["d_User_ID"] = 2;
            Assert.Contains("修改失败", Send(new Sev_Dealer_Price(), "type=PriceEdit", "Price_ID=" + id + "&Sale_Info=&Dealer_Price=1&If_Good=0"));
            // The ID list ends with a comma, as the delete handler takes a list; dealer 2's delete
            // leaves dealer 1's price of 28.5.
            Send(new Sev_Dealer_Price(), "type=Dele_Price", "Price_ID=" + id + ",&pageindex=1&brand_ID=");
            using (var db = new Soltato_DB())
                Assert.Equal(28.5, db.Auto_Car_Prices.Single().Dealer_Price);
        }

        [Fact]
        public void A_client_is_added_to_the_dealers_files()
        {
            Dealer(1, "dealer", true);
            Session["d_User_ID"] = 1;

            Assert.Contains("添加成功", Send(new Sev_Auto_Client_Info(), "type=AddCustomer",
                "Address=Main+St&Area=330201&Bei_Zhu=vip&brand=10&City=3302&Email=c@example.com&Name=Chen&Profession=teacher&QQ=1&Sex=1&Tel=13600000004"));

            using (var db = new Soltato_DB())
            {
                Auto_Client_Info client = db.Auto_Client_Infos.Single();
                // The client's City_ID comes from City and its company from the session dealer, 1.
                Assert.Equal(new object[] { "Chen", "13600000004", "3302", 1 }, new object[] { client.Name, client.Tel, client.City_ID, client.Compay_ID });
            }
            // With no type, name=Tel and param hold a field check; it answers with the text that
            // the phone number already exists.
            Assert.Equal("该手机号码已经存在！！", Send(new Sev_Auto_Client_Info(), "name=Tel&param=13600000004"));
        }

        [Fact]
        public void A_question_on_the_dealers_car_is_answered_and_approved()
        {
            Dealer(1, "dealer", true);
            using (var db = new Soltato_DB())
            {
                db.Auto_Company_Messages.Add(new Auto_Company_Message { Title = "Discount?", Company_ID = 1, Tel = "13900000002", Create_Time = DateTime.Now, Reply_Time = DateTime.Now });
                db.SaveChanges();
            }
            Session["d_User_ID"] = 2;
            // Dealer 2 gets the failure reply for a question sent to company 1.
            Assert.Contains("添加失败", Send(new Sev_OnlineQA(), "type=Edit", "Message_ID=1&if_ok=1&Reply=no"));
            Session["d_User_ID"] = 1;

            Assert.Contains("\"y\"", Send(new Sev_OnlineQA(), "type=Edit", "Message_ID=1&if_ok=1&Reply=20k+off"));

            using (var db = new Soltato_DB())
            {
                Auto_Company_Message message = db.Auto_Company_Messages.Single();
                // The reply is stored with If_Ok true from if_ok=1.
                Assert.Equal(new object[] { "20k off", true }, new object[] { message.Reply, message.If_Ok });
            }
        }

        [Fact]
        public void A_used_car_is_published_with_its_static_page_and_an_edit_rewrites_that_page()
        {
            Dealer(1, "dealer", true);
            Car();
            Session["d_User_ID"] = 1;
            const string form = "Car_ID=10&Car_Bian_Su=1&Car_Body=&Che_Pai_Area=ZJ&Month=5&Year=2022&Person_Type=1&Car_Color=1&Car_describe=fine" +
                "&Car_Desk=&Price=18.5&Car_Distance=3.2&Car_Pai_Liang=2&Car_Qulity_ID=1&If_Bao_Yang=0&pic_p_list=&Title=A4L+2022&Car_oil=&Car_Seat=&pic_p_first=";

            Assert.Contains("添加成功", Send(new Sev_Ershou(), "type=fabu", form));

            Auto_2car car;
            using (var db = new Soltato_DB())
                car = db.Auto_2cars.Single();
            // Brand 3 and its parent 4 come from car 10, not from the form, and the owner is the
            // session's dealer 1.
            Assert.Equal(new object[] { "A4L 2022", 18.5, 1, 3, 4 }, new object[] { car.Title, car.Price, car.User_ID, car.Brand_ID, car.Brand_Pid });
            string page = root + car.Html_Path;
            Assert.True(File.Exists(page));

            // Deleting the page before the edit shows that the edit writes the static page again
            // at the same path.
            File.Delete(page);
            Assert.Contains("修改成功", Send(new Sev_Ershou(), "type=fabu_Edit", form.Replace("Price=18.5", "Price=17") + "&ID=" + car.ID));
            Assert.True(File.Exists(page));
            using (var db = new Soltato_DB())
                Assert.Equal(17, db.Auto_2cars.Single().Price);

            Dealer(2, "other", true);
            Session["d_User_ID"] = 2;
            Assert.Contains("修改失败", Send(new Sev_Ershou(), "type=fabu_Edit", form.Replace("Price=18.5", "Price=1") + "&ID=" + car.ID));
            // The edit view answers another dealer's car with not found, not with the car.
            Assert.IsType<HttpNotFoundResult>(Get(new UErshou.AdminController(), "/UErshou/Admin/Car_Edit", "ID=" + car.ID).Car_Edit());
            // If_ok is read before dealer 2's toggle calls so the assertion can show that neither
            // Top nor ok changed it.
            bool ok = new Soltato_DB().Auto_2cars.Single().If_ok;
            Send(new Sev_Ershou(), "type=Top", "pageidnex=1&car=yes&ID=" + car.ID);
            Send(new Sev_Ershou(), "type=ok", "pageidnex=1&car=yes&ID=" + car.ID);
            Assert.Contains("修改失败", Send(new Sev_Ershou(), "type=PingguEdit", "pinggu=0&Pin_Gu_Price=1&ID=" + car.ID));
            using (var db = new Soltato_DB())
            {
                car = db.Auto_2cars.Single();
                // Pinning, the ok flag and the valuation all stay as dealer 1 left them.
                Assert.Equal(new object[] { false, ok, 0.0 }, new object[] { car.If_Company_Top, car.If_ok, car.Pin_Gu_Price });
            }
        }

        [Fact]
        public void A_driving_school_sign_up_is_deleted_and_its_course_count_goes_down()
        {
            using (var db = new Soltato_DB())
            {
                // The course starts with Count 1 for its one sign-up, so the delete must bring it
                // to 0.
                var course = db.Auto_Xue_Che_Prices.Add(new Auto_Xue_Che_Price { Company_ID = 1, Teacher_ID = 1, Count = 1, Create_Time = DateTime.Now, End_Time = DateTime.Now, Vip_Begin_Time = DateTime.Now, Vip_End_Time = DateTime.Now });
                db.SaveChanges();
                db.Auto_Xue_Che_BMs.Add(new Auto_Xue_Che_BM { Price_ID = course.Price_ID, User_Name = "Zheng", Create_Time = DateTime.Now });
                db.SaveChanges();
            }
            Session["d_User_ID"] = 2;
            // Dealer 2 gets an empty reply and deletes nothing, because the course is company 1's.
            Assert.Equal("", Send(new Sev_Teacher(), "type=Bao_Min_Dele&pageindex=1&str_ID=1"));
            Session["d_User_ID"] = 1;

            // After the delete the handler returns the refreshed page count, 0, as the only
            // sign-up is gone.
            Assert.Equal("[{\"pagecount\":\"0\"}]", Send(new Sev_Teacher(), "type=Bao_Min_Dele&pageindex=1&str_ID=1"));

            using (var db = new Soltato_DB())
            {
                Assert.Empty(db.Auto_Xue_Che_BMs);
                Assert.Equal(0, db.Auto_Xue_Che_Prices.Single().Count);
            }
        }
    }
}
