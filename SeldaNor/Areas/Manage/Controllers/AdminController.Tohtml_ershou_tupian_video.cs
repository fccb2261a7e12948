/*
 * Three admin actions turn dynamic pages into static HTML files on disk: used-car listings under
 * /html/ershou and video news under /html/video, plus a photo-news action that hands each item to
 * toshowtupian. Each action first streams a progress page read from a gb2312 template. It then
 * loops over repository records and flushes SetPorgressBar and BeginTrans script blocks after
 * every step, so progress shows while the request is still running. For each record, a site URL is
 * built from Auto_Sys_Config, fetched over HTTP as UTF-8, and the body is written to the file
 * named by the record's stored path. Records with no stored path first get one built from the
 * current year and month, saved through the repository. The request needs News_Class_ID and num,
 * and num caps how many records are processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using System.IO;
using Authorization;
using System.Text;
using Unity;
namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class AdminController : Controller
    {
        #region 生成二手车

        /// <summary>
        /// Generates static pages for used-car records. Only an empty News_Class_ID loads records;
        /// any other value leaves the list empty, so the loop is skipped and only the start and
        /// finish messages are sent. Company and private cars differ only in the page fetched,
        /// company_car versus detail.
        /// </summary>
        public ActionResult Tohtml_ershou()
        {
            // Each call registers the interface mapping on the shared myContainer, then resolves
            // the concrete repository type from it.
            myContainer.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
             IRep_Auto_2car Auto2carRep = myContainer.Resolve<Rep_Auto_2car>();
             myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config ConfigReq = myContainer.Resolve<Rep_Auto_Sys_Config>();
           // Config supplies Site_Domain and If_Domain, which decide every URL fetched below; it
           // is read once per request.
           Auto_Sys_Config Config = ConfigReq.Sele_Config();
            // The template is read as gb2312 and written whole before any script block. Flush
            // sends it to the browser at once rather than when the action ends.
            string fliePath2 = Server.MapPath("~/common/Process_Bar/xinwen.htm");
            StreamReader sr = new StreamReader(fliePath2, System.Text.Encoding.GetEncoding("gb2312"));
            string String2 = sr.ReadToEnd();
            sr.Close();
            Response.Write(String2);
            Response.Flush();
            string _scriptBlock = "<script>BeginTrans('二手车生成即将开始，请稍等！');</script>";
            Response.Write(_scriptBlock);
            Response.Flush();
            
            // Both parameters are required: a missing key makes ToString throw, and a non-numeric
            // num makes Convert.ToInt32 throw.
            string classid = Request["News_Class_ID"].ToString();
            int num = Convert.ToInt32(Request["num"].ToString());
            double percent = 0;
            List<Auto_2car> List = new List<Auto_2car>();
            string ErrorUrl="";
            if (classid == "")
            {
                List=Auto2carRep.Get_Auto_2car_list_all(99999);
            }
            // num is clamped to the record count so List[i] stays in range; a zero or negative num
            // means the loop body never runs.
            if (num > List.Count) { num = List.Count; }
            if (List.Count > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    // Percent is computed before the item is processed, so it reflects the items
                    // already done; the last index is forced to 100. With num 4 the sequence is 0,
                    // 25, 50, 100 rather than ending at 75.
                    percent = Convert.ToDouble(i) / num * 100;
                    if (i == num - 1)
                    {
                        percent = 100;
                    }
                    // The three values become single-quoted JavaScript string arguments;
                    // percent.ToString uses the server culture's number format.
                    _scriptBlock = "<script>SetPorgressBar('" + num.ToString() + "','" + i.ToString() + "','" + percent.ToString() + "');</script>";
                    Response.Write(_scriptBlock);
                    Response.Flush();
                    #region 公司

                    // A stored Html_Path means the page was generated before; it is regenerated in
                    // place at that path.
                    if (List[i].Html_Path != null && List[i].Html_Path != "")
                    {
                        if (List[i].If_Company)
                        {
                            string Link = List[i].Html_Path;
                            // Empty entries are dropped, so /html/ershou/d1/15.html splits into
                            // html, ershou, d1, 15.html. The last two parts become the folder and
                            // file name under /html/ershou, whatever the leading parts are. A path
                            // with fewer than two segments makes these indexes out of range.
                            string[] arrlink = Link.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            string HtmlInHtml = "";
                            try
                            {
                                string StrLink = "";
                                if (Config.If_Domain)
                                {
                                    StrLink = Config.Site_Domain.Replace("www.", "ershou.") + "/company_car?id=" + List[i].ID;
                                }
                                else
                                {
                                    StrLink = Config.Site_Domain + "/ershou/company_car?id=" + List[i].ID;
                                }
                                // ErrorUrl is set before the request so the failure message below
                                // can name the URL that failed.
                                ErrorUrl = StrLink;

                                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(StrLink);
                                // Each page gets a 30000 ms timeout; a timeout throws into the
                                // catch like any other failure.
                                request.Timeout = 30000;
                                request.Headers.Set("Pragma", "no-cache");
                                // GetResponse throws for non-success status codes as well as for
                                // network errors, so such responses end in the catch below instead
                                // of being saved.
                                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();

                                System.IO.Stream streamReceive = response.GetResponseStream();
                                Encoding encoding = Encoding.GetEncoding("utf-8");
                                System.IO.StreamReader streamReader = new System.IO.StreamReader(streamReceive, encoding);
                                // The body is decoded as UTF-8 whatever charset the server
                                // declares.
                                HtmlInHtml = streamReader.ReadToEnd();
                            }
                            catch
                            {
                                // The message reports the record's ID, its loop index and the URL.
                                // continue then skips the write, so the existing static file is
                                // left as it was.
                                Response.Write("<script>BeginTrans('" + List[i].ID + "生成失败,第" + i + "条数据," + ErrorUrl + "');</script>");
                                Response.Flush();
                                continue;
                            }
                            // If the folder exists, the old file is deleted first, because
                            // AppendText below would otherwise add the new page after the old
                            // content. If the folder is missing it is created instead, and no old
                            // file can be in it.
                            if (Directory.Exists(Server.MapPath("/html/ershou/" + arrlink[arrlink.Length - 2].ToString())))
                            {
                                System.IO.File.Delete(Server.MapPath("/html/ershou/" + arrlink[arrlink.Length - 2].ToString() + "/" + arrlink[arrlink.Length - 1].ToString()));
                            }
                            else
                            {
                                Directory.CreateDirectory(Server.MapPath("/html/ershou/" + arrlink[arrlink.Length - 2].ToString()));
                            }
                            // AppendText creates the file when it is absent; WriteLine adds a
                            // trailing newline after the HTML.
                            StreamWriter SW = System.IO.File.AppendText(Server.MapPath("/html/ershou/" + arrlink[arrlink.Length - 2].ToString() + "/" + arrlink[arrlink.Length - 1].ToString()));
                            SW.WriteLine(HtmlInHtml);
                            SW.Flush();
                            SW.Close();
                        }
                        #region 个人
                        // Private-seller cars take the same steps as company cars but fetch the
                        // detail page. If_Company is tested twice rather than with else, and
                        // exactly one of the two blocks runs for each record.
                        if (!List[i].If_Company)
                        {
                            string Link = List[i].Html_Path;
                            string[] arrlink = Link.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            string HtmlInHtml = "";
                            try {
                                string StrLink = "";
                                if (Config.If_Domain)
                                {
                                    StrLink = Config.Site_Domain.Replace("www.", "ershou.") + "/detail?id=" + List[i].ID;
                                }
                                else
                                {
                                    StrLink = Config.Site_Domain + "/ershou/detail?id=" + List[i].ID;
                                }
                                ErrorUrl = StrLink;
                                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(StrLink);
                                request.Timeout = 30000;
                                request.Headers.Set("Pragma", "no-cache");
                                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                                System.IO.Stream streamReceive = response.GetResponseStream();
                                Encoding encoding = Encoding.GetEncoding("utf-8");
                                System.IO.StreamReader streamReader = new System.IO.StreamReader(streamReceive, encoding);
                                HtmlInHtml = streamReader.ReadToEnd();
                            }
                            catch
                            {
                                // Same failure handling as for company cars: report, then skip,
                                // leaving the earlier file untouched.
                                Response.Write("<script>BeginTrans('" + List[i].ID + "生成失败,第" + i + "条数据," + ErrorUrl + "');</script>");
                                Response.Flush();
                                continue;
                            }
                            if (Directory.Exists(Server.MapPath("/html/ershou/" + arrlink[arrlink.Length - 2].ToString())))
                            {
                                System.IO.File.Delete(Server.MapPath("/html/ershou/" + arrlink[arrlink.Length - 2].ToString() + "/" + arrlink[arrlink.Length - 1].ToString()));
                            }
                            else
                            {
                                Directory.CreateDirectory(Server.MapPath("/html/ershou/" + arrlink[arrlink.Length - 2].ToString()));
                            }
                            StreamWriter SW = System.IO.File.AppendText(Server.MapPath("/html/ershou/" + arrlink[arrlink.Length - 2].ToString() + "/" + arrlink[arrlink.Length - 1].ToString()));
                            SW.WriteLine(HtmlInHtml);
                            SW.Flush();
                            SW.Close();
                        }
                        #endregion
                    }
                    else
                    {
                        // Year and month are concatenated without zero padding, so month 3 adds
                        // "3" and month 11 adds "11" after the year in the folder name.
                        string ID = List[i].ID.ToString();
                        List[i].Html_Path = "/html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/" + ID + ".html";
                        // The new path is stored before the page is fetched, so the record keeps
                        // it even if the fetch below fails.
                        Auto2carRep.Update_Html_Path(List[i]);

                        // The folder is created once, up front, because both blocks below write
                        // into this same year-month folder.
                        string path = Server.MapPath(Request.ApplicationPath) + "html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/";
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        if (List[i].If_Company)
                        {
                            string HtmlInHtml = "";
                            try
                            {
                                string StrLink = "";
                                if (Config.If_Domain)
                                {
                                    if (Request.Url.Host.ToString() == "localhost")
                                    {
                                        StrLink = "http://" + Request.Url.Host.ToString() + "/ershou/company_car?id=" + List[i].ID;
                                    }
                                    else
                                    {
                                        StrLink = Config.Site_Domain.Replace("www.", "ershou.") + "/company_car?id=" + List[i].ID;
                                    }
                                }
                                else
                                {
                                    StrLink = Config.Site_Domain + "/ershou/company_car?id=" + List[i].ID;
                                }
                                ErrorUrl = StrLink;
                                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(StrLink);
                                request.Timeout = 30000;
                                request.Headers.Set("Pragma", "no-cache");
                                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                                System.IO.Stream streamReceive = response.GetResponseStream();
                                Encoding encoding=Encoding.GetEncoding("utf-8");
                                System.IO.StreamReader streamReader = new System.IO.StreamReader(streamReceive, encoding);
                                HtmlInHtml = streamReader.ReadToEnd();

                            }
                            catch
                            {
                                // This catch reports the failure but has no continue, so execution
                                // falls through to the write below with HtmlInHtml still empty.
                                Response.Write("<script>BeginTrans('" + List[i].ID + "生成失败,第" + i + "条数据," + ErrorUrl + "');</script>");
                                Response.Flush();
                            }
                            // No delete comes before this AppendText, so a file already at this
                            // name is appended to rather than replaced.
                            StreamWriter SW = System.IO.File.AppendText(Server.MapPath("/html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/" + ID + ".html"));
                            SW.WriteLine(HtmlInHtml);
                            SW.Flush();
                            SW.Close();
                        }
                        #region 个人
                        // Private-seller counterpart of the block above; it fetches detail instead
                        // of company_car, with the same localhost rule and write.
                        if (!List[i].If_Company)
                        {
                            string HtmlInHtml = "";
                            try
                            {
                                string StrLink = "";
                                if (Config.If_Domain)
                                {
                                    if (Request.Url.Host.ToString() == "localhost")
                                    {
                                        StrLink = "http://" + Request.Url.Host.ToString() + "/ershou/detail?id=" + List[i].ID;
                                    }
                                    else
                                    {
                                        StrLink = Config.Site_Domain.Replace("www.", "ershou.") + "/detail?id=" + List[i].ID;
                                    }
                                }
                                else
                                {
                                    StrLink = Config.Site_Domain + "/ershou/detail?id=" + List[i].ID;
                                }
                                ErrorUrl = StrLink;
                                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(StrLink);
                                request.Timeout = 30000;
                                request.Headers.Set("Pragma", "no-cache");
                                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                                System.IO.Stream streamReceive = response.GetResponseStream();
                                Encoding encoding = Encoding.GetEncoding("utf-8");
                                System.IO.StreamReader streamReader = new System.IO.StreamReader(streamReceive, encoding);
                                HtmlInHtml = streamReader.ReadToEnd();

                            }
                            catch
                            {
                                Response.Write("<script>BeginTrans('" + List[i].ID + "生成失败,第" + i + "条数据," + ErrorUrl + "');</script>");
                                Response.Flush();
                            }
                            StreamWriter SW = System.IO.File.AppendText(Server.MapPath("/html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/" + ID + ".html"));
                            SW.WriteLine(HtmlInHtml);
                            SW.Flush();
                            SW.Close();
                        }
                        #endregion
                    }
                    #endregion
                    
                }
            }
            // Sent after the loop whether or not any record failed; failures appear only as the
            // earlier per-record messages.
            _scriptBlock = "<script>BeginTrans('生成成功');</script>";
            Response.Write(_scriptBlock);
            Response.Flush();
            // The view is rendered after the streamed output has already been flushed to the
            // client.
            return View();
        }
        #endregion
        #region 生成图片新闻
        /// <summary>
        /// Generates photo news output. A non-empty News_Class_ID selects the news of that class;
        /// otherwise all items of type "photo" are loaded. Only each item's News_ID is passed to
        /// toshowtupian, and any non-empty string it returns is written straight into the progress
        /// page.
        /// </summary>
        public ActionResult Tohtml_tupian()
        {
            myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();
             IRep_Auto_News NewsRep = myContainer.Resolve<Rep_Auto_News>();
            string fliePath2 = Server.MapPath("~/common/Process_Bar/xinwen.htm");
            StreamReader sr = new StreamReader(fliePath2, System.Text.Encoding.GetEncoding("gb2312"));
            string String2 = sr.ReadToEnd();
            sr.Close();
            Response.Write(String2);
            Response.Flush();
            string _scriptBlock = "<script>BeginTrans('图片生成即将开始，请稍等！');</script>";
            Response.Write(_scriptBlock);
            Response.Flush();
            // Same required parameters as the used-car action; here a non-empty classid must also
            // parse as an integer, or Convert.ToInt32 throws.
            string classid = Request["News_Class_ID"].ToString();
            int num = Convert.ToInt32(Request["num"].ToString());
            double percent = 0;
            List<Auto_News> List = new List<Auto_News>();
            if (classid != "")
            {
                List = NewsRep.Get_News_Class(99999, Convert.ToInt32(classid));
            }
            else
            {
                List = NewsRep.Sele_News_type_All("photo");
            }
            // Same clamp as for used cars: num never exceeds the item count, and a non-positive
            // num skips the loop.
            if (num > List.Count) { num = List.Count; }
            if (List.Count > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    // Same progress rule: the value shown covers the items before this one, and
                    // the final index reports 100.
                    percent = Convert.ToDouble(i) / num * 100;
                    if (i == num - 1)
                    {
                        percent = 100;
                    }
                    _scriptBlock = "<script>SetPorgressBar('" + num.ToString() + "','" + i.ToString() + "','" + percent.ToString() + "');</script>";
                    Response.Write(_scriptBlock);
                    Response.Flush();
                    // The returned text goes into the response as is, with no script wrapper added
                    // here; an empty string writes nothing.
                    string NewHTML = toshowtupian(List[i].News_ID.ToString());
                    if (NewHTML != "")
                    {
                        Response.Write(NewHTML);
                        Response.Flush();
                    }
                }
            }
            _scriptBlock = "<script>BeginTrans('生成成功');</script>";
            Response.Write(_scriptBlock);
            Response.Flush();
            return View();
        }
        #endregion
        #region 生成视频
        /// <summary>
        /// Generates static video news pages from the given class or, with no class, from all items
        /// of type "video". Each item's body from News_MainRep.Get_Str is split on a page-break
        /// marker, and one file is written per page. Items with a stored Link are rewritten at that
        /// path; the others get a new year-month Link saved first. An item whose body yields no
        /// non-empty pages writes nothing.
        /// </summary>
        public ActionResult Tohtml_video()
        {
            myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();
             IRep_Auto_News NewsRep = myContainer.Resolve<Rep_Auto_News>();
             myContainer.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
             IRep_Auto_News_Main News_MainRep = myContainer.Resolve<Rep_Auto_News_Main>();

             myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config ConfigReq = myContainer.Resolve<Rep_Auto_Sys_Config>();
            // Config decides the subdomain or sub-path URL form for every page fetched below.
            Auto_Sys_Config Config = ConfigReq.Sele_Config();
            string fliePath2 = Server.MapPath("~/common/Process_Bar/xinwen.htm");
            StreamReader sr = new StreamReader(fliePath2, System.Text.Encoding.GetEncoding("gb2312"));
            string String2 = sr.ReadToEnd();
            sr.Close();
            Response.Write(String2);
            Response.Flush();
            string _scriptBlock = "<script>BeginTrans('视频生成即将开始，请稍等！');</script>";
            Response.Write(_scriptBlock);
            Response.Flush();

            string classid = Request["News_Class_ID"].ToString();
            double percent = 0;
            int num = Convert.ToInt32(Request["num"].ToString());
            List<Auto_News> List = new List<Auto_News>();

            string ErrorUrl = "";
            if (classid != "")
            {
               List = NewsRep.Get_News_Class(9999, Convert.ToInt32(classid));
            }
            else
            {
               List = NewsRep.Sele_News_type_All("video");
            }
            if (num > List.Count) { num = List.Count; }
            if (List.Count > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    percent = Convert.ToDouble(i) / num * 100;
                    if (i == num - 1)
                    {
                        percent = 100;
                    }
                    _scriptBlock = "<script>SetPorgressBar('" + num.ToString() + "','" + i.ToString() + "','" + percent.ToString() + "');</script>";
                    Response.Write(_scriptBlock);
                    Response.Flush();
                    #region "视频生成"
                    // A stored Link marks an item generated before; its folder and base file name
                    // are taken from that link.
                    if (List[i].Link != null && List[i].Link != "")
                    {
                        string Link = List[i].Link;

                        string str = News_MainRep.Get_Str(List[i].News_ID);
                        // The split is used only to count pages. RemoveEmptyEntries drops empty
                        // pieces, so a body with one marker between two pieces gives two pages. An
                        // empty body gives none, and nothing is written for the item.
                        string[] arr = str.Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (arr.Length > 0)
                        {
                            // Same path split as for used cars: the second-to-last segment is the
                            // folder under /html/video, and the last is the base file name.
                            string[] arrlink = Link.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < arr.Length; j++)
                            {
                                Link.Replace(".html", "");
                                string HtmlInHtml = "";
                                try
                                {
                                    string StrLink = "";
                                    if (Config.If_Domain)
                                    {
                                        StrLink = Config.Site_Domain.Replace("www.", "video.") + "/Showvideo?News_ID=" + List[i].News_ID;
                                    }
                                    else
                                    {
                                        StrLink = Config.Site_Domain + "/video/Showvideo?News_ID=" + List[i].News_ID;
                                    }
                                    ErrorUrl = StrLink;
                                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(StrLink);
                                    request.Timeout = 30000;
                                    request.Headers.Set("Pragma", "no-cache");
                                    System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                                    System.IO.Stream streamReceive = response.GetResponseStream();
                                    Encoding encoding = Encoding.GetEncoding("utf-8");
                                    System.IO.StreamReader streamReader = new System.IO.StreamReader(streamReceive, encoding);
                                    HtmlInHtml = streamReader.ReadToEnd();

                                }
                                catch
                                {
                                    Response.Write("<script>BeginTrans('" + List[i].News_ID + "生成失败,第" + i + "条数据," + ErrorUrl + "');</script>");
                                    Response.Flush();
                                    // continue here skips only the current page j; the loop moves
                                    // on to the next page of the same item.
                                    continue;
                                }
                                if (arrlink.Length > 0)
                                {
                                    string FileName = "";
                                    // The first page keeps the base name; later pages get _2, _3
                                    // and so on. Any .html on the last segment is removed and
                                    // added back, so 15.html gives 15.html, then 15_2.html for j =
                                    // 1.
                                    if (j == 0)
                                    {
                                        FileName = arrlink[arrlink.Length - 1].ToString().Replace(".html", "") + ".html";
                                    }
                                    else
                                    {
                                        FileName = arrlink[arrlink.Length - 1].ToString().Replace(".html", "") + "_" + (j + 1) + ".html";
                                    }
                                    // Same replace-or-create rule as for used cars: the old page
                                    // file in an existing folder is deleted so the append starts
                                    // from an empty file.
                                    if (Directory.Exists(Server.MapPath("/html/video/" + arrlink[arrlink.Length - 2].ToString())))
                                    {
                                        System.IO.File.Delete(Server.MapPath("/html/video/" + arrlink[arrlink.Length - 2].ToString() + "/" + FileName));
                                    }
                                    else
                                    {
                                        Directory.CreateDirectory(Server.MapPath("/html/video/" + arrlink[arrlink.Length - 2].ToString()));
                                    }
                                    StreamWriter SW = System.IO.File.AppendText(Server.MapPath("/html/video/" + arrlink[arrlink.Length - 2].ToString() + "/" + FileName));
                                    SW.WriteLine(HtmlInHtml);
                                    SW.Flush();
                                    SW.Close();
                                }
                            }
                        }
                    }
                    else
                    {
                        int ID = List[i].News_ID;
                        string ID1 = ID.ToString();
                        string str = News_MainRep.Get_Str(List[i].News_ID);
                        string[] arr = str.Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (arr.Length > 0)
                        {
                            // The Link is built from year and month like the used-car path and
                            // saved through NewsRep.Update before any page is fetched. It is set
                            // only when the body has at least one page.
                            List[i].Link = "/html/video/" + DateTime.Now.Year + DateTime.Now.Month + "/" + ID + ".html";
                            NewsRep.Update(List[i]);
                            string path = Server.MapPath(Request.ApplicationPath) + "html/video/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/";
                            if (!Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }
                            for (int j = 0; j < arr.Length; j++)
                            {
                                // Names follow ID.html for the first page and ID_2.html onward for
                                // the rest, matching the names used when a Link is already stored.
                                string FileName = ID1;
                                if (j == 0)
                                {
                                    FileName = FileName + ".html";
                                }
                                else
                                {
                                    FileName = FileName + "_" + (j + 1) + ".html";
                                }

                                string HtmlInHtml = "";
                                try
                                {
                                    string StrLink = "";
                                    if (Config.If_Domain)
                                    {
                                        if (Request.Url.Host.ToString() == "localhost")
                                        {
                                            StrLink = "http://" + Request.Url.Host.ToString() + "/video/Showvideo?News_ID=" + List[i].News_ID;
                                        }
                                        else
                                        {
                                            StrLink = Config.Site_Domain.Replace("www.", "video.") + "/Showvideo?News_ID=" + List[i].News_ID;
                                        }
                                    }
                                    else
                                    {
                                        StrLink = Config.Site_Domain + "/video/Showvideo?News_ID=" + List[i].News_ID;
                                    }
                                    ErrorUrl = StrLink;
                                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(StrLink);
                                    request.Timeout = 30000;
                                    request.Headers.Set("Pragma", "no-cache");
                                    System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                                    System.IO.Stream streamReceive = response.GetResponseStream();
                                    Encoding encoding = Encoding.GetEncoding("utf-8");
                                    System.IO.StreamReader streamReader = new System.IO.StreamReader(streamReceive, encoding);
                                    HtmlInHtml = streamReader.ReadToEnd();

                                }
                                catch
                                {
                                    // This catch reports the failure but has no continue, so the
                                    // write below still runs with HtmlInHtml empty.
                                    Response.Write("<script>BeginTrans('" + List[i].News_ID + "生成失败,第" + i + "条数据," + ErrorUrl + "');</script>");
                                    Response.Flush();
                                }


                                // No delete comes before this append, so a file already at this
                                // name gets the new page added after its old content.
                                StreamWriter SW = System.IO.File.AppendText(Server.MapPath("/html/video/" + DateTime.Now.Year + DateTime.Now.Month + "/" + FileName));
                                SW.WriteLine(HtmlInHtml);
                                SW.Flush();
                                SW.Close();
                            }
                        }
                    }

                    #endregion

                }
            }
            // Sent after every item has been processed, regardless of any earlier per-page failure
            // messages.
            _scriptBlock = "<script>BeginTrans('生成成功');</script>";
            Response.Write(_scriptBlock);
            Response.Flush();
            return View();
        }
        #endregion
    }
}
