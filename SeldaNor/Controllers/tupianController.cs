/*
 * Serves the picture gallery pages: Index shows page 1 of the picture sets with no class chosen,
 * list shows the class and page picked from its id, and show passes two settings to its view.
 * Index and list build their repositories from a Unity container made per controller instance.
 * They read the class list from Sele_Auto_News_Class_Pid(10), the site settings and a 32-item page
 * of picture records, then put breadcrumb, pager and title strings into ViewData. Index alone
 * stores its model and those strings under fixed cache keys and returns them on later requests
 * without reading the repositories again.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using IException;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;

namespace SeldaNor.Controllers
{
    [Error]
    public class tupianController : Controller
    {
        /// <summary>
        /// A new container comes with every controller instance, so mappings registered by one
        /// action are not kept for the next instance; each action registers what it needs before
        /// resolving.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();

        /// <summary>
        /// 进入汽车美女图库首页 控制器动作方法(Action)-GET
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            // The cache repository is built first because the cache test needs only it; the other
            // repositories are built only when the cache has no view.
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public IRep_Auto_Public1 = my_container.Resolve<Rep_Auto_Public>();

            //判断缓存的ViewData对应的缓存值，不为空则取出来，然后直接跳过后面的步骤，
            if (IRep_Auto_Public1.Get_Cach("tupian_index_view") != null)
            {
                ViewData["News_Class_Name_list"] = IRep_Auto_Public1.Get_Cach("tupian_index_News_Class_Name_list");

                ViewData["News_Class_ID"] = IRep_Auto_Public1.Get_Cach("tupian_index_News_Class_ID");
                ViewData["mypage"] = IRep_Auto_Public1.Get_Cach("tupian_index_mypage");
                ViewData["soltato_position"] = IRep_Auto_Public1.Get_Cach("tupian_index_soltato_position");
                ViewData["title"] = IRep_Auto_Public1.Get_Cach("tupian_index_title");

                // The cached View_Mode_Tupian_Index is the view's model, just as tupian_index is
                // on the uncached path.
                return View(IRep_Auto_Public1.Get_Cach("tupian_index_view"));
            }


            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class IRep_Auto_News_Class1 = my_container.Resolve<Rep_Auto_News_Class>();
            // One class list feeds both the name matching below and the view model.
            List<Auto_News_Class> News_Class_list = IRep_Auto_News_Class1.Sele_Auto_News_Class_Pid(10);//10子类汽车美女

            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News IRep_Auto_News1 = my_container.Resolve<Rep_Auto_News>();

            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();

            ViewData["News_Class_Name_list"] = "香车美女|汽车美女图库";
            // Index always shows page 1; list handles other pages and classes.
            int currentPage = 1;// 代表当前页码数
            string id = "";
            // Left empty, like list when its class part is "0", so no single class is chosen.
            ViewData["News_Class_ID"] = "";


            for (int i = 0; i < News_Class_list.Count; i++)
            {

                // A class name replaces the default title only when its ID text equals
                // News_Class_ID exactly.
                if (ViewData["News_Class_ID"].ToString() == News_Class_list[i].News_Class_ID.ToString())
                {
                    ViewData["News_Class_Name_list"] = News_Class_list[i].News_Class_Name;
                }
            }

            int total = 0;//总记录数
            //获取所有    tupian组图信息
            List<Auto_News> News_list = IRep_Auto_News1.Sele_Table_photo_List(id, "", out total, currentPage, 32);
            // The model pairs the class list with this page's records.
            DoMain.Models.View_Mode_Tupian_Index tupian_index = new View_Mode_Tupian_Index(News_Class_list, News_list);
            ViewData["mypage"] = "";
            string zinum = "0";  //选择导航产品子类    
            // If_Domain picks the pager's base path: /list when true, /tupian/list otherwise.
            // zinum "0" is the same class text list passes when its id has class "0".
            if (Auto_Sys_Config1.If_Domain == true)
            {
                ViewData["mypage"] = IRep_Auto_Public1.mypage(@"/list", zinum, total, currentPage, 32);
            }
            else
            {
                ViewData["mypage"] = IRep_Auto_Public1.mypage(@"/tupian/list", zinum, total, currentPage, 32);
            }
            // Raw HTML breadcrumb: the site name linked to Site_Domain, then a link to /tupian/.
            ViewData["soltato_position"] = "<div><a href=\"" + Auto_Sys_Config1.Site_Domain + "\">" + Auto_Sys_Config1.Site_Name + "</a> &gt; " + "<a target=\"_self\" href=\"/tupian/\">图片</a></div>";
            // The title is the class or default name, an underscore, then Site_Name; with no match
            // and a Site_Name of S it ends in "_S".
            ViewData["title"] = ViewData["News_Class_Name_list"].ToString() + "_" + Auto_Sys_Config1.Site_Name;

            // Each value is stored under the key the top of Index reads back, so the next request
            // takes the cached path.
            IRep_Auto_Public1.Set_Cach(tupian_index, "tupian_index_view");
            IRep_Auto_Public1.Set_Cach(ViewData["News_Class_Name_list"], "tupian_index_News_Class_Name_list");
            IRep_Auto_Public1.Set_Cach(ViewData["News_Class_ID"], "tupian_index_News_Class_ID");
            IRep_Auto_Public1.Set_Cach(ViewData["mypage"], "tupian_index_mypage");
            IRep_Auto_Public1.Set_Cach(ViewData["soltato_position"], "tupian_index_soltato_position");
            IRep_Auto_Public1.Set_Cach(ViewData["title"], "tupian_index_title");

            return View(tupian_index);
        }

        /// <summary>
        /// 子类汽车美女列表 控制器动作方法(Action)-GET
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult list(string id)
        {
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class IRep_Auto_News_Class1 = my_container.Resolve<Rep_Auto_News_Class>();
            List<Auto_News_Class> News_Class_list = IRep_Auto_News_Class1.Sele_Auto_News_Class_Pid(10);//10子类汽车美女

            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News IRep_Auto_News1 = my_container.Resolve<Rep_Auto_News>();

            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();

            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public IRep_Auto_Public1 = my_container.Resolve<Rep_Auto_Public>();

            ViewData["News_Class_Name_list"] = "香车美女|汽车美女图库";
            // id has the form "class_page"; a missing or empty id becomes "0_0", meaning class "0"
            // and page 1.
            if (id == null || id == "")
            {
                id = "0_0";
            }
            // Empty pieces are dropped, so "_3" splits to just ["3"] and "5_" to ["5"].
            string[] Number_id = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            // A lone piece is taken as the class and page 0 is appended: "5" becomes "5_0", and
            // "_3" becomes "_3_0", which splits to class "3", page "0".
            if (Number_id.Length > 0 && Number_id.Length == 1)
            {
                id = id + "_0";
                Number_id = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            }
            int currentPage = 1;// 代表当前页码数
            // Page "0" keeps currentPage at 1. Other text must be an integer or Convert.ToInt32
            // throws FormatException; "5_3" gives page 3, and any pieces after the second are
            // ignored.
            if (Number_id[1].ToString() != "0")
            {
                currentPage = Convert.ToInt32(Number_id[1].ToString());
            }
            string id1 = "";
            ViewData["News_Class_ID"] = "";

            // For class "0", id1 stays empty and News_Class_ID blank, so the same empty id as
            // Index goes to Sele_Table_photo_List; otherwise both take the class text, such as
            // "5".
            if (Number_id[0].ToString() != "0")
            {
                ViewData["News_Class_ID"] = Number_id[0].ToString();
                id1 = Number_id[0].ToString();
            }


            // Swaps the default title for the name of the class whose ID text equals the requested
            // class; with no match the default stays.
            for (int i = 0; i < News_Class_list.Count; i++)
            {

                if (ViewData["News_Class_ID"].ToString() == News_Class_list[i].News_Class_ID.ToString())
                {
                    ViewData["News_Class_Name_list"] = News_Class_list[i].News_Class_Name;
                }
            }

            int total = 0;//总记录数
            //获取所有    tupian组图信息
            List<Auto_News> News_list = IRep_Auto_News1.Sele_Table_photo_List(id1, "", out total, currentPage, 32);
            DoMain.Models.View_Mode_Tupian_Index tupian_index = new View_Mode_Tupian_Index(News_Class_list, News_list);
            ViewData["mypage"] = "";
            // zinum is the class piece as given, "0" when the id carried none.
            string zinum = Number_id[0].ToString();  //选择导航产品子类       
            if (Auto_Sys_Config1.If_Domain == true)
            {
                ViewData["mypage"] = IRep_Auto_Public1.mypage(@"/list", zinum, total, currentPage, 32);
            }
            else
            {
                ViewData["mypage"] = IRep_Auto_Public1.mypage(@"/tupian/list", zinum, total, currentPage, 32);
            }
            ViewData["soltato_position"] = "<div><a href=\"" + Auto_Sys_Config1.Site_Domain + "\">" + Auto_Sys_Config1.Site_Name + "</a> &gt; " + "<a target=\"_self\" href=\"/tupian/\">图片</a></div>";

            ViewData["title"] = ViewData["News_Class_Name_list"].ToString() + "_" + Auto_Sys_Config1.Site_Name;
            Dispose();
            return View(tupian_index);
        }



        public ActionResult show()
        {
            // Resolves the concrete repository type directly, with no registration first.
            IRep_Auto_Sys_Wei_Bo IRep_Auto_Sys_Wei_Bo1 = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();

            Auto_Sys_Wei_Bo Auto_Sys_Wei_Bo1 = IRep_Auto_Sys_Wei_Bo1.Sele();

            // Only share and Disuss from the record returned by Sele are passed on; the view gets
            // no model.
            ViewData["share"] = Auto_Sys_Wei_Bo1.share;
            ViewData["Disuss"] = Auto_Sys_Wei_Bo1.Disuss;

            Dispose();

            return View();

        }
    }
}
