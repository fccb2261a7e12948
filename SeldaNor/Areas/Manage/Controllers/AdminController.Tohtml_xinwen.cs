/*
 * Turns stored news items into static HTML files under /news/ and precomputes a picture-gallery
 * index, for an admin controller of an ASP.NET MVC site. Tohtml_xinwen streams a progress page to
 * the browser and then walks a slice of news items. Items in classes 0x36, 0x37 and 0x38 are
 * filled into a template fetched over HTTP from the site's second-hand news_detail page. Other
 * items are rendered one page at a time through toshownews. tuji builds the gallery's model,
 * pager, breadcrumb and title and stores each in the cache through Set_Cach rather than returning
 * a view. Both methods register repository types on the shared myContainer before resolving them,
 * and WriteFile is a separate helper that writes a UTF-8 text file.
 */
namespace SeldaNor.Areas.Manage.Controllers
{
    using System;
    using System.Runtime.CompilerServices;
    using Authorization;
    using DoMain.IRepository;
    using DoMain.Models;
    using DoMain.Repository;
    using Unity;
    using Unity.Injection;
    using Unity.Resolution;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Web;
    using System.Web.Security;
    using System.Threading;
    using System.Xml.XPath;
    using System.Web.Script.Serialization;
    using Newtonsoft.Json;
    using SeldaNor.Server_Caiji;
    using IException;




    using System.IO.Compression;
    using System.Web.Services;
    using System.Web.Mvc;



    public partial class AdminController : Controller
    {
        /// <summary>
        /// Computes the first page of the picture gallery index and puts the model and five
        /// view-data values in the cache under keys prefixed "tupian_index_". Nothing is returned,
        /// so the values are used only through the cache.
        /// </summary>
        public void tuji()
        {
            this.myContainer.RegisterType<IRep_Auto_Public, Rep_Auto_Public>(new InjectionMember[0]);
            IRep_Auto_Public rep_Public = this.myContainer.Resolve<Rep_Auto_Public>(new ResolverOverride[0]);
            this.myContainer.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>(new InjectionMember[0]);
            IRep_Auto_News_Class rep_News_Class = this.myContainer.Resolve<Rep_Auto_News_Class>(new ResolverOverride[0]);
            // The list holds the news classes whose parent id is 10; it is used both in the model
            // and to look up a selected class name.
            List<Auto_News_Class> list = rep_News_Class.Sele_Auto_News_Class_Pid(10);
            this.myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>(new InjectionMember[0]);
            IRep_Auto_News rep_News = this.myContainer.Resolve<Rep_Auto_News>(new ResolverOverride[0]);
            this.myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>(new InjectionMember[0]);
            IRep_Auto_Sys_Config rep_Sys_Config = this.myContainer.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[0]);
            Auto_Sys_Config config = rep_Sys_Config.Sele_Config();
            // This default name stays in place unless the loop below finds a class whose id text
            // equals the selected id.
            base.ViewData["News_Class_Name_list"] = "香车美女|汽车美女图库";
            int pageIndex = 1;
            string brand = "";
            base.ViewData["News_Class_ID"] = "";
            // The selected id was set to an empty string just above, so a class name replaces the
            // default only when a class id renders as empty text.
            for (int i = 0; i < list.Count; i++)
            {
                string selected_class_id = base.ViewData["News_Class_ID"].ToString();
                string class_id = list[i].News_Class_ID.ToString();
                if (selected_class_id == class_id)
                {
                    base.ViewData["News_Class_Name_list"] = list[i].News_Class_Name;
                }
            }
            int totalRecords = 0;
            // Loads page 1 of the photo news with an empty brand filter and a page size of 0x20;
            // totalRecords comes back through the out parameter and sizes the pager.
            List<Auto_News> news_list = rep_News.Sele_Table_photo_List(brand, "", out totalRecords, pageIndex, 0x20);
            View_Mode_Tupian_Index model = new View_Mode_Tupian_Index(list, news_list);
            base.ViewData["mypage"] = "";
            string bookmarkId = "0";
            // With If_Domain set, the gallery lives on its own domain and list links start at
            // "/list"; otherwise they sit under "/tupian/list" on the main site.
            if (config.If_Domain)
            {
                base.ViewData["mypage"] = rep_Public.mypage("/list", bookmarkId, totalRecords, pageIndex, 0x20);
            }
            else
            {
                base.ViewData["mypage"] = rep_Public.mypage("/tupian/list", bookmarkId, totalRecords, pageIndex, 0x20);
            }
            // The breadcrumb links the site name to Site_Domain and then to the /tupian/ section;
            // the config values are concatenated into the HTML without encoding.
            base.ViewData["soltato_position"] = "<div><a href=\"" + config.Site_Domain + "\">" + config.Site_Name + "</a> &gt; <a target=\"_self\" href=\"/tupian/\">图片</a></div>";
            // The title joins the class name and site name with an underscore, for example a class
            // "A" and site "B" give "A_B".
            base.ViewData["title"] = base.ViewData["News_Class_Name_list"].ToString() + "_" + config.Site_Name;
            // Each cache key matches one value a gallery page needs: the model, class name, class
            // id, pager HTML, breadcrumb and title.
            rep_Public.Set_Cach(model, "tupian_index_view");
            rep_Public.Set_Cach(base.ViewData["News_Class_Name_list"], "tupian_index_News_Class_Name_list");
            rep_Public.Set_Cach(base.ViewData["News_Class_ID"], "tupian_index_News_Class_ID");
            rep_Public.Set_Cach(base.ViewData["mypage"], "tupian_index_mypage");
            rep_Public.Set_Cach(base.ViewData["soltato_position"], "tupian_index_soltato_position");
            rep_Public.Set_Cach(base.ViewData["title"], "tupian_index_title");
        }

