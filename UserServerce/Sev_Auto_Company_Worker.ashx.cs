/*
 * Handles a company user's staff records over HTTP: it lists them, uploads a staff photo, adds,
 * edits and deletes workers. The company is taken from the session key "d_User_ID", which the
 * login handler sets, so every query and write is scoped to that user. The request's "type"
 * parameter picks one branch. Each branch writes either repository output or a small JSON object
 * with "info" and "status" ("y"/"n"). A worker is deleted only after three repositories have
 * checked it and its stored owner matches the session user.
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
    public class Sev_Auto_Company_Worker : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance across requests; the handler keeps no
        /// instance fields, so nothing carries over between them.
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
            // A missing session value converts to 0, which the photo upload treats as "not logged
            // in".
            int User_ID =
                        Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
            // A new container and repositories are built on every request; nothing is shared
            // between calls.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            container.RegisterType<IRep_Auto_Car_Tg_BM, Rep_Auto_Car_Tg_BM>();
            container.RegisterType<IRep_Auto_Order, Rep_Auto_Order>();
            container.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>();
            IRep_Auto_Driver driver = container.Resolve<Rep_Auto_Driver>();
            IRep_Auto_Order order = container.Resolve<Rep_Auto_Order>();
            IRep_Auto_Car_Tg_BM Rep_Tg = container.Resolve<Rep_Auto_Car_Tg_BM>();
            IRep_Auto_Company_Info Rep_user = container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Company_Worker Rep_staff = container.Resolve<Rep_Auto_Company_Worker>();
            if (context.Request["type"] != null)
            {
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    // Writes whatever Sele_Admin returns for the arguments 1 and the session user,
                    // unchanged.
                    context.Response.Write(Rep_staff.Sele_Admin(1, User_ID));
                }
                else if (context.Request["type"].ToString() == "Add_Pic")
                {
                    // Only the first posted file is used, and the branch expects at least one file
                    // in the request.
                    HttpPostedFile pic_file = context.Request.Files[0];
                    string ex_name = Path.GetExtension(pic_file.FileName);
                    // Rejects anonymous callers and non-image extensions before anything touches
                    // the disk.
                    if (User_ID == 0 || !IsPicExtension(ex_name))
                    {
                        context.Response.Write("{\"info\":\"上传失败\",\"status\":\"n\"}");
                        return;
                    }
                    // Year and month are joined without padding into one folder name, so a
                    // one-digit month gives a shorter name than a two-digit one.
                    string date_folder = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/";
                    // Prefixing the day to a 32-character GUID ("N" format, no hyphens) makes
                    // names unique within the month folder while keeping the original extension.
                    string pic_name = DateTime.Now.Day.ToString() + Guid.NewGuid().ToString("N") + ex_name;
                    string DriectoryName = "~/uploadfile/dealer/" + date_folder;
                    var path = context.Server.MapPath(DriectoryName);//取得文件夹路径  
                    if (File.Exists(path))//判断文件夹是否已经存在  
                    {
                        pic_file.SaveAs(context.Server.MapPath(DriectoryName + date_folder + pic_name));
                        context.Response.Write((DriectoryName + pic_name).Replace("~", ""));
                        //如果文件夹已经存在，直接进行文件的创建或者操作  
                    }
                    else
                    {
                        // CreateDirectory does nothing if the folder already exists; the file is
                        // then saved at the same path that is returned to the client.
                        Directory.CreateDirectory(context.Server.MapPath(DriectoryName));
                        pic_file.SaveAs(context.Server.MapPath(DriectoryName + pic_name));
                        // Stripping "~" turns the app-relative path into a site path such as
                        // "/uploadfile/dealer/<folder>/<name>" for the client to store as
                        // Pic_Path.
                        context.Response.Write((DriectoryName + pic_name).Replace("~", ""));
                        //如果文件夹不存在则创建新的文件夹  
                    }

                }
                else if (context.Request["type"].ToString() == "StaffAdd")
                {
                    Auto_Company_Worker entity = new Auto_Company_Worker();
                    entity.Create_Time = DateTime.Now.ToLocalTime();
                    // Each of these form fields must be present, since ToString is called on the
                    // raw value.
                    entity.Name = context.Request["Name"].ToString();
                    entity.Pic_Path = context.Request["Pic_Path"].ToString();
                    entity.Tel = context.Request["Tel"].ToString();
                    // The owner comes from the session, not the form, so a caller can only add
                    // staff to their own company.
                    entity.Company_ID = User_ID;
                    // A posted "1" stores If_Good as false; any other value stores true.
                    if (context.Request["If_Good"].ToString() == "1")
                    {

                        entity.If_Good = false;
                    }
                    else
                    {
                        entity.If_Good = true;
                    }
                    entity.Worker_Name = context.Request["Worker_Name"].ToString();
                    if (Rep_staff.Add(entity))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "StaffEdit")
                {
                    Auto_Company_Worker entity = new Auto_Company_Worker();
                    // A missing or empty Worker_ID converts to 0.
                    entity.Worker_ID = Convert.ToInt32(context.Request["Worker_ID"]);
                    entity.Create_Time = DateTime.Now.ToLocalTime();
                    entity.Name = context.Request["Name"].ToString();
                    entity.Pic_Path = context.Request["Pic_Path"].ToString();
                    entity.Tel = context.Request["Tel"].ToString();
                    entity.Company_ID = User_ID;
                    if (context.Request["If_Good"].ToString() == "1")
                    {

                        entity.If_Good = false;
                    }
                    else
                    {
                        entity.If_Good = true;
                    }
                    entity.Worker_Name = context.Request["Worker_Name"].ToString();

                    // The && short-circuits, so Update runs only when the stored worker already
                    // belongs to the session user.
                    if (Rep_staff.Get_Entity(entity.Worker_ID).Company_ID == User_ID && Rep_staff.Update(entity))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }

                }
                else if (context.Request["type"].ToString() == "Dele")
                {
                    // This branch reads the key "Work_ID", not "Worker_ID" as the edit branch
                    // does.
                    int WorkID = Convert.ToInt32(context.Request["Work_ID"].ToString());

                    // Each of the three checks must return true before the next runs; the first
                    // that returns false answers with a message naming the list still holding this
                    // worker's data: test drives, then inquiries, then group-buy signups.
                    if (driver.Check_Work_Is_Have(WorkID))//检查是否有绑定司机
                    {
                        if (order.Check_Work_Is_Have(WorkID))//检查是否有绑定订单
                        {
                            if (Rep_Tg.Check_Work_Is_Have(WorkID))
                            {
                                // Ownership is confirmed before Dele runs; if either fails,
                                // nothing is written to the response.
                                if (Rep_staff.Get_Entity(WorkID).Company_ID == User_ID && Rep_staff.Dele(WorkID))
                                {
                                    // On success the client gets the refreshed list instead of a
                                    // status object.
                                    context.Response.Write(Rep_staff.Sele_Admin(1, User_ID));
                                }
                            }
                            else
                            {
                                context.Response.Write("{\"info\":\"团购报名单里该员工相关数据，请先清空！！\",\"status\":\"n\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"询价单里该员工相关数据，请先清空！！\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"试驾单里该员工相关数据，请先清空！！\",\"status\":\"n\"}");
                    }
                }
            }
        }

        /// <summary>
        /// Case-insensitive whitelist check: ".JPG" lowers to ".jpg" and passes, while ".webp",
        /// null or "" return false.
        /// </summary>
        internal static bool IsPicExtension(string ex_name)
        {
            string[] allowed = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
            return !string.IsNullOrEmpty(ex_name) && Array.IndexOf(allowed, ex_name.ToLowerInvariant()) >= 0;
        }

    }
}
