/*
 * Serves a news section with three data-building pages: a category list, a dealer-news list and a
 * single article, plus two views that only return their templates. Each of these actions registers
 * and resolves its repositories on the controller's Unity container, reads the site configuration
 * and then writes HTML fragments, URLs and plain values into ViewData for the views. The two list
 * actions parse an id of the form parent_child_page, turn the parent's child categories into a tab
 * bar and pass the chosen child and page to a repository that returns table markup and a total row
 * count for the pager. The article action reads News_ID, page and htmlurl from the request and
 * builds its side lists first. It then builds the car and dealer blocks in a fixed order, because
 * later blocks concatenate ViewData written by earlier ones, and finally splits the body into
 * pages. Links switch between subdomain form and path form according to the configuration's
 * If_Domain flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using Newtonsoft.Json.Linq;
using Unity;
using System.Security.Cryptography;
using System.Data;

namespace SeldaNor.Controllers
{
    /// <summary>
    /// Every action here builds page fragments as HTML strings in ViewData, and the views write
    /// them out directly.
    /// </summary>
    [IException.Error]
    public class xinwenController : Controller
    {
        //
        // GET: /xinwen/
        private IUnityContainer my_container = new UnityContainer();
        public ActionResult Index()
        {
            // Index sets no ViewData and returns the view named after the action.
            return View();
        }
        public ActionResult footer()
        {
            // footer likewise returns its view without setting any ViewData.
            return View();
        }
        /// <summary>
        /// The whole list page is cached under the "Cache30min" profile, so category or article
        /// changes only appear once the cached copy expires.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult List(string id)
        {
            // Each repository is registered on the controller's own container and resolved here,
            // before any ViewData is written; every action repeats this setup for the repositories
            // it needs.
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            Rep_Auto_Car_Brand rep_Auto_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            rep_Auto_Car_Brand.Sele_Brand_First_All();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            Rep_Auto_News_Class Rep_Auto_News_Class = my_container.Resolve<Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            Rep_Auto_Public Rep_Auto_Public = my_container.Resolve<Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            Rep_Auto_Sys_Config Rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            // conf is dereferenced without a null check here and in the breadcrumb, so the
            // configuration row must exist for the page to render.
            DoMain.Models.Auto_Sys_Config conf = Rep_Auto_Sys_Config.Sele_Config();
            string strList = "";
            // With no id, the list opens parent category 14 on its first child and first page.
            if (id == null || id == "")
            {
                id = "14_0_0";
            }
            string Htmpath = "";
            // Every tab link and the breadcrumb link are built as Htmpath plus "parent_child_1",
            // so they always open page 1 of a child category.
            Htmpath = "/news/list/";

            // Empty parts are dropped, so "14__1" splits into only two entries. The id must have
            // three non-empty parts, or indexing Warr[2] below throws.
            string[] Warr = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            // nid is parsed only when the first part is not "0". For "14_52_2" it becomes 14, and
            // a non-numeric first part makes Convert.ToInt32 throw before any lookup.
            int nid = 0;
            if (Warr[0].ToString() != "0")
            {
                nid = Convert.ToInt32(Warr[0].ToString());
            }
            // idx holds the requested child ID as text. For "14_52_2" it is "52"; for "14_0_0" it
            // stays "" until the loop below gives it the first child's ID.
            string idx = "";
            if (Warr[1].ToString() != "0")
            {
                idx = Warr[1].ToString();
            }
            // nid stays 0 when the first part is "0". The lookup result is then used without a
            // null check, so it must return a class.
            DoMain.Models.Auto_News_Class anc = Rep_Auto_News_Class.Sele_News_Class_By_ID(nid);
            // The parent must have at least one child category, because anclist[0] is read on the
            // next lines as the default sub-heading.
            List<DoMain.Models.Auto_News_Class> anclist = Rep_Auto_News_Class.Sele_Auto_News_Class_Pid(nid);
            // Site_Domain is copied for the view, while the breadcrumb at the end reads
            // conf.Site_Domain directly.
            ViewData["Site_Name"] = conf.Site_Name;
            ViewData["Site_Domain"] = conf.Site_Domain;
            ViewData["News_Class_Name"] = anc.News_Class_Name;
            // Seeding the sub-heading from the first child keeps it filled even when idx matches
            // no child ID. In that case News_Class_Name_list_id is never set, because only the
            // loop writes it.
            ViewData["News_Class_Name_list"] = anclist[0].News_Class_Name;
            // The tab bar opens with the parent's name as a plain, unlinked first item, and each
            // child then appends one linked item in the order the repository returned them.
            strList = "<li class=\"first\">" + anc.News_Class_Name + "</li>";
            // Builds the child-category tabs. The tab that matches idx gets class "current". When
            // no child was requested, the first tab is marked instead and idx takes its ID, so the
            // breadcrumb and pager below point at a real category.
            for (int i = 0; i < anclist.Count; i++)
            {
                // Trace for "14_0_0" with children 52 and 53: idx is "", so i=0 takes the else-if
                // branch, marks 52 current and sets idx to "52". At i=1 idx is no longer empty, so
                // child 53 is compared with 52, does not match and gets a plain link.
                if (idx != null)
                {
                    if (idx != "")
                    {
                        // idx comes from the URL and must be numeric here; a non-number makes
                        // Convert.ToInt32 throw.
                        if (anclist[i].News_Class_ID == Convert.ToInt32(idx.ToString()))
                        {
                            // The matching tab gets the same link as the others plus class
                            // "current", and the sub-heading name and ID switch to this child.
                            // When no child's ID equals idx, no tab is marked and the sub-heading
                            // keeps the first child's name.
                            strList = strList + "<li><a href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" class=\"current\">" + anclist[i].News_Class_Name + "</a></li>";
                            ViewData["News_Class_Name_list"] = anclist[i].News_Class_Name;
                            ViewData["News_Class_Name_list_id"] = anclist[i].News_Class_ID;
                        }
                        else
                        {
                            strList = strList + "<li><a href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                        }
                    }
                    else if (i == 0)
                    {
                        // Setting idx here only affects later iterations and the code after the
                        // loop. That is why the other children fall through to the plain-link
                        // branch.
                        idx = anclist[i].News_Class_ID.ToString();
                        strList = strList + "<li><a class=\"current\" href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                        ViewData["News_Class_Name_list"] = anclist[i].News_Class_Name;
                        ViewData["News_Class_Name_list_id"] = anclist[i].News_Class_ID;
                    }
                    else
                    {
                        strList = strList + "<li><a href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                    }
                }
                else if (i == 0)
                {
                    idx = anclist[i].News_Class_ID.ToString();
                    strList = strList + "<li><a class=\"current\" href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                    ViewData["News_Class_Name_list"] = anclist[i].News_Class_Name;
                    ViewData["News_Class_Name_list_id"] = anclist[i].News_Class_ID;
                }
                else
                {
                    strList = strList + "<li><a href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                }
            }
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            Rep_Auto_News Rep_Auto_News = my_container.Resolve<Rep_Auto_News>();
            // x is the 1-based page number passed to the query and the pager. A third part of "0"
            // means page 1, and "14_52_3" gives page 3.
            int x = 1;
            if (Warr[2].ToString() != "0")
            {
                x = Convert.ToInt32(Warr[2].ToString());
            }
            // A non-zero child ID from the URL wins. Otherwise the first child chosen in the loop
            // is used, for example "14_0_0" lists the first child's news.
            string idxw = "";
            if (Warr[1].ToString() != "0")
            {
                idxw = Warr[1].ToString();
            }
            else
            {
                // After the loop idx is the requested ID or the first child's ID, so idxw is never
                // "" as long as the parent has at least one child.
                idxw = idx;
            }
            int iCount = 0;
            // iCount comes back as the total number of rows, which the pager needs together with
            // the current page x.
            string table_xinwen_list = Rep_Auto_News.Sele_Table_News_List(idxw, out iCount, x);
            ViewData["Count"] = iCount;
            // News_Class receives the tab markup built in the loop, and Table_News_List receives
            // the table markup returned by the repository.
            ViewData["News_Class"] = strList;
            ViewData["Table_News_List"] = table_xinwen_list;
            string PageHead = "";
            // The pager keeps the "parent_child" prefix and appends the page number, for example
            // "14_52" gives "/news/List/14_52_2" style links, 50 rows per page.
            PageHead = Warr[0].ToString() + "_" + Warr[1].ToString();
            // The head uses the URL's second part, not the chosen child's ID. For "14_0_0" the
            // head is "14_0", so page 2 links as "14_0_2" and is resolved again through the
            // first-child fallback.
            ViewData["mypage"] = Rep_Auto_Public.mypage("/news/List", PageHead, iCount, x, 50);
            // News_Class_list_ID tells the view which child is shown: the requested ID, or the
            // first child's ID when the URL gave "0".
            ViewData["News_Class_list_ID"] = idx.ToString();
            // ViewData["News_Class_Name_list"] always holds a string at this point, set from
            // anclist[0] and perhaps overwritten in the loop, so ToString is safe to call.
            ViewData["soltato_position"] = "<div><a href=\"" + conf.Site_Domain + "\">" + conf.Site_Name + " </a> &gt; <a target=\"_self\" href=\"#\">" + ViewData["News_Class_Name"].ToString() + "</a> &gt; <a target=\"_self\" href=\"" + Htmpath + Warr[0].ToString() + "_" + idx.ToString() + "_1\">" + ViewData["News_Class_Name_list"].ToString() + "</a></div>";
            // The controller is disposed before the view result is returned, in the same way as in
            // the other data-building actions here.
            this.Dispose();
            return View();
        }
        /// <summary>
        /// Renders one article, selected by the query values News_ID and page. Without News_ID, the
        /// page renders with the empty defaults set below.
        /// </summary>
        public ActionResult Shownews()
        {
            // rep_gaog is the news repository. It loads the article itself and feeds three of the
            // side lists below.
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            Rep_Auto_News rep_gaog = my_container.Resolve<Rep_Auto_News>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            Rep_Auto_Sys_Config Rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            DoMain.Models.Auto_Sys_Config conf = Rep_Auto_Sys_Config.Sele_Config();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            Rep_Auto_Public Rep_Auto_Public = my_container.Resolve<Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
            Rep_Auto_Sys_Wei_Bo Rep_Auto_Sys_Wei_Bo = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
            // wb supplies the share, Guan_Zhu and Disuss values copied into ViewData further down.
            // Like conf, it is dereferenced without a null check.
            DoMain.Models.Auto_Sys_Wei_Bo wb = Rep_Auto_Sys_Wei_Bo.Sele();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            Rep_Auto_Car_Brand Rep_Auto_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>();
            Rep_Auto_I_Tg_Car Rep_Auto_I_Tg_Car = my_container.Resolve<Rep_Auto_I_Tg_Car>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            Rep_Auto_Area Rep_Auto_Area = my_container.Resolve<Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            Rep_Auto_Class Rep_Auto_Class = my_container.Resolve<Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            Rep_Auto_Can_Shu Rep_Auto_Can_Shu = my_container.Resolve<Rep_Auto_Can_Shu>();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            Rep_Auto_News_Class Rep_Auto_News_Class = my_container.Resolve<Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Tools, Rep_Tools>();
            Rep_Tools Rep_Tools = my_container.Resolve<Rep_Tools>();
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            Rep_Auto_2car Rep_Auto_2car = my_container.Resolve<Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_News_Car, Rep_Auto_News_Car>();
            Rep_Auto_News_Car Rep_Auto_News_Car = my_container.Resolve<Rep_Auto_News_Car>();
            my_container.RegisterType<IRep_Auto_News_Company, Rep_Auto_News_Company>();
            Rep_Auto_News_Company Rep_Auto_News_Company = my_container.Resolve<Rep_Auto_News_Company>();
            my_container.RegisterType<IRep_Auto_News_Main, Rep_Auto_News_Main>();
            Rep_Auto_News_Main Rep_Auto_News_Main = my_container.Resolve<Rep_Auto_News_Main>();
            // Each side list starts as "" so that the string concatenation in the loops, and the
            // views, never see a missing key.
            ViewData["2car_newslist"] = "";
            // Each entry from Get_Auto_2car_list(5) becomes one list item: its price with the 万
            // unit, then a link to Site_Domain plus Html_Path that uses the title as text and
            // tooltip.
            List<DoMain.Models.Auto_2car> list2carnews = Rep_Auto_2car.Get_Auto_2car_list(5);
            for (int i = 0; i < list2carnews.Count; i++)
            {
                ViewData["2car_newslist"] = ViewData["2car_newslist"] + "<li><span class=\"red\">" + list2carnews[i].Price + "万</span><a href='" + conf.Site_Domain + list2carnews[i].Html_Path + "' title='" + list2carnews[i].Title + "'>" + list2carnews[i].Title + "</a></li>";
            }
            ViewData["2car_photoslist"] = "";
            // Entries from Get_Auto_2car_list_good(true, 4) fill a photo strip. The photo link is
            // prefixed with Site_Domain, while the caption link uses the bare Html_Path.
            List<DoMain.Models.Auto_2car> list2carphotos = Rep_Auto_2car.Get_Auto_2car_list_good(true, 4);
            for (int i = 0; i < list2carphotos.Count; i++)
            {
                // A null and an empty cover picture both fall back to the placeholder image.
                if (list2carphotos[i].Cover_Pic == null)
                {
                    // Cover_Pic is rewritten on the list entity itself, so the markup below
                    // receives the placeholder path instead of a null or empty value.
                    list2carphotos[i].Cover_Pic = "/Common/images/nopic.gif";
                }
                if (list2carphotos[i].Cover_Pic == "")
                {
                    list2carphotos[i].Cover_Pic = "/Common/images/nopic.gif";
                }
                // The real image URL goes in data-original, and src points at a blank gif, so the
                // image is filled in later by client-side lazy loading.
                ViewData["2car_photoslist"] = ViewData["2car_photoslist"] + "<li><a class=\"photo\" href=\"" + conf.Site_Domain + list2carphotos[i].Html_Path + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + list2carphotos[i].Cover_Pic + "\" alt=\"" + list2carphotos[i].Title + "\" height=\"90\" width=\"120\" title=\"" + list2carphotos[i].Title + "\" /></a><a href=\"" + list2carphotos[i].Html_Path + "\" class=\"v_title\">" + list2carphotos[i].Title + "</a> </li>";
            }
            ViewData["video_photoslist"] = "";
            // Video entries use Item_Name_Duan as caption and tooltip, follow the same placeholder
            // rule as the photo strip and add a playicon overlay on the picture.
            List<DoMain.Models.Auto_News> Video_list = rep_gaog.Get_News_Video_tj_list(4);
            for (int i = 0; i < Video_list.Count; i++)
            {
                if (Video_list[i].Pic_Path == null)
                {
                    Video_list[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (Video_list[i].Pic_Path == "")
                {
                    Video_list[i].Pic_Path = "/Common/images/nopic.gif";
                }
                // Items flagged If_Link point to their own absolute Link_Url. The others use a
                // site-relative Link that is prefixed with the site domain.
                if (Video_list[i].If_Link == true)
                {
                    ViewData["video_photoslist"] = ViewData["video_photoslist"] + "<li><div class=\"pic_bbg\"><a href=\"" + Video_list[i].Link_Url + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + Video_list[i].Pic_Path + "\"  title=\"" + Video_list[i].Item_Name_Duan + "\" /><em class=\"playicon\"></em></a></div><a href=\"" + Video_list[i].Link_Url + "\" class=\"v_title\">" + Video_list[i].Item_Name_Duan + "</a> </li>";
                }
                else
                {
                    ViewData["video_photoslist"] = ViewData["video_photoslist"] + "<li><div class=\"pic_bbg\"><a href=\"" + conf.Site_Domain + Video_list[i].Link + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + Video_list[i].Pic_Path + "\" title=\"" + Video_list[i].Item_Name_Duan + "\" /><em class=\"playicon\"></em></a></div><a href=\"" + conf.Site_Domain + Video_list[i].Link + "\" class=\"v_title\">" + Video_list[i].Item_Name_Duan + "</a> </li>";
                }
            }
            ViewData["photoslist_iPic"] = "";
            // Unlike the two strips above, these entries keep Pic_Path exactly as returned, and no
            // placeholder is substituted before it goes into data-original.
            List<DoMain.Models.Auto_News> bbspicphoto = rep_gaog.Sele_bbs_Pic_Path(2);
            for (int i = 0; i < bbspicphoto.Count; i++)
            {
                if (bbspicphoto[i].If_Link == true)
                {
                    ViewData["photoslist_iPic"] = ViewData["photoslist_iPic"] + "<li><a class=\"photo\" href=\"" + bbspicphoto[i].Link_Url + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + bbspicphoto[i].Pic_Path + "\" alt=\"\" title=\"" + bbspicphoto[i].Item_Name_Duan + "\" /></a><a href=\"" + bbspicphoto[i].Link_Url + "\" class=\"v_title\">" + bbspicphoto[i].Item_Name_Duan + "</a> </li>";
                }
                else
                {
                    ViewData["photoslist_iPic"] = ViewData["photoslist_iPic"] + "<li><a class=\"photo\" href=\"" + conf.Site_Domain + bbspicphoto[i].Link + "\"><img src=\"/common/images/blank.gif\" data-original=\"" + bbspicphoto[i].Pic_Path + "\" alt=\"\"  title=\"" + bbspicphoto[i].Item_Name_Duan + "\" /></a><a href=\"" + conf.Site_Domain + bbspicphoto[i].Link + "\" class=\"v_title\">" + bbspicphoto[i].Item_Name_Duan + "</a> </li>";
                }
            }
            ViewData["newslist_Bbs"] = "";
            // Each item from Sele_bbs(4) shows its creation date as month月day日, for example 5月8日,
            // and links the long name Item_Name_Chang. The link target follows the same If_Link
            // rule as the video list.
            List<DoMain.Models.Auto_News> bbslist = rep_gaog.Sele_bbs(4);
            for (int i = 0; i < bbslist.Count; i++)
            {
                if (bbslist[i].Pic_Path == null)
                {
                    bbslist[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (bbslist[i].Pic_Path == "")
                {
                    bbslist[i].Pic_Path = "/Common/images/nopic.gif";
                }
                if (bbslist[i].If_Link == true)
                {
                    ViewData["newslist_Bbs"] = ViewData["newslist_Bbs"] + "<li><span class=note>" + bbslist[i].Create_Time.Month + "月" + bbslist[i].Create_Time.Day + "日</span><a href='" + bbslist[i].Link_Url + "' title='" + bbslist[i].Item_Name_Chang + "'>" + bbslist[i].Item_Name_Chang + "</a></li>";
                }
                else
                {
                    ViewData["newslist_Bbs"] = ViewData["newslist_Bbs"] + "<li><span class=note>" + bbslist[i].Create_Time.Month + "月" + bbslist[i].Create_Time.Day + "日</span><a href='" + conf.Site_Domain + bbslist[i].Link + "' title='" + bbslist[i].Item_Name_Chang + "'>" + bbslist[i].Item_Name_Chang + "</a></li>";
                }
            }
            // Htmpath is the list-page route that the breadcrumb at the end links back to.
            string Htmpath = "";
            Htmpath = "/news/list/";
            ViewData["Site_Name"] = conf.Site_Name;
            // These defaults are all non-null strings. The breadcrumb and the dealer and form
            // blocks call ToString on some of them, so an article without a car or dealer still
            // renders.
            ViewData["News_Class_Name"] = "";
            ViewData["News_Class_ID"] = "";
            ViewData["News_Class_Name_list"] = "";
            ViewData["News_Class_Name_list_id"] = "";
            ViewData["Site_Title"] = conf.Site_Title;
            // city_ID is derived from the configured Area_ID. It feeds both the area dropdown
            // options and the hidden City_ID field of the dealer enquiry form.
            string city_ID = Rep_Auto_Area.Sele_city_ID(conf.Area_ID);
            ViewData["city_ID"] = city_ID;
            int pageid = 1;
            string Str_Name = "";
            // The page value is 1-based and defaults to 1. It must be a number, or Convert.ToInt32
            // throws.
            if (Request["page"] != null && Request["page"] != "")
            {
                pageid = Convert.ToInt32(Request["page"].ToString());
            }
            // htmlurl, when present, becomes the base of the body pager links. Without it,
            // mypage_content receives "".
            if (Request["htmlurl"] != null && Request["htmlurl"] != "")
            {
                // htmlurl is attribute-encoded before it goes into the pager links.
                Str_Name = HttpUtility.HtmlAttributeEncode(Request["htmlurl"].ToString());
            }
            // mypage and mypage_info stay "" unless the article body splits into more than one
            // page further down.
            ViewData["mypage"] = "";
            ViewData["mypage_info"] = "";
            ViewData["share"] = wb.share;
            ViewData["Guan_Zhu"] = wb.Guan_Zhu;
            ViewData["Disuss"] = wb.Disuss;

            ViewData["Company_id"] = "";
            ViewData["Company_Name"] = "";
            ViewData["Company_Short_Name"] = "";
            ViewData["Company_gcrx"] = "";
            ViewData["Item_Name_Chang"] = "";
            ViewData["Source_Item"] = "";
            ViewData["Create_Time"] = "";
            ViewData["Memory_Html"] = "";
            ViewData["Author_Name"] = "";
            ViewData["Address"] = "";
            ViewData["Xiao_Shou_Tel"] = "";
            ViewData["Tel"] = "";
            ViewData["Logo"] = "";
            ViewData["Brand_Car"] = "";
            ViewData["carnav"] = "";
            ViewData["Brand_Name2"] = "";
            ViewData["Brand_Name"] = "";
            ViewData["baoming_table"] = "";
            ViewData["QQ_qun"] = conf.QQ_qun;
            ViewData["QQ_cyh"] = conf.QQ_cyh;
            ViewData["news_dealer"] = "";
            // Auto_Area and Color hold option markup that is inserted into the area and colour
            // selects of whichever sign-up form is built. Sele_Color_Select is called with 24.
            ViewData["Auto_Area"] = Rep_Auto_Area.Sele_Area_Select(city_ID);
            ViewData["Color"] = Rep_Auto_Class.Sele_Color_Select(24);
            ViewData["car_id"] = "";
            // car_Logo starts as the placeholder image and is replaced only when the linked car
            // brand has a non-empty Url4.
            ViewData["car_Logo"] = "/Common/images/nopic.gif";
            ViewData["car_News"] = "";
            ViewData["News_tj"] = "";
            ViewData["News_ID"] = "";
            ViewData["keywords"] = "";
            ViewData["description"] = "";
            ViewData["ershou_list"] = "";
            // The ?? operator turns a null Site_Bbs_Url into "", so the view receives a string
            // even when the configuration leaves it unset.
            ViewData["Site_Bbs_Url"] = conf.Site_Bbs_Url ?? "";

            if (conf.If_Domain == true)
            {
                ViewData["ershouche"] = conf.Site_Domain.Replace("www.", "ershou.") + "/";
            }
            else
            {
                ViewData["ershouche"] = "/ershou/";
            }

            // The video link follows the same rule: a "video." subdomain when If_Domain is set,
            // otherwise the "/video/" path.
            if (conf.If_Domain == true)
            {
                ViewData["videourl"] = conf.Site_Domain.Replace("www.", "video.") + "/";
            }
            else
            {
                ViewData["videourl"] = "/video/";
            }
            // dnslink and dealer are filled by the dealer block and read later by the dealer card.
            // Without a company they stay "".
            string dnslink = "";
            string dealer = "";
            // All article-specific work happens inside this block. Without News_ID, only the
            // defaults above, the side lists, the title and the breadcrumb reach the view.
            if (Request["News_ID"] != null && Request["News_ID"] != "")
            {
                // The article must exist and its class must have a parent class. Both lookups are
                // dereferenced without null checks.
                int News_ID = Convert.ToInt32(Request["News_ID"].ToString());
                // News_ID must be numeric, because Convert.ToInt32 throws otherwise. Its text form
                // is stored for the view.
                ViewData["News_ID"] = News_ID.ToString();
                DoMain.Models.Auto_News anews = rep_gaog.Sele_entity_by_ID(News_ID);
                DoMain.Models.Auto_News_Class NC = Rep_Auto_News_Class.Sele_News_Class_By_ID(anews.News_Class_ID);
                ViewData["News_Class_Name_list"] = NC.News_Class_Name;
                ViewData["News_Class_Name_list_id"] = NC.News_Class_ID;
                // The article's class is the sub-category. Its Pid gives the top-level category
                // that the breadcrumb shows first.
                NC = Rep_Auto_News_Class.Sele_News_Class_By_ID(Convert.ToInt32(NC.Pid));
                ViewData["News_Class_Name"] = NC.News_Class_Name;
                ViewData["News_Class_ID"] = NC.News_Class_ID;
                // The result is a comma-separated list of car IDs. Only the first entry is used as
                // the car model for this article.
                string strcar = Rep_Auto_News_Car.Get_Car_ID(Convert.ToInt32(Request["News_ID"]));
                if (strcar != null && strcar != "")
                {
                    // car_id keeps the whole comma list, while bid below takes only the first ID,
                    // so "105,230" stores "105,230" and bid becomes 105.
                    ViewData["car_id"] = strcar;
                    string[] parr = strcar.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    int bid = Convert.ToInt32(parr[0].ToString());
                    // The brand entry for bid must exist, because Brand_Name is read from it
                    // without a null check.
                    DoMain.Models.Auto_Car_Brand abrand = Rep_Auto_Car_Brand.Sele_Brand_byID(bid);
                    ViewData["Brand_Name"] = abrand.Brand_Name;
                    if (abrand.Url4 != null && abrand.Url4 != "")
                    {
                        ViewData["car_Logo"] = abrand.Url4;
                    }
                    // Rows are ordered by guide price, so the first and last rows give the
                    // cheapest and dearest trims. For example "10.58" and "18.98" give
                    // "10.58-18.98万".
                    string sql = "select * from Auto_Can_Shu where Brand_ID='" + bid + "' order by 厂商指导价";
                    // GetTable runs the query with the value returned by strEFCTP and returns a
                    // DataTable. The price range is only written when the car has at least one
                    // parameter row.
                    DataTable dt = Rep_Auto_Public.GetTable(sql, Rep_Auto_Public.strEFCTP());
                    // car_price is only given a value inside this block, so it exists in ViewData
                    // only when the article is linked to a car.
                    ViewData["car_price"] = "";
                    if (dt.Rows.Count > 0)
                    {
                        ViewData["car_price"] = dt.Rows[0]["厂商指导价"].ToString() + "-" + dt.Rows[dt.Rows.Count - 1]["厂商指导价"].ToString() + "万";
                    }
                    // Up to three newer articles about the same car, leaving out parent category
                    // 14 and the article itself.
                    sql = "select top 3 a.* from Auto_News a left join Auto_News_Car b on a.News_ID=b.News_ID  where b.Car_ID='" + bid + "' and a.News_Class_Pid<>14 and a.News_ID<>" + News_ID + " order by a.Create_Time desc";
                    DataTable dtcarNews = Rep_Auto_Public.GetTable(sql, Rep_Auto_Public.strEFCTP());
                    if (dtcarNews.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtcarNews.Rows.Count; i++)
                        {
                            // If_Link comes back from the DataTable as an object, so it is
                            // compared through its lower-cased string form "true".
                            if (Convert.ToString(dtcarNews.Rows[i]["If_Link"]).ToLower() == "true")
                            {
                                // Create_Time is turned into text and parsed back into a DateTime
                                // to read its month and day. For non-link rows, the "link" column
                                // is read by that lower-case name: DataRow lookups fall back to a
                                // case-insensitive match on the column name, so this reaches the
                                // same column as the entity's Link.
                                ViewData["car_News"] = ViewData["car_News"] + " <li><span class=note>" + Convert.ToDateTime(dtcarNews.Rows[i]["Create_Time"].ToString()).Month + "月" + Convert.ToDateTime(dtcarNews.Rows[i]["Create_Time"].ToString()).Day + "日</span><a href='" + dtcarNews.Rows[i]["Link_Url"].ToString() + "' title='" + dtcarNews.Rows[i]["Item_Name_Chang"].ToString() + "'>" + dtcarNews.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                            }
                            else
                            {
                                ViewData["car_News"] = ViewData["car_News"] + " <li><span class=note>" + Convert.ToDateTime(dtcarNews.Rows[i]["Create_Time"].ToString()).Month + "月" + Convert.ToDateTime(dtcarNews.Rows[i]["Create_Time"].ToString()).Day + "日</span><a href='" + conf.Site_Domain + dtcarNews.Rows[i]["link"].ToString() + "' title='" + dtcarNews.Rows[i]["Item_Name_Chang"].ToString() + "'>" + dtcarNews.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                            }
                        }
                    }
                    // Up to six related articles for the same car, leaving out only the current
                    // article.
                    sql = "select top 6 * from Auto_News a left join Auto_News_Car b on a.News_ID=b.News_ID where b.Car_ID='" + bid + "' and a.News_ID<>" + News_ID + " order by a.Create_Time desc";
                    DataTable dtnews_tj = Rep_Auto_Public.GetTable(sql, Rep_Auto_Public.strEFCTP());
                    if (dtnews_tj.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtnews_tj.Rows.Count; i++)
                        {
                            // The same If_Link rule as the list above applies here, but these
                            // items carry no date and use the long name as both tooltip and text.
                            if (Convert.ToString(dtnews_tj.Rows[i]["If_Link"]).ToLower() == "true")
                            {
                                ViewData["News_tj"] = ViewData["News_tj"] + " <li><a title=" + dtnews_tj.Rows[i]["Item_Name_Chang"].ToString() + " href='" + dtnews_tj.Rows[i]["Link_Url"].ToString() + "'>" + dtnews_tj.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                            }
                            else
                            {
                                ViewData["News_tj"] = ViewData["News_tj"] + " <li><a title=" + dtnews_tj.Rows[i]["Item_Name_Chang"].ToString() + " href='" + conf.Site_Domain + dtnews_tj.Rows[i]["link"].ToString() + "'>" + dtnews_tj.Rows[i]["Item_Name_Chang"].ToString() + "</a></li>";
                            }
                        }
                    }
                    // The parameter rows for the car decide whether car type and engine are
                    // filled. An empty list leaves both keys at the "" set just below.
                    List<DoMain.Models.Auto_Can_Shu> zuixinliyilist = Rep_Auto_Can_Shu.Get_List(bid);
                    ViewData["car_Type"] = "";
                    ViewData["car_fadongji"] = "";
                    if (zuixinliyilist.Count > 0)
                    {
                        // Only filled when the car has parameter rows. Otherwise car type and
                        // engine stay "".
                        ViewData["car_Type"] = zuixinliyilist[0].级别;
                        // car_Type takes 级别 from the first parameter row, and car_fadongji takes
                        // whatever pailiang returns for the same car ID.
                        ViewData["car_fadongji"] = Rep_Auto_Public.pailiang(bid);
                    }
                    // The brand table is a tree: the car model's Pid gives its maker, whose name
                    // goes into Brand_Name2, and the maker's Pid gives the entry whose logo is
                    // shown. Only that last lookup is checked for null.
                    int pid = abrand.Pid;
                    DoMain.Models.Auto_Car_Brand abrand_car = Rep_Auto_Car_Brand.Sele_Brand_byID(pid);
                    ViewData["Brand_Name2"] = abrand_car.Brand_Name;
                    int pid_log = abrand_car.Pid;
                    // Trace: a car model with Pid 12 whose entry 12 has Pid 3 shows entry 12's
                    // name as Brand_Name2 and entry 3's Brand_Logo_Pic as the 40×30 logo. The
                    // entry for Pid 12 itself must exist.
                    DoMain.Models.Auto_Car_Brand AUTO_Log = Rep_Auto_Car_Brand.Sele_Brand_byID(pid_log);
                    if (AUTO_Log != null)
                    {
                        ViewData["Logo"] = "<img src=\"" + AUTO_Log.Brand_Logo_Pic + "\" width=\"40\" height=\"30\" alt=\"\" />";
                    }
                }
                // As with cars, the result is comma-separated and only the first company is used.
                string company_id = Rep_Auto_News_Company.Get_Company_ID(Convert.ToInt32(Request["News_ID"].ToString()));
                if (company_id != "" && company_id != null)
                {
                    string[] star = company_id.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                    Rep_Auto_Company_Info Rep_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
                    // The company record must exist for the first ID, because its fields are read
                    // without a null check. They fill the dealer ViewData and decide which dealer
                    // link form is used.
                    DoMain.Models.Auto_Company_Info aComource = Rep_Auto_Company_Info.Sele_entity(Convert.ToInt32(star[0].ToString()));
                    ViewData["Company_Logo"] = aComource.User_Pic_Path;
                    // The dealer block below calls ToString on this value, so a missing logo must
                    // become "".
                    if (ViewData["Company_Logo"] == null)
                    {
                        ViewData["Company_Logo"] = "";
                    }
                    ViewData["Company_id"] = star[0].ToString();
                    ViewData["Company_Name"] = aComource.Company_Name;
                    // Dealers with If_Open have their own host in Erji_Dns. The others are linked
                    // under the site's dealer or vip section. In every branch, Theme_ID 4 selects
                    // the "dealer" path and any other value selects "vip". The map link is the
                    // dealer link plus "/contact".
                    if (aComource.If_Open == true)
                    {
                        // The bare Erji_Dns value is always overwritten by one of the two branches
                        // below. With Theme_ID 4 and User_ID 77, dnslink becomes Erji_Dns plus
                        // "/dealer/77" and dealer becomes that plus "/contact".
                        dnslink = aComource.Erji_Dns;
                        if (aComource.Theme_ID == 4)
                        {
                            dnslink = aComource.Erji_Dns + "/dealer/" + aComource.User_ID;
                            dealer = dnslink + "/contact";
                        }
                        else
                        {
                            dnslink = aComource.Erji_Dns + "/vip/" + aComource.User_ID;
                            dealer = dnslink + "/contact";
                        }
                    }
                    else
                    {
                        if (conf.If_Domain == true)
                        {
                            if (aComource.Theme_ID == 4)
                            {
                                dnslink = conf.Site_Domain.Replace("www.", "dealer.") + "/" + aComource.User_ID;
                                dealer = dnslink + "/contact";
                            }
                            else
                            {
                                dnslink = conf.Site_Domain.Replace("www.", "vip.") + "/" + aComource.User_ID;
                                dealer = dnslink + "/contact";
                            }
                        }
                        else
                        {
                            if (aComource.Theme_ID == 4)
                            {
                                dnslink = "/dealer/" + aComource.User_ID;
                                dealer = dnslink + "/contact";
                            }
                            else
                            {
                                dnslink = "/vip/" + aComource.User_ID;
                                dealer = dnslink + "/contact";
                            }
                        }
                    }
                    // Company_Short_Name and Company_gcrx hold markup rather than plain text. Both
                    // are reused in the car nav bar further down, where they appear next to the
                    // phone markup.
                    ViewData["Company_Short_Name"] = "推荐经销商：<a target=\"_blank\"  href=\"" + dnslink + "\">" + aComource.Company_Short_Name + "</a>";
                    ViewData["Company_gcrx"] = "<span class=\"tel\">购车热线：</span>";
                    // Wei_Bo is the target of the follow link in the dealer card, and a null value
                    // is replaced with "" below.
                    ViewData["Wei_Bo"] = aComource.Wei_Bo;
                    if (ViewData["Wei_Bo"] == null)
                    {
                        ViewData["Wei_Bo"] = "";
                    }
                    ViewData["Address"] = aComource.Address;
                    // Dealers on the shared 400 line are shown as the site number plus their
                    // extension, for example "<site 400> 转 <Tel_400_1>". The others show their own
                    // sales number.
                    if (aComource.If_400 == true)
                    {
                        ViewData["Xiao_Shou_Tel"] = conf.Site_400 + "转" + aComource.Tel_400_1;
                        ViewData["Tel"] = "<em>" + conf.Site_400 + "</em><i>转</i><em>" + aComource.Tel_400_1 + "</em>";
                    }
                    else
                    {
                        ViewData["Xiao_Shou_Tel"] = aComource.Xiao_Shou_Tel;
                        ViewData["Tel"] = "<em>" + aComource.Xiao_Shou_Tel + "</em>";
                    }
                    // The result of Sele_Company_Brand for this dealer is stored under Pid and
                    // inserted as is into the form's first row, ahead of the empty car_ID select.
                    ViewData["Pid"] = Rep_Auto_Car_Brand.Sele_Company_Brand(Convert.ToInt32(star[0].ToString()));
                    // The dealer's price-enquiry form posts type "add" with the city and company
                    // IDs. ViewData keys are case-insensitive, so "Company_ID" reads the value
                    // stored under "Company_id". The brand names come from the car block above,
                    // which must run first.
                    ViewData["baoming_table"] = "            <div class=\"baoming_table\"><div class=\"title\">询问" + ViewData["Brand_Name2"] + "-" + ViewData["Brand_Name"] + "最低价</div><form action=\"/Server/Siteserver/Order_server.ashx\" id=\"baoming\"><input id=\"type\" name=\"type\" type=\"hidden\" value=\"add\" /><input id=\"City_ID\" name=\"City_ID\" type=\"hidden\" value=\"" + ViewData["city_ID"].ToString() + "\" /><input id=\"City_ID\" name=\"Company_ID\" type=\"hidden\" value=\"" + ViewData["Company_ID"].ToString() + "\" /><table width=\"520\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\"><tbody><tr><td width=\"80\" height=\"30\" align=\"right\">车型：</td><td colspan=\"3\">" + ViewData["Pid"] + "&nbsp;<select name=\"car_ID\" id=\"car_ID\" style=\"width:277px;\"  ><option value=\"\">≡ 请选择车型 ≡</option></select></td></tr><tr><td height=\"30\" align=\"right\">真实姓名：</td><td width=\"200\" nowrap=\"nowrap\"><input type=\"text\" maxlength=\"10\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" id=\"name\" name=\"name\" >&nbsp;&nbsp;<input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"sex\" value=\"0\" />男&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"sex\" value=\"1\" />女</td><td width=\"80\" align=\"right\">意向颜色： </td><td><select name=\"color\" id=\"color\"  >" + ViewData["Color"] + "</select></td></tr><tr><td height=\"30\" align=\"right\">联系手机：</td><td><input type=\"text\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" maxlength=\"20\" id=\"tel\" name=\"tel\">&nbsp;&nbsp;</td><td align=\"right\">何时购车：</td><td nowrap=\"nowrap\"><select name=\"orderBuyTime\" id=\"orderBuyTime\" ><option value=\"随时准备购买\" selected=\"selected\">随时准备购买</option><option value=\"1个月之内\">1个月之内</option><option value=\"1-3个月\">1-3个月</option><option value=\"3-6个月\">3-6个月</option><option value=\"6个月以上\">6个月以上</option><option value=\"更晚\">更晚</option><option value=\"没有计划\">没有计划</option></select></td></tr><tr><td height=\"30\" align=\"right\">付款方式：</td><td><input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"Payment\" value=\"全款\" />全款&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"Payment\" value=\"按揭\" />按揭</td><td align=\"right\">所在地区： </td><td><select id=\"Area_id\" name=\"Area_id\" >" + ViewData["Auto_Area"] + "</select></td></tr><tr><td height=\"40\">&nbsp;</td><td colspan=\"3\"><input name=\"提交\" type=\"submit\" class=\"s_button\" id=\"baoming\" value=\"立刻询价\"></td></tr></tbody></table></form></div>  ";
                }
                else
                {
                    // With no dealer, a group-buy sign-up form is shown instead, and it posts type
                    // "BM_add".
                    ViewData["Pid"] = "<select id=\"Pid_bm\" class=\"w150\" name=\"Pid_bm\">";
                    // The select is grown on ViewData["Pid"] itself, so each concatenation reads
                    // the markup written so far. For brands A, B and C the options are the
                    // placeholder, then B, then C.
                    List<SelectListItem> list = Rep_Auto_Car_Brand.Sele_I_Tg_Brand();
                    for (int i = 0; i < list.Count; i++)
                    {
                        // The first brand from the list is not shown. Its slot becomes the "please
                        // choose" option with an empty value.
                        if (i == 0)
                        {
                            ViewData["Pid"] = ViewData["Pid"] + "<option value=\"\" selected=\"selected\">≡ 请选择品牌 ≡</option>";
                        }
                        else
                        {
                            ViewData["Pid"] = ViewData["Pid"] + "<option value=\"" + list[i].Value + "\">" + list[i].Text + "</option>";
                        }
                    }
                    ViewData["Pid"] = ViewData["Pid"] + "</select>";
                    // This group-buy form names its payment radio group payType, while the dealer
                    // form uses Payment. It carries no City_ID or Company_ID hidden fields, only
                    // the type "BM_add".
                    ViewData["baoming_table"] = "      <div class=\"baoming_table\"><div class=\"title\">" + conf.Site_Name + "汽车团购报名表</div><form action=\"/Server/Siteserver/Order_server.ashx\" id=\"baoming\"><table width=\"520\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\"> <input id=\"type\" name=\"type\" type=\"hidden\" value=\"BM_add\" /><tbody><tr><td height=\"30\" align=\"right\">车型：</td><td colspan=\"3\">" + ViewData["Pid"] + "&nbsp;<select name=\"car_ID\" id=\"car_ID\"><option value=\"\">≡ 请选择车型 ≡</option></select></td></tr><tr><td width=\"80\" height=\"30\" align=\"right\">真实姓名：</td><td width=\"200\" nowrap=\"nowrap\"><input type=\"text\" maxlength=\"10\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" id=\"name\" name=\"name\"/>&nbsp;&nbsp;<input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"sex\" value=\"0\" />男&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"sex\" value=\"1\" />女</td><td width=\"80\" align=\"right\">意向颜色： </td><td><select name=\"color\" id=\"color\" >" + ViewData["Color"] + "</select></td></tr><tr><td height=\"30\" align=\"right\">联系手机：</td><td><input type=\"text\" style=\"height:20px; line-height:18px; width:110px; color:#666;\" maxlength=\"20\" id=\"tel\" name=\"tel\" /> &nbsp;&nbsp;</td><td align=\"right\">何时购车：</td><td nowrap=\"nowrap\"><select name=\"orderBuyTime\" id=\"orderBuyTime\" ><option value=\"随时准备购买\" selected=\"selected\">随时准备购买</option><option value=\"1个月之内\">1个月之内</option><option value=\"1-3个月\">1-3个月</option><option value=\"3-6个月\">3-6个月</option><option value=\"6个月以上\">6个月以上</option><option value=\"更晚\">更晚</option><option value=\"没有计划\">没有计划</option></select></td></tr><tr><td height=\"30\" align=\"right\">付款方式：</td><td><input checked=\"checked\" class=\"firstnone\" type=\"radio\" name=\"payType\" value=\"全款\" />全款&nbsp;<input type=\"radio\" class=\"firstnone\" name=\"payType\" value=\"按揭\" />按揭</td><td align=\"right\">所在地区： </td><td><select id=\"Area_id\" name=\"Area_id\">" + ViewData["Auto_Area"] + "</select></td></tr><tr><td height=\"40\">&nbsp;</td><td colspan=\"3\"><input name=\"baoming\" type=\"submit\" class=\"s_button\" id=\"baoming3\" value=\"立刻报名\" /></td></tr></tbody></table></form></div>";
                }
                if (strcar != null && strcar != "")
                {
                    string[] parr = strcar.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // brand and brand_b climb two levels with Sele_Brand_Pid. brand_b.Pid and the
                    // first car ID then form the photo list id, for example "3_105", and brand_b
                    // must not be null.
                    DoMain.Models.Auto_Car_Brand brand = Rep_Auto_Car_Brand.Sele_Brand_Pid(Convert.ToInt32(parr[0].ToString()));
                    DoMain.Models.Auto_Car_Brand brand_b = Rep_Auto_Car_Brand.Sele_Brand_Pid(brand.Pid);
                    // The car navigation reuses Logo, brand names, dealer name and phone already
                    // placed in ViewData, so it must be built after the car and dealer blocks.
                    ViewData["carnav"] = "  <div class=\"carnav\"><div class=\"bnav_t\"><div class=\"tit_left\"><div class=\"tit_leftname\"> " + ViewData["Logo"] + "<h2>" + ViewData["Brand_Name2"] + "-" + ViewData["Brand_Name"] + "</h2></div></div><div class=\"tit_right\">" + ViewData["Company_Short_Name"] + ViewData["Company_gcrx"] + ViewData["Tel"] + "</span><span style=\"padding-left:15px;\" id=\"QQqun\">购车QQ群：" + ViewData["QQ_qun"] + "</span> </div></div><div class=\"clear\"></div><div class=\"snav\"><ul>";
                    // The same nav links are built for subdomain mode, under "car." and "photo.",
                    // and for path mode, under "/car/" and "/photo/". Edit both branches together.
                    if (conf.If_Domain == true)
                    {
                        // These six keys repeat individual nav URLs so the view can place them
                        // separately from the carnav markup.
                        ViewData["jrpd"] = conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString();
                        ViewData["cxtk"] = conf.Site_Domain.Replace("www.", "photo.") + "/list/" + brand_b.Pid + "_" + parr[0].ToString();
                        ViewData["jxs"] = conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/company";
                        ViewData["cssz"] = conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/config";
                        ViewData["wz"] = conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/articles/0_1";
                        ViewData["ershou"] = conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/ershou/mouren_1";
                        // Nine nav items are appended, and the articles item carries class "on"
                        // because this page is an article. The labels of the first and eighth
                        // items differ from those in the path-mode branch.
                        ViewData["carnav"] = ViewData["carnav"] + "<li><a href=\"" + conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "\" target=\"_self\">车型首页</a></li><li><a href=\"" + conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/company\" target=\"_self\">经销商</a></li><li><a href=\"" + conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/config\" target=\"_self\">参数配置</a></li><li><a href=\"" + conf.Site_Domain.Replace("www.", "photo.") + "/list/" + brand_b.Pid + "_" + parr[0].ToString() + "\" target=\"_blank\">图片</a></li><li><a href=\"" + conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/video\" target=\"_self\">视频</a></li><li><a href=\"" + conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/articles/0_1\" class=\"on\" target=\"_self\">文章</a></li><li><a href=\"" + conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/ershou/mouren_1\" target=\"_self\" >二手车</a></li><li><a href=\"" + conf.Site_Domain.Replace("www.", "car.") + "/" + parr[0].ToString() + "/OnlineQA/1\" target=\"_self\" >问答</a></li><li class=\"last\" target=\"_self\"><a href=\"" + conf.Site_Bbs_Url + "\" >论坛</a></li></ul></div></div>";
                    }
                    else
                    {
                        ViewData["jrpd"] = "/car/" + parr[0].ToString();
                        ViewData["cxtk"] = "/photo/list/" + brand_b.Pid + "_" + parr[0].ToString();
                        ViewData["jxs"] = "/car/" + parr[0].ToString() + "/company";
                        ViewData["cssz"] = "/car/" + parr[0].ToString() + "/config";
                        ViewData["wz"] = "/car/" + parr[0].ToString() + "/articles/0_1";
                        ViewData["ershou"] = "/car/" + parr[0].ToString() + "/ershou/mouren_1";
                        ViewData["carnav"] = ViewData["carnav"] + "<li><a href=\"/car/" + parr[0].ToString() + "\" target=\"_self\">频道首页</a></li><li><a href=\"/car/" + parr[0].ToString() + "/company\" target=\"_self\">经销商</a></li><li><a href=\"/car/" + parr[0].ToString() + "/config\" target=\"_self\">参数配置</a></li><li><a href=\"/photo/list/" + brand_b.Pid + "_" + parr[0].ToString() + "\" target=\"_blank\">图片</a></li><li><a href=\"/car/" + parr[0].ToString() + "/video\" target=\"_self\">视频</a></li><li><a href=\"/car/" + parr[0].ToString() + "/articles/0_1\" class=\"on\" target=\"_self\">文章</a></li><li><a href=\"/car/" + parr[0].ToString() + "/ershou/mouren_1\" target=\"_self\" >二手车</a></li><li><a href=\"/car/" + parr[0].ToString() + "/OnlineQA/1\" target=\"_self\" >有问必答</a></li><li class=\"last\" target=\"_self\"><a href=\"" + conf.Site_Bbs_Url + "\" >论坛</a></li></ul></div></div>";
                    }
                    // The used-car list for the first car ID uses the same price-and-title format
                    // as 2car_newslist and is only filled when the article is linked to a car.
                    List<DoMain.Models.Auto_2car> ershou = Rep_Auto_2car.Get_Auto_2car_Car_ID_list(Convert.ToInt32(parr[0].ToString()), 5);
                    for (int i = 0; i < ershou.Count; i++)
                    {
                        ViewData["ershou_list"] = ViewData["ershou_list"] + "<li><span class=\"red\">" + ershou[i].Price + "万</span><a href='" + conf.Site_Domain + ershou[i].Html_Path + "' title='" + ershou[i].Title + "'>" + ershou[i].Title + "</a></li>";
                    }
                }
                // The dealer card reads Company_Logo, Address and Xiao_Shou_Tel, which are only
                // set when a company was found.
                if (company_id != "" && company_id != null)
                {
                    // The heading reads Brand_Name2 and Brand_Name, which keep their "" defaults
                    // when no car is linked. dnslink and dealer from the dealer block supply the
                    // name link and the map link.
                    ViewData["news_dealer"] = "      <div class=\"news_dealer\"><h3>" + ViewData["Brand_Name2"].ToString() + "  " + ViewData["Brand_Name"].ToString() + " 经销商推荐</h3><div class=\"left\"><img src=\"" + ViewData["Company_Logo"].ToString() + "\" width=\"50\" height=\"50\" alt=\"\" /> <a target=\"_blank\" href=\"" + dnslink + "\">" + ViewData["Company_Name"].ToString() + "</a> <br>经销商地址：" + ViewData["Address"].ToString() + " [ <a  target=\"_blank\" href=\"" + dealer + "\" style=\"font-size:12px;\">查看地图</a> ]<br>经销商电话：" + ViewData["Xiao_Shou_Tel"].ToString() + " </div><div class=\"right\"><a href=\"" + ViewData["Wei_Bo"] + "\" target=\"_blank\"><img src=\"/common/images/sina_weibo_gz.png\" alt=\"在新浪微博关注我们\" style=\"width:89px; height:24px; padding:0px; border:none;\" /></a></div><div class=\"clear\"></div></div>    ";
                }


                // Only non-null fields replace the "" defaults, so the view never receives null
                // for the title, source or author.
                if (anews.Item_Name_Chang != null)
                {
                    ViewData["Item_Name_Chang"] = anews.Item_Name_Chang;
                }
                if (anews.Source_Item != null)
                {
                    ViewData["Source_Item"] = anews.Source_Item;
                }
                if (anews.Author_Name != null)
                {
                    ViewData["Author_Name"] = anews.Author_Name;
                }
                // Shown as year年month月day日, for example 2013年5月8日.
                ViewData["Create_Time"] = anews.Create_Time.Year + "年" + anews.Create_Time.Month + "月" + anews.Create_Time.Day + "日";
                if (anews.News_Key != null)
                {
                    ViewData["keywords"] = anews.News_Key;
                }
                // content_Memory is the article body for the requested ID. It feeds both the
                // description fallback and the paging below.
                string content_Memory = Rep_Auto_News_Main.Get_Str(Convert.ToInt32(Request["News_ID"].ToString()));
                // A non-empty Memo_Sum is used as the meta description. Otherwise the body with
                // its HTML stripped is used, and long text is shortened.
                if (anews.Memo_Sum != null)
                {
                    if (anews.Memo_Sum != "")
                    {
                        ViewData["description"] = anews.Memo_Sum;
                    }
                    else
                    {
                        string str = Rep_Tools.stripHtml(content_Memory);
                        if (str.Length > 100)
                        {
                            // Once the stripped text exceeds 100 characters, Substring keeps its
                            // first 99. A 150-character body gives a 99-character description,
                            // while a text of exactly 100 characters is kept whole.
                            str = str.Substring(0, 99);
                        }
                        ViewData["description"] = str;
                    }
                }
                else
                {
                    // The same stripped-body fallback is used when Memo_Sum is null, not only when
                    // it is "".
                    string str = Rep_Tools.stripHtml(content_Memory);
                    if (str.Length > 100)
                    {
                        str = str.Substring(0, 99);
                    }
                    ViewData["description"] = str;
                }
                // The body is split into pages on the "_baidu_page_break_tag_" marker, with empty
                // pieces dropped. A page number beyond the piece count makes the index throw.
                if (content_Memory != "")
                {
                    string[] varr = content_Memory.ToString().Split(new string[] { "_baidu_page_break_tag_" }, StringSplitOptions.RemoveEmptyEntries);
                    // pageid is 1-based, so page=2 shows varr[1]. A body without the marker is a
                    // single piece and shows on page 1.
                    ViewData["Memory_Html"] = varr[pageid - 1].ToString();
                    int Count_V = varr.Length;
                    // urlpath carries the raw News_ID query value, with a leading "&", into each
                    // pager link.
                    string urlpath = "&News_ID=" + Request["News_ID"];
                    // The pager and the arrow-key hint are only shown when the body has more than
                    // one page.
                    if (varr.Length > 1)
                    {
                        // mypage_content gets the htmlurl base, the News_ID suffix, the piece
                        // count and the current page, with 1 as the last argument where the list
                        // pages pass 50.
                        ViewData["mypage"] = Rep_Auto_Public.mypage_content(Str_Name, urlpath, Count_V, pageid, 1);
                        ViewData["mypage_info"] = "<p style=\"font:normal 12px/12px normal;padding:4px 0;color:#999;text-align:center; margin-bottom:30px; font-family:宋体;\">提示：支持键盘“←&nbsp;→”键翻页</p>";
                    }
                }
            }
            // When no article was loaded, Item_Name_Chang is "", so the title is just "-" followed
            // by the site name.
            ViewData["title"] = ViewData["Item_Name_Chang"] + "-" + conf.Site_Name;
            // News_Class_ID and News_Class_Name_list_id are "" when no article was loaded, so the
            // link then reads "/news/list/_1".
            ViewData["soltato_position"] = "<div><a href=\"" + conf.Site_Domain + "\">" + conf.Site_Name + "</a> &gt; " + ViewData["News_Class_Name"].ToString() + "&gt; <a target=\"_self\" href=\"" + Htmpath + ViewData["News_Class_ID"].ToString() + "_" + ViewData["News_Class_Name_list_id"].ToString() + "_1\">" + ViewData["News_Class_Name_list"].ToString() + "</a> &gt; <strong>正文</strong></div>";
            this.Dispose();
            return View();
        }
        /// <summary>
        /// This mirrors List for dealer news: the same "parent_child_page" id, default "14_0_0" and
        /// first-child fallback, but with routes under "/news/company/" and the dealer news table
        /// query.
        /// </summary>
        public ActionResult Company(string id)
        {
            // The setup is the same as in List, but conf here also supplies the page title.
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            Rep_Auto_Car_Brand rep_Auto_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            rep_Auto_Car_Brand.Sele_Brand_First_All();
            my_container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
            Rep_Auto_News_Class Rep_Auto_News_Class = my_container.Resolve<Rep_Auto_News_Class>();
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            Rep_Auto_Public Rep_Auto_Public = my_container.Resolve<Rep_Auto_Public>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            Rep_Auto_Sys_Config Rep_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            DoMain.Models.Auto_Sys_Config conf = Rep_Auto_Sys_Config.Sele_Config();
            string strList = "";
            if (id == null || id == "")
            {
                id = "14_0_0";
            }
            string Htmpath = "";
            // Tab and breadcrumb links use "/news/company/", while the pager below gets
            // "/news/company", the same pairing as in List.
            Htmpath = "/news/company/";
            string[] Warr = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            int nid = 0;
            if (Warr[0].ToString() != "0")
            {
                nid = Convert.ToInt32(Warr[0].ToString());
            }
            string idx = "";
            if (Warr[1].ToString() != "0")
            {
                idx = Warr[1].ToString();
            }
            DoMain.Models.Auto_News_Class anc = Rep_Auto_News_Class.Sele_News_Class_By_ID(nid);
            List<DoMain.Models.Auto_News_Class> anclist = Rep_Auto_News_Class.Sele_Auto_News_Class_Pid(nid);
            ViewData["Site_Name"] = conf.Site_Name;
            // Unlike List, this action sets neither Site_Domain nor the selected child's ID in
            // ViewData, and it sets a title instead.
            ViewData["News_Class_Name"] = anc.News_Class_Name;
            // As in List, the parent must have at least one child category.
            ViewData["News_Class_Name_list"] = anclist[0].News_Class_Name;
            strList = "<li class=\"first\">" + anc.News_Class_Name + "</li>";
            // This is the same tab loop as in List, except that the matched or first child's ID is
            // not copied into ViewData.
            for (int i = 0; i < anclist.Count; i++)
            {
                if (idx != null)
                {
                    if (idx != "")
                    {
                        if (anclist[i].News_Class_ID == Convert.ToInt32(idx.ToString()))
                        {
                            strList = strList + "<li><a href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" class=\"current\">" + anclist[i].News_Class_Name + "</a></li>";
                            ViewData["News_Class_Name_list"] = anclist[i].News_Class_Name;
                        }
                        else
                        {
                            strList = strList + "<li><a href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                        }
                    }
                    else if (i == 0)
                    {
                        idx = anclist[i].News_Class_ID.ToString();
                        strList = strList + "<li><a class=\"current\" href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                        ViewData["News_Class_Name_list"] = anclist[i].News_Class_Name;
                    }
                    else
                    {
                        strList = strList + "<li><a href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                    }
                }
                else if (i == 0)
                {
                    idx = anclist[i].News_Class_ID.ToString();
                    strList = strList + "<li><a class=\"current\" href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                    ViewData["News_Class_Name_list"] = anclist[i].News_Class_Name;
                }
                else
                {
                    strList = strList + "<li><a href=\"" + Htmpath + Warr[0].ToString() + "_" + anclist[i].News_Class_ID + "_1\" >" + anclist[i].News_Class_Name + "</a></li>";
                }
            }
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            Rep_Auto_News Rep_Auto_News = my_container.Resolve<Rep_Auto_News>();
            int x = 1;
            // As in List, a third part of "0" means page 1, and any other value must be numeric.
            if (Warr[2].ToString() != "0")
            {
                x = Convert.ToInt32(Warr[2].ToString());
            }
            string idxw = "";
            if (Warr[1].ToString() != "0")
            {
                idxw = Warr[1].ToString();
            }
            else
            {
                idxw = idx;
            }
            int iCount = 0;
            // The dealer-news query takes the same child ID, out count and page arguments as the
            // list query and likewise returns table markup together with the total row count.
            string table_xinwen_list = Rep_Auto_News.Sele_Table_News_bus(idxw, out iCount, x);
            ViewData["Count"] = iCount;
            ViewData["News_Class"] = strList;
            ViewData["Table_News_List"] = table_xinwen_list;
            string PageHead = "";
            PageHead = Warr[0].ToString() + "_" + Warr[1].ToString();
            ViewData["mypage"] = Rep_Auto_Public.mypage("/news/company", PageHead, iCount, x, 50);
            // The title uses the selected or first child category name.
            ViewData["title"] = ViewData["News_Class_Name_list"].ToString() + "_" + conf.Site_Name;
            // The parent name is plain text and the child links to its first page. For "14_0_0"
            // with first child 52, the link is "/news/company/14_52_1".
            ViewData["soltato_position"] = "<div><a href=\"" + conf.Site_Domain + "\">" + conf.Site_Name + " </a> &gt; " + ViewData["News_Class_Name"].ToString() + "&gt; <a target=\"_self\" href=\"" + Htmpath + Warr[0].ToString() + "_" + idx.ToString() + "_1\">" + ViewData["News_Class_Name_list"].ToString() + "</a></div>";
            this.Dispose();
            return View();
        }
    }
}
