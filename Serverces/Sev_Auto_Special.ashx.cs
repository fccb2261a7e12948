/*
 * Handles create, edit, delete, list and search requests for Auto_Special records, dispatching on
 * the type parameter. The three Add actions and the three Edit actions each fill a new
 * Auto_Special from posted form fields and the session's f_user_name. They pass it to Add or
 * Update and reply with a JSON object of info and status y or n. Dele removes one record by ID and
 * replies with the listing for the same page. First_Sele, Search and Sele_Zhuan_Ti write the
 * repository's text as the response body.
 */
using System;
using System.Web;
using Unity;
using DoMain.IRepository;
using DoMain.Repository;
using System.Web.SessionState;
using DoMain.Models;

namespace Serverces
{
    /// <summary>
    /// Sev_Auto_Special 的摘要说明
    /// </summary>
    public class Sev_Auto_Special : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Reuse works because no field holds request data; every repository is created inside
        /// ProcessRequest.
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
            // A fresh container is built for each request, and the Auto_Special repository is
            // resolved by its concrete class.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
            container.RegisterType<IRep_Auto_User, Rep_Auto_User>();
            container.Resolve<Rep_Auto_User>();
            
            IRep_Auto_Special rep_Auto_Special = container.Resolve<Rep_Auto_Special>();
            

            

