/*
 * Handles admin requests on company messages, choosing by the type parameter between a first page
 * (Sele_First), a bulk delete (Dele) and a text search (search). Each action writes the
 * repository's listing as the response body.
 */
using System;
using System.Web;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using System.Web.SessionState;

namespace Serverces
{
    /// <summary>
    /// Sev_Auto_Company_Message 的摘要说明
    /// </summary>
    public class Sev_Auto_Company_Message : IHttpHandler, IRequiresSessionState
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
            // Each request builds its own container, so the repository is never shared between
            // requests.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            container.RegisterType<IRep_Tools, Rep_Tools>();
            container.Resolve<Rep_Tools>();
            
            IRep_Auto_Company_Message rep_Auto_Company_Message = container.Resolve<Rep_Auto_Company_Message>();


            

            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                { 
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    // state is converted without ToString, so a missing value becomes 0, while a
                    // missing pageindex throws NullReferenceException.
                    int state = Convert.ToInt32(context.Request["state"]);
                    // Line breaks are removed so the listing is written as a single line.
                    context.Response.Write(rep_Auto_Company_Message.Sele_Admin(pageindex, state).ToString().Replace("\r", "").Replace("\n", ""));
                }
                if (context.Request["type"].ToString() == "Dele")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"]);
                    
                    String[] Str_IDS = context.Request["str_ID"].ToString().Split(',');
                    // The whole split str_ID array is handed to Dele, including any empty or on
                    // entries. If Dele returns false, nothing is written and the response is
                    // empty.
                    if (rep_Auto_Company_Message.Dele(Str_IDS))
                    {
                        context.Response.Write(rep_Auto_Company_Message.Sele_Admin(pageindex, state));
                    }
                }
                if (context.Request["type"].ToString() == "search")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    String search = context.Request["search"].ToString();
                    // search is passed with the page index, and a missing search parameter throws
                    // on ToString. As with Sele_First, line breaks are stripped from the output.
                    context.Response.Write(rep_Auto_Company_Message.Search(pageindex, search).ToString().Replace("\r", "").Replace("\n", ""));
                }
            }
        }
    }
}
