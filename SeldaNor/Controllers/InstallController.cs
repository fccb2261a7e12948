/*
 * Renders the Install page: Index returns its default view with no model, ViewData or checks, so
 * the view alone supplies the page content.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using Unity;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain;
using System.Data.Entity;
using System.Web.Security;
using System.Web.UI;
using Authorization;
namespace SeldaNor.Controllers
{
    public class InstallController : Controller
    {
        //
        // GET: /Install/

        public ActionResult Index()
        {
            return View();
        }
    }
}
