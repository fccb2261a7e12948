/*
 * Sends a text message for a signed-in session when the request's type is Sms_Send. It reads the
 * numbers and text, loads the SMS settings through a Unity container and, if SMS is on, appends a
 * code from the public repository and sends through whichever of two channels the settings name.
 * The reply is a JSON object whose status is "y" only when the channel returns the success text,
 * otherwise "n" with the channel's text or a fixed message.
 */
using System.Web;
using System.Web.SessionState;
using DoMain.Models;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
namespace Serverces
{

    public class Sev_sms : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests, which holds up because
        /// ProcessRequest keeps all its state in locals.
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
                if (context.Request["type"].ToString() == "Sms_Send")
                {
                    // Without a User_ID in session the request ends with a failure reply before
                    // anything is read or sent.
                    if (context.Session["User_ID"] == null)
                    {
                        context.Response.Write("{\"info\":\"发送失败\",\"status\":\"n\"}");
                        return;
                    }
                    //获取号码
                    string Tel = context.Request["txttel"].ToString();
                    //发送内容
                    string content = context.Request["sms_content"].ToString();
                    // A new container is built per request, and both mappings are registered
                    // before either interface is resolved.
                    IUnityContainer Container = new UnityContainer();
                    Container.RegisterType<IRep_Auto_Sys_Config, DoMain.Repository.Rep_Auto_Sys_Config>();
                    Container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                    IRep_Auto_Sys_Config Rep_Auto_Sys_Config = Container.Resolve<IRep_Auto_Sys_Config>();

                    Auto_Sys_Config sms_CF = Rep_Auto_Sys_Config.Sele_Config();

                    if (sms_CF.Is_SMS)
                    {
                        IRep_Auto_Public Rep_Auto_Public = Container.Resolve<IRep_Auto_Public>();
                        string sms_code = Rep_Auto_Public.sms_code();
                        string data = "";
                        // The code goes after the user's text, so the sent message ends with it.
                        content = content + sms_code;
                        // Channel two gets the uid and text URL-encoded and the numbers as typed,
                        // while channel one gets the raw text and the numbers with spaces removed.
                        if (sms_CF.SMS_Type == "短信通道二")
                        {
                            data = Rep_Auto_Public.SendSMSMethod(HttpUtility.UrlEncode(sms_CF.SMS_uid), sms_CF.SMS_pwd, "sendsms", Tel, HttpUtility.UrlEncode(content));
                        }
                        if (sms_CF.SMS_Type == "短信通道一")
                        {
                            Tel = Tel.Replace(" ", "");
                            data = Rep_Auto_Public.SendSMS(sms_CF.SMS_uid, sms_CF.SMS_pwd, Tel, content);
                        }

                        if (data == "发送成功")
                        {
                            context.Response.Write("{\"info\":\"发送成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            // Any other result goes back as info with status n, including an empty
                            // string when SMS_Type named neither channel.
                            context.Response.Write("{\"info\":\"" + data + "\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"未启用短信\",\"status\":\"n\"}");
                    }
                }

            }
        }
    }
}
