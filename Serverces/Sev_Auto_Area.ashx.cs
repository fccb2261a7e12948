/*
 * Handles area-administration requests picked by the "type" parameter: listing the cities of the
 * configured default province, editing one area's name and visibility, and updating area ranks
 * from a comma-separated ID list. Each request builds its own Unity container and resolves the
 * area and system-config repositories. Results go straight to the response, either as repository
 * output or as a small JSON object with "info" and a "status" of "y" or "n".
 */
using System;
using System.Web;
using DoMain.DB_Context;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
namespace Serverces
{
    /// <summary>
    /// Sev_Auto_Area 的摘要说明
    /// </summary>
    public class Sev_Auto_Area : IHttpHandler, System.Web.SessionState.IRequiresSessionState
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
            // A new container is built on every request, so repositories are never shared between
            // requests, even though IsReusable lets ASP.NET reuse the handler instance.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            var rep_area = container.Resolve<IRep_Auto_Area>();
            var rep_config = container.Resolve<IRep_Auto_Sys_Config>();
             
              
            #region 选择默认省份的地市
            if (context.Request["type"]!=null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                   // This is a chained lookup: the configured area ID selects a city ID, and the
                   // admin listing for that city is written back unchanged.
                   string area_id= rep_config.Sele_Area_Config();
                    string sele_print=rep_area.Sele_city_ID(area_id);
                    context.Response.Write(rep_area.Sele_Admin(sele_print));
                }
                if (context.Request["type"].ToString() == "Edit_Area")
                {
                    string sele_print =context.Request.Form["Area_ID"].ToString();
                    Auto_Area auto_Area = rep_area.Get_Entity(sele_print);
                    auto_Area.Name = context.Request.Form["itemname"].ToString();
                    // Only the exact string "True" shows the area; "true", an absent field or any
                    // other value hides it.
                    if (context.Request.Form["If_Show"]=="True")
                    {
                        auto_Area.If_Show = true;
                    }
                    else { auto_Area.If_Show = false; }
                    // Update returns an affected-row count, so zero rows is reported as a failure.
                    if (rep_area.Update(auto_Area)>0)
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}"); 
                    }else{
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");

                        }
                    
                
                }
                if (context.Request["type"].ToString() == "update_User_rank")
                { 

                    IRep_Auto_Area iar_albm = rep_area;
                    string i = context.Request["ID"].ToString();
                    // The ID list is split on commas and passed as given, so a trailing comma
                    // yields an empty last entry.
                    if (iar_albm.Update_Rank(i.Split(',')))
                    {
                        context.Response.Write("{\"info\":\"更新成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"更新失败\",\"status\":\"n\"}");
                    }
                }
            }
            #endregion
        }
    }
}
