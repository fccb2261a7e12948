/*
 * Takes front-end form posts, each selected by the "type" parameter, and saves them as an order or
 * a sign-up record, replying with a small JSON object whose status is "y" or "n". Every request
 * first goes through cookie, referrer and form-data checks, and a failed check redirects to
 * /404.html. Every branch then requires the one-time "CreatePass" value stored in session to match
 * the posted value, and removes it before saving, so one form load yields one submission. A
 * per-request Unity container builds the repositories. For orders tied to a company, the handler
 * may also text the company contact and spend one of that company's message credits.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using DoMain.Models;
using DoMain.IRepository;
using Unity;
using DoMain.Repository;
using DoMain;

namespace Siteserver
{
    /// <summary>
    /// Order_server 的摘要说明
    /// </summary>
    public class Order_server : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests; this is workable because
        /// the handler keeps no fields and all per-request state lives in locals of ProcessRequest.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Runs the guard checks, builds the repositories, then tests "type" against five values in
        /// separate if statements; since a string equals at most one of them, at most one branch
        /// writes a reply. "type" must be present, because calling ToString on a missing value
        /// throws before any branch runs.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // The guard result comes only from Rep_Tools.CookieData_site(); the null test on
            // Cookies just gates the call.
            if (context.Request.Cookies != null && DoMain.Repository.Rep_Tools.CookieData_site())//判断是否提交的Cookie
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                // Response.Redirect(url) ends the response, so when a check fails, no later check
                // or branch runs for this request.
                context.Response.Redirect("/404.html");
            }
            // Runs the referrer check only when the browser sent a Referer header, so requests
            // without one skip this check.
            if (context.Request.UrlReferrer != null && DoMain.Repository.Rep_Tools.referer_site())//判断是否本网站提交
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }

            // Checks POST requests for disallowed characters in the submitted data.
            if (context.Request.RequestType.ToUpper() == "POST" && DoMain.Repository.Rep_Tools.PostData_site())//判断是否恶意字符
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            // GET requests go through the same PostData_site() check as POST requests.
            if (context.Request.RequestType.ToUpper() == "GET" && DoMain.Repository.Rep_Tools.PostData_site())//判断是否包含Get方式数据
            {
                context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                context.Response.Redirect("/404.html");
            }
            Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
            // A new container is built on every request, so registrations made here do not carry
            // over to other requests.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Order, Rep_Auto_Order>();
            // Resolves the concrete class rather than the interface; Unity can build a concrete
            // type with no registration, so the RegisterType call before it does not drive this
            // result.
            IRep_Auto_Order rep_Auto_Order = container.Resolve<Rep_Auto_Order>();

            container.RegisterType<IRep_Auto_I_Tg_BM, Rep_Auto_I_Tg_BM>();
            IRep_Auto_I_Tg_BM rep_Auto_I_Tg_BM = container.Resolve<Rep_Auto_I_Tg_BM>();

            container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand rep_Auto_Car_Brand = container.Resolve<Rep_Auto_Car_Brand>();
            container.RegisterType<IRep_Auto_Car_Tg_BM, Rep_Auto_Car_Tg_BM>();
            IRep_Auto_Car_Tg_BM Car_Tg_BM = container.Resolve<Rep_Auto_Car_Tg_BM>();
            container.RegisterType<IRep_Auto_Car_Tg_BM, Rep_Auto_Car_Tg_BM>();
            // Car_Tg is built from the concrete Rep_Auto_Car_Tg type and is used only by the
            // "huodong" branch to update the group-buy head count.
            IRep_Auto_Car_Tg Car_Tg = container.Resolve<Rep_Auto_Car_Tg>();
                     
         



            container.RegisterType<IRep_Auto_Car_Tg, Rep_Auto_Car_Tg>();



            // Single order tied to a company. Number fields go through Convert.ToInt32, which
            // turns a missing parameter into 0 and throws FormatException on text that is not a
            // number.
            if (context.Request["type"].ToString() == "add")//添加
            {
                // The session token must exist and equal the posted CreatePass; if it does not,
                // the reply asks the user to refresh the page.
                if (context.Session["CreatePass"] != null && context.Request["CreatePass"].ToString() == context.Session["CreatePass"].ToString())
                {
                    DoMain.Models.Auto_Order entity = new Auto_Order();
                    // New orders start with State 1 and User_ID 0 regardless of the session user.
                    entity.State = 1;
                    entity.User_ID = 0;
                    entity.Name = context.Request["name"];
                    entity.Sex = Convert.ToInt32(context.Request["sex"]);
                    entity.Tel = context.Request["tel"];
                    entity.Brand_ID = Convert.ToInt32(context.Request["pid"]);
                    entity.Car_ID = Convert.ToInt32(context.Request["car_ID"]);
                    entity.Color_ID = Convert.ToInt32(context.Request["color"]);
                    entity.Ti_Che_Time = context.Request["orderBuyTime"];
                    entity.Discount_Money = "";
                    entity.Message = "";
                    entity.Area_ID = context.Request["Area_id"];
                    entity.City_ID = context.Request["City_ID"];
                    entity.Company_ID = Convert.ToInt32(context.Request["Company_ID"]);
                    // Worker_ID -1 and If_Make false mark the order as not yet assigned to staff.
                    entity.Worker_ID = -1;
                    entity.If_Make = false;
                    entity.Remake = "";
                    entity.Payment = context.Request["Payment"];
                    entity.Order_Time = DateTime.Now;
                    // The token is removed before the save, so a failed save still uses it up and
                    // the user must reload the form to try again.
                    context.Session.Remove("CreatePass");
                    if (rep_Auto_Order.Add(entity))
                    {
                        // This second read of Company_ID calls ToString, so a missing value throws
                        // here, after the order has already been saved.
                        int company_id = Convert.ToInt32(context.Request["Company_ID"].ToString()); container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                        IRep_Auto_Sys_Config rep_Auto_Sys_Config = container.Resolve<IRep_Auto_Sys_Config>();
                      Auto_Sys_Config  siteinfo=rep_Auto_Sys_Config.Sele_Config();
                        container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                        IRep_Auto_Company_Info rep_Auto_Company_Info = container.Resolve<IRep_Auto_Company_Info>();
                        // Loads the company record; its Message_Count is the number of text
                        // messages the company may still receive and is decremented below.
                        Auto_Company_Info entity_Admin = rep_Auto_Company_Info.Sele_entity(company_id); 
                        container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
                        IRep_Auto_Person rep_Auto_Person = container.Resolve<IRep_Auto_Person>();
                        // The contact person is looked up with the same company id used for the
                        // company record.
                        Auto_Person entityPerson = rep_Auto_Person.Sele_Person_By_ID(company_id);
                        container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
                        IRep_Auto_Can_Shu rep_Auto_Can_Shu = container.Resolve<IRep_Auto_Can_Shu>();
                        // Loads the car's parameter record by the posted car id so the message can
                        // name the model.
                        Auto_Can_Shu entity_canshu = rep_Auto_Can_Shu.Get_Entity(entity.Car_ID);
                        // A text is attempted only if the contact has a non-empty phone number,
                        // the company has at least one credit left, and texting is turned on in
                        // the site configuration.
                        if (entityPerson.Tel != null && entityPerson.Tel != "" && entity_Admin.Message_Count > 0 && siteinfo.Is_SMS)
                        {
                            string mobile_code = entityPerson.Tel;
                            // The message is built from the company short name, the customer's
                            // name, the model name field and the site name; the code from
                            // sms_code() is appended after it.
                            string content = entity_Admin.Company_Short_Name + "您好," + entity.Name + "询问" + entity_canshu.车型名称 + "低价,更多信息请登录" + siteinfo.Site_Name + "查看详细信息！";
                            container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                            IRep_Auto_Public rep_Auto_Public = container.Resolve<IRep_Auto_Public>();
                            //生成动态验证码
                            string sms_codesd = rep_Auto_Public.sms_code();
                            content = content + sms_codesd;
                            string result = "";
                            // SMS_Type picks the sending channel by exact string match; a value
                            // matching neither channel leaves result as "", so no credit is spent.
                            if(siteinfo.SMS_Type=="短信通道二")
                            {
                            // Channel two gets a URL-encoded account id and URL-encoded content,
                            // the password as is, and the fixed action "sendsms".
                            result = rep_Auto_Public.SendSMSMethod(HttpUtility.UrlEncode(siteinfo.SMS_uid), siteinfo.SMS_pwd, "sendsms", mobile_code, HttpUtility.UrlEncode(content));
                            }
                            if (siteinfo.SMS_Type == "短信通道一")
                            {
                                // Channel one strips spaces from the phone number and passes the
                                // content unencoded.
                                mobile_code = mobile_code.Replace(" ", "");
                                result = rep_Auto_Public.SendSMS(siteinfo.SMS_uid,siteinfo.SMS_pwd,mobile_code,content);
                            }
                            // Only the exact success string from the sender spends a credit. For
                            // example, Message_Count 5 becomes 4 and is saved with Update; any
                            // other reply leaves the count unchanged.
                            if (result == "发送成功")
                            {
                                entity_Admin.Message_Count = entity_Admin.Message_Count - 1;
                                rep_Auto_Company_Info.Update(entity_Admin);
                            }
                        }
                        // The customer gets the success reply whenever the order saved, whether or
                        // not a text went out.
                        context.Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                    }
                }
                else
                {
                    context.Response.Write("{\"info\":\"验证失效，请刷新页面\",\"status\":\"n\"}");
                }
            }
            // Group-buy sign-up. The token test is part of the branch condition, so a missing or
            // wrong token writes no reply at all rather than an error message.
            if (context.Request["type"].ToString() == "tg_add" && context.Session["CreatePass"] != null && context.Request["CreatePass"].ToString() == context.Session["CreatePass"].ToString())//团购
            {
                DoMain.Models.Auto_I_Tg_BM entity = new Auto_I_Tg_BM();
                // Brand_ID takes the car_ID parameter and Pid takes pid; the BM_add branch fills
                // the same two fields from car_ID and Pid_bm.
                entity.Brand_ID = Convert.ToInt32(context.Request["car_ID"]);
                entity.Pid = Convert.ToInt32(context.Request["pid"]);
                try
                {
                    entity.Tel = context.Request["tel"];
                    // Accepts an 11-digit mobile number starting 13, 15 or 18 with an optional
                    // leading 0, or a landline of 7 to 8 digits with an optional area code. For
                    // example, "13812345678" matches the mobile form, and "01012345678" matches
                    // area code 010 plus "12345678".
                    if (!System.Text.RegularExpressions.Regex.IsMatch(entity.Tel, @"^((0?1[358]\d{9})|((0(10|2[1-3]|[3-9]\d{2}))?[1-9]\d{6,7}))$"))
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        return;
                    }
                }
                catch
                {
                    // A null tel makes Regex.IsMatch throw ArgumentNullException; the catch turns
                    // that into the same failure reply as a rejected number.
                    context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    return;
                }
                entity.QQ = context.Request["qq"];
                entity.Message = context.Request["Message"];
                entity.Price_Type = context.Request["Payment"];
                entity.Name = context.Request["name"];
                entity.Create_Time = DateTime.Now;
                entity.Area_ID = context.Request["Area"];
                entity.Ti_Che_Time = context.Request["orderBuyTime"];
                entity.Message = context.Request["Message"];
                // The token is removed only after the phone check passes, so a rejected number
                // keeps the token and the form can be resent.
                context.Session.Remove("CreatePass");
                if (rep_Auto_I_Tg_BM.Add(entity))
                {
                    context.Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                }
            }
            // Event sign-up, saved as a Car_Tg_BM record. As with tg_add, the token test is in the
            // branch condition, so a bad token gets no reply.
            if (context.Request["type"].ToString() == "huodong" && context.Session["CreatePass"] != null && context.Request["CreatePass"].ToString() == context.Session["CreatePass"].ToString())//团购
            {
                DoMain.Models.Auto_Car_Tg_BM entity = new Auto_Car_Tg_BM();
                entity.User_ID = 0;
                entity.Brand_ID = Convert.ToInt32(context.Request["brand"]);
                entity.Fu_Kuan_Type = 1;
                entity.Name = context.Request["name"];
                entity.Sex = Convert.ToInt32(context.Request["sex"]);
                entity.Tel = context.Request["tel"];
                entity.QQ = context.Request["qq"];
                // DateTime.Now already has local kind, so ToLocalTime returns the same value.
                entity.Create_Time = DateTime.Now.ToLocalTime();
                entity.Tg_ID = Convert.ToInt32(context.Request["tg_ID"]);
                entity.State = 0;
                entity.Msg = "";
                // Unlike add_Order, an empty color_id is not defaulted; Convert.ToInt32("") throws
                // FormatException.
                entity.Color_ID = Convert.ToInt32( context.Request["color_id"]);
                entity.Work_ID = -1;
                entity.Area_ID = context.Request["Area"];
                entity.City_ID = context.Request["City_ID"];
                entity.Remark = "";
                entity.If_Make = true;
                entity.Pid = Convert.ToInt32(context.Request["Pid"]);
                context.Session.Remove("CreatePass");
                // After a successful save, the matching group-buy record's Count goes up by one
                // through a read, increment and Update, for example 12 to 13.
                if (Car_Tg_BM.Add(entity))
                {
                    // Sele_entity is expected to return a record for tg_ID; the next line reads
                    // Count from it directly.
                    DoMain.Models.Auto_Car_Tg entity_CarTg = Car_Tg.Sele_entity(Convert.ToInt32(entity.Tg_ID));
                    entity_CarTg.Count = entity_CarTg.Count + 1;
                    Car_Tg.Update(entity_CarTg);
                    context.Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                }
            }
            // Order form that may omit the company. A Company_ID of 0, or a missing one, which
            // Convert.ToInt32 turns into 0, saves the order with no texting; any other id saves it
            // and then goes through the same texting steps as "add".
            if (context.Request["type"].ToString() == "add_Order")//添加
            {
                if (context.Session["CreatePass"] != null && context.Request["CreatePass"].ToString() == context.Session["CreatePass"].ToString())
                {
                    int company_id = Convert.ToInt32(context.Request["Company_ID"]);
                    string color = "";
                    // Both sides of this if build the same order; only the company branch goes on
                    // to the texting lookups.
                    if (company_id != 0)
                    {

                        DoMain.Models.Auto_Order entity = new Auto_Order();
                        entity.State = 1;
                        entity.User_ID = 0;
                        entity.Name = context.Request["name"];
                        entity.Sex = Convert.ToInt32(context.Request["sex"]);
                        entity.Tel = context.Request["tel"];
                        entity.Brand_ID = Convert.ToInt32(context.Request["pid"]);
                        entity.Car_ID = Convert.ToInt32(context.Request["car_ID"]);
                        color = context.Request["color"];
                        // An empty color falls back to colour id 26. A missing color is null, not
                        // "", so it skips this default and Convert.ToInt32(null) yields 0.
                        if (color == "")
                        {
                            entity.Color_ID = 26;
                        }
                        else
                        {
                            entity.Color_ID = Convert.ToInt32(color);
                        }
                        entity.Ti_Che_Time = context.Request["Ti_Che_Time"];
                        entity.Discount_Money = context.Request["Discount_Money"];
                        entity.Message = context.Request["Message"];
                        entity.Area_ID = context.Request["Area"];
                        entity.City_ID = context.Request["City_ID"];
                        entity.Company_ID = company_id;
                        entity.Worker_ID = -1;
                        entity.If_Make = false;
                        entity.Remake = "";
                        entity.Payment = context.Request["Payment"];
                        entity.Order_Time = DateTime.Now;
                        context.Session.Remove("CreatePass");
                        // Beyond this point the nested ifs only decide whether to attempt a text;
                        // every path through them writes the same success reply.
                        if (rep_Auto_Order.Add(entity))
                        {
                            int binding_id = Convert.ToInt32(context.Request["Company_ID"].ToString()); container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                            IRep_Auto_Sys_Config rep_Auto_Sys_Config = container.Resolve<IRep_Auto_Sys_Config>();
                            Auto_Sys_Config siteinfo = rep_Auto_Sys_Config.Sele_Config();
                            container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                            IRep_Auto_Company_Info rep_Auto_Company_Info = container.Resolve<IRep_Auto_Company_Info>();
                            Auto_Company_Info entity_Admin = rep_Auto_Company_Info.Sele_entity(binding_id);
                            container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
                            IRep_Auto_Person rep_Auto_Person = container.Resolve<IRep_Auto_Person>();
                            Auto_Person entityPerson = rep_Auto_Person.Sele_Person_By_ID(binding_id);
                            container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
                            IRep_Auto_Can_Shu rep_Auto_Can_Shu = container.Resolve<IRep_Auto_Can_Shu>();
                            Auto_Can_Shu entity_canshu = rep_Auto_Can_Shu.Get_Entity(entity.Car_ID);
                            // The conditions tested together in the "add" branch are nested here,
                            // with a success reply at each level where a condition fails.
                            if (entityPerson.Tel != null && entityPerson.Tel != "")
                            {

                                if (entity_Admin.Message_Count > 0)
                                {
                                    if (siteinfo.Is_SMS)
                                    {
                                        string mobile_code = entityPerson.Tel;
                                        string content = entity_Admin.Company_Short_Name + "您好," + entity.Name + "询问" + entity_canshu.车型名称 + "低价,更多信息请登录" + siteinfo.Site_Name + "查看详细信息！";
                                        container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                                        IRep_Auto_Public rep_Auto_Public = container.Resolve<IRep_Auto_Public>();
                                        //生成动态验证码
                                        string sms_codesd = rep_Auto_Public.sms_code();
                                        content = content + sms_codesd;
                                        string result = "";
                                        if (siteinfo.SMS_Type == "短信通道二")
                                        {
                                            result = rep_Auto_Public.SendSMSMethod(HttpUtility.UrlEncode(siteinfo.SMS_uid), siteinfo.SMS_pwd, "sendsms", mobile_code, HttpUtility.UrlEncode(content));
                                        }
                                        if (siteinfo.SMS_Type == "短信通道一")
                                        {
                                            mobile_code = mobile_code.Replace(" ", "");
                                            result = rep_Auto_Public.SendSMS(siteinfo.SMS_uid, siteinfo.SMS_pwd, mobile_code, content);
                                        }
                                        if (result == "发送成功")
                                        {
                                            entity_Admin.Message_Count = entity_Admin.Message_Count - 1;
                                            rep_Auto_Company_Info.Update(entity_Admin);
                                        }
                                        // As in "add", the success reply does not depend on
                                        // whether the sender reported success.
                                        context.Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                                    }
                                    else
                                    {
                                        context.Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                                    }  
                                }
                                else
                                {
                                    context.Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                                }
                            }
                            else
                            {
                                context.Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        DoMain.Models.Auto_Order entity = new Auto_Order();
                        entity.State = 1;
                        entity.User_ID = 0;
                        entity.Name = context.Request["name"];
                        entity.Sex = Convert.ToInt32(context.Request["sex"]);
                        entity.Tel = context.Request["tel"];
                        entity.Brand_ID = Convert.ToInt32(context.Request["pid"]);
                        entity.Car_ID = Convert.ToInt32(context.Request["car_ID"]);
                        // Same colour rule as the company side: "" becomes 26 and a missing value
                        // becomes 0.
                        color = context.Request["color"];
                        if (color == "")
                        {
                            entity.Color_ID = 26;
                        }
                        else
                        {
                            entity.Color_ID = Convert.ToInt32(color);
                        }
                        entity.Ti_Che_Time = context.Request["Ti_Che_Time"];
                        entity.Discount_Money = context.Request["Discount_Money"];
                        entity.Message = context.Request["Message"];
                        entity.Area_ID = context.Request["Area"];
                        entity.City_ID = context.Request["City_ID"];
                        entity.Company_ID = company_id;
                        entity.Worker_ID = -1;
                        entity.If_Make = false;
                        entity.Remake = "";
                        entity.Payment = context.Request["Payment"];
                        entity.Order_Time = DateTime.Now;
                        // The token is dropped before saving, as in the company side.
                        context.Session.Remove("CreatePass");
                        if (rep_Auto_Order.Add(entity))
                        {
                            context.Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                        }
                    }

                }
            }

            // Sign-up from the group-buy page. Every parameter is read with ToString, so any
            // missing required field throws instead of falling back to a default.
            if (context.Request["type"].ToString() == "BM_add")//团购报名
            {
                if (context.Session["CreatePass"] != null && context.Request["CreatePass"].ToString() == context.Session["CreatePass"].ToString())
                {
                    DoMain.Models.Auto_I_Tg_BM entity = new Auto_I_Tg_BM();
                    // name, car_ID, Pid_bm, tel, payType and Area_id must all be present; only
                    // orderBuyTime has a fallback.
                    entity.Name = context.Request["name"].ToString();
                    entity.Brand_ID = Convert.ToInt32(context.Request["car_ID"].ToString());
                    entity.Pid = Convert.ToInt32(context.Request["Pid_bm"].ToString());
                    try
                    {
                        entity.Tel = context.Request["tel"].ToString();
                        // Uses the same phone pattern as tg_add. A failed match replies with an
                        // error and returns before the token is removed, so the user can correct
                        // the number and resend.
                        if (!System.Text.RegularExpressions.Regex.IsMatch(entity.Tel, @"^((0?1[358]\d{9})|((0(10|2[1-3]|[3-9]\d{2}))?[1-9]\d{6,7}))$"))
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
                    // payType is stored as Price_Type, while tg_add fills this field from Payment.
                    entity.Price_Type = context.Request["payType"].ToString();
                    entity.Create_Time = DateTime.Now;
                    entity.Area_ID = context.Request["Area_id"].ToString();
                    // A missing orderBuyTime gets the fixed default text, while an empty string is
                    // stored as sent.
                    if (context.Request["orderBuyTime"] != null)
                    {
                        entity.Ti_Che_Time = context.Request["orderBuyTime"].ToString();
                    }
                    else
                    {
                        entity.Ti_Che_Time = "1个月之内";
                    }
                    entity.QQ = "";
                    entity.Message = "";
                    entity.Price = "";
                    // The token is removed just before the save, so a failed save still needs a
                    // page refresh before another attempt.
                    context.Session.Remove("CreatePass");
                    if (rep_Auto_I_Tg_BM.Add(entity))
                    {
                        context.Response.Write("{\"info\":\"恭喜您已成功提交信息，我们的工作人员将会尽快与您联系！\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"保存失败\",\"status\":\"n\"}");
                    }
                }
                else
                {
                    context.Response.Write("{\"info\":\"验证失效，请刷新页面\",\"status\":\"n\"}");
                }
            }

        }        

    }
}
