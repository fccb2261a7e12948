/*
 * Builds static HTML pages for a photo-album news item, and scrapes article text and images from
 * two external news sites into shared fields of Sev_News. toshowtupian reads the album's
 * comma-separated image list and stores the first image's page URL as the item's Link. It then
 * writes one page per image into a year-and-month folder under html/tupian, filled from the
 * tupian_show.cshtml template. autohome_GetData and bitauto_GetData reset content, then fill
 * title, author, keywords and source. autohome_GetData calls autohome_GetDatacontent once per
 * sub-page, and that method only appends, so content should be read after the GetData call
 * returns.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;
using System.Text;
using System.Web.UI;
using DoMain.Repository;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.DB_Context;
using System.IO;
using System.Net;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Unity;
namespace Serverces
{
    public partial class Sev_News : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// 生成图集新闻
        /// </summary>
        public string toshowtupian(string strNews_ID)
        {
            // A non-numeric ID throws here, outside the try below, so the caller gets the
            // exception rather than the failure message.
            int INews_ID = Convert.ToInt32(strNews_ID);
            Rep_Auto_News_Main Rep_Auto_News_Main = new Rep_Auto_News_Main();
            Rep_Auto_News Rep_Auto_News = new Rep_Auto_News();
            Rep_Auto_Sys_Config Rep_Auto_Sys_Config = new Rep_Auto_Sys_Config();
            Rep_Auto_Public Rep_Auto_Public = new Rep_Auto_Public();
            Rep_Auto_Public Rep_Auto_Public1 = new Rep_Auto_Public();
            // The site config row is read once and its fields are copied into locals that are
            // substituted into every generated page.
            Auto_Sys_Config Auto_Sys_Config = Rep_Auto_Sys_Config.Sele_Config();

            Rep_Auto_Advertising Rep_Auto_Advertising = new Rep_Auto_Advertising();
            Rep_Auto_Sys_Wei_Bo Rep_Auto_Sys_Wei_Bo = new Rep_Auto_Sys_Wei_Bo();
            // Advertising script and share/comment markup are also loaded once and pasted
            // unchanged into each page.
            Auto_Advertising Auto_Advertising = Rep_Auto_Advertising.Sele_Advertising();
            Auto_Sys_Wei_Bo Auto_Sys_Wei_Bo = Rep_Auto_Sys_Wei_Bo.Sele();


            
            //基本信息
            string site_name = Auto_Sys_Config.Site_Name;
            string site_Title = Auto_Sys_Config.Site_Title;
            string site_Bbs_Url = Auto_Sys_Config.Site_Bbs_Url;
            string site_Domain = Auto_Sys_Config.Site_Domain;
            string tel = Auto_Sys_Config.Site_Tel;
            string qq_qun = Auto_Sys_Config.QQ_qun;
            string qq_cyh = Auto_Sys_Config.QQ_cyh;
            string copy_right2 = Auto_Sys_Config.Site_Copy_Right;
            string stat2 = Auto_Sys_Config.Site_Stat;

            //字段
            string js_all_Advertising1 = Auto_Advertising.all_Advertising1;
            string shere1 = Auto_Sys_Wei_Bo.share;
            string disuss1 = Auto_Sys_Wei_Bo.Disuss;

            Auto_News Entity = new Auto_News();
            // The freshly constructed Auto_News above is replaced by the row loaded for this ID;
            // the code below assumes that row exists.
            Entity = Rep_Auto_News.Sele_entity_by_ID(INews_ID);
            // Get_Str yields the album's image paths as one comma-separated string.
            string Memory_Html_image = Rep_Auto_News_Main.Get_Str(INews_ID);

            // Empty entries are dropped, so "/up/a.jpg,,/up/b.png" gives two pictures, and an
            // empty string gives none.
            String[] Pics = Memory_Html_image.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // With no pictures nothing is updated or written and the method returns an empty
            // string.
            if (Pics.Length > 0)
            {
                string[] s_Pics = Pics[0].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                // The page name is the last path segment without its extension, e.g.
                // "/up/2/car01.JPG" becomes "car01"; only the all-lower or all-upper extension
                // spellings listed are removed.
                string first = s_Pics[s_Pics.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                // The album's public link is the first picture's page, so that page also serves as
                // the album's entry point. The folder name joins the current year and unpadded
                // month digits.
                Entity.Link = "/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + first + ".html";
                // The link is saved before any page is written, so a failure in the loop leaves
                // Link pointing at a page that may not exist yet.
                Rep_Auto_News.Update(Entity);

                //生成到指定的目录下
                string path = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + "html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/";
                // The output folder is created up front; the loop checks for it again through a
                // path mapped from the site root.
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                // Only the page-writing loop is guarded; an exception stops the remaining pages,
                // and pages already written stay on disk.
                try
                {
                    for (int i = 0; i < Pics.Length; i++)
                    {
                        // first1, first2 and first4 all start as this picture's name; first1 is
                        // then switched to the previous picture and first2 to the next, while
                        // first4 stays as this page's file name.
                        string[] s_Pics1 = Pics[i].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                        string first1 = s_Pics1[s_Pics1.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                        string first2 = s_Pics1[s_Pics1.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                        string first3 = s_Pics1[s_Pics1.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                        string first4 = s_Pics1[s_Pics1.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");

                        string News_ID=Entity.News_ID.ToString();
                        string Item_Name_Chang =Entity.Item_Name_Chang;
                        string Memo_Sum=Entity.Memo_Sum;
                        // The position shown on the page is one-based, so the third picture gives
                        // int_count "3" out of all_count.
                        string int_count=Convert.ToInt32(i + 1).ToString();
                        string all_count=Pics.Length.ToString();
                        string titleinfo=Entity.Item_Name_Chang+"_"+Auto_Sys_Config.Site_Name;
                        string keywordsinfo =Entity.News_Key;
                        string descriptioninfo = "";
                        string loadNextImg_list = "";
                        // A hidden img for the next picture makes the browser fetch it ahead of
                        // time.
                        if (i + 1 < Pics.Length)
                        {
                            loadNextImg_list = "<img src=\"" + Pics[i + 1].ToString() + "\" style=\"display: none;\">";
                        }
                        else
                        {
                            // The last page has no next picture, so it gets a hidden img whose src
                            // is the literal "loadNext".
                            loadNextImg_list = "<img src=\"loadNext\" style=\"display: none;\">";
                        }

                        // The description stays empty unless the item has a non-empty summary.
                        if (Entity.Memo_Sum != null && Entity.Memo_Sum != "")
                        {
                            descriptioninfo = Entity.Memo_Sum;
                        }
                        // For the first picture first1 keeps its own name, so the previous link on
                        // page one points back to itself.
                        if (i > 0)
                        {
                            string[] s_Pics2 = Pics[i - 1].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            first1 = s_Pics2[s_Pics2.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                        }
                        string nextimage7 = "/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + first1 + ".html";

                        // Likewise the last page's next link points to itself, because first2 is
                        // only replaced when a following picture exists.
                        if (i+1<Pics.Length && Pics[i + 1].ToString() != "")
                        {
                            string[] s_Pics3 = Pics[i + 1].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            first2 = s_Pics3[s_Pics3.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                        }
                        string nextimage9 = "/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + first2 + ".html";
                        string Memory_Html_image1 = Pics[i].ToString();
                        int page_w = 146;
                        // The thumbnail strip is 146 pixels per picture, e.g. 5 pictures give a
                        // 730px wide list.
                        page_w = page_w * Pics.Length;
                        string Memory_Html_list = "<ul class=\"clearfix\" style=\"width: " + page_w + "px;\">";
                        // Every page carries the full thumbnail strip; the entry matching the
                        // current page gets the cur_img class. Each thumbnail path inserts
                        // "_small" before the dot, e.g. "/up/a.jpg" becomes "/up/a_small.jpg".
                        for (int j = 0; j < Pics.Length; j++)
                        {
                            string[] s_Picsj = Pics[j].ToString().Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            string first6 = s_Picsj[s_Picsj.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                            if (i == j)
                            {
                                Memory_Html_list = Memory_Html_list + "<li class=\"cur_img\"  id=\"img_index_" + (j + 1).ToString()
                                    + "\"> <a href=\"/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + first6
                                    + ".html\"> <img true_src=\"" + Pics[j].ToString().Replace(".", "_small.") + "\" src=\"" + Pics[j].ToString().Replace(".", "_small.") + "\" title=\"点击查看\">"
                                    + " </a> <i>" + (j + 1).ToString() + "/" + Pics.Length + "</i><span class=\"arrow\"></span> </li>";
                            }
                            else
                            {
                                Memory_Html_list = Memory_Html_list + "<li  id=\"img_index_" + (j + 1).ToString()
                                    + "\"> <a href=\"/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + first6
                                    + ".html\"> <img true_src=\"" + Pics[j].ToString().Replace(".", "_small.") + "\" src=\"" + Pics[j].ToString().Replace(".", "_small.") + "\" title=\"点击查看\">"
                                    + " </a> <i>" + (j + 1).ToString() + "/" + Pics.Length + "</i><span class=\"arrow\"></span> </li>";
                            }
                        }
                        Memory_Html_list = Memory_Html_list + "</ul>";
                        string xmimage = "";
                        // Up to six newest photo items of the same class, which can include this
                        // album itself, are listed as related albums; the query runs again on
                        // every page and returns the same rows.
                        string SqlCommand3 = "select top 6 * from Auto_News where News_Class_ID = " + Entity.News_Class_ID+" and News_type='photo' order by News_ID DESC";
                        // The connection string comes from strEFCTP on the same repository
                        // instance that runs the query.
                        DataTable dt3 = Rep_Auto_Public.GetTable(SqlCommand3, Rep_Auto_Public.strEFCTP());
                        if (dt3.Rows.Count > 0)
                        {
                            for (int j = 0; j < dt3.Rows.Count; j++)
                            {
                                xmimage = xmimage + "<li><div class=\"pic_bbg\"><a href=\""
                                    + dt3.Rows[j]["Link"].ToString() + "\"><img src=\""
                                    + dt3.Rows[j]["Pic_Path"].ToString().Replace(".", "_small.")
                                    + "\" /></a></div><p><a href=\""
                                    + dt3.Rows[j]["Link"].ToString() + "\">"
                                    + dt3.Rows[j]["Item_Name_Chang"].ToString() + "</a></p></li>";
                            }
                        }
                        string divpopup = "";
                        // Only the last picture's page gets the end-of-album popup, with a replay
                        // link back to Link and up to three featured albums.
                        if (i == Pics.Length - 1)
                        {
                            string jxxm = "";
                            // Featured albums are the three newest photo items in the class whose
                            // If_Good column is 'true'.
                            string SqlCommand2 = "select top 3 * from Auto_News where News_Class_ID = " + Entity.News_Class_ID + " and News_type='photo' and If_Good='true' order by News_ID DESC";
                            DataTable dt2 = Rep_Auto_Public.GetTable(SqlCommand2, Rep_Auto_Public.strEFCTP());
                            if (dt2.Rows.Count > 0)
                            {
                                for (int j = 0; j < dt2.Rows.Count; j++)
                                {
                                    jxxm = jxxm + "<li><a title=\"" +
                                        dt2.Rows[j]["Item_Name_Chang"].ToString()
                                        + "\" href=\"" + dt2.Rows[j]["link"].ToString()
                                        + "\"><img alt=\"" + dt2.Rows[j]["Item_Name_Chang"].ToString()
                                        + "\" src=\"" + dt2.Rows[j]["Pic_Path"].ToString().Replace(".", "_small.") + "\"><span class=\"opt\"></span><span class=\"txt\">"
                                        + dt2.Rows[j]["Item_Name_Chang"].ToString() + "</span></a></li>";
                                }
                            }
                            //精选图集
                            divpopup = "<div class=\"popup\" style=\"display: block;\"><span class=\"shut-btn\"></span><div class=\"pic-news\"><span class=\"pic\"><a href=\""
                                + Entity.Link + "\"><img alt=\""
                                + Entity.Item_Name_Chang + "\" src=\""
                                + Entity.Pic_Path.Replace(".", "_small.") + "\"></a></span><h5><a href=\""
                                + Entity.Link + "\">"
                                + Entity.Item_Name_Chang + "</a></h5><p><a class=\"play-back\" href=\""
                                + Entity.Link + "\">重新播放</a></p></div><div class=\"pic-list\"><h6><span>精品图集推荐</span></h6><ul>"
                                + jxxm + "</ul></div></div>";
                        }



                        //构造模板页
                        string tempstring4 = Rep_Auto_Public1.string_ReadFile("/Html_Model/tupian_show.cshtml");
                        // The template is re-read for every picture and each placeholder is
                        // replaced everywhere in the text. Because replacements run in order over
                        // the growing string, text inserted early that contains a later
                        // placeholder name is replaced too.
                        tempstring4 = tempstring4.Replace("News_ID_tupian", News_ID);//新闻ID
                        tempstring4 = tempstring4.Replace("Item_Name_Chang", Item_Name_Chang);//新闻标题
                        tempstring4 = tempstring4.Replace("int_count", int_count);
                        tempstring4 = tempstring4.Replace("all_count", all_count);
                        tempstring4 = tempstring4.Replace("nextimage7", nextimage7);
                        tempstring4 = tempstring4.Replace("nextimage9", nextimage9);
                        tempstring4 = tempstring4.Replace("Memory_Html_image", Memory_Html_image1);
                        tempstring4 = tempstring4.Replace("Memo_Sum", Memo_Sum);
                        // The thumbnail list is inserted only after the single-image placeholder
                        // has been handled, so the two similar names do not collide.
                        tempstring4 = tempstring4.Replace("Memory_Html_list", Memory_Html_list);
                        tempstring4 = tempstring4.Replace("xmimage", xmimage);
                        tempstring4 = tempstring4.Replace("divpopup", divpopup);
                        tempstring4 = tempstring4.Replace("titleinfo", titleinfo);//标题
                        tempstring4 = tempstring4.Replace("keywordsinfo", keywordsinfo);
                        tempstring4 = tempstring4.Replace("descriptioninfo", descriptioninfo);
                        tempstring4 = tempstring4.Replace("loadNextImg_list", loadNextImg_list);

                        //系统基本信息
                        tempstring4 = tempstring4.Replace("config_Site_Name", site_name);
                        // Site-wide settings are substituted after the per-page values, using
                        // placeholders prefixed with config_.
                        tempstring4 = tempstring4.Replace("config_Site_Title", site_Title);
                        tempstring4 = tempstring4.Replace("config_Site_Bbs_Url", site_Bbs_Url);
                        tempstring4 = tempstring4.Replace("config_Site_Domain", site_Domain);
                        tempstring4 = tempstring4.Replace("config_Site_Tel", tel);
                        tempstring4 = tempstring4.Replace("config_QQ_qun", qq_qun);
                        tempstring4 = tempstring4.Replace("config_QQ_cyh", qq_cyh);
                        tempstring4 = tempstring4.Replace("config_Site_Copy_Right", copy_right2);
                        tempstring4 = tempstring4.Replace("config_Site_Stat", stat2);
                         //广告js
                        tempstring4 = tempstring4.Replace("Advertising_all_Advertising1", js_all_Advertising1);
                        //分享模块
                        tempstring4 = tempstring4.Replace("share_html", shere1);
                        //点击评论人数
                        tempstring4 = tempstring4.Replace("Disuss_Html", disuss1);
                         

                        



                        //删除文件只保留最近一个;
                        if (System.IO.Directory.Exists(System.Web.HttpContext.Current.Server.MapPath("/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()))) //如果存在
                        {
                            // The old page is deleted so the append below starts a fresh file
                            // instead of adding to a previous build; File.Delete does not throw
                            // when the file is absent.
                            System.IO.File.Delete(System.Web.HttpContext.Current.Server.MapPath("/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + first4 + ".html")); //删除
                        }
                        else
                        {
                            // When the month folder is missing it is created, since AppendText
                            // cannot create directories.
                            System.IO.Directory.CreateDirectory(System.Web.HttpContext.Current.Server.MapPath("/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString())); //新建一个文件夹
                        }
                        // AppendText creates the file, e.g. picture "car01" in the current month's
                        // folder becomes car01.html there.
                        StreamWriter sw4 = System.IO.File.AppendText(System.Web.HttpContext.Current.Server.MapPath("/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + first4 + ".html"));
                        sw4.WriteLine(tempstring4);
                        sw4.Flush();
                        // Closing releases the file so a later rebuild of the same album can
                        // delete it.
                        sw4.Close();

                      
                    }

                }
                catch
                {
                    // Any failure inside the loop is reported as a JSON-style message containing
                    // the news ID; the status field is "y" here as well.
                    return "{\"info\":\"" + strNews_ID + "生成失败\",\"status\":\"y\"}";
                }
            }
            // An empty string is returned both when all pages were written and when the album has
            // no pictures.
            return "";
        }


        #region 汽车之家获取作者、内容和关键词
        //获取内容
        public void autohome_GetData(string Url)
        {
            // content is a shared field; it is reset here because autohome_GetDatacontent only
            // appends to it.
            content = "";
            //首先取出网页文件
            string myData = "";
            HttpWebRequest hRequest;
            HttpWebResponse hResponse;
            Stream hResponseStream;
            Encoding coding;
            StreamReader hReader;
            // Network or decoding errors are swallowed, leaving myData empty, so every match below
            // fails and the single-page fallback at the end runs.
            try
            {
                hRequest = WebRequest.Create(Url) as HttpWebRequest;
                //设置超时时间值 
                hRequest.Timeout = 30000;
                hRequest.Headers.Set("Pragma", "no-cache");
                hResponse = hRequest.GetResponse() as HttpWebResponse;
                hResponseStream = hResponse.GetResponseStream();
                // The response body is decoded as GB2312 regardless of the charset the server
                // reports.
                coding = Encoding.GetEncoding("GB2312");
                hReader = new StreamReader(hResponseStream, coding);
                myData = hReader.ReadToEnd();
            }
            catch
            {
            }
            string strPage = myData;
            // Line breaks are removed so that "." in the patterns, which does not match newlines
            // by default, can span the whole page.
            strPage = strPage.Replace("\r", "");
            strPage = strPage.Replace("\n", "");
            // The runs of spaces are literal and must match the page's indentation exactly once
            // line breaks are gone. Group 1 captures the title and group 2 the text after the
            // editor label.
            string reg_auto_itemname = "<div class=\"area article\" id=\"articlewrap\">                    " +
                   "<h1>(.*)</h1>                    " +
                   "<div class=\"article-info\">.*编辑：(.*)</span>                                                " +
                   "<span>评论：";
            Regex regex = new Regex(reg_auto_itemname);
            Match match = regex.Match(strPage);
            if (match.Success)
            {
                // Both title fields receive the same trimmed heading.
                auto_itemname2 = match.Groups[1].ToString().Trim();
                auto_itemname = match.Groups[1].ToString().Trim();
                author = match.Groups[2].ToString().Trim();
                // Any link markup around the editor's name is stripped, leaving its plain text.
                author = System.Text.RegularExpressions.Regex.Replace(author, "<a[^>].*?>|</a>", "");
            }


            // The keywords pattern is greedy, so the capture runs to the last "\"> " on the page,
            // not necessarily the end of the meta tag.
            string reg_auto_keywords = "<meta name=\"keywords\" content=\"(.*)\"> ";
            Regex regex3 = new Regex(reg_auto_keywords);
            Match match3 = regex3.Match(strPage);
            if (match3.Success)
            {
                auto_keywords = match3.Groups[1].ToString().Trim();
            }



            //正则表达的模式
            source = "汽车之家";
             // This block, when present, holds the article's page links; the greedy capture
             // extends to the last matching closing pair.
             string reg_content = "<div class=\"uibox-con\">(.*)" +
                                 "                           </div>                       </div>";
            //  //定义正则表达式用来匹配属性值
            Regex regex1 = new Regex(reg_content);
            Match match1 = regex1.Match(strPage);
            if (match1.Success)
            {
                //取出表达式里提取的值
                page = match1.Groups[1].ToString();
                // The href may be quoted or bare; the backreference requires the same quote on
                // both sides.
                Regex reghref = new Regex("(?is)<a[^>]*?href=(['\"\\s]?)(?<href>[^'\"\\s]*)\\1[^>]*?>");
                MatchCollection matchurl = reghref.Matches(page);
                // The page-break marker goes between pages, not before the first, e.g. three links
                // give page1, marker, page2, marker, page3.
                int page_i = 0;
                foreach (Match hreftext in matchurl)
                {
                    if (page_i == 0)
                    {
                        // The links are site-relative, so the site root is prefixed before
                        // fetching.
                        autohome_GetDatacontent("http://www.autohome.com.cn" + hreftext.Groups["href"].Value);
                    }
                    else
                    {
                        content = content + "_baidu_page_break_tag_";
                        autohome_GetDatacontent("http://www.autohome.com.cn" + hreftext.Groups["href"].Value);
                    }
                    page_i++;
                }
            }
            else
            {
                // Without a page list the original URL is fetched again and treated as a
                // single-page article.
                autohome_GetDatacontent(Url);
            }
        }
        //获取汽车之家内容
        public void autohome_GetDatacontent(string Url)
        {
            // A new Unity container is built on each call only to resolve Rep_Tools for the
            // watermark helpers.
            IUnityContainer container = new UnityContainer();
            // The config row supplies the watermark switches, text and opacity used below.
            Auto_Sys_Config hp1 = DbSessionFactory.Get_Config();
            //注册实例类
            container.RegisterType<IRep_Tools, Rep_Tools>();
            //解析实现IRep_Tools接口的类，实现多态
            IRep_Tools Rep_Tools = container.Resolve<Rep_Tools>();
            //首先取出网页文件
            string myData = "";
            // sContent stays empty when the body block is not found, and an empty string is then
            // appended to content.
            string sContent = "";
            HttpWebRequest hRequest;
            HttpWebResponse hResponse;
            Stream hResponseStream;
            Encoding coding;
            StreamReader hReader;
            try
            {
                hRequest = WebRequest.Create(Url) as HttpWebRequest;
                //设置超时时间值 
                hRequest.Timeout = 30000;
                hRequest.Headers.Set("Pragma", "no-cache");
                hResponse = hRequest.GetResponse() as HttpWebResponse;
                hResponseStream = hResponse.GetResponseStream();
                coding = Encoding.GetEncoding("GB2312");
                hReader = new StreamReader(hResponseStream, coding);
                myData = hReader.ReadToEnd();
            }
            catch
            {
            }
            // As in autohome_GetData, line breaks are removed so the body pattern can match across
            // the whole page.
            myData = myData.Replace("\r", "");
            myData = myData.Replace("\n", "");
            //正则表达的模式
            string reg_content = "<div class=\"article-content\" id=\"articleContent\">(.*)</div>                                        <p class=\"askedit\">";
            //  //定义正则表达式用来匹配属性值
            Regex regex1 = new Regex(reg_content);
            // Group 1 is the article body up to the last place where a closing div is followed by
            // the askedit paragraph.
            Match match1 = regex1.Match(myData);
            if (match1.Success)
            {
                sContent = match1.Groups[1].ToString();
                // Links are stripped but their text is kept; the second pass covers upper-case
                // tags, and mixed-case tags are left as they are.
                sContent = System.Text.RegularExpressions.Regex.Replace(sContent, "<a[^>].*?>|</a>", "");
                sContent = System.Text.RegularExpressions.Regex.Replace(sContent, "<A[^>].*?>|</A>", "");
                // The source site's name followed by a space is removed wherever it appears in the
                // body.
                sContent = sContent.Replace("汽车之家 ", "");
                // A fixed banner image tag is removed by exact text match.
                sContent = sContent.Replace("<img style=\"DISPLAY: inline-block\" alt=\"汽车之家\" src=\"http://www1.autoimg.cn/2013/4/2/artn_2013040209315998935.jpg\" width=\"620\" height=\"100\" />", "");
                //  //获取内容
                Regex rimg = new Regex(@"(?i)<img\b[^>]*?src=(['""]?)([^'""\s>]+)\1[^>]*>");
                // Group 2 of each match is the image src, with or without quotes.
                MatchCollection mats = rimg.Matches(sContent);
                string url = "";
                // i is appended to each file name so images saved within the same second still get
                // distinct names.
                int i = 0;
                foreach (Match m in mats)
                {
                    url = m.Groups[2].Value;
                    // The name joins year, month, day, hour, minute and second without padding,
                    // plus a 32-hex-digit GUID.
                    string fileRandomName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString()
                        + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + Guid.NewGuid().ToString("N");
                    WebClient myWebClient = new WebClient();
                    //文件路径
                    string folder = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + "uploadfile/News/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/"
                        + DateTime.Now.Day.ToString() + "/";
                    if (!System.IO.Directory.Exists(folder))
                    {
                        System.IO.Directory.CreateDirectory(folder);
                    }
                    // Every image is saved with a .jpg extension whatever its real format.
                    string localfile = folder + "auto" + fileRandomName + i + ".jpg";
                    string localfile2 = "";
                    // With watermarking on, the plain download stays on disk but the body points
                    // to a second copy whose name starts with "0".
                    if (hp1.Is_Shui_Yin)
                    {
                        if (hp1.Shui_Yin_Type_Wen)
                        {
                            // The text watermark downloads the image to disk and then requests it
                            // a second time to build the in-memory image.
                            myWebClient.DownloadFile(url, localfile);
                            HttpWebResponse hp = (HttpWebResponse)WebRequest.Create(url).GetResponse();
                            System.Drawing.Image pic = System.Drawing.Image.FromStream(hp.GetResponseStream());
                            string dir3 = folder + "0auto" + fileRandomName + i + ".jpg";
                            // The watermark text and opacity come from the config; the other
                            // arguments are fixed literals.
                            Rep_Tools.AddImageSignText(pic, dir3, hp1.Shui_Yin_Text, hp1.Tou_Min_Du, 100, "仿宋", 15);
                        }
                        else
                        {
                            myWebClient.DownloadFile(url, localfile);

                            // The picture watermark reuses the file just downloaded instead of
                            // requesting it again.
                            System.Drawing.Image pic = System.Drawing.Image.FromFile(localfile);
                            string dir3 = folder + "0auto" + fileRandomName + i + ".jpg";
                            // The overlay image is always the site's water.png.
                            string str11 = System.Web.HttpContext.Current.Server.MapPath("/Common/images/water.png");
                            Rep_Tools.AddImageSignPic(pic, dir3, str11, 9, 100, hp1.Tou_Min_Du);
                        }
                        // This is the site-relative path of the watermarked copy, matching the
                        // folder and name built above.
                        localfile2 = "/uploadfile/News/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/"
                        + DateTime.Now.Day.ToString() + "/" + "0auto" + fileRandomName + i + ".jpg";
                    }
                    else
                    {
                        myWebClient.DownloadFile(url, localfile);
                        // Without watermarking the body points at the plain downloaded file.
                        localfile2 = "/uploadfile/News/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/"
                        + DateTime.Now.Day.ToString() + "/" + "auto" + fileRandomName + i + ".jpg";
                    }

                    // Every occurrence of the original src is rewritten to the local path, so a
                    // repeated image is rewritten once but downloaded each time it matches.
                    sContent = sContent.Replace(url, localfile2);
                    i = i + 1;
                }
            }//终极内容过滤替换 
            // A fixed promotional line is removed from the body, whether or not the body block was
            // found.
            sContent = sContent.Replace("<strong>新闻频道为您展示最快速最真实的报道最深入最犀利的点评&gt;&gt;</strong>", "");
            // Each sub-page's body is appended after any page-break marker added by
            // autohome_GetData.
            content = content + sContent;
        }
        #endregion


        #region 易车网获取作者和内容
        //获取作者和内容
        public void bitauto_GetData(string Url)
        {
            // content is reset for this article.
            content = "";
            //首先取出网页文件
            string myData = "";
            HttpWebRequest hRequest;
            HttpWebResponse hResponse;
            Stream hResponseStream;
            Encoding coding;
            StreamReader hReader;
            // Fetch failures are swallowed as in autohome_GetData, leaving an empty page that no
            // pattern matches.
            try
            {
                hRequest = WebRequest.Create(Url) as HttpWebRequest;
                //设置超时时间值 
                hRequest.Timeout = 30000;
                hRequest.Headers.Set("Pragma", "no-cache");
                hResponse = hRequest.GetResponse() as HttpWebResponse;
                hResponseStream = hResponse.GetResponseStream();
                coding = Encoding.GetEncoding("GB2312");
                hReader = new StreamReader(hResponseStream, coding);
                myData = hReader.ReadToEnd();
            }
            catch
            {
            }
            string page = myData;
            page = page.Replace("\r", "");
            page = page.Replace("\n", "");
            // Group 1 captures the heading text and group 2 everything between the author label
            // and the comment counter.
            string reg_auto_itemname = "<span class=\"yuanchuang\">(.*)</span> </h1>" +
                                    ".*作者:(.*)<span class=\"comment\" id=\"commentCont\">";
            Regex regex = new Regex(reg_auto_itemname);
            Match match = regex.Match(page);
            if (match.Success)
            {
                auto_itemname2 = match.Groups[1].ToString().Trim();
                auto_itemname = match.Groups[1].ToString().Trim();
                // The author capture may contain links; they are stripped to plain text.
                author = match.Groups[2].ToString().Trim();
                author = System.Text.RegularExpressions.Regex.Replace(author, "<a[^>].*?>|</a>", "");

                auto_keywords = match.Groups[3].ToString().Trim();
                auto_keywords = System.Text.RegularExpressions.Regex.Replace(auto_keywords, "<a[^>].*?>|</a>", "");
            }
            // source is set even when nothing else matched.
            source = "易车网";
            // A "next page" link ahead of the list box marks a multi-page article.
            string reg_content = "下一页</a>(.*)<div class=\"listbox_con\">";
            Regex regex1 = new Regex(reg_content);
            Match match1 = regex1.Match(page);
            if (match1.Success)
            {
                // Multi-page articles are fetched through the all-in-one page, e.g. ".../123.html"
                // becomes ".../123_all.html#p1"; every ".html" in the URL is rewritten.
                Url = Url.Replace(".html", "_all.html#p1");
                bitautoGetDatacontentpage1(Url);
            }
            else
            {
                // Single-page articles, and pages that could not be fetched, pass the URL through
                // unchanged.
                bitautoGetDatacontentpage1(Url);
            }
        }
        #endregion
    }
}
