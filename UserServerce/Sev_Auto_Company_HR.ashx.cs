/*
 * Handles company HR-record requests, branching once on the "type" request value. It can add,
 * edit, delete and bulk-delete records, run a bulk update, page through lists, and update the
 * company's HR contact fields. Each request builds a new Unity container and resolves the HR and
 * news repositories. Per-user branches take the owner id from the session key "d_User_ID" and
 * compare it with the stored record's User_ID before changing anything. The "ALL_" and
 * "Sele_First_All" branches instead require a non-null "User_ID" session entry and pass 0 as the
 * user id. Replies are fixed JSON status objects or the string returned by Sele_Admin or
 * Sele_Admin_All.
 */
using System;
using System.Web;
using System.Web.SessionState;
using DoMain.Models;
using DoMain.IRepository;

using DoMain.Repository;
using Unity;

namespace UserServerce
{
    /// <summary>
    /// Sev_Auto_Company_HR 的摘要说明
    /// </summary>
    public class Sev_Auto_Company_HR : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests; ProcessRequest keeps all
        /// of its state, including the container, in local variables.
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
            container.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();

            container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News _inews = container.Resolve<Rep_Auto_News>();

            IRep_Auto_Company_HR theRepository = container.Resolve<Rep_Auto_Company_HR>();


            // A request without "type" gets an empty response.
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Add")
                {

                    // Each text field is read with ToString, so a missing field throws
                    // NullReferenceException. A missing date gives DateTime.MinValue through
                    // Convert.ToDateTime.
                    Auto_Company_HR model = new Auto_Company_HR();
                    model.Hr_Name = context.Request["Hr_Name"].ToString();

                    model.Begin_Time = Convert.ToDateTime(context.Request["Begin_Time"]);
                    model.Create_Time = DateTime.Now.ToLocalTime();
                    model.End_Time = Convert.ToDateTime(context.Request["End_Time"]);
                    model.Hr_Branch = context.Request["Hr_Branch"].ToString();

                    model.Hr_Diploma = context.Request["Hr_Diploma"].ToString();
                    model.Hr_No = context.Request["Hr_No"].ToString();
                    model.Hr_Work = context.Request["Hr_Work"].ToString();
                    // The owner comes from the session, not the form; with no session value,
                    // Convert.ToInt32(null) yields 0.
                    model.User_ID = Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
                    model.Hr_Year = context.Request["Hr_Year"].ToString();

                    // Add_Active_Value(user, 1) runs only after a successful insert, so a failed
                    // insert leaves it uncalled.
                    if (theRepository.Add(model))
                    {
                        _inews.Add_Active_Value(model.User_ID, 1);
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }

                }
                else if (context.Request["type"].ToString() == "Sele_First")
                {
                    // A missing pageindex converts to 0.
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int user_id = Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
                    context.Response.Write(theRepository.Sele_Admin(pageindex, user_id));

                }
                else if (context.Request["type"].ToString() == "Sele_First_All")
                {
                    // This gate checks the "User_ID" session key, not "d_User_ID"; when it is null
                    // the response stays empty.
                    if (context.Session["User_ID"] == null)
                    {
                        return;
                    }

                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int user_id = 0;
                    context.Response.Write(theRepository.Sele_Admin_All(pageindex, user_id));

                }
                else if (context.Request["type"].ToString() == "Edit")
                {
                    Auto_Company_HR model = new Auto_Company_HR();
                    model.Hr_Name = context.Request["Hr_Name"].ToString();
                    model.Hr_ID = Convert.ToInt32(context.Request["Hr_ID"]);
                    model.Begin_Time = Convert.ToDateTime(context.Request["Begin_Time"]);
                    model.Create_Time = DateTime.Now.ToLocalTime();
                    model.End_Time = Convert.ToDateTime(context.Request["End_Time"]);
                    model.Hr_Branch = context.Request["Hr_Branch"].ToString();

                    model.Hr_Diploma = context.Request["Hr_Diploma"].ToString();
                    model.Hr_No = context.Request["Hr_No"].ToString();
                    model.Hr_Work = context.Request["Hr_Work"].ToString();
                    model.User_ID = Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
                    model.Hr_Year = context.Request["Hr_Year"].ToString();

                    // The && short-circuits, so Update runs only when the stored record's User_ID
                    // equals the session user.
                    if (theRepository.Get_By_ID(model.Hr_ID).User_ID == model.User_ID && theRepository.Update(model))
                    {

                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }

                }

