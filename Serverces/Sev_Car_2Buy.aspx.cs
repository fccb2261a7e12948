/*
 * Serves admin actions on car purchase requests: adding, editing, listing, deleting, and turning
 * publication on or off. A Unity container made for each request supplies the single
 * purchase-request repository. Add and Edit build an Auto_2car_Buy from form fields and reply with
 * a JSON info/status pair. The list-changing actions take comma-separated Buy_ID values and, on
 * success, write the listing for the caller's page and state so the grid can be redrawn in one
 * round trip.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DoMain.IRepository;
using Unity;
using DoMain.Repository;
using System.Web.SessionState;
using DoMain.Models;

namespace Serverces
{
    public class Sev_Car_2Buy : IHttpHandler, IRequiresSessionState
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
            container.RegisterType<IRep_Auto_2car_Buy, Rep_Auto_2car_Buy>();
            IRep_Auto_2car_Buy db = container.Resolve<Rep_Auto_2car_Buy>();

            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Add")
                {
                    Auto_2car_Buy model = new Auto_2car_Buy();
                    model.Area_ID = context.Request["Area_ID"].ToString();
                    model.Brand_ID = Convert.ToInt32(context.Request["brand"]);
                    model.Create_Time = DateTime.Now.ToLocalTime();
                    // End_Time carries a day count, not a date. With End_Time=30 the expiry
                    // becomes now plus 30 days and Days stores 30; a missing field gives 0, so
                    // End_Time equals the current time.
                    int days = Convert.ToInt32(context.Request["End_Time"]);
                    model.Days = days;
                    model.End_Time = DateTime.Now.AddDays(days);
                    // New requests start with zero views, user 1 as owner, and the published flag
                    // set.
                    model.Views = 0;
                    model.User_ID = 1;
                    model.Title = context.Request["Title"].ToString();
                    model.Tel = context.Request["Tel"].ToString();
                    model.Price = context.Request["Price"].ToString();
                    model.Person_Name = context.Request["Person_Name"].ToString();
                    model.Memo = context.Request["Memo"].ToString();
                    model.If_Post = true;
                    if (db.Add(model))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "Sele_First")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // state is passed to Sele_Admin as the listing filter. Every write action
                    // below sends page and state again so the refreshed list matches the one on
                    // screen.
                    int state = Convert.ToInt32(context.Request["state"].ToString());
                    context.Response.Write(db.Sele_Admin(pageindex, state));
                }
                else if (context.Request["type"].ToString() == "Dele")
                {
                    string[] id = context.Request["Buy_ID"].ToString().Split(',');
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int state = Convert.ToInt32(context.Request["state"]);
                    if (db.Dele_All(id))
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, state));
                    }
                }
                else if (context.Request["type"].ToString() == "Post")
                {
                    string[] id = context.Request["Buy_ID"].ToString().Split(',');
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int state = Convert.ToInt32(context.Request["state"]);
                    // Post with true publishes the listed IDs, and Cancel_Post below calls the
                    // same method with false.
                    if (db.Post(id, true))
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, state));
                    }
                }
                else if (context.Request["type"].ToString() == "Cancel_Post")
                {
                    string[] id = context.Request["Buy_ID"].ToString().Split(',');
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int state = Convert.ToInt32(context.Request["state"]);
                    if (db.Post(id, false))
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, state));
                    }
                }
                else if (context.Request["type"].ToString() == "Edit")
                {
                    Auto_2car_Buy model = new Auto_2car_Buy();
                    // Edit rebuilds the whole record from the form instead of loading it. As a
                    // result Views is set to 0, User_ID to 1 and If_Post to true, and Create_Time
                    // and End_Time are recomputed from now.
                    model.Buy_ID = Convert.ToInt32(context.Request["Buy_ID"]);
                    model.Area_ID = context.Request["Area_ID"].ToString();
                    model.Brand_ID = Convert.ToInt32(context.Request["brand"]);
                    model.Create_Time = DateTime.Now.ToLocalTime();
                    int days = Convert.ToInt32(context.Request["End_Time"]);
                    model.Days = days;
                    model.End_Time = DateTime.Now.AddDays(days);
                    model.Views = 0;
                    model.User_ID = 1;
                    model.Title = context.Request["Title"].ToString();
                    model.Tel = context.Request["Tel"].ToString();
                    model.Price = context.Request["Price"].ToString();
                    model.Person_Name = context.Request["Person_Name"].ToString();
                    model.Memo = context.Request["Memo"].ToString();
                    model.If_Post = true;
                    if (db.Update(model))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
            }
        }

        #endregion
    }
}
