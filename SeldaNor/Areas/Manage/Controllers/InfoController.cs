/*
 * Serves the management pages for used cars, car valuations, driving-school prices and used-car
 * wanted ads. Each action fills ViewData and the view model from repository queries. Each
 * data-loading action registers the interface-to-class mappings it needs on the controller's Unity
 * container, resolves the repositories, queries them, calls Dispose and then returns the view.
 * Several actions return a bare view with no data. Every action is reached through the
 * UserAuthorize attribute placed on the class.
 */
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using System;
using System.Web;
using System.Web.Mvc;

namespace SeldaNor.Areas.Manage.Controllers
{
    [Authorization.UserAuthorize]
    public class InfoController : Controller
    {
        public ActionResult Car_2Buy_Admin()
        {
            return View();
        }

        /// <summary>
        /// 查看评估
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ActionResult PingguEdit(int ID)
        {
            // The container is a per-controller field that starts empty, so each action registers
            // the mappings it needs before resolving anything.
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public rap = my_container.Resolve<IRep_Auto_Public>();
            IRep_Auto_Class AutoClass = my_container.Resolve<Rep_Auto_Class>();
            IRep_Auto_2car a2 = my_container.Resolve<Rep_Auto_2car>();

            Auto_2car car = a2.Get_Entity(ID);
            // Car_Qulity_ID, Car_Bian_Su and Car_Pai_Liang are all ids into the same Auto_Class
            // lookup table, and each is turned into a display name through Item_Name.
            Auto_Class modles = AutoClass.Get_Entity(car.Car_Qulity_ID);
            Auto_Class beisu = AutoClass.Get_Entity(car.Car_Bian_Su);
            Auto_Class paiLiang = AutoClass.Get_Entity(car.Car_Pai_Liang);

            // Builds one summary line from the registration year and month, the mileage in units
            // of ten thousand km, then the displacement and gearbox names joined with no
            // separator; Year and Month are not zero-padded, so month 3 gives "3月".
            ViewData["item"] = car.Che_Pai_Date.Year + "年" + car.Che_Pai_Date.Month + "月上牌 / 里程" + car.Car_Distance + "万公里 / " + paiLiang.Item_Name + "" + beisu.Item_Name;
            ViewData["Car_Qulity"] = modles.Item_Name;

            // Optional attributes use 0 to mean not set: the placeholder "无" is written first and
            // replaced only when the id is nonzero, so a car with Car_oil 0 shows "无" without any
            // lookup.
            ViewData["Car_oil"] = "无";
            if (car.Car_oil != 0)
            {
                Auto_Class oil = AutoClass.Get_Entity(car.Car_oil);
                ViewData["Car_oil"] = oil.Item_Name;
            }

            ViewData["Car_Body"] = "无";
            if (car.Car_Body != 0)
            {
                Auto_Class body = AutoClass.Get_Entity(car.Car_Body);
                ViewData["Car_Body"] = body.Item_Name;
            }

            ViewData["Car_Desk"] = "无";
            if (car.Car_Desk != 0)
            {
                Auto_Class desk = AutoClass.Get_Entity(car.Car_Desk);
                ViewData["Car_Desk"] = desk.Item_Name;
            }


            ViewData["Car_Seat"] = "无";
            if (car.Car_Seat != 0)
            {
                Auto_Class seat = AutoClass.Get_Entity(car.Car_Seat);
                ViewData["Car_Seat"] = seat.Item_Name;
            }

            // If_Bao_Yang is a flag, not a lookup id, so it maps straight to "是" or keeps "无".
            ViewData["baoyang"]="无";
            if(car.If_Bao_Yang)
            {
                ViewData["baoyang"]="是";
            }

            // The numeric Pin_Gu_State is turned into display data by the public repository rather
            // than by the Auto_Class table.
            ViewData["pinggu"] = rap.Pinggu(car.Pin_Gu_State);

            // Dispose is called after all ViewData is filled and just before the view result is
            // returned; every data-loading action here follows this order.
            Dispose();
            return View(car);
        }

