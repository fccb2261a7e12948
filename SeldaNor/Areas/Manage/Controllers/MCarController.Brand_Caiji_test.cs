/*
 * Runs the brand-harvesting step while streaming its progress to the browser. It first writes a
 * progress page, then checks the local brand table. When that table is empty, it fetches a brand
 * list from the SOAP collection service and downloads each brand's pictures from the media host
 * into the brand upload folder. It then queues the brands in an Entity Framework context, saves
 * them and rewrites car.js. Status and progress reach the browser as script snippets, each flushed
 * as soon as it is written. Brand_Pic_Local_Path decides, for every picture, whether to download
 * it and where to store it.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Mvc;
using SeldaNor.Server_Caiji;



namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class MCarController : Controller
    {
        #region "车型相关--车型采集分站调试"
        
        /// <summary>
        /// Everything happens inside one long request. The response is flushed after each script
        /// snippet, so the page updates while the import is still running. Every path ends by
        /// writing the trial notice and returning the view.
        /// </summary>
        public ActionResult Brand_Caiji_test()
        {
            Soltato_DB db = new Soltato_DB();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Cai_Ji_Brand, Rep_Cai_Ji_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            // The concrete repository classes are resolved from the container shared by the
            // controller. The config repository supplies the site configuration that is read just
            // below.
            IRep_Auto_Sys_Config sysconfig = my_container.Resolve<Rep_Auto_Sys_Config>();
            Rep_Cai_Ji_Brand rep_cjb = my_container.Resolve<Rep_Cai_Ji_Brand>();
            IRep_Auto_Car_Brand rep_carb = my_container.Resolve<Rep_Auto_Car_Brand>();
            Brand_CaijiSoapClient wc = new Brand_CaijiSoapClient();
            Auto_Sys_Config config = sysconfig.Sele_Config();
            DateTime bargin;
            DateTime end;

            bargin = DateTime.Now; //获取开始时间

            // The whole progress page is read as gb2312 and sent first, so the script snippets
            // written later are appended to that page.
            string filepath = Server.MapPath("~/common/Process_Bar/Brand_Precess_Bar.htm");
            FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, Encoding.GetEncoding("gb2312"));
            String readline = sr.ReadToEnd();
            sr.Close();
            Response.Write(readline);
            Response.Flush();
            string message = "<script>BeginTrans('采集即将开始，请稍等！');</script>";
            Response.Write(MvcHtmlString.Create(message)); //立即输出
            Response.Flush();
            Uri source = new Uri(config.Site_Domain);

            message = "<script>BeginTrans('采集即将开始，分析中......');</script>";
            Response.Write(message); //立即输出
            Response.Flush();
            System.Threading.Thread.Sleep(200);
            // The import runs only when the brand table has no rows. Otherwise the code jumps
            // straight to the trial notice.
            if (rep_carb.Get_All_Count() == 0)
            {
                // The service returns a JSON array, which is deserialized into brand entities that
                // are not yet tracked by the context.
                List<Auto_Car_Brand> list = JsonConvert.DeserializeObject<List<Auto_Car_Brand>>(wc.Caiji_Brand_initialize_Test());

                DateTime import = DateTime.Now.ToLocalTime();
                
                message = "<script>BeginTrans('第一段采集，数据量较大，请耐心等待......');</script>";
                Response.Write(message); //立即输出
                Response.Flush();
                System.Threading.Thread.Sleep(200);
                message = "<script>BeginTrans('开始采集品牌图片，请耐心等待......');</script>";
                Response.Write(message); //立即输出
                Response.Flush();
                System.Threading.Thread.Sleep(1000);
                int i = 0;
                double porgressbar = 0;
                // Turning off automatic change detection keeps Add cheap across a large list. Each
                // entity is marked Added explicitly further down.
                db.Configuration.AutoDetectChangesEnabled = false;
                //下面代码判断相应的文件夹是否存在，不存在，则创建相应的文件夹(Windows文件名不能包含<,>,:,\,/,|,?,*)
                if (!Directory.Exists("/uploadfile/CarBrand"))
                {
                    // Brand_Pic_Local_Path accepts targets anywhere under the CarBrand folder.
                    // These folders must therefore exist before DownloadFile writes into them, or
                    // the write fails.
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
                // A single WebClient is reused for every download in the loop.
                WebClient wx = new WebClient();//下载图片文件
                i = 0;
                foreach (Auto_Car_Brand item in list)
                {
                    string localPath;
                    // The logo is fetched only when the URL is non-empty, holds more than the host
                    // prefix, maps inside the upload folder, and has no local copy yet. After the
                    // download, the stored value becomes host-relative; for example, the
                    // media-host URL for /uploadfile/CarBrand/Logo/a.jpg becomes
                    // "/uploadfile/CarBrand/Logo/a.jpg". If the file already existed, the field
                    // keeps the full URL.
                    if (item.Brand_Logo_Pic != null && item.Brand_Logo_Pic != "" && (item.Brand_Logo_Pic.Replace("http://media.vehiclepics.example", "") != "") && (localPath = Brand_Pic_Local_Path(item.Brand_Logo_Pic, item.Brand_Logo_Pic.Replace("http://media.vehiclepics.example", ""))) != null && System.IO.File.Exists(localPath) == false)//判断图片是否存在
                    {
                        wx.DownloadFile((item.Brand_Logo_Pic), localPath);
                        item.Brand_Logo_Pic = item.Brand_Logo_Pic.Replace("http://media.vehiclepics.example", "");
                    }
                    // Url1 to Url4 follow the logo rule. A failed download is rethrown, which
                    // aborts the request before SaveChanges, so no brand from this run is stored.
                    if (item.Url1 != null && item.Url1 != "" && (localPath = Brand_Pic_Local_Path(item.Url1, item.Url1.Replace("http://media.vehiclepics.example", ""))) != null && System.IO.File.Exists(localPath) == false)
                    {
                        try
                        {
                            wx.DownloadFile((item.Url1), localPath);
                            item.Url1 = item.Url1.Replace("http://media.vehiclepics.example", "");
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }

                    }
                    if (item.Url2 != null && item.Url2 != "" && (localPath = Brand_Pic_Local_Path(item.Url2, item.Url2.Replace("http://media.vehiclepics.example", ""))) != null && System.IO.File.Exists(localPath) == false)
                    {
                        try
                        {
                            wx.DownloadFile((item.Url2), localPath);
                            item.Url2 = item.Url2.Replace("http://media.vehiclepics.example", "");
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    if (item.Url3 != null && item.Url3 != "" && (localPath = Brand_Pic_Local_Path(item.Url3, item.Url3.Replace("http://media.vehiclepics.example", ""))) != null && System.IO.File.Exists(localPath) == false)
                    {
                        try
                        {
                            wx.DownloadFile((item.Url3), localPath);
                            item.Url3 = item.Url3.Replace("http://media.vehiclepics.example", "");
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }

                    }
                    if (item.Url4 != null && item.Url4 != "" && (localPath = Brand_Pic_Local_Path(item.Url4, item.Url4.Replace("http://media.vehiclepics.example", ""))) != null && System.IO.File.Exists(localPath) == false)
                    {
                        try
                        {
                            wx.DownloadFile((item.Url4), localPath);
                            item.Url4 = item.Url4.Replace("http://media.vehiclepics.example", "");
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    // Unlike the other fields, the stored Url5 value is never rewritten; the
                    // picture is downloaded from it as given.
                    if (item.Url5 != null && item.Url5 != "" && item.Url5.IndexOf("media.vehiclepics.example") > 0 && System.IO.File.Exists(Server.MapPath(item.Url5.Replace("http://media.vehiclepics.example", ""))) == false && (localPath = Brand_Pic_Local_Path(item.Url5, item.Url5.Replace("http://media.vehiclepics.example", ""))) != null)
                    {
                        try
                        {
                            wx.DownloadFile((item.Url5), localPath);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    db.Auto_Car_Brands.Add(item);
                    // This sets the entity state explicitly, so SaveChanges inserts the brand
                    // without relying on the change detection switched off earlier.
                    db.Entry<Auto_Car_Brand>(item).State = System.Data.Entity.EntityState.Added;
                    // The percentage comes from the zero-based index. With 4 brands, the values
                    // are 0, 25 and 50, and the last item is forced to 100 instead of 75.
                    porgressbar = (Convert.ToDouble(i) / list.Count) * 100;
                    if (i == list.Count - 1)
                    {
                        porgressbar = 100;
                    }
                    // The bar script receives the total count, the zero-based index and the
                    // percentage, all as strings.
                    message = "<script>SetPorgressBar('" + list.Count.ToString() + "','" + i.ToString() + "','" + porgressbar.ToString() + "');</script>";
                    Response.Write(message); //立即输出
                    Response.Flush();
                    i = i + 1;
                }
                message = "<script>EndTrans('开始提交数据……');</script>";
                Response.Write(message); //立即输出
                Response.Flush();
                {
                    // The row count is checked again before saving. If rows appeared in the
                    // meantime, nothing is saved, yet the success message still reports the
                    // downloaded list's count.
                    if (rep_carb.Get_All_Count() == 0)
                    {
                        if (db.SaveChanges() > 0)
                        {
                            // The repository builds the text for the static car.js from the saved
                            // brands. The read-only flag is cleared first so the StreamWriter can
                            // overwrite the file.
                            string filetext = rep_carb.Make_Pk_Car_Brand();
                            FileInfo fi = new FileInfo(Server.MapPath("~/common/js/car.js"));
                            fi.IsReadOnly = false;
                            StreamWriter sw = new StreamWriter(Server.MapPath("~/common/js/car.js"));
                            sw.Write(filetext);
                            sw.Close();//写入静态JS

                            message = "<script>EndTrans('恭喜！共有" + list.Count + "条车型数据采集成功！');</script>";
                            Response.Write(message); //立即输出
                            Response.Flush();
                            end = DateTime.Now;
                            // The elapsed time from the start of the request to now is formatted
                            // by GetTimeSpan and shown through SetTimeInfo.
                            message = "<script>SetTimeInfo('用时" + GetTimeSpan(bargin, end) + "');</script>";
                            Response.Write(message); //立即输出
                            Response.Flush();
                            Response.Close();
                        }
                        else
                        {
                            message = "<script>EndTrans('车型数据采集失败！');</script>";
                            Response.Write(message); //立即输出
                            Response.Flush();
                            end = DateTime.Now;
                            message = "<script>SetTimeInfo('用时" + GetTimeSpan(bargin, end) + "');</script>";
                            Response.Write(message); //立即输出
                            Response.Flush();
                            Response.Close();
                        }
                    }
                    else
                    {
                        message = "<script>EndTrans('恭喜！共有" + list.Count + "条车型数据采集成功！');</script>";
                        Response.Write(message); //立即输出
                        Response.Flush();
                        end = DateTime.Now;
                        message = "<script>SetTimeInfo('用时" + GetTimeSpan(bargin, end) + "');</script>";
                        Response.Write(message); //立即输出
                        Response.Flush();
                        Response.Close();
                    }

                }
            }
            // The trial notice is written after the import block too, so it is reached both when
            // the table already had rows and after an import.
            message = "<script>EndTrans('抱歉，您的是试用版，无法更新，如需购买，请联系QQ:10000001！');</script>";
            Response.Write(message); //立即输出
            Response.Flush();
            Response.Close();
            return View();
        }

        /// <summary>
        /// Returns the local file path to download a picture into, or null to skip it. The source
        /// must be an absolute http URL on the media host. The relative path is mapped with
        /// Server.MapPath and must stay inside the CarBrand upload folder. This means the remote
        /// path itself has to start with /uploadfile/CarBrand to be stored.
        /// </summary>
        private string Brand_Pic_Local_Path(string source, string relative)
        {
            Uri uri;
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(relative) || !Uri.TryCreate(source, UriKind.Absolute, out uri) || uri.Scheme != Uri.UriSchemeHttp || !string.Equals(uri.Host, "media.vehiclepics.example", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // Appending the separator makes the prefix test match whole folder names only. A
            // sibling folder such as CarBrandX does not start with "...\CarBrand\" and is refused.
            string root = Path.GetFullPath(Server.MapPath("/uploadfile/CarBrand")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string local = Path.GetFullPath(Server.MapPath(relative));
            // The match ignores case, as Windows paths do. A path that resolves outside the
            // folder, for example through "..", yields null.
            return local.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? local : null;
        }
        #endregion
    }
}
