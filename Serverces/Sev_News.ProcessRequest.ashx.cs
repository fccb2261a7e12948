/*
 * Handles a news admin endpoint. ProcessRequest reads the request's "type" value and runs at most
 * one matching branch from an else-if chain. The branches upload images, add, edit or delete
 * article, photo and video news, return admin list pages, or flip flags on many rows at once. Each
 * branch works through repositories resolved at the start of the request and writes the news row,
 * its body row, and its car, company and position link rows. Article and video add/edit branches
 * also write static HTML page files, with the markup fetched over HTTP or taken from toshownews.
 * Last, a separate check runs a scraper when drpurl and txturl are present. IsImageExtension gates
 * both upload branches.
 */
using System;
using System.Web;
using System.Text;
using System.IO;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using System.Drawing;
using Unity;
using System.Collections.Generic;
namespace Serverces
{
    public partial class Sev_News : IHttpHandler , System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// The class implements IRequiresSessionState, which makes context.Session available here;
        /// the branches read User_ID and d_User_ID from it. context.Request[...] searches the query
        /// string, form, cookies and server variables in turn, so most fields may arrive by GET or
        /// POST; Add alone reads author and source from Form only. Almost every field is
        /// dereferenced with ToString() without a null check, so a branch throws if the client
        /// omits one of its fields.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // A new container is built on every request, and each repository below is resolved by
            // its concrete class. With Unity's default transient lifetime, every Resolve returns a
            // fresh instance and nothing is shared between requests.
            IUnityContainer obj = new UnityContainer();
            // The interface registrations map each repository interface to its class. The Resolve
            // calls name the classes directly, and the results are held in interface-typed locals.
            obj.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            obj.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            // commoncs only serves to load config further down. sysa looks up news classes: it
            // fills News_Class_Pid from a class's Pid and supplies the class name placed into
            // single-page static files.
            IRep_Auto_Sys_Config commoncs = obj.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_News_Class sysa = obj.Resolve<Rep_Auto_News_Class>();

            obj.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            // syntable1 owns the news rows themselves. It handles insert, update, load by id,
            // delete, the bulk flag changes, and the admin list queries whose returned string is
            // written straight back as the reply.
            IRep_Auto_News syntable1 = obj.Resolve<Rep_Auto_News>();


            // Registering the same mapping again replaces the earlier one. dd is a second instance
            // of the configuration repository, used only to load setconfig.
            obj.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config dd = obj.Resolve<Rep_Auto_Sys_Config>();
            // setconfig supplies If_Domain, Site_Domain and Site_Name to every static-page fetch
            // in the add and edit branches.
            Auto_Sys_Config setconfig = dd.Sele_Config();

            obj.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public pubclass = obj.Resolve<Rep_Auto_Public>();


            obj.RegisterType<IRep_Tools, Rep_Tools>();
            // Tools provides the thumbnail and watermark helpers used by the upload branches and
            // stripHtml, which removes markup from summary text before it is cut to length.
            IRep_Tools Tools = obj.Resolve<Rep_Tools>();


            obj.RegisterType<IRep_Auto_News_Car, Rep_Auto_News_Car>();
            // syscar, syscompany and sysor keep the per-news link rows to cars, companies and
            // positions. Each can read back the stored ids for a news item as one string, delete
            // all links for a news id, add a list of new link rows, and bulk-delete by id array.
            IRep_Auto_News_Car syscar = obj.Resolve<Rep_Auto_News_Car>();

            // This registration maps the company repository class to itself; syscompany is
            // resolved by that class and used through its interface.
            obj.RegisterType<Rep_Auto_News_Company, Rep_Auto_News_Company>();
            IRep_Auto_News_Company syscompany = obj.Resolve<Rep_Auto_News_Company>();

            obj.RegisterType<IRep_Auto_News_Postion, Rep_Auto_News_Postion>();
            IRep_Auto_News_Postion sysor = obj.Resolve<Rep_Auto_News_Postion>();

            obj.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            // data stores the body text (News_Html) in a separate row keyed by News_ID. Get_Str
            // reads that text back, and the static-page code splits it into pages, so the body row
            // must be written before any page generation.
            IRep_Auto_News_Main data = obj.Resolve<Rep_Auto_News_Main>();

            // config is read only by the Add_Pic_List watermark code: Is_Shui_Yin,
            // Shui_Yin_Type_Wen, Shui_Yin_Text and Tou_Min_Du.
            Auto_Sys_Config config = commoncs.Sele_Config();
           
