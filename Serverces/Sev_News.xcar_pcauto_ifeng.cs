/*
 * Scrapes car-news article pages from three sites into the shared fields of the Sev_News handler,
 * storing each article's images on this server. The pcauto_GetData and ifeng_GetData entry points
 * reset content, download the start page, read title, keywords and author with regexes, set
 * source, then look for a pager and call the matching content method for each page link, joining
 * pages with a page-break marker string. Each content method fetches one page, cuts the article
 * body out with a regex anchored on the surrounding markup, and strips links and site branding. It
 * then downloads every img into uploadfile/News/<year><month>/<day>/, watermarked if the
 * configuration asks, and rewrites each src to the local path before appending the body to
 * content. The methods share the class's content, page, source, author and title fields, so calls
 * on one instance must not overlap.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Data.OleDb;
using System.IO;
using System.Data.SqlTypes;
using System.Net;
using System.Text.RegularExpressions;
using System.Text;
using Unity;
using DoMain.DB_Context;
namespace Serverces
{
    public partial class Sev_News : IHttpHandler, IRequiresSessionState
    {
        //爱卡汽车
        public void xcarGetDatacontentpage1(string Url)
        {
            // A fresh container is built per call and resolves the Rep_Tools instance whose
            // AddImageSignText and AddImageSignPic do the watermarking; Config is reread on every
            // call, so setting changes apply to the next page fetched.
            Unity.IUnityContainer container = new Unity.UnityContainer();
            DoMain.Models.Auto_Sys_Config Config = DbSessionFactory.Get_Config();
            container.RegisterType<DoMain.IRepository.IRep_Tools, DoMain.Repository.Rep_Tools>();
            var rep_tools = container.Resolve<DoMain.Repository.Rep_Tools>();

            // strRetu stays empty if the request fails, because the catch below swallows the
            // error; the body regex then fails and an empty tempa is appended, so a failed page
            // adds nothing to content.
            string strRetu = "";
            string tempa = "";
            try
            {
                HttpWebRequest objUrl = (HttpWebRequest)WebRequest.Create(Url);
                // The timeout is in milliseconds, so the request waits up to 30 seconds before the
                // swallowed exception leaves the page empty.
                objUrl.Timeout = 30000;
                objUrl.Headers.Set("Pragma", "no-cache");

                HttpWebResponse objg = (HttpWebResponse)objUrl.GetResponse();


                System.IO.Stream sm = objg.GetResponseStream();
                // This site's pages are read as GB2312; decoding them with another encoding would
                // garble the Chinese text and break the literal markers in the regexes below.
                Encoding dode = Encoding.GetEncoding("GB2312");
                StreamReader sr = new StreamReader(sm, dode);
                strRetu = sr.ReadToEnd();
            }
            catch { }
            // Newlines are removed because "." in these regexes does not match "\n" without
            // Singleline; otherwise any body spanning lines would never match.
            strRetu = strRetu.Replace("\r", "");
            strRetu = strRetu.Replace("\n", "");
            // The greedy (.*) captures up to the last occurrence of the closing marker, and the
            // runs of spaces must match the page's markup exactly, so any whitespace change on the
            // site makes the match fail and appends nothing.
            string pattern = @"<div class=""artical_player_wrap"" id=""newsbody"">(.*)</div>            <!-- content -->            <!-- 关键词 -->            <div class=""article_keys"">";
            Regex reg = new Regex(pattern);
            Match ma = reg.Match(strRetu);
            if (ma.Success)
            {
                tempa = ma.Groups[1].ToString();
                // Anchor tags are removed but their inner text is kept; lower and upper case are
                // stripped separately because the regexes are case-sensitive.
                tempa = Regex.Replace(tempa, @"<a[^>].*?>|</a>", "");
                tempa = Regex.Replace(tempa, @"<A[^>].*?>|</A>", "");
                tempa = tempa.Replace("XCAR ", "");
                tempa = tempa.Replace("XCAR", "");

                // Group 1 captures an optional opening quote and \1 demands the same closing
                // quote, so group 2 is the bare src value for quoted or unquoted attributes.
                Regex regImg = new Regex(@"(?i)<img\b[^>]*?src=(['""]?)([^'""\s>]+)\1[^>]*>");
                MatchCollection matchesImg = regImg.Matches(tempa);
                string b = "";
                int ic = 0;
                foreach (Match matImg in matchesImg)
                {
                    b = matImg.Groups[2].Value;
                    // The timestamp parts are not zero-padded, so month 1 day 12 and month 11 day
                    // 2 both give "112"; within one call the ic index appended to the file name
                    // keeps names distinct.
                    string strtime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();
                    WebClient objWebClient = new WebClient();
                    // MapPath and the request path come from HttpContext.Current, so this method
                    // only works while serving a request; the dated folder is created on first
                    // use.
                    string UploadPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + "uploadfile/News/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/";
                    if (!Directory.Exists(UploadPath))
                    {
                        Directory.CreateDirectory(UploadPath);
                    }
                    string filenameb = UploadPath + "auto" + strtime + ic + ".jpg";
                    string strnamea = "";
                    // In both watermark branches the untouched download is kept as
                    // auto<time><ic>.jpg and the watermarked copy goes to 0auto<time><ic>.jpg,
                    // which is the path the article then links to.
                    if (Config.Is_Shui_Yin)
                    {
                        if (Config.Shui_Yin_Type_Wen)
                        {
                            objWebClient.DownloadFile(b, filenameb);
                            // The text watermark reads the image from a second request to the same
                            // src rather than from the file just saved, so the src is fetched
                            // twice and must be an absolute URL.
                            HttpWebResponse myWebResponse = (HttpWebResponse)WebRequest.Create(b).GetResponse();
                            System.Drawing.Image Image1 = System.Drawing.Image.FromStream(myWebResponse.GetResponseStream());
                            string Imagefilenamea = UploadPath + "0auto" + strtime + ic + ".jpg";
                            rep_tools.AddImageSignText(Image1, Imagefilenamea, Config.Shui_Yin_Text, Config.Tou_Min_Du, 100, "仿宋", 15);
                        }
                        else
                        {
                            objWebClient.DownloadFile(b, filenameb);
                            // The picture watermark instead loads the saved file and overlays the
                            // site's water.png; the 9, 100 and Tou_Min_Du arguments are passed
                            // through to AddImageSignPic unchanged.
                            System.Drawing.Image Image1 = System.Drawing.Image.FromFile(filenameb);
                            string Imagefilenamea = UploadPath + "0auto" + strtime + ic + ".jpg";
                            string Imagefilename_2 = HttpContext.Current.Server.MapPath("/Common/images/water.png");
                            rep_tools.AddImageSignPic(Image1, Imagefilenamea, Imagefilename_2, 9, 100, Config.Tou_Min_Du);
                        }
                        // This site-relative path must match the folder and name used for
                        // Imagefilenamea above, or the rewritten img will point at a missing file.
                        strnamea = "/uploadfile/News/" + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Day.ToString() + "/0auto" + strtime + ic + ".jpg";
                    }
                    else
                    {
                        try
                        {
                            // Only this branch resolves src against the page URL, so relative
                            // image paths work here but not in the watermark branches.
                            objWebClient.DownloadFile(new Uri(new Uri(Url), b), filenameb);
                        }
                        catch
                        {
                            // A failed download skips the image without incrementing ic or
                            // rewriting its src, so the article keeps the remote address for that
                            // image.
                            continue;
                        }
                        strnamea = "/uploadfile/News/" + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Day.ToString() + "/auto" + strtime + ic + ".jpg";
                    }
                    // Every occurrence of the src string is replaced; if the same src appears
                    // again later in the loop it is downloaded again, but Replace finds nothing
                    // left to change.
                    tempa = tempa.Replace(b, strnamea);
                    ic++;
                }
            }
            // Appends without clearing content first, so the caller must reset content before the
            // first page.
            content = content + tempa;
        }



        //太平洋
        public void pcauto_GetData(string Url)
        {

            // Resetting here is what lets pcautoGetDatacontent simply append each page's body.
            content = "";
            string strRetu = "";
            try
            {
                HttpWebRequest objUrl = (HttpWebRequest)WebRequest.Create(Url);
                objUrl.Timeout = 30000;
                objUrl.Headers.Set("Pragma", "no-cache");

                HttpWebResponse objg = (HttpWebResponse)objUrl.GetResponse();


                System.IO.Stream sm = objg.GetResponseStream();
                Encoding dode = Encoding.GetEncoding("GB2312");
                StreamReader sr = new StreamReader(sm, dode);
                strRetu = sr.ReadToEnd();
            }
            catch { }

            string temp;
            temp = strRetu;
            temp = temp.Replace("\r", "");
            temp = temp.Replace("\n", "");
            // Captures the title, the keywords and the author name from the head and byline in one
            // match; if any part is missing, none of the four fields is set and they keep their
            // previous values.
            string pattern = @"<title>(.*)</title><meta name=""keywords"" content=""(.*)"" /><meta name=""description"" content.*<span>作者：(.*)</span><span class=""editor"">";
            Regex reg = new Regex(pattern);
            Match ma = reg.Match(temp);
            if (ma.Success)
            {
                // Both title fields get the same trimmed title; the ifeng version below also
                // strips a site suffix from it.
                auto_itemname2 = ma.Groups[1].ToString().Trim();
                auto_itemname = ma.Groups[1].ToString().Trim();
                auto_keywords = ma.Groups[2].ToString().Trim();
                author = ma.Groups[3].ToString().Trim();
                author = Regex.Replace(author, @"<a[^>].*?>|</a>", "");

            }
            source = "太平洋汽车网";
            // The pager table holds one link per article page; its raw HTML is stored in page
            // before the links are extracted.
            string pattern2 = @"<table width=""98%""  border=""0"" cellspacing=""0"" cellpadding=""0"" class=""art_nav_c"">(.*)</tr></table></td>";
            Regex reg2 = new Regex(pattern2);
            Match ma2 = reg2.Match(temp);
            if (ma2.Success)
            {
                page = ma2.Groups[1].ToString();

                // Group 1 allows a quote or whitespace before the href and \1 requires the same
                // character after it, so the named href group holds the bare link.
                Regex objReg = new Regex(@"(?is)<a[^>]*?href=(['""\s]?)(?<href>[^'""\s]*)\1[^>]*?>");
                MatchCollection objCol = objReg.Matches(page);
                int kk = 0;
                foreach (Match mtemp in objCol)
                {
                    // Only the pager links are fetched, not the start URL itself. With three
                    // links, content becomes body1 + marker + body2 + marker + body3.
                    if (kk == 0)
                    {
                        pcautoGetDatacontent(mtemp.Groups["href"].Value);
                    }
                    else
                    {
                        content = content + "_baidu_page_break_tag_";
                        pcautoGetDatacontent(mtemp.Groups["href"].Value);
                    }
                    kk++;
                }
            }
            else
            {
                // A single-page article has no pager, so its own URL is the only page fetched.
                pcautoGetDatacontent(Url);
            }
        }

        public void pcautoGetDatacontent(string Url)
        {
            // This method follows the same fetch, extract and store steps as
            // xcarGetDatacontentpage1, but with this site's body markers and branding text.
            Unity.IUnityContainer container = new Unity.UnityContainer();
            DoMain.Models.Auto_Sys_Config Config = DbSessionFactory.Get_Config();
            container.RegisterType<DoMain.IRepository.IRep_Tools, DoMain.Repository.Rep_Tools>();
            var rep_tools = container.Resolve<DoMain.Repository.Rep_Tools>();

            string strRetu = "";
            string tempa = "";
            try
            {
                HttpWebRequest objUrl = (HttpWebRequest)WebRequest.Create(Url);
                objUrl.Timeout = 30000;
                objUrl.Headers.Set("Pragma", "no-cache");

                HttpWebResponse objg = (HttpWebResponse)objUrl.GetResponse();


                System.IO.Stream sm = objg.GetResponseStream();
                Encoding dode = Encoding.GetEncoding("GB2312");
                StreamReader sr = new StreamReader(sm, dode);
                strRetu = sr.ReadToEnd();
            }
            catch { }
            strRetu = strRetu.Replace("\r", "");
            strRetu = strRetu.Replace("\n", "");
            // The body runs from the artText div up to the last editor-credit div on the page.
            string pattern = @"<div class=""artText"">(.*)</div><div class=""blue artEditor"">";
            Regex reg = new Regex(pattern);
            Match ma = reg.Match(strRetu);
            if (ma.Success)
            {
                tempa = ma.Groups[1].ToString();
                tempa = Regex.Replace(tempa, @"<a[^>].*?>|</a>", "");
                tempa = Regex.Replace(tempa, @"<A[^>].*?>|</A>", "");
                tempa = tempa.Replace("太平洋汽车网 ", "");

                Regex regImg = new Regex(@"(?i)<img\b[^>]*?src=(['""]?)([^'""\s>]+)\1[^>]*>");
                MatchCollection matchesImg = regImg.Matches(tempa);
                string b = "";
                int ic = 0;
                foreach (Match matImg in matchesImg)
                {
                    b = matImg.Groups[2].Value;
                    // A GUID is appended to the timestamp, so names stay distinct across pages
                    // fetched within the same second, not just within one call.
                    string strtime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + Guid.NewGuid().ToString("N");
                    WebClient objWebClient = new WebClient();
                    string UploadPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + "uploadfile/News/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/";
                    if (!Directory.Exists(UploadPath))
                    {
                        Directory.CreateDirectory(UploadPath);
                    }
                    string filenameb = UploadPath + "auto" + strtime + ic + ".jpg";
                    string strnamea = "";
                    // The watermark branches download src as written, with no resolution against
                    // the page URL, so relative srcs fail there and in the plain branch below.
                    if (Config.Is_Shui_Yin)
                    {
                        if (Config.Shui_Yin_Type_Wen)
                        {
                            objWebClient.DownloadFile(b, filenameb);
                            HttpWebResponse myWebResponse = (HttpWebResponse)WebRequest.Create(b).GetResponse();
                            System.Drawing.Image Image1 = System.Drawing.Image.FromStream(myWebResponse.GetResponseStream());
                            string Imagefilenamea = UploadPath + "0auto" + strtime + ic + ".jpg";
                            rep_tools.AddImageSignText(Image1, Imagefilenamea, Config.Shui_Yin_Text, Config.Tou_Min_Du, 100, "仿宋", 15);
                        }
                        else
                        {
                            objWebClient.DownloadFile(b, filenameb);
                            System.Drawing.Image Image1 = System.Drawing.Image.FromFile(filenameb);
                            string Imagefilenamea = UploadPath + "0auto" + strtime + ic + ".jpg";
                            string Imagefilename_2 = HttpContext.Current.Server.MapPath("/Common/images/water.png");
                            rep_tools.AddImageSignPic(Image1, Imagefilenamea, Imagefilename_2, 9, 100, Config.Tou_Min_Du);
                        }
                        strnamea = "/uploadfile/News/" + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Day.ToString() + "/0auto" + strtime + ic + ".jpg";
                    }
                    else
                    {
                        // Unlike the xcar method, a failed download here is not caught, so it
                        // aborts the remaining images and the append to content.
                        strnamea = "/uploadfile/News/" + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Day.ToString() + "/auto" + strtime + ic + ".jpg";
                        objWebClient.DownloadFile(b, filenameb);
                    }
                    // Every occurrence of this src in the body is rewritten to the local path,
                    // whichever branch stored the image.
                    tempa = tempa.Replace(b, strnamea);
                    ic++;
                }
            }
            // Appends to content, which pcauto_GetData cleared before the first page.
            content = content + tempa;
        }



        //凤凰汽车
        public void ifeng_GetData(string Url)
        {
            // Cleared first because ifengGetDatacontent only appends.
            content = "";

            string strRetu = "";
            try
            {
                HttpWebRequest objUrl = (HttpWebRequest)WebRequest.Create(Url);
                objUrl.Timeout = 30000;
                objUrl.Headers.Set("Pragma", "no-cache");

                HttpWebResponse objg = (HttpWebResponse)objUrl.GetResponse();


                System.IO.Stream sm = objg.GetResponseStream();
                // This site is read as UTF-8, unlike the GB2312 pages above.
                Encoding dode = Encoding.GetEncoding("utf-8");
                StreamReader sr = new StreamReader(sm, dode);
                strRetu = sr.ReadToEnd();
            }
            catch { }

            string temp;
            temp = strRetu;
            temp = temp.Replace("\r", "");
            temp = temp.Replace("\n", "");
            // Only the title and keywords are taken here; author is not set by this method, so it
            // keeps any earlier value.
            string pattern = @"<title>(.*)</title><meta name=""keywords"" content=""(.*)"" /><meta name=""description"" content";
            Regex reg = new Regex(pattern);
            Match ma = reg.Match(temp);
            if (ma.Success)
            {
                auto_itemname2 = ma.Groups[1].ToString().Trim();
                // The site suffix is removed from both title fields, so they hold the bare article
                // title.
                auto_itemname2 = auto_itemname2.Replace("_凤凰汽车_凤凰网", "");
                auto_itemname = ma.Groups[1].ToString().Trim();
                auto_itemname = auto_itemname.Replace("_凤凰汽车_凤凰网", "");
                auto_keywords = ma.Groups[2].ToString().Trim();

            }
            source = "凤凰网";

            // The pageNum div contains the pager links, and its inner HTML is stored in page.
            string pattern2 = @"<div class='pageNum'>(.*)</div></td><td><span class='btn'>";
            Regex reg2 = new Regex(pattern2);
            Match ma2 = reg2.Match(temp);
            if (ma2.Success)
            {
                page = ma2.Groups[1].ToString();

                Regex objReg = new Regex(@"(?is)<a[^>]*?href=(['""\s]?)(?<href>[^'""\s]*)\1[^>]*?>");
                MatchCollection objCol = objReg.Matches(page);
                int kk = 0;
                foreach (Match mtemp in objCol)
                {
                    // On the first link the start URL is fetched before that link. With two links,
                    // content becomes start + marker + link1 + marker + link2.
                    if (kk == 0)
                    {
                        ifengGetDatacontent(Url);
                        content = content + "_baidu_page_break_tag_";
                        ifengGetDatacontent(mtemp.Groups["href"].Value);
                    }
                    else
                    {
                        content = content + "_baidu_page_break_tag_";
                        ifengGetDatacontent(mtemp.Groups["href"].Value);
                    }
                    kk++;
                }
            }
            else
            {
                // With no pager, the single page is handled by ifengGetDatacontentpage1 instead of
                // ifengGetDatacontent.
                ifengGetDatacontentpage1(Url);
            }
        }

        public void ifengGetDatacontent(string Url)
        {
            Unity.IUnityContainer container = new Unity.UnityContainer();
            DoMain.Models.Auto_Sys_Config Config = DbSessionFactory.Get_Config();
            container.RegisterType<DoMain.IRepository.IRep_Tools, DoMain.Repository.Rep_Tools>();
            var rep_tools = container.Resolve<DoMain.Repository.Rep_Tools>();

            string strRetu = "";
            string  tempa ="";
            try
            {
                HttpWebRequest objUrl = (HttpWebRequest)WebRequest.Create(Url);
                objUrl.Timeout = 30000;
                objUrl.Headers.Set("Pragma", "no-cache");

                HttpWebResponse objg = (HttpWebResponse)objUrl.GetResponse();


                System.IO.Stream sm = objg.GetResponseStream();
                Encoding dode = Encoding.GetEncoding("utf-8");
                StreamReader sr = new StreamReader(sm, dode);
                strRetu = sr.ReadToEnd();
            }
            catch { }
            strRetu = strRetu.Replace("\r", "");
            strRetu = strRetu.Replace("\n", "");
            // The closing marker includes the "article content end" HTML comment and exact runs of
            // spaces, so the markup must match character for character.
            string pattern = @"<div class=""arl-c-txt"">(.*)</div>            <!--文章内容 end-->        </div>";
            Regex reg = new Regex(pattern);
            Match ma = reg.Match(strRetu);
            if (ma.Success)
            {
                tempa = ma.Groups[1].ToString();
                tempa = Regex.Replace(tempa, @"<a[^>].*?>|</a>", "");
                tempa = Regex.Replace(tempa, @"<A[^>].*?>|</A>", "");
                tempa = tempa.Replace("凤凰汽车网 ", "");

                Regex regImg = new Regex(@"(?i)<img\b[^>]*?src=(['""]?)([^'""\s>]+)\1[^>]*>");
                MatchCollection matchesImg = regImg.Matches(tempa);
                string b = "";
                int ic = 0;
                foreach (Match matImg in matchesImg)
                {
                    b = matImg.Groups[2].Value;
                    // The timestamp plus GUID gives each stored image its own file name, as in
                    // pcautoGetDatacontent.
                    string strtime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + Guid.NewGuid().ToString("N");
                    WebClient objWebClient = new WebClient();

                    string UploadPath = HttpContext.Current.Server.MapPath(HttpContext.Current.Request.ApplicationPath) + "uploadfile/News/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/";
                    if (!Directory.Exists(UploadPath))
                    {
                        Directory.CreateDirectory(UploadPath);
                    }
                    string filenameb = UploadPath + "auto" + strtime + ic + ".jpg";
                    string strnamea = "";
                    if (Config.Is_Shui_Yin)
                    {
                        if(Config.Shui_Yin_Type_Wen)
                        {
                            // As in the other methods, the text watermark fetches src a second
                            // time to build the Image, so src must be an absolute URL.
                            objWebClient.DownloadFile(b, filenameb);
                            HttpWebResponse myWebResponse = (HttpWebResponse)WebRequest.Create(b).GetResponse();
                            System.Drawing.Image Image1 = System.Drawing.Image.FromStream(myWebResponse.GetResponseStream());
                            string Imagefilenamea = UploadPath + "0auto" + strtime + ic + ".jpg";
                            rep_tools.AddImageSignText(Image1, Imagefilenamea, Config.Shui_Yin_Text, Config.Tou_Min_Du, 100, "仿宋", 15);                        
                        }
                        else
                        {
                            objWebClient.DownloadFile(b, filenameb);
                            System.Drawing.Image Image1 = System.Drawing.Image.FromFile(filenameb);
                            string Imagefilenamea = UploadPath + "0auto" + strtime + ic + ".jpg";
                            string Imagefilename_2 = HttpContext.Current.Server.MapPath("/Common/images/water.png");                            
                            rep_tools.AddImageSignPic(Image1, Imagefilenamea, Imagefilename_2, 9, 100, Config.Tou_Min_Du);
                        }
                        strnamea = "/uploadfile/News/" + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Day.ToString() + "/0auto" + strtime + ic + ".jpg";
                    }
                    else
                    {
                        objWebClient.DownloadFile(b, filenameb);
                        strnamea = "/uploadfile/News/" + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Day.ToString() + "/auto" + strtime + ic + ".jpg";
                    }
                    tempa = tempa.Replace(b, strnamea);
                    ic++;
                }
            }

            // The hdpics block is cut out after the image loop, so its images have already been
            // downloaded even though they no longer appear in the stored body.
            string pattern3 = @"<div class=""hdpics"">(.*)<div class=""clear""></div>";
            Regex reg3 = new Regex(pattern3);
            Match ma3 = reg3.Match(tempa);
            if (ma3.Success)
            {
                string temppA = ma3.Groups[1].ToString();
                tempa = tempa.Replace(temppA, "");
            }


        // Appends this page's body to content, which ifeng_GetData cleared and separates with
        // page-break markers.
        content = content + tempa;
        }

    }
}
