/*
 * Serves dealer-account administration over HTTP: it reads the "type" request value and runs one
 * branch, or, when "type" is absent, uses "name" to check whether a user name or email is taken.
 * Each request builds its own Unity container and resolves every repository up front, whichever
 * branch then runs. Creating an account writes a login, a person, a company-info and a
 * company-picture record in that order, each step only after the previous Add returns true, and
 * all four share one generated user ID. Most replies are small JSON objects with "info" and
 * "status" fields, where "y" is success and "n" is failure; list queries instead write whatever
 * string the repository returns.
 */
using System;
using System.Linq;
using System.Web;
using System.IO;
using System.Drawing.Imaging;
using DoMain.Repository;
using DoMain.Models;
using DoMain.IRepository;
using Unity;

namespace Serverces
{
    /// <summary>
    /// ASP.NET calls ProcessRequest once per request. The IRequiresSessionState marker makes the
    /// session available to the handler, though no branch in this class reads it.
    /// </summary>
    public class Sev_User_Company : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET reuse one instance for many requests. The class has no
        /// instance fields, and all per-request state lives in locals of ProcessRequest, so reuse
        /// shares nothing between requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Accepts an extension only if one of the installed GDI+ image decoders lists it. The
        /// check uses the file name's extension alone and never reads the file bytes. A null or
        /// empty extension returns false, so a file with no extension is rejected.
        /// </summary>
        private static bool IsImageExtension(string extension)
        {
            if (string.IsNullOrEmpty(extension))
            {
                return false;
            }
            // Decoder lists hold entries in the "*.EXT" form, so the leading "*" and upper-casing
            // make ".Jpg" and ".JPG" both become "*.JPG" before comparing.
            string pattern = "*" + extension.ToUpperInvariant();
            // A decoder string such as "*.BMP;*.DIB" is split on ';', and each part is trimmed and
            // upper-cased before the exact comparison. The null check skips decoders that publish
            // no extension list.
            return ImageCodecInfo.GetImageDecoders().Any(c => c.FilenameExtension != null && c.FilenameExtension.Split(';').Any(e => e.Trim().ToUpperInvariant() == pattern));
        }

        /// <summary>
        /// Reads all input from the request's combined collection (query string, form, cookies and
        /// server variables) and writes the reply straight to the response. Nothing is returned to
        /// the caller.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Holds the new user's ID once the login row exists, so the catch block in "Add" can
            // remove the rows that were written. If the failure comes before the login insert, it
            // stays 0.
            int RefNum = 0;
            // A fresh container is created and filled on every request, so no repository instance
            // outlives the request that made it.
            UnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Company_Pic, Rep_Auto_Company_Pic>();
            container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            container.RegisterType<IRep_EncryptPassword, Rep_EncryptPassword>();
            container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
            container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            container.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
            container.RegisterType<IRep_Auto_Order, Rep_Auto_Order>();
            container.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>();
            container.RegisterType<IRep_Auto_Teacher, Rep_Auto_Teacher>();
            container.RegisterType<IRep_Auto_Car_Tg, Rep_Auto_Car_Tg>();
            container.RegisterType<IRep_Auto_News_Company, Rep_Auto_News_Company>();
            container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            // Each repository is resolved by its concrete class and given a short local name.
            // Later branches use these locals, not the interfaces registered above.
            var xinxi = container.Resolve<Rep_Auto_Company_Message>();
            var wangqi = container.Resolve<Rep_Auto_News_Company>();
            var jiaoqi = container.Resolve<Rep_Auto_Car_Tg>();
            var jiaolian = container.Resolve<Rep_Auto_Teacher>();
            var shijia = container.Resolve<Rep_Auto_Driver>();
            var xunjia = container.Resolve<Rep_Auto_Order>();
            var chexing = container.Resolve<Rep_Auto_Car_Price>();
            var pic = container.Resolve<Rep_Auto_Company_Pic>();
            var login=container.Resolve<Rep_Auto_Login>();
            var person=container.Resolve<Rep_Auto_Person>();
            var password=container.Resolve<Rep_EncryptPassword>();
            var admin= container.Resolve<Rep_Auto_Company_Info>();
            var theme=container.Resolve<Rep_Auto_User_Company_Theme>();
             
