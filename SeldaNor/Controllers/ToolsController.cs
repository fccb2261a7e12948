/*
 * Serves an MVC controller whose actions each render their default view with no model; only call
 * passes data to its view, putting the request's id into ViewData.
 */
using System.Web.Mvc;
using DoMain;
using Unity;
using IException;

namespace SeldaNor.Controllers
{
    [Error]
    public class ToolsController : Controller
    {
        private IUnityContainer my_container = new UnityContainer();
        public ActionResult index()
        {
            return View();
        }

        public ActionResult gouchejisuanqi()
        {
            return View();
        }
        public ActionResult qichebaoxianjisuan()
        {
            return View();
        }
        public ActionResult qichedaikuanjisuanqi()
        {
            return View();
        }
        public ActionResult call(string id)
        {
            // The view reads the id under the key EnterNO_400, so a rename must change both sides;
            // if the request has no id, the stored value is null.
            ViewData["EnterNO_400"] =id;
            return View();
        }
    }
}
