/*
 * Serves AJAX requests for car-brand lookups and lead forms, returning HTML fragments, JSON status
 * objects or a small JSON price array. ProcessRequest first runs four request filters, each of
 * which redirects to /404.html on a hit. It then builds a Unity container with twelve repository
 * registrations and resolves the repositories it uses. Finally it branches on the "type" request
 * value. The three lead forms (order, test drive, company message) must present the one-time
 * CreatePass value held in session. When a company still has a positive Message_Count and SMS is
 * enabled, they also text that company through one of two SMS channels.
 */
namespace Siteserver
{
    using DoMain.IRepository;
    using DoMain.Models;
    using DoMain.Repository;
    using Unity;
    using Unity.Injection;
    using Unity.Resolution;
    using System;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.SessionState;

    /// <summary>
    /// Implements IRequiresSessionState so that context.Session is available for read and write,
    /// which the CreatePass token and User_ID lookups below depend on.
    /// </summary>
    public class Car_Brand : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Returning true lets ASP.NET reuse one instance for many requests; this class holds no
        /// fields, so nothing carries over between them.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Every value arrives through context.Request, which searches query string, form, cookies
        /// and server variables. A missing "type" produces an empty response, and an unmatched
        /// "type" also writes nothing.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Response.Redirect(string) ends the response after redirecting, so when this filter
            // hits, the rest of the method does not run.
            if ((context.Request.Cookies != null) && Rep_Tools.CookieData_site())
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            if ((context.Request.UrlReferrer != null) && Rep_Tools.referer_site())
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            // Both this check and the next call the same Rep_Tools method, and each is gated by
            // the HTTP verb, compared in upper case.
            if ((context.Request.RequestType.ToUpper() == "POST") && Rep_Tools.PostData_site())
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            if ((context.Request.RequestType.ToUpper() == "GET") && Rep_Tools.PostData_site())
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            // A new container is built and filled on every request, so resolved repositories are
            // never shared between requests.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Order, Rep_Auto_Order>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>(new InjectionMember[0]);
            container.RegisterType<IRep_Auto_Car_Tg, Rep_Auto_Car_Tg>(new InjectionMember[0]);
            // Concrete repository classes are resolved directly and held through their interfaces;
            // only the resolved instances below are used by the branches.
            IRep_Auto_Car_Tg tg = container.Resolve<Rep_Auto_Car_Tg>(new ResolverOverride[0]);
            IRep_Auto_I_Tg_Car i_tg = container.Resolve<Rep_Auto_I_Tg_Car>(new ResolverOverride[0]);
            IRep_Auto_Company_Info company_info = container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[0]);
            IRep_Auto_Person person = container.Resolve<Rep_Auto_Person>(new ResolverOverride[0]);
            IRep_Auto_Public pub = container.Resolve<Rep_Auto_Public>(new ResolverOverride[0]);
            IRep_Auto_Sys_Config sys_config = container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[0]);
            IRep_Auto_Company_Message company_Message = container.Resolve<Rep_Auto_Company_Message>(new ResolverOverride[0]);
            IRep_Auto_Driver driver = container.Resolve<Rep_Auto_Driver>(new ResolverOverride[0]);
            IRep_Auto_Order order_d = container.Resolve<Rep_Auto_Order>(new ResolverOverride[0]);
            IRep_Auto_Area area = container.Resolve<Rep_Auto_Area>(new ResolverOverride[0]);
            IRep_Auto_Car_Brand brand = container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[0]);
            IRep_Auto_Can_Shu canshu = container.Resolve<Rep_Auto_Can_Shu>(new ResolverOverride[0]);
            // Each branch reads its own parameter names, for example "Pid" for brands and "Pid_bm"
            // for the tg and BM lookups. A branch fails only on the parameters it reads itself.
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "sele_car_forth")
                {
                    // Convert.ToInt32 on a null string gives 0, so a missing Pid queries id 0,
                    // while a non-numeric value throws FormatException.
                    int pid = Convert.ToInt32(context.Request["Pid"]);
                    context.Response.Write(brand.Sele_Car_Forth_Make(pid));
                }
                else if (context.Request["type"].ToString() == "sele_car_i_tg")
                {
                    int pid = Convert.ToInt32(context.Request["Pid_bm"]);
                    context.Response.Write(i_tg.Sele_Tg_Car_By_Pid(pid));
                }
                else if (context.Request["type"].ToString() == "sele_car_tg")
                {
                    int pid = Convert.ToInt32(context.Request["Pid_bm"]);
                    int tg_ID = Convert.ToInt32(context.Request["tg_ID"]);
                    context.Response.Write(tg.Sele_Auto_Car_Tg_By_Pid_tg_ID(pid, tg_ID));
                }
                else if (context.Request["type"].ToString() == "Sele_third_brand")
                {
                    // Unlike the branches above, this calls ToString on Pid first, so a missing
                    // Pid throws NullReferenceException instead of becoming 0.
                    int pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    context.Response.Write(brand.Sele_Brand_Third_html_index(pid));
                }
                else if (context.Request["type"].ToString() == "Sele_third_brand_2s")
                {
                    int pid = Convert.ToInt32(context.Request["Pid"].ToString());
                    context.Response.Write(brand.Sele_Brand_Third_html_index_2s(pid));
                }
                else if (context.Request["type"].ToString() == "sele_car_pp")
                {
                    int pid = Convert.ToInt32(context.Request["Pid"]);
                    var set = brand.Sele_Brand_Third_byID(pid);
                    if (set.Count > 0)
                    {
                        for (int i = 0; i < set.Count; i++)
                        {
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "sele_car_bm")
                {
                    int pid = Convert.ToInt32(context.Request["Pid_bm"]);
                    context.Response.Write(brand.Sele_Car_Forth_BM(pid));
                }
                else if (context.Request["type"].ToString() == "Car_Order_Add")
                {
                    // The order form must carry the CreatePass value and the session must still
                    // hold one; otherwise the failure JSON is written and nothing is stored.
                    if ((context.Request["CreatePass"] == null) || (context.Session["CreatePass"] == null))
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        return;
                    }
                    context.Request["CreatePass"].ToString();
                    context.Session["CreatePass"].ToString();
                    // Only an exact string match with the session token lets the order through;
                    // any mismatch falls to the failure reply below.
                    if (context.Request["CreatePass"].ToString() == context.Session["CreatePass"].ToString())
                    {
                        Auto_Order order = new Auto_Order();
                        order.Brand_ID = Convert.ToInt32(context.Request["Pid"]);
                        order.Car_ID = Convert.ToInt32(context.Request["car_ID"]);
                        // The "city" value is stored as the area id, and the city id is looked up
                        // from it through the area repository.
                        order.Area_ID = context.Request["city"].ToString();
                        order.City_ID = area.Sele_city_ID(order.Area_ID);
                        // An empty color string maps to 0; ToString on a missing color throws
                        // NullReferenceException, because Request returns null for it.
                        if (context.Request["color"].ToString() == "")
                        {
                            order.Color_ID = 0;
                        }
                        else
                        {
                            order.Color_ID = Convert.ToInt32(context.Request["color"]);
                        }
                        order.Company_ID = Convert.ToInt32(context.Request["company_ID"]);
                        order.Discount_Money = context.Request["Discount_Money"].ToString();
                        // Every new order starts with these fixed values: If_Make false, Worker_ID
                        // -1 and State 1.
                        order.If_Make = false;
                        order.Worker_ID = -1;
                        order.Name = context.Request["Name"].ToString();
                        // DateTime.Now is already local time, so ToLocalTime returns the same
                        // value.
                        order.Order_Time = DateTime.Now.ToLocalTime();
                        order.Remake = context.Request["Remake"].ToString();
                        order.Sex = Convert.ToInt32(context.Request["Sex"]);
                        order.State = 1;
                        // A missing Tel makes ToString throw, which the catch turns into the same
                        // failure reply as a number that fails the pattern.
                        try
                        {
                            order.Tel = context.Request["Tel"].ToString();
                            // Accepts either an 11-digit mobile number, 1 then 3, 5 or 8 then nine
                            // digits with an optional leading 0, or a fixed line. The fixed line
                            // is an optional area code (0 with 10, 21 to 23, or a three-digit code
                            // starting 3 to 9) followed by seven or eight digits not starting with
                            // 0. Examples: "13812345678" and "02112345678" both match, while
                            // "12345678901" does not.
                            if (!Regex.IsMatch(order.Tel, @"^((0?1[358]\d{9})|((0(10|2[1-3]|[3-9]\d{2}))?[1-9]\d{6,7}))$"))
                            {
                                context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                                return;
                            }
                        }
                        catch
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                            return;
                        }
                        order.Ti_Che_Time = context.Request["Ti_Che_Time"].ToString();
                        // Anonymous visitors are stored with User_ID 0.
                        if (context.Session["User_ID"] != null)
                        {
                            order.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                        }
                        else
                        {
                            order.User_ID = 0;
                        }
                        // The token is removed before the insert, so the same CreatePass cannot
                        // submit twice, even when the insert then fails.
                        context.Session.Remove("CreatePass");
                        if (order_d.Add(order))
                        {
                            Auto_Company_Info info = company_info.Sele_entity(order.Company_ID);
                            // SMS notification is tried only while the company's Message_Count is
                            // above 0; at 0 the order is still reported as added.
                            if (info.Message_Count > 0)
                            {
                                Auto_Sys_Config config = sys_config.Sele_Config();
                                // The phone number the SMS goes to comes from the person record
                                // looked up by the order's Company_ID.
                                Auto_Person p = person.Gete_Entity(order.Company_ID);
                                if (config.Is_SMS)
                                {
                                    Auto_Can_Shu can = canshu.Get_Entity(order.Car_ID);
                                    string sms_codestr = pub.sms_code();
                                    // The message joins the company's short name, the customer
                                    // name, the car model name from the Can_Shu record and the
                                    // site name. The value from pub.sms_code() is then appended.
                                    string text = info.Company_Short_Name + "您好," + order.Name + "询问" + can.车型名称 + "低价,更多信息请登录" + config.Site_Name + "查看详细信息！";
                                    text += sms_codestr;
                                    // Channel two URL-encodes the account, password and text, but
                                    // not the phone number, and passes the fixed action "sendsms".
                                    if (config.SMS_Type == "短信通道二")
                                    {
                                        // Success is detected only by an exact match with the
                                        // expected result string; any other reply still reports
                                        // the order as added, without updating the counter.
                                        if (pub.SendSMSMethod(HttpUtility.UrlEncode(config.SMS_uid), HttpUtility.UrlEncode(config.SMS_pwd), "sendsms", p.Tel, HttpUtility.UrlEncode(text)) == "发送成功")
                                        {
                                            // After a successful send, the company's message
                                            // counter is updated. The success JSON is written only
                                            // when that update returns true.
                                            if (company_info.Update_Messsage_Count(order.Company_ID))
                                            {
                                                context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                            }
                                        }
                                        else
                                        {
                                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                        }
                                    }
                                    // Channel one receives the same values unencoded. A SMS_Type
                                    // that matches neither channel string leaves the response body
                                    // empty.
                                    if (config.SMS_Type == "短信通道一")
                                    {
                                        if (pub.SendSMS(config.SMS_uid, config.SMS_pwd, p.Tel, text) == "发送成功")
                                        {
                                            if (company_info.Update_Messsage_Count(order.Company_ID))
                                            {
                                                context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                            }
                                        }
                                        else
                                        {
                                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                        }
                                    }
                                }
                                else
                                {
                                    context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                            }
                            else
                            {
                                context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "Driver_Add")
                {
                    // Test-drive requests use the same one-time CreatePass check, but only the
                    // session side is tested for null before the comparison.
                    if (context.Session["CreatePass"] != null && context.Request["CreatePass"].ToString() == context.Session["CreatePass"].ToString())
                    {
                        Auto_Driver drive = new Auto_Driver();
                        drive.Area_ID = context.Request["city"].ToString();
                        drive.City_ID = area.Sele_city_ID(drive.Area_ID);
                        // Car_ID is converted after ToString here, so a missing Car_ID throws
                        // NullReferenceException.
                        drive.Car_ID = Convert.ToInt32(context.Request["Car_ID"].ToString());
                        drive.Create_Time = DateTime.Now.ToLocalTime();
                        // Driver_Time and Message are optional: a missing Driver_Time gets a fixed
                        // default text, and a missing Message becomes an empty string.
                        if (context.Request["Driver_Time"] != null)
                        {
                            drive.Driver_Time = context.Request["Driver_Time"].ToString();
                        }
                        else
                        {
                            drive.Driver_Time = "随时准备购买";
                        }
                        drive.If_Make = false;
                        if (context.Request["Message"] != null)
                        {
                            drive.Message = context.Request["Message"].ToString();
                        }
                        else
                        {
                            drive.Message = "";
                        }
                        drive.Name = context.Request["Name"].ToString();
                        // Pid is converted without ToString, so a missing Pid becomes 0.
                        drive.Pid = Convert.ToInt32(context.Request["Pid"]);
                        drive.Sex = Convert.ToInt32(context.Request["Sex"]);
                        drive.State = 1;
                        drive.Worker_ID = -1;
                        // The phone check matches the order branch: a missing Tel or a number that
                        // fails the same pattern ends the request with the failure JSON.
                        try
                        {
                            drive.Tel = context.Request["Tel"].ToString();
                            if (!Regex.IsMatch(drive.Tel, @"^((0?1[358]\d{9})|((0(10|2[1-3]|[3-9]\d{2}))?[1-9]\d{6,7}))$"))
                            {
                                context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                                return;
                            }
                        }
                        catch
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                            return;
                        }
                        if (context.Session["User_ID"] != null)
                        {
                            drive.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                        }
                        else
                        {
                            drive.User_ID = 0;
                        }
                        // Company_ID may be a comma-separated list, and only its first entry is
                        // used. For example, "12,15" stores company 12, and only company 12 can
                        // receive the SMS.
                        string[] strs = context.Request["Company_ID"].Split(new char[] { ',' });
                        drive.Company_ID = Convert.ToInt32(strs[0].ToString());
                        // The token is consumed before the insert, as in the order branch.
                        context.Session.Remove("CreatePass");
                        if (driver.Add(drive))
                        {
                            // From here on the notification flow mirrors the order branch. The
                            // text names a test-drive request instead of a price enquiry.
                            Auto_Company_Info info = company_info.Sele_entity(drive.Company_ID);
                            if (info.Message_Count > 0)
                            {
                                Auto_Sys_Config config = sys_config.Sele_Config();
                                Auto_Person p = person.Gete_Entity(drive.Company_ID);
                                if (config.Is_SMS)
                                {
                                    string sms_codestr = pub.sms_code();
                                    Auto_Can_Shu can = canshu.Get_Entity(drive.Car_ID);
                                    string text = info.Company_Short_Name + "您好," + drive.Name + "申请试驾" + can.车型名称 + ",更多信息请登录" + config.Site_Name + "查看详细信息！";
                                    text += sms_codestr;
                                    if (config.SMS_Type == "短信通道二")
                                    {
                                        if (pub.SendSMSMethod(HttpUtility.UrlEncode(config.SMS_uid), HttpUtility.UrlEncode(config.SMS_pwd), "sendsms", p.Tel, HttpUtility.UrlEncode(text)) == "发送成功")
                                        {
                                            if (company_info.Update_Messsage_Count(drive.Company_ID))
                                            {
                                                context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                            }
                                        }
                                        else
                                        {
                                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                        }
                                    }
                                    if (config.SMS_Type == "短信通道一")
                                    {
                                        if (pub.SendSMS(config.SMS_uid, config.SMS_pwd, p.Tel, text) == "发送成功")
                                        {
                                            if (company_info.Update_Messsage_Count(drive.Company_ID))
                                            {
                                                context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                            }
                                        }
                                        else
                                        {
                                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                        }
                                    }
                                }
                                else
                                {
                                    context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                            }
                            else
                            {
                                context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "Add_Message")
                {
                    // Company question form: it uses the same token rule and stores an
                    // Auto_Company_Message. Create_Time and Reply_Time both start at the current
                    // time.
                    if (context.Session["CreatePass"] != null && context.Request["CreatePass"].ToString() == context.Session["CreatePass"].ToString())
                    {
                        Auto_Company_Message message = new Auto_Company_Message();
                        // Brand is optional here and defaults to 0, while Company_ID is required
                        // to be numeric or absent, absent becoming 0.
                        if (context.Request["Pid"] != null)
                        {
                            message.Brand_ID = Convert.ToInt32(context.Request["Pid"]);
                        }
                        else
                        {
                            message.Brand_ID = 0;
                        }
                        message.Company_ID = Convert.ToInt32(context.Request["Company_ID"]);
                        message.Create_Time = DateTime.Now.ToLocalTime();
                        message.Reply_Time = DateTime.Now.ToLocalTime();
                        message.If_Ok = false;
                        string _ip = "";
                        // The X-Forwarded-For header is preferred over REMOTE_ADDR when present,
                        // and is stored as received, which can be a comma-separated list.
                        if (context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                        {
                            _ip = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                        }
                        else
                        {
                            _ip = context.Request.ServerVariables["REMOTE_ADDR"];
                        }
                        message.IP = _ip;
                        message.Tel = context.Request["Tel"].ToString();
                        if (context.Session["User_ID"] != null)
                        {
                            message.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                        }
                        else
                        {
                            message.User_ID = 0;
                        }
                        // Title and User_Name are read with ToString, so a request missing either
                        // throws NullReferenceException.
                        message.Title = context.Request["Title"].ToString();
                        message.User_Name = context.Request["User_Name"].ToString();
                        // The token is removed before the insert, so a retry needs a fresh
                        // CreatePass.
                        context.Session.Remove("CreatePass");
                        if (company_Message.Add(message))
                        {
                            Auto_Company_Info info = company_info.Sele_entity(message.Company_ID);
                            if (info.Message_Count > 0)
                            {
                                Auto_Sys_Config config = sys_config.Sele_Config();
                                Auto_Person p = person.Gete_Entity(message.Company_ID);
                                if (config.Is_SMS)
                                {
                                    string sms_codestr = pub.sms_code();
                                    if (config.SMS_Type == "短信通道二")
                                    {
                                        // Here the SMS text is built inline for each channel from
                                        // the user name and site name, with the sms_code() value
                                        // appended. The same success-string and counter rules as
                                        // the order branch apply.
                                        if (pub.SendSMSMethod(HttpUtility.UrlEncode(config.SMS_uid), HttpUtility.UrlEncode(config.SMS_pwd), "sendsms", p.Tel, HttpUtility.UrlEncode(info.Company_Short_Name + "您好," + message.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + config.Site_Name + "查看并尽快回复！" + sms_codestr)) == "发送成功")
                                        {
                                            if (company_info.Update_Messsage_Count(message.Company_ID))
                                            {
                                                context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                            }
                                        }
                                        else
                                        {
                                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                        }
                                    }
                                    if (config.SMS_Type == "短信通道一")
                                    {
                                        if (pub.SendSMS(config.SMS_uid, config.SMS_pwd, p.Tel, info.Company_Short_Name + "您好," + message.User_Name + "向贵公司提交了一条新的在线答疑,请登录" + config.Site_Name + "查看并尽快回复！" + sms_codestr) == "发送成功")
                                        {
                                            if (company_info.Update_Messsage_Count(message.Company_ID))
                                            {
                                                context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                            }
                                        }
                                        else
                                        {
                                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                        }
                                    }
                                }
                                else
                                {
                                    context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                                }
                            }
                            else
                            {
                                context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "Add_Car_Message")
                {
                    // Car question form: the same token rule, but the message is tied to a brand
                    // rather than a company.
                    if (context.Session["CreatePass"] != null && context.Request["CreatePass"].ToString() == context.Session["CreatePass"].ToString())
                    {
                        Auto_Company_Message message = new Auto_Company_Message();
                        message.Brand_ID = Convert.ToInt32(context.Request["Pid"]);
                        // Company_ID is fixed at 0 and no SMS branch follows, so a successful
                        // insert is always answered with the success JSON.
                        message.Company_ID = 0;
                        message.Create_Time = DateTime.Now.ToLocalTime();
                        message.Reply_Time = DateTime.Now.ToLocalTime();
                        message.If_Ok = false;
                        string _ip = "";
                        if (context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                        {
                            _ip = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                        }
                        else
                        {
                            _ip = context.Request.ServerVariables["REMOTE_ADDR"];
                        }
                        message.IP = _ip;
                        message.Tel = context.Request["Tel"].ToString();
                        if (context.Session["User_ID"] != null)
                        {
                            message.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                        }
                        else
                        {
                            message.User_ID = 0;
                        }
                        message.Title = context.Request["Title"].ToString();
                        message.User_Name = context.Request["User_Name"].ToString();
                        context.Session.Remove("CreatePass");
                        if (company_Message.Add(message))
                        {
                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "gouchejisuanqi")
                {
                    // Purchase calculator: it returns a one-element JSON array with "zdj" and
                    // "gzs" derived from the Can_Shu record for Car_ID.
                    int carID = Convert.ToInt32(context.Request["Car_ID"].ToString());
                    Auto_Can_Shu can = canshu.Get_Entity(carID);
                    // zdj is 厂商指导价 times 10000, and gzs is that product divided by 1.17, times
                    // 0.1, formatted with two decimals. For example, 20 gives zdj 200000 and gzs
                    // 200000 / 1.17 * 0.1 = 17094.017…, written as "17094.02".
                    context.Response.Write(string.Concat(new object[] { "[{\"zdj\":\"", can.厂商指导价 * 10000.0, "\",\"gzs\":\"", Convert.ToDouble(((can.厂商指导价 * 10000.0) / 1.17) * 0.1).ToString("0.00"), "\"}]" }));
                }
            }
        }
    }
}
