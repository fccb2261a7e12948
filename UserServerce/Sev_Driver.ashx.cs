/*
 * Serves the dealer side's driver requests, a filtered listing and an edit, chosen by the "type"
 * parameter. It takes the dealer from the "d_User_ID" session value and resolves a driver
 * repository from a Unity container built for each request. Listing filters are parsed like the
 * order handler's, with int.MinValue and DateTime.MinValue for blanks. An edit is allowed only
 * when the driver's Company_ID matches the session user.
 */
using System;
using System.Web;
using DoMain.IRepository;
using Model = DoMain.Models;
using Unity;
using System.Web.SessionState;

namespace UserServerce
{
    /// <summary>
    /// Sev_Driver 的摘要说明
    /// </summary>
    public class Sev_Dealer_Driver : IHttpHandler, IReadOnlySessionState, IRequiresSessionState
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

            // An absent session value converts to 0, which Edit rejects; implementing
            // IReadOnlySessionState gives this handler read-only session access.
            int user_ID = Convert.ToInt32(System.Web.HttpContext.Current.Session["d_User_ID"]); ;
            IUnityContainer Container;
            Container = new UnityContainer();
            Container.RegisterType<IRep_Auto_Driver, DoMain.Repository.Rep_Auto_Driver>();
            IRep_Auto_Driver Rep_Auto_Driver = Container.Resolve<DoMain.Repository.Rep_Auto_Driver>();
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {

                    int State = Convert.ToInt32(context.Request["State"]);
                    // Order_ID, Car_ID and Brand_ID stay int.MinValue when sent blank, but each
                    // must still be present since ToString is called on it.
                    int Order_ID = int.MinValue;
                    if (context.Request["Order_ID"].ToString() != "")
                    {
                        Order_ID = Convert.ToInt32(context.Request["Order_ID"]);
                    }
                    DateTime BeginTime = System.DateTime.MinValue;
                    DateTime EndTime = System.DateTime.MinValue;
                    if (context.Request["BeginTime"].ToString() != "")
                    {
                        BeginTime = Convert.ToDateTime(context.Request["BeginTime"]);

                    }

                    if (context.Request["EndTime"].ToString() != "")
                    {
                        EndTime = Convert.ToDateTime(context.Request["EndTime"]);
                    }
                    int Person_ID = Convert.ToInt32(context.Request["Person_ID"]);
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
                    // The repository result is written as returned, without stripping line breaks.
                    context.Response.Write(Rep_Auto_Driver.Sele_Admin_Dealer(State, pageindex, BeginTime, EndTime, Car_ID, Order_ID, Person_ID, user_ID, Brand_ID));

                }

                if (context.Request["type"].ToString() == "Edit")
                {
                    // The check short-circuits on user_ID <= 0; otherwise the record found for
                    // "Driver_ID" must belong to the session user's company.
                    if (user_ID <= 0 || Rep_Auto_Driver.Get_Entity_user_ID(Convert.ToInt32(context.Request["Driver_ID"])).Company_ID != user_ID)
                    {
                        context.Response.Write("{\"info\":" + "\"" + "修改失败" + "\",\"status\":\"n\"}");
                        return;
                    }
                    // Only State, Worker_ID from "Work", Driver_ID and Remake are set, and the
                    // "Remake" parameter must be present.
                    Model.Auto_Driver Order = new Model.Auto_Driver();
                    Order.State = Convert.ToInt32(context.Request["state"]);
                    Order.Worker_ID = Convert.ToInt32(context.Request["Work"]);
                    Order.Driver_ID = Convert.ToInt32(context.Request["Driver_ID"]);
                    Order.Remake = context.Request["Remake"].ToString();

                    if (Rep_Auto_Driver.Dealer_Cao_Zuo(Order))
                    {
                        context.Response.Write("{\"info\":" + "\"" + "修改成功" + "\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":" + "\"" + "修改失败" + "\",\"status\":\"n\"}");
                    }

                }

            }
        }
    }
}