            // A request without type gets an empty response. Each block tests a different literal,
            // so at most one action runs per request.
            if (context.Request["type"] != null)
            {
                // Company add reads almost every field through ToString. Any missing field
                // therefore throws NullReferenceException before Add is called, and nothing is
                // written.
                if (context.Request["type"].ToString() == "Special_Company_Add")
                {
                    Auto_Special auto_Special = new Auto_Special();
                    auto_Special.Car_ID=context.Request["brand_ID"].ToString();
                    auto_Special.Company_ID=context.Request["User_ID"].ToString();
                    
                        // If_Good is inverted from the form value: "0" gives true, and any other
                        // value, such as "1", gives false.
                        if (context.Request["If_Good"].ToString() == "0")
                        { auto_Special.If_Good = true; }
                        else
                        { auto_Special.If_Good = false; }
                    
                    // The picture and video fields are stored as the posted strings; no file is
                    // read or saved here.
                    auto_Special.Main_Pic = context.Request["Main_Pic"].ToString();
                    auto_Special.Special_Flv_Path = context.Request["Special_Flv_Path"].ToString();
                    auto_Special.Special_Head_Pic = context.Request["Special_Head_Pic"].ToString();
                    // The editor's body arrives as editorValue and is stored as Special_Head_Word.
                    auto_Special.Special_Head_Word = context.Request["editorValue"].ToString();
                    auto_Special.Special_META_Description = context.Request["Special_META_Description"].ToString();
                    auto_Special.Special_META_Keywords = context.Request["Special_META_Keywords"].ToString();
                    auto_Special.Special_Name = context.Request["Special_Name"].ToString();
                    auto_Special.Special_Pic = context.Request["Special_Pic"].ToString();
                    auto_Special.Special_Short_Name = context.Request["Special_Short_Name"].ToString();
                    auto_Special.Special_Title = context.Request["Special_Title"].ToString();
                    // A new record starts with zero views and the server's current local time.
                    auto_Special.Views = 0;
                    auto_Special.Create_Time = DateTime.Now.ToLocalTime();
                    // The author name comes from the session rather than the form. If f_user_name
                    // is absent, ToString throws and nothing is added.
                    auto_Special.User_Name = context.Session["f_user_name"].ToString();
                    // Template_ID is converted without ToString, so a missing value becomes 0,
                    // while non-numeric text throws FormatException.
                    auto_Special.Template_ID = Convert.ToInt32(context.Request["Template_ID"]);

                    // Add's boolean result alone picks the reply: 添加成功 with y when it returns
                    // true, 添加失败 with n when it returns false.
                    if (rep_Auto_Special.Add(auto_Special))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                    

                }


                if (context.Request["type"].ToString() == "News_Special_Newcar_Add")
                {
                    Auto_Special auto_Special = new Auto_Special();
                    auto_Special.Car_ID = context.Request["brand_ID"].ToString();
                    auto_Special.Company_ID = context.Request["User_ID"].ToString();

                    if (context.Request["If_Good"].ToString() == "0")
                    { auto_Special.If_Good = true; }
                    else
                    { auto_Special.If_Good = false; }

                    auto_Special.Main_Pic = context.Request["Main_Pic"].ToString();
                    
                    // Views start at 0 and Create_Time at the server's current local time, as in
                    // the company add.
                    auto_Special.Views = 0;
                    auto_Special.Create_Time = DateTime.Now.ToLocalTime();
                    // Here the session user name is read before the text fields, so a missing
                    // f_user_name fails before any of them are read.
                    auto_Special.User_Name = context.Session["f_user_name"].ToString();

                    auto_Special.Special_Flv_Path = context.Request["Special_Flv_Path"].ToString();
                    auto_Special.Special_Head_Pic = context.Request["Special_Head_Pic"].ToString();
                    auto_Special.Special_Head_Word = context.Request["editorValue"].ToString();
                    auto_Special.Special_META_Description = context.Request["Special_META_Description"].ToString();
                    auto_Special.Special_META_Keywords = context.Request["Special_META_Keywords"].ToString();
                    auto_Special.Special_Name = context.Request["Special_Name"].ToString();
                    auto_Special.Special_Pic = context.Request["Special_Pic"].ToString();
                    auto_Special.Special_Short_Name = context.Request["Special_Short_Name"].ToString();
                    auto_Special.Special_Title = context.Request["Special_Title"].ToString();
                    // Pk_Car_ID is set to an empty string here; the other two add actions leave it
                    // unset.
                    auto_Special.Pk_Car_ID = "";
                    auto_Special.Template_ID = Convert.ToInt32(context.Request["Template_ID"]);

                    if (rep_Auto_Special.Add(auto_Special))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                // Exhibition add reads no Special_Flv_Path. Instead it requires Spcial_Ad, which
                // the other add actions do not set.
                if (context.Request["type"].ToString() == "News_Special_Exhibition_Add")
                {
                    Auto_Special auto_Special = new Auto_Special();
                    auto_Special.Car_ID = context.Request["brand_ID"].ToString();
                    auto_Special.Company_ID = context.Request["User_ID"].ToString();

                    if (context.Request["If_Good"].ToString() == "0")
                    { auto_Special.If_Good = true; }
                    else
                    { auto_Special.If_Good = false; }

                    auto_Special.Main_Pic = context.Request["Main_Pic"].ToString();
                    auto_Special.Views = 0;
                    auto_Special.Create_Time = DateTime.Now.ToLocalTime();
                    auto_Special.User_Name = context.Session["f_user_name"].ToString();

                    auto_Special.Special_Head_Pic = context.Request["Special_Head_Pic"].ToString();
                    auto_Special.Special_Head_Word = context.Request["editorValue"].ToString();
                    auto_Special.Special_META_Description = context.Request["Special_META_Description"].ToString();
                    auto_Special.Special_META_Keywords = context.Request["Special_META_Keywords"].ToString();
                    auto_Special.Special_Name = context.Request["Special_Name"].ToString();
                    auto_Special.Special_Pic = context.Request["Special_Pic"].ToString();
                    auto_Special.Special_Short_Name = context.Request["Special_Short_Name"].ToString();
                    auto_Special.Special_Title = context.Request["Special_Title"].ToString();
                    // Template_ID follows the same rule as elsewhere: a missing value becomes 0,
                    // and non-numeric text throws.
                    auto_Special.Template_ID = Convert.ToInt32(context.Request["Template_ID"]);
                    auto_Special.Spcial_Ad = context.Request["Spcial_Ad"].ToString();

                    if (rep_Auto_Special.Add(auto_Special))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }

                // Writes the listing for the requested page. A missing pageindex becomes 0 because
                // ToString is not called.
                if (context.Request["type"].ToString() == "First_Sele")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    context.Response.Write(rep_Auto_Special.Sele_Admin(pageindex));
                }


                // Deletes one record. On success it returns the listing for the same page; on
                // failure the response stays empty.
                if (context.Request["type"].ToString() == "Dele")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // A missing Special_ID becomes 0, which is passed to Dele as it is.
                    int Special_ID = Convert.ToInt32(context.Request["Special_ID"]);
                    if (rep_Auto_Special.Dele(Special_ID))
                    {
                        context.Response.Write(rep_Auto_Special.Sele_Admin(pageindex));
                    }
                }

