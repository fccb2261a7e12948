/*
 * Runs a brand data collection job and streams its progress to the browser while it works. It
 * reads the site configuration and asks a SOAP collection service whether this site's host may
 * collect and whether brand collection is open. If the local brand table is empty, it downloads
 * every brand and its images and bulk-inserts them. Otherwise it fetches change records and
 * applies each pending delete, add or update. On success both paths rebuild a script file from the
 * brand table, and every image download first passes IsUnderBrandUploadFolder so saved images stay
 * inside the brand upload folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using DoMain.IRepository;
using DoMain.Models;
using Unity;
using DoMain.Repository;
using Authorization;
using DoMain.DB_Context;

namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class MCarController : Controller
    {
        /// <summary>
        /// Returns a view, but most output goes out earlier through Response.Write and
        /// Response.Flush. The progress page and each script snippet reach the browser as soon as
        /// they are flushed. Several steps pause with Thread.Sleep so the status messages appear
        /// one after another rather than all at once.
        /// </summary>
        public ActionResult Brand_Caiji_add()
        {
            // This context is used only in the first-load path, where all brands are staged and
            // then committed in one SaveChanges call. The incremental path works through the
            // repositories instead.
            Soltato_DB db = new Soltato_DB();
            // Registers interface mappings on the controller's container each time the action
            // runs. The lines below then resolve the concrete repository classes from that
            // container.
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Cai_Ji_Brand, Rep_Cai_Ji_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

            Rep_Auto_Sys_Config config = my_container.Resolve<Rep_Auto_Sys_Config>();
            Rep_Cai_Ji_Brand cjbrandmodel = my_container.Resolve<Rep_Cai_Ji_Brand>();
            Rep_Auto_Car_Brand autocarbrand = my_container.Resolve<Rep_Auto_Car_Brand>();
            // SOAP client for the collection service. Every call below passes the site host and
            // gets back a JSON string, which is deserialized with Json.NET.
            Server_Caiji.Brand_CaijiSoapClient client = new Server_Caiji.Brand_CaijiSoapClient();
            // Site configuration. Its Site_Domain supplies the host that identifies this site to
            // the collection service.
            Auto_Sys_Config model = config.Sele_Config();
            // T1 marks the start of the job. T2 is set again at each finish, so the elapsed time
            // shown always runs from here to the end.
            DateTime T1 = DateTime.Now;
            DateTime T2 = DateTime.Now;
            // The progress page template is read with the GB2312 encoding and sent first, so every
            // script snippet written later follows it in the same response.
            string Path = Server.MapPath("~/common/Process_Bar/Brand_Precess_Bar.htm");
            StreamReader sr = new StreamReader(Path, Encoding.GetEncoding("gb2312"));
            string HtmlStr = sr.ReadToEnd();
            sr.Close();
            // Flushing pushes the page to the browser straight away instead of holding the whole
            // response until the action returns.
            Response.Write(HtmlStr);
            Response.Flush();
            string BeginTranString = "<script>BeginTrans('采集即将开始，请稍等！');</script>";
            Response.Write(MvcHtmlString.Create(BeginTranString));
            Response.Flush();
            // One WebClient is reused for every image download in this request. DownloadFile is
            // synchronous, so each image finishes before the next check starts.
            WebClient MyWebClient = new WebClient();
            // new Uri throws when Site_Domain is not an absolute URI, so the configuration must
            // hold a full address with scheme and host. Only the Host part is sent to the service.
            Uri myuri = new Uri(model.Site_Domain);
            // First gate: a status of "n" means the service refused this host. Its message is
            // shown in an alert, the window is told to close, and control then falls through to
            // the final return View.
            Caiji_Message Cai_Ji_message = Newtonsoft.Json.JsonConvert.DeserializeObject<Caiji_Message>(client.Check_User(myuri.Host.ToString()));
            if (Cai_Ji_message.Status == "n")
            {
                // The service's message text is placed directly inside the alert call.
                BeginTranString = "<script>alert('" + Cai_Ji_message.Message + "');</script>";
                Response.Write(BeginTranString);
                Response.Write("<script>window.opener=null;window.close();</script>");
            }
            else
            {
                // Second gate: asks whether brand collection is closed for this host. On "n" the
                // message stays on screen for three seconds, then the window is closed along with
                // the response, and the action returns at once.
                Caiji_Message message = Newtonsoft.Json.JsonConvert.DeserializeObject<Caiji_Message>(client.Check_Brand_If_Close("brand", myuri.Host.ToString()));
                if (message.Status == "n")
                {
                    BeginTranString = "<script>BeginTrans('" + message.Message + "');</script>";
                    Response.Write(BeginTranString);
                    Response.Flush();
                    System.Threading.Thread.Sleep(3000);
                    Response.Write("<script>window.opener=null;window.close();</script>");
                    Response.Flush();
                    Response.Close();
                    return View();
                }
                // Both gates passed, so this status line is shown before the branch choice below.
                BeginTranString = "<script>BeginTrans('采集即将开始，分析中......');</script>";
                Response.Write(BeginTranString);
                Response.Flush();
                System.Threading.Thread.Sleep(200);
                // Branch choice: an empty local brand table means a full first load from the
                // service. Any existing rows lead to the incremental change-record path in the
                // else branch.
                if (autocarbrand.Get_All_Count() == 0)
                {
                    // Gets the full brand list for the first load, plus the service's latest
                    // change record. That record is stored after the brands are committed, so
                    // later incremental runs have a local last record to start from.
                    List<Auto_Car_Brand> models = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Auto_Car_Brand>>(client.Caiji_Brand_initialize(myuri.Host.ToString()));
                    Cai_Ji_Brand cjbmodel = Newtonsoft.Json.JsonConvert.DeserializeObject<Cai_Ji_Brand>(client.Get_Last_Cai_Ji_Brand_Entity(myuri.Host.ToString()));
                    DateTime now = DateTime.Now;
                    now.ToLocalTime();
                    BeginTranString = "<script>BeginTrans('第一段采集，数据量较大，请耐心等待......');</script>";
                    Response.Write(BeginTranString);
                    Response.Flush();
                    System.Threading.Thread.Sleep(200);
                    BeginTranString = "<script>BeginTrans('开始采集，请耐心等待......');</script>";
                    Response.Write(BeginTranString);
                    Response.Flush();
                    System.Threading.Thread.Sleep(200);
                    // downloadvalue is the percentage sent to the progress bar, and i is the
                    // zero-based index of the brand being handled.
                    double downloadvalue = 0;

                    int i = 0;
                    double progress = 0;
                    // Builds the upload folder tree. Directory.CreateDirectory also creates any
                    // missing parent folders and does nothing when the folder already exists.
                    if (!Directory.Exists("/uploadfile/CarBrand"))
                    {
                        Directory.CreateDirectory(Server.MapPath("/uploadfile/CarBrand"));
                    }
                    if (!Directory.Exists("/uploadfile/CarBrand/Logo"))
                    {
                        Directory.CreateDirectory(Server.MapPath("/uploadfile/CarBrand/Logo"));
                    }
                    if (!Directory.Exists("/uploadfile/CarBrand/list"))
                    {
                        Directory.CreateDirectory(Server.MapPath("/uploadfile/CarBrand/list"));
                    }
                    if (!Directory.Exists("/uploadfile/CarBrand/Car_Pic"))
                    {
                         Directory.CreateDirectory(Server.MapPath("/uploadfile/CarBrand/Car_Pic"));
                    }
                      
                    // With automatic change detection off, each Add does not rescan every tracked
                    // entity, which keeps staging many brands fast. The state is set to Added
                    // explicitly below, so nothing relies on detection.
                    db.Configuration.AutoDetectChangesEnabled = false;
                    foreach (Auto_Car_Brand Brandmodel in models)
                    {
                        // An image is fetched only when three things hold: the field is non-empty,
                        // no file exists yet at the path left after stripping the image host
                        // prefix, and that path lies under the brand upload folder. For example,
                        // the prefix followed by /uploadfile/CarBrand/Logo/a.jpg is downloaded
                        // from the full URL and saved to the mapped
                        // /uploadfile/CarBrand/Logo/a.jpg. The field then becomes that relative
                        // path. If the file already exists, the field keeps its full value.
                        if (Brandmodel.Brand_Logo_Pic != null && Brandmodel.Brand_Logo_Pic != "" && !System.IO.File.Exists(Server.MapPath(Brandmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(Brandmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")))
                        {
                            MyWebClient.DownloadFile(Brandmodel.Brand_Logo_Pic, Server.MapPath(Brandmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")));
                            Brandmodel.Brand_Logo_Pic = Brandmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "");
                        }
                        // Url1 to Url5 follow the same rule as the logo: download from the full
                        // URL, save at the stripped path, then keep only the stripped path in the
                        // field.
                        if (Brandmodel.Url1 != null && Brandmodel.Url1 != "" && !System.IO.File.Exists(Server.MapPath(Brandmodel.Url1.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(Brandmodel.Url1.Replace("http://images.carpics.example", "")))
                        {
                            MyWebClient.DownloadFile(Brandmodel.Url1, Server.MapPath(Brandmodel.Url1.Replace("http://images.carpics.example", "")));
                            Brandmodel.Url1 = Brandmodel.Url1.Replace("http://images.carpics.example", "");
                        }
                        if (Brandmodel.Url2 != null && Brandmodel.Url2 != "" && !System.IO.File.Exists(Server.MapPath(Brandmodel.Url2.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(Brandmodel.Url2.Replace("http://images.carpics.example", "")))
                        {
                            MyWebClient.DownloadFile(Brandmodel.Url2, Server.MapPath(Brandmodel.Url2.Replace("http://images.carpics.example", "")));
                            Brandmodel.Url2 = Brandmodel.Url2.Replace("http://images.carpics.example", "");
                        }
                        if (Brandmodel.Url3 != null && Brandmodel.Url3 != "" && !System.IO.File.Exists(Server.MapPath(Brandmodel.Url3.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(Brandmodel.Url3.Replace("http://images.carpics.example", "")))
                        {
                            MyWebClient.DownloadFile(Brandmodel.Url3, Server.MapPath(Brandmodel.Url3.Replace("http://images.carpics.example", "")));
                            Brandmodel.Url3 = Brandmodel.Url3.Replace("http://images.carpics.example", "");
                        }
                        if (Brandmodel.Url4 != null && Brandmodel.Url4 != "" && !System.IO.File.Exists(Server.MapPath(Brandmodel.Url4.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(Brandmodel.Url4.Replace("http://images.carpics.example", "")))
                        {
                            MyWebClient.DownloadFile(Brandmodel.Url4, Server.MapPath(Brandmodel.Url4.Replace("http://images.carpics.example", "")));
                            Brandmodel.Url4 = Brandmodel.Url4.Replace("http://images.carpics.example", "");
                        }
                        if (Brandmodel.Url5 != null && Brandmodel.Url5 != "" && !System.IO.File.Exists(Server.MapPath(Brandmodel.Url5.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(Brandmodel.Url5.Replace("http://images.carpics.example", "")))
                        {
                            MyWebClient.DownloadFile(Brandmodel.Url5, Server.MapPath(Brandmodel.Url5.Replace("http://images.carpics.example", "")));
                            Brandmodel.Url5 = Brandmodel.Url5.Replace("http://images.carpics.example", "");

                        }
                        // In the first load, Url5 is cleared for every brand before staging,
                        // whatever the download above did.
                        Brandmodel.Url5 = "";
                        // The brand is only staged here; nothing reaches the database until
                        // SaveChanges runs after the loop.
                        db.Auto_Car_Brands.Add(Brandmodel);
                        db.Entry(Brandmodel).State = EntityState.Added;

                        // Percentage of brands handled so far. With 4 brands, i = 0, 1 and 2 give
                        // 0, 25 and 50. The last one, i = 3, would give 75 but is forced to 100 so
                        // the bar ends full.
                        downloadvalue = Convert.ToDouble(i) / models.Count * 100;
                        if (i == models.Count - 1)
                        {
                            downloadvalue = 100;
                        }
                        // Passes the total, the current index and the percentage as string
                        // arguments to the page's progress function.
                        BeginTranString = "<script>SetPorgressBar('" + models.Count.ToString() + "','" + i.ToString() + "','" + downloadvalue.ToString() + "');</script>";
                        Response.Write(BeginTranString);
                        Response.Flush();
                        i += 1;
                    }//end foreach

                    // All brands and their images are handled at this point, but nothing has been
                    // written to the database yet.
                    BeginTranString = "<script>EndTrans('开始提交数据……');</script>";
                    Response.Write(BeginTranString);
                    Response.Flush();
                    // The table is counted again before committing, and the staged brands are
                    // saved only if it is still empty. If it is not, they are not committed, and
                    // the else branch below still reports models.Count as collected.
                    if (autocarbrand.Get_All_Count() == 0)
                    {

                        // SaveChanges returns the number of rows written. Zero is treated as
                        // failure and leads to the failure message.
                        if (db.SaveChanges() > 0)
                        {
                            // Rebuilds the brand script from the table. The read-only flag is
                            // cleared first because StreamWriter cannot open a read-only file, and
                            // the writer replaces the file's whole contents.
                            string str = autocarbrand.Make_Pk_Car_Brand();
                            FileInfo file = new FileInfo(Server.MapPath("~/common/js/car.js"));
                            file.IsReadOnly = false;
                            StreamWriter sw = new StreamWriter(Server.MapPath("~/common/js/car.js"));
                            sw.Write(str);
                            sw.Close();
                            BeginTranString = "<script>EndTrans('提交数据成功,开始更新品牌采集状态……');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            System.Threading.Thread.Sleep(200);
                            // If the service returned a latest change record, it is saved with
                            // If_execute set to true. A null record skips that save but still
                            // reports success.
                            if (cjbmodel != null)
                            {
                                cjbmodel.If_execute = true;
                                // Uses the same context as the brands. After the first SaveChanges
                                // the brands are no longer in the Added state, so this second
                                // SaveChanges writes only the new record.
                                db.Cai_Ji_Brands.Add(cjbmodel);
                                if (db.SaveChanges() > 0)
                                {
                                    BeginTranString = "<script>EndTrans('品牌采集状态更新成功！！');</script>";
                                    Response.Write(BeginTranString);
                                    Response.Flush();
                                    System.Threading.Thread.Sleep(200);
                                }
                                else
                                {
                                    BeginTranString = "<script>EndTrans('品牌采集状态更新失败！！');</script>";
                                    Response.Write(BeginTranString);
                                    Response.Flush();
                                    System.Threading.Thread.Sleep(200);
                                }
                            }
                            else
                            {
                                BeginTranString = "<script>EndTrans('品牌采集状态更新成功！！');</script>";
                                Response.Write(BeginTranString);
                                Response.Flush();
                                System.Threading.Thread.Sleep(200);
                            }
                            // Reports models.Count as the number collected, even when some images
                            // were skipped by the download rule.
                            BeginTranString = "<script>EndTrans('恭喜！共有" + models.Count + "条车型数据采集成功！');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            T2 = DateTime.Now;
                            BeginTranString = "<script>SetTimeInfo('用时" + GetTimeSpan(T1, T2) + "');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            // Closing the response after the last message sends what was written
                            // and ends the connection to the browser.
                            Response.Close();
                        }
                        else
                        {
                            // Reached when SaveChanges wrote no rows. The change record is not
                            // stored and the script file is not rewritten.
                            BeginTranString = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            T2 = DateTime.Now;
                            BeginTranString = "<script>SetTimeInfo('用时" + GetTimeSpan(T1, T2) + "');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            Response.Close();
                        }
                    }
                    else
                    {
                        // Reached when brands already existed at commit time. Nothing was saved
                        // and the script file is not rebuilt, but the success and elapsed-time
                        // messages are written as usual.
                        BeginTranString = "<script>EndTrans('恭喜！共有" + models.Count + "条车型数据采集成功！');</script>";
                        Response.Write(BeginTranString);
                        Response.Flush();
                        T2 = DateTime.Now;
                        BeginTranString = "<script>SetTimeInfo('用时" + GetTimeSpan(T1, T2) + "');</script>";
                        Response.Write(BeginTranString);
                        Response.Flush();
                        Response.Close();
                    }
                }
                else
                {
                    // Incremental path: fetches new change records from the service, stores them
                    // locally, then applies every locally pending record to the brand table.
                    double downloadvalue = 0;
                    DateTime nownew = DateTime.Now;
                    nownew.ToLocalTime();
                    BeginTranString = "<script>EndTrans('开始采集品牌更新状态……');</script>";
                    Response.Write(BeginTranString);
                    Response.Flush();
                    int count = 0;
                    System.Threading.Thread.Sleep(500);
                    // Gets the local last change record. Its ID, or 0 when there is no local
                    // record, is the argument passed to Get_Last_Cai_Ji_Brand_By_ID below.
                    Cai_Ji_Brand upmodel = cjbrandmodel.Get_Last_Entity();
                    Cai_Ji_Brand rmodel = Newtonsoft.Json.JsonConvert.DeserializeObject<Cai_Ji_Brand>(client.Get_Last_Cai_Ji_Brand_Entity(myuri.Host.ToString()));
                    List<Cai_Ji_Brand> cjlistmodels = new List<Cai_Ji_Brand>();
                    if (upmodel != null)
                    {
                        cjlistmodels = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Cai_Ji_Brand>>(client.Get_Last_Cai_Ji_Brand_By_ID(upmodel.ID, myuri.Host.ToString()));
                    }
                    else
                    {
                        cjlistmodels = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Cai_Ji_Brand>>(client.Get_Last_Cai_Ji_Brand_By_ID(0, myuri.Host.ToString()));
                    }
                    // With no new remote records, the else branch below still applies any records
                    // already pending locally.
                    if (cjlistmodels.Count > 0)
                    {
                        // Pending records are applied only if storing the fetched records
                        // succeeds. On failure a failure message is written, and count stays 0 for
                        // the final message.
                        if (cjbrandmodel.Add(cjlistmodels))
                        {
                            BeginTranString = "<script>EndTrans('品牌更新状态采集成功！！');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            System.Threading.Thread.Sleep(200);
                            BeginTranString = "<script>EndTrans('开始执行品牌更新！！');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            System.Threading.Thread.Sleep(200);
                            double countvalue = 0;
                            // Pending records are read after the new ones are stored, so the list
                            // holds both fresh and older unapplied records. Its size becomes count
                            // for the final message.
                            List<Cai_Ji_Brand> oldcjbmodels = cjbrandmodel.Get_NO_Excute();

                            count = oldcjbmodels.Count;
                            foreach (Cai_Ji_Brand cmodel in oldcjbmodels)
                            {
                                // Cai_Type names the operation. A record with any other value does
                                // nothing but still advances the progress bar.
                                if (cmodel.Cai_Type == "dele")
                                {

                                    // cjbrandmodel.Update is called on the change record only when
                                    // the brand operation reports success. A failed delete, add or
                                    // update leaves that record without the call.
                                    if (autocarbrand.Dele(cmodel.Brand_ID))
                                    {
                                        cjbrandmodel.Update(cmodel.ID);
                                    }
                                }
                                else if (cmodel.Cai_Type == "add")
                                {
                                    // For add and update, the brand itself is fetched from the
                                    // service by Brand_ID. Its logo and Url1 to Url4 then go
                                    // through the same download-and-strip rule as the first load.
                                    Auto_Car_Brand btmodel = Newtonsoft.Json.JsonConvert.DeserializeObject<Auto_Car_Brand>(client.Get_Car_Brand_Entity(cmodel.Brand_ID, myuri.Host.ToString()));
                                    if (btmodel.Brand_Logo_Pic != null && btmodel.Brand_Logo_Pic != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Brand_Logo_Pic, Server.MapPath(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")));
                                        btmodel.Brand_Logo_Pic = btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "");
                                    }
                                    if (btmodel.Url1 != null && btmodel.Url1 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url1.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url1.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url1, Server.MapPath(btmodel.Url1.Replace("http://images.carpics.example", "")));
                                        btmodel.Url1 = btmodel.Url1.Replace("http://images.carpics.example", "");
                                    }
                                    if (btmodel.Url2 != null && btmodel.Url2 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url2.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url2.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url2, Server.MapPath(btmodel.Url2.Replace("http://images.carpics.example", "")));
                                        btmodel.Url2 = btmodel.Url2.Replace("http://images.carpics.example", "");
                                    }
                                    if (btmodel.Url3 != null && btmodel.Url3 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url3.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url3.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url3, Server.MapPath(btmodel.Url3.Replace("http://images.carpics.example", "")));
                                        btmodel.Url3 = btmodel.Url3.Replace("http://images.carpics.example", "");
                                    }
                                    if (btmodel.Url4 != null && btmodel.Url4 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url4.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url4.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url4, Server.MapPath(btmodel.Url4.Replace("http://images.carpics.example", "")));
                                        btmodel.Url4 = btmodel.Url4.Replace("http://images.carpics.example", "");
                                    }
                                    // Url5 goes through a different rule from the other fields.
                                    // The host text must appear after position 0. The value with
                                    // the host prefix removed is checked and used as a local path,
                                    // and the download URL is the value as given.
                                    // The Url5 field itself is never rewritten here.
                                    if (btmodel.Url5 != null && btmodel.Url5 != "" && btmodel.Url5.IndexOf("images.carpics.example") > 0 && !System.IO.File.Exists(Server.MapPath(btmodel.Url5.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url5.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url5, Server.MapPath(btmodel.Url5.Replace("http://images.carpics.example", "")));
                                    }
                                    // Add returns a count; any value above zero counts as success.
                                    if (autocarbrand.Add(btmodel) > 0)
                                    {
                                        cjbrandmodel.Update(cmodel.ID);
                                    }
                                }
                                else if (cmodel.Cai_Type == "update")
                                {
                                    // Update branch: the brand is fetched again from the service,
                                    // its images go through the same rules as in the add branch,
                                    // and it is written with Cai_Ji_Update_Entity.
                                    Auto_Car_Brand btmodel = Newtonsoft.Json.JsonConvert.DeserializeObject<Auto_Car_Brand>(client.Get_Car_Brand_Entity(cmodel.Brand_ID, myuri.Host.ToString()));

                                    if (btmodel.Brand_Logo_Pic != null && btmodel.Brand_Logo_Pic != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Brand_Logo_Pic, Server.MapPath(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")));
                                        btmodel.Brand_Logo_Pic = btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "");
                                    }
                                    if (btmodel.Url1 != null && btmodel.Url1 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url1.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url1.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url1, Server.MapPath(btmodel.Url1.Replace("http://images.carpics.example", "")));
                                        btmodel.Url1 = btmodel.Url1.Replace("http://images.carpics.example", "");
                                    }
                                    if (btmodel.Url2 != null && btmodel.Url2 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url2.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url2.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url2, Server.MapPath(btmodel.Url2.Replace("http://images.carpics.example", "")));
                                        btmodel.Url2 = btmodel.Url2.Replace("http://images.carpics.example", "");
                                    }
                                    if (btmodel.Url3 != null && btmodel.Url3 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url3.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url3.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url3, Server.MapPath(btmodel.Url3.Replace("http://images.carpics.example", "")));
                                        btmodel.Url3 = btmodel.Url3.Replace("http://images.carpics.example", "");
                                    }
                                    if (btmodel.Url4 != null && btmodel.Url4 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url4.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url4.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url4, Server.MapPath(btmodel.Url4.Replace("http://images.carpics.example", "")));
                                        btmodel.Url4 = btmodel.Url4.Replace("http://images.carpics.example", "");
                                    }
                                    // Url5 uses the same separate rule as in the add branch above,
                                    // so the field keeps its full value.
                                    if (btmodel.Url5 != null && btmodel.Url5 != "" && btmodel.Url5.IndexOf("images.carpics.example") > 0 && !System.IO.File.Exists(Server.MapPath(btmodel.Url5.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url5.Replace("http://images.carpics.example", "")))
                                    {
                                        MyWebClient.DownloadFile(btmodel.Url5, Server.MapPath(btmodel.Url5.Replace("http://images.carpics.example", "")));
                                    }

                                    // Cai_Ji_Update_Entity returns a bool, and only true leads to
                                    // the Update call on the change record.
                                    if (autocarbrand.Cai_Ji_Update_Entity(btmodel))
                                    {
                                        cjbrandmodel.Update(cmodel.ID);
                                    }
                                }
                                // Same percentage as in the first load. With 5 records the values
                                // run 0, 20, 40, 60, then a forced 100 for the last.
                                downloadvalue = Convert.ToDouble(countvalue) / oldcjbmodels.Count * 100;
                                if (countvalue == oldcjbmodels.Count - 1)
                                {
                                    downloadvalue = 100;
                                }
                                BeginTranString = "<script>SetPorgressBar('" + oldcjbmodels.Count.ToString() + "','" + countvalue.ToString() + "','" + downloadvalue.ToString() + "');</script>";
                                Response.Write(BeginTranString);
                                Response.Flush();
                                countvalue += 1;
                            }
                            // After every pending record is handled, the brand script is rebuilt
                            // as in the first load, so it reflects the deletes, adds and updates
                            // just applied.
                            string str = autocarbrand.Make_Pk_Car_Brand();
                            FileInfo file = new FileInfo(Server.MapPath("~/common/js/car.js"));
                            file.IsReadOnly = false;
                            StreamWriter sw = new StreamWriter(Server.MapPath("~/common/js/car.js"));
                            sw.Write(str);
                            sw.Close();
                            BeginTranString = "<script>EndTrans('执行品牌更新成功！！');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            System.Threading.Thread.Sleep(200);
                        }
                        else
                        {
                            // Storing the fetched change records failed, so no pending record is
                            // applied in this run.
                            BeginTranString = "<script>EndTrans('品牌更新状态采集失败！！');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            System.Threading.Thread.Sleep(200);
                        }
                    }
                    else
                    {

                        // Records already pending locally are applied in the same way as in the
                        // branch above. This branch does not rebuild the brand script afterwards.
                        List<Cai_Ji_Brand> oldcjbmodels = cjbrandmodel.Get_NO_Excute();
                        count = oldcjbmodels.Count;
                        double countvalue = 0;
                        foreach (Cai_Ji_Brand cmodel in oldcjbmodels)
                        {
                            if (cmodel.Cai_Type == "dele")
                            {

                                // A delete succeeds or fails as a whole, and the change record
                                // gets its Update call only on success.
                                if (autocarbrand.Dele(cmodel.Brand_ID))
                                {
                                    cjbrandmodel.Update(cmodel.ID);
                                }
                            }
                            else if (cmodel.Cai_Type == "add")
                            {
                                // Add branch for pending records: same download steps, and the
                                // same success test on the count returned by Add.
                                Auto_Car_Brand btmodel = Newtonsoft.Json.JsonConvert.DeserializeObject<Auto_Car_Brand>(client.Get_Car_Brand_Entity(cmodel.Brand_ID, myuri.Host.ToString()));
                                if (btmodel.Brand_Logo_Pic != null && btmodel.Brand_Logo_Pic != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Brand_Logo_Pic, Server.MapPath(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")));
                                    btmodel.Brand_Logo_Pic = btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "");
                                }
                                if (btmodel.Url1 != null && btmodel.Url1 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url1.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url1.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url1, Server.MapPath(btmodel.Url1.Replace("http://images.carpics.example", "")));
                                    btmodel.Url1 = btmodel.Url1.Replace("http://images.carpics.example", "");
                                }
                                if (btmodel.Url2 != null && btmodel.Url2 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url2.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url2.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url2, Server.MapPath(btmodel.Url2.Replace("http://images.carpics.example", "")));
                                    btmodel.Url2 = btmodel.Url2.Replace("http://images.carpics.example", "");
                                }
                                if (btmodel.Url3 != null && btmodel.Url3 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url3.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url3.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url3, Server.MapPath(btmodel.Url3.Replace("http://images.carpics.example", "")));
                                    btmodel.Url3 = btmodel.Url3.Replace("http://images.carpics.example", "");
                                }
                                if (btmodel.Url4 != null && btmodel.Url4 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url4.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url4.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url4, Server.MapPath(btmodel.Url4.Replace("http://images.carpics.example", "")));
                                    btmodel.Url4 = btmodel.Url4.Replace("http://images.carpics.example", "");
                                }
                                // Url5 again uses its separate rule: the host text must appear
                                // after the first character, and the field keeps its full value.
                                if (btmodel.Url5 != null && btmodel.Url5 != "" && btmodel.Url5.IndexOf("images.carpics.example") > 0 && !System.IO.File.Exists(Server.MapPath(btmodel.Url5.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url5.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url5, Server.MapPath(btmodel.Url5.Replace("http://images.carpics.example", "")));
                                }
                                if (autocarbrand.Add(btmodel) > 0)
                                {
                                    cjbrandmodel.Update(cmodel.ID);
                                }
                            }
                            else if (cmodel.Cai_Type == "update")
                            {
                                // Update branch: the brand is fetched again from the service and
                                // written with Cai_Ji_Update_Entity after its images are handled.
                                Auto_Car_Brand btmodel = Newtonsoft.Json.JsonConvert.DeserializeObject<Auto_Car_Brand>(client.Get_Car_Brand_Entity(cmodel.Brand_ID, myuri.Host.ToString()));

                                if (btmodel.Brand_Logo_Pic != null && btmodel.Brand_Logo_Pic != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Brand_Logo_Pic, Server.MapPath(btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "")));
                                    btmodel.Brand_Logo_Pic = btmodel.Brand_Logo_Pic.Replace("http://images.carpics.example", "");
                                }
                                if (btmodel.Url1 != null && btmodel.Url1 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url1.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url1.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url1, Server.MapPath(btmodel.Url1.Replace("http://images.carpics.example", "")));
                                    btmodel.Url1 = btmodel.Url1.Replace("http://images.carpics.example", "");
                                }
                                if (btmodel.Url2 != null && btmodel.Url2 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url2.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url2.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url2, Server.MapPath(btmodel.Url2.Replace("http://images.carpics.example", "")));
                                    btmodel.Url2 = btmodel.Url2.Replace("http://images.carpics.example", "");
                                }
                                if (btmodel.Url3 != null && btmodel.Url3 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url3.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url3.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url3, Server.MapPath(btmodel.Url3.Replace("http://images.carpics.example", "")));
                                    btmodel.Url3 = btmodel.Url3.Replace("http://images.carpics.example", "");
                                }
                                if (btmodel.Url4 != null && btmodel.Url4 != "" && !System.IO.File.Exists(Server.MapPath(btmodel.Url4.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url4.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url4, Server.MapPath(btmodel.Url4.Replace("http://images.carpics.example", "")));
                                    btmodel.Url4 = btmodel.Url4.Replace("http://images.carpics.example", "");
                                }
                                if (btmodel.Url5 != null && btmodel.Url5 != "" && btmodel.Url5.IndexOf("images.carpics.example") > 0 && !System.IO.File.Exists(Server.MapPath(btmodel.Url5.Replace("http://images.carpics.example", ""))) && IsUnderBrandUploadFolder(btmodel.Url5.Replace("http://images.carpics.example", "")))
                                {
                                    MyWebClient.DownloadFile(btmodel.Url5, Server.MapPath(btmodel.Url5.Replace("http://images.carpics.example", "")));
                                }

                                if (autocarbrand.Cai_Ji_Update_Entity(btmodel))
                                {
                                    cjbrandmodel.Update(cmodel.ID);
                                }
                            }
                            // Progress for this loop. countvalue is a double holding whole
                            // numbers, so the comparison with Count - 1 matches exactly on the
                            // last record.
                            downloadvalue = Convert.ToDouble(countvalue) / oldcjbmodels.Count * 100;
                            if (countvalue == oldcjbmodels.Count - 1)
                            {
                                downloadvalue = 100;
                            }
                            BeginTranString = "<script>SetPorgressBar('" + oldcjbmodels.Count.ToString() + "','" + countvalue.ToString() + "','" + downloadvalue.ToString() + "');</script>";
                            Response.Write(BeginTranString);
                            Response.Flush();
                            countvalue += 1;
                        }
                    }

                    // count is the number of pending records read, not the number applied
                    // successfully. It is 0 when storing the fetched records failed.
                    BeginTranString = "<script>EndTrans('恭喜！共有" + count + "条车型数据更新成功！');</script>";
                    Response.Write(BeginTranString);
                    Response.Flush();
                    T2 = DateTime.Now;
                    BeginTranString = "<script>SetTimeInfo('用时" + GetTimeSpan(T1, T2) + "');</script>";
                    Response.Write(BeginTranString);
                    Response.Flush();
                    Response.Close();

                }
            }
            return View();
        }

        /// <summary>
        /// Returns true only when the virtual path, once mapped and normalized, lies inside the
        /// brand upload folder.
        /// </summary>
        private bool IsUnderBrandUploadFolder(string virtualPath)
        {
            // Path.GetFullPath resolves segments such as ".." before the comparison. The root gets
            // exactly one trailing separator, so a sibling folder whose name only starts with
            // CarBrand, such as CarBrandOld, does not pass.
            string root = Path.GetFullPath(Server.MapPath("/uploadfile/CarBrand")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Example: /uploadfile/CarBrand/Logo/a.jpg maps under the root and passes.
            // /uploadfile/CarBrand/../x.jpg resolves to the uploadfile folder itself and fails.
            string target = Path.GetFullPath(Server.MapPath(virtualPath));
            // Case is ignored, so a path spelled /UploadFile/carbrand/Logo/a.jpg passes as well.
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
    }
}
