/*
 * Handles admin requests for positions, choosing by the "type" request value whether to add,
 * update, delete, list or batch-save order and flags. A fresh container per request supplies a
 * position repository and a news repository. The batch save goes through the news repository's
 * Update_Rank, while every other branch uses the position repository. Add and Update report an
 * info/status object, and Dele and Sele_First write the Sele_Position_Admin listing.
 */
using System.Web;
using System.Web.SessionState;
using DoMain.Models;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
namespace Serverces
{

    public class Sev_Auto_Position : IHttpHandler,IRequiresSessionState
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
            IUnityContainer Container = new UnityContainer();
            Container.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            Container.RegisterType<IRep_Auto_News, Rep_Auto_News>(); 
            IRep_Auto_News DB_news = Container.Resolve<Rep_Auto_News>();
            IRep_Auto_Position DB_position = Container.Resolve<Rep_Auto_Position>();
            if (context.Request["type"] != null)
            {
                // Position_NO must parse as an integer, and a missing field makes ToString throw
                // before anything is saved.
                if (context.Request["type"].ToString() == "Add")
                {
                    Auto_Position  Section = new Auto_Position();

                    Section.Position_Name = context.Request["Position_Name"].ToString();
                    Section.Position_NO = System.Convert.ToInt32(context.Request["Position_NO"].ToString());
                    // The posted string "0" maps to true; any other value, such as "1" or an empty
                    // string, stores false.
                    if(context.Request["Is_Position"].ToString() == "0")
                     {
                         Section.Is_Position = true;
                     }
                    else
                     {
                         Section.Is_Position = false;
                     }

                    if (DB_position.Add(Section))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");  
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");  
                    }

                    return;
                }
                if (context.Request["type"].ToString() == "Update")
                {
                    Auto_Position  Section = new Auto_Position();

                    // Position_ID picks the row to update; apart from it the fields are read
                    // exactly as in Add, so "0" again means true.
                    Section.Position_ID = System.Convert.ToInt32(context.Request["Position_ID"].ToString());
                    Section.Position_Name = context.Request["Position_Name"].ToString();
                    Section.Position_NO = System.Convert.ToInt32(context.Request["Position_NO"].ToString());
                    if(context.Request["Is_Position"].ToString() == "0")
                     {
                         Section.Is_Position = true;
                     }
                    else
                     {
                         Section.Is_Position = false;
                     }

                    if (DB_position.Update(Section))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                    return;
                }
                if (context.Request["type"].ToString() == "Dele")
                {
                    int Position_ID = System.Convert.ToInt32(context.Request["Position_ID"].ToString());
                    // A failed delete leaves the body empty; only a successful one returns the
                    // refreshed listing.
                    if(DB_position.Dele(Position_ID))
                    {
                        context.Response.Write(DB_position.Sele_Position_Admin());
                    }
                    return;
                }
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    context.Response.Write(DB_position.Sele_Position_Admin());

                    return;
                }
                if (context.Request["type"].ToString() == "Update_Rank")
                {
                    // The three lists come from the str, strvalue and check values, each split on
                    // commas with empty entries kept. For example, "4,5" and "1,2" give two ids
                    // and two numbers. The check strings are passed as text rather than mapped the
                    // way Is_Position is above.
                    string[] Position_ID = context.Request["str"].ToString().Split(',');
                    string[] Position_NO = context.Request["strvalue"].ToString().Split(',');
                    string[] Is_Position = context.Request["check"].ToString().Split(',');
                    // This branch answers with a status object rather than the listing, unlike
                    // Dele.
                    if(DB_news.Update_Rank(Position_ID,Position_NO,Is_Position))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");


                        return;
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                    return;
                }
            }
        }


    }
}
