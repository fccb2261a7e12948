/*
 * Administers company theme records, handling paging, adding, editing, deleting and reordering,
 * each chosen by the type request value. The theme repository is resolved from a Unity container
 * built for each request. Every action reads its arguments with ToString, so a missing argument
 * throws NullReferenceException. Add and Edit answer with an info/status JSON object. Dele and
 * Update_Rank answer with the reloaded page, but only when the repository reports success.
 */
using System;
using System.Web;
using System.Web.SessionState;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using DoMain.Models;
namespace Serverces
{
    /// <summary>
    /// Sev_Auto_User_Company_Theme 的摘要说明
    /// </summary>
    public class Sev_Auto_User_Company_Theme : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Reuse is possible because all per-request state, including the container, lives in
        /// locals.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            IRep_Auto_User_Company_Theme rep = container.Resolve<Rep_Auto_User_Company_Theme>();
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    context.Response.Write(rep.Sele_Theme_Admin(PageIndex));
                }
                //添加
                if (context.Request["type"].ToString() == "Add")
                {
                    Auto_User_Company_Theme model = new Auto_User_Company_Theme();
                    model.Pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    model.Rank = Convert.ToInt32(context.Request["Rank"].ToString());
                    model.Theme_Name = context.Request["Theme_Name"].ToString();
                    model.Theme_Path = context.Request["Theme_Path"].ToString();
                    // Type is fixed at 1 on both add and edit, so the client has no way to set it.
                    model.Type = 1;
                    if (rep.Add(model))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                //修改
                if (context.Request["type"].ToString() == "Edit")
                {
                    Auto_User_Company_Theme model = new Auto_User_Company_Theme();
                    model.Pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    model.Rank = Convert.ToInt32(context.Request["Rank"].ToString());
                    model.Theme_Name = context.Request["Theme_Name"].ToString();
                    model.Theme_Path = context.Request["Theme_Path"].ToString();
                    model.Type = 1;
                    // Theme_ID chooses the row, and the same fields as Add are sent along with it.
                    model.Theme_ID = Convert.ToInt32(context.Request["Theme_ID"].ToString());
                    if (rep.Upate(model))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //删除
                if (context.Request["type"].ToString() == "Dele")
                {
                    int Theme_ID = Convert.ToInt32(context.Request["Theme_ID"].ToString());
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    // When the delete fails nothing is written, and the client gets an empty body.
                    if (rep.Dele(Theme_ID))
                    {
                        context.Response.Write(rep.Sele_Theme_Admin(PageIndex));
                    }
                }
                //更新排序
                if (context.Request["type"].ToString() == "Update_Rank")
                {
                    // Here Rank is a comma-separated list such as "2,1,3", while Add and Edit
                    // parse the same key as a single integer, so its shape depends on type.
                    string[] IDS = (context.Request["Theme_ID"].ToString()).Split(',');
                    string[] Rank = (context.Request["Rank"].ToString()).Split(',');
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    // IDs and ranks are handed over as two arrays, and their lengths are not
                    // compared before the call.
                    if (rep.Update_Rank(IDS, Rank))
                    {
                        context.Response.Write(rep.Sele_Theme_Admin(PageIndex));
                    }
                }
            }
        }
    }
}
