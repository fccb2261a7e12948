/*
 * Fetches one news page over HTTP and cuts the article body out with a regular expression. It
 * strips links and a site label from the body. Each image on a publicly resolvable host is copied
 * into a dated folder under uploadfile/News, with a text or picture watermark when the site config
 * asks for one, and the image addresses are rewritten to the local copies. The gallery block is
 * then dropped and the result is appended to the shared content field. A failed fetch leaves html
 * empty, so nothing matches and content only gains an empty string.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
namespace Serverces
{
    /// <summary>
    /// Sev_News 的摘要说明
    /// </summary>
    public partial class Sev_News : IHttpHandler, IRequiresSessionState
    {
        /// <summary>
        /// These output fields are shared with the rest of the partial class;
        /// ifengGetDatacontentpage1 only appends to content, so earlier text is kept.
        /// </summary>
        public string content = "";
        public string page = "";
        public string auto_itemname2 = "";
        public string auto_itemname =  "";
        public string author = "";
        public string auto_keywords = "";
        public string source = "";

        /// <summary>
        /// Accepts a URL only if it is absolute http or https and its host resolves. None of the
        /// resolved addresses may be loopback, IPv6 link- or site-local, or in the IPv4 ranges 0/8,
        /// 10/8, 127/8, 172.16-31, 192.168 or 169.254. A DNS failure or an empty address list also
        /// rejects it.
        /// </summary>
        private static bool IsPublicHttpUrl(string src)
        {
            Uri uri;
            if (!Uri.TryCreate(src, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)) return false;
            System.Net.IPAddress[] addrs;
            try { addrs = System.Net.Dns.GetHostAddresses(uri.DnsSafeHost); } catch { return false; }
            foreach (System.Net.IPAddress a in addrs)
            {
                if (System.Net.IPAddress.IsLoopback(a) || a.IsIPv6LinkLocal || a.IsIPv6SiteLocal) return false;
                byte[] b = a.GetAddressBytes();
                if (b.Length == 4 && (b[0] == 0 || b[0] == 10 || b[0] == 127 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254))) return false;
            }
            return addrs.Length > 0;
        }

        public void ifengGetDatacontentpage1(string Url)
        {
            IUnityContainer container = new UnityContainer();
            var ent = DbSessionFactory.Get_Config();
            container.RegisterType<IRep_Tools, Rep_Tools>();
            // The concrete Rep_Tools is resolved, which Unity can build without the interface
            // mapping; it supplies the two watermark helpers.
            var rep = container.Resolve<Rep_Tools>();

            string html = "";
            string list = "";

            string reg = "";
           
            reg = "<div class=\"arl-c-txt\">(.*)</div>            <!--文章内容 end-->        </div>";
             
            try
            {
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Url);
 
                request.Timeout = 30000;
                request.Headers.Set("Pragma", "no-cache");
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                System.IO.Stream streamReceive = response.GetResponseStream();
                Encoding encoding = Encoding.GetEncoding("utf-8");
                System.IO.StreamReader streamReader = new System.IO.StreamReader(streamReceive, encoding);

                html = streamReader.ReadToEnd();
                 
            }
            catch { }
            // Line breaks are removed so the single-line pattern can span the whole article. The
            // greedy group then runs to the last end marker, whose literal spaces must match the
            // page exactly.
            html = html.Replace("\r", "");
            html = html.Replace("\n", "");
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(reg);
            System.Text.RegularExpressions.Match ma = regex.Match(html);

            if (ma.Success)
            {

                list = ma.Groups[1].ToString();
                 // Anchor tags are removed in lower and upper case separately, and the link text
                 // is kept.
                 list = System.Text.RegularExpressions.Regex.Replace(list, "<a[^>].*?>|</a>", "");
                list = System.Text.RegularExpressions.Regex.Replace(list, "<A[^>].*?>|</A>", "");

                list = list.Replace("凤凰汽车网 ", "");

                // Group 2 captures the src value whether it is quoted with single quotes, double
                // quotes or none; group 1 makes the closing quote match the opening one.
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"(?i)<img\b[^>]*?src=(['""]?)([^'""\s>]+)\1[^>]*>");

                System.Text.RegularExpressions.MatchCollection ms = re.Matches(list);
                string src = "";
                int kk = 0;
                foreach (System.Text.RegularExpressions.Match sma in ms)
                {
                    src = sma.Groups[2].Value;
                    // A rejected source is skipped and stays unchanged in the article.
                    if (!IsPublicHttpUrl(src)) continue;

                    //获取图片到本地
                    string url = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();

                    System.Net.WebClient wc = new System.Net.WebClient();


                    string filepath = System.Web.HttpContext.Current.Server.MapPath(System.Web.HttpContext.Current.Request.ApplicationPath) + "uploadfile/News/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/";
                    if (!System.IO.Directory.Exists(filepath))
                    {
                        System.IO.Directory.CreateDirectory(filepath);
                    }
                    // The name joins unpadded time parts with the per-article counter kk, so
                    // images saved in the same second differ by kk. Unpadded parts can collide
                    // across times: hour 1 minute 12 and hour 11 minute 2 both give 112.
                    string fname = filepath + "auto" + url + kk + ".jpg";
                    string path = "";
                    if (ent.Is_Shui_Yin)
                    {
                        if (ent.Shui_Yin_Type_Wen)
                        {
                            // Text watermark: the image is first saved unmarked to fname, then
                            // fetched a second time to feed AddImageSignText, which writes the
                            // marked copy under the 0auto name.
                            wc.DownloadFile(src, fname);
                            System.Net.HttpWebResponse wq = (System.Net.HttpWebResponse)System.Net.WebRequest.Create(src).GetResponse();

                            System.Drawing.Image im1 = System.Drawing.Image.FromStream(wq.GetResponseStream());
                            string waterName1 = filepath + "0auto" + url + kk + ".jpg";


                            //限制很多，添加透明水印
                            rep.AddImageSignText(im1, waterName1, ent.Shui_Yin_Text, ent.Tou_Min_Du, 100, "仿宋", 15);
                        }
                        else
                        {
                            wc.DownloadFile(src, fname);
                            // Picture watermark: the downloaded file is reopened from disk and
                            // overlaid with water.png using the configured transparency.
                            System.Drawing.Image im1 = System.Drawing.Image.FromFile(fname);
                            string waterName1 = filepath + "0auto" + url + kk + ".jpg";
                            string iconName = System.Web.HttpContext.Current.Server.MapPath("/Common/images/water.png");

                            rep.AddImageSignPic(im1, waterName1, iconName, 9, 100, ent.Tou_Min_Du);
                        }
                        path = "/uploadfile/News/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/" + "0auto" + url + kk + ".jpg";
                    }
                    else
                    {
                        wc.DownloadFile(src, fname);
                        path = "/uploadfile/News/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + DateTime.Now.Day.ToString() + "/" + "auto" + url + kk + ".jpg";

                    }
                    // Every occurrence of the source is replaced with the web path of the stored
                    // file, which is the marked 0auto copy when watermarking is on.
                    list = list.Replace(src, path);
                    kk++;
                }
               
                  

            }
            string reg2 = "<div class=\"hdpics\">(.*)<div class=\"clear\"></div>";

            System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(reg2);
            System.Text.RegularExpressions.Match ma2 = regex2.Match(list);

            if (ma2.Success)
            {

                string list2 = ma2.Groups[1].ToString();
                // Only the text captured between the hdpics opening tag and the clear div is
                // removed; the two tags themselves stay.
                list = list.Replace(list2, "");



            }
            content = content + list;



        }

      
       
    }
}
