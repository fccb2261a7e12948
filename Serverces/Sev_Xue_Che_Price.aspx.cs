/*
 * Handles admin actions on price entries: filtered listing, publish and unpublish, recommend and
 * unrecommend, top placement, deletion and search. The price repository comes from a Unity
 * container created for each request. Most actions read the same five listing inputs (page, stype,
 * state, area_ID, rank) and apply a change to a comma-separated str_ID list. On success they write
 * Sele_Admin with those inputs, so the client keeps its current filtered page. Set_Top instead
 * edits one loaded entry and replies with a JSON info/status pair.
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
    public class Sev_Xue_Che_Price : IHttpHandler, IRequiresSessionState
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
            container.RegisterType<IRep_Auto_Xue_Che_Price, Rep_Auto_Xue_Che_Price>();

            IRep_Auto_Xue_Che_Price db = container.Resolve<Rep_Auto_Xue_Che_Price>();

            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string stype = context.Request["stype"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    string area_ID = context.Request["area_ID"].ToString();
                    int rank = Convert.ToInt32(context.Request["rank"]);
                    // The arguments are passed in a different order from the one the fields are
                    // read in: page, stype, area_ID, state, rank.
                    context.Response.Write(db.Sele_Admin(pageindex, stype, area_ID, state, rank));
                }
                //判断发布
                else if (context.Request["type"].ToString() == "Post")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string stype = context.Request["stype"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    string[] strid = context.Request["str_ID"].ToString().Split(',');
                    string area_ID = context.Request["area_ID"].ToString();
                    int rank = Convert.ToInt32(context.Request["rank"]);
                    // Post and Cancel_Post share one repository call that takes the flag first and
                    // the ID array second; true publishes and false unpublishes.
                    if (db.Post(true, strid))
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, stype, area_ID, state, rank));
                    }
                }
                //取消发布
                else if (context.Request["type"].ToString() == "Cancel_Post")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string stype = context.Request["stype"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    string[] strid = context.Request["str_ID"].ToString().Split(',');
                    string area_ID = context.Request["area_ID"].ToString();
                    int rank = Convert.ToInt32(context.Request["rank"]);
                    if (db.Post(false, strid))
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, stype, area_ID, state, rank));
                    }
                }
                //判断推荐
                else if (context.Request["type"].ToString() == "Good")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string stype = context.Request["stype"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    string[] strid = context.Request["str_ID"].ToString().Split(',');
                    string area_ID = context.Request["area_ID"].ToString();
                    // The Good call sits on the same line as the rank read. Good(true, ...)
                    // recommends, and Cancel_Good below passes false.
                    int rank = Convert.ToInt32(context.Request["rank"]); if (db.Good(true, strid))
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, stype, area_ID, state, rank));
                    }
                }
                //取消推荐
                else if (context.Request["type"].ToString() == "Cancel_Good")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string stype = context.Request["stype"].ToString();
                    string[] strid = context.Request["str_ID"].ToString().Split(',');
                    int state = Convert.ToInt32(context.Request["state"]);
                    string area_ID = context.Request["area_ID"].ToString();
                    int rank = Convert.ToInt32(context.Request["rank"]);
                    if (db.Good(false, strid))
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, stype, area_ID, state, rank));
                    }
                }
                //设置外显
                else if (context.Request["type"].ToString() == "Set_Top")
                {
                    // The entry is loaded first, so only If_Top and Vip_End_Time are changed
                    // before Set_Top_State saves it.
                    Auto_Xue_Che_Price Model = db.Get_Entity(Convert.ToInt32(context.Request["Price_ID"]));
                    // top "0" clears the flag, and any other value sets it.
                    if (context.Request["top"].ToString() == "0")
                    {
                        Model.If_Top = false;
                    }
                    else
                    {
                        Model.If_Top = true;
                    }
                    // Vip_End_Time is parsed with Convert.ToDateTime, and a missing field gives
                    // DateTime.MinValue.
                    Model.Vip_End_Time = Convert.ToDateTime(context.Request["Vip_End_Time"]);
                    if (db.Set_Top_State(Model))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                //删除
                else if (context.Request["type"].ToString() == "Dele")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string stype = context.Request["stype"].ToString();
                    string[] strid = context.Request["str_ID"].ToString().Split(',');
                    int state = Convert.ToInt32(context.Request["state"]);
                    string area_ID = context.Request["area_ID"].ToString();
                    int rank = Convert.ToInt32(context.Request["rank"]);
                    // Deletion passes the whole split list, so "3,8" gives {"3","8"}, then redraws
                    // the filtered page on success.
                    if (db.Dele(strid))
                    {
                        context.Response.Write(db.Sele_Admin(pageindex, stype, area_ID, state, rank));
                    }
                }
                //获取搜寻
                else if (context.Request["type"].ToString() == "search")
                {

                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string type = context.Request["search"].ToString();
                    // Search uses only pageindex and the search text; it does not apply the state,
                    // area or rank filters.
                    context.Response.Write(db.Sele_Search(pageindex, type));
                }
            }
        }

        #endregion
    }
}