        /// <summary>
        /// 评估管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_PingGu_Admin()
        {
            my_container.RegisterType<IRep_Auto_Valuer, Rep_Auto_Valuer>();           
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();

            IRep_Auto_2car a2 = my_container.Resolve<Rep_Auto_2car>();
            IRep_Auto_Valuer rav = my_container.Resolve<Rep_Auto_Valuer>();

            ViewData["Valuer"] = rav.sele_Value_List();
            // The counts come from Get_Ping_Gu_Count's two boolean switches: (true, true) feeds
            // allcount, (true, false) ok_count and (false, false) no_count.
            ViewData["allcount"] = a2.Get_Ping_Gu_Count(true, true);
            ViewData["ok_count"] = a2.Get_Ping_Gu_Count(true, false);
            ViewData["no_count"] = a2.Get_Ping_Gu_Count(false, false);
            Dispose();
            return View();
        }
        /// <summary>
        /// 置顶保存
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Car_Set_Top(int id)
        {
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            IRep_Auto_2car rea = my_container.Resolve<Rep_Auto_2car>();
            IRep_Auto_Public rap = my_container.Resolve<Rep_Auto_Public>();
            Auto_2car car = rea.Get_Entity(id);
            // Select_Toped is given the car's current If_Top value, and its result goes to
            // ViewData["top"] next to the car model.
            ViewData["top"] = rap.Select_Toped(car.If_Top);
            Dispose();
            return View(car);
        }

        /// <summary>
        /// 我要问
        /// </summary>
        /// <returns></returns>
        public ActionResult Ask_Admin()
        {
            return View();
        }
        /// <summary>
        /// 车辆管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_Sale_Admin()
        {
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_2car rac = my_container.Resolve<Rep_Auto_2car>();
            IRep_Auto_Sys_Config rasc = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info raci = my_container.Resolve<Rep_Auto_Company_Info>();

            // The configured area id is passed to Sele_area to build the city list.
            string city_id = rasc.Sele_Area_Config();
            ViewData["city"] = raci.Sele_area(city_id);
            ViewData["allcount"] = rac.Get_All_Count();
            // Type codes are passed as strings: "4" feeds 4s_count, "2" feeds 2s_count and "1"
            // feeds person_count. The state counts below likewise pass keywords such as "no_post"
            // or "top" as plain strings, which reach the repository unchanged.
            ViewData["4s_count"] = rac.Get_Type_Count("4");
            ViewData["2s_count"] = rac.Get_Type_Count("2");
            ViewData["person_count"] = rac.Get_Type_Count("1");
            ViewData["no_post_count"] = rac.Get_State_Count("no_post");
            ViewData["top_count"] = rac.Get_State_Count("top");
            ViewData["attestation_count"] = rac.Get_State_Count("attestation");
            ViewData["pinggu_count"] = rac.Get_State_Count("pinggu");
            ViewData["Ok_count"] = rac.Get_State_Count("ok");
            ViewData["no_ok_count"] = rac.Get_State_Count("no_ok");
            Dispose();
            return View();
        }
        /// <summary>
        /// 学车价格详细编辑
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ActionResult Xueche_Price_Edit(int ID)
        {
            my_container.RegisterType<IRep_Auto_Xue_Che_Price, Rep_Auto_Xue_Che_Price>();
            IRep_Auto_Xue_Che_Price rapa = my_container.Resolve<Rep_Auto_Xue_Che_Price>();

            Auto_Xue_Che_Price appr = rapa.Get_Entity(ID);
            Dispose();
            return View(appr);
        }
        /// <summary>
        /// 评估车辆编辑
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_PinGu_Edit(int id)
        {
            my_container.RegisterType<IRep_Auto_Valuer, Rep_Auto_Valuer>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info raci = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Valuer rav = my_container.Resolve<Rep_Auto_Valuer>();
            Auto_Valuer valuer = rav.Get_Entity(id);         
            // Edit passes the valuer id as the second argument to Sele_Company_List, while
            // Car_PinGu_Add passes -1 with the same first argument 7.
            ViewData["Company"] = raci.Sele_Company_List(7, id);
            Dispose();
            return View(valuer);
        }
        /// <summary>
        /// 评估车辆管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_PinGu_Admin()
        {
            return View();
        }
        /// <summary>
        /// 评估车辆发布
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_PinGu_Add()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info raci = my_container.Resolve<Rep_Auto_Company_Info>();
            ViewData["Company"] = raci.Sele_Company_List(7, -1);
            Dispose();
            return View();
        }

