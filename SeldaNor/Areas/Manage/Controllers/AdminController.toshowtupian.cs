/*
 * Generates static HTML picture pages for one news item, one page per image, by filling a template
 * file through text replacement. It reads the site config, advertising and share settings once,
 * then reads the item's comma-separated image list. It points the item's Link at the first image's
 * page and saves the item. For each image it then builds previous and next links, a thumbnail
 * strip and a related-items list, plus a closing popup on the last page only. Each page is written
 * under /html/tupian/ in a folder named from the current year and month, with a file name taken
 * from the image name without its extension.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Authorization;
using System.IO;
using Unity;
using DoMain.IRepository;
using DoMain.Models;
using System.Web.Security;
using System.Net.Mail;
using System.Web.UI;
using Newtonsoft.Json;
using DoMain.Repository;
using System.Data;


namespace SeldaNor.Areas.Manage.Controllers
{
    [UserAuthorize]
    public partial class AdminController : Controller
    {
        /// <summary>
        /// Returns an empty string on success or when the item has no images. It returns a script
        /// snippet when an exception is thrown inside the page loop.
        /// </summary>
        public String toshowtupian(string strNews_ID)
        {
            // The ID is parsed outside the try block, so a non-numeric ID throws to the caller
            // before anything is saved or written.
            int _ID = Convert.ToInt32(strNews_ID);
            Rep_Auto_News_Main _RepAuto_News_Main = new Rep_Auto_News_Main();
            Rep_Auto_News _RepAuto_News = new Rep_Auto_News();
            Rep_Auto_Public _Rep_Auto_Public = new Rep_Auto_Public();
            Rep_Auto_Sys_Config _Rep_Auto_Sys_Config = new Rep_Auto_Sys_Config();
            // The config, advertising and share rows are read once here and reused for every
            // generated page.
            Auto_Sys_Config _Auto_Sys_Config = _Rep_Auto_Sys_Config.Sele_Config();
            Rep_Auto_Public _Rep_Public = new Rep_Auto_Public();
            Rep_Auto_Advertising _Rep_Auto_Advertising = new Rep_Auto_Advertising();
            Auto_Advertising _Auto_Advertising = _Rep_Auto_Advertising.Sele_Advertising();
            Rep_Auto_Sys_Wei_Bo _Rep_Auto_Sys_Wei_Bo = new Rep_Auto_Sys_Wei_Bo();
            Auto_Sys_Wei_Bo _Auto_Sys_Wei_Bo = _Rep_Auto_Sys_Wei_Bo.Sele();

            string strSite_Name = _Auto_Sys_Config.Site_Name;
            string strSite_Title = _Auto_Sys_Config.Site_Title;
            string strSite_Bbs_Url = _Auto_Sys_Config.Site_Bbs_Url;
            string strSite_Domain = _Auto_Sys_Config.Site_Domain;
            string strSite_Tel = _Auto_Sys_Config.Site_Tel;
            string strQQ_qun = _Auto_Sys_Config.QQ_qun;
            string strQQ_cyh = _Auto_Sys_Config.QQ_cyh;
            string strSite_Copy_Right = _Auto_Sys_Config.Site_Copy_Right;
            string strSite_Stat = _Auto_Sys_Config.Site_Stat;
            string strAdvertising1 = _Auto_Advertising.all_Advertising1;

            string strshare = _Auto_Sys_Wei_Bo.share;
            string strDisuss = _Auto_Sys_Wei_Bo.Disuss;

            Auto_News _Auto_News = new Auto_News();
            _Auto_News = _RepAuto_News.Sele_entity_by_ID(_ID);

            // Get_Str yields comma-separated image paths. Empty entries are dropped, so
            // "a.jpg,,b.jpg," gives two images and therefore two pages.
            string strtupian = _RepAuto_News_Main.Get_Str(_ID);//从数据库获取数据
            string[] strarray = strtupian.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
         

            if (strarray.Length > 0)
            {
               // Takes the last path segment of the first image and removes the six listed
               // extension spellings, which is case-sensitive. For example, "/up/p1.JPG" becomes
               // "p1", and that name identifies the first page.
               string[] strarray2 = strarray[0].ToString().Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
               string strWriteFile2 = strarray2[strarray2.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
               //更改默认URL为图片的URL
               _Auto_News.Link = "/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + strWriteFile2 + ".html";

               // The item is saved with its new Link before any page is written, so the saved Link
               // stays in place even if page generation fails later.
               _RepAuto_News.Update(_Auto_News);

               // The month folder joins the year and month with no zero padding: month 3 adds "3"
               // after the year and month 11 adds "11". Every link and file path in this method
               // repeats this same construction, so they must all stay identical.
               string strFilepath = Server.MapPath(Request.ApplicationPath) + "html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/";
               if (!Directory.Exists(strFilepath))
               {
                   Directory.CreateDirectory(strFilepath);//创建文件夹
               }
               // Any exception inside the loop ends generation, and pages already written for
               // earlier images stay on disk.
               try
               {
                   //开始生成对应数量的静态图片页
                   for (int i = 0; i < strarray.Length; i++)
                   {

                       string strimage = strarray[i].ToString();
                       string[] strims = strimage.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                       // strWriteFile22, strWriteFile, strWriteFile3 and strWriteFile4 all start
                       // as the current image's name. The first three are overwritten below for
                       // thumbnails, the previous link and the next link. strWriteFile4 keeps this
                       // page's own file name.
                       string strWriteFile22 = strims[strims.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                       String strWriteFile = strims[strims.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                       String strWriteFile3 = strims[strims.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                       String strWriteFile4 = strims[strims.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");

                       //标题
                       string pic_title = _Auto_News.News_ID.ToString();
                       string itemname = HttpUtility.HtmlEncode(_Auto_News.Item_Name_Chang);
                       //简介
                       string description = HttpUtility.HtmlEncode(_Auto_News.Memo_Sum);
                       //当前序列
                       string int_count = Convert.ToInt32(i + 1).ToString();
                       //总记录值
                       string all_count = strarray.Length.ToString();
                       //标题
                       string titleinfochang = HttpUtility.HtmlEncode(_Auto_News.Item_Name_Chang + "_" + _Auto_Sys_Config.Site_Name);
                       //关键字
                       string keywordsinfo = HttpUtility.HtmlEncode(_Auto_News.News_Key);
                       //描述信息
                       string descriptioninfo = "";
                       //img的onload的下一图片的路径
                       string strloadNext = "";

                       //判断是否为空
                       if (i + 1 < strarray.Length)
                       {
                           // A hidden img for the next image lets the browser fetch it ahead of
                           // time. On the last page the source is the literal "loadNext". This
                           // markup replaces the loadNextImg_list token.
                           strloadNext = "<img src=\"" + HttpUtility.HtmlEncode(strarray[i + 1].ToString()) + "\" style=\"display: none;\">";
                       }
                       else
                       {
                           strloadNext = "<img src=\"" + "loadNext" + "\" style=\"display: none;\">";
                       }
                       // descriptioninfo stays "" when Memo_Sum is null or empty.
                       if (_Auto_News.Memo_Sum != null && _Auto_News.Memo_Sum != "")
                       {
                           descriptioninfo = HttpUtility.HtmlEncode(_Auto_News.Memo_Sum);
                       }
                       //上张图片的URL
                       if (i > 0)
                       {
                           // On the first page (i = 0) this block is skipped, so the previous link
                           // keeps the current name and points to the page itself.
                           string strim = strarray[i - 1].ToString();

                           string[] strimss = strim.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                           strWriteFile = strimss[strimss.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");
                       }
                       //上一张图片的URL
                       string nextimage7 = "/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + strWriteFile + ".html";

                       //下一张图片的URL
                       if (i + 1 < strarray.Length && (strarray[i + 1].ToString() != ""))
                       {
                           // On the last page the next link also falls back to the current name.
                           // For example, with 3 images, page 3's next link is page 3's own file.
                           String strim = strarray[i + 1].ToString();
                           string[] strimss = strim.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                           strWriteFile3 = strimss[strimss.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");

                       }
                       //下一张图片的URL
                       string nextimage9 = "/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + strWriteFile3 + ".html";

                       //内存图片的数据
                       string Memory_Html_image = HttpUtility.HtmlEncode(strarray[i].ToString());
                       //内存列表的数据
                       int int_li_width136 = 146;
                       // The strip is 146 px wide per image, so 5 images give 730px.
                       int_li_width136 = int_li_width136 * strarray.Length;
                       string Memory_Html_list = "<ul class=\"clearfix\" style=\"width: " + int_li_width136 + "px;\">";
                       for (int j = 0; j < strarray.Length; j++)
                       {
                           string imguri = strarray[j].ToString();
                           string[] strimjs = imguri.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                           strWriteFile22 = strimjs[strimjs.Length - 1].Replace(".JPG", "").Replace(".GIF", "").Replace(".PNG", "").Replace(".jpg", "").Replace(".gif", "").Replace(".png", "");

                           // The whole strip is rebuilt for each page, and only the entry whose
                           // index matches the current page gets class cur_img. Each thumbnail
                           // source inserts "_small" before every dot in the path, so "/up/p1.jpg"
                           // becomes "/up/p1_small.jpg". Each entry shows its 1-based position,
                           // such as "2/5".
                           if (i == j)
                           {
                               //当前选中的，设置样式
                               Memory_Html_list = Memory_Html_list + "<li class=\"cur_img\"  id=\"img_index_" + (j + 1) + "\"> " +
                                   "<a href=\"/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + HttpUtility.HtmlEncode(strWriteFile22) + ".html\"> " +
                                   "<img true_src=\"" + HttpUtility.HtmlEncode(strarray[j].ToString().Replace(".", "_small.")) + "\" src=\"" + HttpUtility.HtmlEncode(strarray[j].ToString().Replace(".", "_small.")) + "\" title=\"点击查看\"> </a> " +
                                   "<i>" + (j + 1) + "/" + strarray.Length + "</i><span class=\"arrow\"></span> </li>";
                           }
                           else
                           {
                               Memory_Html_list = Memory_Html_list + "<li  id=\"img_index_" + (j + 1) + "\"> " +
                                   "<a href=\"/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + HttpUtility.HtmlEncode(strWriteFile22) + ".html\"> " +
                                   "<img true_src=\"" + HttpUtility.HtmlEncode(strarray[j].ToString().Replace(".", "_small.")) + "\" src=\"" + HttpUtility.HtmlEncode(strarray[j].ToString().Replace(".", "_small.")) + "\" title=\"点击查看\"> </a> " +
                                   "<i>" + (j + 1) + "/" + strarray.Length + "</i><span class=\"arrow\"></span> </li>";
                           }

                       }
                       Memory_Html_list = Memory_Html_list + "</ul>";
                       //相关图片的数据
                       string xmimage = "";

                       // Lists up to six of the newest photo items in the same News_Class_ID,
                       // ordered by News_ID descending. Each row supplies a Link, a Pic_Path
                       // thumbnail and a title. This query runs again for every page.
                       string strsql6_1 = "select top 6 * from Auto_News where News_Class_ID = " + _Auto_News.News_Class_ID + " and News_type='photo' order by News_ID DESC";
                       DataTable dtNews6_1 = _Rep_Auto_Public.GetTable(strsql6_1, _Rep_Auto_Public.strEFCTP());
                       if (dtNews6_1.Rows.Count > 0)
                       {
                           for (int n = 0; n < dtNews6_1.Rows.Count; n++)
                           {
                               xmimage = xmimage + "<li><div class=\"pic_bbg\"><a href=\"" + HttpUtility.HtmlEncode(dtNews6_1.Rows[n]["Link"].ToString()) + "\"><img src=\"" + HttpUtility.HtmlEncode(dtNews6_1.Rows[n]["Pic_Path"].ToString().Replace(".", "_small.")) + "\" /></a></div><p><a href=\"" + HttpUtility.HtmlEncode(dtNews6_1.Rows[n]["Link"].ToString()) + "\">" + HttpUtility.HtmlEncode(dtNews6_1.Rows[n]["Item_Name_Chang"].ToString()) + "</a></p></li>";
                           }
                       }


                       //弹出层
                       //浮层
                       string divpopup = "";
                       // The popup is built only for the final image. It offers a replay link to
                       // the item's Link, which is the first page set above. It also lists up to
                       // three of the newest same-class photo items with If_Good true. Every other
                       // page gets "" in place of the popup.
                       if (i == strarray.Length - 1)
                       {
                           string todiv8 = "";

                           string strsql8_1 = "select top 3 * from Auto_News where News_Class_ID = " + _Auto_News.News_Class_ID + " and News_type='photo' and If_Good='true' order by News_ID DESC";
                           DataTable dtNews8_1 = _Rep_Auto_Public.GetTable(strsql8_1, _Rep_Auto_Public.strEFCTP());

                           if (dtNews8_1.Rows.Count > 0)
                           {
                               for (int k = 0; k < dtNews8_1.Rows.Count; k++)
                               {
                                   todiv8 = todiv8 + "<li><a title=\"" + HttpUtility.HtmlEncode(dtNews8_1.Rows[k]["Item_Name_Chang"].ToString()) + "\" href=\"" + HttpUtility.HtmlEncode(dtNews8_1.Rows[k]["link"].ToString()) + "\"><img alt=\"" +
                                       HttpUtility.HtmlEncode(dtNews8_1.Rows[k]["Item_Name_Chang"].ToString()) + "\" src=\"" +
                                       HttpUtility.HtmlEncode(dtNews8_1.Rows[k]["Pic_Path"].ToString().Replace(".", "_small.")) + "\"><span class=\"opt\"></span><span class=\"txt\">" + HttpUtility.HtmlEncode(dtNews8_1.Rows[k]["Item_Name_Chang"].ToString()) + "</span></a></li>";
                               }
                           }
                           // Pic_Path gets the same "_small" insertion before each dot. A null
                           // Pic_Path throws here, which ends generation through the catch.
                           divpopup = "<div class=\"popup\" style=\"display: block;\"><span class=\"shut-btn\"></span><div class=\"pic-news\"><span class=\"pic\"><a href=\"" + HttpUtility.HtmlEncode(_Auto_News.Link) + "\"><img alt=\"" + HttpUtility.HtmlEncode(_Auto_News.Item_Name_Chang) + "\" src=\"" + HttpUtility.HtmlEncode(_Auto_News.Pic_Path.Replace(".", "_small.")) + "\"></a></span><h5><a href=\"" + HttpUtility.HtmlEncode(_Auto_News.Link) + "\">" + HttpUtility.HtmlEncode(_Auto_News.Item_Name_Chang) + "</a></h5><p><a class=\"play-back\" href=\"" + HttpUtility.HtmlEncode(_Auto_News.Link) + "\">重新播放</a></p></div><div class=\"pic-list\"><h6><span>精品图集推荐</span></h6><ul>" + todiv8 + "</ul></div></div>";

                       }
                       else
                       {
                           divpopup = "";
                       }
                       //读取模板源代码
                       string strWriteFile1 = _Rep_Public.string_ReadFile("/Html_Model/tupian_show.cshtml");
                       // The template is read from disk again for every page. Each Replace works
                       // on the whole text built so far, so a later call also replaces its token
                       // inside values inserted earlier. Keep this in mind when reordering calls
                       // or adding tokens.
                       strWriteFile1 = strWriteFile1.Replace("News_ID_tupian", Convert.ToString(pic_title));
                       strWriteFile1 = strWriteFile1.Replace("Item_Name_Chang", Convert.ToString(itemname));
                       strWriteFile1 = strWriteFile1.Replace("int_count", Convert.ToString(int_count));
                       strWriteFile1 = strWriteFile1.Replace("all_count", Convert.ToString(all_count));

                       // Both links are HtmlEncoded here because they were built from unencoded
                       // names.
                       strWriteFile1 = strWriteFile1.Replace("nextimage7", Convert.ToString(HttpUtility.HtmlEncode(nextimage7)));
                       strWriteFile1 = strWriteFile1.Replace("nextimage9", Convert.ToString(HttpUtility.HtmlEncode(nextimage9)));
                       strWriteFile1 = strWriteFile1.Replace("Memory_Html_image", Convert.ToString(Memory_Html_image));
                       strWriteFile1 = strWriteFile1.Replace("Memo_Sum", Convert.ToString(description));
                       strWriteFile1 = strWriteFile1.Replace("Memory_Html_list", Convert.ToString(Memory_Html_list));
                       strWriteFile1 = strWriteFile1.Replace("xmimage", Convert.ToString(xmimage));
                       strWriteFile1 = strWriteFile1.Replace("divpopup", Convert.ToString(divpopup));
                       strWriteFile1 = strWriteFile1.Replace("titleinfo", Convert.ToString(titleinfochang));
                       strWriteFile1 = strWriteFile1.Replace("keywordsinfo", Convert.ToString(keywordsinfo));
                       strWriteFile1 = strWriteFile1.Replace("descriptioninfo", Convert.ToString(descriptioninfo));
                       strWriteFile1 = strWriteFile1.Replace("loadNextImg_list", Convert.ToString(strloadNext));

                       // Item fields were HtmlEncoded before insertion, but config, advertising
                       // and share values go in exactly as stored, markup included.
                       strWriteFile1 = strWriteFile1.Replace("config_Site_Name", Convert.ToString(strSite_Name));
                       strWriteFile1 = strWriteFile1.Replace("config_Site_Title", Convert.ToString(strSite_Title));
                       strWriteFile1 = strWriteFile1.Replace("config_Site_Bbs_Url", Convert.ToString(strSite_Bbs_Url));
                       strWriteFile1 = strWriteFile1.Replace("config_Site_Domain", Convert.ToString(strSite_Domain));
                       strWriteFile1 = strWriteFile1.Replace("config_Site_Tel", Convert.ToString(strSite_Tel));
                       strWriteFile1 = strWriteFile1.Replace("config_QQ_qun", Convert.ToString(strQQ_qun));
                       strWriteFile1 = strWriteFile1.Replace("config_QQ_cyh", Convert.ToString(strQQ_cyh));
                       strWriteFile1 = strWriteFile1.Replace("config_Site_Copy_Right", Convert.ToString(strSite_Copy_Right));
                       strWriteFile1 = strWriteFile1.Replace("config_Site_Stat", Convert.ToString(strSite_Stat));
                       strWriteFile1 = strWriteFile1.Replace("Advertising_all_Advertising1", Convert.ToString(strAdvertising1));
                       //分享
                       strWriteFile1 = strWriteFile1.Replace("share_html", Convert.ToString(strshare));
                       strWriteFile1 = strWriteFile1.Replace("Disuss_Html", Convert.ToString(strDisuss));



                       // Deleting the file and then appending leaves it holding only this run's
                       // page. File.Delete does nothing when the file is absent.
                       if (Directory.Exists(Server.MapPath("/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString())))
                       {
                           System.IO.File.Delete(Server.MapPath("/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + strWriteFile4 + ".html"));
                       }
                       else
                       {
                           Directory.CreateDirectory(Server.MapPath("/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString()));
                       }

                       // AppendText creates the file if it is missing. The page text and a line
                       // break are written, then flushed and closed.
                       StreamWriter strwrite = System.IO.File.AppendText(Server.MapPath("/html/tupian/" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + "/" + strWriteFile4 + ".html"));
                       strwrite.WriteLine(strWriteFile1);
                       strwrite.Flush();
                       strwrite.Close();
                   }

               }
               catch
               {
                   // The returned snippet calls a client-side BeginTrans function with the news ID
                   // and a message.
                   string strIndex8 = "<script>BeginTrans('" + strNews_ID + "生成失败');</script>";
                   return strIndex8;
               }
            }

            // Reached both after a successful loop and when the image list is empty, so "" alone
            // does not tell the caller whether any pages were written.
            return "";
        }

        /// <summary>
        /// A new Unity container is created with each controller instance, and nothing is
        /// registered in it here.
        /// </summary>
        private IUnityContainer myContainer = new UnityContainer();
    }
}
