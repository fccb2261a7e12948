/*
 * Handles admin requests on teachers by the type parameter: a page filtered by state and area_ID,
 * delete, marking or unmarking as good, posting or unposting, and text search. Every list-changing
 * action replies with the page for the same pageindex, state and area_ID. If the repository
 * reports failure, it writes nothing. Deleting a teacher also calls Teacher_Dele on the Xue_Che
 * price and BM repositories. Post and Cancel_Post copy each teacher's stored If_Post flag into the
 * price repository after changing it.
 */
using System;
using System.Web;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using System.Web.SessionState;
using DoMain.Models;

namespace Serverces
{
    /// <summary>
    /// Sev_Auto_Teacher 的摘要说明
    /// </summary>
    public class Sev_Auto_Teacher : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Reuse works because the three repositories are locals built for each request.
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
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Teacher, Rep_Auto_Teacher>();
            container.RegisterType<IRep_Auto_Xue_Che_BM, Rep_Auto_Xue_Che_BM>();
            container.RegisterType<IRep_Auto_Xue_Che_Price, Rep_Auto_Xue_Che_Price>();

            // All three repositories come from the one container created for this request.
            IRep_Auto_Teacher rep_Auto_Teacher = container.Resolve<Rep_Auto_Teacher>();
            IRep_Auto_Xue_Che_Price rep_Auto_Xue_Che_Price = container.Resolve<Rep_Auto_Xue_Che_Price>();
            IRep_Auto_Xue_Che_BM rep_Auto_Xue_Che_BM = container.Resolve<Rep_Auto_Xue_Che_BM>();
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    // state is converted without ToString and becomes 0 when missing, while a
                    // missing pageindex or area_ID throws.
                    int state = Convert.ToInt32(context.Request["state"]);
                    string area_ID = context.Request["area_ID"].ToString();
                    
                   context.Response.Write(rep_Auto_Teacher.Sele_Admin(pageindex, state,area_ID));
                }

                if (context.Request["type"].ToString() == "Dele")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"]);
                    string area_ID = context.Request["area_ID"].ToString();
                    int teacher_ID = Convert.ToInt32(context.Request["teacher_ID"]);
                    // && stops at the first false. Price rows are deleted only after the teacher
                    // delete succeeds, and BM rows only after both. A failure at any step skips
                    // the later steps and leaves the response empty.
                    if (rep_Auto_Teacher.Dele(teacher_ID) && rep_Auto_Xue_Che_Price.Teacher_Dele(teacher_ID) && rep_Auto_Xue_Che_BM.Teacher_Dele(teacher_ID))
                    {
                        context.Response.Write(rep_Auto_Teacher.Sele_Admin(pageindex, state,area_ID));
                    }
                }
                if (context.Request["type"].ToString() == "Good")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"]);
                    string area_ID = context.Request["area_ID"].ToString();
                    // teacher_ID is a comma list here and is passed whole to Good with true;
                    // Cancel_Good below passes false.
                    String[] Str_IDS = context.Request["teacher_ID"].ToString().Split(',');
                    if (rep_Auto_Teacher.Good(true, Str_IDS))
                    {
                        context.Response.Write(rep_Auto_Teacher.Sele_Admin(pageindex, state, area_ID));
                    }
                }
                if (context.Request["type"].ToString() == "Cancel_Good")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"]);
                    string area_ID = context.Request["area_ID"].ToString();
                    String[] Str_IDS = context.Request["teacher_ID"].ToString().Split(',');
                    if (rep_Auto_Teacher.Good(false, Str_IDS))
                    {
                        context.Response.Write(rep_Auto_Teacher.Sele_Admin(pageindex, state, area_ID));
                    }
                }


                if (context.Request["type"].ToString() == "Cancel_Post")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"]);
                    string area_ID = context.Request["area_ID"].ToString();
                    String[] Str_IDS = context.Request["teacher_ID"].ToString().Split(',');
                    // Post changes the flag for the whole list. Only when it returns true are
                    // price rows synced, one ID at a time.
                    if (rep_Auto_Teacher.Post(false, Str_IDS))
                    {
                        for (int i = 0; i < Str_IDS.Length; i++)
                        {
                            // Empty entries from trailing commas and the checkbox value on are
                            // skipped before conversion. For example, "on,4,9" syncs 4 and 9.
                            if (Str_IDS[i].ToString() != "" && Str_IDS[i].ToString()!="on")
                            {
                                // The teacher is re-read so the price rows get the If_Post value
                                // now stored, together with that teacher's Company_ID. The value
                                // this request asked for is not used directly.
                                Auto_Teacher auto_Teacher = rep_Auto_Teacher.Get_Entity(Convert.ToInt32(Str_IDS[i]));
                                rep_Auto_Xue_Che_Price.Update_If_Post(auto_Teacher.If_Post, Convert.ToInt32(Str_IDS[i]), auto_Teacher.Company_ID);

                            }
                        }
                        context.Response.Write(rep_Auto_Teacher.Sele_Admin(pageindex, state, area_ID));
                    }
                }

                if (context.Request["type"].ToString() == "Post")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int state = Convert.ToInt32(context.Request["state"]);
                    string area_ID = context.Request["area_ID"].ToString();
                    String[] Str_IDS = context.Request["teacher_ID"].ToString().Split(',');
                    if (rep_Auto_Teacher.Post(true, Str_IDS))
                    {
                        for (int i = 0; i < Str_IDS.Length; i++)
                        {
                            // Same per-ID sync as Cancel_Post, run after the flag is set to true.
                            if (Str_IDS[i].ToString() != "" && Str_IDS[i].ToString() != "on")
                            {
                                Auto_Teacher auto_Teacher = rep_Auto_Teacher.Get_Entity(Convert.ToInt32(Str_IDS[i]));
                                rep_Auto_Xue_Che_Price.Update_If_Post(auto_Teacher.If_Post, Convert.ToInt32(Str_IDS[i]), auto_Teacher.Company_ID);
                                
                            }
                        }
                        context.Response.Write(rep_Auto_Teacher.Sele_Admin(pageindex, state, area_ID));
                    }
                }
                if (context.Request["type"].ToString() == "Search")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    String search = context.Request["search"].ToString();
                    // Search takes the page index and the raw search text, and a missing search
                    // parameter throws on ToString.
                    context.Response.Write(rep_Auto_Teacher.Search(pageindex, search));
                }
            }
        }
    }
}
