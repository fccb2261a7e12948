/*
 * Serves one HTTP endpoint for car listings tied to the session user: it screens the request,
 * builds repositories from a new Unity container, then branches on the "type" form value.
 * Publishing and editing branches fill an Auto_2car entity from form fields, save it, fetch the
 * rendered listing page over HTTP and write that HTML to a static file whose path is stored on the
 * entity. Other branches upload pictures, page and search listings, change flags on listings the
 * session user owns, and send SMS messages. Replies are JSON status strings or the text returned
 * by repository list methods.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DoMain.Repository;
using DoMain.IRepository;
using DoMain.Models;
using System.Text;
using System.Web.SessionState;
using Unity;
using System.IO;
using System.Net;

namespace UserServerce
{
    /// <summary>
    /// Stateless handler: it declares no fields, and every repository and entity lives in local
    /// variables of ProcessRequest. IRequiresSessionState makes ASP.NET load the session, which is
    /// needed for the user ID, the CreatePass token and the carmsg text.
    /// </summary>
    public class Sev_Ershou : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Runs the screening checks first, then reads the session user ID and resolves every
        /// repository up front, before any branch needs them. Exactly one "type" branch runs.
        /// Several branches end without writing anything when a repository call returns false or a
        /// token does not match.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // Each screening call is a static Rep_Tools method that reads the current request on
            // its own. When it returns true, the request goes to the error page, and
            // Response.Redirect with one argument ends the response, so none of the later steps
            // run.
            if (context.Request.Cookies != null)
            {
                if (Rep_Tools.CookieData_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }

            }
            // The referrer check only runs when the request carries a Referer header.
            if (context.Request.UrlReferrer != null)
            {
                if (Rep_Tools.referer_site())
                {

                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }
            }
            // RequestType is upper-cased so that a method reported in any letter case still
            // matches.
            if (context.Request.RequestType.ToUpper() == "POST")
            {
                if (Rep_Tools.PostData_site())
                {
                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }

            }
            // GET requests are screened by the same PostData_site call as POST requests.
            if (context.Request.RequestType.ToUpper() == "GET")
            {
                if (Rep_Tools.PostData_site())
                {

                    context.Response.Write("{\"info\":\"您提交的数据有恶意字符！\",\"status\":\"n\"}");
                    context.Response.Redirect("/404.html");
                }

            }
            // The session value is missing for an anonymous caller, and Convert.ToInt32(null)
            // returns 0. The ownership checks later rely on this, since they all require ID > 0.
            int ID = Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
            // A new container is built on every request. Most repositories are resolved by their
            // concrete class, which Unity can build without a registration, so the RegisterType
            // calls only matter where an interface is resolved.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            container.RegisterType<IRep_Tools, Rep_Tools>();
            // Rep_File is only used by the picture-upload branches, to make thumbnails.
            IRep_Tools Rep_File = container.Resolve<Rep_Tools>();
            container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_2car Rep_Auto_2car = container.Resolve<Rep_Auto_2car>();
            IRep_Auto_Company_Info Rep_Auto_Company_Info = container.Resolve<Rep_Auto_Company_Info>();
            IRep_Auto_Person Rep_Person = container.Resolve<Rep_Auto_Person>();
            
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config = container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Can_Shu IRep_Auto_Can_Shu = container.Resolve<Rep_Auto_Can_Shu>();
            container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config IRep_Auto_Sys_Config1 = container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand IRep_Auto_Car_Brand = container.Resolve<Rep_Auto_Car_Brand>();
            // This configuration row is read once and supplies If_Domain and Site_Domain for
            // building the snapshot URL in every branch. The check flags are read through a
            // separate Sele_Config call inside each publishing branch.
            Auto_Sys_Config IRep_Auto_Sys_Config11 = IRep_Auto_Sys_Config1.Sele_Config();
            // When "type" is absent or matches no branch, the handler writes nothing and the reply
            // body is empty.
            if (context.Request["type"] != null)
            {
                // Publishing as a company: the listing is owned by the session user, and its
                // contact details are copied from that user's company and person records.
                if (context.Request["type"].ToString() == "fabu")
                {

                    Auto_2car my_2cat = new Auto_2car();
                    my_2cat.Create_Date = DateTime.Now.ToLocalTime();
                    // Convert.ToInt32 turns a missing Car_ID into 0, and 0 skips the brand lookup
                    // so Brand_ID and Brand_Pid keep their defaults. An empty string would throw
                    // instead.
                    my_2cat.Car_ID = Convert.ToInt32(context.Request["Car_ID"]);
                    if (my_2cat.Car_ID != 0)
                    {
                        // The brand chain walks up two parent links. For example, if the model's
                        // Brand_ID is 30, brand 30 has Pid 5 and brand 5 has Pid 1, then Brand_ID
                        // becomes 30 and Brand_Pid becomes the Brand_ID of record 1. The walk
                        // stops early, leaving Brand_Pid unset, when brand 30 or brand 5 is not
                        // found.
                        Auto_Can_Shu Auto_Can_Shu = IRep_Auto_Can_Shu.Get_Entity(my_2cat.Car_ID);
                        my_2cat.Brand_ID = Auto_Can_Shu.Brand_ID;
                        Auto_Car_Brand Auto_Car_Brand1 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Can_Shu.Brand_ID);
                        if (Auto_Car_Brand1 != null)
                        {
                            Auto_Car_Brand Auto_Car_Brand2 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Car_Brand1.Pid);
                            if (Auto_Car_Brand2 != null)
                            {
                                Auto_Car_Brand Auto_Car_Brand3 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Car_Brand2.Pid);
                                my_2cat.Brand_Pid = Auto_Car_Brand3.Brand_ID;
                            }

                        }
                    }
                    my_2cat.Car_Bian_Su = Convert.ToInt32(context.Request["Car_Bian_Su"]);
                    // Optional numeric fields are converted only when they are not empty, because
                    // Convert.ToInt32("") throws. Calling ToString on a missing key throws as
                    // well, so the form must always send these keys, even when they are blank.
                    if (context.Request["Car_Body"].ToString() != "")
                    {
                        my_2cat.Car_Body = Convert.ToInt32(context.Request["Car_Body"]);
                    }
                    my_2cat.Che_Pai_Area = context.Request["Che_Pai_Area"];
                    string ss = context.Request["Month"];
                    string str = "";
                    // A one-digit month gets a leading zero, so Year "2015" and Month "3" give
                    // "2015-03". Convert.ToDateTime reads that as the first day of the month. A
                    // Month value of two or more characters is used as it is.
                    if (ss.Length > 1)
                    {
                        str = context.Request["Year"] + "-" + context.Request["Month"];
                    }
                    else
                    {
                        str = context.Request["Year"] + "-0" + context.Request["Month"];
                    }
                    my_2cat.Person_Type = context.Request["Person_Type"];
                    my_2cat.Che_Pai_Date = Convert.ToDateTime(str);
                    my_2cat.Car_Color = Convert.ToInt32(context.Request["Car_Color"]);
                    my_2cat.Car_describe = context.Request["Car_describe"].ToString();
                    if (context.Request["Car_Desk"].ToString() != "")
                    {
                        my_2cat.Car_Desk = Convert.ToInt32(context.Request["Car_Desk"]);
                    }
                    my_2cat.Price = Convert.ToDouble(context.Request["Price"]);
                    my_2cat.Car_Distance = Convert.ToDouble(context.Request["Car_Distance"]);
                    my_2cat.Car_Pai_Liang = Convert.ToInt32(context.Request["Car_Pai_Liang"]);
                    my_2cat.Car_Qulity_ID = Convert.ToInt32(context.Request["Car_Qulity_ID"]);
                    // The form sends "0" when the car has been maintained; any other value,
                    // including an empty one, stores false.
                    if (context.Request["If_Bao_Yang"].ToString() == "0")
                    {
                        my_2cat.If_Bao_Yang = true;
                    }
                    else
                    {
                        my_2cat.If_Bao_Yang = false;
                    }
                    // A new company listing always starts not ok, not evaluated, not top, not
                    // company-top, not good and not attested. Only If_Post depends on
                    // configuration.
                    my_2cat.If_Company = true;
                    my_2cat.If_ok = false;
                    my_2cat.If_Pin_Gu = false;
                    Auto_Sys_Config Auto_Sys_Config = IRep_Auto_Sys_Config.Sele_Config();
                    // If_Post copies the Company_2car_Check switch from the configuration.
                    if (Auto_Sys_Config.Company_2car_Check == true)
                    {
                       my_2cat.If_Post = true;
                    }
                    else
                    {
                        my_2cat.If_Post = false;
                    }
                    my_2cat.If_Top = false;
                    my_2cat.Pic = context.Request["pic_p_list"].ToString();
                    // pic_p_list is a comma-separated list of picture paths. Five or more entries
                    // set If_Pics, so "a,b,c,d,e" gives true and "a,b" gives false. An empty
                    // string splits into one empty entry and gives false.
                    string[] ss2 = my_2cat.Pic.Split(',');
                    if (ss2.Length >= 5)
                    {
                        my_2cat.If_Pics = true;
                    }
                    else
                    {
                        my_2cat.If_Pics = false;
                    }
                    my_2cat.Views = 0;
                    // The owner is the session user read at the start. An anonymous caller stores
                    // 0 here, and the company and person lookups below then use 0.
                    my_2cat.User_ID = ID;
                    my_2cat.Title = context.Request["Title"].ToString();
                    if (context.Request["Car_oil"].ToString() != "")
                    {
                        my_2cat.Car_oil = Convert.ToInt32(context.Request["Car_oil"]);
                    }
                    if (context.Request["Car_Seat"].ToString() != "")
                    {
                        my_2cat.Car_Seat = Convert.ToInt32(context.Request["Car_Seat"]);
                    }
                    if (context.Request["pic_p_first"].ToString() != "")
                    {
                        my_2cat.Cover_Pic = context.Request["pic_p_first"].ToString();
                    }
                    // Begin_Time and End_Time both get the moment of publishing.
                    my_2cat.Begin_Time = DateTime.Now.ToLocalTime();
                    my_2cat.End_Time = DateTime.Now.ToLocalTime();
                    my_2cat.If_attestation = false;
                    my_2cat.If_Company_Top = false;
                    my_2cat.If_Good = false;
                    my_2cat.Title = context.Request["Title"].ToString();
                    // Both lookups use the new owner ID. Their results are dereferenced without a
                    // null check, so a user with no company or person record makes this branch
                    // throw before Add runs.
                    Auto_Company_Info Auto_Company_Info = Rep_Auto_Company_Info.Sele_entity(my_2cat.User_ID);
                    Auto_Person Auto_Person = Rep_Person.Sele_Person_By_ID(my_2cat.User_ID);
                    my_2cat.Connect_Person = Auto_Person.Name;
                    my_2cat.Tel = Auto_Company_Info.Hr_Tel;
                    my_2cat.Address = Auto_Company_Info.Address;
                    // The static page path contains the listing ID, so it is built after Add, from
                    // the entity's ID at that point, and then saved with Update_Html_Path.
                    if (Rep_Auto_2car.Add(my_2cat) == true)
                    {
                        string id = my_2cat.ID.ToString();
                        // The month is not zero-padded. Listing 42 created in March gives
                        // "/html/ershou/<year>/3/42.html", and the edit and state branches later
                        // split this string back into its parts.
                        my_2cat.Html_Path = "/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + id + ".html";
                        Rep_Auto_2car.Update_Html_Path(my_2cat);
                        // MapPath turns the site-relative folder into a disk path, and the folder
                        // is created the first time a month is used.
                        string ph = HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/");
                        if (!System.IO.Directory.Exists(ph))
                        {
                            System.IO.Directory.CreateDirectory(ph);
                        }
                        // If the fetch below fails for any reason, the exception is swallowed,
                        // strHTML stays empty, and the file is still written with a single empty
                        // line.
                        string strHTML = "";
                        try
                        {
                            string uri = "";

                            if (IRep_Auto_Sys_Config11.If_Domain == true)
                            {
                                if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                {
                                    uri = IRep_Auto_Sys_Config11.Site_Domain + "/ershou/company_car?id=" + my_2cat.ID;
                                }
                                else
                                {
                                    uri = IRep_Auto_Sys_Config11.Site_Domain.Replace("www.", "ershou.") + "/company_car?id=" + my_2cat.ID;
                                }
                            }
                            else
                            {
                                uri = IRep_Auto_Sys_Config11.Site_Domain + "/ershou/company_car?id=" + my_2cat.ID;
                            }
                            HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                            myHttpWebRequest.Timeout = 30000;
                            myHttpWebRequest.Headers.Set("Pragma", "no-cache");
                            HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                            Stream streamResponse = myHttpWebResponse.GetResponseStream();
                            Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                            StreamReader streamReader = new StreamReader(streamResponse, encode);
                            strHTML = streamReader.ReadToEnd();
                        }
                        catch
                        {

                        }
                        // AppendText creates the file if it is missing and appends to it if it
                        // exists. This path includes the new ID and is written once here.
                        StreamWriter s = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + id + ".html"));
                        s.WriteLine(strHTML);
                        s.Flush();
                        s.Close();
                        // The reply is hand-built JSON with "info" and "status". Status "y" means
                        // the listing was saved; the snapshot outcome is not reported.
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "fabu_Person")
                {
                    // The session is checked for null first, so a missing token skips the branch.
                    // A mismatch or a missing token writes no reply at all. A missing CreatePass
                    // form key throws on ToString.
                    if (context.Session["CreatePass"] != null && context.Request["CreatePass"].ToString()==context.Session["CreatePass"].ToString())
                    {
                        Auto_2car my_2cat = new Auto_2car();
                        my_2cat.Create_Date = DateTime.Now.ToLocalTime();
                        my_2cat.Car_ID = Convert.ToInt32(context.Request["Car_ID"]);
                        if (my_2cat.Car_ID != 0)
                        {
                            Auto_Can_Shu Auto_Can_Shu = IRep_Auto_Can_Shu.Get_Entity(my_2cat.Car_ID);
                            my_2cat.Brand_ID = Auto_Can_Shu.Brand_ID;
                            Auto_Car_Brand Auto_Car_Brand1 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Can_Shu.Brand_ID);
                            if (Auto_Car_Brand1 != null)
                            {
                                Auto_Car_Brand Auto_Car_Brand2 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Car_Brand1.Pid);
                                if (Auto_Car_Brand2 != null)
                                {
                                    Auto_Car_Brand Auto_Car_Brand3 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Car_Brand2.Pid);
                                    my_2cat.Brand_Pid = Auto_Car_Brand3.Brand_ID;
                                }

                            }
                        }
                        my_2cat.Car_Bian_Su = Convert.ToInt32(context.Request["Car_Bian_Su"]);
                        if (context.Request["Car_Body"].ToString() != "")
                        {
                            my_2cat.Car_Body = Convert.ToInt32(context.Request["Car_Body"]);
                        }
                        my_2cat.Che_Pai_Area = context.Request["Che_Pai_Area"];
                        string ss = context.Request["Month"];
                        string str = "";
                        if (ss.Length > 1)
                        {
                            str = context.Request["Year"] + "-" + context.Request["Month"];
                        }
                        else
                        {
                            str = context.Request["Year"] + "-0" + context.Request["Month"];
                        }
                        my_2cat.Person_Type = context.Request["Person_Type"];
                        my_2cat.Che_Pai_Date = Convert.ToDateTime(str);
                        my_2cat.Car_Color = Convert.ToInt32(context.Request["Car_Color"]);
                        my_2cat.Car_describe = context.Request["Car_describe"].ToString();
                        if (context.Request["Car_Desk"].ToString() != "")
                        {
                            my_2cat.Car_Desk = Convert.ToInt32(context.Request["Car_Desk"]);
                        }
                        my_2cat.Price = Convert.ToDouble(context.Request["Price"]);
                        my_2cat.Car_Distance = Convert.ToDouble(context.Request["Car_Distance"]);
                        my_2cat.Car_Pai_Liang = Convert.ToInt32(context.Request["Car_Pai_Liang"]);
                        my_2cat.Car_Qulity_ID = Convert.ToInt32(context.Request["Car_Qulity_ID"]);
                        if (context.Request["If_Bao_Yang"].ToString() == "0")
                        {
                            my_2cat.If_Bao_Yang = true;
                        }
                        else
                        {
                            my_2cat.If_Bao_Yang = false;
                        }
                        // Person listings set If_Company to false, and If_Post follows
                        // Person_2car_Check instead of the company switch.
                        my_2cat.If_Company = false;
                        my_2cat.If_ok = false;
                        my_2cat.If_Pin_Gu = false;
                        Auto_Sys_Config Auto_Sys_Config = IRep_Auto_Sys_Config.Sele_Config();
                        if (Auto_Sys_Config.Person_2car_Check == true)
                        {
                            my_2cat.If_Post = true;
                        }
                        else
                        {
                            my_2cat.If_Post = false;
                        }
                        my_2cat.If_Top = false;
                        my_2cat.Pic = context.Request["pic_p_list"].ToString();
                        string[] ss2 = my_2cat.Pic.Split(',');
                        if (ss2.Length >= 5)
                        {
                            my_2cat.If_Pics = true;
                        }
                        else
                        {
                            my_2cat.If_Pics = false;
                        }
                        my_2cat.Views = 0;
                        // The owner is the fixed value 16, not the session user.
                        my_2cat.User_ID = 16;
                        my_2cat.Title = context.Request["Title"].ToString();
                        if (context.Request["Car_oil"].ToString() != "")
                        {
                            my_2cat.Car_oil = Convert.ToInt32(context.Request["Car_oil"]);
                        }
                        if (context.Request["Car_Seat"].ToString() != "")
                        {
                            my_2cat.Car_Seat = Convert.ToInt32(context.Request["Car_Seat"]);
                        }
                        if (context.Request["pic_p_first"].ToString() != "")
                        {
                            my_2cat.Cover_Pic = context.Request["pic_p_first"].ToString();
                        }
                        my_2cat.Begin_Time = DateTime.Now.ToLocalTime();
                        my_2cat.End_Time = DateTime.Now.ToLocalTime();
                        my_2cat.If_attestation = false;
                        my_2cat.If_Company_Top = false;
                        my_2cat.If_Good = false;
                        my_2cat.Title = context.Request["Title"].ToString();
                        // Name, mobile, QQ, viewing place and landmark come straight from form
                        // keys, and each of them must be present because ToString is called on it.
                        my_2cat.Connect_Person = context.Request["txtSName"].ToString();
                        // Defaults to true. "男" stores true, "女" stores false, and any other value
                        // keeps the default.
                        bool sex_a =true;
                        if (context.Request["sex"].ToString() == "男")
                        {
                            sex_a = true;
                        }
                        if (context.Request["sex"].ToString() == "女")
                        {
                            sex_a = false;
                        }
                        my_2cat.Sex = sex_a;
                        my_2cat.Tel = context.Request["txtSMobile"].ToString();
                        my_2cat.QQ = context.Request["txtSQq"].ToString();
                        my_2cat.Address = context.Request["txtLookPlace"].ToString();
                        my_2cat.Jianzhu = context.Request["txtLandMarkBuilding"].ToString();
                        // The posted state password is stored on the listing. The PopState branch
                        // later requires a non-empty match with it before it changes If_ok.
                        my_2cat.Password = context.Request["statepassword"].ToString();
                        // The token is removed before Add, so even a failed save uses it up, and a
                        // repeated submit falls into the silent mismatch path.
                        context.Session.Remove("CreatePass");
                        if (Rep_Auto_2car.Add(my_2cat) == true)
                        {
                            string id = my_2cat.ID.ToString();
                            my_2cat.Html_Path = "/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + id + ".html";
                            Rep_Auto_2car.Update_Html_Path(my_2cat);
                            string ph = HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/");
                            if (!System.IO.Directory.Exists(ph))
                            {
                                System.IO.Directory.CreateDirectory(ph);
                            }
                            string strHTML = "";
                            try
                            {
                                string uri = "";

                                if (IRep_Auto_Sys_Config11.If_Domain == true)
                                {
                                    if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                    {
                                        // Person listings take their snapshot from the "detail"
                                        // page rather than "company_car". The domain rules are the
                                        // same as for company publishing.
                                        uri = IRep_Auto_Sys_Config11.Site_Domain + "/ershou/detail?id=" + my_2cat.ID;
                                    }
                                    else
                                    {
                                        uri = IRep_Auto_Sys_Config11.Site_Domain.Replace("www.", "ershou.") + "/detail?id=" + my_2cat.ID;
                                    }
                                }
                                else
                                {
                                    uri = IRep_Auto_Sys_Config11.Site_Domain + "/ershou/detail?id=" + my_2cat.ID;
                                }
                                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                                myHttpWebRequest.Timeout = 30000;
                                myHttpWebRequest.Headers.Set("Pragma", "no-cache");
                                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                                Stream streamResponse = myHttpWebResponse.GetResponseStream();
                                Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                StreamReader streamReader = new StreamReader(streamResponse, encode);
                                strHTML = streamReader.ReadToEnd();
                            }
                            catch
                            {

                            }
                            StreamWriter s = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + id + ".html"));
                            s.WriteLine(strHTML);
                            s.Flush();
                            s.Close();
                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "fabu_Person_pinggu")
                {

                    Auto_2car my_2cat = new Auto_2car();
                    my_2cat.Create_Date = DateTime.Now.ToLocalTime();
                    my_2cat.Car_ID = Convert.ToInt32(context.Request["Car_ID"]);
                    if (my_2cat.Car_ID != 0)
                    {
                        Auto_Can_Shu Auto_Can_Shu = IRep_Auto_Can_Shu.Get_Entity(my_2cat.Car_ID);
                        my_2cat.Brand_ID = Auto_Can_Shu.Brand_ID;
                        Auto_Car_Brand Auto_Car_Brand1 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Can_Shu.Brand_ID);
                        if (Auto_Car_Brand1 != null)
                        {
                            Auto_Car_Brand Auto_Car_Brand2 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Car_Brand1.Pid);
                            if (Auto_Car_Brand2 != null)
                            {
                                Auto_Car_Brand Auto_Car_Brand3 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Car_Brand2.Pid);
                                my_2cat.Brand_Pid = Auto_Car_Brand3.Brand_ID;
                            }

                        }
                    }
                    my_2cat.Car_Bian_Su = Convert.ToInt32(context.Request["Car_Bian_Su"]);
                    if (context.Request["Car_Body"].ToString() != "")
                    {
                        my_2cat.Car_Body = Convert.ToInt32(context.Request["Car_Body"]);
                    }
                    my_2cat.Che_Pai_Area = context.Request["Che_Pai_Area"];
                    string ss = context.Request["Month"];
                    string str = "";
                    if (ss.Length > 1)
                    {
                        str = context.Request["Year"] + "-" + context.Request["Month"];
                    }
                    else
                    {
                        str = context.Request["Year"] + "-0" + context.Request["Month"];
                    }
                    my_2cat.Person_Type = context.Request["Person_Type"];
                    my_2cat.Che_Pai_Date = Convert.ToDateTime(str);
                    my_2cat.Car_Color = Convert.ToInt32(context.Request["Car_Color"]);
                    my_2cat.Car_describe = context.Request["Car_describe"].ToString();
                    if (context.Request["Car_Desk"].ToString() != "")
                    {
                        my_2cat.Car_Desk = Convert.ToInt32(context.Request["Car_Desk"]);
                    }
                    my_2cat.Price = Convert.ToDouble(context.Request["Price"]);
                    my_2cat.Car_Distance = Convert.ToDouble(context.Request["Car_Distance"]);
                    my_2cat.Car_Pai_Liang = Convert.ToInt32(context.Request["Car_Pai_Liang"]);
                    my_2cat.Car_Qulity_ID = Convert.ToInt32(context.Request["Car_Qulity_ID"]);
                    if (context.Request["If_Bao_Yang"].ToString() == "0")
                    {
                        my_2cat.If_Bao_Yang = true;
                    }
                    else
                    {
                        my_2cat.If_Bao_Yang = false;
                    }
                    my_2cat.If_Company = false;
                    my_2cat.If_ok = false;
                    // If_Pin_Gu marks the listing as an evaluation request, and this is the only
                    // publishing branch that sets it to true.
                    my_2cat.If_Pin_Gu = true;
                    Auto_Sys_Config Auto_Sys_Config = IRep_Auto_Sys_Config.Sele_Config();
                    // This branch takes If_Post from Company_2car_Check, even though If_Company is
                    // false.
                    if (Auto_Sys_Config.Company_2car_Check == true)
                    {
                        my_2cat.If_Post = true;
                    }
                    else
                    {
                        my_2cat.If_Post = false;
                    }
                    my_2cat.If_Top = false;
                    my_2cat.Pic = context.Request["pic_p_list"].ToString();
                    string[] ss2 = my_2cat.Pic.Split(',');
                    if (ss2.Length >= 5)
                    {
                        my_2cat.If_Pics = true;
                    }
                    else
                    {
                        my_2cat.If_Pics = false;
                    }
                    my_2cat.Views = 0;
                    my_2cat.User_ID = 16;
                    my_2cat.Title = context.Request["Title"].ToString();
                    if (context.Request["Car_oil"].ToString() != "")
                    {
                        my_2cat.Car_oil = Convert.ToInt32(context.Request["Car_oil"]);
                    }
                    if (context.Request["Car_Seat"].ToString() != "")
                    {
                        my_2cat.Car_Seat = Convert.ToInt32(context.Request["Car_Seat"]);
                    }
                    if (context.Request["pic_p_first"].ToString() != "")
                    {
                        my_2cat.Cover_Pic = context.Request["pic_p_first"].ToString();
                    }
                    my_2cat.Begin_Time = DateTime.Now.ToLocalTime();
                    my_2cat.End_Time = DateTime.Now.ToLocalTime();
                    my_2cat.If_attestation = false;
                    my_2cat.If_Company_Top = false;
                    my_2cat.If_Good = false;
                    my_2cat.Title = context.Request["Title"].ToString();
                    my_2cat.Connect_Person = context.Request["txtSName"].ToString();
                    bool sex_a = true;
                    if (context.Request["sex"].ToString() == "男")
                    {
                        sex_a = true;
                    }
                    if (context.Request["sex"].ToString() == "女")
                    {
                        sex_a = false;
                    }
                    my_2cat.Sex = sex_a;
                    my_2cat.Tel = context.Request["txtSMobile"].ToString();
                    // QQ, address, landmark and password are set to empty strings. Because
                    // PopState requires a non-empty stored password, the state of these listings
                    // cannot be changed through it.
                    my_2cat.QQ = "";
                    my_2cat.Address = "";
                    my_2cat.Jianzhu = "";
                    my_2cat.Password = "";
                    // ToString on a present key never returns null, so this test is always true
                    // when "shifu" is sent. A missing key throws on ToString, and an empty value
                    // throws in Convert.ToInt32.
                    if (context.Request["shifu"].ToString() != null)
                    {
                        my_2cat.Auto_Valer_ID = Convert.ToInt32(context.Request["shifu"].ToString());
                    }
                    // Only the JSON result is written here; no Html_Path is assigned and no static
                    // file is made.
                    if (Rep_Auto_2car.Add(my_2cat) == true)
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "fabu_Edit")
                {

                    Auto_2car my_2cat = new Auto_2car();
                    // The fresh Auto_2car created just above is replaced at once by the loaded
                    // entity, which keeps stored values such as Html_Path that the form does not
                    // send.
                    my_2cat = Rep_Auto_2car.Get_Entity(Convert.ToInt32(context.Request["ID"].ToString()));
                    // The caller must be signed in and must own the listing. A null result from
                    // Get_Entity would throw here rather than fail the check.
                    if (ID <= 0 || my_2cat.User_ID != ID)
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                        return;
                    }
                    // ID is assigned again from the same request value used for the lookup, so it
                    // matches the stored row.
                    my_2cat.ID = Convert.ToInt32(context.Request["ID"]);
                    // An edit resets Create_Date, Views and the time window, turns If_ok, If_Top
                    // and the other flags back off, and recomputes If_Post from configuration,
                    // just as a new listing would.
                    my_2cat.Create_Date = DateTime.Now.ToLocalTime();
                    my_2cat.Car_ID = Convert.ToInt32(context.Request["Car_ID"]);
                    if (my_2cat.Car_ID != 0)
                    {
                        Auto_Can_Shu Auto_Can_Shu = IRep_Auto_Can_Shu.Get_Entity(my_2cat.Car_ID);
                        my_2cat.Brand_ID = Auto_Can_Shu.Brand_ID;
                        Auto_Car_Brand Auto_Car_Brand1 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Can_Shu.Brand_ID);
                        if (Auto_Car_Brand1 != null)
                        {
                            Auto_Car_Brand Auto_Car_Brand2 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Car_Brand1.Pid);
                            if (Auto_Car_Brand2 != null)
                            {
                                Auto_Car_Brand Auto_Car_Brand3 = IRep_Auto_Car_Brand.Sele_Brand_byID(Auto_Car_Brand2.Pid);
                                my_2cat.Brand_Pid = Auto_Car_Brand3.Brand_ID;
                            }

                        }
                    }
                    my_2cat.Person_Type = context.Request["Person_Type"];
                    my_2cat.Car_Bian_Su = Convert.ToInt32(context.Request["Car_Bian_Su"]);
                    if (context.Request["Car_Body"].ToString() != "")
                    {
                        my_2cat.Car_Body = Convert.ToInt32(context.Request["Car_Body"]);
                    }
                    my_2cat.Che_Pai_Area = context.Request["Che_Pai_Area"];
                    string ss = context.Request["Month"];
                    string str = "";
                    if (ss.Length > 1)
                    {
                        str = context.Request["Year"] + "-" + context.Request["Month"];
                    }
                    else
                    {
                        str = context.Request["Year"] + "-0" + context.Request["Month"];
                    }
                    my_2cat.Che_Pai_Date = Convert.ToDateTime(str);
                    my_2cat.Car_Color = Convert.ToInt32(context.Request["Car_Color"]);
                    my_2cat.Car_describe = context.Request["Car_describe"].ToString();
                    if (context.Request["Car_Desk"].ToString() != "")
                    {
                        my_2cat.Car_Desk = Convert.ToInt32(context.Request["Car_Desk"]);
                    }
                    my_2cat.Price = Convert.ToDouble(context.Request["Price"]);
                    my_2cat.Car_Distance = Convert.ToDouble(context.Request["Car_Distance"]);
                    my_2cat.Car_Pai_Liang = Convert.ToInt32(context.Request["Car_Pai_Liang"]);
                    my_2cat.Car_Qulity_ID = Convert.ToInt32(context.Request["Car_Qulity_ID"]);
                    if (context.Request["If_Bao_Yang"].ToString() == "0")
                    {
                        my_2cat.If_Bao_Yang = true;
                    }
                    else
                    {
                        my_2cat.If_Bao_Yang = false;
                    }
                    my_2cat.If_Company = true;
                    my_2cat.If_ok = false;
                    my_2cat.If_Pin_Gu = false;
                    Auto_Sys_Config Auto_Sys_Config = IRep_Auto_Sys_Config.Sele_Config();
                    if (Auto_Sys_Config.Company_2car_Check == true)
                    {
                        my_2cat.If_Post = true;
                    }
                    else
                    {
                        my_2cat.If_Post = false;
                    }
                    my_2cat.If_Top = false;
                    my_2cat.Pic = context.Request["pic_p_list"].ToString();
                    string[] ss2 = my_2cat.Pic.Split(',');
                    if (ss2.Length >= 5)
                    {
                        my_2cat.If_Pics = true;
                    }
                    else
                    {
                        my_2cat.If_Pics = false;
                    }
                    my_2cat.Views = 0;
                    my_2cat.User_ID = ID;
                    my_2cat.Title = context.Request["Title"].ToString();
                    if (context.Request["Car_oil"].ToString() != "")
                    {
                        my_2cat.Car_oil = Convert.ToInt32(context.Request["Car_oil"]);
                    }
                    if (context.Request["Car_Seat"].ToString() != "")
                    {
                        my_2cat.Car_Seat = Convert.ToInt32(context.Request["Car_Seat"]);
                    }
                    if (context.Request["pic_p_first"].ToString() != "")
                    {
                        my_2cat.Cover_Pic = context.Request["pic_p_first"].ToString();
                    }
                    my_2cat.Begin_Time = DateTime.Now.ToLocalTime();
                    my_2cat.End_Time = DateTime.Now.ToLocalTime();
                    my_2cat.If_attestation = false;
                    my_2cat.If_Company_Top = false;
                    my_2cat.If_Good = false;
                    my_2cat.Title = context.Request["Title"].ToString();
                    Auto_Company_Info Auto_Company_Info = Rep_Auto_Company_Info.Sele_entity(my_2cat.User_ID);
                    Auto_Person Auto_Person = Rep_Person.Sele_Person_By_ID(my_2cat.User_ID);
                    my_2cat.Connect_Person = Auto_Person.Name;
                    my_2cat.Tel = Auto_Company_Info.Hr_Tel;
                    my_2cat.Address = Auto_Company_Info.Address;
                    // Dealer_Update saves the whole entity. A false result writes the failure JSON
                    // and leaves the static file unchanged.
                    if (Rep_Auto_2car.Dealer_Update(my_2cat) == true)
                    {
                        // A stored Html_Path means the file already exists somewhere, so it is
                        // rebuilt in place. Otherwise a path is made for the current month.
                        if (my_2cat.Html_Path != null)
                        {
                            string x = my_2cat.Html_Path;
                            // The stored path is split on "/" with empty parts dropped.
                            // "/html/ershou/<year>/3/42.html" gives [html, ershou, <year>, 3,
                            // 42.html]. The last three parts rebuild the same location under
                            // /html/ershou, so the file keeps its original month folder even when
                            // edited later.
                            string[] xx = x.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                            string strHTML = "";
                            try
                            {
                                string uri = "";
                                if (IRep_Auto_Sys_Config11.If_Domain == true)
                                {
                                    if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                    {
                                        uri = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/company_car?id=" + my_2cat.ID;
                                    }
                                    else
                                    {
                                        uri = IRep_Auto_Sys_Config11.Site_Domain.Replace("www.", "ershou.") + "/company_car?id=" + my_2cat.ID;
                                    }
                                }
                                else
                                {
                                    uri = IRep_Auto_Sys_Config11.Site_Domain + "/ershou/company_car?id=" + my_2cat.ID;
                                }
                                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                                myHttpWebRequest.Timeout = 30000;
                                myHttpWebRequest.Headers.Set("Pragma", "no-cache");
                                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                                Stream streamResponse = myHttpWebResponse.GetResponseStream();
                                Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                StreamReader streamReader = new StreamReader(streamResponse, encode);
                                strHTML = streamReader.ReadToEnd();
                            }
                            catch
                            {

                            }
                            // The old file is deleted before the append below, so the new HTML
                            // replaces it instead of being added after it. If the folder is
                            // missing it is created instead, and there is nothing to delete.
                            if (System.IO.Directory.Exists(HttpContext.Current.Server.MapPath("/html/ershou/" + xx[xx.Length - 3] + "/" + xx[xx.Length - 2].ToString())))
                            {
                                System.IO.File.Delete(HttpContext.Current.Server.MapPath("/html/ershou/" + xx[xx.Length - 3] + "/" + xx[xx.Length - 2].ToString() + "/" + xx[xx.Length - 1].ToString()));
                            }
                            else
                            {
                                System.IO.Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/html/ershou/" + xx[xx.Length - 3] + "/" + xx[xx.Length - 2].ToString()));
                            }
                            // After the delete, AppendText starts a new file holding only the
                            // freshly fetched HTML, or a single empty line if the fetch failed.
                            StreamWriter s = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + xx[xx.Length - 3] + "/" + xx[xx.Length - 2].ToString() + "/" + xx[xx.Length - 1].ToString()));
                            s.WriteLine(strHTML);
                            s.Flush();
                            s.Close();
                        }
                        else
                        {
                            // For a listing saved without a static path, a path for the current
                            // month is assigned and saved with a second Dealer_Update before the
                            // file is written.
                            string id = my_2cat.ID.ToString();
                            my_2cat.Html_Path = "/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + id + ".html";
                            Rep_Auto_2car.Dealer_Update(my_2cat);
                            string ph = HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/");
                            if (!System.IO.Directory.Exists(ph))
                            {
                                System.IO.Directory.CreateDirectory(ph);
                            }
                            string strHTML = "";
                            try
                            {
                                string uri = "";
                                if (IRep_Auto_Sys_Config11.If_Domain == true)
                                {
                                    if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                    {
                                        uri = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/company_car?id=" + my_2cat.ID;
                                    }
                                    else
                                    {
                                        uri = IRep_Auto_Sys_Config11.Site_Domain.Replace("www.", "ershou.") + "/company_car?id=" + my_2cat.ID;
                                    }
                                }
                                else
                                {
                                    uri = IRep_Auto_Sys_Config11.Site_Domain + "/ershou/company_car?id=" + my_2cat.ID;
                                }
                                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                                myHttpWebRequest.Timeout = 30000;
                                myHttpWebRequest.Headers.Set("Pragma", "no-cache");
                                HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                                Stream streamResponse = myHttpWebResponse.GetResponseStream();
                                Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                StreamReader streamReader = new StreamReader(streamResponse, encode);
                                strHTML = streamReader.ReadToEnd();
                            }
                            catch
                            {

                            }
                            StreamWriter s = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + id + ".html"));
                            s.WriteLine(strHTML);
                            s.Flush();
                            s.Close();
                        }
                        // Success is reported as soon as the first Dealer_Update succeeds,
                        // whatever happens with the static file.
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "Add_Pic")
                {
                    // Year and month are joined without padding, so March gives "<year>3", and the
                    // day becomes a subfolder, as in "~/uploadfile/2car/<year>3/7/".
                    string pathTemp = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
                    string imgfilepath = "~/uploadfile/2car/" + pathTemp + "/" + DateTime.Now.Day.ToString() + "/";
                    // Only the first posted file is used. A request with no files makes this
                    // indexer throw.
                    HttpPostedFile file = context.Request.Files[0];
                    string ext = Path.GetExtension(file.FileName);
                    // The extension test is a static method of another handler. A rejected
                    // extension replies with failure before anything is written to disk.
                    if (!Sev_Auto_Company_Worker.IsPicExtension(ext))
                    {
                        context.Response.Write("{\"info\":\"上传失败\",\"status\":\"n\"}");
                        return;
                    }
                    // The file name joins unpadded year, month, day, minute, second and
                    // millisecond. Month 3, day 7, minute 5, second 9 and millisecond 42 give
                    // "<year>375942". The hour is not part of the name.
                    string root = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
                    var fileName = root + ext;
                    var fileName_thumbnail = root + "_small" + ext;
                    // Both branches save, make the thumbnail and reply in the same way. The else
                    // branch only creates the day folder first.
                    if (Directory.Exists(context.Server.MapPath(imgfilepath)))
                    {
                        file.SaveAs(context.Server.MapPath(imgfilepath + fileName));
                        // ThumbnailImage_Bl receives the disk path of the saved original and the
                        // disk path where the thumbnail should go, which has "_small" before the
                        // extension.
                        Rep_File.ThumbnailImage_Bl(context.Server.MapPath(imgfilepath + fileName), context.Server.MapPath(imgfilepath + fileName_thumbnail));
                        // Removing "~" turns the app-relative path into a site path such as
                        // "/uploadfile/2car/<year>3/7/<name>.jpg".
                        context.Response.Write((imgfilepath + fileName).Replace("~", ""));
                    }
                    else
                    {
                        Directory.CreateDirectory(context.Server.MapPath(imgfilepath));
                        file.SaveAs(context.Server.MapPath(imgfilepath + fileName));
                        Rep_File.ThumbnailImage_Bl(context.Server.MapPath(imgfilepath + fileName), context.Server.MapPath(imgfilepath + fileName_thumbnail));
                        context.Response.Write((imgfilepath + fileName).Replace("~", ""));
                    }
                }
                else if (context.Request["type"].ToString() == "Add_First_Pic")
                {
                    string pathTemp = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
                    string imgfilepath = "~/uploadfile/2car/" + pathTemp + "/" + DateTime.Now.Day.ToString() + "/";
                    HttpPostedFile file = context.Request.Files[0];
                    string ext = System.IO.Path.GetExtension(file.FileName);
                    if (!Sev_Auto_Company_Worker.IsPicExtension(ext))
                    {
                        context.Response.Write("{\"info\":\"上传失败\",\"status\":\"n\"}");
                        return;
                    }
                    // Same timestamp name as Add_Pic, with the extension added directly.
                    string fileNameTemp = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString() + ext;
                    if (Directory.Exists(context.Server.MapPath(imgfilepath)))
                    {
                        file.SaveAs(context.Server.MapPath(imgfilepath + fileNameTemp));
                        string TempPath = imgfilepath + fileNameTemp;
                        //输出结果图片文件名 = 原始文件名 + _small
                        string thumbnailPath = TempPath.Replace(ext, "") + "_small" + ext;
                        // The thumbnail path comes from removing every occurrence of the extension
                        // text from TempPath and then adding "_small" and the extension again. For
                        // example, ".../<name>.jpg" becomes ".../<name>_small.jpg".
                        Rep_File.ThumbnailImage_Bl(context.Server.MapPath(TempPath), context.Server.MapPath(thumbnailPath));
                        // The client receives the site path of the thumbnail, with "~" removed.
                        context.Response.Write(thumbnailPath.Replace("~", ""));
                    }
                    else
                    {
                        Directory.CreateDirectory(context.Server.MapPath(imgfilepath));
                        file.SaveAs(context.Server.MapPath(imgfilepath + fileNameTemp));
                        string TempPath = imgfilepath + fileNameTemp;
                        //输出结果图片文件名 = 原始文件名 + _small
                        string thumbnailPath = TempPath.Replace(ext, "") + "_small" + ext;
                        Rep_File.ThumbnailImage_Bl(context.Server.MapPath(TempPath), context.Server.MapPath(thumbnailPath));
                        context.Response.Write(thumbnailPath.Replace("~", ""));
                    }
                }
                else if (context.Request["type"].ToString() == "Sele_First")
                {
                    // "car" equal to "yes" passes false as Sele_Admin's third argument, and any
                    // other value passes true. The repository's text is written out as it is.
                    if (context.Request["car"].ToString() == "yes")
                    {
                        int intpageindex = Convert.ToInt32(context.Request["pageindex"]);
                        context.Response.Write(Rep_Auto_2car.Sele_Admin(intpageindex, ID, false));
                    }
                    else
                    {
                        int intpageindex = Convert.ToInt32(context.Request["pageindex"]);
                        context.Response.Write(Rep_Auto_2car.Sele_Admin(intpageindex, ID, true));
                    }
                }
                else if (context.Request["type"].ToString() == "Update")
                {
                    string id1 = context.Request["ID"].ToString();
                    // Splits the posted IDs and keeps only those that are not empty, not the
                    // checkbox value "on", and owned by the session user. "12,on,15," gives
                    // ["12","on","15",""], and 12 and 15 stay only if the user owns them. A
                    // signed-out caller keeps none. Each kept ID costs one Get_Entity call, and a
                    // value that is not a number throws.
                    string[] id = Array.FindAll(id1.Split(','), i => ID > 0 && i != "" && i != "on" && Rep_Auto_2car.Get_Entity(Convert.ToInt32(i)).User_ID == ID);
                    // When Update_Create_Date returns false, nothing is written back.
                    if (Rep_Auto_2car.Update_Create_Date(id) == true)
                    {
                        int intidnex = Convert.ToInt32(context.Request["pageindex"]);
                        if (context.Request["car"].ToString() == "yes")
                        {
                            context.Response.Write(Rep_Auto_2car.Sele_Admin(intidnex, ID, false));
                        }
                        else
                        {
                            context.Response.Write(Rep_Auto_2car.Sele_Admin(intidnex, ID, true));
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "Top")
                {
                    // This branch and "ok" read the page number from the key "pageidnex", not
                    // "pageindex", so clients must send that spelling here.
                    int intpageidnex = Convert.ToInt32(context.Request["pageidnex"]);
                    int ids = Convert.ToInt32(context.Request["ID"]);

                    // && stops at the first false test, so Update_Company_Top only runs for a
                    // signed-in caller who owns the listing. Any failed test leaves the reply
                    // empty.
                    if (ID > 0 && Rep_Auto_2car.Get_Entity(ids).User_ID == ID && Rep_Auto_2car.Update_Company_Top(ids) == true)
                    {
                        if (context.Request["car"].ToString() == "yes")
                        {
                            context.Response.Write(Rep_Auto_2car.Sele_Admin(intpageidnex, ID, false));
                        }
                        else
                        {
                            context.Response.Write(Rep_Auto_2car.Sele_Admin(intpageidnex, ID, true));
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "ok")
                {
                    int intpageidnex = Convert.ToInt32(context.Request["pageidnex"]);
                    int ids = Convert.ToInt32(context.Request["ID"]);

                    // Same ownership guard as "Top", followed by Update_ok on the listing.
                    if (ID > 0 && Rep_Auto_2car.Get_Entity(ids).User_ID == ID && Rep_Auto_2car.Update_ok(ids) == true)
                    {
                        if (context.Request["car"].ToString() == "yes")
                        {
                            context.Response.Write(Rep_Auto_2car.Sele_Admin(intpageidnex, ID, false));
                        }
                        else
                        {
                            context.Response.Write(Rep_Auto_2car.Sele_Admin(intpageidnex, ID, true));
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "Update_All")
                {
                    // Same steps as "Update": filter the posted IDs to the caller's own, refresh
                    // their Create_Date, and return the requested page.
                    string id1 = context.Request["ID"].ToString();
                    string[] id = Array.FindAll(id1.Split(','), i => ID > 0 && i != "" && i != "on" && Rep_Auto_2car.Get_Entity(Convert.ToInt32(i)).User_ID == ID);
                    if (Rep_Auto_2car.Update_Create_Date(id) == true)
                    {
                        int intidnex = Convert.ToInt32(context.Request["pageindex"]);
                        if (context.Request["car"].ToString() == "yes")
                        {
                            context.Response.Write(Rep_Auto_2car.Sele_Admin(intidnex, ID, false));
                        }
                        else
                        {
                            context.Response.Write(Rep_Auto_2car.Sele_Admin(intidnex, ID, true));
                        }
                    }
                }
                else if (context.Request["type"].ToString() == "Search")
                {
                    int intpageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string title = context.Request["title"].ToString();
                    // An empty BeginTime or EndTime is passed on as DateTime.MinValue. A missing
                    // key throws on ToString.
                    DateTime begintime = DateTime.MinValue;
                    DateTime endtime = DateTime.MinValue;
                    if (context.Request["BeginTime"].ToString() != "")
                    {
                        begintime = Convert.ToDateTime(context.Request["BeginTime"]);
                    }
                    if (context.Request["EndTime"].ToString() != "")
                    {
                        endtime = Convert.ToDateTime(context.Request["EndTime"]);
                    }
                    if (context.Request["car"].ToString() == "yes")
                    {
                        context.Response.Write(Rep_Auto_2car.Sele_Dealer_Search(intpageindex, ID, false, title, begintime, endtime));
                    }
                    else
                    {
                        context.Response.Write(Rep_Auto_2car.Sele_Dealer_Search(intpageindex, ID, true, title, begintime, endtime));
                    }
                }
                else if (context.Request["type"].ToString() == "Sele_First_Pinggu")
                {
                    int intpageindex = Convert.ToInt32(context.Request["pageindex"]);
                    string title = context.Request["title"].ToString();
                    // if_ok is passed to the repository as the raw string, and the date keys here
                    // are lower case, unlike in "Search".
                    string if_ok = context.Request["if_ok"].ToString();
                    DateTime begintime = DateTime.MinValue;
                    DateTime endtime = DateTime.MinValue;
                    if (context.Request["begintime"].ToString() != "")
                    {
                        begintime = Convert.ToDateTime(context.Request["begintime"]);
                    }
                    if (context.Request["endtime"].ToString() != "")
                    {
                        endtime = Convert.ToDateTime(context.Request["endtime"]);
                    }

                    // The evaluation list is paged and filtered by the session user ID, the if_ok
                    // text, the title and the optional dates.
                    context.Response.Write(Rep_Auto_2car.Sele_Dealer_Pinggu(intpageindex, ID, if_ok, title, begintime, endtime));

                }
                else if (context.Request["type"].ToString() == "PingguEdit")
                {
                    // Only the ID, state and price are set on a new entity, and Pinggu receives
                    // that partial entity.
                    Auto_2car my_2cat = new Auto_2car();
                    my_2cat.ID = Convert.ToInt32(context.Request["ID"]);
                    // "0" means the evaluation is done (true); any other value stores false.
                    if (context.Request["pinggu"].ToString() == "0")
                    {
                        my_2cat.Pin_Gu_State = true;
                    }
                    else
                    {
                        my_2cat.Pin_Gu_State = false;
                    }

                    my_2cat.Pin_Gu_Price = Convert.ToDouble(context.Request["Pin_Gu_Price"]);
                    // Pinggu only runs after the signed-in caller is confirmed as owner of the
                    // listing. Otherwise the failure JSON is written.
                    if (ID > 0 && Rep_Auto_2car.Get_Entity(my_2cat.ID).User_ID == ID && Rep_Auto_2car.Pinggu(my_2cat) == true)
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "PopState")
                {
                    // Changes a listing's If_ok using the password stored at publishing instead of
                    // the session login, and then rebuilds its static page.
                    Auto_2car my_2cat = new Auto_2car();
                    int ID_check = Convert.ToInt32(context.Request["ID"]);
                    my_2cat = Rep_Auto_2car.Get_Entity(ID_check);
                    string pass = context.Request["statepassword"].ToString();
                    // A listing with an empty stored password cannot be changed. A wrong password
                    // replies with a distinct error message. A null entity or a null stored
                    // password would throw on this line.
                    if (my_2cat.Password != "" && my_2cat.Password == pass)
                    {
                        // "1" clears If_ok, and any other value sets it.
                        if (context.Request["select"].ToString() == "1")
                        {
                            my_2cat.If_ok = false;
                        }
                        else
                        {
                            my_2cat.If_ok = true;
                        }
                        // The entity is loaded whole, so Dealer_Update writes it back with only
                        // If_Ok changed.
                        if (Rep_Auto_2car.Dealer_Update(my_2cat) == true)
                        {
                            if (my_2cat.Html_Path != null)
                            {
                                string x = my_2cat.Html_Path;
                                string[] xx = x.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                                string strHTML = "";
                                try
                                {
                                    string uri = "";
                                    if (IRep_Auto_Sys_Config11.If_Domain == true)
                                    {
                                        if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                        {
                                            uri = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/detail?id=" + my_2cat.ID;
                                        }
                                        else
                                        {
                                            uri = IRep_Auto_Sys_Config11.Site_Domain.Replace("www.", "ershou.") + "/detail?id=" + my_2cat.ID;
                                        }
                                    }
                                    else
                                    {
                                        uri = IRep_Auto_Sys_Config11.Site_Domain + "/ershou/detail?id=" + my_2cat.ID;
                                    }
                                    HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                                    myHttpWebRequest.Timeout = 30000;
                                    myHttpWebRequest.Headers.Set("Pragma", "no-cache");
                                    HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                                    Stream streamResponse = myHttpWebResponse.GetResponseStream();
                                    Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                    StreamReader streamReader = new StreamReader(streamResponse, encode);
                                    strHTML = streamReader.ReadToEnd();
                                }
                                catch
                                {

                                }
                                // Unlike fabu_Edit, the folder is not checked here. File.Delete
                                // ignores a missing file, but AppendText throws if the folder
                                // itself is missing.
                                System.IO.File.Delete(HttpContext.Current.Server.MapPath("/html/ershou/" + xx[xx.Length - 3] + "/" + xx[xx.Length - 2].ToString() + "/" + xx[xx.Length - 1].ToString()));
                                StreamWriter s = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + xx[xx.Length - 3] + "/" + xx[xx.Length - 2].ToString() + "/" + xx[xx.Length - 1].ToString()));
                                s.WriteLine(strHTML);
                                s.Flush();
                                s.Close();
                            }
                            else
                            {
                                // Listings without a static path get one for the current month,
                                // saved with a second Dealer_Update, as in fabu_Edit.
                                string id = my_2cat.ID.ToString();
                                my_2cat.Html_Path = "/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + id + ".html";
                                Rep_Auto_2car.Dealer_Update(my_2cat);
                                string ph = HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/");
                                if (!System.IO.Directory.Exists(ph))
                                {
                                    System.IO.Directory.CreateDirectory(ph);
                                }
                                string strHTML = "";
                                try
                                {
                                    string uri = "";
                                    if (IRep_Auto_Sys_Config11.If_Domain == true)
                                    {
                                        if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                        {
                                            uri = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/detail?id=" + my_2cat.ID;
                                        }
                                        else
                                        {
                                            uri = IRep_Auto_Sys_Config11.Site_Domain.Replace("www.", "ershou.") + "/detail?id=" + my_2cat.ID;
                                        }
                                    }
                                    else
                                    {
                                        uri = IRep_Auto_Sys_Config11.Site_Domain + "/ershou/detail?id=" + my_2cat.ID;
                                    }
                                    HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
                                    myHttpWebRequest.Timeout = 30000;
                                    myHttpWebRequest.Headers.Set("Pragma", "no-cache");
                                    HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                                    Stream streamResponse = myHttpWebResponse.GetResponseStream();
                                    Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                    StreamReader streamReader = new StreamReader(streamResponse, encode);
                                    strHTML = streamReader.ReadToEnd();
                                }
                                catch
                                {

                                }
                                StreamWriter s = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year.ToString() + "/" + DateTime.Now.Month.ToString() + "/" + id + ".html"));
                                s.WriteLine(strHTML);
                                s.Flush();
                                s.Close();
                            }
                            context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"密码错误\",\"status\":\"n\"}");
                    }

                }
                else if (context.Request["type"].ToString() == "Sendmobile")
                {
                    // Sends the session's carmsg text, with a new code from sms_code added to its
                    // end, to the posted mobile number. A missing carmsg session value throws on
                    // ToString.
                    string mobile = context.Request["mobile"].ToString();
                    string carmsg = context.Session["carmsg"].ToString();
                    // A second container is built because this branch resolves the config and
                    // public repositories by interface.
                    IUnityContainer container2 = new UnityContainer();
                    container2.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                    container2.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                    IRep_Auto_Sys_Config Rep_Auto_Sys_Config2 = container2.Resolve<IRep_Auto_Sys_Config>();
                    Auto_Sys_Config Auto_Sys_Config2 = Rep_Auto_Sys_Config2.Sele_Config();
                    if (Auto_Sys_Config2.Is_SMS == true)
                    {
                        IRep_Auto_Public IRep_Auto_Public = container2.Resolve<IRep_Auto_Public>();
                        // The code is only added to the outgoing text; this branch does not store
                        // it in the session.
                        string sms_code = IRep_Auto_Public.sms_code();
                        string state = "";
                        carmsg = carmsg + sms_code;
                        // The SMS provider is chosen by matching SMS_Type exactly. The second
                        // channel gets the account id and message URL-encoded, the first gets them
                        // raw but with spaces removed from the number. When no channel matches,
                        // state stays "" and the reply is a failure with empty info.
                        if (Auto_Sys_Config2.SMS_Type == "短信通道二")
                        {
                            state = IRep_Auto_Public.SendSMSMethod(HttpUtility.UrlEncode(Auto_Sys_Config2.SMS_uid), Auto_Sys_Config2.SMS_pwd, "sendsms", mobile, HttpUtility.UrlEncode(carmsg));
                        }
                        if (Auto_Sys_Config2.SMS_Type == "短信通道一")
                        {
                            mobile = mobile.Replace(" ", "");
                            state = IRep_Auto_Public.SendSMS(Auto_Sys_Config2.SMS_uid, Auto_Sys_Config2.SMS_pwd, mobile, carmsg);
                        }
                        // Only the exact success text counts as success. Any other text returned
                        // by the provider is put into the failure reply without escaping.
                        if (state == "发送成功")
                        {
                            context.Response.Write("{\"info\":" + "\"发送成功\"" + ",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":" + "\"" + state + "\"" + ",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        // With SMS turned off in configuration, nothing is sent and a failure
                        // status is returned.
                        context.Response.Write("{\"info\":" + "\"未启用短信\"" + ",\"status\":\"n\"}");
                    }


                }
            }
        }

        /// <summary>
        /// True allows ASP.NET to reuse one instance for many requests. This works here because the
        /// handler keeps no per-request data in fields.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }
    }
}