                else if (context.Request["type"].ToString() == "Dele")
                {
                    // A missing str_ID converts to 0.
                    int str_ID = Convert.ToInt32(context.Request["str_ID"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);

                    // Ownership is checked, then the record is deleted, then Dele_Active_NO(user,
                    // 1) runs. If either of the first two steps fails, nothing is written.
                    if (theRepository.Get_By_ID(str_ID).User_ID == Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]) && theRepository.Dele(str_ID))
                    {
                        //修改企业活动通知状态
                        _inews.Dele_Active_NO(Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]), 1);
                        context.Response.Write(theRepository.Sele_Admin(pageindex, Convert.ToInt32(HttpContext.Current.Session["d_User_ID"])));
                    }
                }
                else if (context.Request["type"].ToString() == "Dele_All")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // Str_ID is comma-separated; for example "3,7," splits into "3", "7" and "",
                    // and the empty entry is skipped.
                    string[] Str_IDs = context.Request["Str_ID"].ToString().Split(',');

                    for (int i = 0; i < Str_IDs.Length; i++)
                    {
                        // Ids owned by another user are skipped silently; the loop carries on with
                        // the rest.
                        if (Str_IDs[i].ToString() != "" && theRepository.Get_By_ID(Convert.ToInt32(Str_IDs[i])).User_ID == Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]))
                        {
                            int str_ID = Convert.ToInt32(Str_IDs[i].ToString());
                            //修改企业活动通知状态
                            _inews.Dele_Active_NO(Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]), 1);
                            theRepository.Dele(str_ID);
                        }
                    }
                    // The refreshed page is written after the loop even if some or all deletions
                    // failed.
                    context.Response.Write(theRepository.Sele_Admin(pageindex, Convert.ToInt32(HttpContext.Current.Session["d_User_ID"])));
                }
                else if (context.Request["type"].ToString() == "Update")
                {
                    // FindAll keeps ids that are non-empty, are not "on", and belong to the
                    // session user. For example, "on,5,9" with only record 5 owned becomes ["5"].
                    string[] Str_IDs = Array.FindAll(context.Request["str_ID"].ToString().Split(','), id => id != "" && id != "on" && theRepository.Get_By_ID(Convert.ToInt32(id)).User_ID == Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]));
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);


                    // The page is written only if Update_All succeeds; otherwise the response is
                    // empty.
                    if (theRepository.Update_All(Str_IDs))
                    {
                        context.Response.Write(theRepository.Sele_Admin(pageindex, Convert.ToInt32(HttpContext.Current.Session["d_User_ID"])));
                    }
                }


                else if (context.Request["type"].ToString() == "ALL_Dele")
                {
                    if (context.Session["User_ID"] == null)
                    {
                        return;
                    }
                    int str_ID = Convert.ToInt32(context.Request["str_ID"]);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // Passing 0 as user_id matches the other "All" branches.
                    int user_id = 0;
                    // No ownership comparison is made here; only the session gate above applies.
                    if (theRepository.Dele(str_ID))
                    {

                        context.Response.Write(theRepository.Sele_Admin_All(pageindex, user_id));
                    }
                }
                else if (context.Request["type"].ToString() == "ALL_Dele_All")
                {
                    if (context.Session["User_ID"] == null)
                    {
                        return;
                    }
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string[] Str_IDs = context.Request["Str_ID"].ToString().Split(',');

                    // Empty entries are skipped as in Dele_All, and no per-id owner check is made.
                    for (int i = 0; i < Str_IDs.Length; i++)
                    {
                        if (Str_IDs[i].ToString() != "")
                        {
                            int str_ID = Convert.ToInt32(Str_IDs[i].ToString());

                            theRepository.Dele(str_ID);
                        }
                    }
                    int user_id = 0;
                    // The list is rewritten after the loop whatever each Dele returned.
                    context.Response.Write(theRepository.Sele_Admin_All(pageindex, user_id));
                }
                else if (context.Request["type"].ToString() == "Contect_Edit")
                {
                    // Only the three contact fields and the session user id are set before
                    // Update_Hr runs.
                    Auto_Company_Info model = new Auto_Company_Info();

                    model.Hr_Email = context.Request["Hr_Email"].ToString();

                    model.Hr_Person = context.Request["Hr_Person"].ToString();

                    model.Hr_Tel = context.Request["Hr_Tel"].ToString();

                    model.User_ID = Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
                    if (theRepository.Update_Hr(model))
                    {

                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }

                }
            }
        }
    }
}
