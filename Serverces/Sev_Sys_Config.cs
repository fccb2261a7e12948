/*
 * Serves an admin back end over HTTP: it reads the "type" request value and runs one branch. The
 * branches save site settings, advertising slots, static page bodies, weibo settings or SMS
 * settings, send a test email, or back up, list, restore or delete database backups. Each request
 * builds its own Unity container and resolves the repositories it needs, so no state is kept
 * between requests. Most branches reply with a small JSON-style string holding "info" and
 * "status", and the backup branches reply with plain text. The settings branch may rewrite the
 * if_domain app setting in web.config. After a successful save it can rebuild the MVC route table
 * through RegisterRoutes. The email test branch goes through sendmail.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.Routing;
using System.Web.Mvc;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using System.Web.Configuration;
using System.Configuration;
using DomainRoute;
using System.Net.Mail;//发邮件的
using System.IO;
using System.Data.SqlClient;

using System.Net.NetworkInformation;
 

namespace Serverces
{
    /// <summary>
    /// Has no instance fields, and every value it uses is a local in ProcessRequest.
    /// IRequiresSessionState makes ASP.NET load the session for each request, with read and write
    /// access.
    /// </summary>
    public class Sev_Sys_Config : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Returning true lets ASP.NET reuse one instance for many requests. That holds only while
        /// the class keeps all per-request data in locals, as it does now.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Each "type" value is tested with its own string comparison, and the values are all
        /// distinct, so at most one branch writes a reply. An unknown or missing type produces an
        /// empty response body.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {

            // The container is created fresh on each call, so registrations never outlive the
            // request. Unity can also build the concrete classes resolved below without any
            // registration.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            container.RegisterType<IRep_Auto_About, Rep_Auto_About>();
            container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
            IRep_Auto_Sys_Wei_Bo rep_Auto_Weibo = container.Resolve<Rep_Auto_Sys_Wei_Bo>();
            IRep_Auto_About rep_s = container.Resolve<Rep_Auto_About>();
            // This is the only resolve here done through an interface, so it is the one that
            // depends on the registration above.
            IRep_Auto_Sys_Config rep_Auto_Sys_Config = container.Resolve<IRep_Auto_Sys_Config>();
            // The registration order is fine here, because Unity looks up a mapping when Resolve
            // is called, not when the container is created.
            container.RegisterType<IRep_Auto_Advertising, Rep_Auto_Advertising>();
            IRep_Auto_Advertising rep_Auto_photo = container.Resolve<Rep_Auto_Advertising>();
            // Without a type parameter the handler returns without writing anything.
            if (context.Request["type"] != null)
            {
                // Every field is read with .ToString() on the form value. A field missing from the
                // post makes the indexer return null and the call throws, so the settings form
                // must post every field listed here.
                if (context.Request["type"].ToString() == "Update")
                {

                    // This flag is set only when the stored if_domain value equals the submitted
                    // one. After a successful save it decides whether the routes are rebuilt.
                    bool domain = false;

                    Auto_Sys_Config Asc = new Auto_Sys_Config();
                    Asc.Email = context.Request.Form["Email"].ToString();
                    Asc.Email_Name = context.Request.Form["Email_Name"].ToString();
                    Asc.Email_Password = context.Request.Form["Email_Password"].ToString();
                    Asc.Email_Port = context.Request.Form["Email_Port"].ToString();
                    Asc.Email_Server = context.Request.Form["Email_Server"].ToString();
                    // Convert.ToInt32 throws a FormatException on empty or non-numeric text, so
                    // Pic_Size, Tou_Min_Du and the three 2car counts must arrive as whole numbers.
                    Asc.Pic_Size = Convert.ToInt32(context.Request.Form["Pic_Size"].ToString());
                    Asc.Shui_Yin_Text = context.Request.Form["Shui_Yin_Text"].ToString();
                    Asc.Site_Address = context.Request.Form["Site_Address"].ToString();
                    Asc.Site_Bbs_Url = context.Request.Form["Site_Bbs_Url"].ToString();
                    Asc.Site_Copy_Right = context.Request.Form["Site_Copy_Right"].ToString();
                    Asc.Site_Description = context.Request.Form["Site_Description"].ToString();
                    Asc.Site_Domain = context.Request.Form["Site_Domain"].ToString();
                    Asc.Site_Key_Words = context.Request.Form["Site_Key_Words"].ToString();
                    Asc.Site_Name = context.Request.Form["Site_Name"].ToString();
                    Asc.Site_Phone = context.Request.Form["Site_Phone"].ToString();
                    Asc.Site_QQ = context.Request.Form["Site_QQ"].ToString();
                    Asc.Site_Stat = context.Request.Form["Site_Stat"].ToString();
                    Asc.Site_Tel = context.Request.Form["Site_Tel"].ToString();
                    Asc.Site_Title = context.Request.Form["Site_Title"].ToString();
                    Asc.Map_x = context.Request.Form["Map_x"].ToString();
                    Asc.Map_y = context.Request.Form["Map_y"].ToString();
                    Asc.Tou_Min_Du = Convert.ToInt32(context.Request.Form["Tou_Min_Du"].ToString());
                    // These two are read through Request rather than Request.Form, so the value
                    // may also come from the query string or cookies.
                    Asc.Site_Bbs_tu_JS = context.Request["Site_Bbs_tu_JS"].ToString();
                    Asc.Site_Bbs_JS = context.Request["Site_Bbs_JS"].ToString();
                    // The posted field is named "Area", but it fills Area_ID.
                    Asc.Area_ID = context.Request.Form["Area"].ToString();
                    Asc.Site_400 = context.Request.Form["Site_400"].ToString();
                    Asc.uid_400 = context.Request.Form["uid_400"].ToString();
                    Asc.pwd_400 = context.Request.Form["pwd_400"].ToString();
                    Asc.Site_Violate_Url = context.Request.Form["Site_Violate_Url"].ToString();
                    Asc.Top7_2car = Convert.ToInt32(context.Request.Form["Top7_2car"].ToString());
                    Asc.Top15_2car = Convert.ToInt32(context.Request.Form["Top15_2car"].ToString());
                    Asc.Check_2car = Convert.ToInt32(context.Request.Form["Check_2car"].ToString());
                    Asc.Site_ershou_QQ = context.Request.Form["Site_ershou_QQ"].ToString();
                    Asc.Site_ershou_Tel = context.Request.Form["Site_ershou_Tel"].ToString();
                    Asc.QQ_qun = context.Request.Form["QQ_qun"].ToString();
                    Asc.QQ_cyh = context.Request.Form["QQ_cyh"].ToString();
                    // The form uses "0" to mean enabled. Any other value, including a missing
                    // field, gives false. The same convention applies to the watermark, domain,
                    // 400, photo check and 400-number flags that follow.
                    if (context.Request.Form["Person_2car_Check"] == "0")
                    {
                        Asc.Person_2car_Check = true;
                    }
                    else
                    {
                        Asc.Person_2car_Check = false;
                    }

                    if (context.Request.Form["Shui_Yin_Type_Wen"] == "0")
                    {
                        Asc.Shui_Yin_Type_Wen = true;
                    }
                    else
                    {
                        Asc.Shui_Yin_Type_Wen = false;
                    }

                    if (context.Request.Form["If_Domain"] == "0")
                    {
                        if (Asc.Site_Domain.Length > 11)
                        {
                            if (Asc.Site_Domain.ToString().Substring(0, 11) != "http://www.")
                            {
                                context.Response.Write("{\"info\":\"无法启用二级域名\",\"status\":\"n\"}");
                                return;
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"域名不规范\",\"status\":\"n\"}");
                            return;
                        }
                    }

                    // This opens the web.config at the application root so that the if_domain app
                    // setting can be compared and, in one case, rewritten.
                    Configuration configs = WebConfigurationManager.OpenWebConfiguration("~");

                    // This requires an if_domain key under appSettings. If the key is missing,
                    // .Value is read from null and throws.
                    if (configs.AppSettings.Settings["if_domain"].Value != context.Request.Form["If_Domain"])
                    {
                        if (context.Request.Form["If_Domain"] == "0")
                        {
                            Asc.If_Domain = true;
                        }
                        else
                        {
                            Asc.If_Domain = false;
                        }
                    }
                    else
                    {
                        // When the stored value equals the submitted value, the stored value is
                        // flipped. A submitted "0" over a stored "0" saves "1" and sets If_Domain
                        // true, and a submitted "1" over a stored "1" saves "0". When the two
                        // differ, the file is left untouched and only the database flag follows
                        // the form.
                        domain = true;
                        if (context.Request.Form["If_Domain"] == "0")
                        {
                            Asc.If_Domain = true;
                            // web.config is saved here, before the database update runs. If the
                            // update later returns zero, the file has already been changed.
                            configs.AppSettings.Settings["if_domain"].Value = "1";
                            configs.Save();
                        }
                        else
                        {
                            Asc.If_Domain = false;
                            configs.AppSettings.Settings["if_domain"].Value = "0";
                            configs.Save();
                        }
                    }

                    // Like the other flags, "0" turns the watermark on.
                    if (context.Request.Form["Is_Shui_Yin"] == "0")
                    {
                        Asc.Is_Shui_Yin = true;
                    }
                    else
                    {
                        Asc.Is_Shui_Yin = false;
                    }
                    if (context.Request.Form["Is_400"] == "0")
                    {
                        Asc.Is_400 = true;
                    }
                    else
                    {
                        Asc.Is_400 = false;
                    }

                    if (context.Request.Form["Auto_photo_Check"] == "0")
                    {
                        Asc.Auto_photo_Check = true;
                    }
                    else
                    {
                        Asc.Auto_photo_Check = false;
                    }

                    // This is read only after the domain checks pass, so an early return skips the
                    // whole save.
                    Asc.WEBID_800 = context.Request.Form["WEBID_800"].ToString();

                    // Update_Sys_config must return a positive number for the save to count as a
                    // success. Zero or less gives the failure reply.
                    if (rep_Auto_Sys_Config.Update_Sys_config(Asc) > 0)
                    {
                        if (domain)
                        {
                            // The route table is rebuilt only after the database write succeeds,
                            // and only on the flip path above.
                            RegisterRoutes(RouteTable.Routes);
                        }

                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                // Each Page_* branch stores the rich-text body under a key string equal to its
                // type value. Adding another static page means adding a block with its own key.
                if (context.Request["type"].ToString() == "Page_About")
                {
                    string str = "";
                    // editorValue is optional. When it is absent, an empty string is passed to
                    // Update, which stores an empty body rather than rejecting the request.
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    // This repository Update returns a bool, unlike the int-returning updates in
                    // the other branches.
                    if (rep_s.Update("Page_About", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                // Saves all advertising slot texts in one object. Each of the 22 fields must be
                // present in the form, or ToString on null throws before the update.
                if (context.Request["type"].ToString() == "Update_Advertising")
                {
                    // This Asc is a separate local from the one in the settings branch, because
                    // each is scoped to its own block.
                    Auto_Advertising Asc = new Auto_Advertising();

                    Asc.home_Advertising1 = context.Request.Form["home_Advertising1"].ToString();
                    Asc.home_Advertising2 = context.Request.Form["home_Advertising2"].ToString();
                    Asc.home_Advertising3 = context.Request.Form["home_Advertising3"].ToString();
                    Asc.home_Advertising4 = context.Request.Form["home_Advertising4"].ToString();
                    Asc.home_Advertising5 = context.Request.Form["home_Advertising5"].ToString();
                    Asc.home_Advertising6 = context.Request.Form["home_Advertising6"].ToString();
                    Asc.home_Advertising7 = context.Request.Form["home_Advertising7"].ToString();
                    Asc.home_Advertising8 = context.Request.Form["home_Advertising8"].ToString();
                    Asc.home_Advertising9 = context.Request.Form["home_Advertising9"].ToString();
                    Asc.home_Advertising10 = context.Request.Form["home_Advertising10"].ToString();

                    Asc.car_Advertising1 = context.Request.Form["car_Advertising1"].ToString();
                    Asc.car_Advertising2 = context.Request.Form["car_Advertising2"].ToString();
                    Asc.car_Advertising3 = context.Request.Form["car_Advertising3"].ToString();

                    Asc.news_Advertising1 = context.Request.Form["news_Advertising1"].ToString();
                    Asc.news_Advertising2 = context.Request.Form["news_Advertising2"].ToString();
                    Asc.news_Advertising3 = context.Request.Form["news_Advertising3"].ToString();
                    Asc.news_Advertising4 = context.Request.Form["news_Advertising4"].ToString();

                    Asc.car2_Advertising1 = context.Request.Form["car2_Advertising1"].ToString();
                    Asc.car2_Advertising2 = context.Request.Form["car2_Advertising2"].ToString();
                    Asc.photo_Advertising1 = context.Request.Form["photo_Advertising1"].ToString();
                    Asc.all_Advertising1 = context.Request.Form["all_Advertising1"].ToString();
                    Asc.tg_Advertising1 = context.Request.Form["tg_Advertising1"].ToString();


                    // The call goes through rep_Auto_photo, which was resolved from
                    // Rep_Auto_Advertising. Success again means a positive return value.
                    if (rep_Auto_photo.Update_Sys_Advertising(Asc) > 0)
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // Same flow as Page_About, with the key "Page_Service".
                if (context.Request["type"].ToString() == "Page_Service")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Service", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // Same flow, with the key "Page_Advertising". This only touches the page body
                // stored through rep_s, not the slot values saved by Update_Advertising.
                if (context.Request["type"].ToString() == "Page_Advertising")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Advertising", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // Same flow, with the key "Page_Contact".
                if (context.Request["type"].ToString() == "Page_Contact")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Contact", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                if (context.Request["type"].ToString() == "Page_Certificates")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Certificates", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                if (context.Request["type"].ToString() == "Page_Copyright")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Copyright", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // Same flow, with the key "Page_Huoban".
                if (context.Request["type"].ToString() == "Page_Huoban")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Huoban", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                if (context.Request["type"].ToString() == "Page_Jobs")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Jobs", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                if (context.Request["type"].ToString() == "Page_Joinus")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Joinus", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                if (context.Request["type"].ToString() == "Page_Payment")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Payment", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                if (context.Request["type"].ToString() == "Page_SiteMaps")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_SiteMaps", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                if (context.Request["type"].ToString() == "Page_Terms")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_Terms", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // The three Page_BM_* branches follow the same pattern with their own keys.
                if (context.Request["type"].ToString() == "Page_BM_huodong")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_BM_huodong", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                if (context.Request["type"].ToString() == "Page_BM_tishi")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_BM_tishi", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // This is the last of the rich-text page branches. Its key is "Page_BM_wenti".
                if (context.Request["type"].ToString() == "Page_BM_wenti")
                {
                    string str = "";
                    if (context.Request["editorValue"] != null)
                    {
                        str = context.Request["editorValue"].ToString();
                    }
                    if (rep_s.Update("Page_BM_wenti", str))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // Weibo settings are written with ID fixed at 1, so this branch always targets
                // that one record.
                if (context.Request["type"].ToString() == "Update_Wei_BO")
                {
                    Auto_Sys_Wei_Bo A_S_Wb = new Auto_Sys_Wei_Bo();
                    A_S_Wb.ID = 1;
                    // These fields are read through Request, so they may come from the query
                    // string or the form. A missing one throws before the update.
                    A_S_Wb.Disuss = context.Request["Disuss"].ToString();
                    A_S_Wb.Guan_Zhu = context.Request["Guan_Zhu"].ToString();
                    A_S_Wb.Wei_Hang_Qing = context.Request["Wei_Hang_Qing"].ToString();
                    A_S_Wb.Wei_Zi_Xun = context.Request["Wei_Zi_Xun"].ToString();
                    A_S_Wb.share = context.Request["share"].ToString();
                    A_S_Wb.share_right = context.Request["share_right"].ToString();

                    if(rep_Auto_Weibo.Update(A_S_Wb))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // Saves only the SMS fields. The other properties of the new Auto_Sys_Config keep
                // their default values when they are passed to Update_Sms.
                if (context.Request["type"].ToString() == "Update_SMS")
                {
                    Auto_Sys_Config Asc = new Auto_Sys_Config();
                    
                    Asc.SMS_uid = context.Request.Form["SMS_uid"].ToString();
                    Asc.SMS_pwd = context.Request.Form["SMS_pwd"].ToString();
                    Asc.SMS_Type = context.Request.Form["SMS_Type"].ToString();

                    // This flag uses the opposite convention from the settings branch: "0"
                    // disables SMS and any other value enables it.
                    if (context.Request.Form["Is_SMS"] == "0")
                    {
                        Asc.Is_SMS = false;
                    }
                    else
                    {
                        Asc.Is_SMS = true;
                    }

                    if (rep_Auto_Sys_Config.Update_Sms(Asc))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // Sends a test message with the values typed into the form. Because they are not
                // read from the stored configuration, unsaved settings can be tried.
                if (context.Request["type"].ToString() == "emaitest")
                {
                    // A missing parameter throws here, outside the try block. The client then gets
                    // an error page instead of a status reply.
                    string Asc_Email = context.Request["username"].ToString();
                    string Asc_Email_Password = context.Request["password"].ToString();
                    string Asc_Email_Server = context.Request["service"].ToString();
                    string Asc_Email_url = context.Request["recuser"].ToString();
                    string Asc_Subject = context.Request["sub"].ToString();
                    string Asc_Body = context.Request["str"].ToString();

                    try
                    {
                        sendmail(Asc_Email, Asc_Email_Password, Asc_Email_Server, Asc_Email_url, Asc_Subject, Asc_Body);
                        context.Response.Write("{\"info\":\"发送成功\",\"status\":\"y\"}");
                    }
                    catch
                    {
                        // The failure reply uses an uppercase "N" status, while the other branches
                        // use "n". A client that compares case-sensitively needs to allow for
                        // both.
                        context.Response.Write("{\"info\":\"发送失败\",\"status\":\"N\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "data_backup_pt")
                {
                    // Registering IRep_Auto_Sys_Config again only replaces the mapping made
                    // earlier in this request's container.
                    container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                    container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                    IRep_Auto_Public rep_Auto_Public = container.Resolve<Rep_Auto_Public>();
                    IRep_Auto_Sys_Config rep_Sys_Config = container.Resolve<Rep_Auto_Sys_Config>();
                    // The value returned by Sele_Config is not kept.
                    rep_Sys_Config.Sele_Config();
                    // RndNum(8) supplies the suffix that makes the backup folder name differ from
                    // others created on the same day.
                    String file_Name = rep_Auto_Public.RndNum(8);
                    // The date part joins year, month and day without zero padding, so month 1
                    // with day 12 and month 11 with day 2 both give "112" after the year. The
                    // random suffix is what keeps such folders apart.
                    String filePath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + @"data/Backup/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + "_" + file_Name + @"/";

                    // CreateDirectory also creates any missing parent folders and does nothing if
                    // the folder already exists.
                    System.IO.Directory.CreateDirectory(filePath);// 创建文件，用来备份  
                    string efctp = rep_Auto_Public.strEFCTP();
                    // The connection string is split on ";" and its parts are read by position: 0
                    // is Data Source, 1 is Initial Catalog and 5 is password. That ordering is
                    // required, and fewer than six non-empty parts throws an
                    // IndexOutOfRangeException.
                    string[] s_split = efctp.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    string Data_Source = s_split[0].ToString();
                    Data_Source = Data_Source.Replace("Data Source=", "");
                    string Initial_Catalog = s_split[1].ToString();
                    Initial_Catalog = Initial_Catalog.Replace("Initial Catalog=", "");
                    string Data_Password = s_split[5].ToString();
                    Data_Password = Data_Password.Replace("password=", "");
                    // Only Initial_Catalog goes into the BACKUP DATABASE command. The disk path is
                    // opened by the database server process, so the folder must be writable by
                    // that service account on that machine.
                    string Backupinfo = "backup database " + Initial_Catalog + " to disk='" + filePath + "sql_data.bak'";   //备份数据库的代码
                    int result = 0;
                    try
                    {
                        using (SqlConnection conn = new SqlConnection(efctp))
                        {
                            conn.Open();
                            SqlCommand cmd = new SqlCommand(Backupinfo, conn);
                            // A backup can take much longer than the default 30-second command
                            // timeout, so the limit is raised to 300 seconds.
                            cmd.CommandTimeout = 300;
                            cmd.ExecuteNonQuery();
                            conn.Close();
                        }
                        // result becomes 1 only when the open and the backup command both finish
                        // without an exception. Any failure lands in the catch and leaves it at 0.
                        result = 1;
                    }
                    catch
                    {
                        result = 0;
                    }

                    // One of two result messages is written first. The completion message below is
                    // then always appended, so the client receives the two texts joined together.
                    if (result > 0)
                    {
                        context.Response.Write("数据库恢复完成");
                    }
                    else
                    {
                        context.Response.Write("数据库恢复失败");
                    }
                    context.Response.Write("数据库备份完成");

                }
                else if (context.Request["type"].ToString() == "data_backup_search")
                {
                    // pageindex is 1-based, with 15 entries per page. Page 3 starts at offset (3 -
                    // 1) * 15 = 30.
                    int page_index = Convert.ToInt32(context.Request["pageindex"].ToString());
                    int count_i = 0;
                    if (page_index != 1)
                    {
                        count_i = (page_index - 1) * 15;
                    }
                    else
                    {
                        count_i = 0;
                    }
                    String[] backupFilePath = null;
                    String filePath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + @"data/Backup/";
                    // GetFileSystemEntries returns both files and folders under data/Backup, in
                    // the order the file system gives them, with no sorting here. It throws if the
                    // folder does not exist.
                    backupFilePath = Directory.GetFileSystemEntries(filePath);
                    int file_count = backupFilePath.Length;
                    string info = "";
                    if (file_count > 0)
                    {
                        info = "[";
                        if (file_count > 15)
                        {
                            // The page count is the count divided by 15, rounded up. For 31
                            // entries, 2.066 converts to 2, and because 2.066 > 2 it is bumped to
                            // 3. For 44 entries, 2.933 rounds to 3 and is not greater than 3, so
                            // it stays 3. For 45 entries, 3.0 stays 3.
                            double file_count_page = Convert.ToDouble(file_count) / Convert.ToDouble(15);
                            int file_count_page_i = Convert.ToInt32(file_count_page);
                            if (file_count_page > file_count_page_i)
                            {
                                file_count_page_i = file_count_page_i + 1;
                            }
                            int yy = -1;
                            for (int ii = count_i; ii < (count_i + 15); ii++)
                            {
                                yy++;
                                // This guard cuts the last page short. With 31 entries, page 3
                                // emits only index 30.
                                if (file_count > ii)
                                {
                                    // The base path is removed, so filesname holds only the entry
                                    // name. Each object repeats the total page count and entry
                                    // count for the client's pager.
                                    info = info + "{\"filesname\":\"" + backupFilePath[ii].ToString().Replace(filePath, "") + "\",\"pagecount\":\"" + file_count_page_i + "\",\"count\":\"" + file_count + "\"},";
                                }
                            }
                        }
                        else
                        {
                            // With 15 or fewer entries, every entry is returned with pagecount
                            // "1", whatever pageindex was requested.
                            for (int ii = 0; ii < file_count; ii++)
                            {
                                info = info + "{\"filesname\":\"" + backupFilePath[ii].ToString().Replace(filePath, "") + "\",\"pagecount\":\"1\",\"count\":\"" + file_count + "\"},";
                            }
                        }
                        // Drops the trailing comma left by the last appended object before the
                        // array is closed.
                        info = info.Substring(0, info.Length - 1);
                        info = info + "]";
                    }
                    else
                    {
                        // An empty backup folder gets a single object with pagecount "0", so the
                        // client can show an empty pager.
                        info = "[{\"pagecount\":\"0\"}]";
                    }
                    context.Response.Write(info);
                }
                else if (context.Request["type"].ToString() == "data_backup_back")
                {
                    container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                    IRep_Auto_Public rep_Auto_Public = container.Resolve<Rep_Auto_Public>();
                    String file_Name = context.Request["filename"].ToString();
                    // filename names the backup folder, as listed by data_backup_search. The
                    // restore reads sql_data.bak inside it.
                    String filePath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + @"data/Backup/" + file_Name + @"/";
                    string efctp = rep_Auto_Public.strEFCTP();
                    string[] s_split = efctp.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    string Data_Source = s_split[0].ToString();
                    Data_Source = Data_Source.Replace("Data Source=", "");
                    string Initial_Catalog = s_split[1].ToString();
                    Initial_Catalog = Initial_Catalog.Replace("Initial Catalog=", "");
                    string Data_Password = s_split[5].ToString();
                    Data_Password = Data_Password.Replace("password=", "");
                    // "use master" moves the connection off the target database, since a database
                    // cannot be restored while the session is using it. WITH REPLACE overwrites
                    // the existing database. Single quotes in the path are doubled to keep the
                    // T-SQL string literal intact.
                    string info = "use  master restore database " + Initial_Catalog + " from disk='" + filePath.Replace("'", "''") + "sql_data.bak' WITH REPLACE";
                    int result = 0;
                    // ExeSql runs the command on the same connection string, and a positive result
                    // is treated as a completed restore.
                    result = rep_Auto_Public.ExeSql(info, efctp);
                    if (result > 0)
                    {
                        context.Response.Write("数据库恢复完成");
                    }
                    else
                    {
                        context.Response.Write("数据库恢复失败");
                    }

                }
                else if (context.Request["type"].ToString() == "data_backup_delete")
                {
                    // str_ID is a comma-separated list of backup folder names, typically the
                    // checked boxes of the list. No reply text is written for this branch.
                    string filePath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + @"data/Backup/";
                    String delete_file = context.Request["str_ID"].ToString();
                    string[] str_id = delete_file.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    for (int ii = 0; ii < str_id.Length; ii++)
                    {
                        // "on" is skipped because it is the value a checkbox without a value
                        // attribute posts, such as a select-all box. The path test compares parent
                        // folders: "x" resolves to data/Backup/x, whose parent matches
                        // data/Backup, so it passes. "../x" resolves under data and "a/b" under
                        // data/Backup/a, so both are skipped. Only single-level names inside the
                        // backup folder are deleted.
                        if (str_id[ii].ToString() != "on" && str_id[ii].ToString() != "" && System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath + str_id[ii])) == System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath)))
                        {
                            if (System.IO.Directory.Exists(filePath + @"" + str_id[ii].ToString()))
                            {
                                // The delete is recursive and builds its path from
                                // MapPath("/data/Backup/"), the site root. The existence check
                                // above used the application path, so the two point at the same
                                // folder only when the application runs at the site root.
                                System.IO.Directory.Delete(HttpContext.Current.Server.MapPath("/data/Backup/") + str_id[ii].ToString(), true);
                            }
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "regist")
                {
                    // Passes URL-decoded credentials to registSMS and writes its returned text
                    // back unchanged. Any exception becomes a plain failure message.
                    container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                    IRep_Auto_Public rep_Auto_Public = container.Resolve<Rep_Auto_Public>();
                    String username = HttpUtility.UrlDecode(context.Request.Form["username"]);
                    String password = HttpUtility.UrlDecode(context.Request.Form["password"]);
                    try
                    {
                        String info1 = rep_Auto_Public.registSMS(username, password);
                        context.Response.Write(info1);
                    }
                    catch
                    {
                        context.Response.Write("注册失败");
                    }
                }
            }
        }

        /// <summary>
        /// MVC matches routes in the order they were added, so the specific patterns are added
        /// before the generic {controller} patterns. The trim loop counts and removes through
        /// RouteTable.Routes, while the new routes go into the routes argument, so the caller must
        /// pass RouteTable.Routes for both to affect one table. With 25 routes, index 10 is removed
        /// 15 times, leaving 10.
        /// </summary>
        public void RegisterRoutes(RouteCollection routes)
        {
            //只保留前10个路由（8个区域路由和2个忽略路由）
            for (int i = RouteTable.Routes.Count; i > 10; i--)
            {
                RouteTable.Routes.RemoveAt(10);
            }

            // A URL such as news/list/5 goes to the xinwen controller's list action, with id
            // optional.
            routes.MapRoute("Default1",
                "news/list/{id}",
                new { controller = "xinwen", action = "list", id = UrlParameter.Optional },
                new[] { "SeldaNor.Controllers" }
            );

            // tg and huodong URLs map to their own controllers, with index as the default action.
            routes.MapRoute("Default17", "tg/{action}/{id}", new { controller = "tg", action = "index", id = UrlParameter.Optional }, new[] { "SeldaNor.Controllers" });
            routes.MapRoute("Default18", "huodong/{action}/{id}", new { controller = "huodong", action = "index", id = UrlParameter.Optional }, new[] { "SeldaNor.Controllers" });

            routes.MapRoute("Default2",
                "news/company/{id}",
                new { controller = "xinwen", action = "company", id = UrlParameter.Optional },
                new[] { "SeldaNor.Controllers" }
            );

            // In company URLs, the id comes before the action, so company/7/about passes id 7 to
            // the about action.
            routes.MapRoute("Default3",
                "company/{id}/{action}",
                new { controller = "company", action = "Index", id = UrlParameter.Optional },
                new[] { "SeldaNor.Controllers" }
            );

            // Routes added by Register_Start land after the fixed routes above and before the
            // generic patterns below, so they are matched ahead of the generic ones.
            RouteRegister Rr = new RouteRegister();
            Rr.Register_Start(routes);

            // The id segment must be digits, and page has no default, so the URL needs all four
            // segments. car/15/detail/2 matches, while car/abc/detail/2 fails the constraint and
            // falls through to the next route.
            routes.MapRoute(
                "Default4", // Route name
                "{controller}/{id}/{action}/{page}", // URL with parameters
                    new { controller = "Home", action = "Index", id = UrlParameter.Optional },
                    new { id = "\\d+" },
                    new[] { "SeldaNor.Controllers" }
            );

            // The general controller/action/id pattern. Every segment has a default, so it also
            // matches short URLs such as the site root.
            routes.MapRoute(
                "Default5", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                    new { controller = "Home", action = "index", id="" },
                    new[] { "SeldaNor.Controllers" }
            );


            // Because this comes after Default5, any URL that both patterns could match is taken
            // by Default5 first.
            routes.MapRoute(
            "Default6",
            "{controller}/{id}/{action}",
            new { controller = "Home", action = "Index", id = "" },
            new[] { "SeldaNor.Controllers" }
            );
        }

        /// <summary>
        /// Does nothing at all when username or recuser is null, so the caller still reports
        /// success in that case. Errors from the SMTP client propagate to the caller.
        /// </summary>
        public void sendmail(string username, string password, string service, string recuser, string sub, string str)
        {
            if (username != null && recuser != null)
            {
                // Only the host is given here and no port is set, so the client's default port
                // applies.
                SmtpClient client = new SmtpClient(service);
                client.Credentials = new System.Net.NetworkCredential(username, password);
                client.DeliveryMethod = SmtpDeliveryMethod.Network;
                // The login name is also used as the sender address, so username must be a valid
                // email address, or MailMessage throws a FormatException.
                MailMessage message = new MailMessage(username, recuser, sub, str);
                message.BodyEncoding = System.Text.Encoding.UTF8;
                // The body is sent as HTML in UTF-8, so markup typed into the test form is
                // rendered by the mail client.
                message.IsBodyHtml = true;
                try
                {
                    client.Send(message);
                }
                catch (System.Exception)
                {
                    // A bare throw rethrows the original exception with its stack trace. The email
                    // test branch catches it and replies with its failure status.
                    throw;
                }
            }
        }
    }
}
