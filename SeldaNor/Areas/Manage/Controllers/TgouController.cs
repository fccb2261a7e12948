/*
 * Serves the management pages for group-buy listings and their signups: each action builds
 * repositories from the controller's Unity container, reads data, and passes it to its view
 * through ViewData or the model. Actions first register an interface-to-class mapping and then
 * resolve the concrete class, and each Resolve call under Unity's default transient lifetime
 * returns a new repository instance. Several actions read request values such as Tg_ID or id and
 * convert them directly, so the view is produced only when those values are present and numeric.
 * The css ViewData key gets a default stylesheet in Tuan_Add and the stored stylesheet in
 * Tuan_Edit.
 */
using System;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;

namespace SeldaNor.Areas.Manage.Controllers
{
    /// <summary>
    /// The UserAuthorize attribute on the class applies to every action below, so each one is
    /// subject to that filter before it runs.
    /// </summary>
    [Authorization.UserAuthorize]
    public class TgouController : Controller
    {

        #region/////////////////初始化
        /// <summary>
        /// One container per controller instance; since MVC creates a controller for each request,
        /// registrations made by an action live only for that request, and registering the same
        /// pair again replaces the earlier mapping.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();

        #endregion

        #region//////////////////ActionResult
        /// <summary>
        /// 品牌团列表
        /// </summary>
        /// <returns></returns>
        public ActionResult BM_ToList()
        {
            my_container.RegisterType<IRep_Auto_Car_Tg_BM, Rep_Auto_Car_Tg_BM>();
            // Resolve names the concrete class, which Unity can build even without the
            // registration above; the result is then used only through its interface.
            IRep_Auto_Car_Tg_BM rep = my_container.Resolve<Rep_Auto_Car_Tg_BM>();
            // When the time key is absent, Convert.ToDateTime receives null and returns
            // DateTime.MinValue; a value that is not a date throws FormatException.
            DateTime time = Convert.ToDateTime(Request.QueryString["time"]);
            ViewData["html"] = rep.Sele_Admin_Dao(time);
            return View();
        }
        /// <summary>
        /// 惠赠团列表
        /// </summary>
        /// <returns></returns>
        public ActionResult Pi_ToList()
        {
            my_container.RegisterType<IRep_Auto_I_Tg_BM, Rep_Auto_I_Tg_BM>();
            IRep_Auto_I_Tg_BM rep = my_container.Resolve<Rep_Auto_I_Tg_BM>();
            // Same time handling as BM_ToList: an absent value becomes DateTime.MinValue before
            // the query runs.
            DateTime time = Convert.ToDateTime(Request.QueryString["time"]);
            ViewData["html"] = rep.Sele_Admin_Brand_pi_dao(time);
            return View();
        }
        /// <summary>
        /// 车系团列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult Car_ToList(int id)
        {
            // id comes from MVC model binding; because the parameter is a non-nullable int, a
            // request without a usable id fails before this body runs.
            my_container.RegisterType<IRep_Auto_I_Tg_BM, Rep_Auto_I_Tg_BM>();
            IRep_Auto_I_Tg_BM rep = my_container.Resolve<Rep_Auto_I_Tg_BM>();
            ViewData["html"] = rep.Sele_Admin_Brand_dao(id);
            return View();
        }
        /// <summary>
        /// 添加车系惠赠团
        /// </summary>
        /// <returns></returns>
        public ActionResult Tuan_Add()
        {
            // The default stylesheet for a new listing page is stored under the css key, the same
            // key Tuan_Edit fills from the stored listing, so the view reads its stylesheet from
            // one place in both cases.
            ViewData["css"] = "" +
                "/*定义整体背景*/ \n" +
            "body { background:no-repeat top center;} \n" +
    "/*头部图片块*/ \n" +
    "/*读取后台上传的大图*/ \n" +
    ".top{ width:100%; margin:0 auto; background:no-repeat top center;} \n" +
    ".tou{ width:980px; height:482px; margin:0 auto; position:relative;} \n" +
    "/*报名表*/ \n" +
    ".baoming_table{width:430px;position:absolute;left: 550px;top: 530px;z-index:999;} \n" +
    "/*活动说明及在线报名表块*/ \n" +
    "/*活动说明及在线报名表外框*/ \n" +
    ".first{ width:100%; background: url(/template/default/images/huodong/bg1.png) no-repeat top center;} \n" +
    "/*活动说明及在线报名表内框*/ \n" +
    ".first1{ width:980px; min-height:390px;position:relative; overflow:hidden; margin:0 auto; \n" +
    "background:no-repeat top center scroll;border:1px solid #d1d1d1; border-top:none;z-index:-999} \n" +
    "/*读取后台活动说明*/ \n" +
    ".first2{width:500px;position:absolute;left: 12px;top: 50px;} \n" +
    "/*footer*/ \n" +
    ".footer {margin:0 auto;text-align:center;padding:10px 0;\twidth:100%;}";
            return View();
        }
        /// <summary>
        /// 惠赠团管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Tuan_Admin()
        {
            return View();
        }
        /// <summary>
        /// 日常惠赠团管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Tuan_Usual_Baoming_Admin()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand rep = my_container.Resolve<Rep_Auto_Car_Brand>();
            ViewData["brand"] = rep.Sele_brand_group();
            Dispose();
            return View();
        }
        /// <summary>
        /// 报名团管理.
        /// </summary>
        /// <returns></returns>
        public ActionResult Tuan_Usual_Admin()
        {
            return View();
        }
        /// <summary>
        /// 添加日常惠赠团页面
        /// </summary>
        /// <returns></returns>
        public ActionResult Tuan_Usual_Add()
        {
            // Loads the brand groups so the add page can offer them; Tuan_Usual_Baoming_Admin
            // loads the same data for its own view.
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand rep = my_container.Resolve<Rep_Auto_Car_Brand>();
            ViewData["brand"] = rep.Sele_brand_group();
            Dispose();
            return View();
        }
        /// <summary>
        /// 修改日常惠赠团页面
        /// </summary>
        /// <returns></returns>
        public ActionResult Tuan_Usual_Edit()
        {
            my_container.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_I_Tg_Car rep = my_container.Resolve<Rep_Auto_I_Tg_Car>();
            IRep_Auto_Car_Brand rep_brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            // Tg_ID is required: a missing key makes ToString throw, and a value that is not an
            // integer makes Convert.ToInt32 throw.
            int id = Convert.ToInt32(Request["Tg_ID"].ToString());
            Auto_I_Tg_Car entity = rep.Sele_By_ID(id);
            // The listing's Brand_ID leads to the brand record, whose Pid selects the current
            // parent entry in the Pid list and, together with Brand_ID, the current entry in the
            // brand list.
            Auto_Car_Brand entity_brand = rep_brand.Sele_Brand_byID(entity.Brand_ID);
            ViewData["Pid"] = rep_brand.Sele_brand_group_selected(entity_brand.Pid);
            ViewData["brand"] = rep_brand.Sele_Brand_Seconde_bya_brand_ID_Selected(entity_brand.Brand_ID, entity_brand.Pid);
            Dispose();
            return View(entity);
        }
        /// <summary>
        /// 报名管理
        /// </summary>
        /// <returns></returns>
        public ActionResult Tuan_Baoming_Admin()
        {
            return View();
        }
        /// <summary>
        /// 修改品牌团
        /// </summary>
        /// <returns></returns>
        public ActionResult Tuan_Edit()
        {
            my_container.RegisterType<IRep_Auto_Car_Tg, Rep_Auto_Car_Tg>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login rep_login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Car_Brand rep_brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Tg rep_tg = my_container.Resolve<Rep_Auto_Car_Tg>();
            IRep_Auto_Company_Info rep_companyInfo = my_container.Resolve<Rep_Auto_Company_Info>();
            // Tg_ID must be present and numeric, as in Tuan_Usual_Edit.
            int tgID = Convert.ToInt32(Request["Tg_ID"].ToString());
            Auto_Car_Tg entity = rep_tg.Sele_entity(tgID);
            ViewData["text"] = entity.Tg_Main;
            Auto_Company_Info entity_com = rep_companyInfo.Sele_entity(entity.User_ID);
            // The If_Post, brand and company lists are built from the listing's stored values,
            // which are passed in so the current choices are marked.
            ViewData["If_Post"] = rep_tg.Sele_Is_Post(entity.If_Post);
            ViewData["brand"] = rep_login.Sele_brand_list(entity.Brand_ID);
            ViewData["company"] = rep_login.Sele_Company_List(entity.User_ID.ToString());
            // Same css key that Tuan_Add fills with the default stylesheet; here it holds the
            // listing's own stored stylesheet.
            ViewData["css"] = entity.css;
            Dispose();
            return View(entity);
        }
        /// <summary>
        /// 发送短信通知/信息发布
        /// </summary>
        /// <returns></returns>
        public ActionResult Sms_Send()
        {
            string tel = "";
            // id is a comma-separated list of record IDs; empty entries are dropped by the split,
            // entries equal to "on" are skipped, and every other entry must parse as an int.
            string id = Request["id"].ToString();
            string[] tel_array = id.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tel_array.Length; i++)
            {
                if (tel_array[i].ToString() != "on" && tel_array[i].ToString()!="")
                {
                    // A repository is resolved per ID and its record's Tel is appended to the
                    // result.
                    IRep_Auto_Car_Tg_BM rep = my_container.Resolve<Rep_Auto_Car_Tg_BM>();
                    Auto_Car_Tg_BM entity = rep.Get_Entity(Convert.ToInt32(tel_array[i].ToString()));
                    // A comma follows each phone number except the one at the last array index;
                    // for example, id "on,12,15" yields the Tel of record 12, a comma, then the
                    // Tel of record 15.
                    if (i == (tel_array.Length - 1))
                    {
                        tel += entity.Tel;
                    }
                    else
                    {
                        tel += entity.Tel + ",";
                    }
                }
                
            }
            ViewData["tel"] = tel;
            Dispose();
            return View();
        }
        /// <summary>
        /// 发送短信通知/信息发布  //兼容ie9
        /// </summary>
        /// <returns></returns>
        public ActionResult Sms_Send2()
        {
            string tel = "";
            string id = Request["id"].ToString();
            string[] tel_array = id.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tel_array.Length; i++)
            {
                if (tel_array[i].ToString() != "on" && tel_array[i].ToString() != "")
                {
                    // Same collection as Sms_Send, but the IDs are looked up through
                    // Rep_Auto_I_Tg_BM, so they refer to that repository's records.
                    IRep_Auto_I_Tg_BM rep = my_container.Resolve<Rep_Auto_I_Tg_BM>();
                    Auto_I_Tg_BM entity = rep.Get_Entity(Convert.ToInt32(tel_array[i].ToString()));
                    if (i == (tel_array.Length - 1))
                    {
                        tel += entity.Tel;
                    }
                    else
                    {
                        tel += entity.Tel + ",";
                    }
                }

            }
            ViewData["tel"] = tel;
            Dispose();
            return View();
        }
        public ActionResult Tuan_Message()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config rep = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config entity = rep.Sele_Config();
            // Tg_ID must be present and numeric; it becomes the last path segment of the embedded
            // page address.
            int id = Convert.ToInt32(Request["Tg_ID"].ToString());
            // The iframe points at the configured Site_Domain followed by /huodong/hdtopic/ and
            // the Tg_ID, and the whole tag is handed to the view as one string.
            ViewData["Message"] = "<iframe scrolling=\"no\" frameborder=\"0\" width=\"420\" height=\"310\" style=\"background-color=transparent\" allowTransparency=\"true\" src=\"" + entity.Site_Domain + "/huodong/hdtopic/" + id + "\"></iframe>";
            return View();
        }
        #endregion


    }
}
