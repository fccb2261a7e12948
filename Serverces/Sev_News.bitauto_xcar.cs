/*
 * Scrapes article pages from two car-news sites and builds this handler's article fields from
 * them. The three content methods each fetch a page as GB2312 text and cut out the article body
 * between fixed HTML markers. They strip links and the source's name, download every image into a
 * dated upload folder (watermarking it if configured), and append the rewritten HTML to content.
 * xcar_GetData clears content, reads the title, keywords and editor, then calls xcarGetDatacontent
 * once per pagination link, putting a page-break marker between pages.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;

namespace Serverces
{
    public partial class Sev_News : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// Appends one page's article body to content. If the fetch fails or the start or end
        /// marker is missing, ss stays empty and content is left unchanged.
        /// </summary>
        public void bitautoGetDatacontent(string Url)
        {
            // A fresh container is built on every call only to obtain a Rep_Tools instance for the
            // two watermark helpers used below.
            IUnityContainer _iconStrategy = new UnityContainer();
            // The config is read once per call, so every image on this page takes the same
            // watermark branch.
            Auto_Sys_Config autoconfig = DbSessionFactory.Get_Config();

            _iconStrategy.RegisterType<IRep_Tools, Rep_Tools>();
            Rep_Tools rept = _iconStrategy.Resolve<Rep_Tools>();

            string stirng = "";
            string ss = "";
            #region 访问url
            // Any exception during the request or read is swallowed, leaving stirng empty so the
            // regex below simply fails to match.
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
                // Timeout is in milliseconds, so the request gives up after 30 seconds.
                req.Timeout = 30000;
                req.Headers.Set("Pragma", "no-cache");
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                Stream s = res.GetResponseStream();

                // The body is always decoded as GB2312, whatever charset the response declares.
                Encoding encode = System.Text.Encoding.GetEncoding("GB2312");
                StreamReader sr = new StreamReader(s, encode);
                stirng = sr.ReadToEnd();
            }
            catch
            { }
            #endregion 访问url结束

            // Line breaks are removed so that "." in the patterns below can cross the whole
            // article without RegexOptions.Singleline.
            stirng = stirng.Replace("\r", "");
            stirng = stirng.Replace("\n", "");
            // The start marker must match exactly, including its two spaces. The greedy (.*) runs
            // to the last proComments div on the page, not the first.
            string zz = "</option></select></div>  (.*)<div id=\"proComments\">";

            Regex regex = new Regex(zz);
            Match match = regex.Match(stirng);

            if (match.Success)
            {
                ss = match.Groups[1].ToString();
                // Opening and closing anchor tags are removed but their link text is kept. The
                // next line repeats this for upper-case tags because the pattern is
                // case-sensitive.
                ss = System.Text.RegularExpressions.Regex.Replace(ss, "<a[^>].*?>|</a>", "");
                ss = System.Text.RegularExpressions.Regex.Replace(ss, "<A[^>].*?>|</A>", "");
                // The variant with a trailing space is replaced first, so no stray space is left
                // where the name stood.
                ss = ss.Replace("易车网 ", "");
                ss = ss.Replace("易车网", "");

                // Group 1 captures an optional opening quote and \1 requires the same closing one.
                // Group 2 is the src value, up to a quote, whitespace or ">".
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("(?i)<img\\b[^>]*?src=(['\"]?)([^'\"\\s>]+)\\1[^>]*>");
                System.Text.RegularExpressions.MatchCollection match1 = re.Matches(ss);
                string m = "";
                int i = 0;
                foreach (System.Text.RegularExpressions.Match match2 in match1)
                {
                    m = match2.Groups[2].Value;
                    // The parts are not zero-padded, so month 1 with day 12 and month 11 with day
                    // 2 both give the digits 112. The counter i is what keeps names apart within
                    // one call.
                    string sj = DateTime.Now.Year + "" + DateTime.Now.Month + "" + DateTime.Now.Day + "" + DateTime.Now.Hour + "" + DateTime.Now.Minute + "" + DateTime.Now.Second;
                    System.Net.WebClient wc = new System.Net.WebClient();
                    // This is the physical folder under the application root, one per month and
                    // day, e.g. uploadfile/News/<year><month>/<day>/.
                    string truepath = (System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath)) + "uploadfile/News/" + DateTime.Now.Year + "" + DateTime.Now.Month + "" + "/" + DateTime.Now.Day + "" + "/";
                    // The folder is created on first use so the downloads below can write into it.
                    if (!System.IO.Directory.Exists(truepath))
                    {
                        System.IO.Directory.CreateDirectory(truepath);
                    }
                    // The unwatermarked download is always saved under this "auto" name, in every
                    // branch.
                    string img_path_ = truepath + "auto" + sj + "" + i + ".jpg";

                    string img_path = "";
                    //是否要水印
                    if (autoconfig.Is_Shui_Yin == true)
                    {
                        //1文水印
                        if (autoconfig.Shui_Yin_Type_Wen == true)
                        {
                            //下载到本地
                            wc.DownloadFile(m, img_path_);

                            // The text-watermark branch fetches the image a second time as a
                            // stream to draw on. The file saved just above remains as an unmarked
                            // copy.
                            HttpWebRequest http_req = (HttpWebRequest)WebRequest.Create(m);
                            HttpWebResponse http_res = (HttpWebResponse)http_req.GetResponse();
                            System.Drawing.Image im = System.Drawing.Image.FromStream(http_res.GetResponseStream());

                            // The watermarked output gets a "0" prefix, so it sits next to the raw
                            // download instead of overwriting it.
                            string path = truepath + "0auto" + sj + "" + i + ".jpg";
                            rept.AddImageSignText(im, path, autoconfig.Shui_Yin_Text, autoconfig.Tou_Min_Du, 100, "仿宋", 15);

                        }
                        else //2图片水印
                        {
                            //下载到本地

                            wc.DownloadFile(m, img_path_);
                            // The picture-watermark branch draws on the copy that was just
                            // downloaded to disk.
                            System.Drawing.Image imgPhoto = System.Drawing.Image.FromFile(img_path_);

                            string path = truepath + "0auto" + sj + "" + i + ".jpg";
                            // The overlay image is resolved from the site root, not from the
                            // application path.
                            string surefile = System.Web.HttpContext.Current.Server.MapPath("/Common/images/water.png");

                            rept.AddImageSignPic(imgPhoto, path, surefile, 9, 100, autoconfig.Tou_Min_Du);
                        }
                        // This web path mirrors truepath's folder layout and points at the "0auto"
                        // watermarked file that replaces the remote src.
                        img_path = "/uploadfile/News/" + System.DateTime.Now.Year + "" + +System.DateTime.Now.Month + "" + "/" + +System.DateTime.Now.Day + "" + "/" + "0auto" + sj + "" + i + ".jpg";

                    }
                    else
                    {
                        wc.DownloadFile(m, img_path_);

                        // Without watermarking, the HTML points straight at the raw downloaded
                        // file.
                        img_path = "/uploadfile/News/" + System.DateTime.Now.Year + "" + +System.DateTime.Now.Month + "" + "/" + +System.DateTime.Now.Day + "" + "/" + "auto" + sj + "" + i + ".jpg";
                    }

                    // String.Replace swaps every occurrence of this src in the fragment, not only
                    // the tag just matched.
                    ss = ss.Replace(m, img_path);
                    i++;
                }
            }
            // The result is appended, never assigned, so content must be cleared before the first
            // page. xcar_GetData does that for its own pages.
            this.content += ss;
        }
        /// <summary>
        /// Same pipeline as bitautoGetDatacontent. Only the start marker that bounds the body
        /// differs.
        /// </summary>
        public void bitautoGetDatacontentpage1(string Url)
        {
            IUnityContainer _iconStrategy = new UnityContainer();
            Auto_Sys_Config autoconfig = DbSessionFactory.Get_Config();

            _iconStrategy.RegisterType<IRep_Tools, Rep_Tools>();
            Rep_Tools rept = _iconStrategy.Resolve<Rep_Tools>();

            string stirng = "";
            string ss = "";
            #region 访问url
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
                req.Timeout = 30000;
                req.Headers.Set("Pragma", "no-cache");
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                Stream s = res.GetResponseStream();

                Encoding encode = System.Text.Encoding.GetEncoding("GB2312");
                StreamReader sr = new StreamReader(s, encode);
                stirng = sr.ReadToEnd();
            }
            catch
            { }
            #endregion 访问url结束

            stirng = stirng.Replace("\r", "");
            stirng = stirng.Replace("\n", "");
            // This marker closes an empty margin div and is followed by exactly twenty spaces, all
            // of which must be present for a match.
            string zz = "<div style=\"margin:0 0 10px 0;\"></div></div>                    (.*)<div id=\"proComments\">";

            Regex regex = new Regex(zz);
            Match match = regex.Match(stirng);

            if (match.Success)
            {
                ss = match.Groups[1].ToString();
                ss = System.Text.RegularExpressions.Regex.Replace(ss, "<a[^>].*?>|</a>", "");
                ss = System.Text.RegularExpressions.Regex.Replace(ss, "<A[^>].*?>|</A>", "");
                ss = ss.Replace("易车网 ", "");
                ss = ss.Replace("易车网", "");

                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("(?i)<img\\b[^>]*?src=(['\"]?)([^'\"\\s>]+)\\1[^>]*>");
                System.Text.RegularExpressions.MatchCollection match1 = re.Matches(ss);
                string m = "";
                int i = 0;
                foreach (System.Text.RegularExpressions.Match match2 in match1)
                {
                    m = match2.Groups[2].Value;
                    string sj = DateTime.Now.Year + "" + DateTime.Now.Month + "" + DateTime.Now.Day + "" + DateTime.Now.Hour + "" + DateTime.Now.Minute + "" + DateTime.Now.Second;
                    System.Net.WebClient wc = new System.Net.WebClient();
                    string truepath = (System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath)) + "uploadfile/News/" + DateTime.Now.Year + "" + DateTime.Now.Month + "" + "/" + DateTime.Now.Day + "" + "/";
                    if (!System.IO.Directory.Exists(truepath))
                    {
                        System.IO.Directory.CreateDirectory(truepath);
                    }
                    string img_path_ = truepath + "auto" + sj + "" + i + ".jpg";

                    string img_path = "";
                    //是否要水印
                    if (autoconfig.Is_Shui_Yin == true)
                    {
                        //1文水印
                        if (autoconfig.Shui_Yin_Type_Wen == true)
                        {
                            //下载到本地
                            wc.DownloadFile(m, img_path_);

                            HttpWebRequest http_req = (HttpWebRequest)WebRequest.Create(m);
                            HttpWebResponse http_res = (HttpWebResponse)http_req.GetResponse();
                            System.Drawing.Image im = System.Drawing.Image.FromStream(http_res.GetResponseStream());

                            string path = truepath + "0auto" + sj + "" + i + ".jpg";
                            rept.AddImageSignText(im, path, autoconfig.Shui_Yin_Text, autoconfig.Tou_Min_Du, 100, "仿宋", 15);

                        }
                        else //2图片水印
                        {
                            //下载到本地

                            wc.DownloadFile(m, img_path_);
                            System.Drawing.Image imgPhoto = System.Drawing.Image.FromFile(img_path_);

                            string path = truepath + "0auto" + sj + "" + i + ".jpg";
                            string surefile = System.Web.HttpContext.Current.Server.MapPath("/Common/images/water.png");

                            rept.AddImageSignPic(imgPhoto, path, surefile, 9, 100, autoconfig.Tou_Min_Du);
                        }
                        img_path = "/uploadfile/News/" + System.DateTime.Now.Year + "" + +System.DateTime.Now.Month + "" + "/" + +System.DateTime.Now.Day + "" + "/" + "0auto" + sj + "" + i + ".jpg";

                    }
                    else
                    {
                        wc.DownloadFile(m, img_path_);

                        img_path = "/uploadfile/News/" + System.DateTime.Now.Year + "" + +System.DateTime.Now.Month + "" + "/" + +System.DateTime.Now.Day + "" + "/" + "auto" + sj + "" + i + ".jpg";
                    }

                    ss = ss.Replace(m, img_path);
                    i++;
                }
            }
            this.content += ss;
        }
        /// <summary>
        /// Entry point for the second site: it resets content, fills title, keywords, author and
        /// source, then gathers the body page by page.
        /// </summary>
        public void xcar_GetData(string Url)
        {
            // Clearing here is what lets xcarGetDatacontent append safely. The call order depends
            // on it.
            content = "";
            string stirng = "";
            #region 访问url
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
                req.Timeout = 30000;
                req.Headers.Set("Pragma", "no-cache");
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                Stream s = res.GetResponseStream();

                Encoding encode = System.Text.Encoding.GetEncoding("GB2312");
                StreamReader sr = new StreamReader(s, encode);
                stirng = sr.ReadToEnd();
            }
            catch
            { }
            #endregion 访问url结束
            //截取域名和二级路径
            string aa = Url;
            string[] urllist;
            urllist = aa.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);

            stirng = stirng.Replace("\r", "");
            stirng = stirng.Replace("\n", "");



            #region 取页面编辑关键词
            // Group 1 is the title, group 2 the keywords meta content, and group 3 the text after
            // the editor label. Both metas must directly follow the title with no whitespace
            // between them.
            string zz1 = "<title>(.*)</title><meta name=\"keywords\" content=\"(.*)\" /><meta name=\"description\" content.* <span class=\"article_keys_edit\">责任编辑：(.*)</span>                        <span class=\"article_keys_txt\">";
            Regex regex1 = new Regex(zz1);
            Match match1 = regex1.Match(stirng);
            if (match1.Success)
            {
                // The site's title suffix is dropped, and both item-name fields get the same
                // value.
                this.auto_itemname2 = match1.Groups[1].ToString().Trim().Replace("_爱卡汽车", "");
                this.auto_itemname = match1.Groups[1].ToString().Trim().Replace("_爱卡汽车", "");
                this.auto_keywords = match1.Groups[2].ToString().Trim();
                // If this pattern fails, title, keywords and author keep whatever values they
                // already had.
                this.author = match1.Groups[3].ToString().Trim();
            }

            #endregion

            // The source is set even when the page fetch failed.
            this.source = "爱卡汽车网";


            // The pagination list sits in a hidden dd. It is saved to page and also used to drive
            // the page loop.
            string zz = "<dd style=\"display: none;\">(.*)</dd>                </dl>";
            Regex regex = new Regex(zz);
            Match match = regex.Match(stirng);

            if (match.Success)
            {
                this.page = match.Groups[1].ToString();
                // The named group href takes the attribute value up to a quote or whitespace.
                // (?is) makes it case-insensitive and lets "." span lines.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("(?is)<a[^>]*?href=(['\"\\s]?)(?<href>[^'\"\\s]*)\\1[^>]*?>");
                System.Text.RegularExpressions.MatchCollection pageLinks = re.Matches(this.page);
                int z = 0;
                foreach (System.Text.RegularExpressions.Match match2 in pageLinks)
                {
                    //取得匹配项列表
                    if (z == 0)
                    {
                        // Each href is resolved against the host and the first path segment only,
                        // so the links must be relative to that folder.
                        xcarGetDatacontent("http://" + urllist[1] + "/" + urllist[2] + "/" + match2.Groups["href"].Value);
                    }
                    else
                    {
                        // From the second link on, a page-break marker is placed before the
                        // appended page, so N pages give N-1 markers.
                        this.content += "_baidu_page_break_tag_";
                        xcarGetDatacontent("http://" + urllist[1] + "/" + urllist[2] + "/" + match2.Groups["href"].Value);
                    }
                    z++;
                }

            }
            else
            {
                // With no pagination block, the URL itself is handed over as a single page.
                xcarGetDatacontentpage1(Url);
            }
        }
        /// <summary>
        /// Same image pipeline as the first site's methods. This version uses the second site's
        /// body markers and strips its brand text, and its file names carry a GUID.
        /// </summary>
        public void xcarGetDatacontent(string Url)
        {
            IUnityContainer _iconStrategy = new UnityContainer();
            Auto_Sys_Config autoconfig = DbSessionFactory.Get_Config();

            _iconStrategy.RegisterType<IRep_Tools, Rep_Tools>();
            Rep_Tools rept = _iconStrategy.Resolve<Rep_Tools>();

            string stirng = "";
            string ss = "";
            #region 访问url
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
                req.Timeout = 30000;
                req.Headers.Set("Pragma", "no-cache");
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                Stream s = res.GetResponseStream();

                Encoding encode = System.Text.Encoding.GetEncoding("GB2312");
                StreamReader sr = new StreamReader(s, encode);
                stirng = sr.ReadToEnd();
            }
            catch
            { }
            #endregion 访问url结束

            stirng = stirng.Replace("\r", "");
            stirng = stirng.Replace("\n", "");
            // The body must end with a closing div, exact runs of spaces and two HTML comments
            // before the keyword div. Whitespace changes on the page will break the match.
            string zz = "<div class=\"artical_player_wrap\" id=\"newsbody\">(.*)</div>            <!-- content -->            <!-- 关键词 -->            <div class=\"article_keys\">";
            Regex regex = new Regex(zz);
            Match match = regex.Match(stirng);

            if (match.Success)
            {
                ss = match.Groups[1].ToString();
                ss = System.Text.RegularExpressions.Regex.Replace(ss, "<a[^>].*?>|</a>", "");
                ss = System.Text.RegularExpressions.Regex.Replace(ss, "<A[^>].*?>|</A>", "");
                // The brand text is removed wherever it appears, including inside remaining tag
                // attributes.
                ss = ss.Replace("XCAR ", "");
                ss = ss.Replace("XCAR", "");

                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("(?i)<img\\b[^>]*?src=(['\"]?)([^'\"\\s>]+)\\1[^>]*>");
                System.Text.RegularExpressions.MatchCollection match1 = re.Matches(ss);
                string m = "";
                int i = 0;
                foreach (System.Text.RegularExpressions.Match match2 in match1)
                {
                    m = match2.Groups[2].Value;
                    // A GUID without hyphens is appended, so names stay distinct across calls, not
                    // just within one call's counter.
                    string sj = DateTime.Now.Year + "" + DateTime.Now.Month + "" + DateTime.Now.Day + "" + DateTime.Now.Hour + "" + DateTime.Now.Minute + "" + DateTime.Now.Second + "" + Guid.NewGuid().ToString("N");
                    System.Net.WebClient wc = new System.Net.WebClient();
                    string truepath = (System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath)) + "uploadfile/News/" + DateTime.Now.Year + "" + DateTime.Now.Month + "" + "/" + DateTime.Now.Day + "" + "/";
                    if (!System.IO.Directory.Exists(truepath))
                    {
                        System.IO.Directory.CreateDirectory(truepath);
                    }
                    string img_path_ = truepath + "auto" + sj + "" + i + ".jpg";

                    string img_path = "";
                    //是否要水印
                    if (autoconfig.Is_Shui_Yin == true)
                    {
                        //1文水印
                        if (autoconfig.Shui_Yin_Type_Wen == true)
                        {
                            //下载到本地
                            wc.DownloadFile(m, img_path_);

                            HttpWebRequest http_req = (HttpWebRequest)WebRequest.Create(m);
                            HttpWebResponse http_res = (HttpWebResponse)http_req.GetResponse();
                            System.Drawing.Image im = System.Drawing.Image.FromStream(http_res.GetResponseStream());

                            string path = truepath + "0auto" + sj + "" + i + ".jpg";
                            rept.AddImageSignText(im, path, autoconfig.Shui_Yin_Text, autoconfig.Tou_Min_Du, 100, "仿宋", 15);

                        }
                        else //2图片水印
                        {
                            //下载到本地

                            wc.DownloadFile(m, img_path_);
                            System.Drawing.Image imgPhoto = System.Drawing.Image.FromFile(img_path_);

                            string path = truepath + "0auto" + sj + "" + i + ".jpg";
                            string surefile = System.Web.HttpContext.Current.Server.MapPath("/Common/images/water.png");

                            rept.AddImageSignPic(imgPhoto, path, surefile, 9, 100, autoconfig.Tou_Min_Du);
                        }
                        img_path = "/uploadfile/News/" + System.DateTime.Now.Year + "" + +System.DateTime.Now.Month + "" + "/" + +System.DateTime.Now.Day + "" + "/" + "0auto" + sj + "" + i + ".jpg";

                    }
                    else
                    {
                        wc.DownloadFile(m, img_path_);

                        img_path = "/uploadfile/News/" + System.DateTime.Now.Year + "" + +System.DateTime.Now.Month + "" + "/" + +System.DateTime.Now.Day + "" + "/" + "auto" + sj + "" + i + ".jpg";
                    }

                    ss = ss.Replace(m, img_path);
                    i++;
                }
            }
            // The page's rewritten HTML is appended after any page-break marker that xcar_GetData
            // has just added.
            this.content += ss;
        }

    }
}