            // "type" takes priority. The "name" validation branch at the end is only reached when
            // "type" is missing entirely.
            if (context.Request["type"] != null)
            {
                switch (context.Request["type"].ToString())
                {
                    // Returns theme choices for a dealer category as a JSON array, for use in a
                    // drop-down list.
                    case "Sele_Theme":
                        // Convert.ToInt32 turns a missing value (null) into 0 and throws
                        // FormatException on text that is not a number. No try block guards this
                        // branch.
                        int compant_id = Convert.ToInt32(context.Request["CompanyClass_ID"]);
                        string json_data = theme.Get_Json_by_Pid(compant_id);//得到当前商家分类对应的所有商家优先模板用Json输出
                        // Splitting on commas is a quick way to tell an empty or near-empty result
                        // from a real list. For example, "[]" gives one part and takes the
                        // fixed-default reply, while [{"Theme_ID":"3","Theme_Name":"A"}] contains
                        // a comma, gives two parts and takes the list path.
                        string[] check_have_theme = json_data.Split(',');
                        if (check_have_theme.Length > 1)//如果数组的长度大于1这说明该分类下除了默认方案还有商家方案
                        {
                            // Every "[" is replaced with "[" plus a placeholder object whose
                            // Theme_ID is empty. The client's list therefore starts with a "please
                            // choose" entry followed by the repository's themes.
                            json_data = json_data.Replace("[", "[{\"Theme_ID\":\"\",\"Theme_Name\":\"≡ 请选择商家模板 ≡\"},");
                            context.Response.Write(json_data);
                        }
                        else//数组的长度小于等于1，说明除了该分类下默认商家方案就没有其他方案了
                        {
                            // When no dealer themes are found, the reply is a one-item array whose
                            // Theme_ID is "-1", standing for the category default.
                            context.Response.Write("[{\"Theme_ID\":\"-1\",\"Theme_Name\":\"≡ 商家默认模板 ≡\"}]");
                        }
                        break;
                    // Saves one uploaded logo image and replies with its site-relative path.
                    // Files[0] throws if the request carries no file.
                    case "Add_Pic":
                        HttpPostedFile file = context.Request.Files[0];
                        string fileExtensein = Path.GetExtension(file.FileName);//得到文件的扩展名
                        // A rejected extension gets a JSON status "n", and the break skips the
                        // save.
                        if (!IsImageExtension(fileExtensein))
                        {
                            context.Response.Write("{\"info\":\"文件格式不正确\",\"status\":\"n\"}");
                            break;
                        }
                        // The name joins the date and time parts as unpadded numbers plus the
                        // original extension. For example, hour 9, minute 5, second 30 and
                        // millisecond 7 contribute "95307".
                        string strNewFileName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + fileExtensein;//新文件名
                        string strPath = @"~/uploadfile/dealer/logo/";//文件保存的路径
                        context.Server.MapPath(strPath);
                        // The file is written to the physical folder that
                        // "~/uploadfile/dealer/logo/" maps to in this application.
                        file.SaveAs(context.Server.MapPath(strPath + strNewFileName));
                        // Removing "~" turns the app-relative path into a root-relative URL, such
                        // as "/uploadfile/dealer/logo/<name>.png". The reply is that plain string,
                        // not JSON.
                        context.Response.Write((strPath + strNewFileName).Replace("~", ""));
                        break;
                    // Like "Add_Pic", but stores the image in a per-day subfolder under
                    // "~/uploadfile/dealer/".
                    case "Add_Pic1":
                        HttpPostedFile myfile = context.Request.Files[0];
                        string exten = Path.GetExtension(myfile.FileName);//得到文件的扩展名
                        if (!IsImageExtension(exten))
                        {
                            context.Response.Write("{\"info\":\"文件格式不正确\",\"status\":\"n\"}");
                            break;
                        }
                        // The folder name is year, month and day as unpadded numbers followed by
                        // "/". Every upload on the same day therefore shares one folder.
                        string dir = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + "/";
                        // The file name holds only the time-of-day parts and the extension,
                        // because the date is already in the folder name.
                        string filename = DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + exten;//新文件名
                        string p = @"~/uploadfile/dealer/" + dir;//文件保存的路径
                        string ph = context.Server.MapPath(p);
                        if (System.IO.File.Exists(ph))
                        {
                            myfile.SaveAs(context.Server.MapPath(p + dir + filename));
                            context.Response.Write((p + filename).Replace("~", ""));
                        }
                        else
                        {
                            // Directory.CreateDirectory does nothing when the folder already
                            // exists, so calling it before each save is harmless for later uploads
                            // on the same day.
                            System.IO.Directory.CreateDirectory(context.Server.MapPath(p));//创建文件夹
                            myfile.SaveAs(context.Server.MapPath(p + filename));
                            // Replies with the root-relative path of the saved file, for example
                            // "/uploadfile/dealer/<day>/<time><ext>".
                            context.Response.Write((p + filename).Replace("~", ""));
                        }
                        break;
                    // The lock on a static object shared through Rep_Auto_Login covers the whole
                    // try/catch. The next ID is read with Sele_ID() and then inserted, and holding
                    // the lock across both keeps two "Add" requests in this application domain
                    // from taking the same number.
                    case "Add":
                        lock (Rep_Auto_Login.New_User_Lock)
                        try
                        {
                            Auto_Company_Info add_company = new Auto_Company_Info();
                            Auto_Login add_login = new Auto_Login();
                            // The rich-text memo is optional and is stored as an empty string when
                            // the field is absent.
                            if (context.Request["editorValue"] != null)
                            {
                                add_company.Company_Memo = context.Request["editorValue"].ToString();
                            }
                            else
                            {
                                add_company.Company_Memo = "";
                            }
                            // Calling ToString on a missing required field throws
                            // NullReferenceException. The catch below then runs its deletes by
                            // RefNum and writes no reply.
                            add_login.User_Name = context.Request["User_Name"].ToString();
                            add_login.User_Type = Convert.ToInt32(context.Request["Company_Type"].ToString());//商家类型
                            // The submitted password goes through EncryptPassword with the "MD5"
                            // mode string, and only that result is put on the login model.
                            add_login.Pass_Word = password.EncryptPassword(context.Request["password"].ToString(),"MD5");
                            add_login.Last_Login_Time = System.DateTime.Now.ToLocalTime();
                            add_login.Area_ID = context.Request["Area_ID"].ToString();//城市ID
                            // "xuanxiang" carries the chosen option names in one string. Each flag
                            // below is a substring test, so "If_Vip,If_Top" turns on VIP and top
                            // placement and leaves If_Post, If_400, Company_Check and Tel_Check
                            // off.
                            string xuanxiang = "";
                            if (context.Request["xuanxiang"] != null)
                            {
                                xuanxiang = context.Request["xuanxiang"].ToString();
                            }
                            // Only the exact text "0" marks the company as closed. Any other
                            // value, such as "1", sets If_Open to true.
                            if (context.Request["If_Open"].ToString() == "0")
                            {
                                add_company.If_Open = false;
                            }
                            else
                            {
                                add_company.If_Open = true;
                            }
                            add_company.Top_Dns = context.Request["Top_Dns"].ToString();
                            add_company.Erji_Dns = context.Request["Erji_Dns"].ToString();
                            // For a VIP, both dates are parsed from the form, and an unparseable
                            // date throws into the catch. For a non-VIP, begin and end are both
                            // set to the current time, which gives an empty VIP window.
                            if (xuanxiang.Contains("If_Vip"))
                            {
                                add_login.If_Vip = true;
                                add_company.Vip_Begin_Time = Convert.ToDateTime(context.Request["Vip_Begin_Time"].ToString());
                                add_company.Views = 0;//浏览量
                                add_company.Vip_End_Time = Convert.ToDateTime(context.Request["Vip_End_Time"].ToString());
                            }
                            else
                            {
                                add_login.If_Vip = false;
                                System.DateTime.Now.ToLocalTime();
                                add_company.Vip_Begin_Time = System.DateTime.Now.ToLocalTime();
                                add_company.Vip_End_Time = System.DateTime.Now.ToLocalTime();
                            }
                            if (xuanxiang.Contains("If_Post"))
                            {
                                add_login.If_Post = true;
                            }
                            else
                            {
                                add_login.If_Post = false;
                            }
                            // New accounts start with zero experience value and a zero count,
                            // enabled and already checked.
                            add_login.Active_Value = 0;//经验值
                            add_login.Reg_Time = System.DateTime.Now.ToLocalTime();
                            add_login.If_Disable = false;
                            add_login.If_Check = true;
                            add_login.Count = 0;
                            // The new ID is one more than what Sele_ID returns; for example, 41
                            // gives user 42. The same number becomes the key for the person,
                            // company and picture records.
                            int UserID = login.Sele_ID() + 1;
                            add_login.User_ID = UserID;


                            // Each later insert runs only if the previous Add returned true. If
                            // login.Add or person.Add returns false, the branch ends without
                            // writing any reply.
                            if (login.Add(add_login))
                            {
                                // RefNum is set right after the login row succeeds, so a later
                                // exception makes the catch delete by a real ID.
                                RefNum = add_login.User_ID;
                                Auto_Person add_person = new Auto_Person();
                                add_person.User_ID = add_login.User_ID;
                                add_person.Sex = 1;
                                add_person.Email = context.Request["Email"].ToString();
                                // The person record carries the email and a fixed Sex value of 1,
                                // keyed by the new user ID.
                                if(person.Add(add_person))
                                {
                                    add_company.Address = context.Request["Address"].ToString();
                                    add_company.User_ID = add_person.User_ID;
                                    add_company.Brand = "";//品牌
                                    // Company_Check, like the other flags, depends only on whether
                                    // its option name appears in xuanxiang.
                                    if (xuanxiang.Contains("Company_Check"))
                                    {
                                        add_company.Company_Check = true;
                                    }
                                    else add_company.Company_Check = false;
                                    add_company.User_ID = UserID;
                                    add_company.Company_Name = context.Request["Company_Name"].ToString();
                                    add_company.Company_Short_Name = context.Request["Company_Short_Name"].ToString();
                                    add_company.Logo = context.Request["logo"].ToString();
                                    add_company.Icp = context.Request["Icp"].ToString();
                                    add_company.Wei_Bo = context.Request["Wei_Bo"].ToString();
                                    // Top placement reads its window from the form only when
                                    // Top_Begin_Time is not the empty string. An empty value sets
                                    // both begin and end to the current time.
                                    if (xuanxiang.Contains("If_Top"))
                                    {
                                        add_company.If_Top = true;
                                        if (context.Request["Top_Begin_Time"] != "")
                                        {
                                            add_company.Top_Begin_Time = Convert.ToDateTime(context.Request["Top_Begin_Time"].ToString());
                                            add_company.Top_End_Time = Convert.ToDateTime(context.Request["Top_End_Time"].ToString());
                                        }
                                        else
                                        {
                                            add_company.Top_Begin_Time =System.DateTime.Now.ToLocalTime();
                                            add_company.Top_End_Time = System.DateTime.Now.ToLocalTime();
                                        }
                                    }
                                    else
                                    {
                                        add_company.If_Top = false;
                                        add_company.Top_Begin_Time = System.DateTime.Now.ToLocalTime();
                                        add_company.Top_End_Time = System.DateTime.Now.ToLocalTime();
                                    }
                                    // The three 400-line fields are read only when If_400 is
                                    // chosen. Otherwise they keep whatever default the model gives
                                    // them.
                                    if (xuanxiang.Contains("If_400"))
                                    {
                                        add_company.If_400 = true;
                                        add_company.Tel_400_1 = context.Request["Tel_400_1"].ToString();
                                        add_company.Tel_400_2 = context.Request["Tel_400_2"].ToString();
                                        add_company.EnterNO_400 = context.Request["EnterNO_400"].ToString();

                                    }
                                    else
                                    {
                                        add_company.If_400 = false;
                                    }
                                    // Message_count must be an integer string. Any other text
                                    // throws, and the catch removes the rows written so far.
                                    add_company.Message_Count = Convert.ToInt32(context.Request["Message_count"].ToString());
                                    add_company.Map_x = context.Request["Map_x"].ToString();
                                    add_company.Map_y = context.Request["Map_y"].ToString();
                                    add_company.META_Description = context.Request["META_Description"].ToString();
                                    add_company.META_Keywords = context.Request["META_Keywords"].ToString();
                                    // The five picture slots each take a URL and a path field. All
                                    // ten fields are required, because a missing one throws on
                                    // ToString.
                                    add_company.Pic_Url1 = context.Request["Pic_Url1"].ToString();
                                    add_company.Pic_Url1_Path = context.Request["Pic_Url1_Path"].ToString();
                                    add_company.Pic_Url2 = context.Request["Pic_Url2"].ToString();
                                    add_company.Pic_Url2_Path = context.Request["Pic_Url2_Path"].ToString();
                                    add_company.Pic_Url3 = context.Request["Pic_Url3"].ToString();
                                    add_company.Pic_Url3_Path = context.Request["Pic_Url3_Path"].ToString();
                                    add_company.Pic_Url4 = context.Request["Pic_Url4"].ToString();
                                    add_company.Pic_Url4_Path = context.Request["Pic_Url4_Path"].ToString();
                                    add_company.Pic_Url5 = context.Request["Pic_Url5"].ToString();
                                    add_company.Pic_Url5_Path = context.Request["Pic_Url5_Path"].ToString();
                                    add_company.Shou_Hou_Tel = context.Request["Shou_Hou_Tel"].ToString();
                                    if (xuanxiang.Contains("Tel_Check"))
                                    {
                                        add_company.Tel_Check = true;
                                    }
                                    else add_company.Tel_Check = false;
                                    // Theme_ID must parse as an integer. The "-1" default offered
                                    // by "Sele_Theme" is accepted here.
                                    add_company.Theme_ID = Convert.ToInt32(context.Request["Theme_ID"].ToString());
                                    add_company.Title = context.Request["Title"].ToString();
                                    add_company.User_Pic_Path = context.Request["User_Pic_Path"].ToString();
                                    add_company.Xiao_Shou_Tel = context.Request["Xiao_Shou_Tel"].ToString();

                                    // Once the company row exists, a picture record holding only
                                    // the user ID is added. The success reply depends on that
                                    // final insert.
                                    if (admin.Add(add_company))
                                    {
                                        Auto_Company_Pic add_pic = new Auto_Company_Pic();
                                        add_pic.User_ID = add_company.User_ID;//商家ID
                                        if (pic.Add(add_pic))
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
                            }
                        }catch
                        {

                            // Any exception inside the try removes the login, company and person
                            // rows keyed by RefNum, in that order. The exception is swallowed and
                            // no reply is written.
                            login.Dele(RefNum);
                            admin.Dele(RefNum);
                            person.Dele(RefNum);
                        }
                        break;
                    // Returns one page of the dealer list. It is filtered by user name, type
                    // ("leixing"), state, area and activity, and the string from Sele_Admin is
                    // written out as is.
                    case "Sele_First":
                        int page = Convert.ToInt32(context.Request["pageindex"].ToString());
                        String user_name = context.Request["username"].ToString();
                        int comtype = Convert.ToInt32(context.Request["leixing"].ToString());
                        int com_state = Convert.ToInt32(context.Request["state"].ToString());
                        String area = context.Request["area"].ToString();
                        int active = Convert.ToInt32(context.Request["active"].ToString());
                        context.Response.Write(admin.Sele_Admin(page, comtype, com_state, area,active, user_name));
                        break;
                    // Searches dealers by company name for the given page index and writes out the
                    // repository's result directly.
                    case "Sele_First_search":
                        String com_name = context.Request["Company_name"].ToString();
                        int page1 = Convert.ToInt32(context.Request["pageindex"].ToString());
                        context.Response.Write(admin.Sele_Admin_search(page1, com_name));
                       break;
                    // Runs the same Sele_Admin query as "Sele_First" with the same six inputs.
                    // Only the order in which they are read differs.
                    case "Sele_type":
                        int comtype1 = Convert.ToInt32(context.Request["leixing"].ToString());
                        int com_state1 = Convert.ToInt32(context.Request["state"].ToString());
                        String area1 = context.Request["area"].ToString();
                        int active1 = Convert.ToInt32(context.Request["active"].ToString());
                        int page2 = Convert.ToInt32(context.Request["pageindex"].ToString());
                        String user_name1 = context.Request["username"].ToString();
                        context.Response.Write(admin.Sele_Admin(page2, comtype1, com_state1, area1, active1, user_name1));
                        break;
                    // The paging and filter values are read first so that, after a successful
                    // delete, the reply can be the refreshed list the client was showing.
                    case "Dele":
                        int page3 = Convert.ToInt32(context.Request["pageindex"].ToString());
            
                        int comtype2 =Convert.ToInt32(context.Request["leixing"].ToString());
                        int com_state2 =Convert.ToInt32(context.Request["state"].ToString());
                        String area2 =context.Request["area"].ToString();
                        String user_name2 = context.Request["username"].ToString();
                        int active2 =Convert.ToInt32(context.Request["active"].ToString());
                       
                        int Id =Convert.ToInt32(context.Request["User_ID"].ToString());
                        // Deleting goes ahead only if each of five related repositories returns
                        // true from Check_Dealer_Is_Have: car price, order, test drive, teacher
                        // and group-buy, in that order. The first one that returns false stops the
                        // chain and replies with a status "n" message naming that table.
                        if (chexing.Check_Dealer_Is_Have(Id))
                        {
                            if (xunjia.Check_Dealer_Is_Have(Id))
                            {
                                if (shijia.Check_Dealer_Is_Have(Id))
                                {
                                    if (jiaolian.Check_Dealer_Is_Have(Id))
                                    {
                                        if (jiaoqi.Check_Dealer_Is_Have(Id))
                                        {
                                            // The deletes run left to right and stop at the first
                                            // false. For example, if admin.Dele returns false, the
                                            // person row is already gone, the news and login
                                            // deletes are skipped, and no reply is written.
                                            if (person.Dele(Id) == true && admin.Dele(Id) == true && wangqi.Dele_All_Company(Id) == true && login.Dele(Id)==true)
                                            {
                                                context.Response.Write(admin.Sele_Admin(page3, comtype2, com_state2, area2,active2, user_name2));
                                            }
                                        }
                                        else
                                        {
                                            context.Response.Write("{\"info\":\"请先清除团购表里该商家有关数据\",\"status\":\"n\"}");
                                        }
                                    }
                                    else
                                    {
                                        context.Response.Write("{\"info\":\"请先清除教练表里该商家有关数据\",\"status\":\"n\"}");
                                    }
                                }
                                else
                                {
                                    context.Response.Write("{\"info\":\"请先清除试驾表里该商家有关数据\",\"status\":\"n\"}");
                                }
                            }
                            else
                            {
                                context.Response.Write("{\"info\":\"请先清除询价表里该商家有关数据\",\"status\":\"n\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"请先清除车型报价表里该商家报价数据\",\"status\":\"n\"}");
                        }
                        break;
                    // Takes a comma-separated ID list, so "3,7,12" becomes ["3","7","12"], and
                    // passes the strings to the repository in one call. The status is "y" or "n"
                    // according to the boolean it returns.
                    case"Cancel_Disable":
                             string UserId = context.Request["User_ID"].ToString();
                             string[] UserArr = UserId.Split(',');
                    if (person.Cancel_Disable(UserArr))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"n\"}");
                    }
                        break;
                    // Has the same shape as "Cancel_Disable" but calls Com_Disable on the split
                    // User_ID list.
                    case "Com_Disable":
                             string UserId1 = context.Request["User_ID"].ToString();
                             string[] UserArr1 = UserId1.Split(',');
                             if (person.Com_Disable(UserArr1))
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                             }
                             else
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"n\"}");
                             }
                                 break;
                       // Passes the split User_ID list to person.Check. The status follows the
                       // returned boolean.
                       case "Check":
                             string UserId2 = context.Request["User_ID"].ToString();
                             string[] UserArr2 = UserId2.Split(',');
                             if (person.Check(UserArr2))
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                             }
                             else
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"n\"}");
                             }
                             break;
                       // Passes the split User_ID list to person.Cancel_Check. The status follows
                       // the returned boolean.
                       case "Cancel_Check":
                             string UserId3 = context.Request["User_ID"].ToString();
                             string[] UserArr3 = UserId3.Split(',');
                             if (person.Cancel_Check(UserArr3))
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                             }
                             else
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"n\"}");
                             }
                             break;
                       // Passes the split User_ID list to person.Post. The status follows the
                       // returned boolean.
                       case "Post":
                             string UserId4 = context.Request["User_ID"].ToString();
                             string[] UserArr4 = UserId4.Split(',');
                             if (person.Post(UserArr4))
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                             }
                             else
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"n\"}");
                             }
                             break;
                       // Passes the split User_ID list to person.Cancel_Post. The status follows
                       // the returned boolean.
                       case "Cancel_Post":
                             string UserId5 = context.Request["User_ID"].ToString();
                             string[] UserArr5 = UserId5.Split(',');
                             if (person.Cancel_Post(UserArr5))
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                             }
                             else
                             {
                                 context.Response.Write("{\"info\":\"修改成功\",\"status\":\"n\"}");
                             }
                             break;
                       // Rebuilds the login, person and company models from the form much as "Add"
                       // does, then calls Update on each in turn. This branch has no lock and no
                       // try, so exceptions reach ASP.NET.
                       case "Edit":
                                     Auto_Company_Info ed_company = new Auto_Company_Info();
                                    Auto_Login ed_login = new Auto_Login();
                            if (context.Request["editorValue"] != null)
                            {
                                ed_company.Company_Memo = context.Request["editorValue"].ToString();
                            }
                            else
                            {
                                ed_company.Company_Memo = "";
                            }
                                    ed_login.User_Name =context.Request["User_Name"].ToString();
                                    ed_login.User_Type = Convert.ToInt32(context.Request["Company_Type"].ToString());//商家类型
                                    // The stored login is loaded by User_ID to decide whether the
                                    // password changed. If no row is returned, the Pass_Word
                                    // access below throws.
                                    Auto_Login model_pass_word=login.Sele_by_ID(Convert.ToInt32(context.Request["User_ID"].ToString()));
                                    string pd = "";
                                    // The comparison key is the first 8 characters of the stored
                                    // value, or the whole value if it is 8 characters or shorter.
                                    // For example, a stored "A1B2C3D4E5F6" gives "A1B2C3D4".
                                    if(model_pass_word.Pass_Word.Length>8)
                                    {
                                        pd=model_pass_word.Pass_Word.Substring(0,8);
                                    }else{
                                       pd=model_pass_word.Pass_Word;
                                    }
                             
                            if (context.Request["If_Open"].ToString() == "0")
                            {
                                ed_company.If_Open = false;
                            }
                            else
                            {
                                ed_company.If_Open = true;
                            }
                            ed_company.Top_Dns = context.Request["Top_Dns"].ToString();
                            ed_company.Erji_Dns = context.Request["Erji_Dns"].ToString();
                                    // A submitted password equal to that key keeps the stored
                                    // value as is. Any other text is treated as a new password and
                                    // goes through EncryptPassword with "MD5".
                                    if (context.Request["password"].ToString() == pd )
                                    {
                                        ed_login.Pass_Word = model_pass_word.Pass_Word;
                                    }
                                    else
                                    {
                                        ed_login.Pass_Word = password.EncryptPassword(context.Request["password"].ToString(), "MD5");
                                    }
                                    ed_login.User_ID = Convert.ToInt32(context.Request["User_ID"].ToString());
                                    ed_login.Last_Login_Time = System.DateTime.Now.ToLocalTime();
                                    ed_login.Area_ID = context.Request["Area_ID"].ToString();//城市ID

                                    string ed_c = "";
                                    if (context.Request["xuanxiang"] != null)
                                    {
                                        ed_c = context.Request["xuanxiang"].ToString();
                                    }
                                        // Unlike "Add", the VIP dates come from fields with a "1"
                                        // suffix. A non-VIP again gets an empty window set to the
                                        // current time.
                                        if (ed_c.Contains("If_Vip"))
                                        {
                                            ed_login.If_Vip = true;
                                            ed_company.Vip_Begin_Time = Convert.ToDateTime(context.Request["Vip_Begin_Time1"].ToString());
                                           
                                            ed_company.Vip_End_Time = Convert.ToDateTime(context.Request["Vip_End_Time1"].ToString());
                                        }
                                        else
                                        {
                                            ed_login.If_Vip = false;
                                            ed_company.Vip_Begin_Time = System.DateTime.Now.ToLocalTime();
                                            ed_company.Vip_End_Time = System.DateTime.Now.ToLocalTime();
                                        }
                            
                                        if (ed_c.Contains("If_Post"))
                                        {
                                            ed_login.If_Post = true;
                                        }
                                        else
                                        {
                                            ed_login.If_Post = false;
                                        }
                                        // These values are set exactly as in "Add". Whether they
                                        // replace stored data depends on which columns
                                        // login.Update writes.
                                        ed_login.Active_Value = 0;//经验值
                                        ed_login.Reg_Time = System.DateTime.Now.ToLocalTime();
                                        ed_login.If_Disable = false;
                                        ed_login.If_Check = true;
                                        ed_login.Count = 0;
                                      
                                        // The chain is login, then person, then company, each only
                                        // if the previous Update returned true. A false at login
                                        // or person ends the branch with no reply.
                                        if (login.Update(ed_login))
                                        {
                                            // A new person model is built on every edit, with Sex
                                            // fixed at 1 and the email from the form.
                                            Auto_Person add_person = new Auto_Person();
                                          
                                            add_person.User_ID = ed_login.User_ID;
                                            add_person.Sex = 1;
                                            add_person.Email = context.Request["Email"].ToString();
                                            if (person.Update(add_person))
                                            {
                                                ed_company.Address = context.Request["Address"].ToString();
                                                ed_company.User_ID = add_person.User_ID;
                                                if (ed_c.Contains("Company_Check"))
                                                {
                                                    ed_company.Company_Check = true;
                                                }
                                                else ed_company.Company_Check = false;
                                                ed_company.Company_Name = context.Request["Company_Name"].ToString();
                                                ed_company.Company_Short_Name = context.Request["Company_Short_Name"].ToString();
                                                ed_company.Logo = context.Request["logo"].ToString();
                                                ed_company.Icp = context.Request["Icp"].ToString();
                                                ed_company.Wei_Bo = context.Request["Wei_Bo"].ToString();
                                                if (ed_c.Contains("If_Top"))
                                                {
                                                    ed_company.If_Top = true;
                                                    // Top-placement dates come from fields with a "1"
                                                    // suffix and are always parsed when If_Top is set.
                                                    // There is no empty-string fallback here, so a blank
                                                    // value throws.
                                                    ed_company.Top_Begin_Time = Convert.ToDateTime(context.Request["Top_Begin_Time1"].ToString());
                                                    ed_company.Top_End_Time = Convert.ToDateTime(context.Request["Top_End_Time1"].ToString());
                                                }
                                                else
                                                {
                                                    ed_company.If_Top = false;
                                                    ed_company.Top_Begin_Time = System.DateTime.Now.ToLocalTime();
                                                    ed_company.Top_End_Time = System.DateTime.Now.ToLocalTime();
                                                }
                                                if (ed_c.Contains("If_400"))
                                                {
                                                    ed_company.If_400 = true;
                                                    ed_company.Tel_400_1 = context.Request["Tel_400_1"].ToString();
                                                    ed_company.Tel_400_2 = context.Request["Tel_400_2"].ToString();
                                                    ed_company.EnterNO_400 = context.Request["EnterNO_400"].ToString();

                                                }
                                                else
                                                {
                                                    ed_company.If_400 = false;
                                                }
                                                ed_company.Message_Count = Convert.ToInt32(context.Request["Message_count"].ToString());
                                                ed_company.Map_x = context.Request["Map_x"].ToString();
                                                ed_company.Map_y = context.Request["Map_y"].ToString();
                                                ed_company.META_Description = context.Request["META_Description"].ToString();
                                                ed_company.META_Keywords = context.Request["META_Keywords"].ToString();
                                                ed_company.Pic_Url1 = context.Request["Pic_Url1"].ToString();
                                                ed_company.Pic_Url1_Path = context.Request["Pic_Url1_Path"].ToString();
                                                ed_company.Pic_Url2 = context.Request["Pic_Url2"].ToString();
                                                ed_company.Pic_Url2_Path = context.Request["Pic_Url2_Path"].ToString();
                                                ed_company.Pic_Url3 = context.Request["Pic_Url3"].ToString();
                                                ed_company.Pic_Url3_Path = context.Request["Pic_Url3_Path"].ToString();
                                                ed_company.Pic_Url4 = context.Request["Pic_Url4"].ToString();
                                                ed_company.Pic_Url4_Path = context.Request["Pic_Url4_Path"].ToString();
                                                ed_company.Pic_Url5 = context.Request["Pic_Url5"].ToString();
                                                ed_company.Pic_Url5_Path = context.Request["Pic_Url5_Path"].ToString();
                                                ed_company.Shou_Hou_Tel = context.Request["Shou_Hou_Tel"].ToString();
                                                if (ed_c.Contains("Tel_Check"))
                                                {
                                                    ed_company.Tel_Check = true;
                                                }
                                                else ed_company.Tel_Check = false;
                                                ed_company.Theme_ID = Convert.ToInt32(context.Request["Theme_ID"].ToString());
                                                ed_company.Title = context.Request["Title"].ToString();
                                                ed_company.User_Pic_Path = context.Request["User_Pic_Path"].ToString();
                                                ed_company.Xiao_Shou_Tel = context.Request["Xiao_Shou_Tel"].ToString();
                                                
                                                // Only the company update decides the reply. Success
                                                // gives status "y" and failure gives status "n".
                                                if (admin.Update(ed_company))
                                                {
                                                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                                               }
                                                else
                                                {
                                                    context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                                                    
                                                }
                                            }
                                        }
                            break;
                        }
                    
                }
            else if (context.Request["name"] != null)
            {
                // Checks whether a user name or email is already in use. The value comes from
                // "param", and the reply is "y" when the value is free or a message when it is
                // taken.
                if (context.Request["name"].ToString() == "User_Name")
                {
                    String user_name = context.Request["param"].ToString();
                    // A true result from Check_User_Name means the name exists, so the message is
                    // written instead of "y".
                    if (admin.Check_User_Name(user_name))
                    {
                        context.Response.Write("该用户名已经存在！！");
                    }
                    else
                    {
                        context.Response.Write("y");
                    }
                }
                else if (context.Request["name"].ToString() == "Email")
                {
                    String email = context.Request["param"].ToString();
                    // Same pattern for email: true from Check_email means the address is taken.
                    if (admin.Check_email(email))
                    {
                        context.Response.Write("该email已经存在！！");
                    }
                    else
                    {
                        context.Response.Write("y");
                    }
                }
                
            }
             
        }
    }
}
