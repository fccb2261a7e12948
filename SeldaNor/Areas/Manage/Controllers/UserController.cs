/*
 * Serves the management area's pages for theme specials, dealer and member lists, teachers, map
 * labels and dealer editing. Each action builds its repositories from the controller's Unity
 * container, reads what its page needs, stores it in ViewData and returns the view with the
 * action's name. Several actions share one lookup chain: the configured area ID gives the current
 * city ID, and that city ID gives the area dropdown. Edit actions first load a record by an ID
 * taken from the request, then build dropdowns that preselect that record's values. Index,
 * Theme_News_Special_Admin, User_Person_Admin and User_Company_Theme_Admin return their views with
 * no data.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Unity;
using System.Web.UI;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
using System.Net;
using System.Net.Mail;
using Newtonsoft.Json.Converters;

namespace SeldaNor.Areas.Manage.Controllers
{
    /// <summary>
    /// The authorization attribute sits on the class, so it covers every action below.
    /// </summary>
    [Authorization.UserAuthorize]
    public class UserController : Controller
    {
        /// <summary>
        /// There is one container per controller instance, so a registration made in one action is
        /// still there if another call runs on the same instance. Each action registers its types
        /// just before it resolves them and does not rely on an earlier action.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();
        /// <summary>
        /// Request validation is turned off for Index only; the other actions keep the default.
        /// </summary>
        [ValidateInput(false)]
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// 主题特刊添加
        /// </summary>
        /// <returns></returns>
        public ActionResult Theme_Special_add()
        {
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            IRep_Auto_Class Class = my_container.Resolve<Rep_Auto_Class>();
            // 94 is passed as is to the class repository, and the returned list is the source for
            // the Class_ID dropdown.
            ViewData["Class_ID"] = Class.Sele_Auto_Class_To_List(94);
            base.Dispose();
            return View();
        }
        /// <summary>
        /// 主题特刊编辑
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Theme_Special_Edit(int id)
        {
            my_container.RegisterType<IRep_Auto_Template_Special, Rep_Auto_Template_Special>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            IRep_Auto_Class Class = my_container.Resolve<Rep_Auto_Class>();
            IRep_Auto_Template_Special Class_Engine = my_container.Resolve<Rep_Auto_Template_Special>();
            // The special is loaded before the dropdown is built because its Class_ID is the value
            // to preselect. If no entity comes back, reading entity.Class_ID throws.
            Auto_Template_Special entity = Class_Engine.Get_Entity(id);
            // The true flag and "请选择类型" go with 94 to the class repository, and the entity's
            // Class_ID is passed as a string.
            ViewData["Class_ID"] = Class.Sele_Entity_list(94, true, "请选择类型", entity.Class_ID.ToString());
            base.Dispose();
            return View(entity);
        }

        /// <summary>
        /// 主题特刊列表
        /// </summary>
        /// <returns></returns>
        public ActionResult Theme_News_Special_Admin()
        {
            return View();
        }
        /// <summary>
        /// 添加经销商优先
        /// </summary>
        /// <returns></returns>
        public ActionResult Select_Dealer_First()
        {
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme Theme_Engine = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            // The user-type items become the Company_Type dropdown for the page.
            List<SelectListItem> Company_Type = Theme_Engine.Sele_List_User_Type();
            ViewData["Company_Type"] = Company_Type;
            return View();
        }
        /// <summary>
        /// 添加经销商、修改经销商内容
        /// </summary>
        /// <returns></returns>
        public ActionResult Select_Dealer()
        {
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme Theme_Engine = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            List<SelectListItem> Company_Type = Theme_Engine.Sele_List_User_Type();
            ViewData["Company_Type"] = Company_Type;
            base.Dispose();
            return View();
        }
        /// <summary>
        /// 修改个人会员
        /// </summary>
        /// <returns></returns>
        public ActionResult User_Person_Admin()
        {
            return View();
        }
        /// <summary>
        /// 修改经销商
        /// </summary>
        /// <returns></returns>
        public ActionResult User_Company_Admin()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            IRep_Auto_Person Person = my_container.Resolve<Rep_Auto_Person>();
            IRep_Auto_Company_Info Info_Engine = my_container.Resolve<Rep_Auto_Company_Info>();
            // The configured area ID is read once and used below for the city list.
            string Area_ID = Config.Sele_Area_Config();
            // The disabled, unchecked, recommended, expiring, total and VIP figures each come from
            // one repository call and go into separate ViewData keys for the page.
            ViewData["disable"] = Person.Sele_Disable_NO();
            ViewData["nocheck"] = Person.Sele_Nocheck_NO();
            ViewData["tuijian"] = Person.Sele_Post();
            ViewData["daoqi"] = Info_Engine.Sele_Daoqi();//到期会员数
            ViewData["allcount"] = Person.Sele_Allcount();//全部会员
            ViewData["vip"] = Info_Engine.Sele_Vip();
            ViewData["company"] = Info_Engine.Company_type();
            ViewData["city"] = Info_Engine.Sele_area(Area_ID);
            base.Dispose();
            return View();
        }
        /// <summary>
        /// 地图标注
        /// </summary>
        /// <returns></returns>
        public ActionResult Map_Labels()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            // The map's starting x and y are taken from the site configuration record.
            Auto_Sys_Config _config = Config.Sele_Config();
            ViewData["x"] = _config.Map_x;
            ViewData["y"] = _config.Map_y;
            base.Dispose();
            return View();
        }
        /// <summary>
        /// 会员管理_师傅
        /// </summary>
        /// <returns></returns>
        public ActionResult User_Teacher_Admin()
        {
            my_container.RegisterType<IRep_Auto_Teacher, Rep_Auto_Teacher>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Teacher Teacher_Engine = my_container.Resolve<Rep_Auto_Teacher>();
            IRep_Auto_Company_Info Info_Engine = my_container.Resolve<Rep_Auto_Company_Info>();
            // The teacher page uses the same configured area ID as the company page to fill its
            // city list.
            string Area_ID = Config.Sele_Area_Config();
            // The total, unreviewed and recommended teacher figures come straight from the teacher
            // repository.
            ViewData["All_Count"] = Teacher_Engine.Get_Count();
            ViewData["No_shenhe"] = Teacher_Engine.Get_Post();
            ViewData["tuijian"] = Teacher_Engine.Get_Good();
            ViewData["city"] = Info_Engine.Sele_area(Area_ID);
            base.Dispose();
            return View();
        }
        /// <summary>
        ///  后台添加经销商
        /// </summary>
        /// <returns></returns>
        public ActionResult User_Company_Add()
        {
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_User_Company_Theme Theme_Engine = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Sys_Config Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            // The area chain runs in order: the configured area ID gives the city ID, and the city
            // ID gives the area list for the dropdown.
            string Area_ID = Config.Sele_Area_Config();
            IRep_Auto_Area Area1 = my_container.Resolve<Rep_Auto_Area>();
            string City_ID = Area1.Sele_city_ID(Area_ID);
            List<SelectListItem> Company_Type = Theme_Engine.Sele_List_User_Type();
            ViewData["Company_Type"] = Company_Type;
            ViewData["Area_ID"] = Area1.Sele_Area_List(City_ID);
            // The same list instance is stored under both Company_Type and CompanyClass, so the
            // view can read either key.
            ViewData["CompanyClass"] = Company_Type;
            Auto_Sys_Config _config = Config.Sele_Config();
            // The picture size limit is shown with a unit, so a Pic_Size of 500 becomes "500KB".
            ViewData["Pic_Size"] = _config.Pic_Size.ToString() + "KB";
            // A new dealer starts with a message count of "0". The edit page shows the stored
            // Message_Count instead.
            ViewData["Message_count"] = "0";
            base.Dispose();
            return View();
        }

        /// <summary>
        /// 主题特刊广告位列表
        /// </summary>
        /// <returns></returns>
        public ActionResult User_Company_Theme_Add()
        {
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme Theme_Engine = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            // The Pid dropdown lists the same user types that the dealer pages use.
            ViewData["Pid"] = Theme_Engine.Sele_List_User_Type();
            base.Dispose();
            return View();
        }
        /// <summary>
        /// 主题特刊广告位修改
        /// </summary>
        /// <returns></returns>
        public ActionResult User_Company_Theme_Admin()
        {
            return View();
        }
        /// <summary>
        ///  选择经销商
        /// </summary>
        /// <returns></returns>
        public ActionResult Select_Dealer_Only()
        {
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme Theme_Engine = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            List<SelectListItem> Company_Type = Theme_Engine.Sele_List_User_Type();
            ViewData["Company_Type"] = Company_Type;
            base.Dispose();
            return View();
        }

        /// <summary>
        /// “只显示经销商“页面
        /// </summary>
        /// <returns></returns>
        public ActionResult Select_Dealer_Only_CarPrice()
        {
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme Theme_Engine = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            List<SelectListItem> Company_Type = Theme_Engine.Sele_List_User_Type();
            ViewData["Company_Type"] = Company_Type;
            base.Dispose();
            return View();
        }
        /// <summary>
        /// 主题特刊广告位编辑
        /// </summary>
        /// <returns></returns>
        public ActionResult User_Company_Theme_Edit()
        {
            // Theme_ID has to be in the query string. If it is missing, the ToString call throws,
            // and if it is not numeric, Convert.ToInt32 throws.
            int Theme_ID = Convert.ToInt32(Request.QueryString["Theme_ID"].ToString());
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme Theme_Engine = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            Auto_User_Company_Theme entity = Theme_Engine.Sele_Only_By_ID(Theme_ID);
            // The list is built with the entity's Pid, so the view can show that entry as the
            // current choice.
            ViewData["Pid"] = Theme_Engine.Sele_List_User_Selected(entity.Pid);
            base.Dispose();
            return View(entity);
        }
        /// <summary>
        /// 修改经销商
        /// </summary>
        /// <returns></returns>
        public ActionResult User_Company_Edit()
        {
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();

            // The company info, login and person records are all looked up by the same User_ID
            // below, so they describe one dealer.
            IRep_Auto_Company_Info Info_Engine = my_container.Resolve<Rep_Auto_Company_Info>();//实例化仓储类
            IRep_Auto_Person Person_Engine = my_container.Resolve<Rep_Auto_Person>();
            IRep_Auto_Login Login_Engine = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_User_Company_Theme Theme_Engine = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Sys_Config Config_Engine = my_container.Resolve<Rep_Auto_Sys_Config>();
            // Request["User_ID"] reads the value from the query string, form, cookies or server
            // variables. A missing key throws here, before any repository call.
            int User_ID = Convert.ToInt32(Request["User_ID"].ToString());
            // If any of these three lookups returns null, the first property read on it further
            // down throws.
            Auto_Company_Info Info = Info_Engine.Sele_entity(User_ID);
            Auto_Login Login = Login_Engine.Sele_by_ID(User_ID);
            Auto_Person Person = Person_Engine.Sele_Person_By_ID(User_ID);
            string Area_ID = Config_Engine.Sele_Area_Config();//当前城市编号
            //实例化地区数据接口类对象
            IRep_Auto_Area Area1 = my_container.Resolve<Rep_Auto_Area>();
            string City_ID = Area1.Sele_city_ID(Area_ID);
            // The user-type list is built with the login's User_Type, so the dealer's current type
            // is the preselected entry.
            List<SelectListItem> Company_Type = Theme_Engine.Sele_List_User_Selected(Login.User_Type);
            ViewData["CompanyClass"] = Company_Type;
            ViewData["Company_Type"] = Company_Type;
            // The area list is limited to the configured city and preselects the area stored on
            // the login.
            ViewData["Area_ID"] = Area1.Sele_Area_List_Selected(City_ID, Login.Area_ID);
            // The theme dropdown is built from the Theme_ID stored on the company info.
            ViewData["Theme_ID"] = Theme_Engine.Sele_list_Company_Theme(Info.Theme_ID);
            ViewData["If_Open"] = Info_Engine.Sele_If_open(User_ID);
            Auto_Sys_Config _config = Config_Engine.Sele_Config();
            // The size limit gets the same "KB" suffix as on the add page.
            ViewData["Pic_Size"] = _config.Pic_Size.ToString() + "KB";
            //过期时间
            if (Login.If_Vip)
            {
                // Only the text before the first space of each value's string form is kept, which
                // is the date part when the format puts a space between date and time. If there is
                // no space, element 0 is the whole string.
                string[] time = Info.Vip_Begin_Time.ToString().Split(' ');
                string[] time2 = Info.Vip_End_Time.ToString().Split(' ');
                ViewData["Vip_Begin_Time1"] = time[0];
                ViewData["Vip_End_Time1"] = time2[0];
            }
            else
            {
                // Non-VIP dealers get empty strings, so the view always finds both keys.
                ViewData["Vip_Begin_Time1"] = "";
                ViewData["Vip_End_Time1"] = "";
            }

            // The top flag is read from the company info, while the VIP flag above comes from the
            // login record.
            if (Info.If_Top)
            {
                string[] time3 = Info.Top_Begin_Time.ToString().Split(' ');
                string[] time4 = Info.Top_End_Time.ToString().Split(' ');
                ViewData["Top_Begin_Time1"] = time3[0];
                ViewData["Top_End_Time1"] = time4[0];
            }
            else
            {
                ViewData["Top_Begin_Time1"] = "";
                ViewData["Top_End_Time1"] = "";
            }

            // Each Login_Engine helper turns a stored flag or value into what the view shows. The
            // three 400-number fields all depend on Info.If_400.
            ViewData["If_Top"] = Login_Engine.Sele_if_top(Info.If_Top);
            ViewData["Message_count"] = Info.Message_Count;
            ViewData["If_Vip"] = Login_Engine.Sele_Vip(Login.If_Vip);
            ViewData["If_400"] = Login_Engine.Sele_if_400(Info.If_400);
            ViewData["Tel_400_1"] = Login_Engine.Tel_400_1(Info.If_400, Info.Tel_400_1);
            ViewData["Tel_400_2"] = Login_Engine.Tel_400_2(Info.If_400, Info.Tel_400_2);
            ViewData["EnterNO_400"] = Login_Engine.EnterNO_400(Info.If_400, Info.EnterNO_400);
            ViewData["Company_Check"] = Login_Engine.Sele_Company_Check(Info.Company_Check);
            ViewData["Tel_Check"] = Login_Engine.Sele_Tel_Check(Info.Tel_Check);
            ViewData["If_Post"] = Login_Engine.Sele_If_Post(Login.If_Post);
            ViewData["Company_Memo"] = Info.Company_Memo;
            ViewData["brand_list"] = Login_Engine.Sele_brand_list(Info.Brand);
            ViewData["Email"] = Person.Email;
            ViewData["User_Name"] = Login.User_Name;
            string password;
            if (Login.Pass_Word.Length > 8)
            {
                password = Login.Pass_Word.Substring(0, 8);
            }
            else
            {
                password = Login.Pass_Word;
            }
            ViewData["password"] = password;
            ViewData["brand_ID"] = Info.Brand;
            ViewData["User_ID"] = Info.User_ID;
            // A null Tel becomes an empty string, so the view never gets null for Person_Tel.
            if (Person.Tel != null)
            {
                ViewData["Person_Tel"] = Person.Tel;
            }
            else
            {
                ViewData["Person_Tel"] = "";
            }


            // The company info record is the model, and everything else reaches the view through
            // ViewData.
            return View(Info);
        }
    }
}
