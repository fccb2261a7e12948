/*
 * Renders the site's fixed information pages. Eight actions read the site settings and the
 * Auto_About record with ID 1, then put one of its page fields plus Site_Name into ViewData. flink
 * joins two friend-link lists into strings instead. feedback creates an 8-character random code
 * with CreatePass and keeps it in both ViewData and Session, so a later request in the same
 * session can read the value shown on the form. Every action builds its repositories from a
 * container made per controller instance and returns a view with no model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using IException;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using System.Net.Mail;
using System.Net.Mime;

namespace SeldaNor.Controllers
{
    [Error]
    public class webController : Controller
    {
        /// <summary>
        /// A fresh container for each controller instance; each action registers the mappings it
        /// uses before resolving them.
        /// </summary>
        private IUnityContainer my_container = new UnityContainer();
        //关于我们
        public ActionResult about()
        {
            // Every action here reads the site settings, but uses only Site_Name from them.
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();
            my_container.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About IRep_Auto_About1 = my_container.Resolve<Rep_Auto_About>();
            // The same record, ID 1, is read by eight actions, and each takes a different Page_
            // field; this one takes Page_About.
            Auto_About Auto_About1 = IRep_Auto_About1.Sele_By_ID(1);
            ViewData["Page_About"] = Auto_About1.Page_About;
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;
            Dispose();
            return View();
        }
        //服务中心
        public ActionResult service()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();
            my_container.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About IRep_Auto_About1 = my_container.Resolve<Rep_Auto_About>();
            Auto_About Auto_About1 = IRep_Auto_About1.Sele_By_ID(1);
            // Only the field and key differ from about: Page_Service goes under the key service.
            ViewData["service"] = Auto_About1.Page_Service;
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;

            Dispose();
            return View();
        }

        //联系我们
        public ActionResult contact()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();
            my_container.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About IRep_Auto_About1 = my_container.Resolve<Rep_Auto_About>();
            Auto_About Auto_About1 = IRep_Auto_About1.Sele_By_ID(1);
            ViewData["Page_Contact"] = Auto_About1.Page_Contact;
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;
            Dispose();
            return View();
        }
        //友情链接
        public ActionResult flink()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();

            my_container.RegisterType<IRep_Auto_Friend_Link, Rep_Auto_Friend_Link>();
            IRep_Auto_Friend_Link IRep_Auto_Friend_Link1 = my_container.Resolve<Rep_Auto_Friend_Link>();

            // Two separate lists come from Firend_Link_Index with arguments 2 and 3; they fill
            // ViewData yqlj and hzhb.
            List<Auto_Friend_Link> list_linkyq = IRep_Auto_Friend_Link1.Firend_Link_Index(2);//2
            List<Auto_Friend_Link> list_linkhz = IRep_Auto_Friend_Link1.Firend_Link_Index(3);//3
            ViewData["yqlj"] = "";
            // Each name is followed by " |", so names A and B give "A |B |", trailing separator
            // included; an empty list leaves yqlj as "".
            foreach (Auto_Friend_Link item in list_linkyq)
            {
                ViewData["yqlj"] += item.Link_Name + " |";
            }
            // hzhb is not set to "" first. Appending to the missing entry reads null, which string
            // concatenation treats as empty, so the result has the same form as yqlj. With an
            // empty list the entry stays unset.
            foreach (Auto_Friend_Link item in list_linkhz)
            {
                ViewData["hzhb"] += item.Link_Name + " |";
            }
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;
            Dispose();
            return View();
        }
        //广告合作
        public ActionResult ad()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();
            my_container.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About IRep_Auto_About1 = my_container.Resolve<Rep_Auto_About>();
            Auto_About Auto_About1 = IRep_Auto_About1.Sele_By_ID(1);
            ViewData["Page_Advertising"] = Auto_About1.Page_Advertising;
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;
            Dispose();
            return View();
        }
        //加入我们
        public ActionResult joinus()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();
            my_container.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About IRep_Auto_About1 = my_container.Resolve<Rep_Auto_About>();
            Auto_About Auto_About1 = IRep_Auto_About1.Sele_By_ID(1);
            // The view key Page_Joinus is filled from the Page_Jobs field.
            ViewData["Page_Joinus"] = Auto_About1.Page_Jobs;
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;
            Dispose();
            return View();
        }

        //网站地图
        public ActionResult sitemap()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();
            my_container.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About IRep_Auto_About1 = my_container.Resolve<Rep_Auto_About>();
            Auto_About Auto_About1 = IRep_Auto_About1.Sele_By_ID(1);
            ViewData["Page_SiteMaps"] = Auto_About1.Page_SiteMaps;
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;

            Dispose();
            return View();
        }
        //会员招募
        public ActionResult huoban()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();
            my_container.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About IRep_Auto_About1 = my_container.Resolve<Rep_Auto_About>();
            Auto_About Auto_About1 = IRep_Auto_About1.Sele_By_ID(1);
            ViewData["Page_Huoban"] = Auto_About1.Page_Huoban;
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;
            Dispose();
            return View();
        }
        //反馈表单
        public ActionResult feedback()
        {
            // The code is shown through ViewData and copied into Session under the same key, so it
            // outlives this request for the same session.
            ViewData["CreatePass"] = CreatePass(8);//注意
            Session["CreatePass"] = ViewData["CreatePass"];

            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;
            Dispose();
            return View();
        }


        //支付方式
        public ActionResult payment()
        {
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config Auto_Sys_Config1 = IRep_Auto_Sys_Config1.Sele_Config();
            my_container.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            IRep_Auto_About IRep_Auto_About1 = my_container.Resolve<Rep_Auto_About>();
            Auto_About Auto_About1 = IRep_Auto_About1.Sele_By_ID(1);
            ViewData["Page_Payment"] = Auto_About1.Page_Payment;
            ViewData["Site_Name"] = Auto_Sys_Config1.Site_Name;
            Dispose();
            return View();
        }
        /// <summary>
        /// Returns a string of length characters, each drawn from _allChar using
        /// RNGCryptoServiceProvider; a length of zero or less skips the loop and returns "".
        /// </summary>
        public static string CreatePass(int length)
        {
            StringBuilder newRandom = new StringBuilder();
            // One 4-byte buffer is refilled for every character.
            byte[] buffer = new byte[4];
            // The using block disposes the generator once all characters are drawn.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                for (int j = 0; j < length; j++)
                {
                    rng.GetBytes(buffer);
                    // The 4 bytes become an unsigned int, and its remainder by the 35 table
                    // entries picks the character: 45 gives index 10, "A", and 70 gives index 0,
                    // "0".
                    uint value = BitConverter.ToUInt32(buffer, 0);
                    newRandom.Append(_allChar[value % (uint)_allChar.Length]);
                }
            }
            return newRandom.ToString();
        }
        /// <summary>
        /// The character table CreatePass draws from. Its length is the modulus used there, so
        /// adding or removing entries changes which character each random value maps to.
        /// </summary>
        private static readonly string[] _allChar = new string[]{
  "0","1","2","3","4","5","6","7","8","9",
  "A","B","C","D","E","F","G","H","I","J",
  "K","L","M","N","O","P","Q","R","S","T",
  "U","W","X","Y","Z"
 };
    }
}
