/*
 * Serves a car dealer's CRM pages: customer profiles, price enquiries, test drives, group-buy
 * sign-ups, online questions, bulk SMS and the 400 call number. Each action registers repositories
 * on the controller's Unity container and resolves them. Most resolve the concrete class, which
 * Unity builds directly, while province, area, city and config resolve by interface and use the
 * registrations made just before. Edit actions read an ID from the request and return 404 unless
 * the record belongs to the session dealer. They then rebuild province, city and area lists and a
 * three-level brand chain with the stored values selected.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using Unity.Injection;
using DoMain.Models;

namespace SeldaNor.Areas.Udealer.Controllers
{
    [Authorization.DealerAuthorize]
    public class CRMController : Controller
    {
        /// <summary>
        /// A public parameterless constructor lets the default MVC controller factory create the
        /// controller; the container field below is set up with each new instance.
        /// </summary>
        public CRMController() { }
        /// <summary>
        /// Each controller instance owns a fresh container, so registrations made in one action are
        /// not visible to later requests.
        /// </summary>
        IUnityContainer myContainer = new UnityContainer();

        //1客户档案
        public ActionResult CustomerProfile()
        {
            // The empty InjectionMember array adds no injection settings, so this behaves like a
            // plain registration.
            myContainer.RegisterType<IRep_Auto_Client_Info, Rep_Auto_Client_Info>(new InjectionMember[] { });
            IRep_Auto_Client_Info User_Client = myContainer.Resolve<Rep_Auto_Client_Info>();
            ViewData["Count"] = User_Client.Get_Count(Convert.ToInt32(Session["d_User_ID"]));//查询客户档案用户的数量
            return View();
        }
        //询价录入修改
        public ActionResult MakeInquiry()
        {
            // Of these registrations, only Province, Area and City are used below by interface;
            // the other services are resolved by their concrete class.
            myContainer.RegisterType<IRep_Auto_Province, Rep_Auto_Province>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Order, Rep_Auto_Order>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Client_Info, Rep_Auto_Client_Info>(new InjectionMember[] { });

            IRep_Auto_Can_Shu User_Brand_Cs = myContainer.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Client_Info User_Client_Info = myContainer.Resolve<Rep_Auto_Client_Info>();
            IRep_Auto_Order User_Order = myContainer.Resolve<Rep_Auto_Order>();
            // Rep_Auto_Car_Brand has no registration in this action; asking for the concrete class
            // lets Unity construct it without one.
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Province User_Province = myContainer.Resolve<IRep_Auto_Province>();
            IRep_Auto_Area User_Area = myContainer.Resolve<IRep_Auto_Area>();
            IRep_Auto_City User_City = myContainer.Resolve<IRep_Auto_City>();

            // Order_ID comes from the request, and a missing value converts to 0. The order must
            // carry the session dealer's Company_ID or the action returns 404 before any lists are
            // built.
            Auto_Order Model_Order = User_Order.Get_Entity(Convert.ToInt32(Request["Order_ID"]));
            if (Model_Order.Company_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();

            string Area_ID = Model_Order.Area_ID;
            string City_ID = Model_Order.City_ID;
            string Province_ID;
            // The province is derived from the order's city. The three lists therefore show every
            // province, the cities of that province and the areas of the order's city.
            Province_ID = User_City.Sele_Province_ID(City_ID);

            // SelectList reads Area_ID as each row's value and Name as its text. The loops below
            // copy every entry into a new SelectListItem so the stored choice can be marked
            // Selected.
            SelectList areaList = new SelectList(User_Area.Sele_Area(City_ID), "Area_ID", "Name");
            SelectList cityList = new SelectList(User_City.Sele_City(Province_ID), "City_ID", "Name");
            SelectList provinceList = new SelectList(User_Province.Select_List(), "Province_ID", "Name");

            List<SelectListItem> ListArea = new List<SelectListItem>();
            foreach (var item in areaList)
            {
                SelectListItem Area = new SelectListItem();
                Area.Text = item.Text;
                Area.Value = item.Value;
                // Matching is an exact string comparison. An order with Area_ID "12" selects only
                // the entry whose value is "12"; if no value matches, nothing is marked selected.
                if (Area.Value == Area_ID)
                {
                    Area.Selected = true;
                }
                ListArea.Add(Area);
            }
            List<SelectListItem> ListCity = new List<SelectListItem>();
            foreach (var item in cityList)
            {
                SelectListItem City = new SelectListItem();
                City.Text = item.Text;
                City.Value = item.Value;
                if (City.Value == City_ID)
                {
                    City.Selected = true;
                }
                ListCity.Add(City);
            }
            List<SelectListItem> ListProvince = new List<SelectListItem>();
            foreach (var item in provinceList)
            {
                SelectListItem Province = new SelectListItem();
                Province.Text = item.Text;
                Province.Value = item.Value;
                if (Province.Value == Province_ID)
                {
                    Province.Selected = true;
                }
                ListProvince.Add(Province);
            }
            // Gex_Sex receives true when the stored Sex is 0 and false for any other value, such
            // as 1 or 2.
            bool Sex = false;
            if (Model_Order.Sex == 0)
            {
                Sex = true;
            }
            ViewData["Sex"] = User_Client_Info.Gex_Sex(Sex);
           
            ViewData["Area"] = ListArea;
            ViewData["City"] = ListCity;
            ViewData["Province"] = ListProvince;
            // The brand chain is walked upward twice. model is the order's brand, model_P is its
            // parent found through model.Pid, and model_P.Pid is what the first-level list
            // preselects.
            Auto_Car_Brand model = User_Brand.Sele_Brand_byID(Model_Order.Brand_ID);
            Auto_Car_Brand model_P = User_Brand.Sele_Brand_byID(model.Pid);
            ViewData["Pid"] = User_Brand.Sele_Brand_first_Selected(model_P.Pid);
            // The series list is built from the brand and its parent; the car list is built from
            // the order's Brand_ID with its Car_ID preselected.
            ViewData["xilie"] = User_Brand.Sele_Brand_Seconde_bya_brand_ID_Selected(model.Brand_ID, model.Pid);
            ViewData["car"] = User_Brand.Sele_Brand_Forth_Select(Model_Order.Brand_ID, Model_Order.Car_ID);
            // The raw request string is echoed to the view so the form posts back the same order
            // ID.
            ViewData["Order_ID"] = Request["Order_ID"].ToString();
            return View(Model_Order);
        }
        //询价查询信息
        public ActionResult InquiryEdit()
        {
            // user_ID is read once and reused for the ownership check and for the worker list with
            // the order's Worker_ID preselected.
            int user_ID = Convert.ToInt32(Session["d_User_ID"]);
            myContainer.RegisterType<IRep_Auto_Order, Rep_Auto_Order>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Class, Rep_Auto_Class>(new InjectionMember[] { });
            IRep_Auto_Class User_Class = myContainer.Resolve<Rep_Auto_Class>();
            IRep_Auto_Driver User_Driver = myContainer.Resolve<Rep_Auto_Driver>();
            IRep_Auto_Can_Shu User_Brand_Cs = myContainer.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Area User_Area = myContainer.Resolve<Rep_Auto_Area>();
            IRep_Auto_Order User_Order = myContainer.Resolve<Rep_Auto_Order>();
            IRep_Auto_Company_Worker User_Worker = myContainer.Resolve<Rep_Auto_Company_Worker>();
            int ID = Convert.ToInt32(Request["Order_ID"]);
            //根据ID查询记录
            Auto_Order Order_View = User_Order.Get_Entity(ID);
            if (Order_View.Company_ID != user_ID) return HttpNotFound();
            // Color_ID 0 skips the class lookup and shows the fixed fallback label; any other
            // value is looked up and its Item_Name shown.
            if (Order_View.Color_ID != 0)
            {
                Auto_Class color = User_Class.Get_Entity(Order_View.Color_ID);
                ViewData["color"] = color.Item_Name;//查询车身颜色
            }
            else
            {
                ViewData["color"] = "无";
            }
            Auto_Area model = User_Area.Get_Entity(Order_View.Area_ID);
            ViewData["area"] = model.Name;//查询区域名称
            ViewData["Work"] = User_Worker.Sele_User_Worker_selected(user_ID, Order_View.Worker_ID);
            // The order's State picks the selected entry in the state list.
            ViewData["state"] = User_Order.Sele_State_Selected(Order_View.State);
            String Sex = "男";
            // Sex 1 shows the second label; every other value keeps the first.
            if (Order_View.Sex == 1)
            {
                Sex = "女";
            }
            // The brand field shows the car-model name taken from the parameter record for Car_ID,
            // not a brand name.
            Auto_Can_Shu Car_Model = User_Brand_Cs.Get_Entity(Order_View.Car_ID);
            ViewData["brand"] = Car_Model.车型名称;
            ViewData["Sex"] = Sex;
            return View(Order_View);
        }
        //询价展示一般
        public ActionResult Inquiry()
        {
            int user_ID = Convert.ToInt32(Session["d_User_ID"]);
            myContainer.RegisterType<IRep_Auto_Order, Rep_Auto_Order>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>(new InjectionMember[] { });
            IRep_Auto_Order User_Order = myContainer.Resolve<Rep_Auto_Order>();
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Driver User_Driver = myContainer.Resolve<Rep_Auto_Driver>();
            IRep_Auto_Company_Worker User_Worker = myContainer.Resolve<Rep_Auto_Company_Worker>();
            // The worker list, dealer brand list and enquiry count are all keyed by the session
            // dealer ID; the driver repository is resolved but not read here.
            ViewData["Work"] = User_Worker.Sele_User_Worker(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["brand"] = User_Brand.Sele_Brand_Dealer_Selected(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["count"] = User_Order.Get_Count_All(user_ID);
            return View();
        }
        //抢询价展示一般
        public ActionResult Inquiry_Qiang()
        {
            int user_ID = Convert.ToInt32(Session["d_User_ID"]);
            myContainer.RegisterType<IRep_Auto_Order, Rep_Auto_Order>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>(new InjectionMember[] { });
            IRep_Auto_Order User_Order = myContainer.Resolve<Rep_Auto_Order>();
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Driver User_Driver = myContainer.Resolve<Rep_Auto_Driver>();
            IRep_Auto_Company_Worker User_Worker = myContainer.Resolve<Rep_Auto_Company_Worker>();
            // Unlike Inquiry, these values are not scoped to the dealer. The brand list comes from
            // Sele_brand_group_other and the count from Get_NoCompanyID_Count, and neither takes a
            // dealer ID.
            ViewData["brand"] = User_Brand.Sele_brand_group_other();
            ViewData["count"] = User_Order.Get_NoCompanyID_Count();
            return View();
        }
        //试驾录入修改
        public ActionResult MakeCustomerProfileDriver()
        {
            myContainer.RegisterType<IRep_Auto_Province, Rep_Auto_Province>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Client_Info, Rep_Auto_Client_Info>(new InjectionMember[] { });

            IRep_Auto_Can_Shu User_Brand_Cs = myContainer.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Client_Info User_Client_Info = myContainer.Resolve<Rep_Auto_Client_Info>();
            IRep_Auto_Driver User_Driver = myContainer.Resolve<Rep_Auto_Driver>();
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Province User_Province = myContainer.Resolve<IRep_Auto_Province>();
            IRep_Auto_Area User_Area = myContainer.Resolve<IRep_Auto_Area>();
            IRep_Auto_City User_City = myContainer.Resolve<IRep_Auto_City>();

            // The test-drive record is fetched with Get_Entity_user_ID using the request's
            // Driver_ID. It must carry the session dealer's Company_ID, otherwise 404.
            Auto_Driver Model_Driver = User_Driver.Get_Entity_user_ID(Convert.ToInt32(Request["Driver_ID"]));
            if (Model_Driver.Company_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();

            string Area_ID = Model_Driver.Area_ID;
            string City_ID = Model_Driver.City_ID;
            string Province_ID;
            // As in MakeInquiry, the province comes from the record's city and the three lists are
            // built and preselected the same way.
            Province_ID = User_City.Sele_Province_ID(City_ID);

            SelectList areaList = new SelectList(User_Area.Sele_Area(City_ID), "Area_ID", "Name");
            SelectList cityList = new SelectList(User_City.Sele_City(Province_ID), "City_ID", "Name");
            SelectList provinceList = new SelectList(User_Province.Select_List(), "Province_ID", "Name");

            List<SelectListItem> ListArea = new List<SelectListItem>();
            foreach (var item in areaList)
            {
                SelectListItem Area = new SelectListItem();
                Area.Text = item.Text;
                Area.Value = item.Value;
                if (Area.Value == Area_ID)
                {
                    Area.Selected = true;
                }
                ListArea.Add(Area);
            }
            List<SelectListItem> ListCity = new List<SelectListItem>();
            foreach (var item in cityList)
            {
                SelectListItem City = new SelectListItem();
                City.Text = item.Text;
                City.Value = item.Value;
                if (City.Value == City_ID)
                {
                    City.Selected = true;
                }
                ListCity.Add(City);
            }
            List<SelectListItem> ListProvince = new List<SelectListItem>();
            foreach (var item in provinceList)
            {
                SelectListItem Province = new SelectListItem();
                Province.Text = item.Text;
                Province.Value = item.Value;
                if (Province.Value == Province_ID)
                {
                    Province.Selected = true;
                }
                ListProvince.Add(Province);
            }
            bool Sex = false;
            if (Model_Driver.Sex == 0)
            {
                Sex = true;
            }
            ViewData["Sex"] = User_Client_Info.Gex_Sex(Sex);

            ViewData["Area"] = ListArea;
            ViewData["City"] = ListCity;
            ViewData["Province"] = ListProvince;
            // Here the brand chain starts from the record's Pid rather than a Brand_ID, and the
            // car list also uses that Pid with the record's Car_ID.
            Auto_Car_Brand model = User_Brand.Sele_Brand_byID(Model_Driver.Pid);
            Auto_Car_Brand model_P = User_Brand.Sele_Brand_byID(model.Pid);
            ViewData["Pid"] = User_Brand.Sele_Brand_first_Selected(model_P.Pid);
            ViewData["xilie"] = User_Brand.Sele_Brand_Seconde_bya_brand_ID_Selected(model.Brand_ID, model.Pid);
            ViewData["car"] = User_Brand.Sele_Brand_Forth_Select(Model_Driver.Pid, Model_Driver.Car_ID);
            ViewData["Driver_ID"] = Request["Driver_ID"].ToString();
            return View(Model_Driver);
        }
        //2.2短信群发
        //第三步 短信移动后的页面
        public ActionResult Sms_Send()
        {
            //查询在线咨询客户的信息
            if (Request["Type"].ToString() == "OnlineQA")
            {
                // Type selects which kind of customer the posted ids refer to. Each block below is
                // independent, and a Type matching none of them leaves tel unset. Type must be
                // present, because ToString on a missing value throws at the first test.
                string tel = "";
                string id = Request["id"].ToString();
                // The ids arrive as one comma-separated string. RemoveEmptyEntries drops blanks,
                // so "5,,7" yields ["5","7"] and the empty-string test below never matches.
                string[] ids = id.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ids.Length; i++)
                {
                    // The token "on", which a checkbox without a value attribute submits, is
                    // skipped. A non-numeric token other than "on" would make Convert.ToInt32
                    // throw.
                    if (ids[i].ToString() != "on" && ids[i].ToString() != "")
                    {
                        // A repository is resolved for each id, so every lookup in the loop uses a
                        // newly built instance.
                        IRep_Auto_Company_Message User_Online = myContainer.Resolve<Rep_Auto_Company_Message>();
                        Auto_Company_Message model = User_Online.Get_Entity(Convert.ToInt32(ids[i].ToString()));
                        // Records of another dealer are skipped silently instead of returning 404,
                        // so the rest of the batch still contributes numbers.
                        if (model.Company_ID != Convert.ToInt32(Session["d_User_ID"])) continue;

                        // The comma is left out only at the last index of ids, not after the last
                        // number actually added. For "3,on", record 3 gets "Tel," and the skipped
                        // "on" leaves that trailing comma.
                        if (i == ids.Length - 1)
                        {
                            tel += model.Tel;
                        }
                        else
                        {
                            tel += model.Tel + ",";
                        }
                    }
                }
                ViewData["tel"] = tel;
                // The dealer ID is passed as text for the send form; ToString throws if the
                // session holds no value.
                ViewData["User_ID"] = Session["d_User_ID"].ToString();
            }
            //查询询价客户的信息
            if (Request["Type"].ToString() == "Inquiry")
            {
                string tel = "";
                string id = Request["id"].ToString();
                string[] ids = id.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ids.Length; i++)
                {
                    if (ids[i].ToString() != "on" && ids[i].ToString() != "")
                    {
                        IRep_Auto_Order User_Order = myContainer.Resolve<Rep_Auto_Order>();
                        // Enquiry numbers follow the same pattern, with ownership checked through
                        // the order's Company_ID.
                        Auto_Order model = User_Order.Get_Entity(Convert.ToInt32(ids[i].ToString()));
                        if (model.Company_ID != Convert.ToInt32(Session["d_User_ID"])) continue;

                        if (i == ids.Length - 1)
                        {
                            tel += model.Tel;
                        }
                        else
                        {
                            tel += model.Tel + ",";
                        }

                    }
                }
                ViewData["tel"] = tel;
                ViewData["User_ID"] = Session["d_User_ID"].ToString();
            }
            //查询试驾客户的信息
            if (Request["Type"].ToString() == "TestDrive")
            {
                string tel = "";
                string id = Request["id"].ToString();
                string[] ids = id.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ids.Length; i++)
                {
                    if (ids[i].ToString() != "on" && ids[i].ToString() != "")
                    {
                        IRep_Auto_Driver User_Driver = myContainer.Resolve<Rep_Auto_Driver>();
                        // Test-drive numbers are fetched with Get_Entity_user_ID and checked
                        // through Company_ID.
                        Auto_Driver model = User_Driver.Get_Entity_user_ID(Convert.ToInt32(ids[i].ToString()));
                        if (model.Company_ID != Convert.ToInt32(Session["d_User_ID"])) continue;

                        if (i == ids.Length - 1)
                        {
                            tel += model.Tel;
                        }
                        else
                        {
                            tel += model.Tel + ",";
                        }

                    }
                }
                ViewData["tel"] = tel;
                ViewData["User_ID"] = Session["d_User_ID"].ToString();
            }
            //查询团购客户的信息
            if (Request["Type"].ToString() == "TuangouOrder")
            {
                string tel = "";
                string id = Request["id"].ToString();
                string[] ids = id.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ids.Length; i++)
                {
                    if (ids[i].ToString() != "on" && ids[i].ToString() != "")
                    {
                        IRep_Auto_Car_Tg_BM User_Tg = myContainer.Resolve<Rep_Auto_Car_Tg_BM>();
                        Auto_Car_Tg_BM model = User_Tg.Get_Entity(Convert.ToInt32(ids[i].ToString()));
                        // Group-buy sign-ups have no company field of their own here; ownership is
                        // read through the linked Auto_Car_Tg's User_ID.
                        if (model.Auto_Car_Tg.User_ID != Convert.ToInt32(Session["d_User_ID"])) continue;

                        if (i == ids.Length - 1)
                        {
                            tel += model.Tel;
                        }
                        else
                        {
                            tel += model.Tel + ",";
                        }
                    }
                }
                ViewData["tel"] = tel;
                ViewData["User_ID"] = Session["d_User_ID"].ToString();
            }
            //查询客户档案客户的信息
            if (Request["Type"].ToString() == "CustomerProfile")
            {
                string tel = "";
                string id = Request["id"].ToString();
                string[] ids = id.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ids.Length; i++)
                {
                    if (ids[i].ToString() != "on" && ids[i].ToString() != "")
                    {
                        IRep_Auto_Client_Info User_Client = myContainer.Resolve<Rep_Auto_Client_Info>();
                        Auto_Client_Info model = User_Client.Get_Entity(Convert.ToInt32(ids[i].ToString()));
                        // Customer-profile numbers are checked through the record's Compay_ID
                        // field, the same field EditCustomerProfile uses.
                        if (model.Compay_ID != Convert.ToInt32(Session["d_User_ID"])) continue;

                        if (i == ids.Length - 1)
                        {
                            tel += model.Tel;
                        }
                        else
                        {
                            tel += model.Tel + ",";
                        }
                    }
                }
                ViewData["tel"] = tel;
                ViewData["User_ID"] = Session["d_User_ID"].ToString();
            }
            return View();
        }
        //客户档案快速录入
        public ActionResult AddCustomerProfile()
        {
            myContainer.RegisterType<IRep_Auto_Province, Rep_Auto_Province>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>(new InjectionMember[] { });
            // Resolved before the remaining registrations; as a concrete class it needs none.
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>(new InjectionMember[] { });
            IRep_Auto_Province User_Province = myContainer.Resolve<IRep_Auto_Province>();
            IRep_Auto_Sys_Config User_Config = myContainer.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_Area User_Area = myContainer.Resolve<IRep_Auto_Area>();
            IRep_Auto_City User_City = myContainer.Resolve<IRep_Auto_City>();
            string City = User_Config.Sele_Area_Config();//查询默认的区域
            string Area = User_Area.Sele_city_ID(City);//查询默认的城市
            string Province = User_City.Sele_Province_ID(Area);//查询默认的省份
            // With the defaults above, the area list holds the areas under Area, the configured
            // area's parent, and the city list holds the cities of Province.
            SelectList areaList = new SelectList(User_Area.Sele_Area(Area), "Area_ID", "Name");
            SelectList cityList = new SelectList(User_City.Sele_City(Province), "City_ID", "Name");
            SelectList provinceList = new SelectList(User_Province.Select_List(), "Province_ID", "Name");

            List<SelectListItem> ListArea = new List<SelectListItem>();
            foreach (var item in areaList)
            {
                SelectListItem Area_city = new SelectListItem();
                Area_city.Text = item.Text;
                Area_city.Value = item.Value;
                // An area entry is preselected when it equals City, the configured default area. A
                // city entry is preselected when it equals Area, that area's parent. The variable
                // names are swapped relative to their contents, so keep these pairings if
                // renaming.
                if (Area_city.Value == City)
                {
                    Area_city.Selected = true;
                }
                ListArea.Add(Area_city);
            }
            List<SelectListItem> ListCity = new List<SelectListItem>();
            foreach (var item in cityList)
            {
                SelectListItem City_item = new SelectListItem();
                City_item.Text = item.Text;
                City_item.Value = item.Value;
                if (City_item.Value == Area)
                {
                    City_item.Selected = true;
                }
                ListCity.Add(City_item);
            }
            List<SelectListItem> ListProvince = new List<SelectListItem>();
            foreach (var item in provinceList)
            {
                SelectListItem Province_city = new SelectListItem();
                Province_city.Text = item.Text;
                Province_city.Value = item.Value;
                if (Province_city.Value == Province)
                {
                    Province_city.Selected = true;
                }
                ListProvince.Add(Province_city);
            }
            ViewData["Area"] = ListArea;
            ViewData["City"] = ListCity;
            ViewData["Province"] = ListProvince;
            //查询默认的品牌
            List<SelectListItem> Model = new List<SelectListItem>();
            // The first-level brand list starts with nothing preselected, unlike the edit pages,
            // which rebuild the chain from a stored brand.
            Model = User_Brand.Sele_Brand_first();
            ViewData["Pid"] = Model;
            return View();
        }
        //1客户档案修改
        public ActionResult EditCustomerProfile()
        {
            myContainer.RegisterType<IRep_Auto_Province, Rep_Auto_Province>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Client_Info, Rep_Auto_Client_Info>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>(new InjectionMember[] { });

            IRep_Auto_Can_Shu User_Brand_Cs = myContainer.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Client_Info User_Client = myContainer.Resolve<Rep_Auto_Client_Info>();
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();

            IRep_Auto_Province User_Province = myContainer.Resolve<IRep_Auto_Province>();
            IRep_Auto_Area User_Area = myContainer.Resolve<IRep_Auto_Area>();
            IRep_Auto_City User_City = myContainer.Resolve<IRep_Auto_City>();

            // Client_ID comes from the request, and a missing value converts to 0. The record must
            // carry the session dealer in Compay_ID, otherwise 404.
            int ID = Convert.ToInt32(Request["Client_ID"]);
            //根据ID查询记录
            Auto_Client_Info Model = User_Client.Get_Entity(ID);
            if (Model.Compay_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();

            string Province_ID;
            // The province is derived from the client's City_ID, and the area and city lists below
            // compare against the client's own Area_ID and City_ID.
            Province_ID = User_City.Sele_Province_ID(Model.City_ID);

            SelectList areaList = new SelectList(User_Area.Sele_Area(Model.City_ID), "Area_ID", "Name");
            SelectList cityList = new SelectList(User_City.Sele_City(Province_ID), "City_ID", "Name");
            SelectList provinceList = new SelectList(User_Province.Select_List(), "Province_ID", "Name");

            List<SelectListItem> ListArea = new List<SelectListItem>();
            foreach (var item in areaList)
            {
                SelectListItem Model_Area = new SelectListItem();
                Model_Area.Text = item.Text;
                Model_Area.Value = item.Value;
                if (Model_Area.Value == Model.Area_ID)
                {
                    Model_Area.Selected = true;
                }
                ListArea.Add(Model_Area);
            }
            List<SelectListItem> ListCity = new List<SelectListItem>();
            foreach (var item in cityList)
            {
                SelectListItem Model_city = new SelectListItem();
                Model_city.Text = item.Text;
                Model_city.Value = item.Value;
                if (Model_city.Value == Model.City_ID)
                {
                    Model_city.Selected = true;
                }
                ListCity.Add(Model_city);
            }
            List<SelectListItem> ListProvince = new List<SelectListItem>();
            foreach (var item in provinceList)
            {
                SelectListItem Model_Prov = new SelectListItem();
                Model_Prov.Text = item.Text;
                Model_Prov.Value = item.Value;
                if (Model_Prov.Value == Province_ID)
                {
                    Model_Prov.Selected = true;
                }
                ListProvince.Add(Model_Prov);
            }
            bool Sex = false;
            if (Model.Sex == 0)
            {
                Sex = true;
            }
            ViewData["Sex"] = User_Client.Gex_Sex(Sex);
            
            ViewData["Area"] = ListArea;
            ViewData["City"] = ListCity;
            ViewData["Province"] = ListProvince;
            // This brand chain starts from the car parameter record. Car_Model.Brand_ID gives
            // model, and model.Pid gives model_P. The car list uses Sele_Brand_Forth_Selected with
            // Car_Model.Car_ID, where the other edit pages call Sele_Brand_Forth_Select.
            Auto_Can_Shu Car_Model = User_Brand_Cs.Get_Entity(Model.Car_ID);
            Auto_Car_Brand model = User_Brand.Sele_Brand_byID(Car_Model.Brand_ID);
            Auto_Car_Brand model_P = User_Brand.Sele_Brand_byID(model.Pid);
            ViewData["Pid"] = User_Brand.Sele_Brand_first_Selected(model_P.Pid);
            ViewData["xilie"] = User_Brand.Sele_Brand_Seconde_bya_brand_ID_Selected(model.Brand_ID, model.Pid);
            ViewData["car"] = User_Brand.Sele_Brand_Forth_Selected(model.Brand_ID, Car_Model.Car_ID);

            return View(Model);
        }
        //团购录入添加页面
        public ActionResult MakeCustomerProfile()
        {
            myContainer.RegisterType<IRep_Auto_Province, Rep_Auto_Province>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Car_Tg_BM, IRep_Auto_Car_Tg_BM>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Client_Info, Rep_Auto_Client_Info>(new InjectionMember[] { });

            IRep_Auto_Can_Shu User_Brand_Cs = myContainer.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Client_Info User_Client_Info = myContainer.Resolve<Rep_Auto_Client_Info>();
            IRep_Auto_Car_Tg_BM User_Tg_BM = myContainer.Resolve<Rep_Auto_Car_Tg_BM>();
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Province User_Province = myContainer.Resolve<IRep_Auto_Province>();
            IRep_Auto_Area User_Area = myContainer.Resolve<IRep_Auto_Area>();
            IRep_Auto_City User_City = myContainer.Resolve<IRep_Auto_City>();

            // The sign-up ID comes from Bao_Min_ID. Ownership is read through the linked
            // Auto_Car_Tg's User_ID, and a mismatch returns 404.
            Auto_Car_Tg_BM Model_Client = User_Tg_BM.Get_Entity(Convert.ToInt32(Request["Bao_Min_ID"]));
            if (Model_Client.Auto_Car_Tg.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();


            string Area_ID = Model_Client.Area_ID;
            string City_ID = Model_Client.City_ID;
            string Province_ID;
            Province_ID = User_City.Sele_Province_ID(City_ID);

            SelectList areaList = new SelectList(User_Area.Sele_Area(City_ID), "Area_ID", "Name");
            SelectList cityList = new SelectList(User_City.Sele_City(Province_ID), "City_ID", "Name");
            SelectList provinceList = new SelectList(User_Province.Select_List(), "Province_ID", "Name");

            List<SelectListItem> ListArea = new List<SelectListItem>();
            foreach (var item in areaList)
            {
                SelectListItem Area = new SelectListItem();
                Area.Text = item.Text;
                Area.Value = item.Value;
                if (Area.Value == Area_ID)
                {
                    Area.Selected = true;
                }
                ListArea.Add(Area);
            }
            List<SelectListItem> ListCity = new List<SelectListItem>();
            foreach (var item in cityList)
            {
                SelectListItem City = new SelectListItem();
                City.Text = item.Text;
                City.Value = item.Value;
                if (City.Value == City_ID)
                {
                    City.Selected = true;
                }
                ListCity.Add(City);
            }
            List<SelectListItem> ListProvince = new List<SelectListItem>();
            foreach (var item in provinceList)
            {
                SelectListItem Province = new SelectListItem();
                Province.Text = item.Text;
                Province.Value = item.Value;
                if (Province.Value == Province_ID)
                {
                    Province.Selected = true;
                }
                ListProvince.Add(Province);
            }
            bool Sex = false;
            if (Model_Client.Sex == 0)
            {
                Sex = true;
            }
            ViewData["Sex"] = User_Client_Info.Gex_Sex(Sex);
           
            ViewData["Area"] = ListArea;
            ViewData["City"] = ListCity;
            ViewData["Province"] = ListProvince;
            Auto_Car_Brand model = User_Brand.Sele_Brand_byID(Model_Client.Brand_ID);
            Auto_Car_Brand model_P = User_Brand.Sele_Brand_byID(model.Pid);
            ViewData["Pid"] = User_Brand.Sele_Brand_first_Selected(model_P.Pid);
            ViewData["xilie"] = User_Brand.Sele_Brand_Seconde_bya_brand_ID_Selected(model.Brand_ID, model.Pid);
            // Only the sign-up's Brand_ID is passed for the car list; no car ID takes part here.
            ViewData["car"] = User_Brand.Sele_Brand_NO_Forth_Selected(Model_Client.Brand_ID);
            // The raw request value is echoed back so the form posts the same sign-up ID.
            ViewData["Bao_Min_ID"] = Request["Bao_Min_ID"].ToString();
            return View(Model_Client);
        }
        //团购修改页面
        public ActionResult TuangouOrderEdit()
        {
            myContainer.RegisterType<IRep_Auto_Car_Tg_BM, Rep_Auto_Car_Tg_BM>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Class, Rep_Auto_Class>(new InjectionMember[] { });
            IRep_Auto_Class User_Class = myContainer.Resolve<Rep_Auto_Class>();
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area User_Area = myContainer.Resolve<Rep_Auto_Area>();
            IRep_Auto_Car_Tg_BM User_Tg_BM = myContainer.Resolve<Rep_Auto_Car_Tg_BM>();
            IRep_Auto_Company_Worker User_Worker = myContainer.Resolve<Rep_Auto_Company_Worker>();
            // This page reads the key Bao_M_ID, not the Bao_Min_ID used by MakeCustomerProfile, so
            // links to the two pages must use different parameter names.
            int ID = Convert.ToInt32(Request["Bao_M_ID"]);
            //根据ID查询记录
            Auto_Car_Tg_BM Ba_M_View = User_Tg_BM.Get_Entity(ID);
            if (Ba_M_View.Auto_Car_Tg.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            string fukuan = "";
            // Fu_Kuan_Type 1 gives the full-payment label; any other value, including 0, gives the
            // instalment label.
            if (Ba_M_View.Fu_Kuan_Type == 1)
            {
                fukuan = "全额付款";
            }
            else
            {
                fukuan = "分期付款";
            }
            ViewData["fukuan"] = fukuan;
            Auto_Area model = User_Area.Get_Entity(Ba_M_View.Area_ID);
            ViewData["area"] = model.Name;//查询区域名称
            ViewData["Work"] = User_Worker.Sele_User_Worker_selected(Convert.ToInt32(Session["d_User_ID"]), Ba_M_View.Work_ID);
            ViewData["state"] = User_Tg_BM.Sele_State_Selected(Ba_M_View.State);
            String Sex = "男";
            // Here any Sex other than 1 takes the second label, so 0 and 2 both show it;
            // InquiryEdit and TestDriveEdit show that label only for 1.
            if (Ba_M_View.Sex != 1)
            {
                Sex = "女";
            }
            // Unlike InquiryEdit, the colour is looked up directly with no branch for Color_ID 0,
            // and its Item_Name is read from the result.
            Auto_Class color = User_Class.Get_Entity(Ba_M_View.Color_ID);
            ViewData["color"] = color.Item_Name;//查询车身颜色
            Auto_Car_Brand model_1 = User_Brand.Sele_Brand_byID(Ba_M_View.Brand_ID);
            ViewData["brand"] = model_1.Brand_Name;
            ViewData["Sex"] = Sex;
            return View(Ba_M_View);
        }
        //团购查看页面
        public ActionResult TuangouOrder()
        {
            myContainer.RegisterType<IRep_Auto_Car_Tg_BM, Rep_Auto_Car_Tg_BM>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>(new InjectionMember[] { });
            IRep_Auto_Company_Worker User_Worker = myContainer.Resolve<Rep_Auto_Company_Worker>();
            IRep_Auto_Car_Tg_BM User_Tg_BM = myContainer.Resolve<Rep_Auto_Car_Tg_BM>();
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            ViewData["Count"] = User_Tg_BM.Get_Count(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["Work"] = User_Worker.Sele_User_Worker(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["brand"] = User_Brand.Sele_Brand_Dealer_Selected(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }
        //在线咨询信息修改页
        public ActionResult OnlineQAEdit()
        {
            myContainer.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Position, Rep_Auto_Position>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Person, Rep_Auto_Person>(new InjectionMember[] { });
            IRep_Auto_Position User_Position = myContainer.Resolve<Rep_Auto_Position>();
            IRep_Auto_Person User_Person = myContainer.Resolve<Rep_Auto_Person>();
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Company_Message User_Online = myContainer.Resolve<Rep_Auto_Company_Message>();
            int ID = Convert.ToInt32(Request["Message_ID"]);
            Auto_Company_Message Model = User_Online.Get_Entity(ID);
            if (Model.Company_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            // The brand is looked up with Sele_Brand_byID, and a missing brand shows as an empty
            // string rather than failing on Brand_Name.
            Auto_Car_Brand model = User_Brand.Sele_Brand_byID(Model.Brand_ID);
            if (model == null)
            {
                ViewData["brand"] = "";
            }
            else
            {
                ViewData["brand"] = model.Brand_Name;
            }
            // A typed User_Name wins. Only an empty one triggers a lookup of the registered person
            // by User_ID, and User_Name must not be null for this test.
            if (Model.User_Name.Length > 0)
            {
                ViewData["Name"] =Model.User_Name;
            }else{
                Auto_Person User_Model = User_Person.Sele_Person_By_ID(Model.User_ID);
                ViewData["Name"] = User_Model.Name;
            }
            // The message's If_Ok value selects the entry in the reply-state list.
            ViewData["if_ok"] = User_Position.Sele_Is_Reply(Model.If_Ok);
            return View(Model);
        }
        //在线咨询页面查看
        public ActionResult OnlineQA()
        {
            myContainer.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>(new InjectionMember[] { });
            IRep_Auto_Company_Message User_Online = myContainer.Resolve<Rep_Auto_Company_Message>();
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[] { });
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            ViewData["brand"] = User_Brand.Sele_Brand_Dealer_Selected(Convert.ToInt32(Session["d_User_ID"]));
            // The brand filter and message count both use the session dealer ID; a missing value
            // converts to 0.
            ViewData["Count"] = User_Online.Get_Count_All(Convert.ToInt32(Session["d_User_ID"]));
            return View();

        }
        //试驾信息修改页面
        public ActionResult TestDriveEdit()
        {
            int user_ID = Convert.ToInt32(Session["d_User_ID"]);
            myContainer.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[] { });
            IRep_Auto_Can_Shu User_Brand_Cs = myContainer.Resolve<Rep_Auto_Can_Shu>();
            IRep_Auto_Area User_Area = myContainer.Resolve<Rep_Auto_Area>();
            IRep_Auto_Driver User_Driver = myContainer.Resolve<Rep_Auto_Driver>();
            IRep_Auto_Company_Worker User_Worker = myContainer.Resolve<Rep_Auto_Company_Worker>();
            int ID = Convert.ToInt32(Request["Driver_ID"]);
            //根据ID查询记录
            Auto_Driver Driver_View = User_Driver.Get_Entity_user_ID(ID);
            // A test drive owned by another dealer returns 404 before the area, worker and state
            // lists are built.
            if (Driver_View.Company_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            Auto_Area model = User_Area.Get_Entity(Driver_View.Area_ID);
            ViewData["area"] = model.Name;//查询区域名称
            ViewData["Work"] = User_Worker.Sele_User_Worker_selected(user_ID, Driver_View.Worker_ID);
            ViewData["state"] = User_Driver.Sele_State_Selected(Driver_View.State);
            // Null Remake and Message are turned into "" so the view always receives a string for
            // both.
            if (Driver_View.Remake != null)
            {
                ViewData["Remake"] = Driver_View.Remake;
            }
            else
            {
                ViewData["Remake"] = "";
            }
            if (Driver_View.Message != null)
            {
                ViewData["Message"] = Driver_View.Message;
            }
            else
            {
                ViewData["Message"] = "";
            }
            String Sex = "男";
            // Sex 1 shows the second label; every other value keeps the first, as in InquiryEdit.
            if (Driver_View.Sex == 1)
            {
                Sex = "女";
            }
            Auto_Can_Shu Car_Model = User_Brand_Cs.Get_Entity(Driver_View.Car_ID);
            ViewData["brand"] = Car_Model.车型名称;
            ViewData["Sex"] = Sex;
            return View(Driver_View);
        }
        //试驾查看页面
        public ActionResult TestDrive()
        {
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>(new InjectionMember[] { });
            myContainer.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>(new InjectionMember[] { });
            IRep_Auto_Car_Brand User_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Driver User_Driver = myContainer.Resolve<Rep_Auto_Driver>();
            IRep_Auto_Company_Worker User_Worker = myContainer.Resolve<Rep_Auto_Company_Worker>();
            ViewData["Work"] = User_Worker.Sele_User_Worker(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["brand"] = User_Brand.Sele_Brand_Dealer_Selected(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["count"] = User_Driver.Get_Count(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }


        //7.2输入Call电话后的页面
        //第四步 修改Call_400
        public ActionResult Call()
        {
            int User_ID = Convert.ToInt32(Session["d_User_ID"]);
            myContainer.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>(new InjectionMember[] { });
            IRep_Auto_Company_Info User_400 = myContainer.Resolve<Rep_Auto_Company_Info>();
            Auto_Company_Info model = User_400.Sele_entity(User_ID);
            // When the dealer has no company record, the call number is blank and the view still
            // receives the null model.
            if (model != null)
            {
                ViewData["EnterNO_400"] = model.EnterNO_400;
            }
            else
            {
                ViewData["EnterNO_400"] = "";
            }
            return View(model);
        }
        //第三步 打开群发短信
        public ActionResult Sms_Post()
        {
            
            // Only the dealer ID is handed to the send form as text; ToString throws if the
            // session holds no value.
            ViewData["User_ID"] = Session["d_User_ID"].ToString();
            return View();
        }
    }
}
