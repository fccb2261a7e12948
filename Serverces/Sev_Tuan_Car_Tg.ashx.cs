/*
 * Handles group-promotion administration requests picked by the "type" parameter: brand and
 * company lookups, paged listings, adding and editing a promotion from posted fields, and single
 * or bulk deletion. Repositories are resolved from a per-request Unity container. List operations
 * write the repository's output directly, while add and edit write a JSON object whose status is
 * "y" or "n". Each branch is a separate if, but since type holds one value, at most one branch
 * runs. Required parameters are read with ToString and Convert, so a missing one throws
 * NullReferenceException and a non-numeric one throws FormatException.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Unity;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
namespace Serverces
{
    /// <summary>
    /// Sev_Tuan_Car_Tg 的摘要说明
    /// </summary>
    public class Sev_Tuan_Car_Tg : IHttpHandler, IRequiresSessionState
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
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Car_Tg, Rep_Auto_Car_Tg>();
            container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            // The concrete repository classes are resolved, which Unity builds directly without
            // using the interface mappings registered above.
            var rep = container.Resolve<Rep_Auto_Car_Tg>();
            var repc = container.Resolve<Rep_Auto_Company_Info>();
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_brand")
                {
                    // brand_ID is parsed as an integer here but stored as a string in Add and
                    // Edit.
                    int Tg_ID = Convert.ToInt32(context.Request["brand_ID"].ToString());
                    context.Response.Write(rep.Sele_Brand(Tg_ID));
                }
                if (context.Request["type"].ToString() == "Sele_Company")
                {
                    int Company_type = Convert.ToInt32(context.Request["Company_type"].ToString());
                    // The company listing is paged by pageindex and filtered by Company_type.
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    context.Response.Write(repc.Sele_Company(PageIndex, Company_type));

                }
                if (context.Request["type"].ToString() == "Add")
                {
                    Auto_Car_Tg iact = new Auto_Car_Tg();
                    iact.Begin_Time = Convert.ToDateTime(context.Request["Begin_Time"].ToString());
                    // End_Time is moved to the last second of the chosen day. A posted day read as
                    // midnight becomes 23:59:59 of that day, so the promotion covers the whole end
                    // date.
                    iact.End_Time = Convert.ToDateTime(context.Request["End_Time"].ToString()).AddDays(1).AddSeconds(-1);
                    iact.Count = 0;
                    // If_Post is true only for the value "1".
                    if (context.Request["If_Post"].ToString() == "1")
                    {
                        iact.If_Post = true;
                    }
                    else { iact.If_Post = false; }
                    iact.Last_Count = 0;
                    iact.Pic_Path = context.Request["Pic_Path"].ToString();
                    iact.Pic_Path2 = context.Request["Pic_Path2"].ToString();
                    iact.Short_Name = context.Request["Short_Name"].ToString();
                    // editorValue is the only optional field; when it is absent, the body is
                    // stored as an empty string.
                    if (context.Request["editorValue"] != null)
                    {
                        iact.Tg_Main = context.Request["editorValue"].ToString();
                    }
                    else { iact.Tg_Main = ""; }
                    iact.Tg_Name = context.Request["Tg_Name"].ToString();
                    iact.User_ID = Convert.ToInt32(context.Request["User_ID"].ToString());
                    iact.Brand_ID = context.Request["brand_ID"].ToString(); ;
                    iact.Tg_Create_Time = DateTime.Now.ToLocalTime();
                    iact.css = context.Request["css"].ToString();
                    iact.Link_Url = context.Request["Link_Url"].ToString();
                    // Add reports success as a bool, unlike the row count used by the area
                    // handler.
                    if (rep.Add(iact))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else { context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}"); }
                }
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"].ToString());
                    context.Response.Write(rep.Sele_Admin(state, PageIndex));

                }
                if (context.Request["type"].ToString() == "Dele")
                {
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"].ToString());
                    int Tg_ID = Convert.ToInt32(context.Request["Tg_ID"].ToString());
                    // The refreshed page is written only when the deletion succeeds; a failed
                    // delete leaves the response empty.
                    if (rep.Dele(Tg_ID))
                    {
                        context.Response.Write(rep.Sele_Admin(state, PageIndex));
                    }
                }
                // This makes the same call as Sele_First; both return the state-filtered page.
                if (context.Request["type"].ToString() == "Sele_First_type")
                {
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"].ToString());
                    context.Response.Write(rep.Sele_Admin(state, PageIndex));
                }
                if (context.Request["type"].ToString() == "Dele_All")
                {
                    int PageIndex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"].ToString());
                    // IDs arrive as a comma list that may hold the select-all checkbox value "on"
                    // and empty entries. Both are skipped, so "on,3,,7" deletes 3 and 7.
                    string[] ids = context.Request["Tg_ID"].ToString().Split(',');
                    for (int i = 0; i < ids.Length; i++)
                    {
                        if (ids[i].ToString() != "on" && ids[i].ToString() != "")
                        {
                            // Results from Dele are ignored. A non-numeric entry throws partway
                            // through the loop, and the deletions already made stay done.
                            rep.Dele(Convert.ToInt32(ids[i]));
                        }
                    }
                    // The page is rewritten after the loop whatever each deletion returned.
                    context.Response.Write(rep.Sele_Admin(state, PageIndex));
                }
                if (context.Request["type"].ToString() == "Edit")
                {
                    // Edit builds a new entity rather than loading the stored one. Count and
                    // Last_Count are therefore reset to 0 and the creation time is set to now,
                    // just as in Add, while Tg_ID picks the row to update.
                    Auto_Car_Tg iact = new Auto_Car_Tg();
                    iact.Begin_Time = Convert.ToDateTime(context.Request["Begin_Time"].ToString());
                    iact.End_Time = Convert.ToDateTime(context.Request["End_Time"].ToString()).AddDays(1).AddSeconds(-1);
                    iact.Count = 0;
                    if (context.Request["If_Post"].ToString() == "1")
                    {
                        iact.If_Post = true;
                    }
                    else { iact.If_Post = false; }
                    iact.Last_Count = 0;
                    iact.Pic_Path = context.Request["Pic_Path"].ToString();
                    iact.Pic_Path2 = context.Request["Pic_Path2"].ToString();
                    iact.Short_Name = context.Request["Short_Name"].ToString();
                    if (context.Request["editorValue"] != null)
                    {
                        iact.Tg_Main = context.Request["editorValue"].ToString();
                    }
                    else { iact.Tg_Main = ""; }
                    iact.Tg_Name = context.Request["Tg_Name"].ToString();
                    iact.User_ID = Convert.ToInt32(context.Request["User_ID"].ToString());
                    iact.Brand_ID = context.Request["brand_ID"].ToString(); ;
                    iact.Tg_Create_Time = DateTime.Now.ToLocalTime();
                    iact.Tg_ID = Convert.ToInt32(context.Request["Tg_ID"].ToString());
                    iact.css = context.Request["css"].ToString();
                    iact.Link_Url = context.Request["Link_Url"].ToString();
                    if (rep.Update(iact))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else { context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}"); }
                }
            }
        }
    }
}
