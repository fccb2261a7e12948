/*
 * Serves the back-office pages of a signed-in dealer in the UErshou area. These are car listing
 * edit and publish forms, valuation views, a dashboard, news pages and a brand picker. Each action
 * registers interface-to-class mappings on the controller's one Unity container, resolves its
 * repositories from it, and fills ViewData with dropdown HTML, counts or labels for its view. The
 * user id comes from Session["d_User_ID"], and the edit pages answer 404 when the loaded record's
 * owner differs from it. Index also writes back: it bumps login statistics and clears an expired
 * top flag.
 */
#region

using System;
using System.Web;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using IException;
using Unity;
using Authorization;

#endregion

namespace SeldaNor.Areas.UErshou.Controllers
{
    /// <summary>
    /// Both filter attributes apply to every action in this controller.
    /// </summary>
    [IException.Error]
    [ErShouAuthorize]
    public class AdminController : Controller
    {
        #region 控制器使用的_repository
        /// <summary>
        /// 控制器使用的_repository
        /// </summary>
        readonly IUnityContainer my_container = new UnityContainer();

        #endregion

        #region 发布车辆View
        /// <summary>
        /// 修改车辆
        /// </summary>
        /// <returns></returns>
        public ActionResult Car_Edit()
        {
            // The registrations are repeated in each action because the container is a field of
            // this controller instance. All four resolves here name concrete classes, which Unity
            // builds even without a mapping.
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            var myreppublic = my_container.Resolve<Rep_Auto_Public>();
            var myrep = my_container.Resolve<Rep_Auto_Area>();
            var mycar = my_container.Resolve<Rep_Auto_2car>();
            var myrepclass = my_container.Resolve<Rep_Auto_Class>();
            // A missing ID query value converts to 0 and a non-numeric one throws, before any
            // ownership check runs.
            var data = mycar.Get_Entity(Convert.ToInt32(Request["ID"]));
            // The car is only shown when its User_ID equals the session user; any other owner gets
            // a 404.
            if (data.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            // The plate area's city is looked up first so the area dropdown further down can list
            // that city's areas with the stored area selected.
            var aa = myrep.Sele_city_ID(data.Che_Pai_Area);
            // Each dropdown gets a category id, true, a prompt and the record's current value as a
            // string, so the stored choice comes back selected. Fabu builds the same lists with
            // false and no current value.
            ViewData["Car_Pai_Liang"] = myrepclass.Sele_Entity_list(34, true, "请选择车型排量!", data.Car_Pai_Liang.ToString());
            ViewData["Car_Bian_Su"] = myrepclass.Sele_Entity_list(25, true, "请选择车型变速箱!", data.Car_Bian_Su.ToString());
            ViewData["Car_Color"] = myrepclass.Sele_Entity_list(24, true, "请选择车型颜色!", data.Car_Color.ToString());
            // The year dropdown is keyed by category entry, not by the year number. The plate
            // year, e.g. "2015", is looked up as an item value, and that entry's Class_ID becomes
            // the selected value.
            var year = myrepclass.Get_Entity_By_Value(data.Che_Pai_Date.Year.ToString());
            ViewData["Year"] = myrepclass.Sele_Entity_list(75, true, "请选择上牌年份", year.Class_ID.ToString());
            // The month list receives the plate month as a number from 1 to 12.
            ViewData["Month"] = myrepclass.sele_month_Selected(Convert.ToInt32(data.Che_Pai_Date.Month.ToString()));
            ViewData["Che_Pai_Area"] = myrep.Sele_Area_List_Selected(aa, data.Che_Pai_Area);
            ViewData["Car_oil"] = myrepclass.Sele_Entity_list(57, true, "请选择漆面情况", data.Car_oil.ToString());
            ViewData["Car_Body"] = myrepclass.Sele_Entity_list(62, true, "请选择车身损伤情况", data.Car_Body.ToString());
            ViewData["Car_Desk"] = myrepclass.Sele_Entity_list(66, true, "请选择仪表台情况", data.Car_Desk.ToString());
            ViewData["Car_Seat"] = myrepclass.Sele_Entity_list(69, true, "请选择座椅情况", data.Car_Seat.ToString());
            // The raw cover and picture strings go to the view unchanged, alongside the HTML
            // previews built below.
            ViewData["pic_p_first"] = data.Cover_Pic;
            ViewData["pic_p_list"] = data.Pic;
            string strimg_url = "";
            if (data.Pic!=null)
            {
                // Pieces are turned into list items stopping one short of the end. For
                // "a.jpg,b.jpg," the split yields three pieces, the last empty, so only items cc0
                // and cc1 are built.
                var list = data.Pic.Split(',');
                for (var i = 0; i < list.Length - 1; i++)
                {
                    // Title and URL are attribute-encoded before going into single-quoted
                    // attributes. The li id ccN is the same string passed to Clear_image, so each
                    // delete link targets its own item.
                    strimg_url += "<li id='cc"+ i +"'><div><a><img alt='"+HttpUtility.HtmlAttributeEncode(data.Title)+"' src='" + HttpUtility.HtmlAttributeEncode(list[i]) + "'  /></a></div><em><a onclick=\"Clear_image('cc" +i+ "');\" >删除</a></em></li>";
                }
            }
            // Stays an empty string when Pic is null, so the view always gets a string here.
            ViewData["photo_list"] = strimg_url ;//图片
            var _photofirst = "";
            // The cover preview is only built when Cover_Pic is not null, and it uses the fixed id
            // first, which Clear_image1 receives.
            if (data.Cover_Pic != null)
            {
                _photofirst += "<li id=\"first\"><div><a><img alt='" + HttpUtility.HtmlAttributeEncode(data.Title) + "' src='" + HttpUtility.HtmlAttributeEncode(data.Cover_Pic) + "'  /></a></div><em><a onclick=\"Clear_image1('first');\" >删除</a></em></li>";
            }
            ViewData["photo_first"] = _photofirst;//封面图片
            // The maintenance flag and the quality id are turned into view data by the public
            // repository rather than by the category dropdown lookups.
            ViewData["baoyang"] = myreppublic.Get_If_4S_Bao_Yang(data.If_Bao_Yang);
            ViewData["Car_Qulity"] = myreppublic.Get_Get_Car_Qulity(data.Car_Qulity_ID);
            return View(data);
        }


        #endregion


        /// <summary>
        /// 评估界面
        /// </summary>
        /// <returns></returns>
        public ActionResult Pinggu()
        {
            // A missing session value gives user id 0.
            int userid=Convert.ToInt32(Session["d_User_ID"]);
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            var Rep_Auto_2car = my_container.Resolve<Rep_Auto_2car>();//调用Rep_Auto_2car类
            // Valuation counts are taken with the flag true and with false, and the total shown is
            // their sum; 3 and 2 give an allcount of 5.
            int a = Rep_Auto_2car.Get_Count_Pingu(userid, true);
            int b = Rep_Auto_2car.Get_Count_Pingu(userid, false);
            ViewData["ok"] = a;
            ViewData["no"] = b;
            ViewData["allcount"] = a+b;
            return View();
        }

        /// <summary>
        /// 评估编辑
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ActionResult PingguEdit(int ID)
        {
            // IRep_Auto_Public is resolved through its interface below, so that resolve relies on
            // its registration to find Rep_Auto_Public.
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();//调用Rep_Auto_2car类
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            var Rep_Auto_Public = my_container.Resolve<IRep_Auto_Public>();
            var Rep_Auto_Class = my_container.Resolve<Rep_Auto_Class>();//调用Rep_Auto_Class类
            var Rep_Auto_2car = my_container.Resolve<Rep_Auto_2car>();//调用Rep_Auto_2car类
            var entity = Rep_Auto_2car.Get_Entity(ID);
            // Records owned by anyone other than the session user get a 404.
            if (entity.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            // The quality, gearbox and displacement ids are looked up with no zero check, unlike
            // the condition fields further down.
            var classentity1 = Rep_Auto_Class.Get_Entity(entity.Car_Qulity_ID);
            var classentity2 = Rep_Auto_Class.Get_Entity(entity.Car_Bian_Su);
            var classentity3 = Rep_Auto_Class.Get_Entity(entity.Car_Pai_Liang);
            // Builds a one-line summary. A plate date in March 2015 with Car_Distance 5 gives
            // "2015年3月上牌 / 里程5万公里 / ", followed by the displacement and gearbox names written
            // together.
            ViewData["item"] =entity.Che_Pai_Date.Year+"年"+entity.Che_Pai_Date.Month+"月上牌 / 里程"+entity.Car_Distance+"万公里 / "+ classentity3.Item_Name +classentity2.Item_Name;
            ViewData["Car_Qulity"] = classentity1.Item_Name;
            
            // Each condition field defaults to "无" and is replaced by its category name only when
            // its id is non-zero, so a zero id never triggers a lookup.
            ViewData["Car_oil"] = "无";
            if (entity.Car_oil != 0)
            {
                Auto_Class classentity;
                classentity = Rep_Auto_Class.Get_Entity(entity.Car_oil);
                ViewData["Car_oil"] = classentity.Item_Name;
            }
            ViewData["Car_Body"] = "无";
            if (entity.Car_Body != 0)
            {
                var classentity = Rep_Auto_Class.Get_Entity(entity.Car_Body);
                ViewData["Car_Body"] = classentity.Item_Name;
            }

            ViewData["Car_Desk"] = "无";
            if (entity.Car_Desk != 0)
            {
                var classentity = Rep_Auto_Class.Get_Entity(entity.Car_Desk);
                ViewData["Car_Desk"] = classentity.Item_Name;
            }

            ViewData["Car_Seat"] = "无";
            if (entity.Car_Seat != 0)
            {
                var classentity = Rep_Auto_Class.Get_Entity(entity.Car_Seat);
                ViewData["Car_Seat"] = classentity.Item_Name;
            }

            // The maintenance label is "是" when If_Bao_Yang is true and "无" otherwise.
            ViewData["baoyang"] = "无";
            if (entity.If_Bao_Yang != false)
            {
                ViewData["baoyang"] = "是";
            }

            // The valuation state goes through the public repository to get its display value.
            ViewData["pinggu"] = Rep_Auto_Public.Pinggu(entity.Pin_Gu_State);
            return View(entity);
        }


        /// <summary>
        /// The dealer dashboard gathers registration, company, VIP and listing-count data. It also
        /// updates login statistics and may update the company's top flag on every visit.
        /// </summary>
        public ActionResult Index()
        {
            int userid = Convert.ToInt32(Session["d_User_ID"]);
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            var Rep_Auto_2car = my_container.Resolve<Rep_Auto_2car>();//调用Rep_Auto_2car类
            var Rep_Auto_Login = my_container.Resolve<Rep_Auto_Login>();//调用Rep_Auto_Login类
            var Rep_Auto_Company_info = my_container.Resolve<Rep_Auto_Company_Info>();//调用Rep_Auto_Company_Info类
            var entityinfo = Rep_Auto_Company_info.Sele_entity(userid);
            var entity = Rep_Auto_Login.Sele_by_ID(userid);
            ViewData["regtime"] = entity.Reg_Time;
            ViewData["Company_name"] = entityinfo.Company_Short_Name;
            ViewData["begintime"] = entityinfo.Vip_Begin_Time;
            ViewData["endtime"] = entityinfo.Vip_End_Time;
            // The VIP span is end minus begin, not end minus now, so TotalDays is the length of
            // the whole membership period; a begin and an end 30 days apart give 30.
            var time = entityinfo.Vip_End_Time - entityinfo.Vip_Begin_Time;
            ViewData["day"] = time.TotalDays;
            // Listing counts for false and true are shown separately and summed as allcount.
            var _no_ok = Rep_Auto_2car.Get_Count(userid, false);
            var _ok = Rep_Auto_2car.Get_Count(userid, true);
            ViewData["NO_Ok"] = _no_ok;
            ViewData["ok"] = _ok;
            var cur_time = entity.Last_Login_Time;
            // Only the day-of-month numbers of the last login and the current local time are
            // compared, and the active value is increased when they differ.
            if (cur_time.Day!= DateTime.Now.ToLocalTime().Day)
            {
                Rep_Auto_Login.Update_Active_Value(userid);
            }
            // The login count is increased on every load of this page, whatever the day check
            // decided.
            Rep_Auto_Login.Update_Login_Count(entity.User_ID);
            ViewData["allcount"] = _no_ok + _ok;
            // A positive VIP span gives the advanced membership label, and a zero or negative span
            // gives the ordinary one.
            if (time.TotalDays > 0)
            {
                ViewData["Vip"] = "高级会员版";
            }
            else
            {
                ViewData["Vip"] = "普通会员版";
            }
            DateTime cur_time1 = DateTime.Now.ToLocalTime();
            // A topped company whose VIP end has passed has If_Top cleared and saved during this
            // page load.
            if (entityinfo.If_Top && entityinfo.Vip_End_Time < cur_time1)
            {
                entityinfo.If_Top = false;
                Rep_Auto_Company_info.Update(entityinfo);
            }
            return View();
        }

        /// <summary>
        /// Repeats the company, registration and listing-count part of Index without touching login
        /// statistics or the top flag.
        /// </summary>
        public ActionResult Car_List()
        {
            int userid = Convert.ToInt32(Session["d_User_ID"]);
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            var Rep_Auto_2car = my_container.Resolve<Rep_Auto_2car>();//调用Rep_Auto_2car类
            var Rep_Auto_Login = my_container.Resolve<Rep_Auto_Login>();//调用Rep_Auto_Login类
            var Rep_Auto_Company_info = my_container.Resolve<Rep_Auto_Company_Info>();//调用Rep_Auto_Company_Info类
            var entityinfo = Rep_Auto_Company_info.Sele_entity(userid);
            var entity = Rep_Auto_Login.Sele_by_ID(userid);
            ViewData["regtime"] = entity.Reg_Time;
            ViewData["Company_name"] = entityinfo.Company_Short_Name;
            ViewData["begintime"] = entityinfo.Vip_Begin_Time;
            ViewData["endtime"] = entityinfo.Vip_End_Time;
            var time = entityinfo.Vip_End_Time - entityinfo.Vip_Begin_Time;
            ViewData["day"] = time.TotalDays;
            var _no_ok = Rep_Auto_2car.Get_Count(userid, false);
            var _ok = Rep_Auto_2car.Get_Count(userid, true);
            ViewData["NO_Ok"] = _no_ok;
            ViewData["ok"] = _ok;
            ViewData["allcount"] = _no_ok + _ok;
            return View();
        }


        /// <summary>
        /// Loads the news category dropdown for the argument 14 and the configured upload size as
        /// text, so a Pic_Size of 200 becomes "200KB".
        /// </summary>
        public ActionResult NewsAdd()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            var Rep_Auto_News_Class = my_container.Resolve<Rep_Auto_News_Class>();//调用Rep_Auto_News_Class类
            var Rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            var entityconfig = Rep_Auto_Sys_Config.Sele_Config();
            //发布下拉框选项
            ViewData["Pid"] = Rep_Auto_News_Class.Sele_Dealer_News_Class(14);
            //图片上传尺寸
            ViewData["Pic_Size"] = entityconfig.Pic_Size + "KB";
            return View();
        }

        public ActionResult NewsEdit()
        {
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            var Rep_Auto_News_Main = my_container.Resolve<Rep_Auto_News_Main>();
            my_container.RegisterType<IRep_Auto_News_Car, Rep_Auto_News_Car>();
            var Rep_Auto_News_Car = my_container.Resolve<Rep_Auto_News_Car>();
            var Rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();//调用Rep_Auto_Sys_Config类
            var Rep_Auto_Login = my_container.Resolve<Rep_Auto_Login>();//调用Rep_Auto_Login类
            var Rep_Auto_Position = my_container.Resolve<Rep_Auto_Position>();//调用Rep_Auto_Position类
            var Rep_Auto_News_Class = my_container.Resolve<Rep_Auto_News_Class>();//调用IRep_News_Class类
            var Rep_Auto_News = my_container.Resolve<Rep_Auto_News>();//调用Rep_Auto_News类
            // A missing ID converts to 0. The loaded article is then compared with the session
            // user, and another owner gets a 404.
            var id = Convert.ToInt32(Request["ID"]);
            var entity = Rep_Auto_News.Sele_entity_by_ID(id);
            if (entity.User_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            var entityconfig = Rep_Auto_Sys_Config.Sele_Config();

            // The car id string linked to the article feeds the brand list, and the stored body
            // HTML is passed separately as Memory_Html.
            var id1 = Rep_Auto_News_Car.Get_Car_ID(id);
            var bianji = Rep_Auto_News_Main.Get_Str(id);
            ViewData["Memory_Html"] = bianji;
            //图片上传尺寸
            ViewData["Pic_Size"] = entityconfig.Pic_Size + "KB";
            ViewData["If_Good"] = Rep_Auto_Position.Sele_Is_Position(entity.If_Good);
            ViewData["brand_list"] = Rep_Auto_Login.Sele_brand_list(id1);//品牌标识
            // Uses the same argument 14 as NewsAdd and NewsManage but with the article's current
            // class preselected.
            ViewData["Pid"] = Rep_Auto_News_Class.Sele_Dealer_News_Class_Selected(14, entity.News_Class_ID);
            return View(entity);
        }


        public ActionResult NewsManage()
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            var Rep_Auto_News = my_container.Resolve<Rep_Auto_News>();//调用Rep_Auto_News类
            var Rep_Auto_News_Class = my_container.Resolve<Rep_Auto_News_Class>();//调用IRep_News_Class类
            ViewData["Pid"] = Rep_Auto_News_Class.Sele_Dealer_News_Class(14);
            // Article count for the session user, queried with id 0 when the session has none.
            ViewData["count"] = Rep_Auto_News.Get_Dealer_News_Count(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }


        /// <summary>
        /// 发布车辆
        /// </summary>
        /// <returns></returns>
        public ActionResult Fabu()
        {
            // Builds the empty publish form: the same category dropdowns as Car_Edit, called with
            // false and no current value.
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            var myrep = my_container.Resolve<Rep_Auto_Area>();
            var Rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            var Rep_Auto_Class_Date = my_container.Resolve<Rep_Auto_Class>();
            ViewData["Car_Bian_Su"] = Rep_Auto_Class_Date.Sele_Entity_list(25, false, "请选择变速箱", "");
            ViewData["Car_Pai_Liang"] = Rep_Auto_Class_Date.Sele_Entity_list(34, false, "请选择排量", "");
            ViewData["Car_Color"] = Rep_Auto_Class_Date.Sele_Entity_list(24, false, "请选择颜色", "");
            ViewData["Year"] = Rep_Auto_Class_Date.Sele_Entity_list(75, false, "请选择年份", "");

            // The area dropdown starts from the configured area id. That area entity is loaded,
            // and the areas of its city are listed with none preselected.
            var config = Rep_Auto_Sys_Config.Sele_Area_Config();
            var entity = myrep.Get_Entity(config);
            ViewData["Che_Pai_Area"] = myrep.Sele_Area_List(entity.City_ID);
            ViewData["Car_oil"] = Rep_Auto_Class_Date.Sele_Entity_list(57, false, "请选择漆面情况", "");
            ViewData["Car_Body"] = Rep_Auto_Class_Date.Sele_Entity_list(62, false, "请选择车身损伤情况", "");
            ViewData["Car_Desk"] = Rep_Auto_Class_Date.Sele_Entity_list(66, false, "请选择仪表台情况", "");
            ViewData["Car_Seat"] = Rep_Auto_Class_Date.Sele_Entity_list(69, false, "请选择座椅使用情况", "");

            var entityconfig = Rep_Auto_Sys_Config.Sele_Config();
            ViewData["Pic_Size"] = entityconfig.Pic_Size + "KB";
            return View();
        }

        /// <summary>
        /// 选择车辆品牌页面
        /// </summary>
        /// <returns></returns>
        public ActionResult Select_Car()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            var Rep_Auto_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            // Grouped brand data is handed to the view through ViewData.
            ViewData["brand"] = Rep_Auto_Car_Brand.Sele_brand_group_other();
            return View();
        }
        /// <summary>
        /// Error and Succeed only render their views, with no data.
        /// </summary>
        public ActionResult Error()
        {
            return View();
        }

        public ActionResult Succeed()
        {
            return View();
        }
    }
}
