/*
 * Serves AJAX requests for the logged-in user's Auto_Car_Tg_BM records, reading that user's ID
 * from the session key "d_User_ID". Each request builds its own Unity container and resolves the
 * repository, then branches on the "type" field. "Sele_First" turns the form fields into filter
 * values and writes out the repository's listing result as it stands. "Edit" first checks that the
 * record's parent Auto_Car_Tg belongs to the session user, then saves the new state, work and
 * remark through Dealer_Cao_Zuo and writes a JSON status.
 */
using System;
using System.Web;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
namespace UserServerce
{
    /// <summary>
    /// IRequiresSessionState makes ASP.NET load session state, which ProcessRequest needs to read
    /// the user ID.
    /// </summary>
    public class Sev_Auto_Car_Tg_BM : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Returning true lets ASP.NET reuse one instance, and ProcessRequest keeps everything in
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
            // Convert.ToInt32 turns a missing session value into 0, so a visitor who is not logged
            // in gets User_ID 0.
            int User_ID = Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Car_Tg_BM, Rep_Auto_Car_Tg_BM>();
            IRep_Auto_Car_Tg_BM Rep_Tg = container.Resolve<Rep_Auto_Car_Tg_BM>();
            // If there is no "type" field, nothing is written and the response is empty.
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int State = Convert.ToInt32(context.Request["State"]);
                    // int.MinValue is used when Order_ID is blank; the field must still be sent,
                    // because only an empty string selects this default.
                    int Order_ID = int.MinValue;
                    if (context.Request["Order_ID"].ToString() != "")
                    {
                        Order_ID = Convert.ToInt32(context.Request["Order_ID"]);
                    }
                    // Blank dates stay at DateTime.MinValue and go to the repository that way.
                    DateTime BeginTime = DateTime.MinValue;
                    DateTime EndTime = DateTime.MinValue;
                    if (context.Request["BeginTime"].ToString() != "")
                    {
                        BeginTime = Convert.ToDateTime(context.Request["BeginTime"]);
                    }
                    if (context.Request["EndTime"].ToString() != "")
                    {
                        EndTime = Convert.ToDateTime(context.Request["EndTime"]);
                    }
                    // Person_ID has no blank-field default: an absent field gives 0, but an empty
                    // string makes Convert.ToInt32 throw a FormatException.
                    int Person_ID = Convert.ToInt32(context.Request["Person_ID"]);
                    int Work_ID = Convert.ToInt32(context.Request["Person_ID"]);
                    int Car_ID = int.MinValue;
                    if (context.Request["Car_ID"].ToString() != "")
                    {
                        Car_ID = Convert.ToInt32(context.Request["Car_ID"]);
                    }
                    int Brand_ID = int.MinValue;
                    if (context.Request["Brand_ID"].ToString() != "")
                    {
                        Brand_ID = Convert.ToInt32(context.Request["Brand_ID"]);
                    }
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // The page index goes first, and User_ID comes from the session, not the
                    // request.
                    context.Response.Write(Rep_Tg.Sele_Admin_Dealer(pageindex, Order_ID,User_ID, State, BeginTime, EndTime, Car_ID, Person_ID, Brand_ID));

                }
                else if (context.Request["type"].ToString() == "Edit")
                {
                    // The short-circuit means Get_Entity is never called when User_ID is 0 or
                    // less; for example, with session user 12 and a record owned by 15, the edit
                    // is refused.
                    if (User_ID <= 0 || Rep_Tg.Get_Entity(Convert.ToInt32(context.Request["Bao_Min_ID"])).Auto_Car_Tg.User_ID != User_ID)
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                        return;
                    }
                    // Only these four fields are set on a new entity, and that entity is what
                    // Dealer_Cao_Zuo receives.
                    Auto_Car_Tg_BM entity = new Auto_Car_Tg_BM();
                    entity.State = Convert.ToInt32(context.Request["State"]);
                    // The work value is read from the "Work" field.
                    entity.Work_ID = Convert.ToInt32(context.Request["Work"]);
                    entity.Bao_Min_ID = Convert.ToInt32(context.Request["Bao_Min_ID"]);
                    entity.Remark = context.Request["Remark"].ToString();

                    if (Rep_Tg.Dealer_Cao_Zuo(entity))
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
