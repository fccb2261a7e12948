/*
 * Login page action that clears every session value before rendering its view.
 */
using System.Web.Mvc;

namespace SeldaNor.Areas.Manage.Controllers
{
    public class LoginController : Controller
    {
        public ActionResult Index()
        {
            Session.RemoveAll();
            return View();
        }
    }
}
