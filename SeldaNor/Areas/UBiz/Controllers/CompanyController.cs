/*
 * Serves the company-profile pages of the business area. Each action reads the logged-in user's ID
 * from Session["d_User_ID"] and loads that user's company record through a repository resolved
 * from the controller's Unity container. It then copies selected fields into ViewData and renders
 * the view. Map_Labels also reads the system configuration for fallback map coordinates. Contact
 * combines the company record, the person record and an area list built from the configured area.
 */
using System;
using System.Web;
using System.Web.Mvc;
using IException;
using Authorization;
using Unity;
using DoMain;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SeldaNor.Areas.UBiz.Controllers
{
    /// <summary>
    /// Both attributes sit on the class, so they apply to every action below.
    /// </summary>
    [Error]
    [BizAuthorize]
    public class CompanyController : Controller
    {
        /// <summary>
        /// Created with each controller instance; every action registers its own mappings before
        /// resolving, so no action depends on another having run first.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();
        public ActionResult Index()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info my_rep = my_container.Resolve<Rep_Auto_Company_Info>();
            // Convert.ToInt32 turns a missing session value (null) into 0, so an absent login
            // reaches Sele_entity as user ID 0 instead of failing here.
            Auto_Company_Info Model_sele = my_rep.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["Company_Memo"] = Model_sele.Company_Memo;
            return View(Model_sele);
        }

        public ActionResult Map_Labels()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info my_rep = my_container.Resolve<Rep_Auto_Company_Info>();
            Auto_Company_Info Model_sele = my_rep.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config my_rep_sys = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Model_config = my_rep_sys.Sele_Config();
            // The company's own coordinates are used unless Map_x renders as empty text. In that
            // case both x and y come from the system configuration, so the pair is never mixed
            // from the two sources.
            if (Model_sele.Map_x.ToString().Length == 0)
            {
                ViewData["x"] = Model_config.Map_x;
                ViewData["y"] = Model_config.Map_y;
            }
            else
            {
                ViewData["x"] = Model_sele.Map_x;
                ViewData["y"] = Model_sele.Map_y;
            }
            return View();
        }

        public ActionResult Contact()
        {
            // Read once and reused for the company and the person lookup, so both records belong
            // to the same user.
            int User_ID = Convert.ToInt32(Session["d_User_ID"]);
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Person, IRep_Auto_Person>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();

            IRep_Auto_Sys_Config my_rep_sys = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Area my_rep_area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Login my_rep_login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Info my_rep_info = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Person my_rep_person = my_container.Resolve<Rep_Auto_Person>();

            Auto_Sys_Config Model_config = my_rep_sys.Sele_Config();
            // The configured Area_ID is first turned into a string by Sele_city_ID. That string
            // and the same Area_ID then feed the list builder, and the view receives its result as
            // Area_ID.
            string str_area = my_rep_area.Sele_city_ID(Model_config.Area_ID);
            ViewData["Area_ID"] = my_rep_area.Sele_Area_List_Selected(str_area, Model_config.Area_ID);

            Auto_Company_Info Model_info = my_rep_info.Sele_entity(User_ID);
            Auto_Person Model_person = my_rep_person.Sele_Person_By_ID(User_ID);
            // Replaces whatever Hr_Person the company record held with the person's Name before
            // rendering.
            Model_info.Hr_Person = Model_person.Name;

            ViewData["Email"] = Model_person.Email;

            return View(Model_info);
        }

        /// <summary>
        /// 名片
        /// </summary>
        /// <returns></returns>
        public ActionResult MapCard()
        {
            // Same lookup as Index but with no ViewData, so the view reads everything from the
            // model.
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info my_rep = my_container.Resolve<Rep_Auto_Company_Info>();
            Auto_Company_Info Model_sele = my_rep.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            return View(Model_sele);
        }

        public ActionResult FocusImage()
        {
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info my_rep = my_container.Resolve<Rep_Auto_Company_Info>();
            Auto_Company_Info Model_sele = my_rep.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            // Null and empty URLs are both normalised to an empty string, so the view tests one
            // value; all four picture slots follow this rule.
            if (Model_sele.Pic_Url2 == null || Model_sele.Pic_Url2 == "")
            {
                ViewData["Pic_Url2"] = "";
            }
            else
            {
                ViewData["Pic_Url2"] = Model_sele.Pic_Url2;
            }

            if (Model_sele.Pic_Url1 == null || Model_sele.Pic_Url1 == "")
            {
                ViewData["Pic_Url1"] = "";
            }
            else
            {
                ViewData["Pic_Url1"] = Model_sele.Pic_Url1;
            }
            // The path fields are copied as they are, without the null-to-empty step used for the
            // URLs.
            ViewData["Pic_Url1_Path"] = Model_sele.Pic_Url1_Path;
            ViewData["Pic_Url2_Path"] = Model_sele.Pic_Url2_Path;

            if (Model_sele.Pic_Url3 == "" || Model_sele.Pic_Url3 == null)
            {
                ViewData["Pic_Url3"] = "";
            }
            else
            {
                ViewData["Pic_Url3"] = Model_sele.Pic_Url3;
            }

            ViewData["Pic_Url3_Path"] = Model_sele.Pic_Url3_Path;

            if (Model_sele.Pic_Url4 == null || Model_sele.Pic_Url4 == "")
            {
                ViewData["Pic_Url4"] = "";
            }
            else
            {
                ViewData["Pic_Url4"] = Model_sele.Pic_Url4;
            }
            ViewData["Pic_Url4_Path"] = Model_sele.Pic_Url4_Path;
            return View(Model_sele);
        }
    }
}
