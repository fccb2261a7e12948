/*
 * Serves pages of the admin management area. Each data-backed action registers repository types in
 * the controller's Unity container, resolves the concrete repository, and loads the entities it
 * needs. It then places dropdown or display data in ViewData, calls base.Dispose and returns the
 * view. The remaining actions only return their view.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using System.Transactions;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using DoMain;
using Authorization;
using IException;
using System.ServiceModel.Description;
using System.ServiceModel;

namespace SeldaNor.Areas.Manage.Controllers
{
    [UserAuthorize]
    public partial class AdminController : Controller
    {
        //
        // GET: /Manage/Admin/
        /// <summary>
        /// 管理账戶編輯
        /// </summary>
        public ActionResult Sys_Admin_Edit(int id)
        {
            // Interface mappings are registered first, and the concrete repository types are then
            // resolved from the same container.
            myContainer.RegisterType<IRep_Auto_User, Rep_Auto_User>();
            myContainer.RegisterType<IRep_Auto_Role, Rep_Auto_Role>();
            IRep_Auto_Role _Role = myContainer.Resolve<Rep_Auto_Role>();
            IRep_Auto_User _User = myContainer.Resolve<Rep_Auto_User>();
            // The user is loaded by the route id, and its Role_ID decides which entry of the role
            // list placed in ViewData comes preselected.
            Auto_User _Entity = _User.Get_Entity(id);
            ViewData["role"] = _Role.Role_List_Selected(_Entity.Role_ID);
            base.Dispose();
            return View(_Entity);
        }

        /// <summary>
        /// 营销中心
        /// </summary>
        public ActionResult Sys_Area_edit()
        {
            myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            IRep_Auto_Area _Area = myContainer.Resolve< Rep_Auto_Area>();
            // The area id is read from the query string rather than a parameter, so a request
            // without "id" makes the indexer return null and ToString throw.
            string _Areaid = Request.QueryString["id"].ToString();
            Auto_Area _Entity = _Area.Get_Entity(_Areaid);
            ViewData["itemname"] = _Entity.Name;

            // Builds a yes/no dropdown for If_Show. Each item's Value is compared with
            // Convert.ToString of the flag, so If_Show true gives "True" and only the first item
            // is marked Selected.
            List<SelectListItem> SelectIf_Show_Lis = new List<SelectListItem>();
            SelectListItem SelectIf_Show_Item_True = new SelectListItem();
            SelectIf_Show_Item_True.Text = "是";
            SelectIf_Show_Item_True.Value = "True";
            if (SelectIf_Show_Item_True.Value == Convert.ToString(_Entity.If_Show))
            {
                SelectIf_Show_Item_True.Selected = true;
            }
            SelectIf_Show_Lis.Add(SelectIf_Show_Item_True);

            SelectListItem SelectIf_Show_Item_False = new SelectListItem();
            SelectIf_Show_Item_False.Text = "否";
            SelectIf_Show_Item_False.Value = "False";
            if (SelectIf_Show_Item_False.Value == Convert.ToString(_Entity.If_Show))
            {
                SelectIf_Show_Item_False.Selected = true;
            }
            SelectIf_Show_Lis.Add(SelectIf_Show_Item_False);
            ViewData["If_Show"] = SelectIf_Show_Lis;
            // No model is passed to this view, so the area id and name reach it only through
            // ViewData.
            ViewData["Area_ID"] = _Areaid;
            base.Dispose();
            return View();
        }

        public ActionResult Sys_Area_admin()
        {
            return View();
        }

        public ActionResult Sys_Feedback()
        {
            return View();
        }

        public ActionResult Sys_Admin_Admin_Edit()
        {
            return View();
        }

        public ActionResult Sys_Admin_Add()
        {
            myContainer.RegisterType<IRep_Auto_Role, Rep_Auto_Role>();
            IRep_Auto_Role _Role = myContainer.Resolve<Rep_Auto_Role>();
            // Unlike the edit action, the add form gets the full role list with no entry
            // preselected.
            ViewData["role"]=_Role.Role_List();
            base.Dispose();
            return View();
        }

        public ActionResult Sys_Admin_Admin()
        {
            return View();
        }

        public ActionResult Sys_Weibo()
        {
            myContainer.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
            IRep_Auto_Sys_Wei_Bo _Sys = myContainer.Resolve<Rep_Auto_Sys_Wei_Bo>();
            // The single record returned by Sele becomes the view model.
            Auto_Sys_Wei_Bo _Weibo = _Sys.Sele();
            base.Dispose();
            return View(_Weibo);
        }

    }
}
