/*
 * Renders pages about the signed-in company, whose ID is read from Session["d_User_ID"] in every
 * action. Each action registers repository types on the controller's Unity container, resolves the
 * concrete repository class, loads the company record with Sele_entity, and passes it or values
 * from it to the view. Map_Labels falls back to the coordinates in the system config when the
 * company has no map position. Contact also fills the area choices and adds the contact person's
 * name and email.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain.Models;
using Unity;
using IException;
using Authorization;

namespace SeldaNor.Areas.UErshou.Controllers
{
   [ErShouAuthorize]
   [Error]
    public class CompanyController : Controller
    {
        // GET: /Company/

        private IUnityContainer my_container = new UnityContainer();
        //公司介绍
        public ActionResult Index()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info my_Rep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            // Convert.ToInt32 turns a missing session value (null) into 0, so a request with no
            // user ID asks Sele_entity for ID 0.
            Auto_Company_Info my_Auto_Company_Info = my_Rep_Auto_Company_Info.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["Company_Memo"] = my_Auto_Company_Info.Company_Memo;
            return View(my_Auto_Company_Info);
        }
        //地图标注信息
        public ActionResult Map_Labels()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info my_Rep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            Auto_Company_Info my_Auto_Company_Info = my_Rep_Auto_Company_Info.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));

            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config my_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config auto_Sys_Config = my_Auto_Sys_Config.Sele_Config();

            // Map_x is turned into text and tested for zero length. If it is empty, both
            // coordinates come from the system config; otherwise the company's own values are
            // used.
            if (my_Auto_Company_Info.Map_x.ToString().Length == 0)
            {
                // x and y always come from the same source, so a company coordinate is never
                // paired with a config coordinate.
                ViewData["x"] = auto_Sys_Config.Map_x;
                ViewData["y"] = auto_Sys_Config.Map_y;
            }
            else
            {
                ViewData["x"] = my_Auto_Company_Info.Map_x;
                ViewData["y"] = my_Auto_Company_Info.Map_y;
            }
            return View();
        }
        //联系我们
        public ActionResult Contact()
        {
            // The same session ID is used both as the company key and as the person key below.
            int i = Convert.ToInt32(Session["d_User_ID"]);

            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Person, IRep_Auto_Person>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Sys_Config my_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Area my_Auto_Area = my_container.Resolve<Rep_Auto_Area>();
            var my_Auto_Login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Info my_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Person my_Auto_Person = my_container.Resolve<Rep_Auto_Person>();

            Auto_Sys_Config auto_Sys_Config = my_Auto_Sys_Config.Sele_Config();
            // Sele_city_ID is given the configured Area_ID, and its result is passed with that
            // same Area_ID to Sele_Area_List_Selected to build the area choices.
            string CITY_LIST = my_Auto_Area.Sele_city_ID(auto_Sys_Config.Area_ID);
            ViewData["Area_ID"] = my_Auto_Area.Sele_Area_List_Selected(CITY_LIST, auto_Sys_Config.Area_ID);

            Auto_Company_Info my_Auto_Company_Info_1 = my_Auto_Company_Info.Sele_entity(i);

            Auto_Person my_Auto_Person_1 = my_Auto_Person.Sele_Person_By_ID(Convert.ToInt32(i));
            ViewData["Email"] = my_Auto_Person_1.Email;
            // Only the model object is changed here; nothing in this action writes the name back.
            my_Auto_Company_Info_1.Hr_Person = my_Auto_Person_1.Name;

            return View(my_Auto_Company_Info_1);
        }
        //联系我们信息
        public ActionResult MapCard()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info my_Rep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            // This is the same company lookup as Index, but only the model goes to the view, with
            // no ViewData.
            Auto_Company_Info my_Auto_Company_Info = my_Rep_Auto_Company_Info.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));

            return View(my_Auto_Company_Info);
        }
    }
}
