/*
 * Serves the admin page for friend links: it lists, deletes, reorders, adds and updates link
 * records through one HTTP endpoint. Each request builds its own Unity container and link
 * repository. It then picks an action by the type parameter (list, delete, reorder) or, when type
 * is absent, by the caozuo parameter (add, update). The list, delete and reorder actions reply
 * with the page from Sele_Link for the given pageindex, so the client can redraw its table from
 * the reply. Add and update reply with a small JSON object whose status is y or n.
 */
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using System;
using System.Web;
using System.Web.SessionState;
namespace Serverces
{
    /// <summary>
    /// Sev_Auto_Firend_Link_ 的摘要说明
    /// </summary>
    public class Sev_Auto_Firend_Link : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// 您将需要在 Web.config 文件中配置此处理程序 
        /// 并向 IIS 注册它，然后才能使用它。
        /// </summary>
        public bool IsReusable
        {
            get
            {
                // Returning true lets ASP.NET reuse one instance across requests. That holds here
                // because the class has no fields and ProcessRequest keeps every object in locals.
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            // A fresh container is built on every call, so no repository instance is shared
            // between requests.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Friend_Link, IRep_Auto_Friend_Link>();
            IRep_Auto_Friend_Link rep_Auto_Friend_Link = container.Resolve<Rep_Auto_Friend_Link>();
            // Type is checked first, so a request that carries both type and caozuo only runs the
            // type actions.
            if (context.Request["type"] != null)
            {
                /***第一次访问开始***/
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    // Values read with ToString() must be present, or a NullReferenceException is
                    // thrown. A non-numeric pageindex throws FormatException.
                    int index = Convert.ToInt32(context.Request["pageindex"].ToString());
                    context.Response.Write(rep_Auto_Friend_Link.Sele_Link(index));
                }
                /***第一次访问结束***/

                /***删除开始***/
                if (context.Request["type"].ToString() == "Dele")
                {
                    int Link_ID = Convert.ToInt32(context.Request["Link_ID"].ToString());
                    int index = Convert.ToInt32(context.Request["pageindex"].ToString());
                    if (rep_Auto_Friend_Link.Dele(Link_ID))
                    {
                        // After a successful delete, the same page is queried again so the reply
                        // reflects the removal.
                        context.Response.Write(rep_Auto_Friend_Link.Sele_Link(index));
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"删除失败\",\"status\":\"n\"}");
                    }
                }
                /***删除结束***/

                /***修改排序开始***/
                if (context.Request["type"].ToString() == "Update_Rank")
                {
                    // Both lists are split on commas into parallel arrays. For example, Link_ID
                    // "4,7" and Link_Value "2,1" give ["4","7"] and ["2","1"]. A trailing comma
                    // adds an empty last element.
                    string[] ID = context.Request["Link_ID"].ToString().Split(',');
                    string[] Value = context.Request["Link_Value"].ToString().Split(',');
                    // Passing the raw value to Convert.ToInt32 turns a missing pageindex into 0
                    // instead of throwing. If Update_Rank returns false, nothing is written and
                    // the response body stays empty.
                    int indexRn = Convert.ToInt32(context.Request["pageindex"]);
                    if (rep_Auto_Friend_Link.Update_Rank(ID, Value))
                    {
                        context.Response.Write(rep_Auto_Friend_Link.Sele_Link(indexRn));
                    }
                }
                /***修改排序结束***/
            }
            else if (context.Request["caozuo"] != null)
            {
                /***添加开始***/
                if (context.Request["caozuo"].ToString() == "Add")
                {
                    Auto_Friend_Link friendLink = new Auto_Friend_Link();
                    friendLink.Link_Name = context.Request["Link_Name"].ToString();
                    friendLink.Link_Url = context.Request["Link_Url"].ToString();
                    // Pid and Rank become 0 when absent, while Link_Name and Link_Url must be
                    // sent.
                    friendLink.Pid = Convert.ToInt32(context.Request["Pid"]);
                    friendLink.Rank = Convert.ToInt32(context.Request["Rank"]);
                    if (rep_Auto_Friend_Link.Add(friendLink))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                /***添加结束***/

                /***修改开始***/
                if (context.Request["caozuo"].ToString() == "Update")
                {
                    Auto_Friend_Link friendLink =new Auto_Friend_Link();
                    // Update is the only caozuo action that reads Link_ID, and Link_ID is required
                    // here.
                    friendLink.Link_ID = Convert.ToInt32(context.Request["Link_ID"].ToString());
                    friendLink.Link_Name = context.Request["Link_Name"].ToString();
                    friendLink.Link_Url = context.Request["Link_Url"].ToString();
                    friendLink.Pid = Convert.ToInt32(context.Request["Pid"]);
                    friendLink.Rank = Convert.ToInt32(context.Request["Rank"]);
                    if (rep_Auto_Friend_Link.Update(friendLink))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                /***修改结束***/
            }
        }
    }
}
