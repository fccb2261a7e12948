/*
 * Serves the coupon index page by rendering its default view, with no model or view data.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace SeldaNor.Controllers
{
    public class couponController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

    }
}
