/*
 * Handles admin requests for news classes, choosing by the "type" request value whether to add,
 * update, list, delete or reorder them. The repository is created only once a "type" is present,
 * from a container built for this request. Add and Update reply with an info/status JSON object.
 * Dele and Update_Rank reply on success with the full admin listing from Sele_News_Class_Admin and
 * write nothing on failure.
 */
using System.Web;
using System.Web.SessionState;
using DoMain.Models;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
namespace Serverces
{

    public class Sev_Auto_News_Class : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// No instance state is kept, so a reused handler carries nothing from one request to the
        /// next.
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
            
            if (context.Request["type"] != null)
            {
                IUnityContainer Container = new UnityContainer();
                Container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
                IRep_Auto_News_Class Rep_News_Class = Container.Resolve<Rep_Auto_News_Class>();
                if (context.Request["type"].ToString() == "Add")
                {
                    // Every field is read with ToString, so all eight form values must be posted;
                    // Pid and Rank must also parse as integers or Convert throws.
                    Auto_News_Class  Section = new Auto_News_Class();

                    Section.META_Description = context.Request["META_Description"].ToString();
                    Section.META_Keywords = context.Request["META_Keywords"].ToString();
                    Section.News_Class_Name = context.Request["News_Class_Name"].ToString();
                    Section.News_Class_Short_Name = context.Request["News_Class_Short_Name"].ToString();
                    Section.Template_Type = context.Request["Template_Type"].ToString();
                    Section.Pid = System.Convert.ToInt32(context.Request["Pid"].ToString());
                    Section.Title = context.Request["Title"].ToString();
                    Section.Rank = System.Convert.ToInt32(context.Request["Rank"].ToString());

                    if(Rep_News_Class.Add(Section))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");    
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");  
                    }

                    return;
                }
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    context.Response.Write(Rep_News_Class.Sele_News_Class_Admin());
                    
                    return;
                }
                if (context.Request["type"].ToString() == "Update")
                {
                    Auto_News_Class  Section = new Auto_News_Class();

                    Section.META_Description = context.Request["META_Description"].ToString();
                    Section.META_Keywords = context.Request["META_Keywords"].ToString();
                    Section.News_Class_Name = context.Request["News_Class_Name"].ToString();
                    Section.News_Class_Short_Name = context.Request["News_Class_Short_Name"].ToString();
                    Section.Template_Type = context.Request["Template_Type"].ToString();
                    Section.Pid = System.Convert.ToInt32(context.Request["Pid"].ToString());
                    Section.Title = context.Request["Title"].ToString();
                    Section.Rank = System.Convert.ToInt32(context.Request["Rank"].ToString());
                    // Update takes the same fields as Add plus News_Class_ID, which selects the
                    // row to change.
                    Section.News_Class_ID = System.Convert.ToInt32(context.Request["News_Class_ID"].ToString());

                    if (Rep_News_Class.Update(Section))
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
                    // Unlike the other branches, the value is passed to Convert without ToString,
                    // so a missing News_Class_ID becomes 0 instead of throwing.
                    int ID = System.Convert.ToInt32(context.Request["News_Class_ID"]);
                    // A class that has children is never deleted: the reply is a one-element array
                    // flagging Have_child, which differs in shape from the success reply.
                    if(Rep_News_Class.Check_Children(ID))
                    {
                        context.Response.Write("[{\"Have_child\":\"1\"}]");
                        return;
                    }
                    // If Dele returns false the response stays empty, so the client gets neither a
                    // status nor a listing.
                    if(Rep_News_Class.Dele(ID))
                    {
                        context.Response.Write(Rep_News_Class.Sele_News_Class_Admin());
                    }
                    return;
                }
                if (context.Request["type"].ToString() == "Update_Rank")
                {
                    // Split(',') keeps empty entries, so "3,4," gives three ids with an empty last
                    // one; ids and ranks go to Update_Rank as two separate string arrays, unparsed
                    // here.
                    string[] News_Class_ID = context.Request["News_Class_ID"].ToString().Split(',');
                    string[] Rank = context.Request["Rank"].ToString().Split(',');
                    if(Rep_News_Class.Update_Rank(News_Class_ID,Rank))
                    {
                        context.Response.Write(Rep_News_Class.Sele_News_Class_Admin());
                        return;
                    }
                    return;
                }
            }

        }


    }
}