            // Add_Pic saves one uploaded image in a folder for the current day and makes a
            // thumbnail beside it. It replies with the site-relative path of the full-size image
            // as plain text, not JSON.
            if (context.Request["type"] != null && context.Request["type"].ToString() == "Add_Pic")
            {
                // Year and month are joined without padding, so month 3 gives a folder such as
                // 'YYYY3' and month 11 gives 'YYYY11'. The unpadded day becomes a subfolder,
                // giving '~/uploadfile/News/YYYY3/7/'.
                string pathce = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
                string path = "~/uploadfile/News/" + pathce + "/" + DateTime.Now.Day.ToString() + "/";  //文件路径  
                // Only the first posted file is used. Files[0] throws when the request carries no
                // file, and any further files are ignored.
                HttpPostedFile fuQQ = context.Request.Files[0];  //获取提交的文件  
                string fileEx = System.IO.Path.GetExtension(fuQQ.FileName);  //文件扩展名  
                // An extension that no installed decoder lists, or no extension at all, ends the
                // request with an empty response body and nothing saved.
                if (!IsImageExtension(fileEx))
                {
                    return;
                }

                // The stored name joins year, month, day, minute, second and millisecond as
                // unpadded numbers. For example, month 3, day 7, minute 5, second 9 and
                // millisecond 42 append '3', '7', '5', '9' and '42'. The client's file name is
                // discarded; only its extension is kept.
                string picstr = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();

                string picpath = picstr + fileEx;
                // The thumbnail shares the stamp and extension, with '_small' before the dot:
                // 'stamp.jpg' and 'stamp_small.jpg' sit in the same folder.
                string picpath2 = picstr + "_small" + fileEx;
                // Both arms do the same save, thumbnail and reply. The else arm only calls
                // CreateDirectory first, which also creates any missing parent, so the year-month
                // and day folders appear together.
                if (System.IO.Directory.Exists(context.Server.MapPath(path)))
                {
                    // The full-size file must be on disk before ThumbnailImage_Bl runs, because
                    // the thumbnail is made from that saved path rather than from the upload
                    // stream.
                    fuQQ.SaveAs(context.Server.MapPath(path + picpath));
                    Tools.ThumbnailImage_Bl(context.Server.MapPath(path + picpath), context.Server.MapPath(path + picpath2));
                    // Removing '~' turns the app-relative path into a root path:
                    // '~/uploadfile/News/YYYY3/7/stamp.jpg' is written back as
                    // '/uploadfile/News/YYYY3/7/stamp.jpg'.
                    context.Response.Write((path + picpath).Replace("~", ""));
                }
                else
                {
                    System.IO.Directory.CreateDirectory(context.Server.MapPath(path));
                    fuQQ.SaveAs(context.Server.MapPath(path + picpath));
                    Tools.ThumbnailImage_Bl(context.Server.MapPath(path + picpath), context.Server.MapPath(path + picpath2));
                    context.Response.Write((path + picpath).Replace("~", ""));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Add_Pic_List")
            {
                string pathce = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
                string path = "~/uploadfile/News/" + pathce + "/" + DateTime.Now.Day.ToString() + "/";  //文件路径  
                HttpPostedFile fuQQ = context.Request.Files[0];  //获取提交的文件  
                string fileEx = System.IO.Path.GetExtension(fuQQ.FileName);  //文件扩展名  
                if (!IsImageExtension(fileEx))
                {
                    return;
                }

                string picstr = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();

                string picpath = picstr + fileEx;
                string picpath2 = picstr + "_small" + fileEx;
                // The existing-folder and missing-folder arms below hold the same watermark
                // choice. The only difference is that the missing-folder arm creates the day
                // folder before anything is written into it.
                if (System.IO.Directory.Exists(context.Server.MapPath(path)))
                {
                    // With watermarking on, SaveAs is never called. The helper receives the
                    // decoded image and the target path, so the thumbnail step afterwards finds a
                    // file only if that helper wrote one at that path.
                    if (config.Is_Shui_Yin)
                    {

                        // Shui_Yin_Type_Wen selects a text mark built from config.Shui_Yin_Text
                        // with a named font and fixed numeric arguments. Otherwise the mark is an
                        // image read from a fixed file under /Common/images, with
                        // config.Tou_Min_Du passed as the last argument.
                        if (config.Shui_Yin_Type_Wen)
                        {
                            // Image.FromStream decodes straight from the request stream. An upload
                            // with an image extension but undecodable contents throws here instead
                            // of being saved.
                            System.Drawing.Image image = System.Drawing.Image.FromStream(fuQQ.InputStream);
                            string strokePath = context.Server.MapPath(path + picpath);
                            Tools.AddImageSignText(image, strokePath, config.Shui_Yin_Text, 9, 100, "宋体", 12);
                        }
                        else
                        {
                            System.Drawing.Image image = System.Drawing.Image.FromStream(fuQQ.InputStream);
                            string stroke = context.Server.MapPath(path + picpath);
                            string sign = context.Server.MapPath("/Common/images/water.png");
                            Tools.AddImageSignPic(image, stroke, sign, 9, 100, config.Tou_Min_Du);
                        }

                    }
                    else
                    {
                        // Without watermarking, the upload is stored byte for byte, as in Add_Pic.
                        fuQQ.SaveAs(context.Server.MapPath(path + picpath));
                    }
                    // The thumbnail always reads the full-size path, whichever way it was written,
                    // and the reply is the same root path as in Add_Pic.
                    Tools.ThumbnailImage_Bl(context.Server.MapPath(path + picpath), context.Server.MapPath(path + picpath2));
                    context.Response.Write((path + picpath).Replace("~", ""));
                }
                else
                {
                    System.IO.Directory.CreateDirectory(context.Server.MapPath(path));

                    if (config.Is_Shui_Yin)
                    {

                        if (config.Shui_Yin_Type_Wen)
                        {
                            System.Drawing.Image image = System.Drawing.Image.FromStream(fuQQ.InputStream);
                            string strokePath = context.Server.MapPath(path + picpath);
                            Tools.AddImageSignText(image, strokePath, config.Shui_Yin_Text, 9, 100, "宋体", 12);
                        }
                        else
                        {
                            System.Drawing.Image image = System.Drawing.Image.FromStream(fuQQ.InputStream);
                            string stroke = context.Server.MapPath(path + picpath);
                            string sign = context.Server.MapPath("/Common/images/water.png");
                            Tools.AddImageSignPic(image, stroke, sign, 9, 100, config.Tou_Min_Du);
                        }

                    }
                    else
                    {
                        fuQQ.SaveAs(context.Server.MapPath(path + picpath));
                    }


                    Tools.ThumbnailImage_Bl(context.Server.MapPath(path + picpath), context.Server.MapPath(path + picpath2));
                    context.Response.Write((path + picpath).Replace("~", ""));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Add")
            {
                Auto_News model = new Auto_News();
                model.Item_Name_Chang = context.Request["Item_Name_Chang"].ToString();
                model.Item_Name_Duan = context.Request["Item_Name_Duan"].ToString();
                // News_type is fixed to "article", and Rank 0 and If_Gu_Ding false are fixed for
                // new articles; no form field can set them here.
                model.News_type = "article";
                model.Rank = 0;
                model.If_Gu_Ding = false;
                // An if_link value of '1' makes the article an external link: Link_Url comes from
                // the form, the body HTML is stored empty, and the summary never falls back to the
                // editor text. Any other value, '0' included, clears Link_Url.
                if (context.Request["if_link"].ToString() == "1")
                {
                    model.If_Link = true;
                    model.Link_Url = context.Request["Link_Url"].ToString();
                }
                else
                {
                    model.Link_Url = "";
                    model.If_Link = false;
                }
                // Colour is kept as sent when it has 20 characters or fewer. Longer values keep
                // their first 19 characters with outer spaces trimmed, so a 25-character value is
                // stored as at most 19 characters. The same rule recurs in the photo, video and
                // edit branches.
                if (context.Request["Item_Color"].ToString() == "")
                {
                    model.Item_Color = "";
                }
                else if (context.Request["Item_Color"].ToString().Length > 20)
                {
                    model.Item_Color = context.Request["Item_Color"].ToString().Substring(0, 19).Trim();
                }
                else
                {
                    model.Item_Color = context.Request["Item_Color"].ToString();
                }
                // A session User_ID becomes the author id; without one, the article is attributed
                // to user id 1.
                if (context.Session["User_ID"] != null)
                {
                    model.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                }
                else
                {
                    model.User_ID = 1;
                }

                // City_ID stores the raw Area string without parsing it.
                model.City_ID = context.Request["Area"].ToString();
                model.Author_Name = context.Request.Form["author"].ToString();

                model.Source_Item = context.Request.Form["source"].ToString();

                // The summary is Memo_Sum with markup stripped, capped at 200 characters. An empty
                // result falls back to the stripped editor text under the same cap, except for
                // link articles, which keep an empty summary. For example, an empty Memo_Sum with
                // 350 characters of editor text keeps the first 200, and a 150-character Memo_Sum
                // is stored whole.
                string st = Tools.stripHtml(context.Request["Memo_Sum"].ToString());
                if (st.Length > 200) {
                    model.Memo_Sum=st.Substring(0, 200);
                }
                else if (st.Length == 0)
                {
                    if (model.If_Link)
                    {
                        st = "";  
                    }
                    else if (context.Request["editorValue"] != null)
                    {
                        st = Tools.stripHtml(context.Request["editorValue"].ToString());
                    }
                    else
                    {
                        st = ""; 
                    }
                    if (st.Length > 200)
                    {
                        model.Memo_Sum = st.Substring(0, 200);
                    }
                    else
                    {
                        model.Memo_Sum = st;
                    }
                }
                else {
                    model.Memo_Sum = st;
                }
                // Only the literal '0' leaves the article unpublished; any other value, including
                // an empty string, publishes it.
                if (context.Request["If_Post"].ToString() == "0")
                {
                    model.If_Post = false;
                }
                else
                {
                    model.If_Post = true;
                }

                // Convert.ToInt32 turns a missing News_Class_ID into 0 and throws on non-numeric
                // text. If the class lookup yields null, reading Pid throws before anything is
                // inserted.
                model.News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"]);
                Auto_News_Class class_model = sysa.Sele_News_Class_By_ID(model.News_Class_ID);
                model.News_Class_Pid = class_model.Pid;
                // Zhuan_Ti_ID is stored as the raw string.
                model.Zhuan_Ti_ID = context.Request["Zhuan_Ti_ID"].ToString();

                // A Pic_Path longer than 100 characters keeps its first 99 characters, trimmed;
                // 100 or fewer are kept as sent. Add_Pic's reply path is the usual value placed in
                // this field.
                if (context.Request["Pic_Path"].ToString() == "")
                {
                    model.Pic_Path = "";
                }
                else if (context.Request["Pic_Path"].ToString().Length > 100)
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString().Substring(0, 99).Trim();
                }
                else
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString();
                }


                // News_Key follows the same pattern with a 40-character limit, keeping the first
                // 39 characters when longer.
                if (context.Request["News_Key"].ToString() == "")
                {
                    model.News_Key = "";
                }
                else if (context.Request["News_Key"].ToString().Length > 40)
                {
                    model.News_Key = context.Request["News_Key"].ToString().Substring(0, 39).Trim();
                }
                else
                {
                    model.News_Key = context.Request["News_Key"].ToString();
                }

                // A blank Create_Time means now; ToLocalTime leaves a local DateTime.Now
                // unchanged. Any other text goes through Convert.ToDateTime, which parses with the
                // server culture and throws on text it cannot read.
                if (context.Request["Create_Time"].ToString() == "")
                {
                    model.Create_Time = DateTime.Now.ToLocalTime();
                }
                else
                {
                    model.Create_Time = Convert.ToDateTime(context.Request["Create_Time"]);
                }
                // Views uses TryParse, so unlike the other numeric fields, an empty or non-numeric
                // value becomes 0 instead of throwing.
                string views_str = context.Request["Views"].ToString();
                int views = 0;
                if (Int32.TryParse(views_str, out views))
                {
                    model.Views = views;
                }
                else
                {
                    model.Views = 0;
                }

                // If_Good is true only for the literal '1'.
                if (context.Request["If_Good"].ToString() == "1")
                {
                    model.If_Good = true;
                }
                else
                {
                    model.If_Good = false;
                }


                // Everything below runs only after the news row is inserted. The link and body
                // rows read model.News_ID after Add returns, so they carry whatever id Add left on
                // the model.
                if (syntable1.Add(model))
                {
                    // Each id list is split on commas and blank items are skipped, so '3,5,' gives
                    // car ids 3 and 5 and an empty field gives no rows. A non-numeric item such as
                    // 'x' throws in Convert.ToInt32 after the news row already exists.
                    string[] brand_ID = context.Request["brand_ID"].ToString().Split(',');
                    string[] company_ID = context.Request["company_ID"].ToString().Split(',');
                    string[] position_ID = context.Request["position_ID"].ToString().Split(',');
                    // Car rows copy the article's class, parent class and create time, so those
                    // columns hold the values at insert time. Company rows copy only the create
                    // time, and position rows only the news id.
                    List<Auto_News_Car> List_Car = new List<Auto_News_Car>(brand_ID.Length);
                    foreach (string item in brand_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Car carmodel = new Auto_News_Car();
                            carmodel.Car_ID = Convert.ToInt32(item);
                            carmodel.News_ID = model.News_ID;
                            carmodel.News_Class_ID = model.News_Class_ID;
                            carmodel.News_Class_Pid = model.News_Class_Pid;
                            carmodel.Create_Time = model.Create_Time;
                            List_Car.Add(carmodel);
                        }
                    }
                    List<Auto_News_Company> List_Company = new List<Auto_News_Company>(company_ID.Length);
                    foreach (string item in company_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Company companymodel = new Auto_News_Company();
                            companymodel.Company_ID = Convert.ToInt32(item);
                            companymodel.News_ID = model.News_ID;
                            companymodel.Create_Time = model.Create_Time;
                            List_Company.Add(companymodel);
                        }
                    }
                    List<Auto_News_Postion> List_Position = new List<Auto_News_Postion>(position_ID.Length);
                    foreach (string item in position_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Postion positionmodel = new Auto_News_Postion();
                            positionmodel.Postion_ID = Convert.ToInt32(item);
                            positionmodel.News_ID = model.News_ID;
                            List_Position.Add(positionmodel);
                        }
                    }
                    // The body holds the posted editor HTML, or an empty string for link articles
                    // or when no editorValue was posted.
                    Auto_News_Main mainmodel = new Auto_News_Main();

                    if (model.If_Link)
                    {
                        mainmodel.News_Html = "";
                    }
                    else if (context.Request["editorValue"] != null)
                    {
                        mainmodel.News_Html = context.Request["editorValue"].ToString();
                    }
                    else
                    {
                        mainmodel.News_Html = "";
                    }
                    mainmodel.News_ID = model.News_ID;
                    // The body row is added before page generation because Get_Str below reads the
                    // body back from the store. The three link lists are then added, each as one
                    // call with its whole list, possibly empty.
                    data.Add(mainmodel);
                    syscar.Add(List_Car);
                    syscompany.Add(List_Company);
                    sysor.Add(List_Position);


                    // Link_Url is reused here as the news id in text form, the base name of the
                    // generated page files.
                    string Link_Url = "";
                    string fatherdir = "";



                    // Classes 54, 55 and 56 take a single-page path: one template is fetched over
                    // HTTP and its placeholders are filled in. Every other class splits the body
                    // into pages rendered by toshownews.
                    if (model.News_Class_ID == 54 || model.News_Class_ID == 55 || model.News_Class_ID == 56) {

                        Link_Url = model.News_ID.ToString();
                        // Link records the page's address: '/news/' plus the unpadded year and
                        // month plus the news id. For example, id 123 in month 3 gives
                        // '/news/YYYY3/123.html'. Update writes Link back to the row Add created.
                        model.Link = "/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()  + "/" + Link_Url + ".html";
                        syntable1.Update(model);
                        // fatherdir is built from the mapped application root so the folder exists
                        // before AppendText runs. The file itself is resolved with MapPath on the
                        // root-relative '/news/...' path, which names the same folder when the
                        // application sits at the site root.
                        fatherdir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + "news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()+"/";
                        if (!System.IO.Directory.Exists(fatherdir))
                        {
                            System.IO.Directory.CreateDirectory(fatherdir);
                        }
                        string htmlstr="";
                        // Any failure in the fetch is swallowed, including a timeout or an error
                        // status that GetResponse raises as a WebException. htmlstr stays empty,
                        // the replacements run on an empty string, and an empty page file is still
                        // written.
                        try
                        {

                            string htmlurl="";
                            if (setconfig.If_Domain)
                            {
                                if (System.Web.HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                {
                                    htmlurl = "http://" + System.Web.HttpContext.Current.Request.Url.Host.ToString() + "/ershou/news_detail/";
                                }
                                else {
                                    htmlurl = setconfig.Site_Domain.Replace("www.","ershou.") + "/news_detail/";
                                }

                            }
                            else
                            {
                                htmlurl = setconfig.Site_Domain + "/ershou/news_detail/";
                            }
                            System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(htmlurl);
                            req.Timeout = 30000;
                            req.Headers.Set("Pragma", "no-cache");
                            System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                            System.IO.Stream stream = res.GetResponseStream();
                            System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                            System.IO.StreamReader sReader = new System.IO.StreamReader(stream, encode);
                            htmlstr = sReader.ReadToEnd();
                        }
                        catch
                        { }
                        // The placeholders are literal tokens in the fetched template. The class
                        // name, long title, create time and stored body replace them in turn.
                        // Create_Time uses DateTime.ToString(), so its format follows the server
                        // culture.
                        Auto_News_Class class_model1 = sysa.Sele_News_Class_By_ID(model.News_Class_ID);
                        htmlstr = htmlstr.Replace("news_calss_name", class_model1.News_Class_Name);
                        htmlstr = htmlstr.Replace("Item_Name_Chang_data", model.Item_Name_Chang);
                        htmlstr = htmlstr.Replace("Create_Time_data", model.Create_Time.ToString());
                        string mem_h = data.Get_Str(model.News_ID);
                        htmlstr = htmlstr.Replace("Memory_Html_data", mem_h);
                        // File.AppendText creates the file if needed or adds to the end of an
                        // existing one. The writer is flushed and closed here to release the file
                        // handle before the request ends.
                        StreamWriter mysw = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/"+Link_Url + ".html"));
                        mysw.WriteLine(htmlstr);
                        mysw.Flush();
                        mysw.Close();



                    
                    }
                    else {

                        // For other classes, the stored body is split on a page-break marker
                        // string and empty pieces are dropped. 'A<marker>B<marker>C' gives three
                        // pages. A body that is empty or holds only markers gives none, so no Link
                        // is set and no file is written.
                        Link_Url = model.News_ID.ToString();
                        string memory_html = data.Get_Str(model.News_ID);
                        string[] memory_html_array = memory_html.Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (memory_html_array.Length > 0)
                        {
                            model.Link = "/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + Link_Url + ".html";
                            syntable1.Update(model);

                            fatherdir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + "news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()+"/";
                            if (!System.IO.Directory.Exists(fatherdir))
                            {
                                System.IO.Directory.CreateDirectory(fatherdir);
                            }
                            // Page 1 is written as '<id>.html' and page n as '<id>_n.html': id 123
                            // with three pages produces 123.html, 123_2.html and 123_3.html, all
                            // in the year-month folder.
                            for (int i = 0; i < memory_html_array.Length; i++)
                            {
                                string childname = Link_Url;
                                if (i == 0)
                                {
                                    childname = childname + ".html";
                                }
                                else
                                {
                                    childname = childname + "_" + (i + 1).ToString() + ".html";
                                }
                                // childlink is the page path without its extension, such as
                                // '/news/YYYY3/123'. It is passed to toshownews with the 1-based
                                // page number. If toshownews throws, the empty catch leaves
                                // htmlstr blank and the file is still written.
                                string childlink = "/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()+"/" + Link_Url;
                                string htmlstr = "";
                                try
                                {
                                    int pagenum = i + 1;
                                    Link_Url = model.News_ID.ToString();
                                    htmlstr = toshownews(Link_Url, pagenum.ToString(), childlink);
                                }
                                catch
                                { }
                                StreamWriter mysw = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()+"/" + childname));
                                mysw.WriteLine(htmlstr);
                                mysw.Flush();
                                mysw.Close();
                            }

                        }
                    }



