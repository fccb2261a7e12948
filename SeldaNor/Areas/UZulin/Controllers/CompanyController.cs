/*
 * Builds the rental company's profile pages from the session user's company record: basic info,
 * map position, contact details, business card and four cover images. Map_Labels and Contact also
 * read the site configuration through DbSessionFactory, the first for fallback map coordinates and
 * the second for the default area. Contact merges in the login record for the selected area and
 * the person record for name and email. Repositories are plain fields created with each controller
 * instance.
 */
using System;
using DoMain.DB_Context;
using DoMain.Repository;
using DoMain.Models;
using System.Web.Mvc;
using System.Web;
using IException;
using Authorization;


namespace SeldaNor.Areas.UZulin.Controllers
{
    [Error]
    [ZulinAuthorize]
    public class CompanyController : Controller
    {
        Rep_Auto_Company_Info objinfo = new Rep_Auto_Company_Info();
        Rep_Auto_Area obj_auto_area = new Rep_Auto_Area();
        Rep_Auto_Login objlogin = new Rep_Auto_Login();
        Rep_Auto_Person objperson = new Rep_Auto_Person();

        // GET: //UZulin/Company/Index
       
        //公司信息维护
        public ActionResult Index()
        {
          Auto_Company_Info model = objinfo.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
           ViewData["Company_Memo"] = model.Company_Memo;
           return View(model);

        }
       //公司地图
        public ActionResult Map_Labels()
        {
            Auto_Company_Info model = objinfo.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
             // Default coordinates apply only when the company's Map_x renders as an empty string;
             // x and y always come from the same source.
             if(model.Map_x.ToString().Length==0)
            {
                ViewData["x"] = config.Map_x;
                ViewData["y"] = config.Map_y;
            }
            else
            {
                ViewData["x"]=  model.Map_x;
                    ViewData["y"]=  model.Map_y;

            }
            return View();
        }

       //联系方式
        public ActionResult Contact()
        {
            int user_id = Convert.ToInt32(Session["d_User_ID"]);
            Auto_Login login = objlogin.Sele_by_ID(user_id);
            Auto_Sys_Config config = DbSessionFactory.Get_Config();
            string city_ID = obj_auto_area.Sele_city_ID(config.Area_ID);
            // The list is scoped by the configured area's parent ID, but the entry passed as
            // selected is the login's own Area_ID.
            ViewData["Area_ID"] = obj_auto_area.Sele_Area_List_Selected(city_ID, login.Area_ID);
            Auto_Company_Info model = objinfo.Sele_entity(user_id);
            Auto_Person person = objperson.Sele_Person_By_ID(user_id);
            // Hr_Person is replaced by the person's Name before rendering, and the email comes
            // from the same person record, keyed by the same user ID.
            model.Hr_Person = person.Name;
            ViewData["Email"] = person.Email;
            
            return View(model);
        }

        //数字名片
        public ActionResult MapCard() 
        {
            Auto_Company_Info model = objinfo.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            return View(model);
        }

        //公司特色封面图
        public ActionResult FocusImage()
        {
            Auto_Company_Info model = objinfo.Sele_entity(Convert.ToInt32(Session["d_User_ID"]));
            // Each of the four image slots is handled the same way: null or empty becomes "", so
            // the view always receives a string. The matching _Path values are passed through
            // untouched, null included.
            if (model.Pic_Url2 == null || model.Pic_Url2 == "")
            {
                ViewData["Pic_Url2"] = "";
            }
            else
            {
                ViewData["Pic_Url2"] = model.Pic_Url2;
            }
            if (model.Pic_Url1 == null || model.Pic_Url1 == "")
            {
                ViewData["Pic_Url1"] = "";
            }
            else
            {
                ViewData["Pic_Url1"] = model.Pic_Url1;
            }
            ViewData["Pic_Url1_Path"] = model.Pic_Url1_Path;
            ViewData["Pic_Url2_Path"] = model.Pic_Url2_Path;
            if (model.Pic_Url3 == "" || model.Pic_Url3 == null)
            {
                ViewData["Pic_Url3"] = "";
            }
            else
            {
                ViewData["Pic_Url3"] = model.Pic_Url3;
            }
            ViewData["Pic_Url3_Path"] = model.Pic_Url3_Path;
            if (model.Pic_Url4 == null || model.Pic_Url4 == "")
            {
                ViewData["Pic_Url4"] = "";
            }
            else
            {
                ViewData["Pic_Url4"] = model.Pic_Url4;
            }
            ViewData["Pic_Url4_Path"] = model.Pic_Url4_Path;
            return View(model);
        }
      }
  }
