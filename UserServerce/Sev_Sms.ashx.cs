/*
 * Sends a text message on behalf of the company tied to the session's d_User_ID and charges it
 * against that company's message balance. It loads the SMS settings and the company record through
 * one Unity container and refuses when the balance is not positive or SMS is off. Otherwise it
 * appends a code and sends through the configured channel. Only when the channel returns the
 * success text does it deduct recipients × 70-character segments and save the company record.
 */
using System;
using System.Web;

using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
namespace UserServerce
{
    public class Sev_Sms : IHttpHandler, System.Web.SessionState.IRequiresSessionState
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
             if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "sms_send")
                {
                    // A missing session value converts to 0, which is passed to Sele_entity as is.
                    int User_ID = Convert.ToInt32(context.Session["d_User_ID"]);
                    string tel = context.Request["tel"].ToString();
                    string sms_content = context.Request["sms_content"].ToString();

                    IUnityContainer container_sys = new UnityContainer();
                    container_sys.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                    container_sys.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                    IRep_Auto_Sys_Config ss = container_sys.Resolve<IRep_Auto_Sys_Config>();
                    Auto_Sys_Config entity_s = ss.Sele_Config();
                    // Registering after a Resolve on the same container is allowed, and the
                    // company repository is resolved only after its mapping.
                    container_sys.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                    IRep_Auto_Company_Info ci = container_sys.Resolve<IRep_Auto_Company_Info>();
                    Auto_Company_Info entity = ci.Sele_entity(User_ID);

                    // Only a positive balance is required here, and the charge worked out after a
                    // successful send is not compared with it beforehand.
                    if (entity.Message_Count > 0)
                    {
                        if (entity_s.Is_SMS == true)
                        {
                            IRep_Auto_Public pub = container_sys.Resolve<IRep_Auto_Public>();
                            string sms_code = pub.sms_code();
                            sms_content = sms_content + sms_code;
                            string ss1 = "";
                            if (entity_s.SMS_Type == "短信通道二")
                            {
                                ss1 = pub.SendSMSMethod(HttpUtility.UrlEncode(entity_s.SMS_uid), entity_s.SMS_pwd, "sendsms", tel, HttpUtility.UrlEncode(sms_content));
                            }
                            if (entity_s.SMS_Type == "短信通道一")
                            {
                                tel = tel.Replace(" ", "");
                                ss1 = pub.SendSMS(entity_s.SMS_uid, entity_s.SMS_pwd, tel, sms_content);
                            }
                            if (ss1 == "发送成功")
                            {
                                // Recipients are counted by splitting on commas with empty entries
                                // dropped, so "a,b,,c" counts 3.
                                string[] tels = tel.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                int count = tels.Length;
                                // Segments are the length of the text, appended code included,
                                // divided by 70 and rounded up. 150 chars gives 2.14, which
                                // ToInt32 makes 2, and since 2.14 > 2 it becomes 3. 105 gives 1.5,
                                // which ToInt32 rounds to the even 2, so it stays 2.
                                double count_double = Convert.ToDouble(sms_content.Length) / Convert.ToDouble(70);
                                int count_int = Convert.ToInt32(count_double);
                                if (count_double > count_int)
                                {
                                    count_int++;
                                }
                                // For example, 3 numbers × 3 segments takes 9 from Message_Count,
                                // and Update then stores it.
                                count = count * count_int;
                                entity.Message_Count = entity.Message_Count - count;
                                ci.Update(entity);
                                context.Response.Write("{\"info\":\"发送成功\",\"status\":\"y\"}");
                            }
                            else
                            {
                                // A failed send leaves the balance unchanged.
                                context.Response.Write("{\"info\":\"" + ss1 + "\",\"status\":\"n\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"未启用短信\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        // No send is tried when the balance is zero or below.
                        context.Response.Write("{\"info\":\"短信数量不足\",\"status\":\"n\"}");
                    }
                }
            }
        }
    }
}
