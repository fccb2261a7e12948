/*
 * Serves the coach's personal-centre pages. Each data action reads the logged-in teacher's ID from
 * session key d_User_ID, resolves repositories from a Unity container created with the controller,
 * loads that teacher's record and passes it, or values taken from it, to its view. The Error and
 * JiaoLianAuthorize attributes apply to every action. MyInfo fills ViewData with company, area and
 * year selection lists, Index picks a picture path, and ChangePassword only returns its view.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using System.Web.Security;
using Unity;
using Authorization;
using IException;
using DoMain.IRepository;
using DoMain.Repository;

namespace SeldaNor.Areas.UJiaoLian.Controllers
{
    /// <summary>
    /// 教练员个人中心
    /// </summary>
    [Error]
    [JiaoLianAuthorize]
    public class AccountController : Controller
    {
        //非持久性容器Unity
        private IUnityContainer my_container = new UnityContainer();
        /// <summary>
        /// 用户的个人信息
        /// </summary>
        /// <returns></returns>
        public ActionResult MyInfo()
        {
            // Convert.ToInt32 turns a missing session value (null) into 0, so without a session
            // entry the lookup below is made with ID 0.
            int dTeacherID = Convert.ToInt32(Session["d_User_ID"]);
            //注入接口
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Teacher, Rep_Auto_Teacher>();
            //实例化对象
            IRep_Auto_Area repArea = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Info repCompany = my_container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Teacher repTeacher = my_container.Resolve<Rep_Auto_Teacher>();
            // The teacher's Company_ID, Area_ID and Year drive all three lists built below, and
            // each list is built from the stored value.
            DoMain.Models.Auto_Teacher modelTeacher = repTeacher.Get_Entity(dTeacherID);
            //获取省ID
            string strProvince = repArea.Sele_city_ID(modelTeacher.Area_ID);
            ViewData["Company"] = repCompany.Sele_Jia_Xiao_Selected(modelTeacher.Company_ID);
            // The area list needs the province ID that was derived from the teacher's Area_ID, so
            // the province lookup has to run before this call.
            ViewData["Area"] = repArea.Sele_Area_List_Selected(strProvince, modelTeacher.Area_ID);
            ViewData["Year"] = repTeacher.Sele_Teacher_Year(modelTeacher.Year);
            // The teacher entity is the view's model, and the three lists travel beside it in
            // ViewData.
            return View(modelTeacher);
        }
        /// <summary>
        /// 个人中心
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            int dTeacherID = Convert.ToInt32(Session["d_User_ID"]);
            //注入
            my_container.RegisterType<IRep_Auto_Teacher, Rep_Auto_Teacher>();
            IRep_Auto_Teacher rep = my_container.Resolve<Rep_Auto_Teacher>();
            DoMain.Models.Auto_Teacher model = rep.Get_Entity(dTeacherID);
            #region ==========================获取教练的个人信息===============================
            // Both ViewData keys get the same value: the stored path when it is non-empty,
            // otherwise the default image path.
            if (model.Pic_path.Length > 0)
            {
                ViewData["pic"] = model.Pic_path;
                ViewData["img_path"] = model.Pic_path;              
            }
            else
            {
                ViewData["pic"] = "../../../../uploadfile/dealer/default.gif";
                ViewData["img_path"] = "../../../../uploadfile/dealer/default.gif";
            } 
            #endregion
            
            // No model is passed here; the view reads only the two picture entries in ViewData.
            return View();
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns></returns>
        public ActionResult ChangePassword()
        {
            return View();
        }
    }
}