        /// <summary>
        /// Writes fileContent to the path as UTF-8, creating the parent folder first and replacing
        /// any file already there. Whenever it returns, the result is true; a failed write surfaces
        /// as an exception instead of false.
        /// </summary>
        public static bool WriteFile(string file, string fileContent)
        {
            bool flag = false;
            FileInfo info = new FileInfo(file);

            // The folder must exist before the FileStream opens, or the constructor throws
            // DirectoryNotFoundException.
            if (!Directory.Exists(info.DirectoryName))
            {
                Directory.CreateDirectory(info.DirectoryName);
            }
            // FileMode.Create truncates an existing file, so the old content never mixes with the
            // new. An error opening the file occurs before the try and propagates unchanged.
            FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding("utf-8"));
            try
            {
                writer.Write(fileContent);
                flag = true;
            }
            catch (Exception exception)
            {
                // The rethrown exception carries only the original's text, so callers see a plain
                // Exception and lose the original type.
                throw new Exception(exception.ToString());
            }
            finally
            {
                // Runs on success and failure alike, so the handles are released even when Write
                // throws.
                writer.Flush();
                stream.Flush();
                writer.Close();
                stream.Close();
            }
            return flag;
        }
        /// <summary>
        /// Regenerates static news pages for a range of items while streaming progress scripts to
        /// the browser. Query values: beginnum is the 1-based first item, num the 1-based last
        /// item, News_Class_ID selects one class or, when empty, all "article" items. The view is
        /// returned only after all scripts are flushed.
        /// </summary>
        public ActionResult Tohtml_xinwen()
        {
            this.myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>(new InjectionMember[0]);
            IRep_Auto_Sys_Config rep_Sys_Config = this.myContainer.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[0]);
            this.myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>(new InjectionMember[0]);
            IRep_Auto_News rep_News = this.myContainer.Resolve<Rep_Auto_News>(new ResolverOverride[0]);
            this.myContainer.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>(new InjectionMember[0]);
            IRep_Auto_News_Class rep_News_Class = this.myContainer.Resolve<Rep_Auto_News_Class>(new ResolverOverride[0]);
            this.myContainer.RegisterType<IRep_Auto_2car, Rep_Auto_2car>(new InjectionMember[0]);
            this.myContainer.Resolve<Rep_Auto_2car>(new ResolverOverride[0]);
            this.myContainer.RegisterType<IRep_Auto_Public, Rep_Auto_Public>(new InjectionMember[0]);
            this.myContainer.Resolve<Rep_Auto_Public>(new ResolverOverride[0]);
            this.myContainer.RegisterType<IRep_Tools, Rep_Tools>(new InjectionMember[0]);
            this.myContainer.Resolve<Rep_Tools>(new ResolverOverride[0]);
            this.myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[0]);
            this.myContainer.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[0]);
            this.myContainer.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>(new InjectionMember[0]);
            IRep_Auto_News_Main rep_News_Main = this.myContainer.Resolve<Rep_Auto_News_Main>(new ResolverOverride[0]);
            Brand_CaijiSoapClient client = new Brand_CaijiSoapClient();
            Auto_Sys_Config config = rep_Sys_Config.Sele_Config();
            DateTime now = DateTime.Now;
            DateTime start_time = DateTime.Now;

            // The progress page is read as gb2312 and written raw to the response; it must define
            // BeginTrans, SetPorgressBar and EndTrans, which the later script lines call.
            string path = base.Server.MapPath("~/common/Process_Bar/xinwen.htm");
            StreamReader reader = new StreamReader(path, Encoding.GetEncoding("gb2312"));
            string progress_html = reader.ReadToEnd();
            reader.Close();
            base.Response.Write(progress_html);
            // Each Flush sends the text so far, which lets the browser update the bar while the
            // loop is still running.
            base.Response.Flush();
            string script = "<script>BeginTrans('新闻生成即将开始，请稍等！');</script>";
            base.Response.Write(script);
            base.Response.Flush();
            int begin_num = 1;
            // end_num stays 0 when num is absent, so the loop body never runs and the run ends at
            // once with the success message.
            int end_num = 0;
            double percent = 0.0;
            // Without beginnum the run starts at 1, and values below 1 are raised to 1. A value
            // that is not a number throws before any file is written.
            if ((base.Request["beginnum"] != null) && (base.Request["beginnum"] != ""))
            {
                begin_num = Convert.ToInt32(base.Request["beginnum"].ToString());
                if (begin_num < 1)
                {
                    begin_num = 1;
                }
            }
            // num is the 1-based index of the last item, not a count from beginnum. For example,
            // beginnum 3 and num 5 process list indexes 2, 3 and 4.
            if ((base.Request["num"] != null) && (base.Request["num"] != ""))
            {
                end_num = Convert.ToInt32(base.Request["num"].ToString());
                if (end_num < 1)
                {
                    end_num = 1;
                }
            }
            // News_Class_ID must be present in the request; when it is absent, Request returns
            // null and ToString throws before any output beyond the opening script.
            string news_class_id = base.Request["News_Class_ID"].ToString();
            List<Auto_News> list = new List<Auto_News>();
            string template_url = "";
            if (news_class_id != "")
            {
                // A non-empty value must parse as an integer, or Convert.ToInt32 throws here.
                list = rep_News.Get_News_Class(0x1869f, Convert.ToInt32(news_class_id));
            }
            else
            {
                list = rep_News.Sele_News_type_html("article");
            }
            // Clamping to list.Count keeps list[i] in range; beginnum is not clamped, so a start
            // past the end leaves the loop empty.
            if (end_num > list.Count)
            {
                end_num = list.Count;
            }
            if (list.Count > 0)
            {
                // Each item sits in its own try block, so one item's failure is reported and the
                // loop goes on with the next.
                for (int i = begin_num - 1; i < end_num; i++)
                {
                    try
                    {
                        // Percent done is the index over the clamped end count. For example, with
                        // end_num = 50 and i = 10 it is 20. It is never computed from the start
                        // offset, so a run that begins at beginnum 11 opens at 20 rather than 0.
                        percent = (((double)i) / ((double)end_num)) * 100.0;
                        // The last item is forced to 100 because i / end_num never reaches 1 inside
                        // the loop. Without this, the bar would stop at (end_num - 1) / end_num.
                        if (i == (end_num - 1))
                        {
                            percent = 100.0;
                        }
                        // The bar gets the total, the current zero-based index and the percent as
                        // quoted strings.
                        script = "<script>SetPorgressBar('" + end_num + "','" + i + "','" + percent + "');</script>";
                        base.Response.Write(script);
                        base.Response.Flush();
                        string link;
                        // A non-empty Link marks an item that already has a page path; it is
                        // regenerated at that path. An empty Link sends the item to the branch
                        // further down, which assigns a new path first.
                        if ((list[i].Link != null) && (list[i].Link != ""))
                        {
                            string[] strArray;
                            // Classes 0x36, 0x37 and 0x38 use a template fetched from the
                            // second-hand news detail page instead of toshownews.
                            if (((list[i].News_Class_ID == 0x36) || (list[i].News_Class_ID == 0x37)) || (list[i].News_Class_ID == 0x38))
                            {
                                link = list[i].Link;
                                strArray = link.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                                string page_html = "";
                                try
                                {
                                    string requestUriString = "";
                                    if (config.If_Domain)
                                    {
                                        requestUriString = config.Site_Domain.Replace("www.", "ershou.") + "/news_detail/";
                                    }
                                    else
                                    {
                                        requestUriString = config.Site_Domain + "/ershou/news_detail/";
                                    }
                                    template_url = requestUriString;
                                    HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(requestUriString);
                                    // HttpWebRequest.Timeout is in milliseconds, so 0x7530 allows
                                    // 30 seconds per template fetch.
                                    request.Timeout = 0x7530;
                                    request.Headers.Set("Pragma", "no-cache");
                                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                                    Stream responseStream = response.GetResponseStream();
                                    Encoding encoding = Encoding.GetEncoding("utf-8");
                                    StreamReader page_reader = new StreamReader(responseStream, encoding);
                                    // If the request fails, the article's existing file is
                                    // left as it is and the loop goes on to the next article.
                                    page_html = page_reader.ReadToEnd();
                                }
                                catch
                                {
                                    // template_url carries the last template URL that was tried, so the
                                    // failure message names it. For classes without a template it
                                    // may still hold a URL from an earlier item or be empty.
                                    script = "<script>BeginTrans('" + list[i].News_ID + "生成失败,第" + i + "条数据," + template_url + "');</script>";
                                    base.Response.Write(script);
                                    base.Response.Flush();
                                    continue;
                                }
                                // The template is fetched afresh for every item, and its
                                // placeholders are filled with the class name, item name, creation
                                // time and the stored body HTML.
                                Auto_News_Class news_class = rep_News_Class.Sele_News_Class_By_ID(list[i].News_Class_ID);
                                page_html = page_html.Replace("news_calss_name", news_class.News_Class_Name);
                                page_html = page_html.Replace("Item_Name_Chang_data", list[i].Item_Name_Chang);
                                page_html = page_html.Replace("Create_Time_data", list[i].Create_Time.ToString());
                                string oldValue = rep_News_Main.Get_Str(list[i].News_ID);
                                page_html = page_html.Replace("Memory_Html_data", oldValue);
                                // The link needs at least two segments. For example
                                // "/news/abc/123.html" splits to news, abc and 123.html, and the
                                // file goes to /news/abc/123.html. With one segment the Length - 2
                                // index throws and the outer catch reports the item.
                                if (strArray.Length > 0)
                                {
                                    // The existing file is deleted first because AppendText adds
                                    // to a file that exists; without the delete, each run would
                                    // add another copy of the page.
                                    if (Directory.Exists(base.Server.MapPath("/news/" + strArray[strArray.Length - 2].ToString())))
                                    {
                                        System.IO.File.Delete(base.Server.MapPath("/news/" + strArray[strArray.Length - 2].ToString() + "/" + strArray[strArray.Length - 1].ToString()));
                                    }
                                    else
                                    {
                                        Directory.CreateDirectory(base.Server.MapPath("/news/" + strArray[strArray.Length - 2].ToString()));
                                    }
                                    StreamWriter news_writer = System.IO.File.AppendText(base.Server.MapPath("/news/" + strArray[strArray.Length - 2].ToString() + "/" + strArray[strArray.Length - 1].ToString()));
                                    news_writer.WriteLine(page_html);
                                    news_writer.Flush();
                                    news_writer.Close();
                                }
                                continue;
                            }
                            link = list[i].Link;
                            // The stored body is split on the page-break tag, and empty pieces are
                            // dropped. Only the number of pieces is used here; toshownews renders
                            // each page by its number.
                            string baiduContent = rep_News_Main.Get_Str(list[i].News_ID);
                            string[] baiduArray = baiduContent.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                            if (baiduArray.Length > 0)
                            {
                                string[] urlArr = link.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                                for (int j = 0; j < baiduArray.Length; j++)
                                {
                                    // The first page keeps the link's file name and later pages
                                    // add "_n". For example "/news/abc/123.html" with three pieces
                                    // gives 123.html, 123_2.html and 123_3.html in /news/abc.
                                    string link_path = link.Replace(".html", "");
                                    string s = "";
                                    try
                                    {
                                        int _ipage = j + 1;
                                        // toshownews takes a 1-based page number and the link
                                        // without its extension, which is presumably used to build
                                        // paging links inside the page. If it fails, the existing
                                        // page file is left as it is.
                                        s = this.toshownews(list[i].News_ID.ToString(), _ipage.ToString(), link_path);
                                    }
                                    catch
                                    {
                                        script = "<script>BeginTrans('" + list[i].News_ID + "生成失败,第" + i + "条数据," + template_url + "');</script>";
                                        base.Response.Write(script);
                                        base.Response.Flush();
                                        continue;
                                    }
                                    if (urlArr.Length > 0)
                                    {
                                        string file_name;
                                        if (j == 0)
                                        {
                                            file_name = urlArr[urlArr.Length - 1].ToString().Replace(".html", "") + ".html";
                                        }
                                        else
                                        {
                                            file_name = urlArr[urlArr.Length - 1].ToString().Replace(".html", "") + "_" + (j + 1) + ".html";
                                        }
                                        // As in the template branch, an existing file is deleted
                                        // before AppendText so each page is written fresh.
                                        if (Directory.Exists(base.Server.MapPath("/news/" + urlArr[urlArr.Length - 2].ToString())))
                                        {
                                            System.IO.File.Delete(base.Server.MapPath("/news/" + urlArr[urlArr.Length - 2].ToString() + "/" + file_name));
                                        }
                                        else
                                        {
                                            Directory.CreateDirectory(base.Server.MapPath("/news/" + urlArr[urlArr.Length - 2].ToString()));
                                        }
                                        StreamWriter file_writer = System.IO.File.AppendText(base.Server.MapPath("/news/" + urlArr[urlArr.Length - 2].ToString() + "/" + file_name));
                                        file_writer.WriteLine(s);
                                        file_writer.Flush();
                                        file_writer.Close();
                                    }
                                }
                            }
                            continue;
                        }
                        // Items without a Link get a new path built from the current year and
                        // month, with the month not zero-padded, so March adds "3" and November
                        // "11".
                        if (((list[i].News_Class_ID == 0x36) || (list[i].News_Class_ID == 0x37)) || (list[i].News_Class_ID == 0x38))
                        {
                            string newsId = list[i].News_ID.ToString();
                            list[i].Link = "/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + newsId + ".html";
                            // The new Link is saved before the page is written, so a later failure
                            // still leaves the item with a path, and later runs take the
                            // existing-link branch.
                            rep_News.Update(list[i]);
                            string html_folder = base.Server.MapPath(base.Request.ApplicationPath) + "html/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/";
                            if (!Directory.Exists(html_folder))
                            {
                                Directory.CreateDirectory(html_folder);
                            }
                            string template_html = "";
                            try
                            {
                                string request_url = "";
                                if (config.If_Domain)
                                {
                                    request_url = config.Site_Domain.Replace("www.", "ershou.") + "/news_detail/";
                                }
                                else
                                {
                                    request_url = config.Site_Domain + "/ershou/news_detail/";
                                }
                                template_url = request_url;
                                HttpWebRequest template_request = (HttpWebRequest)HttpWebRequest.Create(request_url);
                                template_request.Timeout = 0x7530;
                                template_request.Headers.Set("Pragma", "no-cache");
                                HttpWebResponse template_response = (HttpWebResponse)template_request.GetResponse();
                                Stream template_stream = template_response.GetResponseStream();
                                Encoding template_encoding = Encoding.GetEncoding("utf-8");
                                StreamReader template_reader = new StreamReader(template_stream, template_encoding);
                                template_html = template_reader.ReadToEnd();
                            }
                            catch
                            {
                                // Unlike the existing-link branch, a failed fetch does not skip
                                // the item. The template stays empty, the placeholder replacements
                                // change nothing, and an empty line is still written to the file.
                                script = "<script>BeginTrans('" + list[i].News_ID + "生成失败,第" + i + "条数据," + template_url + "');</script>";
                                base.Response.Write(script);
                                base.Response.Flush();
                            }
                            // This branch fills no class-name placeholder, only the item name,
                            // creation time and body.
                            template_html = template_html.Replace("Item_Name_Chang_data", list[i].Item_Name_Chang);
                            template_html = template_html.Replace("Create_Time_data", list[i].Create_Time.ToString());
                            string body_html = rep_News_Main.Get_Str(list[i].News_ID);
                            template_html = template_html.Replace("Memory_Html_data", body_html);
                            // No existing file is removed first, so AppendText adds to any file
                            // already at this path.
                            StreamWriter template_writer = System.IO.File.AppendText(base.Server.MapPath("/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + newsId + ".html"));
                            template_writer.WriteLine(template_html);
                            template_writer.Flush();
                            template_writer.Close();
                        }
                        else
                        {
                            string page_file_name;
                            int page_num;
                            // New pages in other classes are named after the News_ID, for example
                            // 123 gives 123.html, 123_2.html and so on.
                            link = list[i].News_ID.ToString();
                            string body_content = rep_News_Main.Get_Str(list[i].News_ID);
                            string[] body_pages = body_content.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                            // When the body has no pieces, the Link is left empty and no file is
                            // written for this item.
                            if (body_pages.Length > 0)
                            {
                                list[i].Link = "/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + link + ".html";
                                rep_News.Update(list[i]);
                                string news_folder = base.Server.MapPath(base.Request.ApplicationPath) + "news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/";
                                if (!Directory.Exists(news_folder))
                                {
                                    Directory.CreateDirectory(news_folder);
                                }
                                int page_index = 0;
                                while (page_index < body_pages.Length)
                                {
                                    // Page file names follow the same scheme as the existing-link
                                    // branch: no suffix for the first page, "_n" for page n after
                                    // it.
                                    page_file_name = link;
                                    if (page_index == 0)
                                    {
                                        page_file_name = page_file_name + ".html";
                                    }
                                    else
                                    {
                                        page_file_name = page_file_name + "_" + (page_index + 1) + ".html";
                                    }
                                    string toshow_path = "/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + link;
                                    string show_html = "";
                                    try
                                    {
                                        page_num = page_index + 1;
                                        show_html = this.toshownews(list[i].News_ID.ToString(), page_num.ToString(), toshow_path);
                                    }
                                    catch
                                    {
                                        // A failed render is reported but the page is still
                                        // written, with an empty body, because show_html keeps its
                                        // empty start value.
                                        script = "<script>BeginTrans('" + list[i].News_ID + "生成失败,第" + i + "条数据," + template_url + "');</script>";
                                        base.Response.Write(script);
                                        base.Response.Flush();
                                    }
                                    // Like the template branch, this appends without deleting an
                                    // existing file first.
                                    StreamWriter page_writer = System.IO.File.AppendText(base.Server.MapPath("/news/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + page_file_name));
                                    page_writer.WriteLine(show_html);
                                    page_writer.Flush();
                                    page_writer.Close();
                                    page_index++;
                                }
                            }
                        }
                        continue;
                    }
                    catch
                    {
                        // Any exception not caught inside the item, such as a bad link index or a
                        // failed repository call, lands here; the item is reported and the loop
                        // goes on.
                        script = "<script>BeginTrans('" + list[i].News_ID + "生成失败,第" + i + "条数据," + template_url + "');</script>";
                        base.Response.Write(script);
                        base.Response.Flush();
                        continue;
                    }
                }                
                // The run reports success even when some items were reported as failed; the
                // failures show only in the earlier BeginTrans messages.
                script = "<script>EndTrans('生成成功');</script>";
                base.Response.Write(script);
                base.Response.Flush();
                return base.View();
            }
            // With no matching items the same success script is sent, so the progress page always
            // gets an EndTrans call.
            script = "<script>EndTrans('生成成功');</script>";
            base.Response.Write(script);
            base.Response.Flush();
            return base.View();
        }
    }
}
