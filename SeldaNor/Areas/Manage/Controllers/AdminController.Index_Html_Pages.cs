/*
 * Serves the admin pages of the manage area. Two static helpers move a date to the first or last
 * day of its month. Index resolves repositories from myContainer and walks the configured area up
 * to its city and province. It then gives the view three drop-down lists with those entries
 * preselected. The other actions render pages, some after loading news column lists, a news count
 * or the advertising record. Each action that uses repositories first registers the mapping on
 * myContainer and resolves it, then calls Dispose before returning the view.
 */
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class AdminController : Controller
    {
        #region 月第一天和最后一天
        /// <summary>

        /// 获取某月第一天

        /// </summary>

        /// <param name="someday">时间变量</param>
        /// <returns>返回值</returns>

        public static DateTime GetFirstDayOfMonth(DateTime someday)

        {

            DateTime firstday;

            DateTime.DaysInMonth(someday.Year, someday.Month);

            // This moves back to day 1 and keeps the time of day. On the 17th, i = 1 - 17 = -16,
            // and AddDays(-16) lands on the 1st.
            int i = 1 - someday.Day;

            firstday = someday.AddDays(i);

            return firstday;

        }
        /// <summary>

        /// 获取某月最后一天

        /// </summary>

        /// <param name="someday">时间变量</param>
        /// <returns>返回值</returns>

        public static DateTime GetLastDayOfMonth(DateTime someday)

        {

            int days = DateTime.DaysInMonth(someday.Year, someday.Month);

            DateTime lastday;

            // This counts the days left until the month's end. In a 30-day month on the 17th, i =
            // 30 - 17 = 13, so AddDays(13) gives the 30th with the same time of day.
            int i = days - someday.Day;

            lastday = someday.AddDays(i);

            return lastday;

        }
        #endregion 月第一天和最后一天

        public ActionResult Index()
        {
            myContainer.RegisterType<IRep_Auto_Province, Rep_Auto_Province>();//省
            myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();//系统栏目配置
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();//地区
            myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>();//城市
            myContainer.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();//图片管理
            myContainer.Resolve<Rep_Auto_Photo>();
            myContainer.RegisterType<IRep_Tools, Rep_Tools>();//工具
            myContainer.Resolve<Rep_Tools>();
            IRep_Auto_Province Rep_Auto_Province = myContainer.Resolve<IRep_Auto_Province>();
            IRep_Auto_Sys_Config Rep_Auto_Sys_Config = myContainer.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_Area Rep_Auto_Area = myContainer.Resolve<IRep_Auto_Area>();
            IRep_Auto_City Rep_Auto_City = myContainer.Resolve<IRep_Auto_City>();
            // The lookups form a chain. The configured area ID yields its city ID, which yields
            // its province ID, so each step depends on the result of the one before.
            string Sys_Area_ID = Rep_Auto_Sys_Config.Sele_Area_Config();//地区ID
            string Sys_City_ID = Rep_Auto_Area.Sele_city_ID(Sys_Area_ID);//城市ID            
            string Sys_Province_ID = Rep_Auto_City.Sele_Province_ID(Sys_City_ID);//省份ID           
            //对单挑数据判断选中
            SelectList list_country = new SelectList(Rep_Auto_Area.Sele_Area(Sys_City_ID), "Area_ID", "Name");
            // The area list is scoped to the configured city, the city list to the configured
            // province, and the province list holds every province. None of the SelectLists is
            // built with a selected value, so selection is set in the loops below.
            SelectList list_city = new SelectList(Rep_Auto_City.Sele_City(Sys_Province_ID), "City_ID", "Name");
            SelectList list_province = new SelectList(Rep_Auto_Province.Select_List(), "Province_ID", "Name");
            #region  本省下所有地区选择状态
            List<SelectListItem> list_area = new List<SelectListItem>();
            // Each item is copied into a new SelectListItem and marked Selected only when its
            // Value equals the configured area ID by ordinal string comparison. If nothing
            // matches, no area is preselected.
            foreach (SelectListItem item in list_country)
            {
                SelectListItem tem = new SelectListItem();
                tem.Text = item.Text;
                tem.Value = item.Value;

                if (tem.Value == Sys_Area_ID)
                {
                    tem.Selected = true;
                }

                list_area.Add(tem);
            }
            #endregion
            #region  本省下所有城市的选择状态
            List<SelectListItem> list_city_son = new List<SelectListItem>();
            // This is the same copy-and-mark pass over the cities, matched against the configured
            // city ID.
            foreach (SelectListItem item in list_city)
            {
                SelectListItem tem = new SelectListItem();
                tem.Text = item.Text;
                tem.Value = item.Value;

                if (tem.Value == Sys_City_ID)
                {
                    tem.Selected = true;
                }

                list_city_son.Add(tem);
            }
            #endregion
            #region  所有省份的选中状态
            List<SelectListItem> list_province_son = new List<SelectListItem>();
            // This is the same pass over all provinces, matched against the configured province
            // ID.
            foreach (SelectListItem item in list_province)
            {
                SelectListItem tem = new SelectListItem();
                tem.Text = item.Text;
                tem.Value = item.Value;
                if (tem.Value == Sys_Province_ID)
                {
                    tem.Selected = true;
                }
                list_province_son.Add(tem);
            }
            #endregion
            // The view reads the three marked lists under the keys Area, City and Province.
            ViewData["Area"] = list_area;
            ViewData["City"] = list_city_son;
            ViewData["Province"] = list_province_son;
            // Session["f_user_name"] must already be set by this point. If the key is missing,
            // ToString throws a NullReferenceException.
            ViewData["user_name"]=Session["f_user_name"].ToString();
            Dispose();
            return View();
        }

        public ActionResult Sys_Data_Backup()
        {
            return View();
        }

        public ActionResult Tohtml()
        {
            return View();
        }

        public ActionResult ToSql()
        {
            return View();
        }

        public ActionResult Html_ershou()
        {
            return View();
        }

        public ActionResult Html_News()
        {
            myContainer.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();//新闻栏目
            Rep_Auto_News_Class Rep_Auto_News_Class = myContainer.Resolve<Rep_Auto_News_Class>();
            myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();//新闻
            Rep_Auto_News Rep_Auto_News = myContainer.Resolve<Rep_Auto_News>();
            //得到文章栏目
            ViewData["News_Class_ID"] = Rep_Auto_News_Class.Sele_News_Class_type_Selected("article", 14);
            ViewData["News_Class_count"] = Rep_Auto_News.Get_News_Count("");
            Dispose();
            return View();
        }

        public ActionResult Html_tupian()
        {
            myContainer.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();//新闻栏目
            Rep_Auto_News_Class Rep_Auto_News_Class = myContainer.Resolve<Rep_Auto_News_Class>();
            //得到图片栏目
            ViewData["News_Class_ID"] = Rep_Auto_News_Class.Sele_News_Class_type_All("photo");
            Dispose();
            return View();
        }

        public ActionResult Html_video()
        {
            myContainer.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();//新闻栏目
            Rep_Auto_News_Class Rep_Auto_News_Class = myContainer.Resolve<Rep_Auto_News_Class>();
            //得到视频栏目
            ViewData["News_Class_ID"] = Rep_Auto_News_Class.Sele_News_Class_type_All("video");
            Dispose();
            return View();
        }

        public ActionResult Html_ershou_Brand()
        {
            return View();
        }

        public ActionResult Sys_Advertising_Admin()
        {
            //广告管理
            myContainer.RegisterType<IRep_Auto_Advertising,Rep_Auto_Advertising>();
            Rep_Auto_Advertising Rep_Auto_Advertising = myContainer.Resolve<Rep_Auto_Advertising>();
            // The single record returned by Sele_Advertising becomes the view's model instead of
            // going into ViewData.
            DoMain.Models.Auto_Advertising Auto_Advertising = Rep_Auto_Advertising.Sele_Advertising();
            Dispose();
            
            return View(Auto_Advertising);
        }

    }


}
