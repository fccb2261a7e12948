/*
 * An HTTP handler that reads the user ID from session and, when the "type" parameter is "search",
 * writes the JSON string from the company-view repository to the response. A new Unity container
 * is built on each request.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;



namespace UserServerce
{
    /// <summary>
    /// Sev_Auto_Company_View 的摘要说明
    /// </summary>
    public class Sev_Auto_Company_View : IHttpHandler, IRequiresSessionState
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
            // A missing session value converts to 0 instead of throwing.
            int user_id = Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Company_View, Rep_Auto_Company_View>();

            IRep_Auto_Company_View _iComView = container.Resolve<Rep_Auto_Company_View>();
            // Any other or absent "type" gets an empty response body.
            if (context.Request["type"] != null && context.Request["type"].ToString() == "search")
            {

                string json = _iComView.Sele_Company_View_List(user_id);
                context.Response.Write(json);

            }
        }
    }
}
