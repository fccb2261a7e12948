/*
 * Question-and-answer pages of the UJiaXiao CRM: a message count and an edit view for one message
 * addressed to the signed-in company. Repositories are plain fields created with each controller
 * instance instead of coming from a container.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Authorization;
using DoMain.Repository;
using DoMain.Models;
using IException;

namespace SeldaNor.Areas.UJiaXiao.Controllers
{
    [JiaXiaoAuthorizeAttribute]
    [ErrorAttribute]
    public class CRMController : Controller
    {
        private Rep_Auto_zulin_price objprice = new Rep_Auto_zulin_price();
        private Rep_Auto_Car_Price objcarprice = new Rep_Auto_Car_Price();
        private Rep_Auto_Car_Brand objbrand = new Rep_Auto_Car_Brand();
        private Rep_Auto_Company_Message objmessage = new Rep_Auto_Company_Message();
        private Rep_Auto_Position objposition = new Rep_Auto_Position();
        private Rep_Auto_Person objperson = new Rep_Auto_Person();
        // GET: /UJiaXiao/CRM/

        public ActionResult Index()
        {
            return View();
        }

          public ActionResult OnlineQAEdit()
        {
            int ID = Convert.ToInt32(Request["Message_ID"]);
            Auto_Company_Message entity = objmessage.Get_Entity(ID);
            // Messages whose Company_ID differs from the session user get a 404.
            if (entity.Company_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            Auto_Car_Brand brand = objbrand.Get_Entity(entity.Brand_ID);
            // A brand lookup that returns null gives an empty brand name.
            if (brand == null)
            {
                ViewData["brand"] = "";
            }
            else
            {
                ViewData["brand"] = brand.Brand_Name;
            }
            // A stored User_Name is used when non-empty; otherwise the name comes from the person
            // record for User_ID.
            if (entity.User_Name.Length > 0)
            {
                ViewData["Name"] = entity.User_Name;
            }
            else
            {
                Auto_Person per = objperson.Sele_Person_By_ID(entity.User_ID);
                ViewData["Name"] = per.Name;
            }
            ViewData["if_ok"] = objposition.Sele_Is_Reply(entity.If_Ok);

            return View(entity);

        }

        public ActionResult OnlineQA()
        {
            // Counts all messages for the session user.
            ViewData["Count"] = objmessage.Get_Count_All(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }

    }
}
