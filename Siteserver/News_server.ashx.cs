/*
 * Raises view counters for news articles or second-hand car entries, chosen by the "type"
 * parameter, after the same Rep_Tools checks that redirect to /404.html on a hit. A news view also
 * creates an eight-character random code, stores it in the session under "CreatePass" and returns
 * it as JSON. CreatePass draws each character from a cryptographic random generator.
 */
using System;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Security.Cryptography;

using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;

namespace Siteserver
{
    public class News_server : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            if (context.Request.Cookies != null)
            {
                if (Rep_Tools.CookieData_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }
            }
            if (context.Request.UrlReferrer != null)
            {
                if (Rep_Tools.referer_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }
            }
            if (context.Request.RequestType.ToUpper() == "POST")
            {
                if (Rep_Tools.PostData_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }
            }
            if (context.Request.RequestType.ToUpper() == "GET")
            {
                if (Rep_Tools.PostData_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }
            }
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News Rep_Auto_News = container.Resolve<Rep_Auto_News>();

            container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            IRep_Auto_2car Rep_Auto_2car = container.Resolve<Rep_Auto_2car>();
            // "type" must be present, because ToString on a missing value throws; the two checks
            // are independent and at most one of them matches.
            if (context.Request["type"].ToString() == "update_view")
            {
                // Convert.ToInt32 turns a missing News_ID into 0 rather than throwing, but
                // non-numeric text throws a FormatException.
                int news_ID = Convert.ToInt32(context.Request["News_ID"]);
                Auto_News model = Rep_Auto_News.Sele_entity_by_ID(news_ID);
                // The count is read, raised by one in memory and written back through Update.
                model.Views = model.Views + 1;
                Rep_Auto_News.Update(model);

                String pass1 = CreatePass(8);
                context.Session["CreatePass"] = pass1;
                // The same code sent to the client stays in the session, where a later request in
                // the same session can read it.
                context.Response.Write("{\"message\":\"" + pass1 + "\"}");
            }
            if (context.Request["type"].ToString() == "update_view_ershou")
            {
                int id = Convert.ToInt32(context.Request["id"]);
                Auto_2car model = Rep_Auto_2car.Get_Entity(id);
                model.Views = model.Views + 1;
                Rep_Auto_2car.Dealer_Update(model);
                // Unlike the news branch, this one replies with the new view count as plain text
                // instead of JSON.
                context.Response.Write(model.Views);
            }
        }
        /// <summary>
        /// Holds 35 symbols, and CreatePass picks from them with value % 35.
        /// </summary>
        private static readonly string[] _allChar =
      new string[] 
    {
        "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", 
        "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", 
        "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", 
        "U", "W", "X", "Y", "Z"
    };
        /// <summary>
        /// 产生一个随机密码
        /// </summary>
        /// <param name="length">密码长度</param>
        /// <returns></returns>
        public static string CreatePass(int length)
        {
            var pass = new StringBuilder();

            // Every character takes four fresh random bytes read as an unsigned integer; for
            // example, a value of 100 gives 100 % 35 = 30, which is "U". A length of 0 returns an
            // empty string.
            using (var rng = RandomNumberGenerator.Create())
            {
                var bytes = new byte[4];
                for (var index = 0; index < length; index++)
                {
                    rng.GetBytes(bytes);
                    uint value = BitConverter.ToUInt32(bytes, 0);
                    pass.Append(_allChar[(int)(value % (uint)_allChar.Length)]);
                }
            }

            return pass.ToString();
        }
    }
}
