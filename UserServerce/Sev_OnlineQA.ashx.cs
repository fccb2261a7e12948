/*
 * Handles the company side of online messages. It returns paged message lists filtered by state
 * and date range, and it lets a company approve or reject a message and reply to it. After a reply
 * is saved, the code can send the reply text to the asker by SMS through one of two configured
 * channels. The number of SMS segments sent is deducted from the company's message credit. The
 * session user ID serves both as the company filter for lists and as the ownership check before an
 * edit.
 */
using System;
using System.Web;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using System.Net.Mail;

namespace UserServerce
{
    public class Sev_OnlineQA : IHttpHandler, System.Web.SessionState.IRequiresSessionState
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
            // A missing session value converts to 0. The Edit branch refuses that value, while the
            // list branches pass it on as the company filter.
            int user =Convert.ToInt32(System.Web.HttpContext.Current.Session["d_User_ID"]);
            IUnityContainer ioc = new UnityContainer();
            ioc.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            IRep_Auto_Company_Message apage = ioc.Resolve<Rep_Auto_Company_Message>();
            if (context.Request["type"] != null)
            {
                //查询
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    int state = Convert.ToInt32(context.Request["State"]);
                    string Car_ID = context.Request["Car_ID"].ToString();
                    // DateTime.MinValue stands for "no bound" when a date field arrives empty. The
                    // request must still contain the field, because ToString on a missing value
                    // would throw.
                    DateTime BeginTime = DateTime.MinValue;
                    DateTime EndTime = DateTime.MinValue;
                    if (context.Request["BeginTime"].ToString() != "")
                    {
                        BeginTime = Convert.ToDateTime(context.Request["BeginTime"].ToString());
                    }
                    if (context.Request["EndTime"].ToString() != "")
                    {
                        EndTime = Convert.ToDateTime(context.Request["EndTime"].ToString());
                    }
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // The repository's text is sent with carriage returns and line feeds removed,
                    // so the caller receives it as a single line.
                    context.Response.Write(apage.Sele_Admin_Dealer(pageindex, state, user, BeginTime, EndTime, Car_ID).Replace("\r", "").Replace("\n", ""));
                }
                //经纪人查询
                else if (context.Request["type"].ToString() == "Sele_biz_First")
                {
                    int state = Convert.ToInt32(context.Request["State"]);
                    DateTime BeginTime = DateTime.MinValue;
                    DateTime EndTime = DateTime.MinValue;
                    if (context.Request["BeginTime"].ToString() != "")
                    {
                        BeginTime = Convert.ToDateTime(context.Request["BeginTime"].ToString());
                    }
                    if (context.Request["EndTime"].ToString() != "")
                    {
                        EndTime = Convert.ToDateTime(context.Request["EndTime"].ToString());
                    }
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    context.Response.Write(apage.Sele_Admin_biz(pageindex, state, user, BeginTime, EndTime).Replace("\r", "").Replace("\n", ""));
                }
                //审核通过
                else if (context.Request["type"].ToString() == "Edit")
                {
                    Auto_Company_Message info = new Auto_Company_Message();
                    info.Message_ID = Convert.ToInt32(context.Request["Message_ID"]);
                    // Only the value 1 approves. Any other number, or a missing value, which
                    // converts to 0, rejects.
                    int ifok = Convert.ToInt32(context.Request["if_ok"]);
                    if (ifok == 1)
                    {
                        info.If_Ok = true;
                    }
                    else
                    {
                        info.If_Ok = false;
                    }
                    info.Reply = context.Request["Reply"].ToString();
                    // The checks run left to right, so the message is saved only when a user is
                    // logged in and the message belongs to that user's company. A Message_ID with
                    // no entity would throw here.
                    if (user > 0 && apage.Get_Entity(info.Message_ID).Company_ID == user && apage.caozuo(info))
                    {
                        string s = "";
                        // A second container supplies config, public, company and message
                        // repositories, while the news repository comes from the first container.
                        IUnityContainer ioc1 = new UnityContainer();
                        ioc1.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                        ioc1.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                        ioc1.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                        ioc1.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
                        ioc.RegisterType<IRep_Auto_News, Rep_Auto_News>();

                        IRep_Auto_News login_info = ioc.Resolve<Rep_Auto_News>();
                        IRep_Auto_Company_Message apages = ioc1.Resolve<IRep_Auto_Company_Message>();
                        // The message is reloaded after the save, so the phone number and the
                        // reply used for the SMS are those stored.
                        info = apages.Get_Entity(Convert.ToInt32(context.Request["Message_ID"]));
                        IRep_Auto_Sys_Config asys = ioc1.Resolve<IRep_Auto_Sys_Config>();
                        Auto_Sys_Config sys = asys.Sele_Config();
                        IRep_Auto_Company_Info company = ioc1.Resolve<IRep_Auto_Company_Info>();
                        Auto_Company_Info info2 = company.Sele_entity(info.Company_ID);
                        login_info.Update_Active_Value(user);
                        // With no remaining credit, no SMS is attempted, but the reply still
                        // reports success along with a credit-shortage note.
                        if (info2.Message_Count > 0)
                        {
                            string tel = info.Tel;
                            string SMSRsp = info.Reply+ "," + info2.Company_Short_Name ;
                            if (sys.Is_SMS)
                            {
                                IRep_Auto_Public apublic = ioc1.Resolve<IRep_Auto_Public>();
                                string code = apublic.sms_code();
                                SMSRsp = SMSRsp + code;
                                // Only two exact channel names are handled. If the configured name
                                // matches neither, s stays empty and no credit is deducted.
                                if (sys.SMS_Type == "短信通道二")
                                {
                                    s= apublic.SendSMSMethod(HttpUtility.UrlEncode(sys.SMS_uid), sys.SMS_pwd, "sendsms", tel, HttpUtility.UrlEncode(SMSRsp));
                                }
                                if (sys.SMS_Type == "短信通道一")
                                {
                                    tel = tel.Replace(" ", "");
                                    s = apublic.SendSMS(sys.SMS_uid, sys.SMS_pwd, tel, SMSRsp);
                                }
                                if (s == "发送成功")
                                {
                                    int i = 1;
                                    // This rounds the SMS length up to whole 70-character
                                    // segments. A 150-character text gives a = 2.14 and b = 2, and
                                    // since a > b, b becomes 3. A 140-character text gives exactly
                                    // 2.
                                    double a = (Convert.ToDouble(SMSRsp.Length) / 70);
                                    int b = Convert.ToInt32(a);
                                    if (a > b)
                                    {
                                        b = b + 1;
                                    }
                                    i = i * b;
                                    info2.Message_Count = info2.Message_Count - i;
                                    company.Update(info2);
                                }
                            }
                            else
                            {
                                s = "未启用短信";
                            }

                        }
                        else
                        {
                            s="短信数量不足";
                        }
                        // Every approved save reaches this line with status "y". The appended text
                        // tells whether the SMS was sent, disabled or short of credit.
                        context.Response.Write("{\"info\":\"添加成功," + s + "\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
            }
        }
    }
}
