/*
 * Returns the default view for this controller's Index action, passing no model.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace SeldaNor.Controllers
{
    public class errorController : Controller
    {
        //
        // GET: /error/

        public ActionResult Index()
        {
            return View();
        }

    }
}
