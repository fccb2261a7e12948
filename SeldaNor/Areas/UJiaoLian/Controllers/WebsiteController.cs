/*
 * Backs the instructor area's course and sign-up pages. List actions put counts or option lists in
 * ViewData, while the edit actions load one record by the route ID and show it only to the
 * instructor who owns it. Each action registers its repositories on the controller's Unity
 * container before resolving them. Ownership is judged by comparing a Teacher_ID with the session
 * user ID, and a mismatch returns a 404 result instead of the page.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain.Models;
using IException;
using Authorization;
using System.Data;
namespace SeldaNor.Areas.UJiaoLian.Controllers
{
    [Authorization.JiaoLianAuthorizeAttribute]
    [ErrorAttribute]
    public class WebsiteController : Controller
    {
        private IUnityContainer my_container = new UnityContainer();
        //
        // GET: /UJiaoLian/Website/

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// 课程培训
        /// </summary>
        /// <returns></returns>
        public ActionResult KechengPub()
        {
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();

            IRep_Auto_Class Rep_Auto_Class = my_container.Resolve<Rep_Auto_Class>();
            var lession = Rep_Auto_Class.Sele_Auto_Class_List(30);//30 科目
            
            ViewData["lession"] = lession;
           
            return View();
        }

        public ActionResult Error()
        {
            return View();
        }

        /// <summary>
        /// 报名
        /// </summary>
        /// <returns></returns>
        public ActionResult BaoMin()
        {
            my_container.RegisterType<IRep_Auto_Xue_Che_BM, Rep_Auto_Xue_Che_BM>();
            IRep_Auto_Xue_Che_BM Rep_Auto_Xue_Che_BM = my_container.Resolve<Rep_Auto_Xue_Che_BM>();
            // The sign-up count is scoped to the session user; a missing session value converts to
            // 0 and the count is taken for ID 0.
            ViewData["Count"] = Rep_Auto_Xue_Che_BM.Get_Count(Convert.ToInt32(Session["d_User_ID"]));
            return View();
        }

        public ActionResult Succeed()
        {
            return View();
        }

        /// <summary>
        /// 修改课程
        /// </summary>
        /// <returns></returns>
        public ActionResult KechengEdit(int ID)
        {
            my_container.RegisterType<IRep_Auto_Xue_Che_Price, Rep_Auto_Xue_Che_Price>();

            IRep_Auto_Xue_Che_Price Rep_Auto_Xue_Che_Price = my_container.Resolve<Rep_Auto_Xue_Che_Price>();
            Auto_Xue_Che_Price t = Rep_Auto_Xue_Che_Price.Get_Entity(ID);
            // The record is dereferenced straight away, so this assumes Get_Entity found it. A
            // course belonging to another instructor gets a 404, so the page does not reveal that
            // the ID exists.
            if (t.Teacher_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            ViewData["lession"] = Rep_Auto_Xue_Che_Price.Sele_Lession_Selected(t.Class_ID);
            ViewData["memo"] = t.Memo;
            return View(t);
        }

        /// <summary>
        /// 修改报名
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ActionResult BaomingEdit(int ID)
        {
            my_container.RegisterType<IRep_Auto_Xue_Che_BM, Rep_Auto_Xue_Che_BM>();
            my_container.RegisterType<IRep_Auto_Xue_Che_Price, Rep_Auto_Xue_Che_Price>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            IRep_Auto_Class Rep_Auto_Class = my_container.Resolve<Rep_Auto_Class>();
            IRep_Auto_Xue_Che_Price Rep_Auto_Xue_Che_Price = my_container.Resolve<Rep_Auto_Xue_Che_Price>();
            IRep_Auto_Xue_Che_BM Rep_Auto_Xue_Che_BM= my_container.Resolve<Rep_Auto_Xue_Che_BM>();
            // Ownership is checked through two hops. The sign-up record gives Price_ID, and that
            // course price gives Teacher_ID, which must match the session user. The lesson name
            // then comes from the price's Class_ID.
            Auto_Xue_Che_BM a=Rep_Auto_Xue_Che_BM.Get_Entity(ID);
            Auto_Xue_Che_Price ac = Rep_Auto_Xue_Che_Price.Get_Entity(a.Price_ID);
            if (ac.Teacher_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            Auto_Class auto_class= Rep_Auto_Class.Get_Entity(ac.Class_ID);
            ViewData["Lession"] = auto_class.Item_Name;
            // Selected_Type receives the sign-up's current State so the state list opens on the
            // stored value.
            ViewData["state"] = Rep_Auto_Xue_Che_BM.Selected_Type(a.State);
            return View(a);
        }

    }
}