                    // The client receives a small JSON object with an info message and a status
                    // flag; the other JSON replies in this handler have the same shape.
                    context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"添加失败\",\"status\":\"y\"}");
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "First_Sele")
            {
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                // Both ends of the date filter start at the same placeholder date and are replaced
                // only when begin_time and end_time are both non-empty. Supplying only one leaves
                // both at the placeholder. The delete and bulk-flag branches below use this same
                // filter setup.
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                // itemname and news_type are passed through as sent, and the repository's returned
                // string becomes the whole reply.
                context.Response.Write(syntable1.Sele_Admin(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "First_Sele_Dealer")
            {
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                context.Response.Write(syntable1.Sele_AdminDealer(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Add_Dealer_News")
            {
                Auto_News model = new Auto_News();
                // Unlike Add, colour, titles and picture path are stored as sent, with no length
                // caps.
                model.Item_Color = context.Request["Item_Color"].ToString();
                model.Item_Name_Chang = context.Request["Item_Name_Chang"].ToString();
                model.Item_Name_Duan = context.Request["Item_Name_Duan"].ToString();
                model.News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                if (context.Request["If_Good"].ToString() == "1")
                {
                    model.If_Good = true;
                }
                else
                {
                    model.If_Good = false;
                }
                model.Pic_Path = context.Request["Pic_Path"].ToString();
                if (context.Request["Create_Time"].ToString() == "")
                {
                    model.Create_Time = DateTime.Now.ToLocalTime();
                }
                else
                {
                    model.Create_Time = Convert.ToDateTime(context.Request["Create_Time"]);
                }
                // Views uses Convert.ToInt32 on the raw value: a missing field gives 0, while
                // empty or non-numeric text throws.
                model.Views = Convert.ToInt32(context.Request["Views"]);
                // Dealer articles are always published, never links and never pinned. They get
                // Rank 0 and a fixed parent class value instead of one looked up from
                // News_Class_ID.
                model.If_Post = true;
                model.If_Link = false;
                model.If_Gu_Ding = false;

                model.News_Class_Pid = 14;
                model.Rank = 0;
                // The summary is the first 200 characters of the raw editor HTML, with no markup
                // stripping. With no editorValue, both the summary and the body are empty strings.
                string memory_html = "";
                if (context.Request["editorValue"] != null)
                {
                    memory_html = context.Request["editorValue"].ToString();
                }


                if (memory_html.Length > 200)
                {
                    model.Memo_Sum = memory_html.Substring(0, 200);
                }
                else
                {
                    model.Memo_Sum = memory_html;
                }

                // User_ID is parsed from the form and must be a single number here. The same field
                // is split on commas below to build company links, so a value of '7' gives author
                // 7 and one company link to 7.
                model.User_ID = Convert.ToInt32(context.Request["User_ID"].ToString());
                model.News_type = "article";






                // On success, the car links, company links and body row are written in that order.
                // Dealer articles get no position links and no static pages. A failed insert
                // replies with status 'n'.
                if (syntable1.Add(model))
                {
                    string[] brand_ID = context.Request["brand_ID"].ToString().Split(',');
                    List<Auto_News_Car> List_Car = new List<Auto_News_Car>(brand_ID.Length);
                    foreach (string item in brand_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Car carmodel = new Auto_News_Car();
                            carmodel.Car_ID = Convert.ToInt32(item);
                            carmodel.News_ID = model.News_ID;
                            carmodel.News_Class_ID = model.News_Class_ID;
                            carmodel.News_Class_Pid = model.News_Class_Pid;
                            carmodel.Create_Time = model.Create_Time;
                            List_Car.Add(carmodel);
                        }
                    }
                    syscar.Add(List_Car);

                    string cp_id = context.Request["User_ID"].ToString();
                    string[] company_id = cp_id.Split(',');
                    List<Auto_News_Company> List_Company = new List<Auto_News_Company>(company_id.Length);
                    foreach (string item in company_id)
                    {
                        if (item != "")
                        {
                            Auto_News_Company car_Company = new Auto_News_Company();
                            car_Company.Company_ID = Convert.ToInt32(item);
                            car_Company.News_ID = model.News_ID;
                            car_Company.Create_Time = model.Create_Time;
                            List_Company.Add(car_Company);
                        }
                    }
                    syscompany.Add(List_Company);

                    Auto_News_Main modelmain = new Auto_News_Main();
                    modelmain.News_ID = model.News_ID;
                    modelmain.News_Html = memory_html;
                    data.Add(modelmain);

                    context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Dealer_News_Edit")
            {
                // The loaded entity is dereferenced at once, so if the lookup yields null for an
                // unknown News_ID, the check below throws.
                Auto_News model = syntable1.Sele_entity_by_ID(Convert.ToInt32(context.Request["News_ID"]));
                if (model.User_ID != Convert.ToInt32(context.Session["d_User_ID"]))
                {
                    context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    return;
                }

                model.Item_Color = context.Request["Item_Color"].ToString();
                model.Item_Name_Chang = context.Request["Item_Name_Chang"].ToString();
                model.Item_Name_Duan = context.Request["Item_Name_Duan"].ToString();
                model.News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());

                // Car links are rebuilt only when the stored string from Get_Car_ID differs from
                // the posted brand_ID text. The comparison is exact text, so '3,5' and '5,3' count
                // as different and trigger a delete and insert. Rebuilt rows take News_Class_Pid
                // from the stored row, because the fixed parent value is assigned later.
                if (syscar.Get_Car_ID(model.News_ID) != context.Request["brand_ID"].ToString())
                {
                    string[] brand_ID = context.Request["brand_ID"].ToString().Split(',');
                    syscar.Dele_News_Car(model.News_ID);
                    List<Auto_News_Car> List_Car = new List<Auto_News_Car>(brand_ID.Length);
                    foreach (string item in brand_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Car carmodel = new Auto_News_Car();
                            carmodel.Car_ID = Convert.ToInt32(item);
                            carmodel.News_ID = model.News_ID;
                            carmodel.News_Class_ID = model.News_Class_ID;
                            carmodel.News_Class_Pid = model.News_Class_Pid;
                            carmodel.Create_Time = model.Create_Time;
                            List_Car.Add(carmodel);
                        }
                    }
                    syscar.Add(List_Car);
                }



                // The body row is always updated, with the posted editor HTML or an empty string
                // when none was posted.
                Auto_News_Main modelmain = new Auto_News_Main();
                if (context.Request["editorValue"] != null)
                {
                    modelmain.News_Html = context.Request["editorValue"].ToString();
                }
                else
                {
                    modelmain.News_Html = "";
                }
                modelmain.News_ID = model.News_ID;
                data.Update(modelmain);




                // Only one company link is handled. The first id in User_ID, with empty pieces
                // removed, is compared with the existing link's Company_ID and written back
                // through Update when it differs. An empty User_ID leaves company_id with no
                // elements, and indexing it throws.
                List<Auto_News_Company> List_Company = new List<Auto_News_Company>();
                Auto_News_Company car_Company = syscompany.Get_Entity(model.News_ID);
                string cp_id = context.Request["User_ID"].ToString();
                string[] company_id = cp_id.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (car_Company.Company_ID.ToString() != company_id[0].ToString())
                {
                    car_Company.Company_ID = Convert.ToInt32(company_id[0].ToString());
                    List_Company.Add(car_Company);
                    syscompany.Update(List_Company);
                }

                if (context.Request["If_Good"].ToString() == "1")
                {
                    model.If_Good = true;
                }
                else
                {
                    model.If_Good = false;
                }
                // The remaining fields are overwritten as in Add_Dealer_News. User_ID becomes that
                // first company id, so after an edit the author and the company link refer to the
                // same id.
                model.Pic_Path = context.Request["Pic_Path"].ToString();
                if (context.Request["Create_Time"].ToString() == "")
                {
                    model.Create_Time = DateTime.Now.ToLocalTime();
                }
                else
                {
                    model.Create_Time = Convert.ToDateTime(context.Request["Create_Time"]);
                }
                model.Views = Convert.ToInt32(context.Request["Views"]);
                model.If_Post = true;
                model.If_Link = false;
                model.If_Gu_Ding = false;
                model.News_Class_Pid = 14;
                model.Rank = 0;
                model.User_ID = Convert.ToInt32(company_id[0].ToString());
                model.News_type = "article";



                string memory_html = "";
                if (context.Request["editorValue"] != null)
                {
                    memory_html = context.Request["editorValue"].ToString();
                }


                if (memory_html.Length > 200)
                {
                    model.Memo_Sum = memory_html.Substring(0, 200);
                }
                else
                {
                    model.Memo_Sum = memory_html;
                }




                // Update_Admin_Dealer_News saves the news row last, after the car, body and
                // company changes above are already written. A false result here leaves those
                // changes in place and replies with status 'n'.
                if (syntable1.Update_Admin_Dealer_News(model))
                {
                    context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Photo_Add")
            {
                Auto_News model = new Auto_News();
                model.Item_Name_Chang = context.Request["Item_Name_Chang"].ToString();
                model.Item_Name_Duan = context.Request["Item_Name_Duan"].ToString();
                model.News_type = "photo";

                model.If_Gu_Ding = false;
                model.Rank = 0;


                // User_ID is set from the session twice. The later assignment, which falls back to
                // 1 when the session value is missing, is the one that stays.
                model.User_ID = Convert.ToInt32(context.Session["User_ID"]);

                // if_link only sets the If_Link flag here; Link_Url below is taken from the form
                // either way.
                if (context.Request["if_link"].ToString() == "1")
                {
                    model.If_Link = true;
                }
                else
                {
                    model.If_Link = false;
                }


                if (context.Request["Item_Color"].ToString() == "")
                {
                    model.Item_Color = "";
                }
                else if (context.Request["Item_Color"].ToString().Length > 20)
                {
                    model.Item_Color = context.Request["Item_Color"].ToString().Substring(0, 19).Trim();
                }
                else
                {
                    model.Item_Color = context.Request["Item_Color"].ToString();
                }
                model.City_ID = context.Request["Area"].ToString();
                model.Link_Url = context.Request["Link_Url"].ToString();
                // Photo summaries are kept only when the raw text is 200 characters or fewer, and
                // such text is stripped of markup. Longer text is stored as an empty string, not
                // truncated.
                if (context.Request["Memo_Sum"].ToString() == "")
                {
                    model.Memo_Sum = "";
                }
                else if (context.Request["Memo_Sum"].ToString().Length > 200)
                {
                    model.Memo_Sum = "";
                }
                else
                {
                    model.Memo_Sum = Tools.stripHtml(context.Request["Memo_Sum"].ToString());
                }
                if (context.Session["User_ID"] != null)
                {
                    model.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                }
                else
                {
                    model.User_ID = 1;
                }
                if (context.Request["If_Post"].ToString() == "0")
                {
                    model.If_Post = false;
                }
                else
                {
                    model.If_Post = true;
                }

                // The class id, parent class, topic id, picture path, key, create time, views and
                // If_Good follow the same rules as in Add.
                model.News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"]);
                Auto_News_Class class_model = sysa.Sele_News_Class_By_ID(model.News_Class_ID);
                model.News_Class_Pid = class_model.Pid;
                model.Zhuan_Ti_ID = context.Request["Zhuan_Ti_ID"].ToString();

                if (context.Request["Pic_Path"].ToString() == "")
                {
                    model.Pic_Path = "";
                }
                else if (context.Request["Pic_Path"].ToString().Length > 100)
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString().Substring(0, 99).Trim();
                }
                else
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString();
                }

                if (context.Request["News_Key"].ToString() == "")
                {
                    model.News_Key = "";
                }
                else if (context.Request["News_Key"].ToString().Length > 40)
                {
                    model.News_Key = context.Request["News_Key"].ToString().Substring(0, 39).Trim();
                }
                else
                {
                    model.News_Key = context.Request["News_Key"].ToString();
                }

                if (context.Request["Create_Time"].ToString() == "")
                {
                    model.Create_Time = DateTime.Now.ToLocalTime();
                }
                else
                {
                    model.Create_Time = Convert.ToDateTime(context.Request["Create_Time"]);
                }
                string views_str = context.Request["Views"].ToString();
                int views = 0;
                if (Int32.TryParse(views_str, out views))
                {
                    model.Views = views;
                }
                else
                {
                    model.Views = 0;
                }

                if (context.Request["If_Good"].ToString() == "1")
                {
                    model.If_Good = true;
                }
                else
                {
                    model.If_Good = false;
                }


                // On success, position links and then the body row are written before toshowtupian
                // is called with the new id. Any non-empty string it returns is sent as the whole
                // reply in place of the success JSON.
                if (syntable1.Add(model))
                {
                    Auto_News_Main mainmodel = new Auto_News_Main();
                    // pic_p_list is required: a missing value throws here after the news row is
                    // already inserted.
                    mainmodel.News_Html = context.Request["pic_p_list"].ToString();
                    mainmodel.News_ID = model.News_ID;




                    string[] position_ID = context.Request["position_ID"].ToString().Split(',');
                    List<Auto_News_Postion> List_Position = new List<Auto_News_Postion>(position_ID.Length);
                    foreach (string item in position_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Postion positionmodel = new Auto_News_Postion();
                            positionmodel.Postion_ID = Convert.ToInt32(item);
                            positionmodel.News_ID = model.News_ID;
                            List_Position.Add(positionmodel);
                        }
                    }

                    sysor.Add(List_Position);

                    data.Add(mainmodel);

                    string ok = toshowtupian(model.News_ID.ToString());
                    if (ok != "")
                    {
                        context.Response.Write(ok);
                        return;
                    }

                    context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"添加失败\",\"status\":\"y\"}");
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Video_Add")
            {
                Auto_News model = new Auto_News();
                model.Item_Name_Chang = context.Request["Item_Name_Chang"].ToString();
                model.Item_Name_Duan = context.Request["Item_Name_Duan"].ToString();
                model.News_type = "video";


                model.If_Gu_Ding = false;
                model.Rank = 0;

                if (context.Request["if_link"].ToString() == "1")
                {
                    model.If_Link = true;
                }
                else
                {
                    model.If_Link = false;
                }


                if (context.Request["Item_Color"].ToString() == "")
                {
                    model.Item_Color = "";
                }
                else if (context.Request["Item_Color"].ToString().Length > 20)
                {
                    model.Item_Color = context.Request["Item_Color"].ToString().Substring(0, 19).Trim();
                }
                else
                {
                    model.Item_Color = context.Request["Item_Color"].ToString();
                }
                model.City_ID = context.Request["Area"].ToString();
                model.Link_Url = context.Request["if_link"].ToString();
                // Length is tested on the raw text and stripping comes afterwards. Raw text over
                // 200 characters is stripped and then cut to its first 200 characters; shorter
                // text is stored stripped.
                if (context.Request["Memo_Sum"].ToString() == "")
                {
                    model.Memo_Sum = "";
                }
                else if (context.Request["Memo_Sum"].ToString().Length > 200)
                {
                    string st = Tools.stripHtml(context.Request["Memo_Sum"].ToString());
                    model.Memo_Sum = st.Substring(0, 200);
                }
                else
                {
                    model.Memo_Sum = Tools.stripHtml(context.Request["Memo_Sum"].ToString());
                }
                if (context.Session["User_ID"] != null)
                {
                    model.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                }
                else
                {
                    model.User_ID = 1;
                }
                if (context.Request["If_Post"].ToString() == "0")
                {
                    model.If_Post = false;
                }
                else
                {
                    model.If_Post = true;
                }

                model.News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"]);
                Auto_News_Class class_model = sysa.Sele_News_Class_By_ID(model.News_Class_ID);
                model.News_Class_Pid = class_model.Pid;
                model.Zhuan_Ti_ID = context.Request["Zhuan_Ti_ID"].ToString();

                if (context.Request["Pic_Path"].ToString() == "")
                {
                    model.Pic_Path = "";
                }
                else if (context.Request["Pic_Path"].ToString().Length > 100)
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString().Substring(0, 99).Trim();
                }
                else
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString();
                }

                if (context.Request["News_Key"].ToString() == "")
                {
                    model.News_Key = "";
                }
                else if (context.Request["News_Key"].ToString().Length > 40)
                {
                    model.News_Key = context.Request["News_Key"].ToString().Substring(0, 39).Trim();
                }
                else
                {
                    model.News_Key = context.Request["News_Key"].ToString();
                }

                if (context.Request["Create_Time"].ToString() == "")
                {
                    model.Create_Time = DateTime.Now.ToLocalTime();
                }
                else
                {
                    model.Create_Time = Convert.ToDateTime(context.Request["Create_Time"]);
                }
                // User_ID is set again from the session without a fallback, so a missing session
                // value ends as 0, replacing the 1 assigned above.
                model.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                string views_str = context.Request["Views"].ToString();
                int views = 0;
                if (Int32.TryParse(views_str, out views))
                {
                    model.Views = views;
                }
                else
                {
                    model.Views = 0;
                }

                if (context.Request["If_Good"].ToString() == "1")
                {
                    model.If_Good = true;
                }
                else
                {
                    model.If_Good = false;
                }


                // After the insert, car links, the body row and position links are written in that
                // order, so the body exists before Get_Str reads it back.
                if (syntable1.Add(model))
                {
                    string[] brand_ID = context.Request["brand_ID"].ToString().Split(',');
                    string[] position_ID = context.Request["position_ID"].ToString().Split(',');
                    List<Auto_News_Car> List_Car = new List<Auto_News_Car>(brand_ID.Length);
                    foreach (string item in brand_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Car carmodel = new Auto_News_Car();
                            carmodel.Car_ID = Convert.ToInt32(item);
                            carmodel.News_ID = model.News_ID;
                            carmodel.News_Class_ID = model.News_Class_ID;
                            carmodel.News_Class_Pid = model.News_Class_Pid;
                            carmodel.Create_Time = model.Create_Time;
                            List_Car.Add(carmodel);
                        }
                    }

                    List<Auto_News_Postion> List_Position = new List<Auto_News_Postion>(position_ID.Length);
                    foreach (string item in position_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Postion positionmodel = new Auto_News_Postion();
                            positionmodel.Postion_ID = Convert.ToInt32(item);
                            positionmodel.News_ID = model.News_ID;
                            List_Position.Add(positionmodel);
                        }
                    }
                    Auto_News_Main mainmodel = new Auto_News_Main();
                    // Memo_video is required: a missing value throws here after the news row is
                    // already inserted.
                    mainmodel.News_Html = context.Request["Memo_video"].ToString();
                    mainmodel.News_ID = model.News_ID;
                    syscar.Add(List_Car);
                    data.Add(mainmodel);

                    sysor.Add(List_Position);



                    // The video body is read back from the store and split on the page-break
                    // marker. With at least one piece, Link is set to
                    // '/html/video/<year><month>/<id>.html', saved with Update, and one file per
                    // piece is written.
                    int News_ID = model.News_ID;
                    string News_ID_str = News_ID.ToString();
                    string memory_html = data.Get_Str(model.News_ID);
                    string[] memory_html_array = memory_html.Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                    if (memory_html_array.Length > 0)
                    {
                        model.Link = "/html/video/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()+"/" + News_ID_str + ".html";
                        syntable1.Update(model);

                        string fatherdir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + "html/video/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()+ "/";
                        if (!System.IO.Directory.Exists(fatherdir))
                        {
                            System.IO.Directory.CreateDirectory(fatherdir);
                        }
                        // File names follow the article scheme: '<id>.html' for the first piece
                        // and '<id>_2.html', '<id>_3.html' for later ones, all in the year-month
                        // folder under /html/video.
                        for (int i = 0; i < memory_html_array.Length; i++)
                        {
                            string childname = News_ID_str;
                            if (i == 0)
                            {
                                childname = childname + ".html";
                            }
                            else
                            {
                                childname = childname + "_" + (i + 1).ToString() + ".html";
                            }
                            string childlink = "/video/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + News_ID_str;

                            string htmlstr = "";
                            try
                            {
                                string htmlurl = "";
                                if (setconfig.If_Domain)
                                {
                                    htmlurl = setconfig.Site_Domain.Replace("www.", "video.") + "/Showvideo?News_ID=" + model.News_ID;
                                }
                                else
                                {
                                    htmlurl = setconfig.Site_Domain + "/video/Showvideo?News_ID=" + model.News_ID;
                                }

                                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(htmlurl);
                                req.Timeout = 30000;
                                req.Headers.Set("Pragma", "no-cache");
                                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                                System.IO.Stream stream = res.GetResponseStream();
                                System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                System.IO.StreamReader sReader = new System.IO.StreamReader(stream, encode);
                                htmlstr = sReader.ReadToEnd();
                            }
                            catch
                            { }
                            // As in the article branch, a failed fetch leaves htmlstr empty, and
                            // AppendText still creates or extends the page file.
                            StreamWriter mysw = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/html/video/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + childname));
                            mysw.WriteLine(htmlstr);
                            mysw.Flush();
                            mysw.Close();
                        }
                    }



                    context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"添加失败\",\"status\":\"y\"}");
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "article_Edit")
            {
                Auto_News model = new Auto_News();

                // The new Auto_News above is replaced at once by the loaded entity, so fields the
                // form does not send keep their stored values.
                model = syntable1.Sele_entity_by_ID(Convert.ToInt32(context.Request["News_ID"].ToString()));
                model.Item_Name_Chang = context.Request["Item_Name_Chang"].ToString();
                model.Item_Name_Duan = context.Request["Item_Name_Duan"].ToString();
                model.News_type = "article";
                // For link articles the summary is left alone, keeping the stored Memo_Sum.
                // Otherwise it is rebuilt as in Add, from Memo_Sum or else the stripped editor
                // text, capped at 200 characters.
                if (context.Request["if_link"].ToString() == "1")
                {
                    model.If_Link = true;
                }
                else
                {
                    model.If_Link = false;
                    string st = Tools.stripHtml(context.Request["Memo_Sum"].ToString());
                    if (st.Length > 200)
                    {
                        model.Memo_Sum = st.Substring(0, 200);
                    }
                    else if (st.Length == 0)
                    {
                        if (context.Request["editorValue"] != null)
                        {
                            st = Tools.stripHtml(context.Request["editorValue"].ToString());
                        }
                        else
                        {
                            st = "";
                        }
                        if (st.Length > 200)
                        {
                            if (model.If_Link)
                            {
                                model.Memo_Sum = "";
                            }
                            else
                            {
                                model.Memo_Sum = st.Substring(0, 200);
                            }
                        }
                        else
                        {
                            model.Memo_Sum = st;
                        }
                    }
                    else
                    {
                        model.Memo_Sum = st;
                    }
                }
                if (context.Request["Item_Color"].ToString() == "")
                {
                    model.Item_Color = "";
                }
                else if (context.Request["Item_Color"].ToString().Length > 20)
                {
                    model.Item_Color = context.Request["Item_Color"].ToString().Substring(0, 19).Trim();
                }
                else
                {
                    model.Item_Color = context.Request["Item_Color"].ToString();
                }
                model.City_ID = context.Request["Area"].ToString();
                // Author_Name and Source_Item come from fields named Author_Name and Source_Item.
                // Add reads them from 'author' and 'source' instead.
                model.Author_Name = context.Request["Author_Name"].ToString();

                model.Source_Item = context.Request["Source_Item"].ToString();
                model.Link_Url = context.Request["Link_Url"].ToString();

                // Each link set is compared with the posted id list as text. Only when they differ
                // are all existing links for the news id deleted and rebuilt from the list; equal
                // text skips both steps. Car rows use the class values loaded from the stored row,
                // since the posted News_Class_ID is applied further down.
                if (syscar.Get_Car_ID(model.News_ID) != context.Request["brand_ID"].ToString())
                {
                    syscar.Dele_News_Car(model.News_ID);
                    string[] brand_ID = context.Request["brand_ID"].ToString().Split(',');
                    List<Auto_News_Car> List_Car = new List<Auto_News_Car>(brand_ID.Length);
                    foreach (string item in brand_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Car carmodel = new Auto_News_Car();
                            carmodel.Car_ID = Convert.ToInt32(item);
                            carmodel.News_ID = model.News_ID;
                            carmodel.News_Class_ID = model.News_Class_ID;
                            carmodel.News_Class_Pid = model.News_Class_Pid;
                            carmodel.Create_Time = model.Create_Time;
                            List_Car.Add(carmodel);
                        }
                    }
                    syscar.Add(List_Car);
                }

                // Company links use the same compare, delete and rebuild pattern against
                // Get_Company_ID.
                if (syscompany.Get_Company_ID(model.News_ID) != context.Request["company_ID"].ToString())
                {
                    syscompany.Dele_News_Company(model.News_ID);
                    string[] company_id = context.Request["company_ID"].ToString().Split(',');
                    List<Auto_News_Company> List_Company = new List<Auto_News_Company>(company_id.Length);
                    foreach (string item in company_id)
                    {
                        if (item != "")
                        {
                            Auto_News_Company car_Company = new Auto_News_Company();
                            car_Company.Company_ID = Convert.ToInt32(item);
                            car_Company.News_ID = model.News_ID;
                            car_Company.Create_Time = model.Create_Time;
                            List_Company.Add(car_Company);
                        }
                    }
                    syscompany.Add(List_Company);
                }

                // Position links use the same pattern against Get_position_ID.
                if (sysor.Get_position_ID(model.News_ID) != context.Request["position_ID"].ToString())
                {
                    sysor.Dele_News_position(model.News_ID);
                    string[] position_id = context.Request["position_ID"].ToString().Split(',');
                    List<Auto_News_Postion> List_Position = new List<Auto_News_Postion>(position_id.Length);
                    foreach (string item in position_id)
                    {
                        if (item != "")
                        {
                            Auto_News_Postion positionmodel = new Auto_News_Postion();
                            positionmodel.Postion_ID = Convert.ToInt32(item);
                            positionmodel.News_ID = model.News_ID;
                            List_Position.Add(positionmodel);
                        }
                    }

                    sysor.Add(List_Position);
                }



                // The body row is overwritten every time: with an empty string for link articles,
                // otherwise with the posted editorValue.
                Auto_News_Main modelmain = new Auto_News_Main();
                modelmain.News_ID = model.News_ID;
                if (model.If_Link)
                {
                    modelmain.News_Html = "";
                }
                else if (context.Request["editorValue"] != null)
                {
                    modelmain.News_Html = context.Request["editorValue"].ToString();
                }
                else
                {
                    modelmain.News_Html = context.Request["editorValue"].ToString();
                }
                data.Update(modelmain);


                if (context.Request["If_Post"].ToString() == "0")
                {
                    model.If_Post = false;
                }
                else
                {
                    model.If_Post = true;
                }

                // User_ID becomes the current session user, and Convert.ToInt32 gives 0 when there
                // is none. News_Class_Pid is looked up again from the posted class.
                model.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                model.News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"]);
                Auto_News_Class class_model = sysa.Sele_News_Class_By_ID(model.News_Class_ID);
                model.News_Class_Pid = class_model.Pid;
                model.Zhuan_Ti_ID = context.Request["Zhuan_Ti_ID"].ToString();

                if (context.Request["Pic_Path"].ToString() == "")
                {
                    model.Pic_Path = "";
                }
                else if (context.Request["Pic_Path"].ToString().Length > 100)
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString().Substring(0, 99).Trim();
                }
                else
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString();
                }

                if (context.Request["News_Key"].ToString() == "")
                {
                    model.News_Key = "";
                }
                else if (context.Request["News_Key"].ToString().Length > 40)
                {
                    model.News_Key = context.Request["News_Key"].ToString().Substring(0, 39).Trim();
                }
                else
                {
                    model.News_Key = context.Request["News_Key"].ToString();
                }

                if (context.Request["Create_Time"].ToString() == "")
                {
                    model.Create_Time = DateTime.Now.ToLocalTime();
                }
                else
                {
                    model.Create_Time = Convert.ToDateTime(context.Request["Create_Time"]);
                }
                string views_str = context.Request["Views"].ToString();
                int views = 0;
                if (Int32.TryParse(views_str, out views))
                {
                    model.Views = views;
                }
                else
                {
                    model.Views = 0;
                }
                // News_ID is set from the same request value used to load the row, so Update
                // targets that row.
                model.News_ID = Convert.ToInt32(context.Request["News_ID"].ToString());
                if (context.Request["If_Good"].ToString() == "1")
                {
                    model.If_Good = false;
                }
                else
                {
                    model.If_Good = true;
                }


                // Page regeneration runs only after a successful update. If the row already has a
                // Link, the files at that path are rewritten in place; otherwise a Link in the
                // current year-month folder is created first.
                if (syntable1.Update(model))
                {
                    if (model.Link != null)
                    {
                        if (model.News_Class_ID == 54 || model.News_Class_ID == 55 || model.News_Class_ID == 56)
                        {

                            string link = model.Link;
                            // Link is split on '/' with empty parts removed, so
                            // '/news/YYYY3/123.html' gives ['news', 'YYYY3', '123.html']. The
                            // second-to-last part names the folder under /news and the last names
                            // the file, so the original folder is reused even when the edit
                            // happens in a later month.
                            string[] linksplit = link.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            string htmlstr = "";
                            try
                            {
                                string htmlurl = "";
                                if (setconfig.If_Domain)
                                {
                                    if (System.Web.HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                    {
                                        htmlurl = "http://" + System.Web.HttpContext.Current.Request.Url.Host.ToString() + "/ershou/news_detail/";
                                    }
                                    else
                                    {
                                        htmlurl = setconfig.Site_Domain.Replace("www.", "ershou.") + "/news_detail/";
                                    }
                                }
                                else
                                {
                                    htmlurl = setconfig.Site_Domain + "/ershou/news_detail/";
                                }
                                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(htmlurl);
                                req.Timeout = 30000;
                                req.Headers.Set("Pragma", "no-cache");
                                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                                System.IO.Stream stream = res.GetResponseStream();
                                System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                System.IO.StreamReader sReader = new System.IO.StreamReader(stream, encode);
                                htmlstr = sReader.ReadToEnd();
                            }
                            catch
                            { }


                            // The fetched template gets the same four placeholder replacements as
                            // in Add, with the body read back from the store after the update
                            // above.
                            Auto_News_Class class_model1 = sysa.Sele_News_Class_By_ID(model.News_Class_ID);
                            htmlstr = htmlstr.Replace("news_calss_name", class_model1.News_Class_Name);
                            htmlstr = htmlstr.Replace("Item_Name_Chang_data", model.Item_Name_Chang);
                            htmlstr = htmlstr.Replace("Create_Time_data", model.Create_Time.ToString());
                            string mem_h = data.Get_Str(model.News_ID);
                            htmlstr = htmlstr.Replace("Memory_Html_data", mem_h);

                            if (linksplit.Length > 0)
                            {
                                // When the folder exists, the old file is deleted before
                                // AppendText so the page is replaced rather than extended;
                                // File.Delete does nothing when the file is absent. When the
                                // folder is missing, it is created instead.
                                if (System.IO.Directory.Exists(System.Web.HttpContext.Current.Server.MapPath("/news/" + linksplit[linksplit.Length - 2].ToString())))
                                {
                                    System.IO.File.Delete(System.Web.HttpContext.Current.Server.MapPath("/news/" + linksplit[linksplit.Length - 2].ToString() + "/" + linksplit[linksplit.Length - 1].ToString()));
                                }
                                else
                                {
                                    System.IO.Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath("/news/" + linksplit[linksplit.Length - 2].ToString()));
                                }
                                StreamWriter mysw = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/news/" + linksplit[linksplit.Length - 2].ToString() + "/" + linksplit[linksplit.Length - 1].ToString()));
                                mysw.WriteLine(htmlstr);
                                mysw.Flush();
                                mysw.Close();
                            }

                        }
                        else
                        {
                            // Classes outside the single-page set re-split the stored body and
                            // rewrite every page, deriving page names from the existing file name:
                            // '123.html' for page 1 and '123_2.html' for page 2.
                            string link = model.Link;

                            string memory_html = data.Get_Str(model.News_ID);
                            string[] memory_html_array = memory_html.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                            if (memory_html_array.Length > 0)
                            {

                                string[] linksplit = link.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                                for (int i = 0; i < memory_html_array.Length; i++)
                                {
                                    // link_ is the stored Link without '.html', such as
                                    // '/news/YYYY3/123', passed to toshownews as the page base
                                    // path.
                                    string link_ = link.Replace(".html", "");

                                    string htmlstr = "";
                                    try
                                    {
                                        int pagenum = i + 1;
                                        htmlstr = toshownews(model.News_ID.ToString(), pagenum.ToString(), link_);
                                    }
                                    catch
                                    { }

                                    if (linksplit.Length > 0)
                                    {
                                        string childfilename = "";
                                        if (i == 0)
                                        {
                                            childfilename = linksplit[linksplit.Length - 1].ToString().Replace(".html", "") + ".html";
                                        }
                                        else
                                        {
                                            childfilename = linksplit[linksplit.Length - 1].ToString().Replace(".html", "") + "_" + (i + 1) + ".html";
                                        }
                                        // Each page gets the same delete-then-append step, so
                                        // pages beyond the new page count stay on disk from
                                        // earlier saves.
                                        if (System.IO.Directory.Exists(System.Web.HttpContext.Current.Server.MapPath("/news/" + linksplit[linksplit.Length - 2].ToString())))
                                        {
                                            System.IO.File.Delete(System.Web.HttpContext.Current.Server.MapPath("/news/" + linksplit[linksplit.Length - 2].ToString() + "/" + childfilename));
                                        }
                                        else
                                        {
                                            System.IO.Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath("/news/" + linksplit[linksplit.Length - 2].ToString()));
                                        }
                                        StreamWriter mysw = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/news/" + linksplit[linksplit.Length - 2].ToString() + "/" + childfilename));
                                        mysw.WriteLine(htmlstr);
                                        mysw.Flush();
                                        mysw.Close();
                                    }
                                }

                            }

                        }


                    }

                    else
                    {
                        // Without a Link, a new one is built in the current year-month folder and
                        // saved with a second Update. The page or pages are then written as in
                        // Add.
                        if (model.News_Class_ID == 54 || model.News_Class_ID == 55 || model.News_Class_ID == 56)
                        {



                            int News_ID = model.News_ID;
                            string News_ID_str = News_ID.ToString();
                            model.Link = "/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + News_ID_str + ".html";
                            syntable1.Update(model);

                            string fatherdir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + "html/news/" + DateTime.Now.Year.ToString() +DateTime.Now.Month.ToString()+ "/";

                            if (!System.IO.Directory.Exists(fatherdir))
                            {
                                System.IO.Directory.CreateDirectory(fatherdir);
                            }

                            string htmlstr = "";
                            try
                            {
                                string htmlurl = "";
                                if (setconfig.If_Domain)
                                {
                                    htmlurl = setconfig.Site_Name.Replace("www.", "ershou.") + "/news_detail/";
                                }
                                else
                                {
                                    htmlurl = "http://" + System.Web.HttpContext.Current.Request.Url.Host.ToString() + "/ershou/news_detail/";
                                }
                                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(htmlurl);
                                req.Timeout = 30000;
                                req.Headers.Set("Pragma", "no-cache");
                                System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                                System.IO.Stream stream = res.GetResponseStream();
                                System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                System.IO.StreamReader sReader = new System.IO.StreamReader(stream, encode);
                                htmlstr = sReader.ReadToEnd();
                            }
                            catch
                            { }
                            htmlstr = htmlstr.Replace("Item_Name_Chang_data", model.Item_Name_Chang);
                            htmlstr = htmlstr.Replace("Create_Time_data", model.Create_Time.ToString());
                            string mem_h = data.Get_Str(model.News_ID);
                            htmlstr = htmlstr.Replace("Memory_Html_data", mem_h);
                            StreamWriter mysw = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()+ "/" + News_ID_str + ".html"));
                            mysw.WriteLine(htmlstr);
                            mysw.Flush();
                            mysw.Close();
                        }
                        else
                        {


                            int News_ID = model.News_ID;
                            string News_ID_str = News_ID.ToString();
                            string memory_html = data.Get_Str(model.News_ID);
                            string[] memory_html_array = memory_html.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                            if (memory_html_array.Length > 0)
                            {
                                model.Link = "/news/" +DateTime.Now.Year.ToString()+DateTime.Now.Month.ToString()+"/"+ News_ID_str + ".html";
                                syntable1.Update(model);


                                string fatherdir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + "html/news/" + DateTime.Now.Year.ToString() +DateTime.Now.Month.ToString()+ "/";
                                if (!System.IO.Directory.Exists(fatherdir))
                                {
                                    System.IO.Directory.CreateDirectory(fatherdir);
                                }
                                // Page names and toshownews arguments follow the Add branch:
                                // '<id>.html', then '<id>_2.html' and so on, with
                                // '/news/<year><month>/<id>' as the base path.
                                for (int i = 0; i < memory_html_array.Length; i++)
                                {
                                    string childname = News_ID_str;
                                    if (i == 0)
                                    {
                                        childname = childname + ".html";
                                    }
                                    else
                                    {
                                        childname = childname + "_" + (i + 1).ToString() + ".html";
                                    }
                                    string link = "/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + News_ID_str;
                                    string htmlstr = "";
                                    try
                                    {
                                        int pagenum = i + 1;
                                        htmlstr = toshownews(News_ID_str, pagenum.ToString(), link);
                                    }
                                    catch
                                    { }
                                    StreamWriter mysw = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()+"/" + childname));
                                    mysw.WriteLine(htmlstr);
                                    mysw.Flush();
                                    mysw.Close();
                                }
                            }
                        }



                    }

                    // The reply reports success once the news row is updated, even if a page fetch
                    // or render failed and an empty page was written.
                    context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"修改失败\",\"status\":\"y\"}");
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "News_article_Dele")
            {
                int News_ID = Convert.ToInt32(context.Request["News_ID"].ToString());
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());

                if (syntable1.Dele(News_ID))
                {
                    syscar.Dele_News_Car(News_ID);
                    data.Dele(News_ID);
                    syscompany.Dele_News_Company(News_ID);
                    sysor.Dele_News_position(News_ID);
                    context.Response.Write(syntable1.Sele_Admin(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }

            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "News_article_Dele_Dealer")
            {
                int News_ID = Convert.ToInt32(context.Request["News_ID"].ToString());
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());

                if (syntable1.Dele(News_ID))
                {
                    syscar.Dele_News_Car(News_ID);
                    data.Dele(News_ID);
                    syscompany.Dele_News_Company(News_ID);
                    sysor.Dele_News_position(News_ID);
                    context.Response.Write(syntable1.Sele_AdminDealer(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }

            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Dele_All")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                if (syntable1.Dele_All(id_arry))
                {
                    syscar.Dele_All(id_arry);
                    data.Dele_All(id_arry);
                    sysor.Dele_All(id_arry);
                    syscompany.Dele_All(id_arry);
                    context.Response.Write(syntable1.Sele_Admin(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));

                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Dele_All_Dealer")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                if (syntable1.Dele_All(id_arry))
                {
                    syscompany.Dele_All(id_arry);
                    data.Dele_All(id_arry);
                    syscar.Dele_All(id_arry);
                    context.Response.Write(syntable1.Sele_AdminDealer(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Post")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                // syntable1.Post marks the listed ids; the admin list is then rebuilt with the
                // current filters.
                if (syntable1.Post(id_arry))
                {
                    context.Response.Write(syntable1.Sele_Admin(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Post_Dealer")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                // Same call as Post, but the reply is the dealer list.
                if (syntable1.Post(id_arry))
                {
                    context.Response.Write(syntable1.Sele_AdminDealer(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Good")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                // syntable1.Good marks the listed ids; the reply is the admin list.
                if (syntable1.Good(id_arry))
                {
                    context.Response.Write(syntable1.Sele_Admin(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Good_Dealer")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                // Same call as Good, but the reply is the dealer list.
                if (syntable1.Good(id_arry))
                {
                    context.Response.Write(syntable1.Sele_AdminDealer(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Canel_good")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                // Canel_Good reverses Good for the listed ids.
                if (syntable1.Canel_Good(id_arry))
                {
                    context.Response.Write(syntable1.Sele_Admin(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Canel_good_Dealer")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                // Same call as Canel_good, but the reply is the dealer list.
                if (syntable1.Canel_Good(id_arry))
                {
                    context.Response.Write(syntable1.Sele_AdminDealer(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Cancel_Post")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                // Canel_Post reverses Post for the listed ids.
                if (syntable1.Canel_Post(id_arry))
                {
                    context.Response.Write(syntable1.Sele_Admin(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Cancel_Post_Dealer")
            {
                string[] id_arry = context.Request["Str_ID"].ToString().Split(',');
                int pageindex = Convert.ToInt32(context.Request["pageindex"].ToString());
                int News_Class_ID = 0;
                string news_type = context.Request["news_type"].ToString();
                if (context.Request["News_Class_ID"].ToString() != "")
                {
                    News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"].ToString());
                }
                DateTime begin_time = Convert.ToDateTime("2001-1-1");
                DateTime end_time = Convert.ToDateTime("2001-1-1");
                if (context.Request["begin_time"].ToString() != "" && context.Request["end_time"].ToString() != "")
                {
                    begin_time = Convert.ToDateTime(context.Request["begin_time"].ToString());
                    end_time = Convert.ToDateTime(context.Request["end_time"].ToString());
                }
                string itemname = context.Request["itemname"].ToString();
                int state_ = Convert.ToInt32(context.Request["state"].ToString());
                // Same call as Cancel_Post, but the reply is the dealer list.
                if (syntable1.Canel_Post(id_arry))
                {
                    context.Response.Write(syntable1.Sele_AdminDealer(state_, News_Class_ID, begin_time, end_time, itemname, news_type, pageindex));
                }
            }
            else if (context.Request["type"] != null && context.Request["type"] == "Photo_Edit")
            {
                Auto_News model = new Auto_News();
                model = syntable1.Sele_entity_by_ID(Convert.ToInt32(context.Request["News_ID"].ToString()));
                model.News_ID = Convert.ToInt32(context.Request["News_ID"]);
                model.Item_Name_Chang = context.Request["Item_Name_Chang"].ToString();
                model.Item_Name_Duan = context.Request["Item_Name_Duan"].ToString();
                model.News_type = "photo";
                // User_ID becomes the session user, or 0 when the session value is missing, with
                // no fallback here.
                model.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                if (context.Request["if_link"].ToString() == "1")
                {
                    model.If_Link = true;
                }
                else
                {
                    model.If_Link = false;
                }
                if (context.Request["Item_Color"].ToString() == "")
                {
                    model.Item_Color = "";
                }
                else if (context.Request["Item_Color"].ToString().Length > 20)
                {
                    model.Item_Color = context.Request["Item_Color"].ToString().Substring(0, 19).Trim();
                }
                else
                {
                    model.Item_Color = context.Request["Item_Color"].ToString();
                }
                model.City_ID = context.Request["Area"].ToString();
                model.Link_Url = context.Request["Link_Url"].ToString();
                // The summary rule matches Photo_Add: raw text over 200 characters is stored as an
                // empty string.
                if (context.Request["Memo_Sum"].ToString() == "")
                {
                    model.Memo_Sum = "";
                }
                else if (context.Request["Memo_Sum"].ToString().Length > 200)
                {
                    model.Memo_Sum = "";
                }
                else
                {
                    model.Memo_Sum = Tools.stripHtml(context.Request["Memo_Sum"].ToString());
                }
                if (context.Request["If_Post"].ToString() == "0")
                {
                    model.If_Post = false;
                }
                else
                {
                    model.If_Post = true;
                }

                model.News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"]);
                Auto_News_Class class_model = sysa.Sele_News_Class_By_ID(model.News_Class_ID);
                model.News_Class_Pid = class_model.Pid;
                model.Zhuan_Ti_ID = context.Request["Zhuan_Ti_ID"].ToString();

                if (context.Request["Pic_Path"].ToString() == "")
                {
                    model.Pic_Path = "";
                }
                else if (context.Request["Pic_Path"].ToString().Length > 100)
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString().Substring(0, 99).Trim();
                }
                else
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString();
                }

                if (context.Request["News_Key"].ToString() == "")
                {
                    model.News_Key = "";
                }
                else if (context.Request["News_Key"].ToString().Length > 40)
                {
                    model.News_Key = context.Request["News_Key"].ToString().Substring(0, 39).Trim();
                }
                else
                {
                    model.News_Key = context.Request["News_Key"].ToString();
                }

                if (context.Request["Create_Time"].ToString() == "")
                {
                    model.Create_Time = DateTime.Now.ToLocalTime();
                }
                else
                {
                    model.Create_Time = Convert.ToDateTime(context.Request["Create_Time"]);
                }
                string views_str = context.Request["Views"].ToString();
                int views = 0;
                if (Int32.TryParse(views_str, out views))
                {
                    model.Views = views;
                }
                else
                {
                    model.Views = 0;
                }
                if (context.Request["If_Good"].ToString() == "1")
                {
                    model.If_Good = false;
                }
                else
                {
                    model.If_Good = true;
                }


                if (syntable1.Update(model))
                {


                    // Position links and the picture list are each rewritten only when the stored
                    // text differs from the posted text. These writes follow the news row update,
                    // so they are skipped when Update fails.
                    if (sysor.Get_position_ID(model.News_ID) != context.Request["position_ID"].ToString())
                    {

                        string[] position_ID = context.Request["position_ID"].ToString().Split(',');
                        sysor.Dele_News_position(model.News_ID);
                        List<Auto_News_Postion> List_Position = new List<Auto_News_Postion>(position_ID.Length);
                        foreach (string item in position_ID)
                        {
                            if (item != "")
                            {
                                Auto_News_Postion positionmodel = new Auto_News_Postion();
                                positionmodel.Postion_ID = Convert.ToInt32(item);
                                positionmodel.News_ID = model.News_ID;
                                List_Position.Add(positionmodel);
                            }
                        }

                        sysor.Add(List_Position);
                    }

                    if (data.Get_Str(model.News_ID) != context.Request["pic_p_list"].ToString())
                    {
                        Auto_News_Main mainmodel = new Auto_News_Main();
                        mainmodel.News_Html = context.Request["pic_p_list"].ToString();
                        mainmodel.News_ID = model.News_ID;
                        data.Update(mainmodel);
                    }


                    // Any non-empty string from toshowtupian replaces the JSON reply, as in
                    // Photo_Add.
                    string ok = toshowtupian(model.News_ID.ToString());
                    if (ok != "")
                    {
                        context.Response.Write(ok);
                        return;
                    }


                    context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"添加失败\",\"status\":\"y\"}");
                }
            }
            else if (context.Request["type"] != null && context.Request["type"].ToString() == "Video_Edit")
            {

                Auto_News model = new Auto_News();
                model = syntable1.Sele_entity_by_ID(Convert.ToInt32(context.Request["News_ID"].ToString()));
                model.Item_Name_Chang = context.Request["Item_Name_Chang"].ToString();
                model.Item_Name_Duan = context.Request["Item_Name_Duan"].ToString();
                model.News_type = "video";
                model.User_ID = Convert.ToInt32(context.Session["User_ID"]);
                model.News_ID = Convert.ToInt32(context.Request["News_ID"]);
                if (context.Request["if_link"].ToString() == "1")
                {
                    model.If_Link = true;
                }
                else
                {
                    model.If_Link = false;
                }
                if (context.Request["Item_Color"].ToString() == "")
                {
                    model.Item_Color = "";
                }
                else if (context.Request["Item_Color"].ToString().Length > 20)
                {
                    model.Item_Color = context.Request["Item_Color"].ToString().Substring(0, 19).Trim();
                }
                else
                {
                    model.Item_Color = context.Request["Item_Color"].ToString();
                }
                model.City_ID = context.Request["Area"].ToString();


                // Unlike article_Edit, car and position links and the body are resynced before the
                // news row is updated, so they are written even if Update later fails.
                if (syscar.Get_Car_ID(model.News_ID) != context.Request["brand_ID"].ToString())
                {
                    string[] brand_ID = context.Request["brand_ID"].ToString().Split(',');
                    syscar.Dele_News_Car(model.News_ID);
                    List<Auto_News_Car> List_Car = new List<Auto_News_Car>(brand_ID.Length);
                    foreach (string item in brand_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Car carmodel = new Auto_News_Car();
                            carmodel.Car_ID = Convert.ToInt32(item);
                            carmodel.News_ID = model.News_ID;
                            carmodel.News_Class_ID = model.News_Class_ID;
                            carmodel.News_Class_Pid = model.News_Class_Pid;
                            carmodel.Create_Time = model.Create_Time;
                            List_Car.Add(carmodel);
                        }
                    }
                    syscar.Add(List_Car);
                }

                if (sysor.Get_position_ID(model.News_ID) != context.Request["position_ID"].ToString())
                {
                    string[] position_ID = context.Request["position_ID"].ToString().Split(',');
                    sysor.Dele_News_position(model.News_ID);
                    List<Auto_News_Postion> List_Position = new List<Auto_News_Postion>(position_ID.Length);
                    foreach (string item in position_ID)
                    {
                        if (item != "")
                        {
                            Auto_News_Postion positionmodel = new Auto_News_Postion();
                            positionmodel.Postion_ID = Convert.ToInt32(item);
                            positionmodel.News_ID = model.News_ID;
                            List_Position.Add(positionmodel);
                        }
                    }
                    sysor.Add(List_Position);
                }

                // The body is compared with Memory_Html, a different field name from the
                // Memo_video that Video_Add reads, and is updated only when the text differs.
                if (data.Get_Str(model.News_ID) != context.Request["Memory_Html"].ToString())
                {
                    Auto_News_Main mainmodel = new Auto_News_Main();
                    mainmodel.News_Html = context.Request["Memory_Html"].ToString();
                    mainmodel.News_ID = model.News_ID;
                    data.Update(mainmodel);
                }
                model.Link_Url = context.Request["if_link"].ToString();

                // The summary follows the Video_Add rule: a length test on the raw text, then
                // stripping.
                if (context.Request["Memo_Sum"].ToString() == "")
                {
                    model.Memo_Sum = "";
                }
                else if (context.Request["Memo_Sum"].ToString().Length > 200)
                {
                    string st = Tools.stripHtml(context.Request["Memo_Sum"].ToString());
                    model.Memo_Sum = st.Substring(0, 200);
                }
                else
                {
                    model.Memo_Sum = Tools.stripHtml(context.Request["Memo_Sum"].ToString());
                }
                if (context.Request["If_Post"].ToString() == "0")
                {
                    model.If_Post = false;
                }
                else
                {
                    model.If_Post = true;
                }

                model.News_Class_ID = Convert.ToInt32(context.Request["News_Class_ID"]);
                Auto_News_Class class_model = sysa.Sele_News_Class_By_ID(model.News_Class_ID);
                model.News_Class_Pid = class_model.Pid;
                model.Zhuan_Ti_ID = context.Request["Zhuan_Ti_ID"].ToString();

                if (context.Request["Pic_Path"].ToString() == "")
                {
                    model.Pic_Path = "";
                }
                else if (context.Request["Pic_Path"].ToString().Length > 100)
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString().Substring(0, 99).Trim();
                }
                else
                {
                    model.Pic_Path = context.Request["Pic_Path"].ToString();
                }

                if (context.Request["News_Key"].ToString() == "")
                {
                    model.News_Key = "";
                }
                else if (context.Request["News_Key"].ToString().Length > 40)
                {
                    model.News_Key = context.Request["News_Key"].ToString().Substring(0, 39).Trim();
                }
                else
                {
                    model.News_Key = context.Request["News_Key"].ToString();
                }

                if (context.Request["Create_Time"].ToString() == "")
                {
                    model.Create_Time = DateTime.Now.ToLocalTime();
                }
                else
                {
                    model.Create_Time = Convert.ToDateTime(context.Request["Create_Time"]);
                }
                string views_str = context.Request["Views"].ToString();
                int views = 0;
                if (Int32.TryParse(views_str, out views))
                {
                    model.Views = views;
                }
                else
                {
                    model.Views = 0;
                }
                if (context.Request["If_Good"].ToString() == "1")
                {
                    model.If_Good = false;
                }
                else
                {
                    model.If_Good = true;
                }


                if (syntable1.Update(model))
                {
                    // A stored Link such as '/html/video/YYYY3/123.html' splits into ['html',
                    // 'video', 'YYYY3', '123.html']. The second-to-last part is the folder under
                    // /html/video and the last is the base file name, so pages are rewritten where
                    // they were first written.
                    if (model.Link != null)
                    {
                        string link = model.Link;
                        string memory_html = data.Get_Str(model.News_ID);
                        string[] memory_html_array = memory_html.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (memory_html_array.Length > 0)
                        {

                            string[] linksplit = link.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int i = 0; i < memory_html_array.Length; i++)
                            {
                                
                                string htmlstr = "";
                                try
                                {
                                    string htmlurl = "";
                                    if (setconfig.If_Domain)
                                    {
                                        htmlurl = setconfig.Site_Domain.Replace("www.","video.")+ "/Showvideo?News_ID=" + model.News_ID;
                                    }
                                    else
                                    {
                                        htmlurl = setconfig.Site_Domain+"/video/Showvideo?News_ID=" + model.News_ID;
                                    }
                                    
                                    System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(htmlurl);
                                    req.Timeout = 30000;
                                    req.Headers.Set("Pragma", "no-cache");
                                    System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                                    System.IO.Stream stream = res.GetResponseStream();
                                    System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                    System.IO.StreamReader sReader = new System.IO.StreamReader(stream, encode);
                                    htmlstr = sReader.ReadToEnd();
                                }
                                catch
                                { }
                                if (linksplit.Length > 0)
                                {
                                    string childfilename = "";
                                    if (i==0)
                                    {
                                        childfilename = linksplit[linksplit.Length - 1].ToString().Replace(".html", "") + ".html";
                                    }
                                    else {
                                        childfilename = linksplit[linksplit.Length - 1].ToString().Replace(".html", "") + "_" + (i+1) + ".html";
                                    }
                                    // Each existing page file is deleted first so AppendText
                                    // writes a fresh copy; a missing folder is created instead.
                                    if (System.IO.Directory.Exists(System.Web.HttpContext.Current.Server.MapPath("/html/video/" + linksplit[linksplit.Length - 2].ToString())))
                                    {
                                        System.IO.File.Delete(System.Web.HttpContext.Current.Server.MapPath("/html/video/" + linksplit[linksplit.Length - 2].ToString() + "/" + childfilename));
                                    }
                                    else
                                    {
                                        System.IO.Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath("/html/video/" + linksplit[linksplit.Length - 2].ToString()));
                                    }
                                    StreamWriter mysw = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/html/video/" + linksplit[linksplit.Length - 2].ToString() + "/" + childfilename));
                                    mysw.WriteLine(htmlstr);
                                    mysw.Flush();
                                    mysw.Close();
                                }
                            }
                        }

                    }

                    else
                    {

                        // With no Link yet, a new one is set in the current year-month folder and
                        // saved by a second Update before the pages are written. Under If_Domain,
                        // a localhost request fetches from the local host instead of the
                        // configured domain.
                        int News_ID = model.News_ID;
                        string News_ID_str = News_ID.ToString();
                        string memory_html = data.Get_Str(model.News_ID);
                        string[] memory_html_array = memory_html.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (memory_html_array.Length > 0)
                        {
                            model.Link = "/html/video/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + News_ID_str + ".html";
                            syntable1.Update(model);

                            string fatherdir = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + "html/video/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()+ "/";
                            if (!System.IO.Directory.Exists(fatherdir))
                            {
                                System.IO.Directory.CreateDirectory(fatherdir);
                            }
                            for (int i = 0; i < memory_html_array.Length; i++)
                            {
                                string childname = News_ID_str;
                                if (i == 0)
                                {
                                    childname = childname + ".html";
                                }
                                else
                                {
                                    childname = childname + "_" + (i + 1).ToString() + ".html";
                                }

                                string htmlstr = "";
                                try
                                {

                                    string htmlurl = "";
                                    if (setconfig.If_Domain)
                                    {
                                        if (System.Web.HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                        {
                                            htmlurl = "http://" + System.Web.HttpContext.Current.Request.Url.Host.ToString() + "/video/Showvideo?News_ID=" + model.News_ID;
                                        }
                                        else
                                        {
                                            htmlurl = setconfig.Site_Domain.Replace("www.","video.")+"/Showvideo?News_ID=" + model.News_ID;
                                        }
                                    }
                                    else
                                    {
                                        htmlurl = setconfig.Site_Domain+"/video/Showvideo?News_ID=" + model.News_ID;
                                    }
                                    System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(htmlurl);
                                    req.Timeout = 30000;
                                    req.Headers.Set("Pragma", "no-cache");
                                    System.Net.HttpWebResponse res = (System.Net.HttpWebResponse)req.GetResponse();
                                    System.IO.Stream stream = res.GetResponseStream();
                                    System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
                                    System.IO.StreamReader sReader = new System.IO.StreamReader(stream, encode);
                                    htmlstr = sReader.ReadToEnd();
                                }
                                catch
                                { }
                                StreamWriter mysw = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/html/video/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + childname));
                                mysw.WriteLine(htmlstr);
                                mysw.Flush();
                                mysw.Close();
                            }
                        }
                    }
                    context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                }
                else
                {
                    context.Response.Write("{\"info\":\"修改失败\",\"status\":\"y\"}");
                }
            }
            // This check sits outside the type chain, so it runs after any branch that did not
            // return. When both drpurl and txturl are present, the URL-decoded drpurl label picks
            // one of five scraper methods, and each receives the decoded txturl.
            if (context.Request["drpurl"] != null && context.Request["txturl"] != null)
            {
                string drpurl = HttpUtility.UrlDecode(context.Request["drpurl"].ToString());
                string txturl = HttpUtility.UrlDecode(context.Request["txturl"].ToString());
                // Labels are matched as exact text after decoding, against five fixed site names;
                // an unmatched label runs no scraper.
                if (drpurl == "汽车之家"){
                    autohome_GetData(txturl);
                }
                if (drpurl == "易车网")
                {
                    bitauto_GetData(txturl);
                }
                if (drpurl == "爱卡汽车网")
                {
                    xcar_GetData(txturl);
                }
                if (drpurl == "太平洋汽车网")
                {
                    pcauto_GetData(txturl);
                }
                if (drpurl == "凤凰网")
                {
                    ifeng_GetData(txturl);
                }

                // The reply joins the members content, auto_itemname2, author, auto_keywords and
                // source with '-||-' separators, for example 'a-||-b-||-c-||-d-||-e'. When no
                // scraper ran, they hold whatever values they already had.
                context.Response.Write(content + "-||-" + auto_itemname2 + "-||-" + author + "-||-" + auto_keywords + "-||-" + source);
            }

        }

        /// <summary>
        /// IsImageExtension reports whether an extension such as '.jpg' belongs to any image
        /// decoder installed with GDI+. A null or empty extension is rejected at once;
        /// Path.GetExtension returns an empty string for names without a dot.
        /// </summary>
        private static bool IsImageExtension(string fileEx)
        {
            if (string.IsNullOrEmpty(fileEx))
            {
                return false;
            }
            // Each decoder's FilenameExtension is a semicolon list such as '*.JPG;*.JPEG'.
            // Decoders that report no list are skipped.
            foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
            {
                if (codec.FilenameExtension == null)
                {
                    continue;
                }
                foreach (string pattern in codec.FilenameExtension.Split(';'))
                {
                    // The leading '*' is removed and the rest is compared ignoring case, so '.jpg'
                    // matches '*.JPG'. Only the part after the last dot was taken from the name,
                    // so 'photo.tar.jpg' passes through '.jpg'.
                    if (string.Equals(pattern.Trim().TrimStart('*'), fileEx, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            // No pattern matched, so the upload branches return without saving or replying.
            return false;
        }

    }
}