        /// <summary>
        /// 学车价格置顶
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Xueche_Set_Top(int id)
        {
            my_container.RegisterType<IRep_Auto_Xue_Che_Price, Rep_Auto_Xue_Che_Price>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public rap = my_container.Resolve<Rep_Auto_Public>();
            IRep_Auto_Xue_Che_Price rapa = my_container.Resolve<Rep_Auto_Xue_Che_Price>();
            Auto_Xue_Che_Price car = rapa.Get_Entity(id);
            // Same pattern as Car_Set_Top, but here the If_Top flag comes from a driving-school
            // price record.
            ViewData["top"] = rap.Select_Toped(car.If_Top);
            Dispose();
            return View(car);
        }

        /// <summary>
        /// 修改二手车求购
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_2Buy_Edit()
        {
            my_container.RegisterType<IRep_Auto_2car_Buy, Rep_Auto_2car_Buy>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Area rasI = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Car_Brand rap = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_2car_Buy reab = my_container.Resolve<Rep_Auto_2car_Buy>();
            // buy_ID is read from the request collections rather than bound as a parameter. A
            // missing value throws at ToString, and a non-numeric one throws in Convert.ToInt32,
            // before any lookup runs.
            int ID = Convert.ToInt32(Request["buy_ID"].ToString());
            Auto_2car_Buy buyby = reab.Sele_By_ID(ID);

            // The brand's Pid is its parent group. Pid preselects the group list, and Brand_ID
            // together with Pid preselects the second-level brand list.
            Auto_Car_Brand brand = rap.Sele_Brand_byID(buyby.Brand_ID);

            // The ad stores only Area_ID, so its city is looked up first; the area list is then
            // built for that city with the ad's area selected.
            string city_id = rasI.Sele_city_ID(buyby.Area_ID);

            ViewData["Area_ID"] = rasI.Sele_Area_List_Selected(city_id, buyby.Area_ID);
            ViewData["brand"] = rap.Sele_brand_group_selected(brand.Pid);

            ViewData["Brand_ID"] = rap.Sele_Brand_Seconde_bya_brand_ID_Selected(brand.Brand_ID,brand.Pid);


            // The ad's Days value is handed to the buy repository to build the End_Time data.
            ViewData["End_Time"] = reab.Sele_List_Time(buyby.Days);
            Dispose();
            return View(buyby);
        }

        /// <summary>
        /// 学车订单报名管理
        /// </summary>
        public ActionResult Xueche_Baoming_Admin()
        {
            return View();
        }

        /// <summary>
        /// 学车价格管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Xueche_Price_Admin()
        {
            my_container.RegisterType<IRep_Auto_Xue_Che_Price, Rep_Auto_Xue_Che_Price>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

            IRep_Auto_Sys_Config rasC = my_container.Resolve<Rep_Auto_Sys_Config>();


            // The configured area is read before the company repository is registered. Each
            // resolve comes after its own registration, so this interleaving still works.
            string city = rasC.Sele_Area_Config();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info raci = my_container.Resolve<Rep_Auto_Company_Info>();

            IRep_Auto_Xue_Che_Price rapa = my_container.Resolve<Rep_Auto_Xue_Che_Price>();
            // Total count, lesson types, top and unposted figures all come from the price
            // repository; only the city list uses the company repository.
            ViewData["All_Count"] = rapa.Get_Count();

            ViewData["type"] = rapa.Sele_Lession_string();
            ViewData["Top_No"] = rapa.Get_Top();
            ViewData["No_Post"] = rapa.Get_No_Post();
            ViewData["city"] = raci.Sele_area(city);
            Dispose();
            return View();
        }

        /// <summary>
        /// 二手车出售求购发布
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_2Buy_Add()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            IRep_Auto_Car_Brand rap = my_container.Resolve<Rep_Auto_Car_Brand>();
            // Rep_Auto_Sys_Config has no registration in this action; Unity builds the concrete
            // class directly.
            IRep_Auto_Sys_Config rasc = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Area rasI= my_container.Resolve<Rep_Auto_Area>();
            string city_id = rasc.Sele_Area_Config();
            // Here the configured area id, not a stored ad's Area_ID, is mapped to a city, and
            // that city drives the area list.
            string city=rasI.Sele_city_ID(city_id);
            ViewData["brand"] = rap.Sele_brand_group_other();

            ViewData["Area_ID"] = rasI.Sele_Area_List(city);

            Dispose();
            return View();
        }

        /// <summary>
        /// One Unity container per controller instance, shared by whichever action runs on it.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();
    }
}
