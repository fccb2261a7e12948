/*
 * Builds the home page of the signed-in teacher in the UJiaoLian area. It reads the teacher id
 * from the session and loads that teacher, the teacher's company and their price records. It then
 * fills ViewData with the school's short name, the record count, the summed counts, the total
 * views and a review-status message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using IException;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using DoMain.Models;
using Authorization;
namespace SeldaNor.Areas.UJiaoLian.Controllers
{
    [Error]
    [JiaoLianAuthorize]
    public class AdminController : Controller
    {
        private IUnityContainer my_container = new UnityContainer();
        //
        // GET: /UJiaoLian/Admin/

        public ActionResult Index()
        {
            // Convert.ToInt32 turns a missing session value into 0. AT and AC are then used
            // without null checks, so a valid id must be stored in the session.
            int Teacher_ID = Convert.ToInt32(Session["d_User_ID"]);
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Teacher, Rep_Auto_Teacher>();
            my_container.RegisterType<IRep_Auto_Xue_Che_Price, Rep_Auto_Xue_Che_Price>();
            IRep_Auto_Xue_Che_Price db3 = my_container.Resolve<Rep_Auto_Xue_Che_Price>();
            IRep_Auto_Teacher db2 = my_container.Resolve<Rep_Auto_Teacher>();
            IRep_Auto_Company_Info db1 = my_container.Resolve<Rep_Auto_Company_Info>();

            Auto_Teacher AT = db2.Get_Entity(Teacher_ID);

            Auto_Company_Info AC = db1.Sele_entity(AT.Company_ID);
            ViewData["School_Name"] = AC.Company_Short_Name;
            List<Auto_Xue_Che_Price> list = db3.Sele_Price(Teacher_ID);
            ViewData["lession_NO"] = list.Count();
            // Sums Count over all price records; for example, counts of 3, 0 and 5 give 8, and an
            // empty list gives 0. lession_NO holds the number of records, not this sum.
            int count=0;
            foreach (Auto_Xue_Che_Price XP in list)
            {
                count += XP.Count;
            }
            
            ViewData["All_Views"] = db3.Sele_Price_All_Views(Teacher_ID);
            ViewData["count"] = count;
            // If_Post selects the message: approved teachers are told they may publish, and others
            // that their courses stay hidden until review.
            if (AT.If_Post)
            {
                ViewData["ss"] = "恭喜您！已通过驾校审核，你现在可以发布课程信息了!";
            }
            else
            {
                ViewData["ss"] = "您的信息正在审核中！您发布的课程暂时无法在前台显示!";

            }
            return View(AT);
        }

    }
}
