/*
 * Handles admin actions on valuers and on the valuation state of listed cars, choosing the action
 * from the type field. A Unity container built for each request supplies two repositories: one for
 * valuer records and one for car records with their valuation price and state. Valuer add and edit
 * fill an Auto_Valuer from form fields and answer with a JSON info/status pair. Deletes answer
 * with a refreshed listing, and the car-side actions filter that listing by page, valuer and
 * state.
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
    public class Sev_Auto_Valuer : IHttpHandler, IRequiresSessionState
    {

        #region IHttpHandler 成员

        /// <summary>
        /// No instance state is kept, so one instance can serve many requests.
        /// </summary>
        public bool IsReusable
        {
            get { return true; }
        }

        //处理
        public void ProcessRequest(HttpContext context)
        {
            //创建实例化容器
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            container.RegisterType<IRep_Auto_Valuer, Rep_Auto_Valuer>();
            IRep_Auto_2car db1 = container.Resolve<Rep_Auto_2car>();
            IRep_Auto_Valuer db = container.Resolve<Rep_Auto_Valuer>();
            //判断数据类型
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Car_PinGu_Add")
                {
                    Auto_Valuer Model = new Auto_Valuer();
                    // Create_Time is stamped with the server clock. Company_ID and Rank become 0
                    // if their fields are missing, because Convert.ToInt32 of a null string gives
                    // 0. Name and Tel must be present, since ToString is called on them.
                    Model.Create_Time = DateTime.Now.ToLocalTime();
                    Model.Company_ID = Convert.ToInt32(context.Request["Company"]);
                    Model.Name = context.Request["Name"].ToString();
                    Model.Rank = Convert.ToInt32(context.Request["Rank"]);
                    Model.Tel = context.Request["Tel"].ToString();
                    //判断是否添加成功
                    if (db.Add(Model))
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
                    // The valuer listing is always returned from page 1 here, whatever page the
                    // client shows.
                    context.Response.Write(db.Sele_Admin(1));
                }
                else if (context.Request["type"].ToString() == "Sele_Ping_Gu_First")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int state = Convert.ToInt32(context.Request["state"]);
                    string valuer = context.Request["valuer"].ToString();
                    // The car listing is filtered by page, valuer name and state, passed in that
                    // order.
                    context.Response.Write(db1.Sele_PingGu_Admin(pageindex, valuer, state));
                }
                else if (context.Request["type"].ToString() == "Car_PinGu_Edit")
                {
                    Auto_Valuer Model = new Auto_Valuer();
                    // The record to update is picked by Auto_Valer_ID. Create_Time is set to now
                    // here too, so the model sent to Update carries the edit time.
                    Model.Auto_Valer_ID = Convert.ToInt32(context.Request["Auto_Valer_ID"]);
                    Model.Create_Time = DateTime.Now.ToLocalTime();
                    Model.Company_ID = Convert.ToInt32(context.Request["Company"]);
                    Model.Name = context.Request["Name"].ToString();
                    Model.Rank = Convert.ToInt32(context.Request["Rank"]);
                    Model.Tel = context.Request["Tel"].ToString();

                    //判断是否添加成功
                    if (db.Update(Model))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                //判断删除
                else if (context.Request["type"].ToString() == "Dele")
                {
                    Auto_Valuer Model = new Auto_Valuer();
                    // This delete takes a single ID from str_ID, not a list, and on success
                    // redraws page 1 of the valuer listing.
                    Model.Auto_Valer_ID = Convert.ToInt32(context.Request["str_ID"]);
                    if (db.Dele(Model.Auto_Valer_ID))
                    {
                        context.Response.Write(db.Sele_Admin(1));
                    }
                }
                //批量删除
                else if (context.Request["type"].ToString() == "Dele_All")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // This batch delete acts on the car repository, not the valuer one. It then
                    // reads the car listing again with the caller's page, valuer and state, so the
                    // filtered view stays in place.
                    string[] str = context.Request["ID"].ToString().Split(',');
                    int state = Convert.ToInt32(context.Request["state"]);
                    string valuer = context.Request["valuer"].ToString();
                    if (db1.Dele(str))
                    {
                        context.Response.Write(db1.Sele_PingGu_Admin(pageindex, valuer, state));
                    }
                }
                //评估员编辑
                else if (context.Request["type"].ToString() == "Update_Rank")
                {
                    // Update_Rank receives only the split IDs, so "2,5" gives {"2","5"}. No rank
                    // value is passed from the request.
                    string[] id = context.Request["str_ID"].ToString().Split(',');
                    if (db.Update_Rank(id))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "PingguEdit")
                {
                    Auto_2car Model = new Auto_2car();
                    Model.ID = Convert.ToInt32(context.Request["ID"]);
                    // The flag is inverted relative to the field: pinggu "0" sets Pin_Gu_State
                    // true, and any other value, including "1", sets it false.
                    if (context.Request["pinggu"].ToString() == "0")
                    {
                        Model.Pin_Gu_State = true;
                    }
                    else
                    {
                        Model.Pin_Gu_State = false;
                    }
                    // A missing price converts to 0.0.
                    Model.Pin_Gu_Price = Convert.ToDouble(context.Request["Pin_Gu_Price"]);
                    if (db1.Pinggu(Model))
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

        #endregion
    }
}
