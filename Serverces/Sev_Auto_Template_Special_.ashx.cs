/*
 * Handles admin requests for special-template records: add, list, edit and reorder, chosen by the
 * type parameter. Each request creates a Unity container, maps the template repository interface
 * to its class and resolves the repository. Add and Edit reply with a JSON object whose status is
 * y or n. Sele_First and Update_Rank reply with the full list from Sele_Admin, which takes no
 * paging argument.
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
    /// Sev_Auto_Template_Special_ 的摘要说明
    /// </summary>
    public class Sev_Auto_Template_Special : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// 您将需要在 Web.config 文件中配置此处理程序 
        /// 并向 IIS 注册它，然后才能使用它。
        /// </summary>
        public bool IsReusable
        {
            get
            {
                // Reuse is possible because all state lives in locals of ProcessRequest.
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Template_Special, Rep_Auto_Template_Special>();
            IRep_Auto_Template_Special rep_Auto_Template = container.Resolve<Rep_Auto_Template_Special>();
            // A request without type gets an empty response.
            if (context.Request["type"] != null)
            {
                /***添加开始***/
                if (context.Request["type"].ToString() == "Add")
                {
                    Auto_Template_Special template = new Auto_Template_Special();
                    // Rank and Class_ID go straight to Convert.ToInt32, so a missing value becomes
                    // 0. Template_Name and Template_Path use ToString() and throw if absent.
                    template.Rank = Convert.ToInt32(context.Request["Rank"]);
                    template.Class_ID = Convert.ToInt32(context.Request["Class_ID"]);
                    template.Template_Name = context.Request["Template_Name"].ToString();
                    template.Template_Path = context.Request["Template_Path"].ToString();
                    if (rep_Auto_Template.Add(template))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                /***添加结束***/

                /***第一次访问开始****/
                if (context.Request["type"].ToString() == "Sele_First")
                {
                  context.Response.Write(rep_Auto_Template.Sele_Admin());
                }
                /***第一次访问结束****/

                /***修改开始****/
                if (context.Request["type"].ToString() == "Edit")
                {
                    Auto_Template_Special template = new Auto_Template_Special();
                    // Edit differs from Add only in that it also reads Template_ID and calls
                    // Update instead of Add.
                    template.Template_ID = Convert.ToInt32(context.Request["Template_ID"]);
                    template.Rank = Convert.ToInt32(context.Request["Rank"]);
                    template.Class_ID = Convert.ToInt32(context.Request["Class_ID"]);
                    template.Template_Name = context.Request["Template_Name"].ToString();
                    template.Template_Path = context.Request["Template_Path"].ToString();
                    if (rep_Auto_Template.Update(template))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                /***修改结束****/

                /***修改排序开始***/
                if (context.Request["type"].ToString() == "Update_Rank")
                {
                    // str and strvalue are split on commas into parallel arrays; for example,
                    // "3,8" and "1,2" give two entries each.
                    string[] str = context.Request["str"].ToString().Split(',');
                    string[] strvalue = context.Request["strvalue"].ToString().Split(',');
                    // Both outcomes write the same Sele_Admin list, so the reply body does not
                    // show whether the rank change succeeded.
                    if(rep_Auto_Template.Update_Rank(str,strvalue))
                    {
                        context.Response.Write(rep_Auto_Template.Sele_Admin());
                    }
                    else
                    {
                        context.Response.Write(rep_Auto_Template.Sele_Admin());
                    }
                }
                /***修改排序结束***/
            }     
        }        
    }
}
