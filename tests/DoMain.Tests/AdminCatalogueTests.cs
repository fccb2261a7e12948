/*
 * Tests of the admin back end's catalogue, news, group-buy, dealer, job and member pages. The
 * static constructor starts the catalogue service once per class, on the port of the first
 * configured service client endpoint. Each instance seeds an admin and five classes, then signs in
 * through the image-check handler, so every test runs with an admin session. The helpers Catalogue
 * and Dealer add a brand tree and a 4S dealer through the same forms the pages post. Later tests
 * build on them, and Row and Data shorten the reads that follow.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Web;
using System.Web.Mvc;
using CatalogueStandIn;
using DoMain.DB_Context;
using DoMain.Models;
using SeldaNor.Areas.Manage.Controllers;
using Serverces;
using UserServerce;
using Xunit;

namespace DoMain.Tests
{
    /// <summary>The admin back end's catalogue (MCar), news, group-buy, dealer and member pages, as a logged-in
    /// admin's request reaches them, with the catalogue service stand-in at the Server_Caiji.Brand_CaijiSoap endpoint.</summary>
    public class AdminCatalogueTests : StandInDatabase
    {
        static AdminCatalogueTests()
        {
            // The port is read from the client configuration, so the service listens where the
            // controllers' endpoint points.
            var client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            new Catalogue(client.Endpoints[0].Address.Port).Start();
        }

        public AdminCatalogueTests()
        {
            SiteArea();
            using (var db = new Soltato_DB())
            {
                // No User_ID is set here, so the store assigns the key.
                db.Auto_Users.Add(new Auto_User { User_Name = "admin", Pass_Word = "E10ADC3949BA59ABBE56E057F20F883E", Role_ID = 1, Last_Time = DateTime.Now });
                // Classes 1 to 5 (the key is the store's): dealer types are the children of class 4, a 4S shop is type 5.
                for (int i = 1; i <= 5; i++)
                {
                    // Class 5 is the only one with a parent (class 4), which makes it the 4S
                    // dealer type that Dealer posts as Company_Type=5.
                    db.Auto_Classs.Add(new Auto_Class { Item_Name = i == 5 ? "4S店" : "class " + i, Pid = i == 5 ? 4 : 0 });
                }
                db.SaveChanges();
            }
            // The admin's login as /Manage/login sends it: the check image's text, then the password.
            Session["gif"] = "ab12";
            Assert.Contains("验证成功", Send(new Sev_Image(), "type=Check_Pass_Word", "username=admin&password=123456&image=AB12"));
        }

        /// <summary>
        /// A new context for each read returns what the store holds, not entities tracked by an
        /// earlier context.
        /// </summary>
        static T Row<T>(Func<Soltato_DB, T> read)
        {
            using (var db = new Soltato_DB())
            {
                return read(db);
            }
        }

        static ViewDataDictionary Data(ActionResult page)
        {
            // The cast throws if the action returned anything other than a view.
            return ((ViewResult)page).ViewData;
        }

        /// <summary>Adds a brand (2, under the install's brand root 1), its maker (3) and a series (4) through the add form's action, as the page posts them.</summary>
        void Catalogue()
        {
            // Brand_Type 0, 1 and 2 are brand, maker and series. Each Pid names the row added just
            // before it, which only holds if the store assigns IDs 2, 3 and 4 in this order.
            foreach (var b in new[] { new Auto_Car_Brand { Brand_Name = "Audi", Brand_Pin_Yin = "A", Brand_Type = 0, Pid = 1 },
                new Auto_Car_Brand { Brand_Name = "FAW Audi", Brand_Pin_Yin = "A", Brand_Type = 1, Pid = 2 },
                new Auto_Car_Brand { Brand_Name = "A4L", Brand_Pin_Yin = "A", Brand_Type = 2, Pid = 3 } })
            {
                var added = (RedirectResult)Get(new MCarController(), "Manage/MCar/Car_Brand_model_first").Car_Brand_model_first(b);
                // Every add must redirect back to the first-level model list.
                Assert.Equal("Select_Car_Model_First", added.Url);
            }
        }

        /// <summary>Adds a dealer (type 5, 4S) through the admin's add form, as User_Company_Add posts it.</summary>
        void Dealer()
        {
            Assert.Contains("添加成功", Send(new Sev_User_Company(), "type=Add", "User_Name=star&password=secret123&Email=a%40b.cn&Company_Type=5&Area_ID=330201&Theme_ID=-1&If_Open=1" +
                "&Company_Name=Star+4S&Company_Short_Name=Star&Address=Road&Xiao_Shou_Tel=1&Shou_Hou_Tel=2&Message_count=0&Title=&META_Keywords=&META_Description=&Top_Dns=&Erji_Dns=star" +
                "&Icp=&Wei_Bo=&Map_x=&Map_y=&logo=&User_Pic_Path=&Pic_Url1=&Pic_Url1_Path=&Pic_Url2=&Pic_Url2_Path=&Pic_Url3=&Pic_Url3_Path=&Pic_Url4=&Pic_Url4_Path=&Pic_Url5=&Pic_Url5_Path=" +
                "&Vip_Begin_Time=&Vip_End_Time=&Top_Begin_Time=&Top_End_Time=&Tel_400_1=&Tel_400_2=&EnterNO_400=&editorValue=Hello&xuanxiang="));
        }

        [Fact]
        public void A_brand_and_a_series_are_added_and_edited_by_hand()
        {
            Catalogue();
            Assert.Contains("<option value='3'>FAW Audi</option>", (string)Data(Get(new MCarController(), "Manage/MCar/Select_Car_Model_First").Select_Car_Model_First())["brand"]);

            // Car_Brand is reached with no type. The caozuo field chooses the operation instead.
            Assert.Contains("品牌修改成功", Send(new Car_Brand(), "", "caozuo=Car_Brand_edit&Brand_ID=2&Brand_Name=Audi+AG&Chan_Di=1&Url=&Brand_Logo_Pic=&Brand_About=German&Brand_BBS=&Rank=1&If_Good=0"));
            Assert.Contains("车型修改成功", Send(new Car_Brand(), "", "caozuo=Car_Model_edit&Brand_ID=4&Brand_Name=A4L+2026&Brand_Grade=B&IfMake=1&User_ID=0" +
                "&Url1=&Url2=&Url3=&Url4=&Url5=&Views=0&Brand_BBS_Js=&Brand_BBS=&Rank=1&If_Good=0"));
            var brand = (Auto_Car_Brand)((ViewResult)Get(new MCarController(), "Manage/MCar/Car_Brand_edit", "Edit=2").Car_Brand_edit(null)).Model;
            Assert.Equal("German", brand.Brand_About);
            // An edited brand stays a first-level brand (Pid 1, as the first-level lists read them).
            Assert.Equal(1, brand.Pid);
            Assert.Contains("Audi AG", (string)Data(Get(new MCarController(), "Manage/MCar/Car_Brand_admin").Car_Brand_admin())["brand"]);
            // The series page is opened with Edit=4 and its maker as Pid=3.
            Assert.Equal("B", ((Auto_Car_Brand)((ViewResult)Get(new MCarController(), "Manage/MCar/Car_Model_edit", "Edit=4&Pid=3").Car_Model_edit()).Model).Brand_Grade);
        }

        [Fact]
        public void The_first_brand_added_lists_only_its_own_makers()
        {
            Catalogue();
            // A second first-level brand is added after the first, so the maker list must filter
            // by Pid to give only the first brand's maker.
            Get(new MCarController(), "Manage/MCar/Car_Brand_model_first").Car_Brand_model_first(new Auto_Car_Brand { Brand_Name = "BMW", Brand_Pin_Yin = "B", Brand_Type = 0, Pid = 1 });
            int audi = Row(db => db.Auto_Car_Brands.Single(b => b.Brand_Name == "Audi").Brand_ID);
            // This is the site's Car_Brand handler, not the admin one used above.
            string makers = Send(new Siteserver.Car_Brand(), "type=Sele_third_brand&Pid=" + audi);
            // The expected output is exactly one optgroup for the maker, holding its one series
            // with its page link.
            Assert.Equal("<optgroup label=FAW Audi><option  value='http://localhost/car/4'>A4L</option></optgroup>", makers);
        }

        [Fact]
        public void A_maker_is_added_under_a_brand_that_the_add_form_offers()
        {
            foreach (string name in new[] { "Audi", "BMW" })
            {
                Get(new MCarController(), "Manage/MCar/Car_Brand_model_first").Car_Brand_model_first(new Auto_Car_Brand { Brand_Name = name, Brand_Pin_Yin = name.Substring(0, 1), Brand_Type = 0, Pid = 1 });
            }
            // The second brand's value is read from the add form's Pid list instead of being
            // assumed.
            var bmw = ((System.Collections.Generic.List<SelectListItem>)Data(Get(new MCarController(), "Manage/MCar/Select_Car_Model_First").Select_Car_Model_First())["Pid"]).Single(i => i.Text == "BMW");

            Get(new MCarController(), "Manage/MCar/Car_Brand_model_first").Car_Brand_model_first(new Auto_Car_Brand { Brand_Name = "BMW Brilliance", Brand_Pin_Yin = "B", Brand_Type = 1, Pid = int.Parse(bmw.Value) });
            // The new maker gets ID 4, after the two brands, and appears under the second brand's
            // group.
            Assert.Contains("<optgroup label='B BMW'><option value='4'>BMW Brilliance</option>", (string)Data(Get(new MCarController(), "Manage/MCar/Select_Car_Model_First").Select_Car_Model_First())["brand"]);
        }

        [Fact]
        public void Catalogue_collection_is_refused_with_the_services_message_and_nothing_is_written()
        {
            foreach (string action in new[] { "Car_Caiji_Add", "Brand_Caiji_add" })
            {
                var output = new StringWriter();
                var page = Get(new MCarController(), "Manage/MCar/" + action, "", output);
                // Both actions are called by name through reflection. Flushing then moves the
                // alert script into the writer.
                typeof(MCarController).GetMethod(action).Invoke(page, null);
                HttpContext.Current.Response.Flush();
                Assert.Contains("<script>alert('域名localhost未在服务商注册，不能采集数据');</script>", output.ToString());
            }
            // The trial collection gets nothing to collect.
            Get(new MCarController(), "Manage/MCar/Brand_Caiji_test", "", new StringWriter()).Brand_Caiji_test();
            // The sum is 1 only if the brand, parameter and collection tables gained no rows.
            Assert.Equal(1, Row(db => db.Auto_Car_Brands.Count() + db.Auto_CanShus.Count() + db.Cai_Ji_Brands.Count())); // the install's brand root alone
        }

        [Fact]
        public void The_video_form_offers_the_classes_under_the_video_class_also_once_the_class_editor_saved_it()
        {
            // Class 12 is the video class that the install script gives.
            Assert.Contains("\"y\"", Send(new Sev_Auto_News_Class(), "type=Add", "META_Description=&META_Keywords=&News_Class_Name=Launches&News_Class_Short_Name=l&Template_Type=list&Pid=12&Title=&Rank=1"));
            // The class's current template type is read from its edit page so that the update
            // posts it back unchanged.
            var type = ((List<SelectListItem>)Data(Get(new NewsController(), "Manage/News/News_Class_Edit", "News_Class_ID=12").News_Class_Edit())["Template_Type"]).Single(i => i.Selected);
            // The update gives class 12 a new name, Pid 0 and rank 5. The video form must still
            // find the new class under it.
            Assert.Contains("\"y\"", Send(new Sev_Auto_News_Class(), "type=Update", "META_Description=&META_Keywords=&News_Class_Name=Video&News_Class_Short_Name=v&Template_Type=" + type.Value + "&Pid=0&Title=&Rank=5&News_Class_ID=12"));

            Assert.Matches("<optgroup label=\"Video\"><option value=\"\\d+\">\\s*Launches", (string)Data(Get(new NewsController(), "Manage/News/News_Video_Add").News_Video_Add())["News_Class_ID"]);
        }

        [Fact]
        public void A_news_article_page_shows_the_article()
        {
            Catalogue();
            Assert.Contains("\"y\"", Send(new Sev_Auto_News_Class(), "type=Add", "META_Description=d&META_Keywords=k&News_Class_Name=News&News_Class_Short_Name=n&Template_Type=list&Pid=0&Title=t&Rank=1"));
            // The article names brand 3. The edit page's brand_ID is expected back as "3," with a
            // trailing comma.
            Assert.Contains("\"y\"", Send(new Sev_News(), "type=Add", "Item_Name_Duan=A4L&Link_Url=&Item_Color=&Area=330201&Memo_Sum=&News_Class_ID=1&Zhuan_Ti_ID=&Pic_Path=" +
                "&News_Key=A4L&Create_Time=&Views=5&If_Good=0&brand_ID=3&company_ID=&position_ID=&if_link=0&Item_Name_Chang=A4L+launched&author=Li&source=Site&If_Post=0&editorValue=Body"));
            var page = (ViewResult)Get(new NewsController(), "Manage/News/News_Edit", "News_ID=1").News_Edit();
            Assert.Equal("A4L launched", ((Auto_News)page.Model).Item_Name_Chang);
            Assert.Equal("Body", page.ViewData["Memory_Html"]);
            Assert.Equal("3,", page.ViewData["brand_ID"]);
        }

        [Fact]
        public void A_group_buy_is_added_and_opened_for_editing()
        {
            Catalogue();
            Dealer();
            // The css field is taken from the add page's view data and URL-escaped, so the posted
            // form carries the page's default style.
            Assert.Contains("添加成功", Send(new Sev_Tuan_Car_Tg(), "type=Add", "Tg_Name=A4L+group+buy&Short_Name=A4L&Link_Url=&Begin_Time=2026-12-01&End_Time=2027-01-31" +
                "&If_Post=1&Pic_Path=&Pic_Path2=&User_ID=1&brand_ID=3&css=" + Uri.EscapeDataString((string)Data(Get(new TgouController(), "Manage/Tgou/Tuan_Add").Tuan_Add())["css"]) + "&editorValue=Join"));
            // state=1 lists the group buy just added.
            Assert.Contains("\"Tg_Name\":\"A4L group buy\"", Send(new Sev_Tuan_Car_Tg(), "type=Sele_First&state=1&pageindex=1"));
            var page = (ViewResult)Get(new TgouController(), "Manage/Tgou/Tuan_Edit", "Tg_ID=1").Tuan_Edit();
            Assert.Equal("Join", page.ViewData["text"]);
            Assert.Contains(".baoming_table", (string)page.ViewData["css"]);
        }

        [Fact]
        public void A_running_group_buy_without_a_dealer_record_is_listed_and_its_sign_ups_outlive_it()
        {
            // User_ID 9 has no dealer record, and the dates enclose the present, so the group buy
            // is running.
            Assert.Contains("添加成功", Send(new Sev_Tuan_Car_Tg(), "type=Add", "Tg_Name=A4L+week&Short_Name=A4L&Link_Url=&Begin_Time=2020-01-01&End_Time=2099-01-31" +
                "&If_Post=1&Pic_Path=&Pic_Path2=&User_ID=9&brand_ID=3&css=&editorValue=Join"));
            // state=2 is the list that shows this running group buy.
            Assert.Contains("\"Tg_Name\":\"A4L week\"", Send(new Sev_Tuan_Car_Tg(), "type=Sele_First&state=2&pageindex=1"));
            using (var db = new Soltato_DB())
            {
                db.Auto_CanShus.Add(new Auto_Can_Shu { Car_ID = 10, 车型名称 = "A4L 40 TFSI", Brand_ID = 3, Create_Time = DateTime.Now });
                // The sign-up's Brand_ID 10 matches the parameter row's Car_ID 10.
                db.Auto_Car_Tg_BMs.Add(new Auto_Car_Tg_BM { Tg_ID = 1, Brand_ID = 10, Color_ID = 1, Name = "Li", Tel = "138", QQ = "", Msg = "", State = 2, Create_Time = DateTime.Now });
                db.SaveChanges();
            }

            Send(new Sev_Tuan_Car_Tg(), "type=Dele&state=2&pageindex=1&Tg_ID=1");
            // The group buy row is gone, yet its sign-up is still listed under the name shown here
            // in place of the deleted group buy's.
            Assert.Equal(0, Row(db => db.Auto_Car_Tgs.Count()));
            Assert.Contains("\"Tg_Name\":\"已删除\"", Send(new Serverces.Sev_Auto_Car_Tg_BM(), "type=Sele_First&state=0&pageindex=1"));
        }

        [Fact]
        public void A_test_drive_whose_message_has_a_line_break_is_listed_as_a_json_string()
        {
            Dealer();
            using (var db = new Soltato_DB())
            {
                // The message holds a raw newline, which the list must give as the two-character
                // escape \n inside a JSON string.
                db.Auto_Drivers.Add(new Auto_Driver { Company_ID = 1, Car_ID = 99, Name = "Qian", Tel = "138", Message = "Call me\nafter six", Remake = "", Driver_Time = "", State = 1, Worker_ID = -1, Create_Time = DateTime.Now });
                db.SaveChanges();
            }

            Assert.Contains("\"Message\":\"Call me\\nafter six\"", Send(new Serverces.Sev_Dealer_Price(), "type=Sele_Driver&state=0&pageindex=1"));
        }

        [Fact]
        public void A_member_search_matching_more_than_fifteen_names_gives_its_first_page()
        {
            using (var db = new Soltato_DB())
            {
                // Sixteen names share the prefix "li". With fifteen to a page, that makes a page
                // count of 2, and li16 must appear on page 1.
                for (int i = 1; i <= 16; i++)
                {
                    db.Auto_Logins.Add(new Auto_Login { User_ID = 100 + i, User_Name = "li" + i, Pass_Word = Md5Of123456, Reg_Time = DateTime.Now, Last_Login_Time = DateTime.Now });
                }
                db.SaveChanges();
            }

            string page = Send(new Sev_User_Person(), "type=search&search=li");
            Assert.Contains("\"User_Name\":\"li16\"", page);
            Assert.Contains("\"pagecount\":\"2\"", page);
        }

        [Fact]
        public void A_dealer_is_approved_and_its_jobs_are_listed()
        {
            Dealer();
            // Cancel_Check first puts the dealer in the waiting state, whatever state the add gave
            // it.
            Assert.Contains("\"y\"", Send(new Sev_User_Company(), "type=Cancel_Check", "User_ID=1"));
            const string waiting = "type=Sele_First&pageindex=1&username=&leixing=0&state=4&area=0&active=0";
            Assert.Contains("\"Company_Name\":\"Star 4S\"", Send(new Sev_User_Company(), waiting));
            Assert.Contains("\"y\"", Send(new Sev_User_Company(), "type=Check", "User_ID=1"));
            // After Check, the waiting list holds only its page count of 0.
            Assert.Equal("[{\"pagecount\":\"0\"}]", Send(new Sev_User_Company(), waiting));

            // The dealer posts a job from its own back end; the admin's job page counts and lists it.
            Session["d_User_ID"] = 1;
            Assert.Contains("添加成功", Send(new Sev_Auto_Company_HR(), "type=Add", "Hr_Name=Sales+%22A%22&Begin_Time=2026-01-01&End_Time=2099-01-01&Hr_Branch=Sales&Hr_Diploma=Any&Hr_No=2&Hr_Work=Sell&Hr_Year=1"));
            Assert.Equal(1, Data(Get(new UDealerController(), "Manage/UDealer/Dealer_JobManage").Dealer_JobManage())["Count"]);
            // The job name holds double quotes, which must come back intact after JSON parsing.
            Assert.Equal("Sales \"A\"", (string)Newtonsoft.Json.Linq.JArray.Parse(Send(new Sev_Auto_Company_HR(), "type=Sele_First_All&pageindex=1"))[0]["Hr_Name"]);

            // Only the admin's login lists all jobs and deletes one from the job page; another dealer's refresh leaves it.
            string delete = "str_ID=" + new Soltato_DB().Auto_Company_HRs.Single().Hr_ID + "&pageindex=1";
            Session["d_User_ID"] = 2;
            // Another dealer's Update returns nothing, and the later listing shows the job is
            // still there.
            Assert.Equal("", Send(new Sev_Auto_Company_HR(), "type=Update", delete));
            object admin = Session["User_ID"];
            // With the admin's User_ID removed, both listing and deleting give nothing, and the
            // job survives ALL_Dele.
            Session.Remove("User_ID");
            Assert.Equal("", Send(new Sev_Auto_Company_HR(), "type=Sele_First_All&pageindex=1"));
            Send(new Sev_Auto_Company_HR(), "type=ALL_Dele", delete);
            Session["User_ID"] = admin;
            Assert.Contains("Sales", Send(new Sev_Auto_Company_HR(), "type=Sele_First_All&pageindex=1"));
            // With the admin's User_ID restored, ALL_Dele removes the job, and the refreshed list
            // it returns no longer names it.
            Assert.DoesNotContain("Sales", Send(new Sev_Auto_Company_HR(), "type=ALL_Dele", delete));
        }

        [Fact]
        public void A_members_page_shows_the_member()
        {
            Dealer();
            var page = (ViewResult)Get(new UserController(), "Manage/User/User_Company_Edit", "User_ID=1").User_Company_Edit();
            Assert.Equal("Star 4S", ((Auto_Company_Info)page.Model).Company_Name);
            Assert.Equal("star", page.ViewData["User_Name"]);
            // The password view data has eight characters, while the posted password has nine.
            Assert.Equal(8, ((string)page.ViewData["password"]).Length);
            Assert.Equal(1, Data(Get(new UserController(), "Manage/User/User_Company_Admin").User_Company_Admin())["allcount"]);
        }

        [Fact]
        public void A_members_page_opens_when_its_theme_is_gone_and_the_theme_list_shows_a_theme_whose_class_is_gone()
        {
            Dealer();
            using (var db = new Soltato_DB())
            {
                // Theme 999 does not exist for the dealer, and the new theme's Pid 999 names no
                // class.
                db.Auto_Company_Infos.Single(c => c.User_ID == 1).Theme_ID = 999;
                db.Auto_User_Company_Themes.Add(new Auto_User_Company_Theme { Theme_Name = "Blue", Theme_Path = "/blue", Pid = 999, Rank = 99 });
                db.SaveChanges();
            }

            var page = (ViewResult)Get(new UserController(), "Manage/User/User_Company_Edit", "User_ID=1").User_Company_Edit();
            // The edit page still opens, with an empty theme list.
            Assert.Empty((List<SelectListItem>)page.ViewData["Theme_ID"]);
            var themes = Newtonsoft.Json.Linq.JArray.Parse(Send(new Sev_Auto_User_Company_Theme(), "type=Sele_First&pageindex=1"));
            // The theme list shows a theme whose class is missing with an empty Pid_Name.
            Assert.Equal("", (string)themes.Single(t => (string)t["Theme_Name"] == "Blue")["Pid_Name"]);
        }
    }
}
