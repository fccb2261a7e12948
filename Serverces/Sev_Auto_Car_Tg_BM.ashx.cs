/*
 * Handles admin requests on Auto_Car_Tg_BM records, choosing an action from the type parameter:
 * Sele_First, Update_state, find, Dele or sms_send. The list actions call the repository and write
 * its output as the response body. After a change, the action replies with a page listing so the
 * client can redraw its table. Every request builds its own Unity container and repository, so
 * requests share no state. sms_send reads the system configuration, appends the string from
 * sms_code to the message, and sends it through one of two SMS channels. It then replies with a
 * JSON object holding info and status y or n.
 */
using System;
using System.Web;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using System.Web.SessionState;
namespace Serverces
{
    /// <summary>
    /// Sev_Auto_Car_Tg_BM 的摘要说明
    /// </summary>
    public class Sev_Auto_Car_Tg_BM : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests. That works here because
        /// ProcessRequest keeps all of its state in locals.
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
            // A new container and repository are created on every request, so no repository
            // instance outlives its request.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Car_Tg_BM, IRep_Auto_Car_Tg_BM>();
            IRep_Auto_Car_Tg_BM rep_Auto_Car_Tg_BM = container.Resolve<Rep_Auto_Car_Tg_BM>();
            // A request without type gets an empty response. The if blocks compare type against
            // different literals, so one request runs at most one action.
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    // pageindex and state must be present and numeric. ToString on a missing
                    // parameter throws NullReferenceException, and non-numeric text makes
                    // Convert.ToInt32 throw FormatException.
                    int Pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int State = Convert.ToInt32(context.Request["state"].ToString());
                    // Carriage returns and line feeds are stripped, so the first page's output is
                    // written as a single line.
                    context.Response.Write(rep_Auto_Car_Tg_BM.Sele_Admin_all(Pageindex).Replace("\r", "").Replace("\n", ""));
                }
                if (context.Request["type"].ToString() == "Update_state")
                {
                    
                    int Pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int State = Convert.ToInt32(context.Request["state"].ToString());
                    int caozuo = Convert.ToInt32(context.Request["caozuo"].ToString());
                    // bm_ID is a comma list of record IDs. For "3,on,7," the split gives 3, on, 7
                    // and an empty string, and only 3 and 7 are passed to Update_State with the
                    // caozuo value.
                    String[] bm_IDS = context.Request["bm_ID"].ToString().Split(',');
                    for (int i = 0; i < bm_IDS.Length; i++)
                    {
                        // "on" is what a checkbox without a value attribute submits, and the empty
                        // entry comes from a trailing comma. Any other non-numeric entry makes
                        // Convert.ToInt32 throw partway, after the earlier IDs have already been
                        // updated.
                        if (bm_IDS[i].ToString() != "on" && bm_IDS[i].ToString() != "")
                        {
                            rep_Auto_Car_Tg_BM.Update_State(caozuo, Convert.ToInt32(bm_IDS[i]));
                        }
                    }
                    // The reply is the page filtered by state; Sele_Admin takes state before the
                    // page index.
                    context.Response.Write(rep_Auto_Car_Tg_BM.Sele_Admin(State, Pageindex));
                }
                if (context.Request["type"].ToString() == "find")
                {
                    int Pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int State = Convert.ToInt32(context.Request["state"].ToString());
                    // A state of 1 selects the unfiltered listing, and any other value filters by
                    // that state.
                    if (State == 1)
                    {
                        context.Response.Write(rep_Auto_Car_Tg_BM.Sele_Admin_all(Pageindex));
                    }
                    else
                    {
                        context.Response.Write(rep_Auto_Car_Tg_BM.Sele_Admin(State, Pageindex));
                    }
                }
                if (context.Request["type"].ToString() == "Dele")
                {
                    int Pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int State = Convert.ToInt32(context.Request["state"].ToString());
                    String[] bm_IDS = context.Request["bm_ID"].ToString().Split(',');
                    for (int i = 0; i < bm_IDS.Length; i++)
                    {
                        if (bm_IDS[i].ToString() != "on" && bm_IDS[i].ToString() != "")
                        {
                            rep_Auto_Car_Tg_BM.Dele(Convert.ToInt32(bm_IDS[i]));
                        }
                    }
                    // Deletion runs one ID at a time before the refreshed page is chosen by the
                    // same state rule as find.
                    if (State == 1)
                    {
                        context.Response.Write(rep_Auto_Car_Tg_BM.Sele_Admin_all(Pageindex));
                    }
                    else
                    {
                        context.Response.Write(rep_Auto_Car_Tg_BM.Sele_Admin(State, Pageindex));
                    }
                }

                if (context.Request["type"].ToString() == "sms_send")
                {
                    string tel = context.Request["tel"].ToString();
                    string content = context.Request["sms_content"].ToString();

                    IUnityContainer container1 = new UnityContainer();
                    container1.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                    container1.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                    IRep_Auto_Sys_Config rep_Auto_Sys_Config = container1.Resolve<IRep_Auto_Sys_Config>();
                    // Sele_Config supplies the SMS switch, the channel name and the account values
                    // used below.
                    DoMain.Models.Auto_Sys_Config auto_Sys_Config = rep_Auto_Sys_Config.Sele_Config();
                    if (auto_Sys_Config.Is_SMS)//启用短信接口
                    {
                        IRep_Auto_Public rep_Auto_Public = container1.Resolve<IRep_Auto_Public>();
                        //执行短信发送接口
                        string reg_code = rep_Auto_Public.sms_code();

                        
                        string str = "";
                        // The string returned by sms_code is appended to the end of the message
                        // before either channel sends it.
                        content = content + reg_code;
                        // The channel is chosen by an exact match on SMS_Type. If it matches
                        // neither name, str stays empty and the reply is status n with an empty
                        // info.
                        if (auto_Sys_Config.SMS_Type == "短信通道二")
                        {
                            // Channel two receives the uid and the message URL-encoded, the
                            // password as it is, and the fixed action name sendsms.
                            str = rep_Auto_Public.SendSMSMethod(HttpUtility.UrlEncode(auto_Sys_Config.SMS_uid), auto_Sys_Config.SMS_pwd, "sendsms", tel, HttpUtility.UrlEncode(content));
                        }
                        if (auto_Sys_Config.SMS_Type == "短信通道一")
                        {
                            // Channel one receives the phone number with all spaces removed, and
                            // the other values unencoded.
                            tel = tel.Replace(" ", "");
                            str = rep_Auto_Public.SendSMS(auto_Sys_Config.SMS_uid, auto_Sys_Config.SMS_pwd, tel, content);
                        }

                        // Only the exact text 发送成功 counts as success. Any other result from the
                        // channel is returned in info with status n.
                        if (str == "发送成功")
                        {
                            context.Response.Write("{\"info\":\"发送成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"" + str + "\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"未启用短信\",\"status\":\"n\"}");
                    }
                }

            }
        }
                        /// <summary>
                        /// Returns the lowercase 32-hex-digit MD5 of str;
                        /// HashPasswordForStoringInConfigFile itself returns uppercase hex.
                        /// </summary>
                        public string md5_32(String str)
                {
                    return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").ToLower();
                }
    }
}
