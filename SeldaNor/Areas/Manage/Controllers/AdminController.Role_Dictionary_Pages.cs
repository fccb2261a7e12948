/*
 * Serves the back-office pages for roles, login, friend links, the dictionary and site settings.
 * The role and login actions and the two admin lists only return their view. The other actions map
 * an interface in the controller's Unity container myContainer, resolve the repository, run one
 * query, put the result into ViewData or the view model, call Dispose and then render. All
 * site-setting pages read the same Auto_About record, fetched with ID 1, and each copies one text
 * field into ViewData. That key matches the field name except on Page_About, so each view must
 * read exactly the key its action sets.
 */
using Authorization;
using System;
using DoMain.Models;
using System.Web;
using System.Web.Mvc;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;

namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class AdminController : Controller
    {

        #region 权限管理

        /// <summary>
        /// 添加角色
        /// </summary>
        public ActionResult Sys_AdminRole_Add()
        {
            // No data is loaded for this page; the view renders with no model and no ViewData
            // entries.
            return View();
        }

        /// <summary>
        /// 管理员管理
        /// </summary>
        public ActionResult Sys_AdminRole_Admin()
        {
            return View();
        }

        /// <summary>
        /// 登录
        /// </summary>
        public ActionResult Login()
        {
            return View();
        }

        #endregion

        #region 友情链接
        /// <summary>
        /// 链接修改
        /// </summary>
        public ActionResult Sys_Friendlink_edit()
        {
            // Maps the interface to the repository in myContainer, then resolves by the concrete
            // class Rep_Auto_Friend_Link and uses the result through the interface.
            myContainer.RegisterType<IRep_Auto_Friend_Link, Rep_Auto_Friend_Link>();
            IRep_Auto_Friend_Link dao = myContainer.Resolve<Rep_Auto_Friend_Link>();
            // Link_ID must be present and numeric: a missing key makes ToString throw
            // NullReferenceException, and text such as "abc" makes Convert.ToInt32 throw
            // FormatException, so the action fails before any query runs.
            int Link_ID = Convert.ToInt32(Request.QueryString["Link_ID"].ToString());
            // The loaded link becomes the view model, and its Pid drives the next query.
            Auto_Friend_Link ChakanList = dao.Sele_Entity(Link_ID);
            // The Pid list is built from the link's own Pid; for example, a link whose Pid is 3
            // gets the list produced for 3. The add page instead loads Sele_Friend_Link_All with
            // no Pid.
            ViewData["Pid"] = dao.Sele_Friend_Link_All_Selected(ChakanList.Pid);

            // Dispose is called only after the model and ViewData already hold the query results;
            // View() runs after it.
            Dispose();
            return View(ChakanList);
        }

        /// <summary>
        /// 链接添加
        /// </summary>
        public ActionResult Sys_Friendlink_add()
        {
            myContainer.RegisterType<IRep_Auto_Friend_Link, Rep_Auto_Friend_Link>();
            IRep_Auto_Friend_Link dao = myContainer.Resolve<Rep_Auto_Friend_Link>();
            // Adding has no existing link to read, so no Pid is passed and the full list goes to
            // ViewData["Pid"].
            ViewData["Pid"] = dao.Sele_Friend_Link_All();
            Dispose();
            return View();
        }
        #endregion

        #region 字典管理

        /// <summary>
        /// 管理字典
        /// </summary>
        public ActionResult Sys_Dictionary_admin()
        {
            return View();
        }

        /// <summary>
        /// 友情链接
        /// </summary>
        public ActionResult Sys_Friendlink_admin()
        {
            return View();
        }


        /// <summary>
        /// 添加子节点页面access
        /// </summary>
        public ActionResult Sys_Dictionary_Child_add()
        {
            // Class_ID follows the same rule as Link_ID: it is required and numeric, otherwise the
            // action throws before the container is used.
            int Class_ID = Convert.ToInt32(Request.QueryString["Class_ID"].ToString());
            myContainer.RegisterType<IRep_Auto_Class, IRep_Auto_Class>();
            // Resolution asks for the concrete Rep_Auto_Class and uses it through IRep_Auto_Class.
            IRep_Auto_Class dao = myContainer.Resolve<Rep_Auto_Class>();
            // The requested Class_ID is passed to the query, so ViewData["list"] is built for that
            // class.
            ViewData["list"] = dao.Sele_Auto_Class_Selected(Class_ID);
            Dispose();
            return View();
        }



        /// <summary>
        /// 编辑字典页面
        /// </summary>
        public ActionResult Sys_Dictionary_Edit()
        {
            myContainer.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            IRep_Auto_Class dao = myContainer.Resolve<Rep_Auto_Class>();
            // The edit and add pages both load Sele_Auto_Class_add into ViewData["list"]; nothing
            // is read from the request, so the view gets no entity as its model.
            ViewData["list"] = dao.Sele_Auto_Class_add();
            Dispose();
            return View();
        }

        /// <summary>
        /// 添加字典页面
        /// </summary>
        public ActionResult Sys_Dictionary_add()
        {
            myContainer.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            IRep_Auto_Class dao = myContainer.Resolve<Rep_Auto_Class>();
            // Same query as the edit page, so changes to that list affect both pages.
            ViewData["list"] = dao.Sele_Auto_Class_add();
            Dispose();
            return View();
        }
        #endregion

        #region 网站设置
        /// <summary>
        /// 关于网站=About
        /// </summary>
        public ActionResult Page_About()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            // Each site-setting action repeats this read of ID 1, so every action must change
            // together if the record key changes.
            Auto_About list = dao.Sele_By_ID(1);
            // The key here is About, not Page_About as the field name would suggest, so the view
            // must read ViewData["About"].
            ViewData["About"] = list.Page_About;
            Dispose();
            return View();
        }
        /// <summary>
        /// 联系我们=Contact
        /// </summary>
        public ActionResult Page_Contact()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            // Only the contact text is exposed; the rest of the loaded record is discarded.
            ViewData["Page_Contact"] = list.Page_Contact;
            Dispose();
            return View();
        }
        /// <summary>
        /// 广告合作=Advertising
        /// </summary>
        public ActionResult Page_Advertising()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            ViewData["Page_Advertising"] = list.Page_Advertising;
            Dispose();
            return View();
        }
        /// <summary>
        /// 证书资质=Certificates
        /// </summary>
        public ActionResult Page_Certificates()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            // Same pattern: one field copied under its own name, and the record read again from
            // the repository in this request.
            ViewData["Page_Certificates"] = list.Page_Certificates;
            Dispose();
            return View();
        }
        /// <summary>
        /// 版权声明=Copyright
        /// </summary>
        public ActionResult Page_Copyright()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            ViewData["Page_Copyright"] = list.Page_Copyright;
            Dispose();
            return View();
        }
        /// <summary>
        /// 火伴专区=Huoban
        /// </summary>
        public ActionResult Page_Huoban()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            // Each page gets its own fresh read, so a view showing one section never sees another
            // section's text.
            ViewData["Page_Huoban"] = list.Page_Huoban;
            Dispose();
            return View();
        }
        /// <summary>
        /// 诚聘英才=Jobs
        /// </summary>
        public ActionResult Page_Jobs()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            ViewData["Page_Jobs"] = list.Page_Jobs;
            Dispose();
            return View();
        }
        /// <summary>
        /// 加入我们=Joinus
        /// </summary>
        public ActionResult Page_Joinus()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            // The ViewData key must match the view's lookup; renaming the field here without the
            // view leaves the page empty.
            ViewData["Page_Joinus"] = list.Page_Joinus;
            Dispose();
            return View();
        }
        /// <summary>
        /// 付款方式=Payment
        /// </summary>
        public ActionResult Page_Payment()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            ViewData["Page_Payment"] = list.Page_Payment;
            Dispose();
            return View();
        }
        /// <summary>
        /// SiteMaps=SiteMaps
        /// </summary>
        public ActionResult Page_SiteMaps()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            ViewData["Page_SiteMaps"] = list.Page_SiteMaps;
            Dispose();
            return View();
        }
        /// <summary>
        /// 隐私条款=Terms
        /// </summary>
        public ActionResult Page_Terms()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            // Terms text is copied as stored, with no change before rendering.
            ViewData["Page_Terms"] = list.Page_Terms;
            Dispose();
            return View();
        }
        /// <summary>
        /// 售后服务=Service
        /// </summary>
        public ActionResult Page_Service()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            ViewData["Page_Service"] = list.Page_Service;
            Dispose();
            return View();
        }

        /// <summary>
        /// 报名活动提示信息=Page_BM_huodong
        /// </summary>
        public ActionResult Page_BM_huodong()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            // The three BM actions share this shape; each exposes only its own field, so a view
            // that needs two texts needs another ViewData entry.
            ViewData["Page_BM_huodong"] = list.Page_BM_huodong;
            Dispose();
            return View();
        }
        /// <summary>
        /// 报名页面提示信息=Page_BM_tishi
        /// </summary>
        public ActionResult Page_BM_tishi()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            // The prompt text goes to ViewData under the same name as the field.
            ViewData["Page_BM_tishi"] = list.Page_BM_tishi;
            Dispose();
            return View();
        }
        /// <summary>
        /// 报名页面常见问题=Page_BM_wenti
        /// </summary>
        public ActionResult Page_BM_wenti()
        {
            myContainer.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About dao = myContainer.Resolve<Rep_Auto_About>();
            Auto_About list = dao.Sele_By_ID(1);
            // Last of the site-setting pages: the field Page_BM_wenti goes to ViewData under the
            // identical key before Dispose runs.
            ViewData["Page_BM_wenti"] = list.Page_BM_wenti;
            Dispose();
            return View();
        }
        #endregion
    }



}
