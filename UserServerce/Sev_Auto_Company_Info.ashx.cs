/*
 * Serves the company back office's AJAX calls in one HTTP handler. The "type" request value picks
 * one action: updating company profile, contact, map, image, avatar and phone fields, changing
 * passwords, registering a new account, resetting a forgotten password by email, or uploading a
 * picture. Most actions key on the user ID held in session and write a small JSON reply with a
 * status of "y" or "n". When "type" is absent, a "name" value instead drives a plain-text check of
 * the current password. A Unity container built on each request supplies the repositories, and two
 * private helpers create the reset password and send the reset email.
 */
using System;
using System.Linq;
using System.Web;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace UserServerce
{
    /// <summary>
    /// Needs session state because both the logged-in user ID and the registration captcha text are
    /// read from the ASP.NET session.
    /// </summary>
    public class Sev_Auto_Company_Info : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests. ProcessRequest keeps all
        /// its state in locals, and the class has no instance fields.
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
            int user1 = 0;
            // Convert.ToInt32 turns a missing session value into 0, so an anonymous request runs
            // with user 0. Of all the actions, only Add_Pic rejects that value explicitly.
            int user = Convert.ToInt32(System.Web.HttpContext.Current.Session["d_User_ID"]);
            // A fresh container is built and filled on every request. Registering the same
            // interface twice just replaces the earlier mapping with the same class.
            IUnityContainer ioc = new UnityContainer();
            ioc.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            ioc.RegisterType<IRep_EncryptPassword, Rep_EncryptPassword>();
            ioc.RegisterType<DoMain.IRepository.IRep_Auto_Person, Rep_Auto_Person>();
            ioc.RegisterType<DoMain.IRepository.IRep_Auto_Login, Rep_Auto_Login>();
            ioc.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            ioc.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            ioc.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            ioc.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            ioc.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            ioc.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            ioc.RegisterType<IRep_Auto_Teacher, Rep_Auto_Teacher>();
            // Concrete repository classes are resolved directly, so each variable holds its own
            // repository instance. For example, login and login1 are separate objects of the same
            // type.
            IRep_Auto_Company_Pic pic = ioc.Resolve<Rep_Auto_Company_Pic>();
            IRep_Auto_Company_Info info1 = ioc.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Person person = ioc.Resolve<Rep_Auto_Person>();
            IRep_Auto_Login login = ioc.Resolve<Rep_Auto_Login>();
            IRep_EncryptPassword entype = ioc.Resolve<Rep_EncryptPassword>();
            IRep_Auto_Company_Worker worker = ioc.Resolve<Rep_Auto_Company_Worker>();
            IRep_Auto_Login login1 = ioc.Resolve<Rep_Auto_Login>();
            IRep_Auto_Person person1 = ioc.Resolve<Rep_Auto_Person>();
            IRep_Auto_Company_Info info2 = ioc.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Sys_Config config = ioc.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Teacher teacher = ioc.Resolve<Rep_Auto_Teacher>();

            // Each branch compares "type" to one literal. A value matching none of them writes
            // nothing, and the response body stays empty.
            if (context.Request["type"] != null)
            {
                //修改品牌管理
                if (context.Request["type"].ToString() == "Edit_BrandManage")
                {
                    Auto_Company_Info entity = new Auto_Company_Info();
                    entity.Brand = context.Request["brand_ID"].ToString();
                    entity.User_ID = user;
                    if (info2.Update_Brand(entity))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //修改车型管理
                else if (context.Request["type"].ToString() == "Edit_CarManage")
                {
                    // The car value is passed to the repository as the raw request string, along
                    // with the session user.
                    string entity = context.Request["Car_ID"].ToString();
                    if (info2.Update_Car(user, entity))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //公司简述
                else if (context.Request["type"].ToString() == "Edit_CompanyIntroduction")
                {
                    Auto_Company_Info entity = new Auto_Company_Info();
                    entity.User_ID = user;
                    entity.Company_Name = context.Request["Company_Name"].ToString();
                    entity.Company_Short_Name = context.Request["Company_Short_Name"].ToString();
                    entity.Company_Memo = context.Request["editorValue"].ToString();
                    if (info2.Update_Company_About(entity))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //公司联系方式
                else if (context.Request["type"].ToString() == "Edit_Contect")
                {
                    Auto_Company_Info entity = new Auto_Company_Info();
                    Auto_Login sys = new Auto_Login();
                    Auto_Person sup = new Auto_Person();
                    entity.Shou_Hou_Tel = context.Request["Shou_Hou_Tel"].ToString();
                    entity.Xiao_Shou_Tel = context.Request["Xiao_Shou_Tel"].ToString();
                    sup.User_ID = user;
                    sup.Email = context.Request["Email"].ToString();
                    sup.Name = context.Request["Hr_Person"].ToString();
                    entity.User_ID = user;
                    entity.Address = context.Request["Address"].ToString();
                    sys.User_ID = user;
                    sys.Area_ID = context.Request["Area_ID"].ToString();
                    // The company row and the login area are updated first. Because &&
                    // short-circuits, the login update is skipped if the company update fails. The
                    // person row is updated only when both succeed, and nothing already written is
                    // undone on a later failure.
                    if (info2.Update_Contect(entity) && login1.Update_Contect(sys))
                    {
                        if (person1.Update_Contect(sup))
                        {
                            context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //地图名片
                else if (context.Request["type"].ToString() == "Edit_MapCard")
                {
                    Auto_Company_Info info = new Auto_Company_Info();
                    info.Map_x = context.Request["Map_x"].ToString();
                    info.Map_y = context.Request["Map_y"].ToString();
                    info.User_ID =user;
                    if (info2.Update_Map(info))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //注册
                else if (context.Request["type"].ToString() == "register")
                {
                    // The lock covers the whole try/catch. Registrations in this process therefore
                    // run one at a time, so two requests cannot read the same highest ID and reuse
                    // it.
                    lock (Rep_Auto_Login.New_User_Lock)
                    try
                    {   
                        //验证码
                        if (context.Request["seccode"].ToLower() != context.Session["reg_gif"].ToString().ToLower())
                        {
                            // The captcha is removed on failure as well as on success, so each
                            // generated image can be used for only one attempt.
                            context.Session.Remove("reg_gif");
                            context.Response.Write("{\"info\":\"验证码错误\",\"status\":\"n\"}");
                            return;
                        }
                        context.Session.Remove("reg_gif");
                        Auto_Company_Info info = new Auto_Company_Info();
                        Auto_Login login2 = new Auto_Login();
                        login2.User_Name = context.Request["User_Name"].ToString();
                        login2.User_Type = Convert.ToInt32(context.Request["Company_Type"].ToString());
                        // Only the MD5 form produced by the encryption repository is stored. The
                        // login and ChangePassword branches hash their input the same way before
                        // comparing.
                        login2.Pass_Word = entype.EncryptPassword(context.Request["Pass_Word"].ToString(), "MD5");
                        login2.Last_Login_Time = DateTime.Now.ToLocalTime();
                        login2.Area_ID = context.Request["city"].ToString();
                        login2.If_Vip = false;
                        DateTime now = DateTime.Now;
                        now.ToLocalTime();
                        info.Vip_Begin_Time = DateTime.Now.ToLocalTime();
                        info.Vip_End_Time = DateTime.Now.ToLocalTime();
                        login2.If_Post = false;
                        login2.Active_Value = 0;
                        login2.Reg_Time = DateTime.Now.ToLocalTime();
                        login2.If_Disable = false;
                        login2.If_Check = false;
                        login2.Count = 0;
                        // The new ID is taken as the current highest ID plus one and set
                        // explicitly, rather than left to the database. The surrounding lock is
                        // what keeps this read-then-insert pair from racing within this process.
                        int id = login.Sele_ID() + 1;//获取自增id,解决自增不连续现象
                        login2.User_ID = id;
                        // The ID is copied to user1 before any insert, so the catch block and the
                        // person-failure branch know which rows to delete.
                        user1 = id;
                        if (login.Add(login2))
                        {
                                Auto_Person person2 = new Auto_Person();
                                person2.User_ID = login2.User_ID;
                                person2.Name = context.Request["Name"].ToString();
                                person2.Sex = 1;
                                person2.Email = context.Request["Email"].ToString();
                                person2.Tel = context.Request["Xiao_Shou_Tel"].ToString();
                                if (person.Add(person2))
                                {
                                    info.Address = context.Request["Address"].ToString();
                                    info.User_ID = person2.User_ID;
                                    // A new company starts unchecked, not on top, with no message
                                    // credits, and with a fixed default picture, map position and
                                    // theme.
                                    info.Company_Check = false;
                                    info.Company_Memo = "";
                                    info.Company_Name = context.Request["Company_Name"].ToString();
                                    info.Company_Short_Name ="";
                                    info.If_Top = false;
                                    info.Top_Begin_Time = DateTime.Now.ToLocalTime();
                                    info.Top_End_Time = DateTime.Now.ToLocalTime();
                                    info.If_400 = false;
                                    info.Message_Count = 0;
                                    info.User_Pic_Path = "../../../../uploadfile/dealer/default.gif";
                                    info.Brand = "";
                                    info.Map_x = "121.167787";
                                    info.Map_y = "30.036357";
                                    info.Shou_Hou_Tel = "";
                                    info.Tel_Check = false;
                                    info.Theme_ID = 4;
                                    info.Xiao_Shou_Tel = "";
                                    // The company row reuses the user ID given to the login and
                                    // person rows, so all rows for one account share that key.
                                    if (info1.Add(info))
                                    {
                                        // Because || short-circuits, teacher.Add runs only for
                                        // user type 14. For any other type, the outcome depends on
                                        // the picture row alone.
                                        Auto_Company_Pic pi = new Auto_Company_Pic();
                                        pi.User_ID = info.User_ID;
                                        //教练（会员类型14）：同时添加所选驾校的老师，待驾校审核
                                        if (pic.Add(pi) && (login2.User_Type != 14 || teacher.Add(new Auto_Teacher { Teacher_ID = login2.User_ID, User_Name = login2.User_Name, Pass_Word = login2.Pass_Word, Company_ID = Convert.ToInt32(context.Request["Company"]), Name = person2.Name, Tel = person2.Tel, Email = person2.Email, Area_ID = login2.Area_ID, Pic_path = "", Create_Time = login2.Reg_Time, Last_Time = login2.Reg_Time })))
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
                                else
                                {
                                    // Only the login row exists at this point, so only it is
                                    // deleted before reporting failure.
                                    login.Dele(user1);
                                    context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                                }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception removes whatever company, person and login rows exist for
                        // user1. No reply is written on this path.
                        info1.Dele(user1);
                        person.Dele(user1);
                        login.Dele(user1);                      
                    }
                }
                //忘记密码
                else if (context.Request["type"].ToString() == "ForgotPassword")
                {
                    try
                    {
                        // Same single-use captcha check as registration.
                        if (context.Request["seccode"].ToLower() != context.Session["reg_gif"].ToString().ToLower())
                        {
                            context.Session.Remove("reg_gif");
                            context.Response.Write("{\"info\":\"验证码错误\",\"status\":\"n\"}");
                            return;
                        }
                        context.Session.Remove("reg_gif");
                        string User_Name = context.Request["User_Name"].ToString();
                        string Email = context.Request["Email"].ToString();
                        Auto_Login info = new Auto_Login();
                        Auto_Person personInfo = new Auto_Person();
                        // The account is found by user name, and the email supplied must equal the
                        // stored one exactly (case-sensitive). If the user, the person or the
                        // email does not match, no reply is written.
                        info = login.Sele_by_User_Name(User_Name);
                        if (info != null)
                        {
                            personInfo = person.Sele_Person_By_ID(info.User_ID);
                            if (personInfo != null)
                            {
                                if (personInfo.Email == Email)
                                {
                                    // Sender address, password, SMTP server and site name all come
                                    // from the single system config row.
                                    Auto_Sys_Config sysConfig = config.Sele_Config();
                                    string from = sysConfig.Email;
                                    string passwd = sysConfig.Email_Password;
                                    string backhost = sysConfig.Email_Server;
                                    string recuser = Email;
                                    string subject = sysConfig.Site_Name + " 密码找回";
                                    // A new 8-character password replaces the old one, rather than
                                    // the old one being sent.
                                    string newPassword = CreateRandomPassword(8);
                                    string mailstr = "您的密码已被设置成" + newPassword;
                                        string rsp = entype.EncryptPassword(newPassword, "MD5");
                                        // The mail is sent before the stored hash changes. If
                                        // sendmail throws, the catch reports a send failure and
                                        // the old password still works.
                                        sendmail(from, passwd, backhost, recuser, subject, mailstr);
                                        if (login.Update_Password(rsp, info.User_ID))
                                        {
                                            context.Response.Write("{\"info\":\"发送成功\",\"status\":\"y\"}");
                                        }
                                        else
                                        {
                                            context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                                        }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every exception in this branch, including a missing captcha in session,
                        // produces the same mail-failure reply.
                        context.Response.Write("{\"info\":\"邮件发送失败\",\"status\":\"n\"}");
                    }  
                }
                else if (context.Request["type"].ToString() == "Add_Pic")
                {
                    // Only the first uploaded file is used, and indexing Files[0] needs at least
                    // one file in the request.
                    HttpPostedFile hfile = context.Request.Files[0];
                    string fileExt = Path.GetExtension(hfile.FileName).ToLower();
                    // Uploads are refused for anonymous sessions (user 0) and for extensions that
                    // Sev_Auto_Company_Worker.IsPicExtension does not accept. The extension is
                    // lowercased first, so ".JPG" is checked as ".jpg".
                    if (user == 0 || !Sev_Auto_Company_Worker.IsPicExtension(fileExt))
                    {
                        context.Response.Write("{\"info\":\"上传失败\",\"status\":\"n\"}");
                        return;
                    }
                    // The folder name is the year followed by the month with no zero padding, so
                    // March gives the year digits followed by "3".
                    string timeFileName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/";
                    // The "N" format gives 32 hex digits with no hyphens. This keeps saved names
                    // unique regardless of the uploaded file name.
                    string newName = Guid.NewGuid().ToString("N") + fileExt;
                    string savePath = "~/uploadfile/dealer/" + timeFileName;
                    string serverPath = context.Server.MapPath(savePath);
                    if (File.Exists(serverPath))
                    {
                        hfile.SaveAs(context.Server.MapPath(savePath + timeFileName + newName));
                        context.Response.Write((savePath + newName).Replace("~", ""));
                    }
                    else
                    {
                        // CreateDirectory does nothing if the folder already exists, so this path
                        // works for both the first and later uploads in a month.
                        Directory.CreateDirectory(context.Server.MapPath(savePath));
                        hfile.SaveAs(context.Server.MapPath(savePath + newName));
                        // The reply is the bare site-relative path with "~" removed, not JSON, so
                        // the caller uses the text as the image URL.
                        context.Response.Write((savePath + newName).Replace("~", ""));
                    }
                }   
                //保存焦点广告Flash
                else if (context.Request["type"].ToString() == "FocusImage")
                {
                    Auto_Company_Info info = new Auto_Company_Info();
                    info.User_ID = user;
                    // The page's "no picture" placeholder path is stored as null, so a slot left
                    // on the placeholder clears the image. The same rule repeats for slots 2 to 4.
                    if (context.Request["Pic_Url1"].ToString() == "../../../../Common/images/nopic.gif")
                    {
                        info.Pic_Url1 = null;
                    }
                    else
                    {
                        info.Pic_Url1 = context.Request["Pic_Url1"].ToString();
                    }
                    info.Pic_Url1_Path = context.Request["Pic_Url1_Path"].ToString();
                    if (context.Request["Pic_Url2"].ToString() == "../../../../Common/images/nopic.gif")
                    {
                        info.Pic_Url2 = null;
                    }
                    else
                    {
                        info.Pic_Url2 = context.Request["Pic_Url2"].ToString();
                    }
                    info.Pic_Url2_Path = context.Request["Pic_Url2_Path"].ToString();
                    if (context.Request["Pic_Url3"].ToString() == "../../../../Common/images/nopic.gif")
                    {
                        info.Pic_Url3 = null;
                    }
                    else
                    {
                        info.Pic_Url3 = context.Request["Pic_Url3"].ToString();
                    }
                    info.Pic_Url3_Path = context.Request["Pic_Url3_Path"].ToString();
                    if (context.Request["Pic_Url4"].ToString() == "../../../../Common/images/nopic.gif")
                    {
                        info.Pic_Url4 = null;
                    }
                    else
                    {
                        info.Pic_Url4 = context.Request["Pic_Url4"].ToString();
                    }
                    info.Pic_Url4_Path = context.Request["Pic_Url4_Path"].ToString();
                    if (info2.Update_Image(info))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //修改头像
                else if (context.Request["type"].ToString() == "Avatar")
                {
                    string path = context.Request.Form["img_path"].ToString();
                    if (info2.Update_Pic_Path(path, user))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                    
                }
                //修改密码
                else if (context.Request["type"].ToString() == "ChangePassword")
                {
                    string upw = entype.EncryptPassword(context.Request["txtNewPassword"].ToString(), "MD5");
                    // && ensures the new password is stored only after the old one, hashed the
                    // same way, matches for the session user.
                    if (login1.Check_PassWord(entype.EncryptPassword(context.Request["txtoldpassword"].ToString(), "MD5"), user) && login1.Update_Password(upw, user))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                //修改手机号
                else if(context.Request["type"].ToString()=="ChangeMyMobile")
                {
                    string Tel = context.Request["Tel"].ToString();
                    if (person1.Update_Tel(Convert.ToInt32(user), Tel))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
            }
            else if (context.Request["name"] != null)
            {
                // Field-level check for a form validator: the field name arrives in "name" and its
                // value in "param".
                if (context.Request["name"].ToString() == "txtoldpassword")
                {
                    string rew = entype.EncryptPassword(context.Request["param"].ToString(), "MD5");
                    if (login1.Check_PassWord(rew, user))
                    {
                        // Plain "y" means valid. Any other text is shown as the error message.
                        context.Response.Write("y");
                    }
                    else
                    {
                        context.Response.Write("密码不正确！！");
                    }
                }
            }
        }
        /// <summary>
        /// Builds a password of the given length from a character set that leaves out look-alike
        /// characters such as I, O, l, 0 and 1. Each character comes from one cryptographically
        /// random byte.
        /// </summary>
        private static string CreateRandomPassword(int length)
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
            StringBuilder sb = new StringBuilder(length);
            byte[] b = new byte[1];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                while (sb.Length < length)
                {
                    rng.GetBytes(b);
                    // The set has 56 characters, and 256 % 56 is 32, so bytes 224 to 255 are
                    // thrown away and redrawn. The remaining 224 values split evenly, 4 per
                    // character: byte 100 gives index 44, while byte 230 is skipped.
                    if (b[0] < 256 - (256 % chars.Length))
                    {
                        sb.Append(chars[b[0] % chars.Length]);
                    }
                }
            }
            return sb.ToString();
        }
        //发送邮件
        public void sendmail(string username, string password, string service, string recuser, string sub, string str)
        {
            // If the sender or recipient is null, nothing is sent and no error is raised.
            if (username != null && recuser != null)
            {
                SmtpClient smtpClient = new SmtpClient(service);
                smtpClient.Credentials = new NetworkCredential(username, password);
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

                MailMessage mailMessage = new MailMessage(username, recuser, sub, str);
                mailMessage.BodyEncoding = Encoding.UTF8;

                // The body is sent as HTML, so any markup in the text is rendered by the mail
                // client.
                mailMessage.IsBodyHtml = true;

                try
                {
                    smtpClient.Send(mailMessage);
                }
                catch (Exception ex)
                {
                    // The exception is rethrown unchanged, so the caller's catch decides the
                    // reply.
                    throw;
                }
            }
        }
    }
}
