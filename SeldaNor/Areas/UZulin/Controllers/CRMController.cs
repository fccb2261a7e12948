/*
 * Handles a rental company's price plans and online enquiries. Edit actions load one record by ID
 * and return 404 unless its company ID equals the session user ID. They then build brand or
 * reply-state lists with the stored values selected. The list actions only put counts and filter
 * options in ViewData. All repositories are plain fields created with the controller.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.Repository;
using Authorization;
using IException;
using System.Data.Entity;

namespace SeldaNor.Areas.UZulin.Controllers
{
    [ErrorAttribute]
    [ZulinAuthorize]
    public class CRMController : Controller
    {
        Rep_Auto_zulin_price objprice = new Rep_Auto_zulin_price();
        Rep_Auto_Car_Price objcarprice = new Rep_Auto_Car_Price();
        Rep_Auto_Car_Brand objbrand = new Rep_Auto_Car_Brand();
        Rep_Auto_Company_Message objmessage = new Rep_Auto_Company_Message();
        Rep_Auto_Position objposition = new Rep_Auto_Position();
        Rep_Auto_Person objperson = new Rep_Auto_Person();
      
       #region 租赁方案
        public ActionResult PriceEdit(int id)
        {
            Auto_zulin_price d = objprice.get_entity(id);
            // A plan belonging to another company yields 404. Otherwise the plan's pid preselects
            // the first-level brand, and pid with brand_ID preselects the series list.
            if (d.company_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            ViewData["Pid"] = objbrand.Sele_Brand_first_Selected(d.pid);
            ViewData["xilie"] = objbrand.Sele_Brand_Second_selected_group(d.pid, d.brand_ID);
            return View(d);
        }

        public ActionResult PriceManage()
        {
            ViewData["brand"] = objbrand.Sele_Brand_Dealer_Selected(Convert.ToInt32(Session["d_User_ID"]));
            ViewData["Allcount"] = objcarprice.Get_All_Count(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }

        public ActionResult price_add()
        {
            List<SelectListItem> list_brand = new List<SelectListItem>();
            list_brand = objbrand.Sele_Brand_first();
            ViewData["Pid"] = list_brand;
            return View();
        }
        #endregion

        #region 网上问价
        public ActionResult OnlineQAEdit()
        {
            int MessageID = Convert.ToInt32(Request["Message_ID"]);
            Auto_Company_Message message = objmessage.Get_Entity(MessageID);
            if (message.Company_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            Auto_Car_Brand brand = objbrand.Get_Entity(message.Brand_ID);
            // A message whose brand cannot be found shows an empty brand instead of failing on
            // Brand_Name.
            if (brand == null)
            {
                ViewData["brand"] = "";
            }
            else
            {
                ViewData["brand"] = brand.Brand_Name;
            }
            // The name typed into the message wins. Only when it is empty is the registered
            // person's Name looked up by User_ID; User_Name itself must not be null for this test.
            if (message.User_Name.Length > 0)
            {
                ViewData["Name"] = message.User_Name;
            }
            else {
                Auto_Person person = objperson.Sele_Person_By_ID(message.User_ID);
                ViewData["Name"] = person.Name;
            }
            ViewData["if_ok"] = objposition.Sele_Is_Reply(message.If_Ok);
            return View(message);
        }

        public ActionResult OnlineQA()
        {
            ViewData["Count"] = objmessage.Get_Count_All(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }
        #endregion 
    }
}
