/*
 * Serves admin requests for client listings and for the signed-in user's password, choosing an
 * action from the type field. Each request builds a new Unity container, registers three
 * repository mappings, and resolves the client, user and password-hashing repositories, so nothing
 * is shared between requests. The list and delete actions write the repository's page output
 * directly. The password actions hash the input with the same EncryptPassword call, then either
 * compare it with or store it for the user ID held in session.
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
    public class Sev_Auto_Client_Info : IHttpHandler, IRequiresSessionState
    {

        #region IHttpHandler 成员

        /// <summary>
        /// Reuse is allowed because the handler keeps no fields: every object it touches is created
        /// inside ProcessRequest.
        /// </summary>
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            //创建实例化容器
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Client_Info, Rep_Auto_Client_Info>();
            container.RegisterType<IRep_Auto_User, Rep_Auto_User>();
            container.RegisterType<IRep_EncryptPassword, Rep_EncryptPassword>();
            IRep_Auto_User db1 = container.Resolve<Rep_Auto_User>();
            IRep_Auto_Client_Info db = container.Resolve<Rep_Auto_Client_Info>();
            IRep_EncryptPassword ss = container.Resolve<Rep_EncryptPassword>();

            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    context.Response.Write(db.Sele_Admin(pageindex));
                }
                //判断批量删除
                else if (context.Request["type"].ToString() == "Dele")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // Str_ID is a comma-separated ID list, so "4,9" becomes {"4","9"}. After a
                    // successful delete the same page is read again so the client can redraw it;
                    // on failure nothing is written.
                    string[] id = context.Request["Str_ID"].ToString().Split(',');
                    if (db.Dele_All(id))
                    {
                        context.Response.Write(db.Sele_Admin(pageindex));
                    }
                }
                else if (context.Request["type"].ToString() == "Change_password")
                {
                    // The new password goes through the same EncryptPassword call with "MD5" as
                    // the old-password check below, so a later check compares values hashed the
                    // same way.
                    string str_password = ss.EncryptPassword(context.Request["SPass_Word"].ToString(), "MD5");
                    if (db1.Change_Password(Convert.ToInt32(context.Session["User_ID"]), str_password))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
            }
            else if (context.Request["name"].ToString() == "Old_Pass_Word")
            {
                string str_password = context.Request["param"].ToString();
                string str_password_pass = ss.EncryptPassword(str_password, "MD5");
                int id = Convert.ToInt32(context.Session["User_ID"]);
                if (db1.Check_Password(id, str_password_pass))
                {
                    context.Response.Write("y");
                }
                else
                {
                    context.Response.Write("密码不对!!");
                }
            }

        }

        #endregion
    }
}
