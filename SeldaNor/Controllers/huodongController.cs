/*
 * Renders a promotion topic page for one record, looked up by the id in the route. Both actions
 * load that record and the site configuration, build an option list of the current city's areas
 * with the configured area preselected, and fill ViewData with brand, colour and title data. A
 * value from tgController.CreatePass is put in both ViewData and Session. The record is then
 * wrapped in a View_Mode_huodong_topic model. The two actions run the same steps and differ only
 * in the view they render.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
namespace SeldaNor.Controllers
{
    /// <summary>
    ///  追踪促销专题
    /// </summary>
    [IException.Error]
    public class huodongController : Controller
    {
        /// <summary>
        /// There is one container per controller instance, and each action registers what it needs
        /// before resolving.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();
        public ActionResult topic(string id)
        {
            //实例化仓储层对象接口类型
            my_container.RegisterType<IRep_Auto_Car_Tg, Rep_Auto_Car_Tg>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();

            IRep_Auto_Car_Tg tgEngine = my_container.Resolve<Rep_Auto_Car_Tg>();
            // These two are resolved through the interface mappings registered just above. The
            // other three are resolved by their concrete classes.
            IRep_Auto_Sys_Config sysEngine = my_container.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_Area areaEngine = my_container.Resolve<IRep_Auto_Area>();
            IRep_Auto_Car_Brand brandEngine = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Class colorEngine = my_container.Resolve<Rep_Auto_Class>();
            // A null id converts to 0, and non-numeric text makes Convert.ToInt32 throw before
            // anything else is read.
            Auto_Car_Tg TG = tgEngine.Sele_entity(Convert.ToInt32(id));
            string Area_ID = sysEngine.Sele_Area_Config();
            Auto_Sys_Config config = sysEngine.Sele_Config();

            string City_id = areaEngine.Sele_city_ID(Area_ID);//查询当前城市的编号
            // Each area's Area_ID becomes the item value and its Name becomes the item text.
            SelectList select = new SelectList(areaEngine.Sele_Area(City_id), "Area_ID", "Name");
            string str = "";
            // The options are joined into one HTML string. For example, with areas 3 and 5 and a
            // configured area of 5, only the option for 5 gets selected="selected".
            foreach (SelectListItem item in select)
            {
                if (item.Value == Area_ID)
                {
                    str += "<option value=" + item.Value + " selected=\"selected\">" + item.Text + "</option>";
                }
                else
                {
                    str += "<option value=" + item.Value + ">" + item.Text + "</option>";
                }
            }
            ViewData["Area"] = str;
            ViewData["Pid"] = brandEngine.Sele_Car_Tg_Brand(Convert.ToInt32(id));//当季新车
            // 24 is passed as is to the class repository, and the result fills the exterior colour
            // select.
            ViewData["color"] = colorEngine.Sele_Color_Select(24);//外观颜色
            ViewData["City_ID"] = City_id;//当前城市编号
            ViewData["tg_ID"] = id;
            // The same generated value is kept in ViewData for this page and in Session, so it
            // stays available to later requests in the same session.
            ViewData["CreatePass"] = tgController.CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];
            // The page title joins the record name and the site name with an underscore, so "A"
            // and "B" give "A_B".
            ViewData["title"] = TG.Tg_Name + "_" + config.Site_Name;

            //追踪促销专题
            View_Mode_huodong_topic _View_Mode_huodong_topic = new View_Mode_huodong_topic(TG);

            // The model wraps the loaded record, and the dropdown and helper data stay in
            // ViewData.
            return View(_View_Mode_huodong_topic);
        }

        /// <summary>
        /// （新版）直销专题
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult hdtopic(string id)
        {
            //实例化仓储层对象接口类型
            my_container.RegisterType<IRep_Auto_Car_Tg, Rep_Auto_Car_Tg>();
            // hdtopic repeats topic step for step, including the session value. Because View()
            // picks the view by action name, only the rendered page differs.
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();

            IRep_Auto_Car_Tg tgEngine = my_container.Resolve<Rep_Auto_Car_Tg>();
            IRep_Auto_Sys_Config sysEngine = my_container.Resolve<IRep_Auto_Sys_Config>();
            IRep_Auto_Area areaEngine = my_container.Resolve<IRep_Auto_Area>();
            IRep_Auto_Car_Brand brandEngine = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Class colorEngine = my_container.Resolve<Rep_Auto_Class>();
            Auto_Car_Tg TG = tgEngine.Sele_entity(Convert.ToInt32(id));
            string Area_ID = sysEngine.Sele_Area_Config();
            Auto_Sys_Config config = sysEngine.Sele_Config();

            string City_id = areaEngine.Sele_city_ID(Area_ID);//查询当前城市的编号
            SelectList select = new SelectList(areaEngine.Sele_Area(City_id), "Area_ID", "Name");
            string str = "";
            foreach (SelectListItem item in select)
            {
                if (item.Value == Area_ID)
                {
                    str += "<option value=" + item.Value + " selected=\"selected\">" + item.Text + "</option>";
                }
                else
                {
                    str += "<option value=" + item.Value + ">" + item.Text + "</option>";
                }
            }
            ViewData["Area"] = str;
            ViewData["Pid"] = brandEngine.Sele_Car_Tg_Brand(Convert.ToInt32(id));//当季新车
            ViewData["color"] = colorEngine.Sele_Color_Select(24);//外观颜色
            ViewData["City_ID"] = City_id;//当前城市编号
            ViewData["tg_ID"] = id;
            ViewData["CreatePass"] = tgController.CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];
            ViewData["title"] = TG.Tg_Name + "_" + config.Site_Name;

            //追踪促销专题
            View_Mode_huodong_topic _View_Mode_huodong_topic = new View_Mode_huodong_topic(TG);

            return View(_View_Mode_huodong_topic);
        }
	}
}
