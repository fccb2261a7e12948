/*
 * Backs the dealer back office's company pages: each action reads the current dealer's ID from
 * Session["d_User_ID"] and loads that dealer's company record and related data through
 * repositories. The repositories come from the controller's own Unity container, registered and
 * resolved inside each action. The results go into ViewData or the view model. No action here
 * writes data back; they only fill the pages. Edit pages that take a record ID from the request
 * check that the record belongs to the session dealer before showing it.
 */
using Authorization;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using IException;
using Unity;
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Security.Permissions;
using System.ServiceModel;
using System.Web;
using System.Web.Management;
using System.Web.Mvc;
using System.Web.Routing;

namespace SeldaNor.Areas.Udealer.Controllers
{
    /// <summary>
    /// Dealer-side controller; every action keys its lookups on the integer in
    /// Session["d_User_ID"], and Convert.ToInt32 turns a missing session value into 0 rather than
    /// throwing.
    /// </summary>
    [DealerAuthorize]
    public class CompanyController : Controller
    {
        /// <summary>
        /// A new container is created with each controller instance, so the RegisterType calls in
        /// each action start from an empty container and run again on every request.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();

        #region 品牌管理
        /// <summary>
        /// 我的品牌
        /// </summary>
        /// <returns></returns>
        public ActionResult BrandManage()
        {
            // Both repositories must be registered and resolved before any lookup, since the
            // company record read below supplies the brand value for the list.
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login rep_login = my_container.Resolve<Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info rep_com = my_container.Resolve<Rep_Auto_Company_Info>();
            int User_ID = Convert.ToInt32(Session["d_User_ID"]);
            rep_login.Sele_by_ID(User_ID);//判断用户是否存在
            Auto_Company_Info com = rep_com.Sele_entity(User_ID);
            // The company's stored Brand value is passed both to build the brand list and,
            // unchanged, as brand_ID so the view can tell which entries are the dealer's.
            ViewData["brand_list"] = rep_login.Sele_brand_list(com.Brand);
            ViewData["brand_ID"] = com.Brand;
            return View();
        }
        #endregion

        #region 展厅管理-展厅信息
        /// <summary>
        /// 门店信息
        /// </summary>
        /// <returns></returns>
        public ActionResult Website()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            IRep_Auto_Company_Pic rep_c = my_container.Resolve<Rep_Auto_Company_Pic>();
            IRep_Auto_Company_Info rep_com = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Config rep_user = my_container.Resolve<Rep_Auto_Sys_Config>();
            int User_ID = Convert.ToInt32(Session["d_User_ID"]);
            // System-wide config supplies the picture size limit, while Wei_Bo, Logo and Icp come
            // from this dealer's own company row.
            Auto_Sys_Config table = rep_user.Sele_Config();
            Auto_Company_Info com = rep_com.Sele_entity(User_ID);
            ViewData["Pic_Size"] = table.Pic_Size;
            ViewData["Wei_Bo"] = com.Wei_Bo;
            ViewData["Logo"] = com.Logo;
            ViewData["Icp"] = com.Icp;
            // The company picture record for the same user ID becomes the view model; the other
            // values travel through ViewData.
            Auto_Company_Pic table3 = rep_c.Get_Entity(User_ID);
            return View(table3);
        }
        #endregion

        #region 展厅管理-车源管理
        /// <summary>
        /// 车源管理
        /// </summary>
        /// <returns></returns>
        public ActionResult CarManage()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info rep_cominfo = my_container.Resolve<Rep_Auto_Company_Info>();
            // Cars already chosen by this dealer are fetched in one call and handed to the view
            // as-is.
            ViewData["Car"] = rep_cominfo.Sele_Car_Selected(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }


        /// <summary>
        /// Builds a two-level brand picker as an HTML string: one table row per first-level brand,
        /// with a checkbox list of its second-level brands.
        /// </summary>
        public ActionResult Sele_Car_Brand() {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand rep_brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            // Seeded with an empty string so the object-plus-string concatenation in the loop
            // always has a starting value.
            ViewData["brand"] = "";
            List<Auto_Car_Brand> sour = rep_brand.Sele_Brand_First_All();
            for (int i = 0; i < sour.Count; i++)
            {
                // One extra query per first-level brand fetches its children; a parent with no
                // children still gets a row, with an empty list.
                List<Auto_Car_Brand> sour2 = rep_brand.Sele_Brand_Seconde_byID(sour[i].Brand_ID);
                string html_car = "";
                for (int j = 0; j < sour2.Count; j++)
                {
                    // Each child becomes one checkbox whose name and id are the brand name and
                    // whose value is its Brand_ID; a parent with two children yields two li items.
                    html_car = html_car + "<li><input name=\"" + sour2[j].Brand_Name + "\" type=\"checkbox\" class=\"radio_style\" id=\"" + sour2[j].Brand_Name + "\" value=\"" + sour2[j].Brand_ID + "\" />" + sour2[j].Brand_Name + "</li>";
                }
                // The row shows the parent's pinyin and name in the first cell and the collected
                // checkboxes in the second, appended to the growing string.
                ViewData["brand"] = ViewData["brand"] + "<tr><td style=\"text-align:left; padding-left:8px;\">" + sour[i].Brand_Pin_Yin + " " + sour[i].Brand_Name + "</td>" + "<td style=\"text-align:left; padding-left:8px;\"><ul class=\"select_car_factory\">" + html_car + "</ul></td></tr>";
            }
            return View();
        }
        #endregion