                if (context.Request["type"].ToString() == "Search")
                {
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    


                    // DateTime.MinValue marks an unset bound, and the search receives it when a
                    // date is left blank.
                    DateTime begintime = DateTime.MinValue;
                    DateTime endtime = DateTime.MinValue;
                    // An empty string keeps MinValue. A missing parameter (null) also passes this
                    // test, and Convert.ToDateTime of a null string returns MinValue as well.
                    // Unparseable text throws FormatException.
                    if (context.Request["begintime"] != "")
                    {
                        begintime = Convert.ToDateTime(context.Request["begintime"]);
             
                    }
                    if (context.Request["endtime"] != "")
                    {
                        endtime = Convert.ToDateTime(context.Request["endtime"]);

                    }
                    
                    // itemname must be present, since ToString on a missing value throws.
                    string itemname = context.Request["itemname"].ToString();
                    int Template_ID = 0;
                    // An empty Template_ID means 0, while a missing one throws on ToString.
                    if (context.Request["Template_ID"].ToString() != "")
                    {
                        Template_ID = Convert.ToInt32(context.Request["Template_ID"]);
                    }
                    
                    // Search takes endtime before begintime, the reverse of the order they are
                    // read above.
                    context.Response.Write(rep_Auto_Special.Search(pageindex, itemname, endtime, begintime, Template_ID ));
                }
                // Company edit: Special_ID picks the record to update, and the remaining fields
                // are read the same way as in the company add.
                if (context.Request["type"].ToString() == "News_Special_Company_Edit")
                {
                    Auto_Special auto_Special = new Auto_Special();
                    auto_Special.Special_ID = Convert.ToInt32(context.Request["Special_ID"]);
                    auto_Special.Car_ID = context.Request["brand_ID"].ToString();
                    auto_Special.Company_ID = context.Request["User_ID"].ToString();
                    if (context.Request["If_Good"].ToString() == "0")
                    { auto_Special.If_Good = true; }
                    else
                    { auto_Special.If_Good = false; }
                    auto_Special.Main_Pic = context.Request["Main_Pic"].ToString();
                    auto_Special.Special_Flv_Path = context.Request["Special_Flv_Path"].ToString();
                    auto_Special.Special_Head_Pic = context.Request["Special_Head_Pic"].ToString();
                    auto_Special.Special_Head_Word = context.Request["editorValue"].ToString();
                    auto_Special.Special_META_Description = context.Request["Special_META_Description"].ToString();
                    auto_Special.Special_META_Keywords = context.Request["Special_META_Keywords"].ToString();
                    auto_Special.Special_Name = context.Request["Special_Name"].ToString();
                    auto_Special.Special_Pic = context.Request["Special_Pic"].ToString();
                    auto_Special.Special_Short_Name = context.Request["Special_Short_Name"].ToString();
                    auto_Special.Special_Title = context.Request["Special_Title"].ToString();
                    // Create_Time and User_Name are overwritten on every edit with the current
                    // time and the editing session's user.
                    auto_Special.Create_Time = DateTime.Now.ToLocalTime();
                    auto_Special.User_Name = context.Session["f_user_name"].ToString();
                    auto_Special.Template_ID = Convert.ToInt32(context.Request["Template_ID"]);
                    
                    // Update's result picks the reply: 修改成功 with y, or 修改失败 with n.
                    if (rep_Auto_Special.Update(auto_Special))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                // Exhibition edit reads Special_ID through ToString, so unlike the other edits a
                // missing ID throws instead of becoming 0.
                if (context.Request["type"].ToString() == "News_Special_Exhibition_Edit")
                {
                    Auto_Special auto_Special = new Auto_Special();
                    auto_Special.Special_ID = Convert.ToInt32(context.Request["Special_ID"].ToString());
                    auto_Special.Car_ID = context.Request["brand_ID"].ToString();
                    auto_Special.Company_ID = context.Request["User_ID"].ToString();
                    if (context.Request["If_Good"].ToString() == "0")
                    { auto_Special.If_Good = true; }
                    else
                    { auto_Special.If_Good = false; }
                    auto_Special.Main_Pic = context.Request["Main_Pic"].ToString();
                    // Special_Flv_Path is set to null explicitly, and Spcial_Ad is read from the
                    // form as in the exhibition add.
                    auto_Special.Special_Flv_Path = null;
                    auto_Special.Special_Head_Pic = context.Request["Special_Head_Pic"].ToString();
                    auto_Special.Special_Head_Word = context.Request["editorValue"].ToString();
                    auto_Special.Special_META_Description = context.Request["Special_META_Description"].ToString();
                    auto_Special.Special_META_Keywords = context.Request["Special_META_Keywords"].ToString();
                    auto_Special.Special_Name = context.Request["Special_Name"].ToString();
                    auto_Special.Special_Pic = context.Request["Special_Pic"].ToString();
                    auto_Special.Special_Short_Name = context.Request["Special_Short_Name"].ToString();
                    auto_Special.Special_Title = context.Request["Special_Title"].ToString();
                    auto_Special.Spcial_Ad = context.Request["Spcial_Ad"].ToString();
                    auto_Special.Create_Time = DateTime.Now.ToLocalTime();
                    auto_Special.User_Name = context.Session["f_user_name"].ToString();
                    auto_Special.Template_ID = Convert.ToInt32(context.Request["Template_ID"]);

                    if (rep_Auto_Special.Update(auto_Special))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }

                // New-car edit reads the same fields as the company edit, including
                // Special_Flv_Path. It replies with 添加成功 or 添加失败 according to Update's result.
                if (context.Request["type"].ToString() == "News_Special_Newcar_Edit")
                {
                    Auto_Special auto_Special = new Auto_Special();
                    // Without ToString, a missing Special_ID becomes 0, and that ID is what Update
                    // receives.
                    auto_Special.Special_ID = Convert.ToInt32(context.Request["Special_ID"]);
                    auto_Special.Car_ID = context.Request["brand_ID"].ToString();
                    auto_Special.Company_ID = context.Request["User_ID"].ToString();
                    if (context.Request["If_Good"].ToString() == "0")
                    { auto_Special.If_Good = true; }
                    else
                    { auto_Special.If_Good = false; }
                    auto_Special.Main_Pic = context.Request["Main_Pic"].ToString();
                    auto_Special.Special_Flv_Path = context.Request["Special_Flv_Path"].ToString();
                    auto_Special.Special_Head_Pic = context.Request["Special_Head_Pic"].ToString();
                    auto_Special.Special_Head_Word = context.Request["editorValue"].ToString();
                    auto_Special.Special_META_Description = context.Request["Special_META_Description"].ToString();
                    auto_Special.Special_META_Keywords = context.Request["Special_META_Keywords"].ToString();
                    auto_Special.Special_Name = context.Request["Special_Name"].ToString();
                    auto_Special.Special_Pic = context.Request["Special_Pic"].ToString();
                    auto_Special.Special_Short_Name = context.Request["Special_Short_Name"].ToString();
                    auto_Special.Special_Title = context.Request["Special_Title"].ToString();
                    auto_Special.Create_Time = DateTime.Now.ToLocalTime();
                    auto_Special.User_Name = context.Session["f_user_name"].ToString();
                    auto_Special.Template_ID = Convert.ToInt32(context.Request["Template_ID"]);

                    if (rep_Auto_Special.Update(auto_Special))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }


                // Takes no parameters and writes Sele_Zhuan_Ti's output unchanged.
                if (context.Request["type"].ToString() == "Sele_Zhuan_Ti")
                {
                    context.Response.Write(rep_Auto_Special.Sele_Zhuan_Ti());
                }

            }
        }
    }
}
