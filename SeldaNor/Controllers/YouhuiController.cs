/*
 * Returns the default Index view with no model or ViewData.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace SeldaNor.Controllers
{
    public class YouhuiController : Controller
    {
        // GET: /Youhui/

        public ActionResult Index()
        {
            return View();
        }

    }
}
