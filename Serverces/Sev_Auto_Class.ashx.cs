/*
 * Handles admin actions on a tree of vehicle class entries. Adding, editing and adding children
 * come in through posted forms, while listing, deleting, reordering and drilling into entries are
 * chosen by a type value. A caozuo form field takes precedence, and type is examined only when
 * caozuo is absent. Write actions answer with a small JSON object holding info and a status of y
 * or n. List actions answer with the page JSON that the repository returns. The repository is
 * resolved from a Unity container built anew for each request.
 */
using System;
using System.Web;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain.Models;
using Unity;
using System.Web.SessionState;
namespace Serverces
{
    /// <summary>
    /// Sev_Auto_Class 的摘要说明
    /// </summary>
    public class Sev_Auto_Class : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Reuse is possible because the handler has no fields; every request works only with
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
            container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            IRep_Auto_Class rep_class = container.Resolve<Rep_Auto_Class>();
            // Because of the else-if below, a request that carries caozuo never reaches the type
            // actions, even if it also sends type.
            if (context.Request.Form["caozuo"] != null)
            {
                //添加车系
                if (context.Request.Form["caozuo"].ToString() == "Add")
                {
                    Auto_Class model = new Auto_Class();
                    // Each field is read with ToString, so a missing form key throws
                    // NullReferenceException; Rank and list must also parse as Int32, for example
                    // "3" becomes 3.
                    model.Item_Name = context.Request.Form["Item_Name"].ToString();
                    model.Rank = Convert.ToInt32(context.Request.Form["Rank"].ToString());
                    model.Value = context.Request.Form["Value"].ToString();
                    // The posted list value names the parent entry and is stored as Pid.
                    model.Pid = Convert.ToInt32(context.Request.Form["list"].ToString());
                    model.Type = 1;
                    // Add returns a number, and any value above zero counts as success.
                    if (rep_class.Add(model)>0)
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                //修改车系
                if (context.Request.Form["caozuo"].ToString() == "Edit")
                {
                    Auto_Class model = new Auto_Class();
                    model.Item_Name = context.Request.Form["Item_Name"].ToString();
                    model.Rank = Convert.ToInt32(context.Request.Form["Rank"].ToString());
                    model.Value = context.Request.Form["Value"].ToString();
                    // Class_ID selects the row to update; Type is not assigned in this branch, so
                    // the model keeps its default value for it.
                    model.Class_ID = Convert.ToInt32(context.Request.Form["Class_ID"].ToString());
                    model.Pid = Convert.ToInt32(context.Request.Form["list"].ToString());
                    if (rep_class.Update(model) > 0)
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //添加子级
                if (context.Request.Form["caozuo"].ToString() == "Child_Add")
                {
                    // Built with the same fields as Add; the parent again comes from list, and
                    // Type is again 1.
                    Auto_Class model = new Auto_Class();
                    model.Item_Name = context.Request.Form["Item_Name"].ToString();
                    model.Rank = Convert.ToInt32(context.Request.Form["Rank"].ToString());
                    model.Value = context.Request.Form["Value"].ToString();
                    model.Type = 1;
                    model.Pid = Convert.ToInt32(context.Request.Form["list"].ToString());
                    if (rep_class.Add(model) > 0)
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
            }
            else if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    context.Response.Write(rep_class.Sele_Auto_Class_Admin(0,PageIndex));
                }
                if (context.Request["type"].ToString() == "Dele_Class")
                {
                    int Class_ID = Convert.ToInt32(context.Request["Class_ID"].ToString());
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    //先检查是否有子集
                    if (rep_class.Check_Children(Class_ID))
                    {
                        context.Response.Write("[{\"pagecount\":\"0\",\"Have_child\":\"1\"}]");
                    }
                    else
                    {
                        // The page is reloaded after the delete so that the response reflects the
                        // removal.
                        rep_class.Dele(Class_ID);
                        context.Response.Write(rep_class.Sele_Auto_Class_Admin(0,PageIndex));
                        
                    }
                }
                //带列表更新排序
                if (context.Request["type"].ToString() == "Update_Rank")
                {
                    // Both values are comma-separated lists; for example "4,7" and "a,b" each
                    // become two-element arrays. They are passed on as they are, and their lengths
                    // are not compared here.
                    string[] Class_ID = (context.Request["Class_ID"].ToString()).Split(',');
                    string[] Class_Val = (context.Request["Class_Value"].ToString()).Split(',');
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    // Nothing is written when Update_Rank returns false, so the client receives an
                    // empty body.
                    if (rep_class.Update_Rank(Class_ID, Class_Val))
                    {
                        context.Response.Write(rep_class.Sele_Auto_Class_Admin(0,PageIndex));
                    }
                }
                //无列表更新排序（单刷新page2，3用）
                if (context.Request["type"].ToString() == "Update_Rank_list")
                {
                    string[] Class_ID = (context.Request["Class_ID"].ToString()).Split(',');
                    string[] class_Rank = (context.Request["class_Rank"].ToString()).Split(',');
                    string[] class_Name = (context.Request["class_Name"].ToString()).Split(',');
                    string[] Class_Val = (context.Request["Class_Value"].ToString()).Split(',');
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    // This action writes no response body.
                    rep_class.Update_Rank_list(Class_ID, class_Rank,class_Name, Class_Val);
                }

                //上级点击获取次级
                if (context.Request["type"].ToString() == "nextlist")
                {
                    int child_ID = Convert.ToInt32(context.Request["child_ID"].ToString());
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    // The lookup uses the ID of the clicked entry, sent as child_ID.
                    context.Response.Write(rep_class.Sele_Auto_Class_by_Class_ID((child_ID)));
                }
            }
        }
    }
}