        #region 联系我们
        /// <summary>
        /// 联系我们
        /// </summary>
        /// <returns></returns>
        public ActionResult Contact()
        {          
            int User_ID = Convert.ToInt32(Session["d_User_ID"]);

            #region rep
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Person, IRep_Auto_Person>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Sys_Config rep_login = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Area rep_use = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Login rep_login1 = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Info rep_cominfo = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Person rep_per = my_container.Resolve<Rep_Auto_Person>();
            #endregion
            // The configured area ID drives the area dropdown: its city ID is looked up first,
            // then the area list for that city is built with the configured area selected.
            Auto_Sys_Config table = rep_login.Sele_Config();
            string City_ID = rep_use.Sele_city_ID(table.Area_ID);
            ViewData["Area_ID"] = rep_use.Sele_Area_List_Selected(City_ID, table.Area_ID);
            Auto_Company_Info table2_ = rep_cominfo.Sele_entity(User_ID);

            // The person record for the same user ID fills Email, and its Name overwrites
            // Hr_Person on the company model in memory only; nothing here saves that change.
            Auto_Person table_ = rep_per.Sele_Person_By_ID(User_ID);
            ViewData["Email"] = table_.Email;
            table2_.Hr_Person = table_.Name;
            return View(table2_);
        }
        #endregion

        #region 门店名片
        /// <summary>
        /// 门店名片
        /// </summary>
        /// <returns></returns>
        public ActionResult MapCard()
        {
           
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info rep_com = my_container.Resolve<Rep_Auto_Company_Info>();
            // Loads the dealer's company record as the model for the business card page.
            Auto_Company_Info Mapcard = rep_com.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
          
            return View(Mapcard);
        }
        #endregion

        #region 员工管理
        /// <summary>
        /// 员工列表
        /// </summary>
        /// <returns></returns>
        public ActionResult StaffList()
        {           
            return View();
        }

        #region 地图管理
        /// <summary>
        /// 地图标注
        /// </summary>
        /// <returns></returns>
        public ActionResult Map_Labels()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info rep_com = my_container.Resolve<Rep_Auto_Company_Info>();
            Auto_Company_Info table2 = rep_com.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));

            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config rep_login = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config table = rep_login.Sele_Config();
            // When the company's own coordinates render as an empty string, the system default map
            // position is used; otherwise the company's stored x and y are shown.
            if (table2.Map_x.ToString().Length == 0)//地图坐标
            {
                ViewData["x"] = table.Map_x;
                ViewData["y"] = table.Map_y;
            }
            else
            {
                ViewData["x"] = table2.Map_x;
                ViewData["y"] = table2.Map_y;
            }
            return View();
        }
        #endregion


        public ActionResult StaffEdit()
        {
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            IRep_Auto_Position rep_pos = my_container.Resolve<Rep_Auto_Position>();
            IRep_Auto_Company_Worker rep_comworker = my_container.Resolve<Rep_Auto_Company_Worker>();
            // Worker_ID comes from the query or form; a missing value makes ToString throw and a
            // non-numeric one makes Convert.ToInt32 throw.
            Auto_Company_Worker table = rep_comworker.Get_Entity(Convert.ToInt32(Request["Worker_ID"].ToString()));
            // A worker belonging to another company yields a 404, so one dealer cannot open
            // another dealer's staff record by changing the ID.
            if (table.Company_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            // The worker's If_Good value is passed to Sele_Is_Position to build the selection
            // shown on the edit form.
            ViewData["If_Good"] = rep_pos.Sele_Is_Position(table.If_Good);
            return View(table);
        }


        public ActionResult StaffAdd()
        {
            return View();
        }

        #endregion

        #region 轮换图片
        /// <summary>
        /// 轮换图片编辑
        /// </summary>
        /// <returns></returns>
        public ActionResult FocusImage()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info rep_com = my_container.Resolve<Rep_Auto_Company_Info>();

            // Each of the four rotating picture URLs below is normalised so that null and empty
            // both reach the view as an empty string; the matching _Path values are copied as they
            // are.
            Auto_Company_Info table = rep_com.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));

            if (table.Pic_Url2 == null || table.Pic_Url2 == "")
            {
                ViewData["Pic_Url2"] = "";
            }
            else
            {
                ViewData["Pic_Url2"] = table.Pic_Url2;
            }

            if (table.Pic_Url1 == null || table.Pic_Url1 == "")
            {
                ViewData["Pic_Url1"] = "";
            }
            else
            {
                ViewData["Pic_Url1"] = table.Pic_Url1;
            }
            ViewData["Pic_Url1_Path"] = table.Pic_Url1_Path;
            ViewData["Pic_Url2_Path"] = table.Pic_Url2_Path;
            if (table.Pic_Url3 == "" || table.Pic_Url3 == null)
            {
                ViewData["Pic_Url3"] = "";
            }
            else
            {
                ViewData["Pic_Url3"] = table.Pic_Url3;
            }
            ViewData["Pic_Url3_Path"] = table.Pic_Url3_Path;
            if (table.Pic_Url4 == null || table.Pic_Url4 == "")
            {
                ViewData["Pic_Url4"] = "";
            }
            else
            {
                ViewData["Pic_Url4"] = table.Pic_Url4;
            }
            ViewData["Pic_Url4_Path"] = table.Pic_Url4_Path;
            return View(table);
        }

        #endregion
 
        #region 公司信息
        /// <summary>
        /// 公司信息
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {           
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info rep_com = my_container.Resolve<Rep_Auto_Company_Info>();
            // Company_Memo is exposed separately in ViewData as well as being part of the model.
            Auto_Company_Info table = rep_com.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["Company_Memo"] = table.Company_Memo;
            return View(table);
        }
        #endregion
    }
}
