/*
 * Builds the car-brand listing pages as server-rendered HTML strings that views insert as finished
 * markup. Each action registers and resolves two repositories from the controller's Unity
 * container and reads the site configuration once. It then walks brand lists from the repository
 * and writes nested div and link markup through an HtmlTextWriter into a StringWriter. The text is
 * handed to the view through ViewData: "brand" holds the listing, "suoying" or "zimu" holds a jump
 * bar where one exists, and site name, keywords and description come from the configuration. The
 * actions differ only in how they pick and group brands: by Brand_Pin_Yin with nested levels, by
 * price band, by class code or by letter. They share one per-brand link block and one If_Domain
 * rule that chooses subdomain-style or path-style URLs.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Web;
using System.Web.Routing;
using System.Web.Caching;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.Mvc;
using Unity;
using Newtonsoft.Json;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;

namespace SeldaNor.Controllers
{
    /// <summary>
    /// Every action runs the same sequence: register and resolve the repositories, call
    /// Sele_Config, build the Uri, render, fill ViewData, call Dispose, then return View(). The Uri
    /// has to exist before rendering starts because the If_Domain branches read uri.Host for every
    /// link they write.
    /// </summary>
    public class brandController : Controller
    {
        /// <summary>
        /// One container per controller instance. Each action registers its types again before
        /// resolving, and MVC creates a new controller per request, so the registrations do not
        /// carry across requests.
        /// </summary>
        IUnityContainer my_container = new UnityContainer();
        #region //品牌首页
        /// <summary>
        /// The page is cached under the "Cache30min" profile. Brand or config edits appear only
        /// once the cached copy expires.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult Index()
        {
            // These two registrations, and the resolves that follow, are repeated verbatim in the
            // other three actions. A change of repository class has to be made in all four places,
            // or the pages will read from different implementations.
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            // Resolves the concrete repository types directly, so the interface registrations
            // above do not decide which class is built.
            IRep_Auto_Sys_Config config_m = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand car_brand_m = my_container.Resolve<Rep_Auto_Car_Brand>();
            // Sele_Config supplies the site-wide values used below. Site_Domain feeds the links,
            // If_Domain picks the URL style, and Site_Bbs_Url is the forum fallback. Site_Name,
            // Site_Key_Words and Site_Description go to ViewData. It is read once and reused for
            // the whole page.
            Auto_Sys_Config config = config_m.Sele_Config();
            // new Uri throws if Site_Domain is not an absolute URI, even when If_Domain is off and
            // uri is never used for links.
            Uri uri = new Uri(config.Site_Domain);
            // list_first is the top level of the brand tree. Its entries drive both the section
            // headers and the Sele_Brand_Seconde_byID lookups. An empty list leaves the "brand"
            // markup empty and the index bar holding only its label, because neither loop body
            // runs.
            List<Auto_Car_Brand> list_first = car_brand_m.Sele_Brand_First_All();
            // z counts the distinct initials seen so far and doubles as the next free slot in s.
            // After the loop it is the number of sections and of index-bar links.
            int z = 0;
            // Sized for the worst case of one initial per brand. Only the first z slots are
            // filled, one per distinct initial. With 40 brands under 20 initials, slots 20 to 39
            // stay null and the index loop stops at z, so they are never read.
            string[] s=new  string[list_first.Count];
            // Both lists are reassigned for each brand and each second-level entry. They are
            // declared here so that both branches of the if below can use them.
            List<Auto_Car_Brand> list_by_2;
            List<Auto_Car_Brand> list_by_3;
            // Nothing is written to the response here. All page markup accumulates in sw through
            // writer and is read back as one string at the end through InnerWriter.
            StringWriter sw = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(sw);
            // Starts empty, so the first brand opens a section unless its own Brand_Pin_Yin is
            // also empty. In that case the equality test sends it to the else branch: no header is
            // written, z stays 0, and the brand renders under no letter.
            string s_pinying = "";
            // Example with rows whose Brand_Pin_Yin runs A, A, B. The first A opens section A and
            // sets s[0] to A. The second A takes the else branch with no header. B opens section B
            // and sets s[1] to B, so the loop ends with z = 2 and two index links.
            foreach (Auto_Car_Brand item in list_first)
            {
                // This loop expects list_first sorted by Brand_Pin_Yin. The section header and the
                // anchor are written only when the initial changes from the previous row. Unsorted
                // input repeats a letter's header and its anchor name, and the index bar would
                // list that letter twice.
                if (s_pinying != item.Brand_Pin_Yin)
                {
                    // Records the initial for the index bar in first-seen order, so the bar
                    // follows the order of list_first.
                    s[z] = item.Brand_Pin_Yin;
                    z++;
                    // s_pinying changes only here. The else branch therefore compares each later
                    // row against the initial of the section currently open.
                    s_pinying = item.Brand_Pin_Yin;
                    // Header block: a listtitle div holding a span with the back-to-top link,
                    // followed by a named anchor showing the initial. AddAttribute values attach
                    // to the next RenderBeginTag call, so each AddAttribute must sit directly
                    // before the tag it belongs to.
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "listtitle");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.RenderBeginTag(HtmlTextWriterTag.Span);
                    // Href is added after the span is opened, so it lands on the a tag rendered
                    // next and not on the span.
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "#top");
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    // Each section header carries a back-to-top link. It relies on an element
                    // named or with id "top" existing in the view.
                    writer.WriteEncodedText("返回顶部↑");
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    // The anchor name is the raw initial, and the index bar links to "#" plus the
                    // same string. The two must stay identical or the jump links stop working.
                    writer.AddAttribute(HtmlTextWriterAttribute.Name, item.Brand_Pin_Yin);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText(item.Brand_Pin_Yin);
                    writer.RenderEndTag();
                    // Closes the listtitle div. The brand block that follows is a sibling of the
                    // header, not nested inside it.
                    writer.RenderEndTag();
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top30");
                    // Brand block: grade_js_top30 wraps a logo-and-name column and a top34 column
                    // for the sub-levels. In the logo-and-name column, top31 holds top32 with the
                    // image and top33 with the name.
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top31");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top32");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    // The logo src is written as stored, so relative paths resolve against the
                    // current page URL.
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, item.Brand_Logo_Pic);
                    writer.RenderBeginTag(HtmlTextWriterTag.Img);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top33");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    // WriteEncodedText HTML-encodes the name, so characters such as < or & in
                    // Brand_Name show as text rather than being parsed as markup.
                    writer.WriteEncodedText(item.Brand_Name);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    // Each top-level brand costs one query for its second-level list, plus one
                    // query per second-level entry. The page therefore issues 1 + N + M repository
                    // calls; the output cache keeps that to once per cache period.
                    list_by_2 = car_brand_m.Sele_Brand_Seconde_byID(item.Brand_ID);
                    // top34 receives this brand's second-level entries in the order
                    // Sele_Brand_Seconde_byID returns them. An empty result leaves the div empty,
                    // but the header and logo are still written.
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top34");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    foreach (Auto_Car_Brand item_2 in list_by_2)
                    {
                        // Each second-level entry becomes a top35 label div followed by a top36
                        // div that holds its third-level entries.
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top35");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        writer.WriteEncodedText(item_2.Brand_Name);
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top36");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        // Third-level entries come from the second-level ID, so the page has three
                        // levels: brand, second level, third level. Only third-level entries get
                        // the four links.
                        list_by_3 = car_brand_m.Sele_Brand_Third_byID(item_2.Brand_ID);
                        // Third-level entries render in the order Sele_Brand_Third_byID returns
                        // them. An empty result leaves this top36 div empty while the top35 label
                        // above it still shows.
                        foreach (Auto_Car_Brand item_3 in list_by_3)
                        {
                            // Per-entry block: top9 wraps top10, which holds the name link, and
                            // top11, which holds the dealer, photo and forum links in that order.
                            // The same shape is repeated in every listing in this controller.
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top9");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top10");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            //--新窗口显示品牌详情
                            writer.AddAttribute(HtmlTextWriterAttribute.Title, item_3.Brand_Name);
                            // Every brand link opens in a new window. The inline style removes the
                            // underline that the class rules leave in place.
                            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-decoration:none;");
                            if (config.If_Domain)
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + item_3.Brand_ID);
                            }
                            else
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + item_3.Brand_ID);
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            writer.WriteEncodedText(item_3.Brand_Name);
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top11");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            //写不同的子站
                            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                            if (config.If_Domain)
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + item_3.Brand_ID + "/" + "company");
                            }
                            else
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + item_3.Brand_ID + "/" + "company");
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            // The trailing space in each label is the only separation between the
                            // three links in top11, since no separator markup is written between
                            // them.
                            writer.WriteEncodedText("经销商 ");
                            writer.RenderEndTag();
                            //写不同的子站
                            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                            // The photo link targets the photo subdomain or the /photo path. It
                            // names the pair of the top-level Brand_ID and the third-level
                            // Brand_ID joined by an underscore: top-level brand 7 with entry 42
                            // gives list/7_42.
                            if (config.If_Domain)
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://photo") + "/list/" + item.Brand_ID + "_" + item_3.Brand_ID);
                            }
                            else
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/photo/list/" + item.Brand_ID + "_" + item_3.Brand_ID);
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            writer.WriteEncodedText("图库 ");
                            writer.RenderEndTag();
                            // Target is added before the branch, so whichever forum href is
                            // chosen, the link opens in a new window.
                            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                            // The brand's own forum is used only when Brand_BBS is neither null
                            // nor empty. Anything else, including whitespace, falls back to the
                            // site-wide forum URL.
                            if (item_3.Brand_BBS != "" && item_3.Brand_BBS != null)
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, item_3.Brand_BBS);
                            }
                            else
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Bbs_Url);
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            writer.WriteEncodedText("论坛 ");
                            writer.RenderEndTag();
                            // Closes top11 and then top9, matching the two divs opened for this
                            // entry. The loop leaves the writer at the same depth it started.
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                        }
                        // Closes the top36 div of this second-level entry.
                        writer.RenderEndTag();
                    }
                    // Closes top34 and then top30 for this brand. The header div was already
                    // closed before the brand block began.
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
                else
                {
                    // Same brand block as the branch above, minus the header and minus recording
                    // an initial. Any change to the brand markup or its links has to be made in
                    // both branches, or brands after the first in a section will render
                    // differently from the first.
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top30");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top31");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top32");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, item.Brand_Logo_Pic);
                    writer.RenderBeginTag(HtmlTextWriterTag.Img);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top33");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.WriteEncodedText(item.Brand_Name);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    list_by_2 = car_brand_m.Sele_Brand_Seconde_byID(item.Brand_ID);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top34");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    foreach (Auto_Car_Brand item_2 in list_by_2)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top35");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        writer.WriteEncodedText(item_2.Brand_Name);
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top36");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        list_by_3 = car_brand_m.Sele_Brand_Third_byID(item_2.Brand_ID);
                        foreach (Auto_Car_Brand item_3 in list_by_3)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top9");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top10");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            //--新窗口显示品牌详情
                            writer.AddAttribute(HtmlTextWriterAttribute.Title, item_3.Brand_Name);
                            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-decoration:none;");
                            if (config.If_Domain)
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + item_3.Brand_ID);
                            }
                            else
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + item_3.Brand_ID);
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            writer.WriteEncodedText(item_3.Brand_Name);
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top11");
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            //写不同的子站
                            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                            if (config.If_Domain)
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + item_3.Brand_ID + "/" + "company");
                            }
                            else
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + item_3.Brand_ID + "/" + "company");
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            writer.WriteEncodedText("经销商 ");
                            writer.RenderEndTag();
                            //写不同的子站
                            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                            if (config.If_Domain)
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://photo") + "/list/" + item.Brand_ID + "_" + item_3.Brand_ID);
                            }
                            else
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/photo/list/" + item.Brand_ID + "_" + item_3.Brand_ID);
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            writer.WriteEncodedText("图库 ");
                            writer.RenderEndTag();
                            writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                            if (item_3.Brand_BBS != "" && item_3.Brand_BBS != null)
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, item_3.Brand_BBS);
                            }
                            else
                            {
                                writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Bbs_Url);
                            }
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            writer.WriteEncodedText("论坛 ");
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                        }
                        writer.RenderEndTag();
                    }
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
            }
            //--输出资源搜索栏
            string[] strArray = new string[z];
            // From here strArray is the same array object as s, holding the initials in slots 0 to
            // z-1.
            strArray = s;
            StringBuilder sb = new StringBuilder();
            // With initials A and B the bar becomes the label followed by a link A to #A and a
            // link B to #B, in the order the sections appear.
            sb.Append("按品牌首字母查找：");
            // z, not s.Length, bounds the loop, because entries past z were never assigned.
            for (int i = 0; i < z; i++)
            {
                sb.Append("<a href=\"#" + strArray[i] + "\">" + strArray[i] + "</a>");
            }
            // The index bar is stored as a StringBuilder, not a string. The view receives it
            // through its ToString.
            ViewData["suoying"] = sb;
            // InnerWriter is the StringWriter sw, so this is the full markup written so far. All
            // RenderBeginTag calls must be balanced by this point, or the view gets unclosed divs.
            ViewData["brand"] = writer.InnerWriter.ToString();
            // keywords, description and site_name are filled from config in the same way in all
            // four actions.
            ViewData["keywords"] = config.Site_Key_Words;
            ViewData["description"] = config.Site_Description;
            ViewData["site_name"] = config.Site_Name;
            Dispose();
            return View();
        }
        #endregion
        #region //价格品牌列表
        /// <summary>
        /// Output order is fixed: the below-5 band, the nine bands from prices, then the 100-and-up
        /// band. Each band is a header followed by one flat grade_js_top36 list.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult price()
        {
            // Each entry is "low,high" in units of 10,000 yuan, the 万 shown in headers. Bands are
            // queried in array order, so the page lists cheapest first. The open bands below 5 and
            // from 100 up are handled outside this array, so edits here should keep 5 and 100 as
            // the outer edges.
            string[] prices = { "5,8", "8,10", "10,15", "15,20", "20,25", "25,35", "35,50", "50,70", "70,100" };
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand car_brand_m = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Sys_Config config_m = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config config = config_m.Sele_Config();
            Uri uri = new Uri(config.Site_Domain);
            // The lowest band, 0 to 5, is written before the loop with its own label "5万以下"
            // instead of the "low-high万" form.
            List<Auto_Car_Brand> list = car_brand_m.Sele_Brand_Price(0, 5);
            // list is reused for every band. It holds the 0-to-5 result now, each prices band
            // inside the loop, and the 100-to-10000 result at the end.
            StringWriter sw = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(sw);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "listtitle");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "#top");
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.WriteEncodedText("返回顶部↑");
            writer.RenderEndTag();
            writer.RenderEndTag();
            // "5万以下" is both the anchor target and the visible label, so a link to this band has
            // to use "#" followed by exactly that text.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, "5万以下");
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.WriteEncodedText("5万以下");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top36");
            // The inline width and margin override the grade_js_top36 class for these flat lists,
            // which have no second-level column beside them.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:943px; margin:15px 0 0 15px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // An empty band still gets its header and an empty div, so every band appears on the
            // page whether or not it has brands.
            for (int i = 0; i < list.Count; i++)
            {
                // Entries come straight from the price query, with no second-level grouping. Each
                // gets the same name, dealer, photo and forum links that Index writes for
                // third-level entries.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top9");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top10");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                //--新窗口显示品牌详情
                writer.AddAttribute(HtmlTextWriterAttribute.Title, list[i].Brand_Name);
                writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-decoration:none;");
                // Same If_Domain choice as in Index: subdomain form from uri.Host, or Site_Domain
                // plus /car.
                if (config.If_Domain)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list[i].Brand_ID);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list[i].Brand_ID);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(list[i].Brand_Name);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top11");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                //写不同的子站
                writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                if (config.If_Domain)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list[i].Brand_ID + "/" + "company");
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list[i].Brand_ID + "/" + "company");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText("经销商 ");
                writer.RenderEndTag();
                //写不同的子站
                Auto_Car_Brand brand_i = car_brand_m.Get_Entity(list[i].Pid);
                // brand_i is the parent of list[i], and brand_i.Pid is that parent's parent, so
                // the photo link puts the grandparent ID before the entry's own ID. An entry 42
                // under second-level 15 under brand 7 ends in list/7_42, the same pair Index
                // writes. The code expects Get_Entity to return a parent; a null result throws a
                // NullReferenceException at brand_i.Pid.
                if (config.If_Domain)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://photo") + "/list/" + brand_i.Pid + "_" + list[i].Brand_ID);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/photo/list/" + brand_i.Pid + "_" + list[i].Brand_ID);
                }
                // Target is added after Href here; both are pending attributes, so they land on
                // the same a tag regardless of order.
                writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText("图库 ");
                writer.RenderEndTag();
                writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                if (list[i].Brand_BBS != "" && list[i].Brand_BBS != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, list[i].Brand_BBS);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Bbs_Url);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText("论坛 ");
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            // Closes the list div of the 0-to-5 band. Its listtitle div was closed before the list
            // opened.
            writer.RenderEndTag();
            // Example: prices[1] "8,10" splits into "8" and "10", queries Sele_Brand_Price(8.0,
            // 10.0) and writes the header and anchor "8-10万".
            for (int i = 0; i < prices.Length; i++)
            {
                string[] arr = prices[i].Split(',');
                // Adjacent bands share an edge: 8 ends "5,8" and starts "8,10". Whether a brand
                // priced exactly 8 appears in one band, both or neither depends on how
                // Sele_Brand_Price compares its bounds.
                list = car_brand_m.Sele_Brand_Price(Convert.ToDouble(arr[0]), Convert.ToDouble(arr[1]));
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "listtitle");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#top");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText("返回顶部↑");
                writer.RenderEndTag();
                writer.RenderEndTag();
                // The anchor name doubles as the visible label, for example "8-10万". Any in-page
                // links to a band must use this exact text, including the 万.
                writer.AddAttribute(HtmlTextWriterAttribute.Name, arr[0] + "-" + arr[1] + "万");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(arr[0] + "-" + arr[1] + "万");
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top36");
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:943px; margin:15px 0 0 15px;");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                // Brands in a band are written in the order Sele_Brand_Price returns them; nothing
                // here sorts them.
                for (int j = 0; j < list.Count; j++)
                {

                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top9");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top10");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    //--新窗口显示品牌详情
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, list[j].Brand_Name);
                    writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-decoration:none;");
                    if (config.If_Domain)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list[j].Brand_ID);
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list[j].Brand_ID);
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText(list[j].Brand_Name);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top11");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    //写不同的子站
                    writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                    if (config.If_Domain)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list[j].Brand_ID + "/" + "company");
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list[j].Brand_ID + "/" + "company");
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText("经销商 ");
                    writer.RenderEndTag();
                    //写不同的子站
                    Auto_Car_Brand brand_i = car_brand_m.Get_Entity(list[j].Pid);
                    // Each listed brand costs one extra Get_Entity call, so a band of 30 brands
                    // adds 30 repository calls to its one price query.
                    if (config.If_Domain)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://photo") + "/list/" + brand_i.Pid + "_" + list[j].Brand_ID);
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/photo/list/" + brand_i.Pid + "_" + list[j].Brand_ID);
                    }
                    writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText("图库 ");
                    writer.RenderEndTag();
                    writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                    if (list[j].Brand_BBS != "" && list[j].Brand_BBS != null)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, list[j].Brand_BBS);
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Bbs_Url);
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText("论坛 ");
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
                // Closes this band's list div before the next band's header starts, keeping the
                // bands as siblings.
                writer.RenderEndTag();
            }

            // The top band uses 10000 as an upper bound to stand for "no limit". A brand priced at
            // or above it, depending on how Sele_Brand_Price treats its bounds, would not appear
            // in any band.
            list = car_brand_m.Sele_Brand_Price(100, 10000);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "listtitle");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "#top");
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.WriteEncodedText("返回顶部↑");
            writer.RenderEndTag();
            writer.RenderEndTag();
            // "100万以上" is the anchor name and label of the open-ended top band, matching the style
            // of the "5万以下" band at the other end.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, "100万以上");
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.WriteEncodedText("100万以上");
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top36");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:943px; margin:15px 0 0 15px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // Same per-entry block as the two loops above. The three copies in price(), and the
            // ones in Index, jibie and pinying, must be edited together to keep links identical
            // across pages.
            for (int i = 0; i < list.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top9");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top10");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                //--新窗口显示品牌详情
                writer.AddAttribute(HtmlTextWriterAttribute.Title, list[i].Brand_Name);
                writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-decoration:none;");
                if (config.If_Domain)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list[i].Brand_ID);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list[i].Brand_ID);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(list[i].Brand_Name);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top11");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                //写不同的子站
                writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                if (config.If_Domain)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list[i].Brand_ID + "/" + "company");
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list[i].Brand_ID + "/" + "company");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText("经销商 ");
                writer.RenderEndTag();
                //写不同的子站
                Auto_Car_Brand brand_i = car_brand_m.Get_Entity(list[i].Pid);
                if (config.If_Domain)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://photo") + "/list/" + brand_i.Pid + "_" + list[i].Brand_ID);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/photo/list/" + brand_i.Pid + "_" + list[i].Brand_ID);
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText("图库 ");
                writer.RenderEndTag();
                writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                if (list[i].Brand_BBS != "" && list[i].Brand_BBS != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, list[i].Brand_BBS);
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Bbs_Url);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText("论坛 ");
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            // Closes the top band's list div, leaving every opened tag balanced before the text is
            // read out.
            writer.RenderEndTag();
            ViewData["site_name"] = config.Site_Name;
            ViewData["keywords"] = config.Site_Key_Words;
            ViewData["description"] = config.Site_Description;
            // price() sets neither "suoying" nor "zimu", so its view has only "brand" and the
            // metadata entries to work with.
            ViewData["brand"] = writer.InnerWriter.ToString();
            Dispose();
            return View();
        }
        #endregion
        #region //级别品牌列表
        /// <summary>
        /// Renders twelve class sections in gradeArr order. Each section is a header followed by a
        /// flat list from Sele_Brand_Grade.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult jibie()
        {
            // gradeArr and gradeArrCN are paired by index: code "1" is labelled 微型车, "12" is
            // labelled 轻客. Adding, removing or reordering a class must change both arrays
            // together, or headers will sit over the wrong brands. A shorter gradeArrCN throws
            // IndexOutOfRange.
            string[] gradeArr = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };
            string[] gradeArrCN = { "微型车", "小型车", "紧凑型车", "中型车", "中大型车", "豪华车", "MPV", "SUV", "跑车", "皮卡", "微面", "轻客" };
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand car_brand_m = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Sys_Config config_m = my_container.Resolve<Rep_Auto_Sys_Config>();
            Auto_Sys_Config config = config_m.Sele_Config();
            Uri uri = new Uri(config.Site_Domain);
            List<Auto_Car_Brand> list = car_brand_m.Sele_Brand_Price(0, 5);
            StringWriter sw = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(sw);
            // Example: i = 2 queries Sele_Brand_Grade with the string "3" and writes the header
            // and anchor 紧凑型车. The codes are passed as strings, not numbers.
            for (int i = 0; i < gradeArr.Length; i++)
            {
                // Each iteration replaces list, so the result assigned before the loop is never
                // rendered on this page.
                list = car_brand_m.Sele_Brand_Grade(gradeArr[i]);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "listtitle");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#top");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText("返回顶部↑");
                writer.RenderEndTag();
                writer.RenderEndTag();
                // The Chinese class name is the anchor name, so links into this page use "#" plus
                // that name.
                writer.AddAttribute(HtmlTextWriterAttribute.Name, gradeArrCN[i]);
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(gradeArrCN[i]);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top36");
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:943px; margin:15px 0 0 15px;");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                // A class with no brands still gets its header and an empty list div. pinying, by
                // contrast, skips letters with no brands.
                for (int j = 0; j < list.Count; j++)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top9");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top10");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    //--新窗口显示品牌详情
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, list[j].Brand_Name);
                    writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-decoration:none;");
                    if (config.If_Domain)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list[j].Brand_ID);
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list[j].Brand_ID);
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText(list[j].Brand_Name);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top11");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    //写不同的子站
                    writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                    if (config.If_Domain)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list[j].Brand_ID + "/" + "company");
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list[j].Brand_ID + "/" + "company");
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText("经销商 ");
                    writer.RenderEndTag();
                    //写不同的子站
                    Auto_Car_Brand brand_j = car_brand_m.Get_Entity(list[j].Pid);
                    // brand_j plays the same role as brand_i in price(): its Pid is the
                    // grandparent ID placed before the entry's own ID in the photo path. A null
                    // from Get_Entity throws at brand_j.Pid.
                    if (config.If_Domain)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://photo") + "/list/" + brand_j.Pid + "_" + list[j].Brand_ID);
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/photo/list/" + brand_j.Pid + "_" + list[j].Brand_ID);
                    }
                    writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText("图库 ");
                    writer.RenderEndTag();
                    writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                    if (list[j].Brand_BBS != "" && list[j].Brand_BBS != null)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, list[j].Brand_BBS);
                    }
                    else
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Bbs_Url);
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText("论坛 ");
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
                // Closes the class's list div, giving one header and one list div per gradeArr
                // entry: twelve of each.
                writer.RenderEndTag();
            }
            ViewData["keywords"] = config.Site_Key_Words;
            ViewData["description"] = config.Site_Description;
            ViewData["brand"] = writer.InnerWriter.ToString();
            ViewData["site_name"] = config.Site_Name;
            Dispose();
            return View();
        }
        #endregion
        #region //汽车品牌按拼音排列
        /// <summary>
        /// Lists brands letter by letter, with a separate letter bar. Both are driven by the
        /// strings Sele_Orderby_Zimu_All returns.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult pinying()
        {
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Car_Brand car_brand_m = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Sys_Config config_m = my_container.Resolve<Rep_Auto_Sys_Config>();
            //--排列品牌顺序
            List<string> list = car_brand_m.Sele_Orderby_Zimu_All();
            Auto_Sys_Config config = config_m.Sele_Config();
            Uri uri = new Uri(config.Site_Domain);
            StringWriter sw = new StringWriter();
            StringWriter sw_zimu = new StringWriter();
            HtmlTextWriter writer = new HtmlTextWriter(sw);
            HtmlTextWriter writer_zimu = new HtmlTextWriter(sw_zimu);
            // The letter bar uses its own writer so it can be placed in the view apart from the
            // brand list. Its div stays open across the loop and is closed only after every letter
            // is processed.
            writer_zimu.AddAttribute(HtmlTextWriterAttribute.Class, "content_nt newcar_pynav_nt");
            writer_zimu.RenderBeginTag(HtmlTextWriterTag.Div);
            writer_zimu.WriteEncodedText("字母：");
            // Sections and bar links appear in the order of list, so the sort comes from
            // Sele_Orderby_Zimu_All. The page makes one Sele_Brand_pinying query per letter plus
            // one Get_Entity per brand: 26 letters and 200 brands mean 226 calls inside this loop.
            for (int i = 0; i < list.Count; i++)
            {
                // The letter string from list is passed to the query unchanged, and the same
                // string becomes the anchor name and link text below.
                List<Auto_Car_Brand> list_car = car_brand_m.Sele_Brand_pinying(list[i]);
                // Letters with no brands get neither a bar link nor a section, so every link in
                // the bar has a matching anchor below.
                if (list_car.Count > 0)
                {
                    // The href "#X" pairs with the anchor name X written for the section, both
                    // taken from list[i].
                    writer_zimu.AddAttribute(HtmlTextWriterAttribute.Href, "#" + list[i]);
                    writer_zimu.RenderBeginTag(HtmlTextWriterTag.A);
                    writer_zimu.WriteEncodedText(list[i]);
                    writer_zimu.RenderEndTag();

                    // Section header with the same shape as in the other actions: a back-to-top
                    // link, then an anchor named and labelled with the letter.
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "listtitle");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    writer.RenderBeginTag(HtmlTextWriterTag.Span);
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "#top");
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText("返回顶部↑");
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.AddAttribute(HtmlTextWriterAttribute.Name, list[i]);
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                    writer.WriteEncodedText(list[i]);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top36");
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:943px; margin:15px 0 0 15px;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    // Same per-entry block as in price and jibie, written for each brand of this
                    // letter in query order.
                    for (int j = 0; j < list_car.Count; j++)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top9");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top10");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        //--新窗口显示品牌详情
                        writer.AddAttribute(HtmlTextWriterAttribute.Title, list_car[j].Brand_Name);
                        writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "text-decoration:none;");
                        if (config.If_Domain)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list_car[j].Brand_ID);
                        }
                        else
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list_car[j].Brand_ID);
                        }
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                        writer.WriteEncodedText(list_car[j].Brand_Name);
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "grade_js_top11");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                        //写不同的子站
                        writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                        if (config.If_Domain)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://car") + "/" + list_car[j].Brand_ID + "/" + "company");
                        }
                        else
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/car/" + list_car[j].Brand_ID + "/" + "company");
                        }
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                        writer.WriteEncodedText("经销商 ");
                        writer.RenderEndTag();
                        //写不同的子站
                        Auto_Car_Brand brand_j = car_brand_m.Get_Entity(list_car[j].Pid);
                        // brand_j.Pid is the grandparent ID, as in price(), giving the same
                        // top-level-ID and entry-ID pair in the photo path. A null from Get_Entity
                        // throws here.
                        if (config.If_Domain)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Href, uri.Host.Replace("www", "http://photo") + "/list/" + brand_j.Pid + "_" + list_car[j].Brand_ID);
                        }
                        else
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Domain + "/photo/list/" + brand_j.Pid + "_" + list_car[j].Brand_ID);
                        }
                        writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                        writer.WriteEncodedText("图库 ");
                        writer.RenderEndTag();
                        writer.AddAttribute(HtmlTextWriterAttribute.Target, "_blank");
                        if (list_car[j].Brand_BBS != "" && list_car[j].Brand_BBS != null)
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Href, list_car[j].Brand_BBS);
                        }
                        else
                        {
                            writer.AddAttribute(HtmlTextWriterAttribute.Href, config.Site_Bbs_Url);
                        }
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                        writer.WriteEncodedText("论坛 ");
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                    }
                    // Closes the letter's list div. It sits inside the Count check, so a letter
                    // without brands leaves no markup in either writer.
                    writer.RenderEndTag();
                }
            }
            // Closes the bar div opened before the loop; it must come after the loop so all letter
            // links sit inside it.
            writer_zimu.RenderEndTag();
            // Only the letter bar's markup goes to "zimu"; the brand sections go to "brand" on the
            // next line.
            ViewData["zimu"] = writer_zimu.InnerWriter.ToString();
            ViewData["brand"] = writer.InnerWriter.ToString();
            ViewData["site_name"] = config.Site_Name;
            ViewData["keywords"] = config.Site_Key_Words;
            ViewData["description"] = config.Site_Description;
            // Both writers are balanced at this point: the bar div was closed after the loop, and
            // every section div was closed inside it.
            Dispose();
            return View();
        }
        #endregion
    }
}
