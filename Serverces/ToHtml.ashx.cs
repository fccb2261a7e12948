/*
 * Turns dynamic site pages into static HTML files on disk, driven by the type value of one handler
 * request. News and video records either get their file rebuilt at the path they already store, or
 * get a new month-stamped path that is saved through the repository before the file is written.
 * Page text comes either from an HTTP fetch of a live site page with placeholders filled in, or
 * from toshownews, which fills a template file from repository data. Picture records go through
 * toshowtupian, which writes one page per image. The generation branches reply with a small JSON
 * object holding info and status y or n, and the first failure ends the request while files
 * already written stay on disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;
using System.IO;

using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;

using Unity;

namespace Serverces
{
    /// <summary>
    /// ToHtml 生成HTML静态页的接口(NEWS)
    /// </summary>
    public class Sev_ToHtml : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Returning true lets ASP.NET give one instance several requests. That works here because
        /// ProcessRequest keeps all of its state in local variables and the class declares no
        /// fields, so concurrent or later requests share nothing through the instance.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 生成
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // A new container is built on every request, so each repository resolved below lives
            // only for this call. Nothing built here is cached across requests, and a
            // configuration change made between requests is seen by the next one.
            IUnityContainer container = new UnityContainer();

            container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            IRep_Auto_News_Class repNews_Class = container.Resolve<Rep_Auto_News_Class>();

            container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News repNews = container.Resolve<Rep_Auto_News>();

            container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            IRep_Auto_2car repAuto2car = container.Resolve<Rep_Auto_2car>();

            container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config repSys = container.Resolve<Rep_Auto_Sys_Config>();
            // The configuration row is read once and reused by every branch of this method.
            // If_Domain chooses between subdomain URLs and path URLs, Site_Domain is the base for
            // most fetch addresses, and the brand branch writes two of its fields back through the
            // same object.
            Auto_Sys_Config Sys_Config = repSys.Sele_Config();

            container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            Rep_Auto_Public repPublic = container.Resolve<Rep_Auto_Public>();

            container.RegisterType<IRep_Tools, Rep_Tools>();
            Rep_Tools repTools = container.Resolve<Rep_Tools>();

            container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand repCarBrand = container.Resolve<Rep_Auto_Car_Brand>();

            container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            IRep_Auto_News_Main repMain = container.Resolve<Rep_Auto_News_Main>();



            // With no type value the handler writes nothing and the response body stays empty. The
            // branches below are separate if tests rather than else-if, but each compares the same
            // value with a different string, so at most one runs. An unrecognised type also gives
            // an empty body.
            if (context.Request["type"] != null)
            {
                #region Html_News 新闻生成

                // --新闻生成
                if (context.Request["type"].ToString() == "Html_News")
                {
                    //生成html
                    string News_Class_ID = context.Request["News_Class_ID"].ToString();
                    // beginnum is a 1-based start position and num a 1-based end position, and
                    // both are required. A missing value makes ToString throw on null and a
                    // non-numeric one makes Convert.ToInt32 throw, in both cases before any record
                    // is read or written.
                    int beginnum = Convert.ToInt32(context.Request["beginnum"].ToString());
                    int intNum = Convert.ToInt32(context.Request["num"].ToString());
                    List<Auto_News> New_L = new List<Auto_News>();
                    string getURL = "";
                    // A non-empty News_Class_ID narrows the list to that class; an empty one takes
                    // the article-type list. The class ID also goes through Convert.ToInt32, so a
                    // value that is not an integer throws here.
                    if (News_Class_ID != "")
                    {
                        New_L = repNews.Get_News_Class(99999, Convert.ToInt32(News_Class_ID));
                    }
                    else
                    {
                        New_L = repNews.Sele_News_type_html("article");
                    }

                    // num is clamped to the list size so the loop cannot index past the end. With
                    // 15 records and num 20, intNum becomes 15 and the last record handled is at
                    // index 14.
                    if (intNum > New_L.Count)
                    {
                        intNum = New_L.Count;
                    }

                    if (New_L.Count > 0)
                    {
                        // The loop runs from index beginnum-1 up to but not including intNum, so
                        // it covers positions beginnum through num. For example beginnum 11 and
                        // num 20 give indices 10 to 19, ten records. If beginnum is greater than
                        // num there are no iterations and the reply is still success. This lets a
                        // caller work through a long list in batches over several requests.
                        for (int i = beginnum - 1; i < intNum; i++)
                        {
                            try
                            {
                                // A non-empty Link means the record already has a static page,
                                // which is rebuilt at that stored path. A null or empty Link sends
                                // the record to the second half of this method, which assigns a
                                // fresh path, saves it, and then writes the file.
                                if (New_L[i].Link != null && New_L[i].Link != "")
                                {
                                    #region 老数据生成

                                    //手机图片新闻生成特殊出来的 URL 后缀"/"
                                    if (New_L[i].News_Class_ID == 54 || New_L[i].News_Class_ID == 55 || New_L[i].News_Class_ID == 56)
                                    {
                                        // Link is split on '/' with empty entries dropped, and
                                        // only the last two segments are used, as folder and file
                                        // name under /news/. A Link such as /news/x/123.html gives
                                        // x and 123.html, whatever its first segment is. A Link
                                        // with one segment makes the Length-2 index negative,
                                        // which throws and reaches the outer catch.
                                        string strLink = New_L[i].Link;
                                        string[] strLinkArry = strLink.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                                        string strRequestUrl = "";
                                        try
                                        {
                                            string v_ip = "";
                                            if (Sys_Config.If_Domain)
                                            {
                                                if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                                {
                                                    v_ip = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/news_detail/";
                                                }
                                                else
                                                {
                                                    v_ip = Sys_Config.Site_Domain.Replace("www.", "ershou.") + "/news_detail/";
                                                }
                                            }
                                            else
                                            {
                                                v_ip = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/news_detail/";
                                            }

                                            // getURL is declared outside the loop so the catch
                                            // blocks can report which address failed. It keeps its
                                            // value across iterations, so a later error message
                                            // can show an address fetched for an earlier record.
                                            getURL = v_ip;
                                            // The address carries no record ID, so every record in
                                            // classes 54 to 56 fetches the same page. What makes
                                            // each output file distinct is the placeholder
                                            // replacement done after the fetch.
                                            System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(v_ip);
                                            // A 30000 ms timeout bounds each fetch. A timeout, a
                                            // name lookup failure or a non-success HTTP status
                                            // makes GetResponse throw a WebException, which the
                                            // catch below turns into a failure reply.
                                            httpReq.Timeout = 30000;
                                            httpReq.Headers.Set("Pragma", "no-cache");
                                            System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse();
                                            Stream respStream = httpResp.GetResponseStream();
                                            // The body is decoded as UTF-8 whatever charset the
                                            // server declares, so the page must be served in UTF-8
                                            // for the text to come through intact.
                                            Encoding encoding = Encoding.GetEncoding("utf-8");
                                            StreamReader streamReader = new StreamReader(respStream, encoding);

                                            strRequestUrl = streamReader.ReadToEnd();
                                        }
                                        catch
                                        {
                                            // Reports the failing News_ID, its 0-based index i and
                                            // the address, then returns. Records after this one
                                            // are not processed in this request, while files
                                            // written for earlier records stay on disk.
                                            context.Response.Write("{\"info\":\"" + New_L[i].News_ID + "生成失败,第" + i + "条数据," + getURL + "\",\"status\":\"n\"}");
                                            return;
                                        }

                                        // The placeholders are literal strings inside the fetched
                                        // page. String.Replace swaps every occurrence, matches
                                        // case exactly, and removes the placeholder when the new
                                        // value is null. A null class lookup result would throw on
                                        // News_Class_Name and land in the outer catch.
                                        Auto_News_Class cNews = repNews_Class.Sele_News_Class_By_ID(New_L[i].News_Class_ID);
                                        strRequestUrl = strRequestUrl.Replace("news_calss_name", cNews.News_Class_Name);
                                        strRequestUrl = strRequestUrl.Replace("Item_Name_Chang_data", New_L[i].Item_Name_Chang);
                                        // Create_Time is turned into text with the server's
                                        // current culture, so the date format in the page follows
                                        // the host's regional settings.
                                        strRequestUrl = strRequestUrl.Replace("Create_Time_data", New_L[i].Create_Time.ToString());

                                        // Get_Str supplies the stored body HTML, which is inserted
                                        // whole. These classes are not split into pages, so any
                                        // page-break tag in the body remains in the output as
                                        // text.
                                        string strzhubu = repMain.Get_Str(New_L[i].News_ID);
                                        strRequestUrl = strRequestUrl.Replace("Memory_Html_data", strzhubu);


                                        if (strLinkArry.Length > 0)
                                        {
                                            // When the folder exists the old file is deleted
                                            // first, because File.AppendText adds to an existing
                                            // file rather than replacing it. File.Delete does
                                            // nothing when the file is absent. When the folder is
                                            // missing it is created, so the write below has a
                                            // place to go.
                                            if (Directory.Exists(HttpContext.Current.Server.MapPath("/news/" + strLinkArry[strLinkArry.Length - 2].ToString())))
                                            {
                                                File.Delete(HttpContext.Current.Server.MapPath("/news/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strLinkArry[strLinkArry.Length - 1].ToString()));
                                            }
                                            else
                                            {
                                                Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/news/" + strLinkArry[strLinkArry.Length - 2].ToString()));
                                            }

                                            // WriteLine adds a line break after the page. Flush
                                            // and Close release the file handle before the next
                                            // record, which may target the same folder or, with a
                                            // repeated Link, the same file.
                                            StreamWriter sw1 = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/news/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strLinkArry[strLinkArry.Length - 1].ToString()));
                                            sw1.WriteLine(strRequestUrl);
                                            sw1.Flush();
                                            sw1.Close();
                                        }
                                    }
                                    else//其他生成
                                    {
                                        #region 早期初始化操作，遗留到现在，先保留
                                        //生成HTML
                                        string strLink = New_L[i].Link;
                                        // The second strategy splits the body on the page-break
                                        // tag and renders each piece with toshownews.
                                        // RemoveEmptyEntries drops empty pieces, so a leading or
                                        // doubled tag does not make a blank page. toshownews
                                        // splits the same way, which keeps the page numbers here
                                        // aligned with its pieces. An empty body yields no pieces
                                        // and no file.
                                        string strzhubu = repMain.Get_Str(New_L[i].News_ID);
                                        string[] body = strzhubu.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                                        if (body.Length > 0)
                                        {
                                            string[] strLinkArry = strLink.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                                            for (int j = 0; j < body.Length; j++)
                                            {
                                                // The Link without .html is the base that toshownews
                                                // hands to the pager, so /news/x/123.html becomes
                                                // /news/x/123 and page links can be built from it.
                                                string aa = strLink.Replace(".html", "");

                                                string strRequestUrl = "";
                                                try
                                                {
                                                    // Pages are numbered from 1, so loop index j maps to
                                                    // page j+1 and toshownews picks piece body[j].
                                                    int temppage = j + 1;
                                                    strRequestUrl = toshownews(New_L[i].News_ID.ToString(), temppage.ToString(), aa);
                                                }
                                                catch
                                                {
                                                    // getURL here still holds whatever address the last
                                                    // fetch in this request set, or the empty string if
                                                    // none ran, because toshownews does not change it.
                                                    context.Response.Write("{\"info\":\"" + New_L[i].News_ID + "生成失败,第" + i + "条数据," + getURL + "\",\"status\":\"n\"}");
                                                    return;
                                                }


                                                if (strLinkArry.Length > 0)
                                                {
                                                    string strName = "";
                                                    // Page 1 keeps the plain file name and page n gets
                                                    // _n before .html. With three pieces and file
                                                    // 123.html the files are 123.html, 123_2.html and
                                                    // 123_3.html. Stripping .html and adding it back is
                                                    // what puts the suffix in front of the extension.
                                                    if (j == 0)
                                                    {
                                                        strName = strLinkArry[strLinkArry.Length - 1].ToString().Replace(".html", "") + ".html";
                                                    }
                                                    else
                                                    {
                                                        strName = strLinkArry[strLinkArry.Length - 1].ToString().Replace(".html", "") + "_" + (j + 1) + ".html";
                                                    }
                                                    if (Directory.Exists(HttpContext.Current.Server.MapPath("/news/" + strLinkArry[strLinkArry.Length - 2].ToString())))
                                                    {
                                                        File.Delete(HttpContext.Current.Server.MapPath("/news/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strName));
                                                    }
                                                    else
                                                    {
                                                        Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/news/" + strLinkArry[strLinkArry.Length - 2].ToString()));
                                                    }

                                                    StreamWriter sw1 = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/news/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strName));
                                                    sw1.WriteLine(strRequestUrl);
                                                    sw1.Flush();
                                                    sw1.Close();

                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                    #endregion
                                }
                                else//正常静态页生成
                                {
                                    //手机图片新闻生成特殊出来的
                                    if (New_L[i].News_Class_ID == 54 || New_L[i].News_Class_ID == 55 || New_L[i].News_Class_ID == 56)
                                    {

                                        string strnews_id = New_L[i].News_ID.ToString();

                                        // The new folder is the 4-digit year followed by the
                                        // unpadded month, so month 3 adds one digit and month 11
                                        // adds two. Update runs before the fetch, so if the fetch
                                        // fails the record already holds this Link, and a later
                                        // run handles it through the existing-link branch above.
                                        New_L[i].Link = "/news/" + DateTime.Now.Year + DateTime.Now.Month + "/" + strnews_id + ".html";
                                        repNews.Update(New_L[i]);

                                        string strPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + "html/news/" + DateTime.Now.Year + DateTime.Now.Month + "/";
                                        if (!Directory.Exists(strPath))
                                        {
                                            Directory.CreateDirectory(strPath);
                                        }

                                        string strRequestUrl = "";
                                        try
                                        {
                                            string v_ip = "";
                                            // Same address choice as the existing-link branch,
                                            // except that outside domain mode the base is
                                            // Site_Domain plus /ershou/news_detail/ instead of the
                                            // request host.
                                            if (Sys_Config.If_Domain)
                                            {
                                                if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                                {
                                                    v_ip = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/news_detail/";
                                                }
                                                else
                                                {
                                                    v_ip = Sys_Config.Site_Domain.Replace("www.", "ershou.") + "/news_detail/";
                                                }
                                            }
                                            else
                                            {
                                                v_ip = Sys_Config.Site_Domain + "/ershou/news_detail/";
                                            }

                                            getURL = v_ip;
                                            System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(v_ip);
                                            httpReq.Timeout = 30000;
                                            httpReq.Headers.Set("Pragma", "no-cache");
                                            System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse();
                                            Stream respStream = httpResp.GetResponseStream();
                                            Encoding encoding = Encoding.GetEncoding("utf-8");
                                            StreamReader streamReader = new StreamReader(respStream, encoding);
                                            strRequestUrl = streamReader.ReadToEnd();
                                        }
                                        catch
                                        {
                                            context.Response.Write("{\"info\":\"" + New_L[i].News_ID + "生成失败,第" + i + "条数据," + getURL + "\",\"status\":\"n\"}");
                                            return;
                                        }

                                        // Title, time and body are substituted into the shared
                                        // fetched page in the same way as in the existing-link
                                        // branch.
                                        strRequestUrl = strRequestUrl.Replace("Item_Name_Chang_data", New_L[i].Item_Name_Chang);
                                        strRequestUrl = strRequestUrl.Replace("Create_Time_data", New_L[i].Create_Time.ToString());

                                        string strzhubu = repMain.Get_Str(New_L[i].News_ID);
                                        strRequestUrl = strRequestUrl.Replace("Memory_Html_data", strzhubu);

                                        // The file name is the News_ID, matching the Link saved
                                        // above, so the stored Link and the file written here name
                                        // the same path.
                                        StreamWriter sw = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/news/" + DateTime.Now.Year + DateTime.Now.Month + "/" + strnews_id + ".html"));
                                        sw.WriteLine(strRequestUrl);
                                        sw.Flush();
                                        sw.Close();
                                    }
                                    else
                                    {
                                        #region 早期初始化操作，遗留到现在，先保留
                                        string strnews_id = New_L[i].News_ID.ToString();

                                        // The Link update and the folder creation both wait until
                                        // the body gives at least one page. A record with an empty
                                        // body keeps its empty Link and is picked up again by the
                                        // next run.
                                        string strzhubu = repMain.Get_Str(New_L[i].News_ID);
                                        string[] body = strzhubu.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                                        if (body.Length > 0)
                                        {
                                            New_L[i].Link = "/news/" + DateTime.Now.Year + DateTime.Now.Month + "/" + strnews_id + ".html";
                                            repNews.Update(New_L[i]);

                                            // The folder is created once before the page loop.
                                            // When the application sits at the site root this maps
                                            // to the same folder that the writes below use.
                                            string strPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + "news/" + DateTime.Now.Year + DateTime.Now.Month + "/";
                                            if (!Directory.Exists(strPath))
                                            {
                                                Directory.CreateDirectory(strPath);
                                            }

                                            for (int j = 0; j < body.Length; j++)
                                            {
                                                // a is the file name for page j+1: the News_ID alone
                                                // on the first page and News_ID_n on later ones, for
                                                // example 123.html and then 123_2.html.
                                                string a = strnews_id;
                                                if (j == 0)
                                                {
                                                    a += ".html";
                                                }
                                                else
                                                {
                                                    a += "_" + (j + 1) + ".html";
                                                }
                                                // strLink is the saved Link without .html, passed to
                                                // toshownews as the pager base so that page links
                                                // point at the files written in this loop.
                                                string strLink = "/news/" + DateTime.Now.Year + DateTime.Now.Month + "/" + strnews_id;
                                                string strRequestUrl = "";
                                                try
                                                {
                                                    int temppage = j + 1;
                                                    strRequestUrl = toshownews(New_L[i].News_ID.ToString(), temppage.ToString(), strLink);
                                                }
                                                catch
                                                {
                                                    context.Response.Write("{\"info\":\"" + New_L[i].News_ID + "生成失败,第" + i + "条数据," + getURL + "\",\"status\":\"n\"}");
                                                    return;
                                                }
                                                // Each page goes to its own file in the month folder
                                                // named by a.
                                                StreamWriter sw1 = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/news/" + DateTime.Now.Year + DateTime.Now.Month + "/" + a));
                                                sw1.WriteLine(strRequestUrl);
                                                sw1.Flush();
                                                sw1.Close();
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                            catch
                            {
                                // The outer catch covers everything else that can fail for one
                                // record, such as repository errors, a Link with too few segments
                                // or file system errors. Like the inner catches it ends the whole
                                // run.
                                context.Response.Write("{\"info\":\"" + New_L[i].News_ID + "生成失败,第" + i + "条数据," + getURL + "\",\"status\":\"n\"}");
                                return;
                            }
                        }
                        // Success is written only after every record in the range has been handled
                        // without an exception.
                        context.Response.Write("{\"info\":\"生成成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        // An empty list is also reported as success, with nothing written.
                        context.Response.Write("{\"info\":\"生成成功\",\"status\":\"y\"}");
                    }
                }
                #endregion
                #region Html_tupian 图片生成
                //--图片生成
                if (context.Request["type"].ToString() == "Html_tupian")
                {
                    //生成html
                    string News_Class_ID = context.Request["News_Class_ID"].ToString();
                    // Picture generation reads only num and always starts at the first record;
                    // this branch has no beginnum.
                    int intNum = Convert.ToInt32(context.Request["num"].ToString());
                    List<Auto_News> New_L = new List<Auto_News>();
                    if (News_Class_ID != "")
                    {
                        New_L = repNews.Get_News_Class(99999, Convert.ToInt32(News_Class_ID));
                    }
                    else
                    {
                        // With no class ID, all photo-type records are taken.
                        New_L = repNews.Sele_News_type_All("photo");
                    }

                    if (intNum > New_L.Count)
                    {
                        intNum = New_L.Count;
                    }
                    if (New_L.Count > 0)
                    {
                        for (int i = 0; i < intNum; i++)
                        {
                            // toshowtupian returns an empty string on success and a complete JSON
                            // error on failure. A non-empty result is written as the response and
                            // the loop stops, leaving the remaining records untouched.
                            string word = toshowtupian(New_L[i].News_ID.ToString());
                            if (word != "")
                            {
                                context.Response.Write(word);
                                return;
                            }
                        }

                    }
                    context.Response.Write("{\"info\":\"生成成功\",\"status\":\"y\"}");

                }
                #endregion
                #region Html_video视频生成

                //--视频生成
                if (context.Request["type"].ToString() == "Html_video")
                {
                    //生成html
                    string News_Class_ID = context.Request["News_Class_ID"].ToString();
                    int intNum = Convert.ToInt32(context.Request["num"].ToString());
                    List<Auto_News> New_L = new List<Auto_News>();
                    string getURL = "";
                    if (News_Class_ID != "")
                    {
                        // The class lookup passes 9999 here where the news branches pass 99999;
                        // the value is handed to Get_News_Class as it stands.
                        New_L = repNews.Get_News_Class(9999, Convert.ToInt32(News_Class_ID));
                    }
                    else
                    {
                        New_L = repNews.Sele_News_type_All("video");
                    }

                    if (intNum > New_L.Count)
                    {
                        intNum = New_L.Count;
                    }

                    if (New_L.Count > 0)
                    {
                        for (int i = 0; i < intNum; i++)
                        {
                            // An existing Link means the pages are rebuilt under /html/video from
                            // the Link's last two segments; an empty one means a new /html/video
                            // month path is assigned and saved.
                            if (New_L[i].Link != null && New_L[i].Link != "")
                            {
                                #region 早期初始化操作，遗留到现在，先保留
                                string strLink = New_L[i].Link;
                                string strzhubu = repMain.Get_Str(New_L[i].News_ID);
                                // The video body is split on the page-break tag like news, and the
                                // number of pieces sets how many files are written for the record.
                                string[] body = strzhubu.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                                if (body.Length > 0)
                                {
                                    string[] strLinkArry = strLink.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                                    for (int j = 0; j < body.Length; j++)
                                    {
                                        string aa = strLink.Replace(".html", "");

                                        string strRequestUrl = "";
                                        try
                                        {
                                            string v_ip = "";
                                            if (Sys_Config.If_Domain)
                                            {
                                                if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                                {
                                                    v_ip = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/video/Showvideo?News_ID=" + New_L[i].News_ID;
                                                }
                                                else
                                                {
                                                    v_ip = Sys_Config.Site_Domain.Replace("www.", "video.") + "/Showvideo?News_ID=" + New_L[i].News_ID;
                                                }
                                            }
                                            else
                                            {
                                                v_ip = Sys_Config.Site_Domain + "/video/Showvideo?News_ID=" + New_L[i].News_ID;
                                            }

                                            getURL = v_ip;
                                            System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(v_ip);
                                            httpReq.Timeout = 30000;
                                            httpReq.Headers.Set("Pragma", "no-cache");
                                            System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse();
                                            Stream respStream = httpResp.GetResponseStream();
                                            Encoding encoding = Encoding.GetEncoding("utf-8");
                                            StreamReader streamReader = new StreamReader(respStream, encoding);
                                            strRequestUrl = streamReader.ReadToEnd();
                                        }
                                        catch
                                        {
                                            context.Response.Write("{\"info\":\"" + New_L[i].News_ID + "生成失败,第" + i + "条数据," + getURL + "\",\"status\":\"n\"}");
                                            return;
                                        }

                                        if (strLinkArry.Length > 0)
                                        {
                                            string strName = "";
                                            if (j == 0)
                                            {
                                                strName = strLinkArry[strLinkArry.Length - 1].ToString().Replace(".html", "") + ".html";
                                            }
                                            else
                                            {
                                                strName = strLinkArry[strLinkArry.Length - 1].ToString().Replace(".html", "") + "_" + (j + 1) + ".html";
                                            }

                                            // Existing video pages go under /html/video rather
                                            // than /news, and only the folder and file segments of
                                            // Link are used, as in the news branches.
                                            if (Directory.Exists(HttpContext.Current.Server.MapPath("/html/video/" + strLinkArry[strLinkArry.Length - 2].ToString())))
                                            {
                                                File.Delete(HttpContext.Current.Server.MapPath("/html/video/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strName));
                                            }
                                            else
                                            {
                                                Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/html/video/" + strLinkArry[strLinkArry.Length - 2].ToString()));
                                            }

                                            StreamWriter sw1 = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/video/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strName));
                                            sw1.WriteLine(strRequestUrl);
                                            sw1.Flush();
                                            sw1.Close();
                                        }
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                #region 早期初始化操作，遗留到现在，先保留
                                string strnews_id = New_L[i].News_ID.ToString();


                                string strzhubu = repMain.Get_Str(New_L[i].News_ID);
                                string[] body = strzhubu.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                                if (body.Length > 0)
                                {
                                    // The new Link is saved only when the body has at least one
                                    // piece and before any fetch, so a failed fetch still leaves
                                    // it saved for the next run.
                                    New_L[i].Link = "/html/video/" + DateTime.Now.Year + DateTime.Now.Month + "/" + strnews_id + ".html";
                                    repNews.Update(New_L[i]);

                                    string strPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + "html/video/" + DateTime.Now.Year + DateTime.Now.Month + "/";
                                    if (!Directory.Exists(strPath))
                                    {
                                        Directory.CreateDirectory(strPath);
                                    }

                                    for (int j = 0; j < body.Length; j++)
                                    {
                                        string a = strnews_id;
                                        if (j == 0)
                                        {
                                            a += ".html";
                                        }
                                        else
                                        {
                                            a += "_" + (j + 1) + ".html";
                                        }
                                        string strRequestUrl = "";
                                        try
                                        {
                                            string v_ip = "";
                                            if (Sys_Config.If_Domain)
                                            {
                                                if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                                {
                                                    v_ip = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/video/Showvideo?News_ID=" + New_L[i].News_ID;
                                                }
                                                else
                                                {
                                                    v_ip = Sys_Config.Site_Domain.Replace("www.", "video.") + "/Showvideo?News_ID=" + New_L[i].News_ID;
                                                }
                                            }
                                            else
                                            {
                                                v_ip = Sys_Config.Site_Domain + "/video/Showvideo?News_ID=" + New_L[i].News_ID;
                                            }

                                            getURL = v_ip;
                                            System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(v_ip);
                                            httpReq.Timeout = 30000;
                                            httpReq.Headers.Set("Pragma", "no-cache");
                                            System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse();
                                            Stream respStream = httpResp.GetResponseStream();
                                            Encoding encoding = Encoding.GetEncoding("utf-8");
                                            StreamReader streamReader = new StreamReader(respStream, encoding);
                                            strRequestUrl = streamReader.ReadToEnd();
                                        }
                                        catch
                                        {
                                            context.Response.Write("{\"info\":\"" + New_L[i].News_ID + "生成失败,第" + i + "条数据," + getURL + "\",\"status\":\"n\"}");
                                            return;
                                        }

                                        // Each page file is named by a, in the month folder
                                        // created above.
                                        StreamWriter sw1 = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/video/" + DateTime.Now.Year + DateTime.Now.Month + "/" + a));
                                        sw1.WriteLine(strRequestUrl);
                                        sw1.Flush();
                                        sw1.Close();
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    // Written whenever the loop finishes, including when the list is empty.
                    context.Response.Write("{\"info\":\"生成成功\",\"status\":\"y\"}");

                }
                #endregion
                #region Html_ershou二手车生成

                //--二手车生成
                if (context.Request["type"].ToString() == "Html_ershou")
                {
                    //生成html
                    string News_Class_ID = context.Request["News_Class_ID"].ToString();
                    int intNum = Convert.ToInt32(context.Request["num"].ToString());
                    List<Auto_2car> New_L = new List<Auto_2car>();
                    string getURL = "";
                    // The list is loaded only when News_Class_ID is empty; any other value leaves
                    // it empty, and the branch reports success without writing anything. The value
                    // must still be present, since ToString on a missing one throws.
                    if (News_Class_ID == "")
                    {
                        New_L = repAuto2car.Get_Auto_2car_list_all(99999);
                    }
                    if (intNum > New_L.Count)
                    {
                        intNum = New_L.Count;
                    }
                    if (New_L.Count > 0)
                    {
                        for (int i = 0; i < intNum; i++)
                        {
                            // Html_Path plays the role that Link has for news: present means
                            // rebuild in place, absent means assign a month path and save it
                            // through Update_Html_Path.
                            if (New_L[i].Html_Path != null && New_L[i].Html_Path != "")
                            {
                                #region 二手车列表
                                //挨个项目生成
                                if (New_L[i].If_Company)
                                {
                                    // If_Company chooses the page source: company_car when true,
                                    // detail when false. The two tests are complementary, so
                                    // exactly one block runs for each record.
                                    string strLink = New_L[i].Html_Path;
                                    // Only the last two segments of Html_Path are used, under
                                    // /html/ershou/. This branch has no surrounding catch, so a
                                    // one-segment path that makes the Length-2 index throw, or any
                                    // file error, leaves ProcessRequest as an exception.
                                    string[] strLinkArry = strLink.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                                    string strRequestUrl1 = "";
                                    try
                                    {
                                        string v_ip = "";
                                        if (Sys_Config.If_Domain)
                                        {
                                            if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                            {
                                                v_ip = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/company_car?id=" + New_L[i].ID;
                                            }
                                            else
                                            {
                                                v_ip = Sys_Config.Site_Domain.Replace("www.", "ershou.") + "/company_car?id=" + New_L[i].ID;
                                            }
                                        }
                                        else
                                        {
                                            v_ip = Sys_Config.Site_Domain + "/ershou/company_car?id=" + New_L[i].ID;
                                        }

                                        getURL = v_ip;
                                        System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(v_ip);
                                        httpReq.Timeout = 30000;
                                        httpReq.Headers.Set("Pragma", "no-cache");
                                        System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse();
                                        Stream respStream = httpResp.GetResponseStream();
                                        Encoding encoding = Encoding.GetEncoding("utf-8");
                                        StreamReader streamReader = new StreamReader(respStream, encoding);
                                        strRequestUrl1 = streamReader.ReadToEnd();
                                    }
                                    catch
                                    {
                                        // Second-hand car failures report the record ID and the
                                        // address, without the loop index.
                                        context.Response.Write("{\"info\":\"" + New_L[i].ID + "生成失败," + getURL + "\",\"status\":\"n\"}");
                                        return;
                                    }
                                    if (Directory.Exists(HttpContext.Current.Server.MapPath("/html/ershou/" + strLinkArry[strLinkArry.Length - 2].ToString())))
                                    {
                                        File.Delete(HttpContext.Current.Server.MapPath("/html/ershou/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strLinkArry[strLinkArry.Length - 1].ToString()));
                                    }
                                    else
                                    {
                                        Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/html/ershou/" + strLinkArry[strLinkArry.Length - 2].ToString()));
                                    }
                                    StreamWriter sw1 = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strLinkArry[strLinkArry.Length - 1].ToString()));
                                    sw1.WriteLine(strRequestUrl1);
                                    sw1.Flush();
                                    sw1.Close();

                                }
                                //单个项目生成也生成
                                if (!New_L[i].If_Company)
                                {
                                    string strLink = New_L[i].Html_Path;
                                    string[] strLinkArry = strLink.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                                    string strRequestUrl1 = "";
                                    try
                                    {
                                        string v_ip = "";
                                        if (Sys_Config.If_Domain)
                                        {
                                            if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                            {
                                                v_ip = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/detail?id=" + New_L[i].ID;
                                            }
                                            else
                                            {
                                                v_ip = Sys_Config.Site_Domain.Replace("www.", "ershou.") + "/detail?id=" + New_L[i].ID;
                                            }
                                        }
                                        else
                                        {
                                            v_ip = Sys_Config.Site_Domain + "/ershou/detail?id=" + New_L[i].ID;
                                        }

                                        getURL = v_ip;
                                        System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(v_ip);
                                        httpReq.Timeout = 30000;
                                        httpReq.Headers.Set("Pragma", "no-cache");
                                        System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse();
                                        Stream respStream = httpResp.GetResponseStream();
                                        Encoding encoding = Encoding.GetEncoding("utf-8");
                                        StreamReader streamReader = new StreamReader(respStream, encoding);
                                        strRequestUrl1 = streamReader.ReadToEnd();
                                    }
                                    catch
                                    {
                                        context.Response.Write("{\"info\":\"" + New_L[i].ID + "生成失败," + getURL + "\",\"status\":\"n\"}");
                                        return;
                                    }
                                    if (Directory.Exists(HttpContext.Current.Server.MapPath("/html/ershou/" + strLinkArry[strLinkArry.Length - 2].ToString())))
                                    {
                                        File.Delete(HttpContext.Current.Server.MapPath("/html/ershou/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strLinkArry[strLinkArry.Length - 1].ToString()));
                                    }
                                    else
                                    {
                                        Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/html/ershou/" + strLinkArry[strLinkArry.Length - 2].ToString()));
                                    }
                                    StreamWriter sw1 = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + strLinkArry[strLinkArry.Length - 2].ToString() + "/" + strLinkArry[strLinkArry.Length - 1].ToString()));
                                    sw1.WriteLine(strRequestUrl1);
                                    sw1.Flush();
                                    sw1.Close();
                                }
                                #endregion
                            }
                            else
                            {
                                #region 二手车页面
                                //挨个项目生成
                                if (New_L[i].If_Company)
                                {
                                    string strnews_id = New_L[i].ID.ToString();

                                    // The new path is the month folder plus the record ID, saved
                                    // before the fetch in the same order as the news branches.
                                    New_L[i].Html_Path = "/html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/" + strnews_id + ".html";
                                    repAuto2car.Update_Html_Path(New_L[i]);

                                    string strPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + "html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/";
                                    if (!Directory.Exists(strPath))
                                    {
                                        Directory.CreateDirectory(strPath);
                                    }

                                    string strRequestUrl = "";
                                    try
                                    {
                                        string v_ip = "";
                                        if (Sys_Config.If_Domain)
                                        {
                                            if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                            {
                                                v_ip = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/company_car?id=" + New_L[i].ID;
                                            }
                                            else
                                            {
                                                v_ip = Sys_Config.Site_Domain.Replace("www.", "ershou.") + "/company_car?id=" + New_L[i].ID;
                                            }
                                        }
                                        else
                                        {
                                            v_ip = Sys_Config.Site_Domain + "/ershou/company_car?id=" + New_L[i].ID;
                                        }

                                        getURL = v_ip;
                                        System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(v_ip);
                                        httpReq.Timeout = 30000;
                                        httpReq.Headers.Set("Pragma", "no-cache");
                                        System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse();
                                        Stream respStream = httpResp.GetResponseStream();
                                        Encoding encoding = Encoding.GetEncoding("utf-8");
                                        StreamReader streamReader = new StreamReader(respStream, encoding);
                                        strRequestUrl = streamReader.ReadToEnd();
                                    }
                                    catch
                                    {
                                        context.Response.Write("{\"info\":\"" + New_L[i].ID + "生成失败," + getURL + "\",\"status\":\"n\"}");
                                        return;
                                    }

                                    // The file written matches the Html_Path saved above.
                                    StreamWriter sw = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/" + strnews_id + ".html"));
                                    sw.WriteLine(strRequestUrl);
                                    sw.Flush();
                                    sw.Close();
                                }
                                //单个项目生成也生成
                                if (!New_L[i].If_Company)
                                {
                                    string strnews_id = New_L[i].ID.ToString();

                                    New_L[i].Html_Path = "/html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/" + strnews_id + ".html";
                                    repAuto2car.Update_Html_Path(New_L[i]);

                                    string strPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + "html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/";
                                    if (!Directory.Exists(strPath))
                                    {
                                        Directory.CreateDirectory(strPath);
                                    }

                                    string strRequestUrl = "";
                                    try
                                    {
                                        string v_ip = "";
                                        if (Sys_Config.If_Domain)
                                        {
                                            if (HttpContext.Current.Request.Url.Host.ToString() == "localhost")
                                            {
                                                v_ip = "http://" + HttpContext.Current.Request.Url.Host.ToString() + "/ershou/detail?id=" + New_L[i].ID;
                                            }
                                            else
                                            {
                                                v_ip = Sys_Config.Site_Domain.Replace("www.", "ershou.") + "/detail?id=" + New_L[i].ID;
                                            }
                                        }
                                        else
                                        {
                                            v_ip = Sys_Config.Site_Domain + "/ershou/detail?id=" + New_L[i].ID;
                                        }

                                        getURL = v_ip;
                                        System.Net.HttpWebRequest httpReq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(v_ip);
                                        httpReq.Timeout = 30000;
                                        httpReq.Headers.Set("Pragma", "no-cache");
                                        System.Net.HttpWebResponse httpResp = (System.Net.HttpWebResponse)httpReq.GetResponse();
                                        Stream respStream = httpResp.GetResponseStream();
                                        Encoding encoding = Encoding.GetEncoding("utf-8");
                                        StreamReader streamReader = new StreamReader(respStream, encoding);
                                        strRequestUrl = streamReader.ReadToEnd();
                                    }
                                    catch
                                    {
                                        context.Response.Write("{\"info\":\"" + New_L[i].ID + "生成失败," + getURL + "\",\"status\":\"n\"}");
                                        return;
                                    }
                                    StreamWriter sw = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/ershou/" + DateTime.Now.Year + DateTime.Now.Month + "/" + strnews_id + ".html"));
                                    sw.WriteLine(strRequestUrl);
                                    sw.Flush();
                                    sw.Close();
                                }
                                #endregion
                            }
                        }
                    }
                    // Reported after the loop, including when the list was empty or never loaded.
                    context.Response.Write("{\"info\":\"生成成功\",\"status\":\"y\"}");

                }
                #endregion
                #region Html_ershou_Brand二手车品牌
                //--二手车品牌生成
                if (context.Request["type"].ToString() == "Html_ershou_Brand")
                {
                    string strBrand_All = "";
                    string strBrand_All_ID = "";
                    // The two lists are flattened separately into bar-terminated strings: items A
                    // and B give A|B| with a trailing bar, and an empty list gives an empty
                    // string.
                    List<string> lBrand = repCarBrand.Sele_Brand_pp_2car();
                    List<string> l = repCarBrand.Sele_Brand_pp_2carBrand_ID();
                    for (int i = 0; i < lBrand.Count; i++)
                    {
                        strBrand_All += lBrand[i].ToString() + "|";
                    }
                    for (int i = 0; i < l.Count; i++)
                    {
                        strBrand_All_ID += l[i].ToString() + "|";
                    }
                    // The strings overwrite fields on the configuration object read at the start
                    // of the request, and Update_Site_ershou_Brand persists them.
                    Sys_Config.Site_ershou_Brand = strBrand_All;
                    Sys_Config.Site_ershou_Brand_ID = strBrand_All_ID;
                    repSys.Update_Site_ershou_Brand(Sys_Config);

                    context.Response.Write("{\"info\":\"生成成功\",\"status\":\"y\"}");
                }
                #endregion
                #region 其他
                if (context.Request["type"].ToString() == "EFCTP")
                {
                    // Builds a SQL Server connection string from the ip, name, username and
                    // password values, passes it through rep.Encrypt and writes the result as the
                    // response body. A missing value throws on ToString. Nothing is stored by this
                    // branch.
                    Rep_Auto_Public rep = new Rep_Auto_Public();
                    //生成数据库连接字符串
                    string ip = context.Request["ip"].ToString();
                    string username = context.Request["username"].ToString();
                    string password = context.Request["password"].ToString();
                    string name = context.Request["name"].ToString();
                    ip = "Data Source=" + ip + ";Initial Catalog=" + name + ";Integrated Security=false;MultipleActiveResultSets=TRUE;User ID=" + username + ";password=" + password;
                    ip = rep.Encrypt(ip);
                    context.Response.Write(ip);
                }
                if (context.Request["type"].ToString() == "News_Class_count")
                {
                    Rep_Auto_News rep = new Rep_Auto_News();
                    //读取某栏目有多少个新闻
                    string News_Class_ID = context.Request["News_Class_ID"].ToString();
                    // The class ID goes to Get_News_Count as a string without conversion, and the
                    // reply is plain text rather than JSON.
                    int Count = rep.Get_News_Count(News_Class_ID);
                    context.Response.Write("共有 " + Count + "条");

                }
                #endregion
            }
        }
        #region 新闻内容页生成
        /// <summary>
        /// 生成新闻内容页的函数
        /// </summary>
        public string toshownews(string strNews_ID, string strpage, string strhtmlurl)
        {
            #region 创建接口
            // Each call builds its own repositories and reads the advertising, configuration and
            // social settings again, so rendering a three-page article repeats these reads three
            // times.
            Rep_Auto_Advertising repAuto_Advertising = new Rep_Auto_Advertising();
            Auto_Advertising Adver = repAuto_Advertising.Sele_Advertising();

            Rep_Auto_Sys_Config repsys_Config = new Rep_Auto_Sys_Config();
            Auto_Sys_Config Sys_Config = repsys_Config.Sele_Config();

            Rep_Auto_News rep_Auto_News = new Rep_Auto_News();
            Rep_Auto_News_Class rep_Auto_News_Class = new Rep_Auto_News_Class();
            Rep_Auto_News_Main rep_Auto_News_Main = new Rep_Auto_News_Main();

            Rep_Tools rep_Tools = new Rep_Tools();

            Rep_Auto_Public rep_Auto_Public = new Rep_Auto_Public();

            Rep_Auto_News_Company repCompany = new Rep_Auto_News_Company();
            Rep_Auto_News_Car repCar = new Rep_Auto_News_Car();
            Rep_Auto_Car_Brand repBrand = new Rep_Auto_Car_Brand();
            Rep_Auto_Can_Shu repCan_Shu = new Rep_Auto_Can_Shu();
            Rep_Auto_Company_Info repauto_Company_Info = new Rep_Auto_Company_Info();
            Rep_Auto_Area rep_Auto_Area = new Rep_Auto_Area();
            Rep_Auto_Class rep_Auto_Class = new Rep_Auto_Class();

            Rep_Auto_2car repAuto_2car = new Rep_Auto_2car();

            Rep_Auto_Sys_Wei_Bo rep_Auto_Sys_Wei_Bo = new Rep_Auto_Sys_Wei_Bo();
            Auto_Sys_Wei_Bo WeiBo = rep_Auto_Sys_Wei_Bo.Sele();
            Rep_Auto_Public repPublic = new Rep_Auto_Public();
            #endregion
            #region  赋值
            int intNews_ID = Convert.ToInt32(strNews_ID);
            // A News_ID with no record, or a class without a matching parent, makes the lookups
            // here throw. The callers in ProcessRequest wrap this method in try/catch and turn any
            // exception into a failure reply.
            Auto_News News_E = rep_Auto_News.Sele_entity_by_ID(intNews_ID);
            //当前新闻栏目
            Auto_News_Class News_Class = rep_Auto_News_Class.Sele_News_Class_By_ID(News_E.News_Class_ID);
            //顶级栏目
            Auto_News_Class News_Class_Pid = rep_Auto_News_Class.Sele_News_Class_By_ID(Convert.ToInt32(News_Class.Pid));


            string newslistUrl = "/news/list/";
            // The page defaults to 1 when strpage is null or empty; a non-numeric value throws in
            // Convert.ToInt32.
            int strpagecount = 1;
            string htmlurl = "";
            if (strpage != null && strpage != "")
            {
                strpagecount = Convert.ToInt32(strpage);
            }
            if (strhtmlurl != null && strhtmlurl != "")
            {
                htmlurl = strhtmlurl;
            }
            string keywords_html = "";
            if (News_E.News_Key != null)
            {
                keywords_html = News_E.News_Key;
            }


            string strMemory_Html = rep_Auto_News_Main.Get_Str(Convert.ToInt32(strNews_ID));
            // The meta description is Memo_Sum when it has text. Otherwise the body is stripped of
            // HTML and cut to its first 99 characters when longer than 100: a 150-character text
            // keeps 99, while one of exactly 100 stays whole.
            string description_html = "";
            if (News_E.Memo_Sum != null)
            {
                if (News_E.Memo_Sum != "")
                {
                    description_html = News_E.Memo_Sum;
                }
                else
                {
                    description_html = rep_Tools.stripHtml(strMemory_Html);
                    if (description_html.Length > 100)
                    {
                        description_html = description_html.Substring(0, 99);
                    }
                }
            }
            else
            {
                description_html = rep_Tools.stripHtml(strMemory_Html);
                if (description_html.Length > 100)
                {
                    description_html = description_html.Substring(0, 99);
                }
            }

            //$page_info 分页代码
            string mypage_html = "";
            //$page_info 分页状态
            string mypage_info = "";

            string Memory_Html_info = "";
            // An empty body leaves Memory_Html_info, the pager and the hint empty, and their
            // template tokens are removed.
            if (strMemory_Html != "")
            {
                string[] body = strMemory_Html.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                // The page number picks one piece: page 2 of a three-piece body returns body[1]. A
                // page past the last piece throws IndexOutOfRangeException, which the caller
                // reports as a failure.
                Memory_Html_info = body[strpagecount - 1].ToString();
                //获取总页数
                int pagebody = body.Length;
                // pagepara carries the News_ID as an extra query fragment for mypage_content,
                // which also receives htmlurl, the total number of pieces, the current page and
                // the constant 1.
                string pagepara = "&News_ID=" + strNews_ID;
                // The pager and the arrow-key hint appear only for articles with more than one
                // piece.
                if (body.Length > 1)
                {
                    mypage_html = repPublic.mypage_content(htmlurl, pagepara, pagebody, strpagecount, 1);
                    mypage_info = "<p style=\"font:normal 12px/12px normal;padding:4px 0;color:#999;text-align:center; margin-bottom:30px; font-family:宋体;\">提示：支持键盘“←&nbsp;→”键翻页</p>";
                }
            }
            //car_News_info 车型资讯
            string car_News_info = "";

            //car_News_info_auto2car 车型二手车
            string ershou_list = "";

            //关联车商微博
            string news_tj_info = "";
            //插入默认经销商，有热门车型的时候显示
            string news_dealer = "";
            //右侧相关推荐车型
            string right_Auto2Car_Info = "";

            //CarID carid
            string CarID = "";


            #region 查找关联车型
            //Brand_Name_html
            string Brand_Name_html = "";
            string car_Logo = "";
            string car_price = "";
            string Brand_Name2 = "";
            string Brand_Logo_html = "";
            string car_Type = "";
            string car_fadongji = "";

            // Get_Car_ID returns a comma-separated list and only its first entry is used, as the
            // brand ID for every car lookup in this method. A null or empty result skips the whole
            // car section, leaving all of its strings empty.
            string strCarID = repCar.Get_Car_ID(Convert.ToInt32(strNews_ID));

            if (strCarID != null && strCarID != "")
            {
                //有车型
                CarID = strCarID;
                string[] arrayCar = strCarID.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                int CarBrandID = Convert.ToInt32(arrayCar[0].ToString());
                Auto_Car_Brand carBrand = repBrand.Sele_Brand_byID(CarBrandID);

                Brand_Name_html = carBrand.Brand_Name;
                if (carBrand.Url4 != null && carBrand.Url4 != "")
                {
                    car_Logo = carBrand.Url4;
                }
                // The price range joins the guide-price column of the first and last rows after
                // sorting on it, so rows of 10, 12 and 15 give 10-15万. With no rows car_price
                // stays empty.
                string strSql = "select * from Auto_Can_Shu where Brand_ID='" + CarBrandID + "' order by 厂商指导价";
                DataTable mytable = repPublic.GetTable(strSql, repPublic.strEFCTP());
                if (mytable.Rows.Count > 0)
                {
                    car_price = mytable.Rows[0]["厂商指导价"].ToString() + "-" + mytable.Rows[mytable.Rows.Count - 1]["厂商指导价"].ToString() + "万";
                }

                //查找车型相关资讯
                strSql = "select top 3 a.* from Auto_News a left join Auto_News_Car b on a.News_ID=b.News_ID  where b.Car_ID='" + CarBrandID + "' and a.News_Class_Pid<>14 and a.News_ID<>" + intNews_ID + " order by a.Create_Time desc";
                // Up to three newest articles linked to the same brand ID, excluding this article
                // and any row whose News_Class_Pid is 14.
                DataTable mytableCar = repPublic.GetTable(strSql, repPublic.strEFCTP());
                if (mytableCar.Rows.Count > 0)
                {
                    for (int i = 0; i < mytableCar.Rows.Count; i++)
                    {
                        // The If_Link cell is compared as lower-cased text with true, which
                        // matches a boolean cell's True. A true row links to Link_Url as it is;
                        // otherwise the relative link column is prefixed with Site_Domain. The
                        // date shows as month月day日.
                        if (Convert.ToString(mytableCar.Rows[i]["If_Link"]).ToLower() == "true")
                        {
                            car_News_info = car_News_info + " <li><span class=note>" + Convert.ToDateTime(mytableCar.Rows[i]["Create_Time"].ToString()).Month + "月" + Convert.ToDateTime(mytableCar.Rows[i]["Create_Time"].ToString()).Day + "日</span><a href='" + mytableCar.Rows[i]["Link_Url"].ToString() + "' title='" + mytableCar.Rows[i]["Item_Name_Chang"].ToString() + "'>" + mytableCar.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                        }
                        else
                        {
                            car_News_info = car_News_info + " <li><span class=note>" + Convert.ToDateTime(mytableCar.Rows[i]["Create_Time"].ToString()).Month + "月" + Convert.ToDateTime(mytableCar.Rows[i]["Create_Time"].ToString()).Day + "日</span><a href='" + Sys_Config.Site_Domain + mytableCar.Rows[i]["link"].ToString() + "' title='" + mytableCar.Rows[i]["Item_Name_Chang"].ToString() + "'>" + mytableCar.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                        }
                    }
                }



                //查找车型相关二手车
                strSql = "select top 6 * from Auto_News a left join Auto_News_Car b on a.News_ID=b.News_ID where b.Car_ID='" + CarBrandID + "' and a.News_ID<>" + intNews_ID + " order by a.Create_Time desc";
                // Up to six newest articles linked to the brand, this article excluded and without
                // the class filter. They fill right_Auto2Car_Info, which later replaces the
                // News_tj_info token.
                DataTable mytable2car = repPublic.GetTable(strSql, repPublic.strEFCTP());
                if (mytable2car.Rows.Count > 0)
                {
                    for (int i = 0; i < mytable2car.Rows.Count; i++)
                    {
                        if (Convert.ToString(mytable2car.Rows[i]["If_Link"]).ToLower() == "true")
                        {
                            right_Auto2Car_Info = right_Auto2Car_Info + " <li><a title=" + mytable2car.Rows[i]["Item_Name_Chang"].ToString() + " href='" + mytable2car.Rows[i]["Link_Url"].ToString() + "'>" + mytable2car.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";

                        }
                        else
                        {
                            right_Auto2Car_Info = right_Auto2Car_Info + " <li><a title=" + mytable2car.Rows[i]["Item_Name_Chang"].ToString() + " href='" + Sys_Config.Site_Domain + mytable2car.Rows[i]["link"].ToString() + "'>" + mytable2car.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";

                        }
                    }
                }

                //查询厂商参数
                List<Auto_Can_Shu> L_Is = repCan_Shu.Get_List(CarBrandID);
                // The level comes from the first parameter row and the engine text from pailiang;
                // an empty list leaves both empty.
                if (L_Is.Count > 0)
                {
                    car_Type = L_Is[0].级别;
                    car_fadongji = repPublic.pailiang(CarBrandID);
                }

                //------二级品牌对应一级品牌显示
                int CarPId = carBrand.Pid;
                // Walks two levels up the brand tree: carBrand.Pid gives the maker whose name
                // becomes Brand_Name2, and that row's Pid gives the top brand whose logo is shown.
                // Only the top level is null-checked; a missing middle row throws on Brand_Name.
                Auto_Car_Brand CarpBrand = repBrand.Sele_Brand_byID(CarPId);
                Brand_Name2 = CarpBrand.Brand_Name;//二级品牌名称
                int CarBrandPId = CarpBrand.Pid;
                Auto_Car_Brand Car1pBrand = repBrand.Sele_Brand_byID(CarBrandPId);
                if (Car1pBrand != null)
                {
                    Brand_Logo_html = "<img src=\"" + Car1pBrand.Brand_Logo_Pic + "\" width=\"40\" height=\"30\" alt=\"\" />";
                }
            }
            #endregion


            #region 查找车商信息
            string User_Pic_Path = "";
            string Company_Name = "";
            string Company_ID = "";
            string Erji_Dns = "";
            string _400_Tel_1 = "";
            string Address = "";
            string Xiao_Shou_Tel = "";


            //Html for join
            string Auto2carjoin = "";

            //品牌下拉
            string strBrand_ID = "";

            //单选品牌
            string Single_Brand = "";


            // district, the colour options and the area options feed both enquiry forms below, so
            // they are read whether or not a dealer is linked.
            string district = rep_Auto_Area.Sele_city_ID(Sys_Config.Area_ID);
            string strColorSelect = rep_Auto_Class.Sele_Color_Select(24);
            string strCityIDOption = rep_Auto_Area.Sele_Area_Select(district);

            // Get_Company_ID returns a comma-separated list; only the first company is used for
            // every dealer field below.
            string Company_ID_Join = repCompany.Get_Company_ID(Convert.ToInt32(strNews_ID));

            if (Company_ID_Join != "" && Company_ID_Join != null)
            {
                string[] arraycar = Company_ID_Join.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                Auto_Company_Info compEntity = repauto_Company_Info.Sele_entity(Convert.ToInt32(arraycar[0].ToString()));
                User_Pic_Path = compEntity.User_Pic_Path;
                if (User_Pic_Path == null)
                {
                    User_Pic_Path = "";
                }
                Company_ID = arraycar[0].ToString();
                Company_Name = compEntity.Company_Name;

                // An opened dealer site uses its own Erji_Dns as the base, with /dealer/ for theme
                // 4 and /vip/ otherwise in the contact link. Without one, domain mode builds a
                // dealer. or vip. subdomain of Site_Domain followed by /User_ID, and path mode
                // builds /dealer/User_ID or /vip/User_ID; the contact link is that base plus
                // /contact.
                if (compEntity.If_Open)
                {
                    Erji_Dns = compEntity.Erji_Dns;
                    if (compEntity.Theme_ID == 4)
                    {
                        news_dealer = Erji_Dns + "/dealer/" + compEntity.User_ID + "/contact";
                    }
                    else
                    {
                        news_dealer = Erji_Dns + "/vip/" + compEntity.User_ID + "/contact";
                    }
                }
                else
                {
                    if (Sys_Config.If_Domain)
                    {
                        if (compEntity.Theme_ID == 4)
                        {
                            Erji_Dns = Sys_Config.Site_Domain.Replace("www.", "dealer.") + "/" + compEntity.User_ID;
                            news_dealer = Erji_Dns + "/contact";
                        }
                        else
                        {
                            Erji_Dns = Sys_Config.Site_Domain.Replace("www.", "vip.") + "/" + compEntity.User_ID;
                            news_dealer = Erji_Dns + "/contact";
                        }
                    }
                    else
                    {
                        if (compEntity.Theme_ID == 4)
                        {
                            Erji_Dns = "/dealer/" + compEntity.User_ID;
                            news_dealer = Erji_Dns + "/contact";
                        }
                        else
                        {
                            Erji_Dns = "/vip/" + compEntity.User_ID;
                            news_dealer = Erji_Dns + "/contact";
                        }
                    }
                }

                // Erji_Dns is the dealer's home link in the nav line; news_dealer, the contact
                // link, later feeds the map link inside the dealer box.
                Auto2carjoin = "推荐经销商：<a target=\"_blank\"  href=\"" + Erji_Dns + "\">" + compEntity.Company_Short_Name + "</a>";
                news_tj_info = compEntity.Wei_Bo;
                if (news_tj_info == null)
                {
                    news_tj_info = "";
                }
                Address = compEntity.Address;
                // With If_400 the phone is the site 400 number and the extension joined by 转;
                // otherwise it is the dealer's own sales number. _400_Tel_1 is the marked-up form
                // for the nav bar and Xiao_Shou_Tel the plain form for the dealer box.
                if (compEntity.If_400)
                {
                    Xiao_Shou_Tel = Sys_Config.Site_400 + "转" + compEntity.Tel_400_1;
                    _400_Tel_1 = "<em>" + Sys_Config.Site_400 + "</em><i>转</i><em>" + compEntity.Tel_400_1 + "</em>";
                }
                else
                {
                    Xiao_Shou_Tel = compEntity.Xiao_Shou_Tel;
                    _400_Tel_1 = "<em>" + compEntity.Xiao_Shou_Tel + "</em>";
                }

                // The string from Sele_Company_Brand is inserted into the form as it is, as the
                // brand selector next to the car select.
                strBrand_ID = repBrand.Sele_Company_Brand(Convert.ToInt32(arraycar[0].ToString()));
                //插入当前经销商的询价显示
                 Single_Brand = "";

                // The dealer enquiry form posts to Order_server.ashx with type add and hidden
                // City_ID and Company_ID, so the order is tied to this dealer; its payment field
                // is named Payment.
                Single_Brand += "            <div class=\"baoming_table\"><div class=\"title\">询问" + Brand_Name2 + "-" + Brand_Name_html + "最低价</div><form action=\"/Server/Siteserver/Order_server.ashx\" id=\"baoming\"><input id=\"CreatePass\" name=\"CreatePass\" type=\"hidden\"  value=\"CreatePass\" /> <input id=\"type\" name=\"type\" type=\"hidden\" value=\"add\" />" +
                               "<input id=\"City_ID\" name=\"City_ID\" type=\"hidden\" value=\"" + district + "\" />" +
                               "<input id=\"Company_ID\" name=\"Company_ID\" type=\"hidden\" value=\"" + Company_ID + "\" /><table width=\"520\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\"><tbody><tr>" +
                               "<td width=\"80\" height=\"30\" align=\"right\">车型：</td><td colspan=\"3\">" + strBrand_ID + "&nbsp;<select name=\"car_ID\" id=\"car_ID\" style=\"width:277px;\"  >" +
                               "<option value=\"\">≡ 请选择车型 ≡</option></select></td></tr><tr><td height=\"30\" align=\"right\">真实姓名：</td><td width=\"200\" nowrap=\"nowrap\">" +
                               "<input type=\"text\" maxlength=\"10\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" id=\"name\" name=\"name\" >&nbsp;&nbsp;" +
                               "<input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"sex\" value=\"0\" />男&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"sex\" value=\"1\" />女</td>" +
                               "<td width=\"80\" align=\"right\">意向颜色： </td><td><select name=\"color\" id=\"color\"  >" + strColorSelect + "</select></td></tr>" +
                               "<tr><td height=\"30\" align=\"right\">联系手机：</td><td><input type=\"text\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" maxlength=\"20\" id=\"tel\" name=\"tel\">&nbsp;&nbsp;</td>" +
                               "<td align=\"right\">何时购车：</td><td nowrap=\"nowrap\"><select name=\"orderBuyTime\" id=\"orderBuyTime\" >" +
                               "<option value=\"随时准备购买\" selected=\"selected\">随时准备购买</option><option value=\"1个月之内\">1个月之内</option><option value=\"1-3个月\">1-3个月</option>" +
                               "<option value=\"3-6个月\">3-6个月</option><option value=\"6个月以上\">6个月以上</option><option value=\"更晚\">更晚</option><option value=\"没有计划\">没有计划</option></select></td></tr>" +
                               "<tr><td height=\"30\" align=\"right\">付款方式：</td><td><input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"Payment\" value=\"全款\" />全款&nbsp;" +
                               "<input type=\"radio\" class=\"firstnone\" name=\"Payment\" value=\"按揭\" />按揭</td><td align=\"right\">所在地区： </td><td>" +
                               "<select id=\"Area_id\" name=\"Area_id\" >" + strCityIDOption + "</select></td></tr><tr><td height=\"40\">&nbsp;</td><td colspan=\"3\"><input name=\"提交\" type=\"submit\" class=\"s_button\" id=\"baoming\" value=\"立刻询价\"></td></tr></tbody></table></form></div>  ";
            }
            else
            {
                // Without a dealer the brand select is built here. Item 0 of Sele_I_Tg_Brand is
                // not shown, because its slot becomes the placeholder option, so a list of 5 gives
                // the placeholder plus items 1 to 4. An empty list gives an empty select.
                strBrand_ID = "<select id=\"Pid_bm\" class=\"w150\" name=\"Pid_bm\">";
                List<SelectListItem> lstBrand = repBrand.Sele_I_Tg_Brand();
                for (int i = 0; i < lstBrand.Count; i++)
                {
                    if (i == 0)
                    {
                        strBrand_ID = strBrand_ID + "<option value=\"\" selected=\"selected\">≡ 请选择品牌 ≡</option>";
                    }
                    else
                    {
                        strBrand_ID = strBrand_ID + "<option value=\"" + lstBrand[i].Value + "\">" + lstBrand[i].Text + "</option>";
                    }
                }
                // The fallback form that follows posts type BM_add without Company_ID or City_ID
                // and names its payment field payType, so the server handler receives different
                // field names from the two forms.
                strBrand_ID = strBrand_ID + "</select>";

                //默认报名表单
                 Single_Brand = "      <div class=\"baoming_table\"><div class=\"title\">" + Sys_Config.Site_Name + "汽车团购报名表</div><form action=\"/Server/Siteserver/Order_server.ashx\" id=\"baoming\"><table width=\"520\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\"> " +
                               "<input id=\"CreatePass\" name=\"CreatePass\" type=\"hidden\" value=\"CreatePass\" /> <input id=\"type\" name=\"type\" type=\"hidden\" value=\"BM_add\" />" +
                               "<tbody><tr><td height=\"30\" align=\"right\">车型：</td><td colspan=\"3\">" + strBrand_ID + "&nbsp;<select name=\"car_ID\" id=\"car_ID\"><option value=\"\">≡ 请选择车型 ≡</option></select></td></tr>" +
                               "<tr><td width=\"80\" height=\"30\" align=\"right\">真实姓名：</td><td width=\"200\" nowrap=\"nowrap\"><input type=\"text\" maxlength=\"10\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" id=\"name\" name=\"name\"/>&nbsp;&nbsp;" +
                               "<input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"sex\" value=\"0\" />男&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"sex\" value=\"1\" />女</td>" +
                               "<td width=\"80\" align=\"right\">意向颜色： </td><td><select name=\"color\" id=\"color\" >" + strColorSelect + "</select></td></tr>" +
                               "<tr><td height=\"30\" align=\"right\">联系手机：</td><td><input type=\"text\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" maxlength=\"20\" id=\"tel\" name=\"tel\" /> &nbsp;&nbsp;</td>" +
                               "<td align=\"right\">何时购车：</td><td nowrap=\"nowrap\"><select name=\"orderBuyTime\" id=\"orderBuyTime\" ><option value=\"随时准备购买\" selected=\"selected\">随时准备购买</option>" +
                               "<option value=\"1个月之内\">1个月之内</option><option value=\"1-3个月\">1-3个月</option><option value=\"3-6个月\">3-6个月</option><option value=\"6个月以上\">6个月以上</option>" +
                               "<option value=\"更晚\">更晚</option><option value=\"没有计划\">没有计划</option></select></td>" +
                               "</tr><tr><td height=\"30\" align=\"right\">付款方式：</td><td><input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"payType\" value=\"全款\" />全款&nbsp;" +
                               "<input type=\"radio\" class=\"firstnone\" name=\"payType\" value=\"按揭\" />按揭</td><td align=\"right\">所在地区： </td><td><select id=\"Area_id\" name=\"Area_id\">" + strCityIDOption + "</select></td></tr><tr><td height=\"40\">&nbsp;</td>" +
                               "<td colspan=\"3\"><input name=\"baoming\" type=\"submit\" class=\"s_button\" id=\"baoming3\" value=\"立刻报名\" /></td></tr></tbody></table></form></div>";
            }
            #endregion

            //nav
            string carnav_html = "";
            string jrpd = "";
            string cxtk = "";
            string jxs = "";
            string cssz = "";
            string wz = "";
            string ershouche = "";
            //车型信息右侧模板
            string newsrightbox = "";

            // The nav bar, channel links and right box are built only when a car is linked;
            // otherwise carnav_html and newsrightbox stay empty and their tokens disappear from
            // the page.
            if (strCarID != null && strCarID != "")
            {

                string phone = "";
                // The hotline label appears only when the dealer section set a phone.
                if (_400_Tel_1 != "")
                {
                    phone = "<span class=\"tel\">购车热线：</span>" + _400_Tel_1;
                }

                string[] arrayCarId = strCarID.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Sele_Brand_Pid is called on the car ID and then on that result's Pid; the second
                // result's Pid is the first half of the picture-list ID, so Pid 12 and car 345
                // give 12_345.
                Auto_Car_Brand ModelBrand = repBrand.Sele_Brand_Pid(Convert.ToInt32(arrayCarId[0].ToString()));
                Auto_Car_Brand Brand_Man = repBrand.Sele_Brand_Pid(ModelBrand.Pid);

                // str11 is the nav header shared by both URL modes: logo, brand names, the dealer
                // line with phone, and the QQ group.
                string str11 = "  <div class=\"carnav\">" +
                "<div class=\"bnav_t\"><div class=\"tit_left\"><div class=\"tit_leftname\"> " + Brand_Logo_html + "<h2>" + Brand_Name2 + "-" + Brand_Name_html + "</h2></div></div>" +
                "<div class=\"tit_right\">" + Auto2carjoin + phone + "</span><span style=\"padding-left:15px;\" id=\"QQqun\">购车QQ群：" + Sys_Config.QQ_qun + "</span> </div></div>" +
                "<div class=\"clear\"></div>" +
                "<div class=\"snav\"><ul>";
                // Domain mode points each channel link at a car. or photo. subdomain of
                // Site_Domain, while path mode uses /car/ and /photo/ under the current site. The
                // six short variables set here are reused in newsrightbox and by the template
                // replacement.
                if (Sys_Config.If_Domain)
                {
                    jrpd = Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString();
                    cxtk = Sys_Config.Site_Domain.Replace("www.", "photo.") + "/list/" + Brand_Man.Pid + "_" + arrayCarId[0].ToString();
                    jxs = Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/company";
                    cssz = Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/config";
                    wz = Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/articles/0_1";
                    ershouche = Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/ershou/mouren_1";

                    carnav_html = str11 + "<li><a href=\"" + Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "\" target=\"_self\">车型首页</a></li>" +
                               "<li><a href=\"" + Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/company\" target=\"_self\">经销商</a></li>" +
                               "<li><a href=\"" + Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/config\" target=\"_self\">参数配置</a></li>" +
                               "<li><a href=\"" + Sys_Config.Site_Domain.Replace("www.", "photo.") + "/list/" + Brand_Man.Pid + "_" + arrayCarId[0].ToString() + "\" target=\"_blank\">图片</a></li>" +
                               "<li><a href=\"" + Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/video\" target=\"_self\">视频</a></li>" +
                               "<li><a href=\"" + Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/articles/0_1\" class=\"on\" target=\"_self\">文章</a></li>" +
                               "<li><a href=\"" + Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/ershou/mouren_1\" target=\"_self\" >二手车</a></li>" +
                               "<li><a href=\"" + Sys_Config.Site_Domain.Replace("www.", "car.") + "/" + arrayCarId[0].ToString() + "/OnlineQA/1\" target=\"_self\" >问答</a></li>" +
                               "<li class=\"last\" target=\"_self\"><a href=\"" + Sys_Config.Site_Bbs_Url + "\" >论坛</a></li></ul></div></div>";
                }
                else
                {
                    jrpd = "/car/" + arrayCarId[0].ToString();
                    cxtk = "/photo/list/" + Brand_Man.Pid + "_" + arrayCarId[0].ToString();
                    jxs = "/car/" + arrayCarId[0].ToString() + "/company";
                    cssz = "/car/" + arrayCarId[0].ToString() + "/config";
                    wz = "/car/" + arrayCarId[0].ToString() + "/articles/0_1";
                    ershouche = "/car/" + arrayCarId[0].ToString() + "/ershou/mouren_1";

                    carnav_html = str11 + "<li><a href=\"/car/" + arrayCarId[0].ToString() + "\" target=\"_self\">频道首页</a></li>" +
                            "<li><a href=\"/car/" + arrayCarId[0].ToString() + "/company\" target=\"_self\">经销商</a></li>" +
                            "<li><a href=\"/car/" + arrayCarId[0].ToString() + "/config\" target=\"_self\">参数配置</a></li>" +
                            "<li><a href=\"/photo/list/" + Brand_Man.Pid + "_" + arrayCarId[0].ToString() + "\" target=\"_blank\">图片</a></li>" +
                            "<li><a href=\"/car/" + arrayCarId[0].ToString() + "/video\" target=\"_self\">视频</a></li>" +
                            "<li><a href=\"/car/" + arrayCarId[0].ToString() + "/articles/0_1\" class=\"on\" target=\"_self\">文章</a></li>" +
                            "<li><a href=\"/car/" + arrayCarId[0].ToString() + "/ershou/mouren_1\" target=\"_self\" >二手车</a></li>" +
                            "<li><a href=\"/car/" + arrayCarId[0].ToString() + "/OnlineQA/1\" target=\"_self\" >有问必答</a></li>" +
                            "<li class=\"last\" target=\"_self\"><a href=\"" + Sys_Config.Site_Bbs_Url + "\" >论坛</a></li></ul></div></div>";
                }

                //ershou_car 查找二手车
                List<Auto_2car> L_Auto_2car = repAuto_2car.Get_Auto_2car_Car_ID_list(Convert.ToInt32(arrayCarId[0].ToString()), 5);
                // Second-hand listings for the first car ID, with 5 passed as the second argument.
                // Each item shows the price in 万 and links Site_Domain plus Html_Path.
                for (int i = 0; i < L_Auto_2car.Count; i++)
                {
                    ershou_list = ershou_list + "<li><span class=\"red\">" + L_Auto_2car[i].Price + "万</span><a href='" + Sys_Config.Site_Domain + L_Auto_2car[i].Html_Path + "' title='" + L_Auto_2car[i].Title + "'>" + L_Auto_2car[i].Title + "</a></li>";
                }
                //车型信息右侧模板
                newsrightbox = "<div class=\"news_right_box\"><div class=\"title\"><span><a href=\"" +
                    jrpd + "\">进入车型频道>></a></span>" + Brand_Name_html + "</div>" +
                    "<div class=\"ibox\"><dl class=\"che\"><dt><a href=\"" + jrpd + "\"><img height=\"90\" width=\"120\" alt=\"\" src=\"" + car_Logo + "\" /></a></dt>" +
                    "<dd>指导价：<i>" + car_price + "</i></dd><dd>厂商：" + Brand_Name2 + "</dd><dd>级别：" + car_Type + "</dd><dd>发动机：" + car_fadongji + "</dd></dl>" +
                    "<div class=\"clear\"></div><div class=\"tupian\"><a href=\"" + jrpd + "\">进入频道</a> | <a href=\"" + cxtk + "\">车型图库</a> | <a href=\"" + jxs + "\">经销商</a> | <a href=\"" + cssz + "\">详细参数</a></div><h2><span><a href=\"" + wz + "\">更多>></a></span>" + Brand_Name_html + "相关资讯</h2><ul class=\"newslist\">" + car_News_info + "</ul>" +
                    "<h2><span><a href=\"" + ershouche + "\">更多>></a></span>" + Brand_Name_html + "二手车</h2><ul class=\"newslist\">" + ershou_list + "</ul></div></div>";
            }

            #endregion

            #region 其他前台foreach用的变量

            // The dealer box appears only with a linked company. Its follow button links to the
            // dealer's Wei_Bo value, which is the empty string when unset.
            string dealer = "";
            if (Company_ID_Join != "" && Company_ID_Join != null)
            {
                dealer = "      <div class=\"news_dealer\"><h3>" + Brand_Name2 + "  " + Brand_Name_html + " 经销商推荐</h3><div class=\"left\">" +
                    "<img src=\"" + User_Pic_Path + "\" width=\"50\" height=\"50\" alt=\"\" /> " +
                    "<a target=\"_blank\" href=\"" + Erji_Dns + "\">" + Company_Name + "</a> <br>" +
                    "经销商地址：" + Address + " [ <a  target=\"_blank\" href=\"" + news_dealer + "\" style=\"font-size:12px;\">查看地图</a> ]<br>" +
                    "经销商电话：" + Xiao_Shou_Tel + " </div><div class=\"right\">" +
                    "<a href=\"" + news_tj_info + "\" target=\"_blank\"><img src=\"/common/images/sina_weibo_gz.png\" alt=\"在新浪微博关注我们\" style=\"width:89px; height:24px; padding:0px; border:none;\" /></a>" +
                    "</div><div class=\"clear\"></div></div>    ";
            }
            //分享代码
            string share_html = WeiBo.share;
            // The sharing, follow and discussion snippets come from one settings row and are
            // inserted unchanged.
            string Guan_Zhu = WeiBo.Guan_Zhu;
            string Disuss = WeiBo.Disuss;

            //页面热门视频选择
            string video_photoslist = "";
            // Recommended videos, with 4 passed as the count. A missing picture is replaced with
            // nopic.gif on the in-memory object only; nothing is saved. Images load lazily: src
            // points at a blank gif and the real path sits in data-original.
            List<Auto_News> L_video_newslist = rep_Auto_News.Get_News_Video_tj_list(4);
            for (int i = 0; i < L_video_newslist.Count; i++)
            {
                if (L_video_newslist[i].Pic_Path == null)
                {
                    L_video_newslist[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (L_video_newslist[i].Pic_Path == "")
                {
                    L_video_newslist[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (L_video_newslist[i].If_Link)
                {
                    video_photoslist = video_photoslist + "<li><div class=\"pic_bbg\"><a href=\"" + L_video_newslist[i].Link_Url + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + L_video_newslist[i].Pic_Path + "\"  title=\"" + L_video_newslist[i].Item_Name_Duan + "\" /><em class=\"playicon\"></em></a></div><a href=\"" + L_video_newslist[i].Link_Url + "\" class=\"v_title\">" + L_video_newslist[i].Item_Name_Duan + "</a> </li>";
                }
                else
                {
                    video_photoslist = video_photoslist + "<li><div class=\"pic_bbg\"><a href=\"" + Sys_Config.Site_Domain + L_video_newslist[i].Link + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + L_video_newslist[i].Pic_Path + "\" title=\"" + L_video_newslist[i].Item_Name_Duan + "\" /><em class=\"playicon\"></em></a></div><a href=\"" + Sys_Config.Site_Domain + L_video_newslist[i].Link + "\" class=\"v_title\">" + L_video_newslist[i].Item_Name_Duan + "</a> </li>";
                }
            }

            //视频图片库左右导航
            string videourl = "";
            string ershouche2 = "";
            string tupianurl = "";
            string tgurl = "";
            string photourl = "";
            // Channel bases are subdomains of Site_Domain in domain mode and site-relative folders
            // otherwise, each ending in a slash.
            if (Sys_Config.If_Domain)
            {
                videourl = Sys_Config.Site_Domain.Replace("www.", "video.") + "/";
                ershouche2 = Sys_Config.Site_Domain.Replace("www.", "ershou.") + "/";
                tupianurl = Sys_Config.Site_Domain.Replace("www.", "tupian.") + "/";
                tgurl = Sys_Config.Site_Domain.Replace("www.", "tg.") + "/";
                photourl = Sys_Config.Site_Domain.Replace("www.", "photo.") + "/";
            }
            else
            {
                videourl = "/video/";
                ershouche2 = "/ershou/";
                tupianurl = "/tupian/";
                tgurl = "/tg/";
                photourl = "/photo/";
            }

            //页面热门写真 插入图片库K布局
            string photos = "";
            // If_Link again chooses between the absolute Link_Url and Site_Domain plus the
            // relative Link, for both the image link and the title link.
            List<Auto_News> L_bbs_Pic_Path = rep_Auto_News.Sele_bbs_Pic_Path(2);
            for (int i = 0; i < L_bbs_Pic_Path.Count; i++)
            {
                if (L_bbs_Pic_Path[i].If_Link)
                {
                    photos = photos + "<li><a class=\"photo\" href=\"" + L_bbs_Pic_Path[i].Link_Url + "\"><img src=\"/common/images/blank.gif\" data-original=\"" +
                        L_bbs_Pic_Path[i].Pic_Path + "\" alt=\"\" title=\"" + L_bbs_Pic_Path[i].Item_Name_Duan + "\" /></a><a href=\"" + L_bbs_Pic_Path[i].Link_Url +
                                               "\" class=\"v_title\">" + L_bbs_Pic_Path[i].Item_Name_Duan + "</a> </li>";
                }
                else
                {
                    photos = photos + "<li><a class=\"photo\" href=\"" + Sys_Config.Site_Domain + L_bbs_Pic_Path[i].Link + "\"><img src=\"/common/images/blank.gif\" data-original=\"" +
                        L_bbs_Pic_Path[i].Pic_Path + "\" alt=\"\"  title=\"" + L_bbs_Pic_Path[i].Item_Name_Duan + "\" /></a><a href=\"" + Sys_Config.Site_Domain + L_bbs_Pic_Path[i].Link +
                                               "\" class=\"v_title\">" + L_bbs_Pic_Path[i].Item_Name_Duan + "</a> </li>";
                }
            }


            //论坛最热按钮选择
            string newslist_Bbs = "";
            // Forum items get the same nopic fallback and If_Link choice, with the date shown as
            // month月day日 from Create_Time.
            List<Auto_News> L_bbs = rep_Auto_News.Sele_bbs(4);
            for (int i = 0; i < L_bbs.Count; i++)
            {
                if (L_bbs[i].Pic_Path == null)
                {
                    L_bbs[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (L_bbs[i].Pic_Path == "")
                {
                    L_bbs[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (L_bbs[i].If_Link)
                {
                    newslist_Bbs = newslist_Bbs + "<li><span class=note>" + L_bbs[i].Create_Time.Month + "月" + L_bbs[i].Create_Time.Day + "日</span><a href='" + L_bbs[i].Link_Url + "' title='" + L_bbs[i].Item_Name_Chang + "'>" + L_bbs[i].Item_Name_Chang + "</a></li>";
                }
                else
                {
                    newslist_Bbs = newslist_Bbs + "<li><span class=note>" + L_bbs[i].Create_Time.Month + "月" + L_bbs[i].Create_Time.Day + "日</span><a href='" + Sys_Config.Site_Domain + L_bbs[i].Link + "' title='" + L_bbs[i].Item_Name_Chang + "'>" + L_bbs[i].Item_Name_Chang + "</a></li>";
                }
            }

            //文章右侧二手车图片
            string car2_photoslist = "";
            // Second-hand picture items fall back to nopic.gif when Cover_Pic is null or empty,
            // again on the in-memory objects only.
            List<Auto_2car> L_car2_photoslist = repAuto_2car.Get_Auto_2car_list_good(true, 4);
            for (int i = 0; i < L_car2_photoslist.Count; i++)
            {
                if (L_car2_photoslist[i].Cover_Pic == null)
                {
                    L_car2_photoslist[i].Cover_Pic = "/Common/images/nopic.gif";
                }
                if (L_car2_photoslist[i].Cover_Pic == "")
                {
                    L_car2_photoslist[i].Cover_Pic = "/Common/images/nopic.gif";
                }
                car2_photoslist = car2_photoslist + "<li><a class=\"photo\" href=\"" + Sys_Config.Site_Domain +
                    L_car2_photoslist[i].Html_Path + "\"><img src=\"/common/images/blank.gif\" data-original=\"" +
                    L_car2_photoslist[i].Cover_Pic + "\" alt=\"" + L_car2_photoslist[i].Title + "\" height=\"90\" width=\"120\" title=\""
                    + L_car2_photoslist[i].Title + "\" /></a><a href=\"" + L_car2_photoslist[i].Html_Path + "\" class=\"v_title\">" + L_car2_photoslist[i].Title + "</a> </li>";
            }

            //文章右侧二手车链接
            string car2_newslist = "";
            // Second-hand text items show price in 万 and link Site_Domain plus Html_Path.
            List<Auto_2car> L_car2_newslist = repAuto_2car.Get_Auto_2car_list(5);
            for (int i = 0; i < L_car2_newslist.Count; i++)
            {
                car2_newslist = car2_newslist + "<li><span class=\"red\">" + L_car2_newslist[i].Price + "万</span><a href='" + Sys_Config.Site_Domain + L_car2_newslist[i].Html_Path + "' title='" + L_car2_newslist[i].Title + "'>" + L_car2_newslist[i].Title + "</a></li>";
            }

            //文章页面链接
            string head_id = News_E.News_ID.ToString();
            // These article fields feed the heading tokens; null values make the matching tokens
            // disappear because Replace removes on null.
            string head_title = News_E.Item_Name_Chang;
            string head_year = News_E.Create_Time.Year.ToString();
            string head_month = News_E.Create_Time.Month.ToString();
            string head_day = News_E.Create_Time.Day.ToString();
            string head_create_by = News_E.Source_Item;
            string head_author_name = News_E.Author_Name;

            //config_Site_Name 站点名称
            string config_Site_Name = Sys_Config.Site_Name;
            //config_Site_Title 标题
            string config_Site_Title = Sys_Config.Site_Title;
            //网站论坛
            string config_Site_Bbs_Url = Sys_Config.Site_Bbs_Url;
            //网站域名
            string config_Site_Domain = Sys_Config.Site_Domain;
            //客服电话
            string config_Site_Tel = Sys_Config.Site_Tel;
            //QQ群
            string config_QQ_qun = Sys_Config.QQ_qun;
            //车友会地址
            string config_QQ_cyh = Sys_Config.QQ_cyh;
            //版权
            string config_Site_Copy_Right = Sys_Config.Site_Copy_Right;
            //统计
            string config_Site_Stat = Sys_Config.Site_Stat;

            //顶级栏目
            string News_Class_Pid_News_Class_Name = News_Class_Pid.News_Class_Name;
            // News_Class_Pid is the parent class read earlier; its ID and name fill the breadcrumb
            // beside the current class.
            string News_Class_Pid_News_Class_ID = News_Class_Pid.News_Class_ID.ToString();
            //栏目
            string News_Class_News_Class_ID = News_Class.News_Class_ID.ToString();
            string News_Class_News_Class_Name = News_Class.News_Class_Name.ToString();
            //页面通栏广告1
            string news_Advertising1 = Adver.news_Advertising1;
            //页面右侧推荐广告1
            string news_Advertising2 = Adver.news_Advertising2;
            //通用轮播广告
            string news_Advertising3 = Adver.news_Advertising3;
            //新闻首页的轮播
            string news_Advertising4 = Adver.news_Advertising4;
            //[all_Advertising1]
            string all_Advertising1 = Adver.all_Advertising1;
            #endregion

            //读取模板字符串
            string str = repPublic.string_ReadFile("/Html_Model/xinwen_Shownews.cshtml");
            // The car tokens go first, so short ones such as wz, jxs and cssz meet only the template.
            str = str.Replace("CarID", CarID);
            str = str.Replace("jrpd", jrpd);
            str = str.Replace("Brand_Name_html", Brand_Name_html);
            str = str.Replace("car_Logo", car_Logo);
            str = str.Replace("car_price", car_price);
            str = str.Replace("Brand_Name2", Brand_Name2);
            str = str.Replace("car_Type", car_Type);
            str = str.Replace("car_fadongji", car_fadongji);
            str = str.Replace("cxtk", cxtk);
            str = str.Replace("jxs", jxs);
            str = str.Replace("cssz", cssz);
            str = str.Replace("wz", wz);
            str = str.Replace("Advertising_all_Advertising1", all_Advertising1);

            //文章标题，设置相关信息
            str = str.Replace("News_Item_Name_Chang", head_title);
            // config_Site_Name is replaced here and again below; the second pass only finds copies
            // brought in by values inserted between the two, such as the keywords or the
            // description.
            str = str.Replace("config_Site_Name", config_Site_Name);
            str = str.Replace("keywords_html", keywords_html);
            str = str.Replace("description_html", description_html);
            str = str.Replace("News_News_ID", head_id);
            str = str.Replace("config_Site_Title", config_Site_Title);
            str = str.Replace("config_Site_Domain", config_Site_Domain);
            str = str.Replace("config_Site_Name", config_Site_Name);

            //左侧面包屑
            str = str.Replace("News_Class_Pid_News_Class_Name", News_Class_Pid_News_Class_Name);
            str = str.Replace("newslistUrl", newslistUrl);
            str = str.Replace("News_Class_Pid_News_Class_ID", News_Class_Pid_News_Class_ID);
            str = str.Replace("News_Class_News_Class_ID", News_Class_News_Class_ID);
            str = str.Replace("News_Class_News_Class_Name", News_Class_News_Class_Name);

            #region html 标签代码
            str = str.Replace("carnav_html", carnav_html);
            // News_Item_Name_Chang is replaced a second time; by now only copies inside values
            // inserted since the first pass remain, such as the breadcrumb names or carnav_html.
            str = str.Replace("News_Item_Name_Chang", head_title);
            str = str.Replace("News_Create_Time_Year", head_year);
            str = str.Replace("News_Create_Time_Month", head_month);
            str = str.Replace("News_Create_Time_Day", head_day);
            str = str.Replace("News_Source_Item", head_create_by);

            // The body piece goes in after most page tokens, so its own text is exposed only to
            // the replacements that follow, from mypage_html onward. A body containing a later
            // token name such as share_html would have that text replaced.
            str = str.Replace("Advertising_news_Advertising3", news_Advertising3);
            //新闻内容
            str = str.Replace("Memory_Html_info", Memory_Html_info);
            #endregion

            str = str.Replace("mypage_html", mypage_html);
            str = str.Replace("mypage_info", mypage_info);
            #region 插入经销商代码
            // Token names and variable names differ here: the news_dealer token receives the
            // dealer box, while the news_dealer variable is only the contact URL inside it;
            // likewise News_tj_info takes right_Auto2Car_Info, not the Wei_Bo link.
            str = str.Replace("news_dealer", dealer);
            str = str.Replace("baoming_table", Single_Brand);
            #endregion
            str = str.Replace("News_Author_Name", head_author_name);
            #region 插入二手车代码
            // ershou_html gets the car-specific second-hand URL, while the ershouche token below
            // gets the site-wide second-hand channel base.
            str = str.Replace("ershou_html", ershouche);
            #endregion
            str = str.Replace("News_tj_info", right_Auto2Car_Info);
            #region 插入相关微博代码
            str = str.Replace("Guan_Zhu", Guan_Zhu);
            str = str.Replace("Disuss", Disuss);
            #endregion
            str = str.Replace("Advertising_news_Advertising4", news_Advertising4);
            str = str.Replace("Advertising_news_Advertising1", news_Advertising1);

            #region 插入品牌html代码
            str = str.Replace("car_News_info", car_News_info);
            str = str.Replace("ershou_list", ershou_list);
            #endregion


            // Each list inserted from here on is open to every later token, so list text
            // containing a name such as tgurl or share_html would be rewritten.
            str = str.Replace("videourl", videourl);
            str = str.Replace("video_photoslist", video_photoslist);

            str = str.Replace("config_Site_Bbs_Url", config_Site_Bbs_Url);
            str = str.Replace("photoslist_iPic", photos);


            str = str.Replace("newslist_Bbs", newslist_Bbs);
            str = str.Replace("ershouche", ershouche2);
            str = str.Replace("car2_photoslist", car2_photoslist);
            str = str.Replace("car2_newslist", car2_newslist);

            str = str.Replace("Advertising_news_Advertising2", news_Advertising2);
            str = str.Replace("config_Site_Tel", config_Site_Tel);
            str = str.Replace("config_QQ_qun", config_QQ_qun);
            str = str.Replace("config_QQ_cyh", config_QQ_cyh);
            str = str.Replace("config_Site_Copy_Right", config_Site_Copy_Right);
            str = str.Replace("config_Site_Stat", config_Site_Stat);
            // newsrightbox already holds resolved links and goes in near the end, so only the few
            // tokens after it can touch its content.
            str = str.Replace("newsrightbox", newsrightbox);
            str = str.Replace("tupianurl", tupianurl);
            str = str.Replace("tgurl", tgurl);
            str = str.Replace("photourl", photourl);
            str = str.Replace("share_html", share_html);

            // Returns the finished page; the caller writes it to disk and keeps no copy.
            return str;
        }
        #endregion
        #region 图片新闻生成
        /// <summary>
        /// 生成图片新闻页的函数
        /// </summary>
        public string toshowtupian(string strNews_ID)
        {
            // A non-numeric ID throws before the try below, and the Html_tupian caller has no
            // catch, so that exception leaves the handler.
            int intNews_ID = Convert.ToInt32(strNews_ID);

            #region 创建对象
            Rep_Auto_News_Main rep_Auto_News_Main = new Rep_Auto_News_Main();
            Rep_Auto_News rep_Auto_News = new Rep_Auto_News();

            Rep_Auto_Public rep_Auto_Public = new Rep_Auto_Public();

            Rep_Auto_Sys_Config repsys_Config = new Rep_Auto_Sys_Config();
            Auto_Sys_Config Sys_Config = repsys_Config.Sele_Config();


            Rep_Auto_Public repPublic = new Rep_Auto_Public();

            Rep_Auto_Advertising repAuto_Advertising = new Rep_Auto_Advertising();
            Auto_Advertising Adver = repAuto_Advertising.Sele_Advertising();

            Rep_Auto_Sys_Wei_Bo rep_Auto_Sys_Wei_Bo = new Rep_Auto_Sys_Wei_Bo();
            Auto_Sys_Wei_Bo WeiBo = rep_Auto_Sys_Wei_Bo.Sele();
            #endregion
            #region 赋值
            string config_Site_Name = Sys_Config.Site_Name;
            string config_Site_Title = Sys_Config.Site_Title;
            string config_Site_Bbs_Url = Sys_Config.Site_Bbs_Url;
            string config_Site_Domain = Sys_Config.Site_Domain;

            string config_Site_Tel = Sys_Config.Site_Tel;
            string config_QQ_qun = Sys_Config.QQ_qun;
            string config_QQ_cyh = Sys_Config.QQ_cyh;
            string config_Site_Copy_Right = Sys_Config.Site_Copy_Right;
            string config_Site_Stat = Sys_Config.Site_Stat;

            string all_Advertising1 = Adver.all_Advertising1;

            string share_html = WeiBo.share;
            string Disuss_Html = WeiBo.Disuss;



            Auto_News News_E = new Auto_News();
            // The new Auto_News is replaced at once by the lookup result; a missing record throws
            // on the first property access.
            News_E = rep_Auto_News.Sele_entity_by_ID(intNews_ID);
            string gstrMemory_Html = rep_Auto_News_Main.Get_Str(intNews_ID);

            string Memory_Html = gstrMemory_Html;
            // For picture records the stored body is a comma-separated list of image paths. Empty
            // pieces are dropped, and an empty body writes nothing and returns success.
            string[] arraypic = Memory_Html.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (arraypic.Length > 0)
            {
                string[] arraypicnum = arraypic[0].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                // The first image's file name without extension names the gallery's entry page: an
                // entry ending in 789.jpg gives 789. Each Replace strips its text anywhere in the
                // name, for the six case variants listed.
                string News_ID_tupian = arraypicnum[arraypicnum.Length - 1].ToString().Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");

                // Link is saved before any page is written, so a later failure leaves the record
                // pointing at a page that may not exist yet.
                News_E.Link = "/html/tupian/" + DateTime.Now.Year + DateTime.Now.Month + "/" + News_ID_tupian + ".html";
                rep_Auto_News.Update(News_E);

                string strPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + "html/tupian/" + DateTime.Now.Year + DateTime.Now.Month + "/";
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }
                try
                {
                    // One page per image, named after that image's own file name, so the first
                    // page is the one the saved Link points at.
                    for (int i = 0; i < arraypic.Length; i++)
                    {
                        string[] array = arraypic[i].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

                        string News_ID = array[array.Length - 1].ToString().Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");

                        // gNews_ID and fNews_ID start as the current image's name and change below
                        // only when a neighbour exists, so the first page's previous link and the
                        // last page's next link point at the page itself.
                        string gNews_ID = array[array.Length - 1].ToString().Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                        string fNews_ID = array[array.Length - 1].ToString().Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");

                        string config_News_ID = News_E.News_ID.ToString();
                        string Item_Name_Chang = News_E.Item_Name_Chang;
                        string Memo_Sum = News_E.Memo_Sum;
                        // int_count is the 1-based position of this image and all_count the total,
                        // shown as position and count on the page.
                        string int_count = Convert.ToInt32(i + 1).ToString();
                        string all_count = arraypic.Length.ToString();
                        string titleinfo = News_E.Item_Name_Chang + "_" + Sys_Config.Site_Name;
                        string keywordsinfo = News_E.News_Key;

                        string descriptioninfo = "";
                        string loadNextImg_list = "";

                        // The page hides a preload of the next image; the last page gets a
                        // placeholder loadNext image so the template always has one.
                        if (i + 1 < arraypic.Length)
                        {
                            loadNextImg_list = "<img src=\"" + arraypic[i + 1].ToString() + "\" style=\"display: none;\">";
                        }
                        else
                        {
                            //最后一个也要加loadNext,以免出现超出范围
                            loadNextImg_list = "<img src=\"loadNext\" style=\"display: none;\">";
                        }

                        if (News_E.Memo_Sum != null && News_E.Memo_Sum != "")
                        {
                            descriptioninfo = News_E.Memo_Sum;
                        }

                        // With images a, b and c, page b links back to a.html and forward to
                        // c.html; page a links back to itself and page c forward to itself.
                        if (i > 0)
                        {
                            string[] op = arraypic[i - 1].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            fNews_ID = op[op.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                        }
                        string f = "/html/tupian/" + DateTime.Now.Year + DateTime.Now.Month + "/" + fNews_ID + ".html";

                        if (i + 1 < arraypic.Length)
                        {
                            if (arraypic[i + 1].ToString() != "")
                            {
                                string[] opn = arraypic[i + 1].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                                gNews_ID = opn[opn.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                            }
                        }

                        string g = "/html/tupian/" + DateTime.Now.Year + DateTime.Now.Month + "/" + gNews_ID + ".html";




                        string currImg = arraypic[i].ToString();
                        // The thumbnail strip is 146 pixels wide per image, so 8 images give
                        // 1168px and all thumbnails fit in one row.
                        int listImgWidth = 146;
                        listImgWidth = listImgWidth * arraypic.Length;

                        string Memory_Html_list = "<ul class=\"clearfix\" style=\"width: " + listImgWidth + "px;\">";

                        // Every page lists all thumbnails, with cur_img on the one matching this
                        // page and a label of position over total.
                        for (int j = 0; j < arraypic.Length; j++)
                        {
                            string[] array1 = arraypic[j].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            string News_ID2 = array1[array1.Length - 1].ToString().Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");

                            if (i == j)
                            {
                                // Replace(".", "_small.") changes every dot in the path, not only
                                // the one before the extension: p/789.jpg becomes p/789_small.jpg,
                                // and a dotted folder name would get the suffix too.
                                Memory_Html_list = Memory_Html_list + "<li class=\"cur_img\"  id=\"img_index_" + (j + 1) + "\"> <a href=\"/html/tupian/" + DateTime.Now.Year + DateTime.Now.Month + "/" + News_ID2 + ".html\"> <img true_src=\"" + arraypic[j].ToString().Replace(".", "_small.") + "\" src=\"" + arraypic[j].ToString().Replace(".", "_small.") + "\" title=\"点击查看\"> </a> <i>" + (j + 1) + "/" + arraypic.Length + "</i><span class=\"arrow\"></span> </li>";
                            }
                            else
                            {
                                Memory_Html_list = Memory_Html_list + "<li  id=\"img_index_" + (j + 1) + "\"> <a href=\"/html/tupian/" + DateTime.Now.Year + DateTime.Now.Month + "/" + News_ID2 + ".html\"> <img true_src=\"" + arraypic[j].ToString().Replace(".", "_small.") + "\" src=\"" + arraypic[j].ToString().Replace(".", "_small.") + "\" title=\"点击查看\"> </a> <i>" + (j + 1) + "/" + arraypic.Length + "</i><span class=\"arrow\"></span> </li>";
                            }
                        }

                        Memory_Html_list = Memory_Html_list + "</ul>";

                        //插入高清推荐
                        string xmimage = "";

                        // Up to six newest photo records of the same class. The query does not
                        // depend on i, so it runs again for each image with the same result.
                        string StrSql3 = "select top 6 * from Auto_News where News_Class_ID = " + News_E.News_Class_ID + " and News_type='photo' order by News_ID DESC";
                        DataTable mytable3 = rep_Auto_Public.GetTable(StrSql3, rep_Auto_Public.strEFCTP());
                        if (mytable3.Rows.Count > 0)
                        {
                            //循环数据
                            for (int j = 0; j < mytable3.Rows.Count; j++)
                            {
                                xmimage = xmimage + "<li><div class=\"pic_bbg\"><a href=\"" + mytable3.Rows[j]["Link"].ToString() + "\"><img src=\"" + mytable3.Rows[j]["Pic_Path"].ToString().Replace(".", "_small.") + "\" /></a></div><p><a href=\"" + mytable3.Rows[j]["Link"].ToString() + "\">" + mytable3.Rows[j]["Item_Name_Chang"].ToString() + "</a></p></li>";
                            }
                        }



                        //插入高清推荐
                        string divpopup = "";
                        // The end-of-gallery popup is built only for the last image, with up to
                        // three If_Good photo records and a replay link to News_E.Link, which now
                        // holds the entry page.
                        if (i == (arraypic.Length - 1))
                        {
                            //插入高清推荐
                            string xmimage2 = "";

                            string StrSql2 = "select top 3 * from Auto_News where News_Class_ID = " + News_E.News_Class_ID + " and News_type='photo' and If_Good='true' order by News_ID DESC";
                            DataTable mytable2 = rep_Auto_Public.GetTable(StrSql2, rep_Auto_Public.strEFCTP());
                            if (mytable2.Rows.Count > 0)
                            {
                                //循环数据
                                for (int j = 0; j < mytable2.Rows.Count; j++)
                                {
                                    xmimage2 = xmimage2 + "<li><a title=\"" + mytable2.Rows[j]["Item_Name_Chang"].ToString() + "\" href=\"" + mytable2.Rows[j]["link"].ToString() + "\"><img alt=\"" + mytable2.Rows[j]["Item_Name_Chang"].ToString() + "\" src=\"" + mytable2.Rows[j]["Pic_Path"].ToString().Replace(".", "_small.") + "\"><span class=\"opt\"></span><span class=\"txt\">" + mytable2.Rows[j]["Item_Name_Chang"].ToString() + "</span></a></li>";

                                }
                            }



                            //插入推荐
                            divpopup = "<div class=\"popup\" style=\"display: block;\"><span class=\"shut-btn\"></span><div class=\"pic-news\"><span class=\"pic\"><a href=\"" + News_E.Link + "\">" +
                                                   "<img alt=\"" + News_E.Item_Name_Chang + "\" src=\"" + News_E.Pic_Path.Replace(".", "_small.") + "\"></a></span>" +
                                                   "<h5><a href=\"" + News_E.Link + "\">" + News_E.Item_Name_Chang + "</a></h5><p><a class=\"play-back\" href=\"" + News_E.Link + "\">重新播放</a></p>" +
                                                   "</div><div class=\"pic-list\"><h6><span>精品图集推荐</span></h6><ul>" + xmimage2 + "</ul></div></div>";
                        }





                        // The template is read again for every image and filled with per-page
                        // values. The News_ID_tupian token receives the record's News_ID, not the
                        // local variable of the same name.
                        string str2 = repPublic.string_ReadFile("/Html_Model/tupian_show.cshtml");
                        str2 = str2.Replace("News_ID_tupian", config_News_ID);
                        str2 = str2.Replace("Item_Name_Chang", Item_Name_Chang);
                        str2 = str2.Replace("int_count", int_count);
                        str2 = str2.Replace("all_count", all_count);
                        str2 = str2.Replace("nextimage7", f);
                        str2 = str2.Replace("nextimage9", g);
                        str2 = str2.Replace("Memory_Html_image", currImg);
                        str2 = str2.Replace("Memo_Sum", Memo_Sum);
                        str2 = str2.Replace("Memory_Html_list", Memory_Html_list);
                        str2 = str2.Replace("xmimage", xmimage);
                        str2 = str2.Replace("divpopup", divpopup);
                        str2 = str2.Replace("titleinfo", titleinfo);
                        str2 = str2.Replace("keywordsinfo", keywordsinfo);
                        str2 = str2.Replace("descriptioninfo", descriptioninfo);
                        str2 = str2.Replace("loadNextImg_list", loadNextImg_list);

                        str2 = str2.Replace("config_Site_Name", config_Site_Name);
                        str2 = str2.Replace("config_Site_Title", config_Site_Title);
                        str2 = str2.Replace("config_Site_Bbs_Url", config_Site_Bbs_Url);
                        str2 = str2.Replace("config_Site_Domain", config_Site_Domain);

                        str2 = str2.Replace("config_Site_Tel", config_Site_Tel);
                        str2 = str2.Replace("config_QQ_qun", config_QQ_qun);
                        str2 = str2.Replace("config_QQ_cyh", config_QQ_cyh);
                        str2 = str2.Replace("config_Site_Copy_Right", config_Site_Copy_Right);
                        str2 = str2.Replace("config_Site_Stat", config_Site_Stat);
                        str2 = str2.Replace("Advertising_all_Advertising1", all_Advertising1);
                        str2 = str2.Replace("share_html", share_html);
                        str2 = str2.Replace("Disuss_Html", Disuss_Html);
                        // Same delete-then-append pattern as the handler: remove an old file if
                        // the month folder exists, otherwise create the folder.
                        if (System.IO.Directory.Exists(HttpContext.Current.Server.MapPath("/html/tupian/" + DateTime.Now.Year + DateTime.Now.Month)))
                        {
                            File.Delete(HttpContext.Current.Server.MapPath("/html/tupian/" + DateTime.Now.Year + DateTime.Now.Month + "/" + News_ID + ".html"));
                        }
                        else
                        {
                            Directory.CreateDirectory(HttpContext.Current.Server.MapPath("/html/tupian/" + DateTime.Now.Year + DateTime.Now.Month));
                        }

                        // The file is named after this image in the month folder, matching the f
                        // and g links that its neighbouring pages point at.
                        StreamWriter sw = System.IO.File.AppendText(HttpContext.Current.Server.MapPath("/html/tupian/" + DateTime.Now.Year + DateTime.Now.Month + "/" + News_ID + ".html"));
                        sw.WriteLine(str2);
                        sw.Flush();
                        sw.Close();
                    }
                }
                catch
                {
                    // Any exception while building or writing pages returns a failure JSON with
                    // the record ID; pages already written and the saved Link remain.
                    string word = "{\"info\":\"" + strNews_ID + "生成失败\",\"status\":\"n\"}";
                    return word;
                }
            }
            #endregion



            // An empty string means success to the caller, including when the body held no images.
            return "";
        }

        #endregion
    }
}
