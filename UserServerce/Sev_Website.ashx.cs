/*
 * Handles a dealer's site settings and image uploads for the user whose ID is in the session key
 * "d_User_ID". "website_update" fills a picture-set entity and a company-info entity from the form
 * and saves the pictures first, then the Logo, Wei_Bo and Icp values through Update_Wei_Bo.
 * Success is reported only when both repository calls return true. "Add_Pic" and "Add_Pic1" take
 * the first uploaded file and check its extension with Sev_Auto_Company_Worker.IsPicExtension.
 * They save it under a name built from the current time and write back the site-relative path.
 * "Add_Pic1" also sorts files into a per-day folder.
 */
using System;
using System.Web;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using System.IO;
using Unity;
namespace UserServerce
{
    public class Sev_Website : IHttpHandler, System.Web.SessionState.IRequiresSessionState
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
            // A missing session value converts to 0.
            int User_ID =
                        Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            // There is one repository for the company info and one for its picture set, both built
            // by the per-request container.
            IRep_Auto_Company_Info Rep_user = container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Company_Pic Rep_Pic = container.Resolve<Rep_Auto_Company_Pic>();
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "website_update")
                {
                    Auto_Company_Pic entity_Pic = new Auto_Company_Pic();
                    Auto_Company_Info entity = new Auto_Company_Info();
                    // Both entities carry the session user's ID, not an ID sent in the request.
                    entity.User_ID = User_ID;
                    // Every one of these fields must be present in the request, because ToString
                    // is called on each value.
                    entity.Logo = context.Request["Logo"].ToString();
                    entity.Wei_Bo = context.Request["Wei_Bo"].ToString();
                    entity.Icp = context.Request["Icp"].ToString();
                    entity_Pic.Pic_About = context.Request["Pic_About"].ToString();
                    entity_Pic.Pic_Che_Xing = context.Request["Pic_Che_Xing"].ToString();
                    entity_Pic.Pic_Contect = context.Request["Pic_Contect"].ToString();
                    entity_Pic.Pic_Driver = context.Request["Pic_Driver"].ToString();
                    entity_Pic.Pic_Message = context.Request["Pic_Message"].ToString();
                    entity_Pic.Pic_Xun_Jia = context.Request["Pic_Xun_Jia"].ToString();
                    entity_Pic.Pic_Zhao_Pin = context.Request["Pic_Zhao_Pin"].ToString();
                    entity_Pic.Pic_Zi_Xun = context.Request["Pic_Zi_Xun"].ToString();
                    entity_Pic.Pic_Zi_Xun_X_I = context.Request["Pic_Zi_Xun_X_I"].ToString();
                    entity_Pic.User_ID = User_ID;
                    // The picture update runs first; if it fails, Update_Wei_Bo is never called.
                    // If it succeeds and Update_Wei_Bo fails, the client gets the failure message
                    // even though the picture changes went through.
                    if (Rep_Pic.Update(entity_Pic))
                    {
                        if (Rep_user.Update_Wei_Bo(entity))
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
                else if (context.Request["type"].ToString() == "Add_Pic")
                {

                    // At least one file must be posted; any files after the first are ignored.
                    HttpPostedFile file_upload = context.Request.Files[0];
                    // Path.GetExtension keeps the leading dot, for example ".png", and that exact
                    // text is what IsPicExtension checks.
                    string ex_name = Path.GetExtension(file_upload.FileName);
                    if (!Sev_Auto_Company_Worker.IsPicExtension(ex_name))
                    {
                        context.Response.Write("文件格式不正确");
                        return;
                    }
                    // The time parts are joined without padding or separators, so hour 9, minute
                    // 7, second 4 and millisecond 12 give "97412" after the year, month and day,
                    // followed by the extension.
                    string pic_name = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + ex_name;
                    string DriectoryName = "~/uploadfile/dealer/logo/";
                    context.Server.MapPath(DriectoryName);
                    file_upload.SaveAs(context.Server.MapPath(DriectoryName + pic_name));
                    // Removing "~" turns the app-relative path into a root-relative one such as
                    // "/uploadfile/dealer/logo/…", which the client can use directly.
                    context.Response.Write((DriectoryName + pic_name).Replace("~", ""));
                }
                else if (context.Request["type"].ToString() == "Add_Pic1")
                {
                    HttpPostedFile pic_file = context.Request.Files[0];
                    string ex_name1 = Path.GetExtension(pic_file.FileName);
                    if (!Sev_Auto_Company_Worker.IsPicExtension(ex_name1))
                    {
                        context.Response.Write("文件格式不正确");
                        return;
                    }
                    // The folder name ends in "/", so it can be put straight in front of a file
                    // name.
                    string date_folder = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + "/";
                    // Within the day folder, the name is only the unpadded hour, minute, second
                    // and millisecond plus the extension.
                    string pic_name1 = DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + ex_name1;
                    string DriectoryName1 = "~/uploadfile/dealer/" + date_folder;
                    var path = context.Server.MapPath(DriectoryName1);//取得文件夹路径  
                    if (File.Exists(path))//判断文件夹是否已经存在  
                    {
                        pic_file.SaveAs(context.Server.MapPath(DriectoryName1 + date_folder + pic_name1));
                        context.Response.Write((DriectoryName1 + pic_name1).Replace("~", ""));
                        //如果文件夹已经存在，直接进行文件的创建或者操作  
                    }
                    else
                    {
                        // Directory.CreateDirectory does nothing if the folder already exists, so
                        // the file is then saved into that day's folder.
                        Directory.CreateDirectory(context.Server.MapPath(DriectoryName1));
                        pic_file.SaveAs(context.Server.MapPath(DriectoryName1 + pic_name1));
                        // The returned path includes the day folder, for example
                        // "/uploadfile/dealer/<day>/<time><ext>".
                        context.Response.Write((DriectoryName1 + pic_name1).Replace("~", ""));
                        //如果文件夹不存在则创建新的文件夹  
                    } 
                }
            }
        }
    }
}
