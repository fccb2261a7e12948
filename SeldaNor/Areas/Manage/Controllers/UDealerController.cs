/*
 * Serves the dealer management pages of the Manage area. Each action registers the repositories it
 * needs in the controller's Unity container and resolves them. It reads lookup lists and records
 * from them, stores the results in ViewData and returns its default view. The container is the
 * only state the actions share. Only the two edit actions read request values (News_ID and
 * Order_ID), and both values must be present and numeric.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain.Repository;
using DoMain.Models;
using DoMain.IRepository;
using Authorization;
using IException;

namespace SeldaNor.Areas.Manage.Controllers
{
    /// <summary>
    /// Applies UserAuthorizeAttribute as a filter to every action in the class, not to single
    /// actions.
    /// </summary>
    [UserAuthorizeAttribute]
    public class UDealerController : Controller
    {
        /// <summary>
        /// One container per controller instance; MVC normally builds a new controller for each
        /// request, so registrations made while serving one request are not seen by the next.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();
        // GET: /Manage/UDealer/
     
        public ActionResult Dealer_News_Edit() {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_News_Car, Rep_Auto_News_Car>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            my_container.RegisterType<IRep_Auto_News_Company, Rep_Auto_News_Company>();
            IRep_Auto_News_Company company = my_container.Resolve<Rep_Auto_News_Company>();
            IRep_Auto_News_Main main = my_container.Resolve<Rep_Auto_News_Main>();
            IRep_Auto_News_Car car = my_container.Resolve<Rep_Auto_News_Car>();
            IRep_Auto_Login login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_News news = my_container.Resolve<Rep_Auto_News>();
            IRep_Auto_Position position = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Area area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class news_class = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Class auto = my_container.Resolve<Rep_Auto_Class>();
            // News_ID must be present and a valid int: a missing key makes ToString throw a
            // NullReferenceException, and a non-numeric value makes Convert.ToInt32 throw a
            // FormatException.
            int id = Convert.ToInt32(Request["News_ID"].ToString());           
            // The same id keys four lookups: the owning company, the article itself, its linked
            // car and its HTML body, each read from its own repository.
            string company_id=company.Get_Company_ID(id);
            Auto_News model = news.Sele_entity_by_ID(id);
            string car_id = car.Get_Car_ID(id);
            Auto_News_Main model_main = main.Get_Entity(id);
            ViewData["brand_ID"] = car_id;
            ViewData["News_ID"] = model.News_ID;
            // brand_list is built from the same car id stored in brand_ID, so the view gets both
            // the raw id and the list derived from it.
            ViewData["brand_list"] = login.Sele_brand_list(car_id);
            Auto_Sys_Config model_config = config.Sele_Config();
            ViewData["Views"] = model.Views;
            // 14 is the same fixed argument used in Dealer_News_Add, passed here together with the
            // article's current News_Class_ID.
            ViewData["News_Class_ID"] = news_class.Sele_Dealer_News_Class_Selected(14, model.News_Class_ID);
            ViewData["Memory_Html"] = model_main.News_Html;
            ViewData["company_list"] = login.Sele_Company_List(company_id);
            // User_ID carries the company id from Get_Company_ID, the same value used for
            // company_list, not a separate user lookup.
            ViewData["User_ID"] = company_id;
            // Pic_Size is shown as a string with a KB suffix, so a configured 200 becomes "200KB".
            ViewData["Pic_Size"] = model_config.Pic_Size.ToString() + "KB";
            // The article's If_Good and If_Post values go through the position repository rather
            // than straight into the view.
            ViewData["If_Good"] = position.Sele_Is_Position(model.If_Good);
            ViewData["If_Post"] = position.Sele_Is_Post(model.If_Post);
            // Dispose is called only after every ViewData entry for this page has been set.
            Dispose();
            return View(model);
        }
        /// <summary>
        /// Unlike the edit page, the add page reads no request values: it loads the news class list
        /// for the same 14 and the configured picture size, formatted the same way.
        /// </summary>
        public ActionResult Dealer_News_Add() {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class news_class = my_container.Resolve<Rep_Auto_News_Class>();
            IRep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config model = config.Sele_Config();
            ViewData["News_Class_ID"]=news_class.Sele_Dealer_News_Class(14);           
            ViewData["Pic_Size"] = model.Pic_Size.ToString() + "KB";
            Dispose();
            return View();
        }
        /// <summary>
        /// Fills Company_Type with the user type list; Dealer_CarOrder_Edit fills the same key from
        /// the same call.
        /// </summary>
        public ActionResult Dealer_Select() {
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme login = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            List<SelectListItem> list = login.Sele_List_User_Type();
            ViewData["Company_Type"] = list;
            Dispose();
            return View();
        }
        /// <summary>
        /// Dealer_CarPrice_Add, Dealer_CarPrice_Admin, Dealer_CarDriver_Admin and
        /// Dealer_CarOrder_Admin all put the same brand group list under "brand".
        /// </summary>
        public ActionResult Dealer_CarPrice_Add() {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            //品牌选项
            ViewData["brand"] = brand.Sele_brand_group_other(); ;
            Dispose();
            return View();
        }

        /// <summary>
        /// This page, Dealer_Client_Admin and the coupon pages load no server-side data; their
        /// views render with empty ViewData.
        /// </summary>
        public ActionResult Dealer_400_admin() {
           
            return View();
        }
        public ActionResult Dealer_Client_Admin() {
            return View();
        }
        public ActionResult Dealer_Coupon_Add() {
            
            return View();
        }
        public ActionResult Dealer_CarPrice_Admin() {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            //品牌选项
             ViewData["brand"] = brand.Sele_brand_group_other(); 
            Dispose();
            return View();
        }

        public ActionResult Dealer_CarDriver_Admin() {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            //品牌选项
            ViewData["brand"] = brand.Sele_brand_group_other(); 
            Dispose();
            return View();
        }

        public ActionResult Dealer_CarOrder_Admin() {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            //品牌选项
            ViewData["brand"] = brand.Sele_brand_group_other();
            Dispose();
            return View();
        }
        public ActionResult Dealer_Coupon_Admin() {
            return View();
        }
        /// <summary>
        /// Loads only the "article" type of company news class, unlike the dealer class lists keyed
        /// by 14 in the add and edit pages.
        /// </summary>
        public ActionResult Dealer_News_admin()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class news = my_container.Resolve<Rep_Auto_News_Class>();
            ViewData["News_Class_ID"] = news.Sele_Company_News_Class_type("article");
            Dispose();
            return View();
        }
        public ActionResult Dealer_JobManage() {
            my_container.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();
            IRep_Auto_Company_HR hr = my_container.Resolve<Rep_Auto_Company_HR>();
            // Count holds whatever Get_Hr_No returns; no company or request value is passed to it
            // here.
            ViewData["Count"] = hr.Get_Hr_No();
            Dispose();
            return View();
        }
        public ActionResult Dealer_CarOrder_Edit() {
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme login = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            //系统选项
            List<SelectListItem> list = login.Sele_List_User_Type();
            ViewData["Company_Type"] = list;
            Dispose();
            // Order_ID is read after Dispose and must be present and numeric, or the conversion
            // throws before the view is returned.
            ViewData["Order_ID"] = Convert.ToInt32(Request["Order_ID"].ToString());
            return View();
        }
	}
}
