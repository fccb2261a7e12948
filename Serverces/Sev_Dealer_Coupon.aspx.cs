/*
 * Handles admin actions on dealer coupons: add, list, publish, unpublish and delete, chosen by the
 * type field. The coupon repository is resolved from a Unity container created for each request.
 * Every listing call passes page and state plus a flag that is true only when state is 3. Each
 * write action reads the listing again with those same values after success, so the client
 * receives the updated page. On failure nothing is written, except for Add, which replies with a
 * JSON info/status pair.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using DoMain.IRepository;
using Unity;
using DoMain.Repository;
using DoMain.Models;


namespace Serverces
{
    public class Sev_Dealer_Coupon : IHttpHandler, IRequiresSessionState
    {

        #region IHttpHandler 成员

        public bool IsReusable
        {
            get { return true; }
        }

        //处理
        public void ProcessRequest(HttpContext context)
        {
            //创建实例化容器
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Coupon, IRep_Auto_Coupon>();

            IRep_Auto_Coupon db = container.Resolve<Rep_Auto_Coupon>();
            //判断数据类型
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Add")
                {
                    Auto_Coupon _Model = new Auto_Coupon();
                    // Begin_Time and End_Time are parsed by Convert.ToDateTime using the server
                    // culture; a missing field yields DateTime.MinValue.
                    _Model.Begin_Time = Convert.ToDateTime(context.Request["Begin_Time"]);
                    _Model.End_Time = Convert.ToDateTime(context.Request["End_Time"]);
                    // The company ID is taken from the User_ID field and kept as a string, and new
                    // coupons start with Count 0.
                    _Model.Compay_ID = context.Request["User_ID"].ToString();
                    _Model.Count = 0;
                    _Model.Coupon_Money = context.Request["Coupon_Money"].ToString();
                    _Model.Coupon_Name = context.Request["Coupon_Name"].ToString();
                    _Model.Create_Time = DateTime.Now.ToLocalTime();
                    // If_Good is false only for exactly "0"; any other value, such as "1" or
                    // "yes", sets it true.
                    if (context.Request["If_Good"].ToString() == "0")
                    {
                        _Model.If_Good = false;
                    }
                    else
                    {
                        _Model.If_Good = true;
                    }
                    //判断是否添加成功
                    if (db.Add(_Model))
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
                    int state = Convert.ToInt32(context.Request["state"]);
                    // State 3 selects true as the third argument, so state=3 calls
                    // Sele_Admin(pageindex, 3, true) and state=1 calls Sele_Admin(pageindex, 1,
                    // false). The write actions below repeat the same choice.
                    if (state == 3)
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, state, true));
                    }
                    else
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, state, false));
                    }

                }
                else if (context.Request["type"].ToString() == "Post")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int state = Convert.ToInt32(context.Request["state"]);
                    string[] id = context.Request["Str_ID"].ToString().Split(',');
                    // Post_All takes the split Str_ID list with true to publish, and Cancel_Post
                    // below passes false.
                    if (db.Post_All(id, true))
                    {
                        if (state == 3)
                        {
                            context.Response.Write(db.Sele_Admin(pageindex, state, true));
                        }
                        else
                        {
                            context.Response.Write(db.Sele_Admin(pageindex, state, false));
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "Cancel_Post")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int state = Convert.ToInt32(context.Request["state"]);
                    string[] id = context.Request["Str_ID"].ToString().Split(',');
                    if (db.Post_All(id, false))
                    {
                        if (state == 3)
                        {
                            context.Response.Write(db.Sele_Admin(pageindex, state, true));
                        }
                        else
                        {
                            context.Response.Write(db.Sele_Admin(pageindex, state, false));
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "Dele")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    int state = Convert.ToInt32(context.Request["state"]);
                    // Delete takes one ID, so Str_ID here must be a single number, unlike the
                    // comma list used by Post.
                    int id = Convert.ToInt32(context.Request["Str_ID"]);
                    if (db.Dele(id))
                    {
                        if (state == 3)
                        {
                            context.Response.Write(db.Sele_Admin(pageindex, state, true));
                        }
                        else
                        {
                            context.Response.Write(db.Sele_Admin(pageindex, state, false));
                        }
                    }
                }
            }
        }

        #endregion
    }
}
