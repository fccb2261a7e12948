/*
 * Serves admin actions on user accounts: paging, filtering by state, search, disabling,
 * re-enabling and deletion. A Unity container made for each request supplies a login repository,
 * which produces every listing, and a person repository, which does the disabling, re-enabling and
 * part of the delete. After a change succeeds, the handler writes the listing again for the
 * caller's page. It uses the unfiltered list when state is 0 and the state-filtered one otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using DoMain.IRepository;
using Unity;
using DoMain.Repository;

namespace Serverces
{
    public class Sev_User_Person : IHttpHandler, IRequiresSessionState
    {

        #region IHttpHandler 成员

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            //创建实例化容器
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login db = container.Resolve<Rep_Auto_Login>();

            // The person repository is resolved by its concrete type, which Unity can build
            // without a registration.
            IRep_Auto_Person dbp = container.Resolve<Rep_Auto_Person>();
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    context.Response.Write(db.Sele_Admin(pageindex));
                }
                // This test starts a new if chain, so after Sele_First the remaining type checks
                // still run, though none of them matches that value.
                if (context.Request["type"].ToString() == "Dele_all")
                {
                    int id = Convert.ToInt32(context.Request["User_ID"].ToString());
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    // Deletion removes the person record first and the login record second. The
                    // listing is written only when both succeed, and if the first fails the login
                    // delete is not attempted.
                    if (dbp.Dele(id))
                    {
                        if (db.Dele(id))
                        {
                            context.Response.Write(db.Sele_Admin(pageindex));
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "Cancel_Disable")
                {
                    string[] strid = context.Request["User_ID"].ToString().Split(',');
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"].ToString());
                    // Each ID in the comma list is re-enabled. On success, state 0 returns the
                    // full list and any other state, such as 2, returns Sele_State(2, pageindex);
                    // note that state comes before the page here.
                    if (dbp.Cancel_Disable(strid))
                    {
                        if (state == 0)
                        {
                            context.Response.Write(db.Sele_Admin(pageindex));
                        }
                        else
                        {
                            context.Response.Write(db.Sele_State(state, pageindex));
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "Disable")
                {
                    string[] strid = context.Request["User_ID"].ToString().Split(',');
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"].ToString());
                    if (dbp.Com_Disable(strid))
                    {
                        if (state == 0)
                        {
                            context.Response.Write(db.Sele_Admin(pageindex));
                        }
                        else
                        {
                            context.Response.Write(db.Sele_State(state, pageindex));
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "Sele_First_type")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"].ToString());
                    if (state == 0)
                    {
                        context.Response.Write(db.Sele_Admin(pageindex));
                    }
                    else
                    {
                        context.Response.Write(db.Sele_State(state, pageindex));
                    }
                }
                else if (context.Request["type"].ToString() == "search")
                {
                    string type = context.Request["search"].ToString();
                    // Search takes only the text, with no page index.
                    context.Response.Write(db.Search(type));
                }
            }
        }

        #endregion
    }
}
