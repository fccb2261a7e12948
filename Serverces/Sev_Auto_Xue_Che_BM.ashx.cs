/*
 * Serves the admin listing and deletion of entries from the Xue_Che_BM repository, picked by the
 * "type" request value, and writes the repository's page output to the response.
 */
using System.Web;
using System.Web.SessionState;

using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;

namespace Serverces
{

    public class Sev_Auto_Xue_Che_BM : IHttpHandler, IRequiresSessionState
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
            IUnityContainer Container = new UnityContainer();
            Container.RegisterType<IRep_Auto_Xue_Che_BM, DoMain.Repository.Rep_Auto_Xue_Che_BM>();
            IRep_Auto_Xue_Che_BM Rep_Auto_Xue_Che_BM = Container.Resolve<DoMain.Repository.Rep_Auto_Xue_Che_BM>();
            if (context.Request["type"] != null)
            {

                if (context.Request["type"].ToString() == "Sele_First")
                {
                    // Convert.ToInt32 on a null string returns 0, so a missing pageindex asks for
                    // page 0 instead of throwing.
                    int intpageindex = System.Convert.ToInt32(context.Request["pageindex"]);
                    int If_Ok = System.Convert.ToInt32(context.Request["If_Ok"]);//报名是否处理
                    context.Response.Write(Rep_Auto_Xue_Che_BM.Sele_Admin(intpageindex));
                    return;
                }

                if (context.Request["type"].ToString() == "Dele")
                {
                    int intpageindex = System.Convert.ToInt32(context.Request["pageindex"]);
                    int If_Ok = System.Convert.ToInt32(context.Request["If_Ok"]);//报名是否处理
                    // A missing str_ID likewise becomes 0, which is handed to Dele as is.
                    int ID = System.Convert.ToInt32(context.Request["str_ID"]);
                    // On success the same page is returned again so the client can redraw it; on
                    // failure nothing is written.
                    if(Rep_Auto_Xue_Che_BM.Dele(ID))
                    {
                        context.Response.Write(Rep_Auto_Xue_Che_BM.Sele_Admin(intpageindex));
                    }
                    return;
                }
            }

        }


    }
}
