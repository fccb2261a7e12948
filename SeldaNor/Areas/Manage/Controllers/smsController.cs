/*
 * Serves the SMS management pages of the Manage area behind the UserAuthorize filter. Each action
 * registers repository interfaces on the controller's own Unity container, resolves the
 * system-config repository and reads the config record through Sele_Config. It then hands data to
 * its view through ViewData or the model. The balance page also resolves the public repository to
 * query one of two SMS channels, and the config page builds dropdown lists for the on/off switch
 * and the channel type.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

using Unity;
using Authorization;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;

namespace SeldaNor.Areas.Manage.Controllers
{   
    [UserAuthorize]
    public class smsController : Controller
    {
        /// <summary>
        /// One container per controller instance; each action registers the types it needs before
        /// resolving, so no action depends on another having run first.
        /// </summary>
        IUnityContainer myContainer = new UnityContainer();
        public ActionResult sms_Balance()
        {
            myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            myContainer.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Sys_Config dc = myContainer.Resolve<IRep_Auto_Sys_Config>();
            Auto_Sys_Config SC = dc.Sele_Config();
            IRep_Auto_Public pr = myContainer.Resolve<IRep_Auto_Public>();

            // When SMS is enabled, the balance comes from the provider matching SC.SMS_Type; if
            // the type equals neither compared value, SMS_Count is left unset in ViewData.
            if (SC.Is_SMS)
            {
                if (SC.SMS_Type == "短信通道二")
                {
                    // This channel gets the URL-encoded uid and has a fixed suffix appended to its
                    // result, while the other channel passes the uid unencoded and shows
                    // GetBalance's value as returned.
                    ViewData["SMS_Count"] = pr.SMS_GetBasic(HttpUtility.UrlEncode(SC.SMS_uid), SC.SMS_pwd) + "条";
                }
                if (SC.SMS_Type == "短信通道一")
                {
                    ViewData["SMS_Count"] = pr.GetBalance(SC.SMS_uid, SC.SMS_pwd);
                }
            }
            else
            {
                // The disabled case shows zero with the same suffix the second channel uses.
                ViewData["SMS_Count"] = "0条";
            }
            base.Dispose();
            return View();
        }

        public ActionResult sms_Chongzhi()
        {
            myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            // Resolves the concrete class rather than the interface; Unity can build a concrete
            // type even without the registration above.
            IRep_Auto_Sys_Config dc = myContainer.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config SC = dc.Sele_Config();
            base.Dispose();
            return View(SC);
        }

        public ActionResult sms_Config()
        {
            myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config dc = myContainer.Resolve<IRep_Auto_Sys_Config>();
            Auto_Sys_Config SC = dc.Sele_Config();
            List<SelectListItem> ITsl = new List<SelectListItem>();
            // Both branches add the same two items, value "1" then "0"; only which one is Selected
            // follows Is_SMS, so Is_SMS false preselects "0".
            if (SC.Is_SMS)
            {
                SelectListItem SL1 = new SelectListItem();
                SL1.Selected = true;
                SL1.Value = "1";
                SL1.Text = "开启";
                ITsl.Add(SL1);
                SelectListItem SL2 = new SelectListItem();
                SL2.Selected = false;
                SL2.Value = "0";
                SL2.Text = "关闭";
                ITsl.Add(SL2);
            }
            else
            {
                SelectListItem SL1 = new SelectListItem();
                SL1.Selected = false;
                SL1.Value = "1";
                SL1.Text = "开启";
                ITsl.Add(SL1);
                SelectListItem SL2 = new SelectListItem();
                SL2.Selected = true;
                SL2.Value = "0";
                SL2.Text = "关闭";
                ITsl.Add(SL2);
            }
            ViewData["Is_SMS"] = ITsl;
            // The channel dropdown holds a single preselected entry, the first channel value,
            // whatever SC.SMS_Type currently holds.
            List<SelectListItem> SmsSl = new List<SelectListItem>();
            SelectListItem SmsSl1 = new SelectListItem();
            SmsSl1.Selected = true;
            SmsSl1.Value = "短信通道一";
            SmsSl1.Text = "短信通道一";
            SmsSl.Add(SmsSl1);
            ViewData["SMS_Type"] = SmsSl;
            base.Dispose();
            return View(SC);
        }

        public ActionResult sms_send()
        {
            return View();
        }
    }
}
