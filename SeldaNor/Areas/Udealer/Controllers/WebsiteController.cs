/*
 * Serves the dealer back office pages for brand and price listings, news, job ads and used-car
 * listings. Most actions register the repositories they need in the controller's Unity container,
 * resolve them, and fill ViewData from lookups keyed on the dealer ID in Session["d_User_ID"]. The
 * edit actions load one record by the ID in the route or request. They return 404 when that
 * record's User_ID differs from the session dealer. Form pages build their dropdowns from the
 * Rep_Auto_Class lookup groups, passing the current value to preselect an option when editing.
 * Used-car edit also assembles the photo list markup as HTML strings.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using Authorization;
namespace SeldaNor.Areas.Udealer.Controllers
{
    /// <summary>
    /// Every action treats Session["d_User_ID"] as the owning dealer; an absent value converts to
    /// 0.
    /// </summary>
    [DealerAuthorize]
    public class WebsiteController : Controller
    {
        /// <summary>
        /// Per-instance container; each action re-registers the mappings it uses before resolving.
        /// </summary>
        private IUnityContainer my_containter = new UnityContainer();
        //车辆品牌管理
        public ActionResult PriceManage()
        {
            my_containter.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_containter.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
            IRep_Auto_Car_Brand rep_car_brand = my_containter.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Price rep_car_price = my_containter.Resolve<Rep_Auto_Car_Price>();

            // The brand list marks this dealer's brands as selected, and Allcount gives the
            // dealer's total price entries for paging.
            ViewData["brand"] = rep_car_brand.Sele_Brand_Dealer_Selected(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["Allcount"] = rep_car_price.Get_All_Count(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }
        //车辆价格上传
        public ActionResult Select_Car_Model_First()
        {
            my_containter.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand brand = my_containter.Resolve<Rep_Auto_Car_Brand>();

            // Unlike Select_Car below, this page uses Sele_brand_group rather than
            // Sele_brand_group_other.
            ViewData["brand"] = brand.Sele_brand_group();
            return View();

        }
        //上传车辆信息成功
        public ActionResult Succeed()
        {
            return View();
        }
        public ActionResult Ershou_Succeed()
        {
            return View();
        }
        //上传车辆信息失败
        public ActionResult Error()
        {
            return View();
        }
        //上传新闻
        public ActionResult NewsAdd()
        {
            my_containter.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_containter.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

            IRep_Auto_News_Class Rep_news_class = my_containter.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Sys_Config Rep_Auto_Sys_Config = my_containter.Resolve<Rep_Auto_Sys_Config>();

            // The config row supplies the upload limit, shown with a "KB" suffix.
            DoMain.Models.Auto_Sys_Config entity_config = Rep_Auto_Sys_Config.Sele_Config();

            // 14 is passed as the parent class for the dealer's news categories; NewsEdit and
            // NewsManage use the same value so all three pages list the same categories.
            ViewData["Pid"] = Rep_news_class.Sele_Dealer_News_Class(14);
            ViewData["Pic_Size"] = entity_config.Pic_Size.ToString() + "KB";
            return View();
        }
        //更新新闻
        public ActionResult NewsEdit(int ID)
        {
            my_containter.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_containter.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_containter.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_containter.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_containter.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config Rep_Auto_Sys_Config = my_containter.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Login Rep_Auto_Login = my_containter.Resolve<Rep_Auto_Login>();
            IRep_Auto_Position Rep_Auto_Position = my_containter.Resolve<Rep_Auto_Position>();
            IRep_Auto_News_Class Rep_news_class = my_containter.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_News Rep_news = my_containter.Resolve<Rep_Auto_News>();

            my_containter.RegisterType<IRep_Auto_News_Company, Rep_Auto_News_Company>();
            IRep_Auto_News_Company Rep_Auto_News_Company = my_containter.Resolve<Rep_Auto_News_Company>();
            my_containter.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            IRep_Auto_News_Main Rep_Auto_News_Main = my_containter.Resolve<Rep_Auto_News_Main>();
            my_containter.RegisterType<IRep_Auto_News_Car, Rep_Auto_News_Car>();
            IRep_Auto_News_Car Rep_Auto_News_Car = my_containter.Resolve<Rep_Auto_News_Car>();

            int _id = ID;

            
            // Body text and linked car ID come from separate tables keyed by the same news ID as
            // the main record.
            string str_context = Rep_Auto_News_Main.Get_Str(_id);//获取新闻主体
            string Car_id = Rep_Auto_News_Car.Get_Car_ID(_id);
            DoMain.Models.Auto_News entity_news = Rep_news.Sele_entity_by_ID(_id);
            // Ownership check: a news item posted by another user returns 404 before any of its
            // data reaches ViewData.
            if (entity_news.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            DoMain.Models.Auto_Sys_Config entity_config = Rep_Auto_Sys_Config.Sele_Config();

            ViewData["Memory_Html"] = str_context;
            // The same car ID string is both stored as brand_ID and used to build the brand list,
            // so the view can mark the linked brands.
            ViewData["brand_ID"] = Car_id;
            ViewData["Pic_Size"] = entity_config.Pic_Size.ToString() + "KB";
            ViewData["If_Good"] = Rep_Auto_Position.Sele_Is_Position(entity_news.If_Good);
            ViewData["brand_list"] = Rep_Auto_Login.Sele_brand_list(Car_id);

            // Same category group as NewsAdd, with the news item's current category preselected.
            ViewData["Pid"] = Rep_news_class.Sele_Dealer_News_Class_Selected(14, entity_news.News_Class_ID);

            return View(entity_news);
        }
        public ActionResult NewsManage()
        {
            my_containter.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_containter.RegisterType<IRep_Auto_News, Rep_Auto_News>();

            IRep_Auto_News Rep_news = my_containter.Resolve<Rep_Auto_News>();
            IRep_Auto_News_Class Rep_news_class = my_containter.Resolve<Rep_Auto_News_Class>();

            ViewData["Pid"] = Rep_news_class.Sele_Dealer_News_Class(14);
            // Only this dealer's news is counted, for the list's paging.
            ViewData["count"] = Rep_news.Get_Dealer_News_Count(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }
        //招聘信息
        public ActionResult JobManage()
        {
            my_containter.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();
            IRep_Auto_Company_HR Rep_HR = my_containter.Resolve<Rep_Auto_Company_HR>();

            // Get_Hr_No is called without a user ID, so whatever count it returns is not narrowed
            // to the session dealer here.
            ViewData["Count"] = Rep_HR.Get_Hr_No();
            return View();
        }
        //招聘联系人
        public ActionResult SetContact()
        {
            my_containter.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_containter.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();
            IRep_Auto_Company_HR Rep_HR = my_containter.Resolve<Rep_Auto_Company_HR>();
            IRep_Auto_Company_Info Rep_company = my_containter.Resolve<Rep_Auto_Company_Info>();
            // The dealer's company record is the model so the recruitment contact fields can be
            // shown and edited.
            DoMain.Models.Auto_Company_Info entity_info = Rep_company.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["Count"] = Rep_HR.Get_Hr_No();
            return View(entity_info);
        }
        public ActionResult PubJob()
        {
            return View();
        }
        public ActionResult Edit_Job()
        {
            // Convert.ToInt32 on a missing ID gives 0, which then goes to the repository lookup.
            int _id = Convert.ToInt32(Request["ID"]);

            my_containter.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();
            IRep_Auto_Company_HR Rep_HR = my_containter.Resolve<Rep_Auto_Company_HR>();

            DoMain.Models.Auto_Company_HR entity_hr = Rep_HR.Get_By_ID(_id);
            // A job ad owned by another user gives 404.
            if (entity_hr.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();

            return View(entity_hr);
        }
        //经销商行情发布
        public ActionResult Dealer_Price_Add()
        {
            my_containter.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand car_brand = my_containter.Resolve<Rep_Auto_Car_Brand>();
            ViewData["brand"] = car_brand.Sele_Brand_Dealer_Selected(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }


        //行情管理-价格更新
        public ActionResult PriceEdit()
        {
            // Price_ID is required: a missing value throws on ToString.
            int _price_id = Convert.ToInt32(Request["Price_ID"].ToString());
            my_containter.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
            my_containter.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_containter.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();

            IRep_Auto_Position _positon = my_containter.Resolve<Rep_Auto_Position>();
            IRep_Auto_Car_Price _Rep_price = my_containter.Resolve<Rep_Auto_Car_Price>();
            IRep_Auto_Can_Shu _Rep_can = my_containter.Resolve<Rep_Auto_Can_Shu>();

            DoMain.Models.Auto_Car_Price entity_price = _Rep_price.Gete_Entity(_price_id);
            // The price entry must belong to the session dealer, else 404; the car parameters are
            // loaded only after that check.
            if (entity_price.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            DoMain.Models.Auto_Can_Shu entity_can = _Rep_can.Get_Entity(entity_price.Car_ID);


            // The model name comes from the car parameter record found through the price's Car_ID.
            ViewData["Car_Name"] = entity_can.车型名称;
            // The price's If_Post value is passed to Sele_Is_Position for the recommendation
            // selector.
            ViewData["If_Good"] = _positon.Sele_Is_Position(entity_price.If_Post);
            return View(entity_price);
        }

        //二手车管理
        public ActionResult ErshouManage()
        {
            int _user_id = Convert.ToInt32(Session["d_User_ID"]);

            my_containter.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_containter.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_containter.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();

            IRep_Auto_2car _2car = my_containter.Resolve<Rep_Auto_2car>();
            IRep_Auto_Login _login = my_containter.Resolve<Rep_Auto_Login>();

            IRep_Auto_Company_Info _Rep_Company = my_containter.Resolve<Rep_Auto_Company_Info>();
            // Company info and login record for the same user supply registration time, short name
            // and the VIP period.
            DoMain.Models.Auto_Company_Info _user_info = _Rep_Company.Sele_entity(_user_id);
            DoMain.Models.Auto_Login _user_login = _login.Sele_by_ID(_user_id);

            ViewData["regtime"] = _user_login.Reg_Time;
            ViewData["Company_name"] = _user_info.Company_Short_Name;
            ViewData["begintime"] = _user_info.Vip_Begin_Time;
            ViewData["endtime"] = _user_info.Vip_End_Time;

            // VIP length is end minus begin; an end ten days after the begin gives TotalDays 10.
            TimeSpan _span = _user_info.Vip_End_Time - _user_info.Vip_Begin_Time;
            ViewData["day"] = _span.TotalDays;

            // Counts are fetched with the flag false and true, and allcount is their sum; with 3
            // and 5 the page shows 8.
            int NO_ok = _2car.Get_Count(_user_id, false);
            int _ok = _2car.Get_Count(_user_id, true);

            ViewData["NO_Ok"] = NO_ok;
            ViewData["ok"] = _ok;
            ViewData["allcount"] = NO_ok + _ok;
            // Any positive VIP span picks the 高级会员版 label; zero or negative falls back to 普通会员版,
            // whatever the current date.
            if(_span.TotalDays > 0)
            {
                ViewData["Vip"] = "高级会员版";
            }
            else
            {
                ViewData["Vip"] = "普通会员版";
            }
            
            return View();
        }
        //二手车管理
        public ActionResult ErshouManage2()
        {
            // Same data as ErshouManage except that no membership label is set.
            int _user_id = Convert.ToInt32(Session["d_User_ID"]);

            my_containter.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_containter.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_containter.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();

            IRep_Auto_2car _2car = my_containter.Resolve<Rep_Auto_2car>();
            IRep_Auto_Login _login = my_containter.Resolve<Rep_Auto_Login>();

            IRep_Auto_Company_Info _Rep_Company = my_containter.Resolve<Rep_Auto_Company_Info>();
            DoMain.Models.Auto_Company_Info _user_info = _Rep_Company.Sele_entity(_user_id);
            DoMain.Models.Auto_Login _user_login = _login.Sele_by_ID(_user_id);

            ViewData["regtime"] = _user_login.Reg_Time;
            ViewData["Company_name"] = _user_info.Company_Short_Name;
            ViewData["begintime"] = _user_info.Vip_Begin_Time;
            ViewData["endtime"] = _user_info.Vip_End_Time;

            TimeSpan _span = _user_info.Vip_End_Time - _user_info.Vip_Begin_Time;
            ViewData["day"] = _span.TotalDays;

            int NO_ok = _2car.Get_Count(_user_id, false);
            int _ok = _2car.Get_Count(_user_id, true);

            ViewData["NO_Ok"] = NO_ok;
            ViewData["ok"] = _ok;
            ViewData["allcount"] = NO_ok + _ok;
           
            return View();
        }
        //新发布二手车
        public ActionResult Ershou_Fabu()
        {
            my_containter.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_containter.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_containter.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();

            IRep_Auto_Area Rep_Auto_Area = my_containter.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config _Rep_Auto_Sys_Config = my_containter.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Class Rep_Auto_Class = my_containter.Resolve<Rep_Auto_Class>();

            //变速箱类型
            ViewData["Car_Bian_Su"] = Rep_Auto_Class.Sele_Entity_list(25,false,"请选择变速箱","");
            //排量
            ViewData["Car_Pai_Liang"] = Rep_Auto_Class.Sele_Entity_list(34, false, "请选择排量", "");
            //颜色
            ViewData["Car_Color"] = Rep_Auto_Class.Sele_Entity_list(24, false, "请选择颜色", "");
            //年份
            ViewData["Year"] = Rep_Auto_Class.Sele_Entity_list(75, false, "请选择年份", "");
            // The configured area string locates an area entity, and its City_ID lists the areas
            // offered for the plate location.
            string str_area = _Rep_Auto_Sys_Config.Sele_Area_Config();
            DoMain.Models.Auto_Area entity = Rep_Auto_Area.Get_Entity(str_area);
            ViewData["Che_Pai_Area"] = Rep_Auto_Area.Sele_Area_List(entity.City_ID);


            //漆面情况
            ViewData["Car_oil"] = Rep_Auto_Class.Sele_Entity_list(57, false, "请选择漆面情况", "");
            //车身损伤情况
            ViewData["Car_Body"] = Rep_Auto_Class.Sele_Entity_list(62, false, "请选择车身损伤情况", "");
            //仪表台损伤情况
            ViewData["Car_Desk"] = Rep_Auto_Class.Sele_Entity_list(66, false, "请选择仪表台情况", "");
            //座椅使用情况
            ViewData["Car_Seat"] = Rep_Auto_Class.Sele_Entity_list(69, false, "请选择座椅使用情况", "");
            
            
            

            // The upload size limit is rendered with a "KB" suffix, as on the news pages.
            DoMain.Models.Auto_Sys_Config entity_config = _Rep_Auto_Sys_Config.Sele_Config();
            ViewData["Pic_Size"] = entity_config.Pic_Size.ToString() + "KB";
            return View();

        }
        //二手车更新
        public ActionResult Ershou_Edit()
        {
            my_containter.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_containter.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_containter.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_containter.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public Rep_Public = my_containter.Resolve<Rep_Auto_Public>();
            IRep_Auto_Area Rep_Auto_Area = my_containter.Resolve<Rep_Auto_Area>();
            IRep_Auto_2car Rep_Auto_2car = my_containter.Resolve<Rep_Auto_2car>();
            IRep_Auto_Class Rep_Auto_Class = my_containter.Resolve<Rep_Auto_Class>();

            // The used-car record comes from the request ID and is rejected with 404 when it
            // belongs to another user.
            DoMain.Models.Auto_2car _entity = Rep_Auto_2car.Get_Entity(Convert.ToInt32(Request["ID"]));
            if (_entity.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();

            // The city of the stored plate area is looked up so the area list can show that city's
            // areas with the current one selected.
            string str_area = Rep_Auto_Area.Sele_city_ID(_entity.Che_Pai_Area);

            // Passing true and the stored value makes each list preselect the car's current
            // option, in contrast to the blank lists on Ershou_Fabu.
            ViewData["Car_Pai_Liang"] = Rep_Auto_Class.Sele_Entity_list(34, true, "请选择车型排量!", _entity.Car_Pai_Liang.ToString());
            ViewData["Car_Bian_Su"] = Rep_Auto_Class.Sele_Entity_list(25, true, "请选择车型变速箱!", _entity.Car_Bian_Su.ToString());
            ViewData["Car_Color"] = Rep_Auto_Class.Sele_Entity_list(24, true, "请选择车型颜色!", _entity.Car_Color.ToString());
            // The year list holds class entries, not raw years, so the entry whose value matches
            // the registration year is found and its Class_ID is preselected.
            DoMain.Models.Auto_Class entity = Rep_Auto_Class.Get_Entity_By_Value(_entity.Che_Pai_Date.Year.ToString());
            ViewData["Year"] = Rep_Auto_Class.Sele_Entity_list(75, true, "请选择上牌年份", entity.Class_ID.ToString());
            ViewData["Month"] = Rep_Auto_Class.sele_month_Selected(Convert.ToInt32(_entity.Che_Pai_Date.Month.ToString()));
            ViewData["Che_Pai_Area"] = Rep_Auto_Area.Sele_Area_List_Selected(str_area, _entity.Che_Pai_Area);
            //漆面情况
            ViewData["Car_oil"] = Rep_Auto_Class.Sele_Entity_list(57, true, "请选择漆面情况", _entity.Car_oil.ToString()); ;
            //车身损伤情况
            ViewData["Car_Body"] = Rep_Auto_Class.Sele_Entity_list(62, true, "请选择车身损伤情况", _entity.Car_Body.ToString()); ;
            //仪表台损伤情况
            ViewData["Car_Desk"] = Rep_Auto_Class.Sele_Entity_list(66, true, "请选择仪表台情况", _entity.Car_Desk.ToString()); 
            //座椅使用情况
            ViewData["Car_Seat"] = Rep_Auto_Class.Sele_Entity_list(69, true, "请选择座椅情况", _entity.Car_Seat.ToString());

            // Raw cover and picture strings are passed alongside the rendered markup below.
            ViewData["pic_p_first"] = _entity.Cover_Pic;
            ViewData["pic_p_list"] = _entity.Pic;

            string _DD = "";
            if(_entity.Pic != null)
            {
                // The loop stops one short of the split length, dropping the last segment:
                // "a.jpg,b.jpg," splits into three parts and yields two items, cc0 and cc1.
                string[] _adad = _entity.Pic.Split(',');
                for (int i = 0; i < _adad.Length - 1; i++)
                {
                    // Title and URL are HTML-encoded before going into attributes, and each li id
                    // cc{i} matches the id passed to Clear_image for removal.
                    _DD += "<li id='cc" + i + "'><div><a><img alt='" + HttpUtility.HtmlEncode(_entity.Title) + "' src='" + HttpUtility.HtmlEncode(_adad[i]) + "'  /></a></div><em><a onclick=\"Clear_image('cc" + i + "');\" >删除</a></em></li>";
                }
            }
            ViewData["photo_list"] = _DD;


           string _DD1 = "";
           if(_entity.Cover_Pic != null)
            {
                // The cover photo gets the fixed id "first" matching the Clear_image1 call; a null
                // cover leaves the markup empty.
                _DD1 += "<li id=\"first\"><div><a><img alt='" + HttpUtility.HtmlEncode(_entity.Title) + "' src='" + HttpUtility.HtmlEncode(_entity.Cover_Pic) + "'  /></a></div><em><a onclick=\"Clear_image1('first');\" >删除</a></em></li>";
            }
            
            ViewData["photo_first"] = _DD1;

            // The maintenance flag and quality ID are each turned into their selection markup by
            // the public repository.
            ViewData["baoyang"] = Rep_Public.Get_If_4S_Bao_Yang(_entity.If_Bao_Yang);
            ViewData["Car_Qulity"] = Rep_Public.Get_Get_Car_Qulity(_entity.Car_Qulity_ID);
            return View(_entity);
        }

        //选择车型
        public ActionResult Select_Car()
        {
            my_containter.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand car_brand = my_containter.Resolve<Rep_Auto_Car_Brand>();
            // Uses Sele_brand_group_other, unlike Select_Car_Model_First.
            ViewData["brand"] = car_brand.Sele_brand_group_other();
            return View();
        }
    }
}
