/*
 * Rebuilds the landing-page data of a car portal one section at a time from an admin request,
 * streaming a progress bar to the browser as it goes. Html_Update picks a branch from id. Each
 * branch resolves the repositories it needs from the controller's shared myContainer, reads the
 * site configuration and gathers lists and counts. It then either fetches the live home page over
 * HTTP and saves it as ~/index.html, or hands finished view models and ViewData values to
 * repauto_public.Set_Cach under section-prefixed keys. The site_index branch runs the home,
 * used-car, photo and video stages, calls tuji, and ends with the group-buy stage, repeating the
 * work of the single-section branches, and it reads its type argument twice: once as the used-car
 * filter and again for the photo tree. Within a request the steps go in a fixed order: template,
 * status messages between stages, a three-second pause, a window-closing script, then
 * Response.Close before View is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Web;
using System.Web.Mvc;
using IException;
using Authorization;
using System.Net;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;

namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class AdminController : Controller
    {

        /// <summary>
        /// Rebuilds one cached or static landing page, chosen by id: "home_index", "site_index"
        /// (all pages in turn), "ershou_index", "photo_index", "video_index", "tupian_index" or
        /// "tg_index". Any other id only writes the progress page header and then returns the view.
        /// Progress goes to the browser as script calls flushed one at a time, so the response is
        /// streamed rather than buffered.
        /// </summary>
        public ActionResult Html_Update(string id, string type)
        {
            // myContainer is a controller field, not a local, so every registration made in this
            // action lands in the same container for the lifetime of the controller. Registering
            // the same interface again replaces the earlier mapping with an identical one. Nothing
            // breaks when the same pairs are registered on every request.
            myContainer.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            // The variable is typed as the interface but is resolved by its concrete class, so the
            // mapping registered just above is not what builds it. repauto_public is resolved
            // before id is examined because every branch uses it, for area names, pagers and
            // Set_Cach.
            IRep_Auto_Public repauto_public = myContainer.Resolve<Rep_Auto_Public>();

            // The progress page must be written and flushed first. It defines the BeginTrans
            // function that every later script fragment calls, and it is read as gb2312 to match
            // the encoding of the Chinese messages that follow.
            string fileName = Server.MapPath("~/common/Process_Bar/Update_Index.htm");
            // Server.MapPath ties the template to the application's ~/common/Process_Bar folder.
            // If that file is missing, this constructor throws before anything has been sent, so
            // the admin gets an ordinary error page instead of a progress window.
            StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("gb2312"));
            // The whole template is read into one string; it is small static HTML, so reading it
            // in one go keeps the write below a single call.
            string start = sr.ReadToEnd();
            sr.Close();
            // The template text is written unencoded, so the browser parses it as markup and sets
            // up the page before the first status script arrives.
            Response.Write(start);
            // Each Flush pushes what has been written so far to the browser, so the admin sees
            // every stage as it finishes instead of one page at the end.
            Response.Flush();
            // tx_content is reused for every status message in this action. Each message is a
            // single BeginTrans call wrapped in a script element, and the browser runs it as soon
            // as the flushed chunk arrives, which is how the progress text advances without a page
            // reload.
            string tx_content = "<script>BeginTrans('请等待，开始更新......');</script>";
            // MvcHtmlString.Create marks the text as HTML that needs no encoding, and
            // Response.Write prints its string form, so the script element reaches the browser
            // intact rather than as escaped text.
            Response.Write(MvcHtmlString.Create(tx_content));
            Response.Flush();
            // Pauses one second so the opening message shows before the long data load starts.
            Thread.Sleep(1000);
            // Builds the home page model and then saves the page as static HTML by fetching the
            // live "/home/index" URL. The model filled in here is never rendered by this action
            // itself.
            if (id == "home_index")
            {


                // Every property of this model is filled by one repository call. No property
                // depends on another, except that auto_config must be read before areaname, the
                // featured-entry links and bbs, which all take values from it.
                View_Mode_Index view_index = new View_Mode_Index();
                // Fifteen interface-to-repository pairs are registered for this branch, matching
                // the fifteen concrete classes resolved just below. Registration only adds
                // container mappings; no database work happens until a repository method is
                // called.
                myContainer.RegisterType<IRep_Auto_Friend_Link, Rep_Auto_Friend_Link>();
                myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();
                myContainer.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
                myContainer.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();
                myContainer.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
                myContainer.RegisterType<IRep_View_Model_Company_Entity, Rep_View_Model_Company_Entity>();
                myContainer.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
                myContainer.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
                myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>();
                myContainer.RegisterType<IRep_Auto_Province, Rep_Auto_Province>();
                myContainer.RegisterType<IRep_Auto_News_Company, Rep_Auto_News_Company>();
                myContainer.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();

                // Resolving by concrete class means the variables below are typed as classes, not
                // interfaces. With Unity's default transient lifetime, each Resolve builds a fresh
                // repository object, so nothing here shares a repository instance with any other
                // request.
                Rep_Auto_Company_Info repauto_Com_Info = myContainer.Resolve<Rep_Auto_Company_Info>();

                Rep_Auto_News_Company repauto_News_Com = myContainer.Resolve<Rep_Auto_News_Company>();

                Rep_Auto_Province repauto_Province = myContainer.Resolve<Rep_Auto_Province>();
                Rep_Auto_City repauto_City = myContainer.Resolve<Rep_Auto_City>();
                Rep_Auto_Area repauto_Area = myContainer.Resolve<Rep_Auto_Area>();
                Rep_Auto_Special repauto_Spedial = myContainer.Resolve<Rep_Auto_Special>();
                Rep_Auto_2car repauto_2cat = myContainer.Resolve<Rep_Auto_2car>();
                Rep_View_Model_Company_Entity repauto_View_Company = myContainer.Resolve<Rep_View_Model_Company_Entity>();
                Rep_Auto_Car_Price repauto_Price = myContainer.Resolve<Rep_Auto_Car_Price>();
                Rep_Auto_Company_HR repauto_hr = myContainer.Resolve<Rep_Auto_Company_HR>();

                Rep_Auto_Sys_Wei_Bo repauto_wei = myContainer.Resolve<Rep_Auto_Sys_Wei_Bo>();
                Rep_Auto_News repauto_news = myContainer.Resolve<Rep_Auto_News>();
                // repauto_brand serves the nine brand-category blocks below and both ViewData
                // brand lists, so all brand data for the home page comes through this one
                // instance.
                Rep_Auto_Car_Brand repauto_brand = myContainer.Resolve<Rep_Auto_Car_Brand>();

                // repauto_config is the only source of site settings in this branch. If
                // Sele_Config returns null, the next property read throws a
                // NullReferenceException.
                Rep_Auto_Sys_Config repauto_config = myContainer.Resolve<Rep_Auto_Sys_Config>();
                Rep_Auto_Friend_Link repauto_link = myContainer.Resolve<Rep_Auto_Friend_Link>();
                // Site configuration drives the area name, the domain used for every dealer link,
                // and the URL fetched at the end.
                Auto_Sys_Config auto_config = repauto_config.Sele_Config();
                // This line and everything up to the page fetch lie outside the try further down,
                // so an exception anywhere in the model build ends the request with a server error
                // instead of the failure message and the window-closing script.
                view_index.areaname = repauto_public.Sele_Name(auto_config.Area_ID);
                // The second argument picks a brand category and the first is the row count, so
                // each of these nine calls fills one category block of up to 9 brands.
                view_index.Auto_Car_Brand_jin_cou = repauto_brand.Sele_Brand_Good(9, "3");
                // Category "4" feeds the zhong_xing block. The pairing of category string to model
                // property is fixed only by these assignments, so moving a category means changing
                // both the string and the property on the same line.
                view_index.Auto_Car_Brand_zhong_xing = repauto_brand.Sele_Brand_Good(9, "4");
                view_index.Auto_Car_Brand_xiao_xing = repauto_brand.Sele_Brand_Good(9, "2");
                view_index.Auto_Car_Brand_hao_hua = repauto_brand.Sele_Brand_Good(9, "6");
                view_index.Auto_Car_Brand_zhong_da_xing = repauto_brand.Sele_Brand_Good(9, "5");
                view_index.Auto_Car_Brand_pao_che = repauto_brand.Sele_Brand_Good(9, "9");
                view_index.Auto_Car_Brand_mpv = repauto_brand.Sele_Brand_Good(9, "7");
                view_index.Auto_Car_Brand_suv = repauto_brand.Sele_Brand_Good(9, "8");
                // Category "1" is filled last, but the order of these nine calls has no effect on
                // the result; each call is an independent query.
                view_index.Auto_Car_Brand_wei_xing = repauto_brand.Sele_Brand_Good(9, "1");
                // The friend-link list goes into the model alongside the brand blocks. Like every
                // other property here, it only affects the saved page if the live /home/index
                // action builds the same data itself, since this model is not what gets saved.
                view_index.list_Friend_Link = repauto_link.Firend_Link_Index(2);

                //系统配置
                view_index.Auto_Sys_Config = repauto_config.Sele_Config();
                //首页轮换大图
                view_index.Auto_News_jiao_dian = repauto_news.Sele_News_By_Position_ID(1, 6);

                // Positions 2 and 3 are both read through the No_Jiaodian variant, with different
                // counts. Auto_News_First keeps whatever list type the repository returns, while
                // the next line copies its result into a new list.
                view_index.Auto_News_First = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(2, 1);

                // ToList makes a new list from the repository result before it is assigned, so the
                // model holds its own list instance.
                view_index.Auto_News_Second = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(3, 4).ToList();

                // The Wei_Bo entry comes from a parameterless Sele call, so it is the same
                // whatever id or type was posted.
                view_index.Auto_Sys_Wei_Bo = repauto_wei.Sele();
                // ViewData entries set here last only for this request. This branch never calls
                // Set_Cach, so they reach at most the View() returned at the end, after the
                // response has been closed.
                ViewData["new_car_list"] = repauto_brand.Sele_Brand_first_Make_true();
                ViewData["car_list"] = repauto_brand.Sele_Brand_first();
                // From here the model is filled by independent repository calls. Each is a
                // separate query made before the page fetch, so the time the admin waits grows
                // with the number of blocks.
                view_index.Auto_Company_HR = repauto_hr.Sele_To_List(8);
                view_index.Auto_News_Company_News = repauto_news.Sele_Index_Company_News(8, 14);
                view_index.Auto_News_Huo_Dong = repauto_news.Sele_Index_Shang_Jia_Huo_Dong(8);
                view_index.Auto_News_Xiang_Che_Mei_Nv = repauto_news.Get_News_Class_If_Good(6, 11);

                //推荐车型
                List<Auto_News_Postion> autoTJCX = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(22, 10);


                // Throws UriFormatException if Site_Domain is not an absolute URI, which aborts
                // the rebuild before any page is written.
                Uri trueUri = new Uri(auto_config.Site_Domain);
                // Holds at most 10 featured entries: the loop stops at 10 even if the position
                // query returns more.
                List<Auto_News> autoTJCXList = new List<Auto_News>(10);
                // The position rows are walked in the order the repository returns them, and that
                // order becomes the order of the featured list.
                foreach (Auto_News_Postion autoTJCXone in autoTJCX)
                {
                    if (autoTJCXList.Count >= 10)
                    {
                        break;
                    }
                    // Entries with no Auto_News_Company row are skipped, so the list can end up
                    // shorter than the position list.
                    Auto_News_Company autoNewsCompany = repauto_News_Com.Get_Entity(autoTJCXone.News_ID);
                    // A position row whose news has no company link is passed over without a
                    // message, so a featured slot can silently disappear from the page.
                    if (autoNewsCompany != null)
                    {
                        // The company row is looked up by the Company_ID stored on the link row.
                        // If no company matches, the first property read below throws, and because
                        // the loop sits outside the try, the whole rebuild stops there.
                        Auto_Company_Info autoComInfo = repauto_Com_Info.Sele_entity(autoNewsCompany.Company_ID);
                        // The news row is loaded by the link row's News_ID, not by the position
                        // row's own News_ID. The changes below touch only this loaded object; this
                        // action makes no save call.
                        Auto_News autoNews = repauto_news.Sele_entity_by_ID(autoNewsCompany.News_ID);
                        // Reuses Memo_Sum and News_Key on the news entity to carry the dealer's
                        // short name and phone number into the view.
                        autoNews.Memo_Sum = autoComInfo.Company_Short_Name;
                        // If_400 chooses between a combined hotline string and a plain sales
                        // phone. Either way the result is carried in News_Key for the view.
                        if (autoComInfo.If_400)
                        {
                            // When the dealer has a 400 number, this shows the site's 400 line
                            // followed by "转" and the dealer's extension, e.g. "4001234567转8001";
                            // otherwise it shows the dealer's sales phone.
                            autoNews.News_Key = auto_config.Site_400 + "转" + autoComInfo.Tel_400_1;
                        }
                        else
                        {
                            // Xiao_Shou_Tel is copied unchanged, so a dealer with an empty sales
                            // phone gets an empty News_Key.
                            autoNews.News_Key = autoComInfo.Xiao_Shou_Tel;
                        }
                        // Dealer link rule: use the dealer's own second-level domain when If_Open
                        // is set. Otherwise, when If_Domain is set, use a subdomain made by
                        // replacing "www" in Site_Domain ("dealer" for theme 4, "vip" for any
                        // other theme). Failing both, use a "/dealer/" or "/vip/" path, each
                        // followed by User_ID.
                        if (autoComInfo.If_Open)
                        {
                            // Erji_Dns is used as it is stored, with no User_ID appended, unlike
                            // the three fallback forms below.
                            autoNews.Link = autoComInfo.Erji_Dns;
                        }
                        else
                        {
                            // If_Domain is the same site-wide switch that later chooses subdomain
                            // or path URLs for the used-car, photo and video stages. Changing its
                            // meaning affects all of them together.
                            if (auto_config.If_Domain)
                            {
                                // Theme 4 is the only theme treated specially. Every other value,
                                // including 0, takes the vip form.
                                if (autoComInfo.Theme_ID == 4)
                                {
                                    // Replace swaps every "www" in the domain, not only the host
                                    // prefix, so a domain with "www" elsewhere in it is changed in
                                    // more than one place.
                                    autoNews.Link = auto_config.Site_Domain.Replace("www", "dealer") + "/" + autoComInfo.User_ID;
                                }
                                else
                                {
                                    // For a Site_Domain whose host starts with www and a User_ID
                                    // of 12, this gives the same address with vip in place of www,
                                    // followed by /12.
                                    autoNews.Link = auto_config.Site_Domain.Replace("www", "vip") + "/" + autoComInfo.User_ID;
                                }

                            }
                            else
                            {
                                if (autoComInfo.Theme_ID == 4)
                                {
                                    // With If_Domain off, the dealer page is a path on the main
                                    // host. For User_ID 12, that is Site_Domain followed by
                                    // /dealer/12.
                                    autoNews.Link = auto_config.Site_Domain + "/dealer/" + autoComInfo.User_ID;
                                }
                                else
                                {

                                    // Same path form with /vip/. For User_ID 12, that is
                                    // Site_Domain followed by /vip/12.
                                    autoNews.Link = auto_config.Site_Domain + "/vip/" + autoComInfo.User_ID;
                                }
                            }
                        }
                        // Only entries that reach this line count toward the limit checked at the
                        // top of the loop, so skipped position rows do not use up any of the ten
                        // slots.
                        autoTJCXList.Add(autoNews);
                    }
                }
                // The list is assigned even when it is empty, so the view gets an empty list
                // rather than null when no position row has a company link.
                view_index.Auto_News_Tui_Jian_Che_Xing = autoTJCXList;



                // Sele_Index_News feeds many blocks below with different class IDs and flags.
                // Class 64 here and class 63 in the forum block are both read with the flag false.
                view_index.Auto_News_Zi_Jia_You = repauto_news.Sele_Index_News(6, 64, false);
                // The video recommendation block goes through its own Shi_ping method instead of
                // the generic Sele_Index_News, so class 12 is filtered by whatever rules that
                // method applies.
                view_index.Auto_News_Shi_Ping_Tui_Jian = repauto_news.Sele_Index_News_Shi_ping(6, 12, true);
                view_index.Auto_News_Shi_Jia_Ping_Ce = repauto_news.Sele_Index_Shi_jia_Ping_Ce(6, false);
                // Class 32 is read here with the flag false, and again below through the skip
                // variant with the flag true for Xin_Che1 and Xin_Che2.
                view_index.Auto_News_Xin_Che_Zi_Xun = repauto_news.Sele_Index_News(6, 32, false);
                view_index.Auto_News_Xuan_Che_Dao_Gou = repauto_news.Sele_Index_Xuan_Che_Dao_Gou(6, false);
                // Class 26 is read twice: here for the list, and in the next line with the flag
                // true for a single recommended item.
                view_index.Auto_News_Jing_Ying_Fang_Tan = repauto_news.Sele_Index_News(6, 26, false);
                // FirstOrDefault leaves this property null when the query returns nothing, so the
                // view must cope with a missing recommended interview.
                view_index.Auto_News_Index_Jing_Ying_Fang_Tan_Tui_Jian = repauto_news.Sele_Index_News(1, 26, true).FirstOrDefault();
                view_index.Auto_News_Che_Tan_Zi_Xun = repauto_news.Sele_Index_Che_Tan_Zi_Xun(7, true);
                // Company entities for the home page come from a view-model repository, not from
                // Rep_Auto_Company_Info, so their shape is whatever that repository builds.
                view_index.View_Model_Company_Entity = repauto_View_Company.Sele(60, true);
                // Two used-car lists are loaded: an ordinary list here and a second list of good
                // listings in the next line, each with its own count.
                view_index.List_Auto_2car_No_Top = repauto_2cat.Get_Auto_2car_list(7);
                view_index.List_Auto_2car_Top = repauto_2cat.Get_Auto_2car_list_good(true, 5);
                // The all-time used-car total sits beside the seven-day count on the next line, so
                // the page can show both figures.
                view_index.count_2car = repauto_2cat.Sele_2car_All_Count();
                // Counts used-car listings from the last 7 days up to now.
                view_index.count_week_2car = repauto_2cat.Get_2Car_Count(DateTime.Now.AddDays(-7).ToLocalTime(), DateTime.Now.ToLocalTime());
                // Classes 41, 42, 43 and 45 fill four car-care blocks, each with the same count
                // and flag.
                view_index.List_News_Yong_Che_Yang_Che = repauto_news.Sele_Index_News(6, 41, false);
                view_index.List_News_Qi_Che_Gai_Zhuang = repauto_news.Sele_Index_News(6, 42, false);
                view_index.List_News_Che_Zhu_Xue_Tang = repauto_news.Sele_Index_News(6, 43, false);
                view_index.List_News_Li_Pei_Zhi_Nan = repauto_news.Sele_Index_News(6, 45, false);
                // Positions 39 and 40 each yield at most one item through FirstOrDefault, so
                // either property can be null.
                view_index.List_News_Yong_Che_1 = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(39, 1).FirstOrDefault();
                view_index.List_News_Yong_Che_2 = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(40, 1).FirstOrDefault();
                // The forum link comes straight from configuration with no check, so an empty
                // Site_Bbs_Url leaves bbs empty.
                view_index.bbs = auto_config.Site_Bbs_Url;
                // Two special-topic lists are loaded with opposite flags, one recommended and one
                // not.
                view_index.Auto_Special_Tui_Jian = repauto_Spedial.Sele_Special_By_ID(2, true);
                view_index.Auto_Special_NO_Tui_Jian = repauto_Spedial.Sele_Special_By_ID(4, false);
                view_index.Shou_Ye_Tui_Jian = repauto_news.Sele_News_By_Position_ID(43, 4);
                // ToList copies the class 24 result into a new list, as was done for
                // Auto_News_Second.
                view_index.Auto_News_Che_Shi = repauto_news.Sele_Index_News(2, 24, true).ToList();
                // The last argument is a skip offset, so Hang_Qing1/2/3 take consecutive slices of
                // class 23 starting at 0, 2 and 4.
                view_index.Auto_News_Hang_Qing1 = repauto_news.Sele_Index_News_skip(6,23,true, 0);
                view_index.Auto_News_Hang_Qing2 = repauto_news.Sele_Index_News_skip(6, 23, true, 2);
                view_index.Auto_News_Hang_Qing3 = repauto_news.Sele_Index_News_skip(6, 23, true,4);
                // Class 57 is read twice through the skip variant, at offsets 0 and 2 for Tuan_Gou
                // and Zhou_Bian, and again in the activity list below.
                view_index.Auto_News_Tuan_Gou = repauto_news.Sele_Index_News_skip(2, 57,true,0);
                view_index.Auto_News_Dao_Dian = repauto_news.Sele_Index_News(2,27,true);
                view_index.Auto_News_Shi_Pai = repauto_news.Sele_Index_News(2, 28, true);
                view_index.Auto_News_Zhou_Bian = repauto_news.Sele_Index_News_skip(2, 57, true,2);
                // Sele_Index_News_by_ID takes its class IDs as one comma-separated string, whereas
                // Sele_Index_News_list below takes an int array. The two calls expect different
                // argument types.
                view_index.Auto_News_Chang_Shang = repauto_news.Sele_Index_News_by_ID(2, "7,8", true);
                view_index.Auto_News_Hang_Ye = repauto_news.Sele_Index_News(2, 29, true);
                view_index.Auto_News_Xin_Che1 = repauto_news.Sele_Index_News_skip(2, 32, true, 0);
                view_index.Auto_News_Xin_Che2 = repauto_news.Sele_Index_News_skip(2, 32, true, 2);
                view_index.Auto_News_Shi_Jia = repauto_news.Sele_Index_News(2, 30, true);
                view_index.Auto_News_Ping_Ce = repauto_news.Sele_Index_News(2, 31, true);
                // The Pid variant is used for classes 22 and 65, so these two blocks are selected
                // through that method rather than by a plain class ID.
                view_index.Auto_News_Yong_Che = repauto_news.Sele_Index_News_Pid(2, 22, true);
                view_index.Auto_News_She_Qu = repauto_news.Sele_Index_News_Pid(2, 65, true);
                // Positions 44, 45 and 41 are read through Sele_News_By_Position_ID, which, unlike
                // the No_Jiaodian variant above, is also used for the rotating focus images.
                // Single items come through FirstOrDefault and can be null.
                view_index.Auto_News_Che_Xing_1 = repauto_news.Sele_News_By_Position_ID(44, 1).FirstOrDefault();
                view_index.Auto_News_Che_Xing_2 = repauto_news.Sele_News_By_Position_ID(45, 8);
                view_index.Auto_News_Che_You_Hui_Jiao_Dian = repauto_news.Sele_News_By_Position_ID(41, 1).FirstOrDefault();
                view_index.Auto_News_Lun_Tan_Re_Tie = repauto_news.Sele_Index_News(6, 63, false);
                // Position 46 is read here for two recommended activities and reused as the last
                // argument of the activity list below.
                view_index.Auto_News_Huo_Dong_Tui_Jian = repauto_news.Sele_News_By_Position_ID(46, 2);
                // Activity list: the class IDs are passed as an array, and the last argument (46)
                // matches the position that feeds Huo_Dong_Tui_Jian just above.
                int[] autoNewsHuoDongID = { 57};
                view_index.Auto_News_Huo_Dong_List = repauto_news.Sele_Index_News_list(4, autoNewsHuoDongID, 46);
                view_index.Auto_News_Shi_Pai_Tui_Jian = repauto_news.Sele_News_By_Position_ID(47, 2);
                // Test-drive list: the two class IDs are paired with position 47, the same
                // position that feeds Shi_Pai_Tui_Jian just above.
                int[] autoNewsShiPaiID = { 28,27};
                view_index.Auto_News_Shi_Pai_List = repauto_news.Sele_Index_News_list(4, autoNewsShiPaiID, 47);
                // The outer try covers only the fetch, the file write and the closing messages.
                // Errors from the model build above never reach its catch.
                try
                {
                    // The static file is a snapshot of the live home page, fetched over HTTP from
                    // the site's own domain. The server must be able to reach its configured
                    // Site_Domain.
                    string indexUrl = auto_config.Site_Domain + "/home/index";
                    // RequestConTent starts empty and is written to disk only after ReadToEnd has
                    // filled it, so an empty file comes from an empty response and never from a
                    // failed one.
                    string RequestConTent = "";
                    // WebRequest.Create sits outside the inner try. An exception it raises goes to
                    // the outer catch and the failure message, while errors after the request is
                    // created are absorbed by the inner catch.
                    HttpWebRequest indexrequest = (HttpWebRequest)WebRequest.Create(indexUrl);
                    // 30000 ms timeout. A slower home page counts as a failed fetch.
                    indexrequest.Timeout = 30000;
                    indexrequest.Headers.Set("Pragma", "no-cache");
                    try
                    {
                        // HttpWebRequest.GetResponse throws a WebException for error status codes.
                        // A 404 or 500 from /home/index therefore lands in the inner catch, and
                        // the old index.html stays in place.
                        HttpWebResponse indexResponse = (HttpWebResponse)indexrequest.GetResponse();
                        Stream indexstream = indexResponse.GetResponseStream();
                        // The body is decoded as UTF-8 whatever charset the response declares, and
                        // the saved file holds that decoded text.
                        Encoding indexencode = System.Text.Encoding.GetEncoding("utf-8");
                        StreamReader indexsRstreamReader = new StreamReader(indexstream, indexencode);
                        // ReadToEnd reads the whole home page into one string before anything is
                        // written, so a connection dropped part-way throws and no partial file is
                        // written.
                        RequestConTent = indexsRstreamReader.ReadToEnd();
                        // Written only when the fetch and read succeed, so a failed fetch leaves
                        // the existing index.html in place.
                        WriteFile(HttpContext.Server.MapPath("~/index.html"), RequestConTent);
                    }
                    catch (Exception e)
                    {

                    }
                    // This is reached whether or not the fetch succeeded, because the inner catch
                    // absorbs fetch errors. The admin sees the success message in both cases.
                    tx_content = "<script>BeginTrans('恭喜，首页更新成功,本窗口三秒后关闭!!');</script>";
                    Response.Write(MvcHtmlString.Create(tx_content));
                    // The flush sends the final message before the pause, so it is on screen
                    // during the three seconds.
                    Response.Flush();
                    // Leaves the final message on screen for three seconds before the script
                    // closes the window.
                    Thread.Sleep(3000);
                    // Clearing window.opener before window.close() lets the window close without
                    // the browser asking for confirmation.
                    Response.Write("<script>window.opener=null;window.close();</script>");
                    // This flush sends the closing script before the connection is closed. Without
                    // it, the script could still be waiting in the buffer when Close runs.
                    Response.Flush();
                    // Response.Close closes the connection to the browser. The View() returned at
                    // the end of the action has no client left to receive it.
                    Response.Close();
                }
                catch
                {
                    // This failure path runs the same three-second close sequence as the success
                    // path, differing only in the message.
                    tx_content = "<script>BeginTrans('首页更新失败,本窗口三秒后关闭!!');</script>";
                    Response.Write(MvcHtmlString.Create(tx_content));
                    Response.Flush();
                    Thread.Sleep(3000);
                    Response.Write("<script>window.opener=null;window.close();</script>");
                    Response.Flush();
                    Response.Close();
                }
            }
            else if (id == "site_index")
            {
                // site_index repeats the home_index model build with its own variables and then
                // moves through each section in turn. No try encloses the stages, so an exception
                // in any stage stops every later one, and no closing script is sent.
                View_Mode_Index view_index = new View_Mode_Index();
                myContainer.RegisterType<IRep_Auto_Friend_Link, Rep_Auto_Friend_Link>();
                myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();
                myContainer.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
                myContainer.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();
                myContainer.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
                // The photo repository is registered and resolved here, at the start, because the
                // photo stage further down reads every photo through Get_Photo.
                myContainer.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();
                Rep_Auto_Photo auto_Rep_Photo = myContainer.Resolve<Rep_Auto_Photo>();
                myContainer.RegisterType<IRep_View_Model_Company_Entity, Rep_View_Model_Company_Entity>();
                myContainer.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                myContainer.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
                myContainer.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
                myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>();
                myContainer.RegisterType<IRep_Auto_Province, Rep_Auto_Province>();
                myContainer.RegisterType<IRep_Auto_News_Company, Rep_Auto_News_Company>();
                // The group-buy repositories are resolved here, at the start, but are first used
                // in the last stage of this branch.
                myContainer.RegisterType<IRep_Auto_Car_Tg, Rep_Auto_Car_Tg>();
                myContainer.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>();

                Rep_Auto_Car_Tg auto_Tg = myContainer.Resolve<Rep_Auto_Car_Tg>();
                Rep_Auto_I_Tg_Car auto_I_Tg_Car = myContainer.Resolve<Rep_Auto_I_Tg_Car>();
                Rep_Auto_News_Company repauto_News_Com = myContainer.Resolve<Rep_Auto_News_Company>();
                Rep_Auto_Province repauto_Province = myContainer.Resolve<Rep_Auto_Province>();
                Rep_Auto_City repauto_City = myContainer.Resolve<Rep_Auto_City>();
                Rep_Auto_Area repauto_Area = myContainer.Resolve<Rep_Auto_Area>();
                Rep_Auto_Special repauto_Spedial = myContainer.Resolve<Rep_Auto_Special>();
                Rep_Auto_2car repauto_2cat = myContainer.Resolve<Rep_Auto_2car>();
                Rep_Auto_Company_Info repauto_Com_Info = myContainer.Resolve<Rep_Auto_Company_Info>();
                Rep_View_Model_Company_Entity repauto_View_Company = myContainer.Resolve<Rep_View_Model_Company_Entity>();
                Rep_Auto_Car_Price repauto_Price = myContainer.Resolve<Rep_Auto_Car_Price>();
                Rep_Auto_Company_HR repauto_hr = myContainer.Resolve<Rep_Auto_Company_HR>();

                Rep_Auto_Sys_Wei_Bo repauto_wei = myContainer.Resolve<Rep_Auto_Sys_Wei_Bo>();
                Rep_Auto_News repauto_news = myContainer.Resolve<Rep_Auto_News>();
                Rep_Auto_Car_Brand repauto_brand = myContainer.Resolve<Rep_Auto_Car_Brand>();

                Rep_Auto_Sys_Config repauto_config = myContainer.Resolve<Rep_Auto_Sys_Config>();

                // The news-class repository is needed only for the video stage, for class ranking
                // and for naming each news item's class.
                myContainer.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
                Rep_Auto_News_Class repauto_news_class = myContainer.Resolve<Rep_Auto_News_Class>();

                Rep_Auto_Friend_Link repauto_link = myContainer.Resolve<Rep_Auto_Friend_Link>();

                // A second Rep_Auto_2car is resolved. auto_2car serves the used-car listing and
                // repauto_2cat the home model, and each Resolve yields a separate object.
                myContainer.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
                Rep_Auto_2car auto_2car = myContainer.Resolve<Rep_Auto_2car>();

                myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                Rep_Auto_Sys_Config repauto_config1 = myContainer.Resolve<Rep_Auto_Sys_Config>();
                // Two config reads feed this branch: auto_config drives the home-page URL and the
                // later stages, and auto_config1 drives the home-page model.
                Auto_Sys_Config auto_config = repauto_config1.Sele_Config();

                // repauto_brand1, repauto_City1, repauto_Area1 and repauto_news1 are second
                // instances of repositories already resolved above. The used-car, photo and video
                // stages read through them, while the home model reads through the first set.
                myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                Rep_Auto_Car_Brand repauto_brand1 = myContainer.Resolve<Rep_Auto_Car_Brand>();//品牌

                myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>();
                Rep_Auto_City repauto_City1 = myContainer.Resolve<Rep_Auto_City>();//地区

                myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                Rep_Auto_Area repauto_Area1 = myContainer.Resolve<Rep_Auto_Area>();//地区

                myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();
                Rep_Auto_News repauto_news1 = myContainer.Resolve<Rep_Auto_News>();

                // auto_config1 is read after auto_config. If the configuration row changes between
                // the two reads, the home model and the later stages can run on different
                // settings.
                Auto_Sys_Config auto_config1 = repauto_config.Sele_Config();
                view_index.areaname = repauto_public.Sele_Name(auto_config1.Area_ID);
                // From here to the page fetch, this branch matches home_index call for call. A
                // change to one copy needs the same change in the other, or the two rebuild paths
                // produce different home pages.
                view_index.Auto_Car_Brand_jin_cou = repauto_brand.Sele_Brand_Good(9, "3");
                view_index.Auto_Car_Brand_zhong_xing = repauto_brand.Sele_Brand_Good(9, "4");
                view_index.Auto_Car_Brand_xiao_xing = repauto_brand.Sele_Brand_Good(9, "2");
                view_index.Auto_Car_Brand_hao_hua = repauto_brand.Sele_Brand_Good(9, "6");
                view_index.Auto_Car_Brand_zhong_da_xing = repauto_brand.Sele_Brand_Good(9, "5");
                view_index.Auto_Car_Brand_pao_che = repauto_brand.Sele_Brand_Good(9, "9");
                view_index.Auto_Car_Brand_mpv = repauto_brand.Sele_Brand_Good(9, "7");
                view_index.Auto_Car_Brand_suv = repauto_brand.Sele_Brand_Good(9, "8");
                view_index.Auto_Car_Brand_wei_xing = repauto_brand.Sele_Brand_Good(9, "1");
                view_index.list_Friend_Link = repauto_link.Firend_Link_Index(2);

                //系统配置
                view_index.Auto_Sys_Config = repauto_config.Sele_Config();
                //首页轮换大图
                view_index.Auto_News_jiao_dian = repauto_news.Sele_News_By_Position_ID(1, 6);

                view_index.Auto_News_First = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(2, 1);

                view_index.Auto_News_Second = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(3, 4).ToList();

                view_index.Auto_Sys_Wei_Bo = repauto_wei.Sele();
                ViewData["new_car_list"] = repauto_brand.Sele_Brand_first_Make_true();
                ViewData["car_list"] = repauto_brand.Sele_Brand_first();
                view_index.Auto_Company_HR = repauto_hr.Sele_To_List(8);
                view_index.Auto_News_Company_News = repauto_news.Sele_Index_Company_News(8, 14);
                view_index.Auto_News_Huo_Dong = repauto_news.Sele_Index_Shang_Jia_Huo_Dong(8);
                view_index.Auto_News_Xiang_Che_Mei_Nv = repauto_news.Get_News_Class_If_Good(6, 11);

                //推荐车型
                List<Auto_News_Postion> autoTJCX = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(22, 10);



                // As in home_index, Site_Domain must parse as an absolute URI or this line throws.
                // Here that aborts every remaining stage, since nothing encloses it.
                Uri trueUri = new Uri(auto_config1.Site_Domain);
                List<Auto_News> autoTJCXList = new List<Auto_News>(10);
                foreach (Auto_News_Postion autoTJCXone in autoTJCX)
                {
                    if (autoTJCXList.Count >= 10)
                    {
                        break;
                    }
                    // This is the same featured-entry loop as in home_index, but it takes the
                    // hotline, the domain switch and the link host from auto_config1.
                    Auto_News_Company autoNewsCompany = repauto_News_Com.Get_Entity(autoTJCXone.News_ID);
                    if (autoNewsCompany != null)
                    {
                        Auto_Company_Info autoComInfo = repauto_Com_Info.Sele_entity(autoNewsCompany.Company_ID);
                        Auto_News autoNews = repauto_news.Sele_entity_by_ID(autoNewsCompany.News_ID);
                        autoNews.Memo_Sum = autoComInfo.Company_Short_Name;
                        if (autoComInfo.If_400)
                        {
                            // For a dealer with If_400 set, the site hotline from auto_config1 is
                            // joined to the dealer's extension with 转 between them.
                            autoNews.News_Key = auto_config1.Site_400 + "转" + autoComInfo.Tel_400_1;
                        }
                        else
                        {
                            autoNews.News_Key = autoComInfo.Xiao_Shou_Tel;
                        }
                        if (autoComInfo.If_Open)
                        {
                            autoNews.Link = autoComInfo.Erji_Dns;
                        }
                        else
                        {
                            if (auto_config1.If_Domain)
                            {
                                if (autoComInfo.Theme_ID == 4)
                                {
                                    // The subdomain form is built the same way as in home_index:
                                    // www in Site_Domain is replaced by dealer, then /User_ID is
                                    // appended.
                                    autoNews.Link = auto_config1.Site_Domain.Replace("www", "dealer") + "/" + autoComInfo.User_ID;
                                }
                                else
                                {
                                    autoNews.Link = auto_config1.Site_Domain.Replace("www", "vip") + "/" + autoComInfo.User_ID;
                                }
                            }
                            else
                            {
                                if (autoComInfo.Theme_ID == 4)
                                {
                                    autoNews.Link = auto_config1.Site_Domain + "/dealer/" + autoComInfo.User_ID;
                                }
                                else
                                {

                                    autoNews.Link = auto_config1.Site_Domain + "/vip/" + autoComInfo.User_ID;
                                }
                            }
                        }


                        autoTJCXList.Add(autoNews);
                    }
                }
                // The featured list goes into the same model property as in home_index, with up to
                // ten entries.
                view_index.Auto_News_Tui_Jian_Che_Xing = autoTJCXList;

                view_index.Auto_News_Zi_Jia_You = repauto_news.Sele_Index_News(6, 64, false);
                view_index.Auto_News_Shi_Ping_Tui_Jian = repauto_news.Sele_Index_News_Shi_ping(6, 12, true);
                view_index.Auto_News_Shi_Jia_Ping_Ce = repauto_news.Sele_Index_Shi_jia_Ping_Ce(6, false);
                view_index.Auto_News_Xin_Che_Zi_Xun = repauto_news.Sele_Index_News(6, 32, false);
                view_index.Auto_News_Xuan_Che_Dao_Gou = repauto_news.Sele_Index_Xuan_Che_Dao_Gou(6, false);
                view_index.Auto_News_Jing_Ying_Fang_Tan = repauto_news.Sele_Index_News(6, 26, false);
                view_index.Auto_News_Index_Jing_Ying_Fang_Tan_Tui_Jian = repauto_news.Sele_Index_News(1, 26, true).FirstOrDefault();
                view_index.Auto_News_Che_Tan_Zi_Xun = repauto_news.Sele_Index_Che_Tan_Zi_Xun(7, true);
                view_index.View_Model_Company_Entity = repauto_View_Company.Sele(60, true);
                view_index.List_Auto_2car_No_Top = repauto_2cat.Get_Auto_2car_list(7);
                view_index.List_Auto_2car_Top = repauto_2cat.Get_Auto_2car_list_good(true, 5);
                view_index.count_2car = repauto_2cat.Sele_2car_All_Count();
                view_index.count_week_2car = repauto_2cat.Get_2Car_Count(DateTime.Now.AddDays(-7).ToLocalTime(), DateTime.Now.ToLocalTime());
                view_index.List_News_Yong_Che_Yang_Che = repauto_news.Sele_Index_News(6, 41, false);
                view_index.List_News_Qi_Che_Gai_Zhuang = repauto_news.Sele_Index_News(6, 42, false);
                view_index.List_News_Che_Zhu_Xue_Tang = repauto_news.Sele_Index_News(6, 43, false);
                view_index.List_News_Li_Pei_Zhi_Nan = repauto_news.Sele_Index_News(6, 45, false);
                view_index.List_News_Yong_Che_1 = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(39, 1).FirstOrDefault();
                view_index.List_News_Yong_Che_2 = repauto_news.Sele_News_By_Position_ID_No_Jiaodian(40, 1).FirstOrDefault();
                view_index.bbs = auto_config1.Site_Bbs_Url;
                view_index.Auto_Special_Tui_Jian = repauto_Spedial.Sele_Special_By_ID(2, true);
                view_index.Auto_Special_NO_Tui_Jian = repauto_Spedial.Sele_Special_By_ID(4, false);
                view_index.Shou_Ye_Tui_Jian = repauto_news.Sele_News_By_Position_ID(43, 4);
                view_index.Auto_News_Che_Shi = repauto_news.Sele_Index_News(2, 24, true).ToList();
                // The skip offsets 0, 2 and 4 on class 23 match home_index, so both paths fill
                // Hang_Qing1 to 3 with the same slices.
                view_index.Auto_News_Hang_Qing1 = repauto_news.Sele_Index_News_skip(6, 23, true, 0);
                view_index.Auto_News_Hang_Qing2 = repauto_news.Sele_Index_News_skip(6, 23, true, 2);
                view_index.Auto_News_Hang_Qing3 = repauto_news.Sele_Index_News_skip(6, 23, true, 4);
                view_index.Auto_News_Tuan_Gou = repauto_news.Sele_Index_News_skip(2, 57, true, 0);
                view_index.Auto_News_Dao_Dian = repauto_news.Sele_Index_News(2, 27, true);
                view_index.Auto_News_Shi_Pai = repauto_news.Sele_Index_News(2, 28, true);
                view_index.Auto_News_Zhou_Bian = repauto_news.Sele_Index_News_skip(2, 57, true, 2);
                view_index.Auto_News_Chang_Shang = repauto_news.Sele_Index_News_by_ID(2, "7,8", true);
                view_index.Auto_News_Hang_Ye = repauto_news.Sele_Index_News(2, 29, true);
                view_index.Auto_News_Xin_Che1 = repauto_news.Sele_Index_News_skip(2, 32, true, 0);
                view_index.Auto_News_Xin_Che2 = repauto_news.Sele_Index_News_skip(2, 32, true, 2);
                view_index.Auto_News_Shi_Jia = repauto_news.Sele_Index_News(2, 30, true);
                view_index.Auto_News_Ping_Ce = repauto_news.Sele_Index_News(2, 31, true);
                view_index.Auto_News_Yong_Che = repauto_news.Sele_Index_News_Pid(2, 22, true);
                view_index.Auto_News_She_Qu = repauto_news.Sele_Index_News_Pid(2, 65, true);
                view_index.Auto_News_Che_Xing_1 = repauto_news.Sele_News_By_Position_ID(44, 1).FirstOrDefault();
                view_index.Auto_News_Che_Xing_2 = repauto_news.Sele_News_By_Position_ID(45, 8);
                view_index.Auto_News_Che_You_Hui_Jiao_Dian = repauto_news.Sele_News_By_Position_ID(41, 1).FirstOrDefault();
                view_index.Auto_News_Lun_Tan_Re_Tie = repauto_news.Sele_Index_News(6, 63, false);
                view_index.Auto_News_Huo_Dong_Tui_Jian = repauto_news.Sele_News_By_Position_ID(46, 2);
                int[] autoNewsHuoDongID = { 57 };
                view_index.Auto_News_Huo_Dong_List = repauto_news.Sele_Index_News_list(4, autoNewsHuoDongID, 46);
                view_index.Auto_News_Shi_Pai_Tui_Jian = repauto_news.Sele_News_By_Position_ID(47, 2);
                int[] autoNewsShiPaiID = { 28, 27 };
                // The last assignment of the repeated home model. Nothing after this line reads
                // view_index, so the stages that follow do not depend on it.
                view_index.Auto_News_Shi_Pai_List = repauto_news.Sele_Index_News_list(4, autoNewsShiPaiID, 47);
                // Same static snapshot as in home_index, saved to "~/index.html".
                string indexUrl = auto_config.Site_Domain + "/home/index";
                // Unlike in home_index, the request setup here is not inside any try. Only the
                // network call below is guarded.
                string RequestConTent = "";
                // If WebRequest.Create throws here, nothing catches it and the rebuild stops
                // before the used-car stage.
                HttpWebRequest indexrequest = (HttpWebRequest)WebRequest.Create(indexUrl);
                indexrequest.Timeout = 30000;
                indexrequest.Headers.Set("Pragma", "no-cache");
                try
                {
                    // A WebException from an error status ends in the empty catch below, and the
                    // used-car stage still starts.
                    HttpWebResponse indexResponse = (HttpWebResponse)indexrequest.GetResponse();
                    Stream indexstream = indexResponse.GetResponseStream();
                    Encoding indexencode = System.Text.Encoding.GetEncoding("utf-8");
                    StreamReader indexsRstreamReader = new StreamReader(indexstream, indexencode);
                    RequestConTent = indexsRstreamReader.ReadToEnd();
                    // As in home_index, written only when the fetch succeeds, so a failed fetch
                    // leaves the existing index.html in place.
                    WriteFile(HttpContext.Server.MapPath("~/index.html"), RequestConTent);
                }
                catch (Exception e)
                {

                }
                // This message closes the home stage and opens the used-car stage. It is sent even
                // when the fetch failed, because the catch above is empty.
                tx_content = "<script>BeginTrans('网站首页更新完毕，开始更新二手车首页……');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                // ershouPPList holds the brand names from Site_ershou_Brand and is passed
                // unchanged as the first argument of the used-car view model.
                List<string> ershouPPList = new List<string>();
                // Site_ershou_Brand and Site_ershou_Brand_ID are "|"-separated lists. Empty
                // entries are dropped, so "a||b" gives two items.
                foreach (string ershoupp in auto_config.Site_ershou_Brand.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // ToString on a string returns the same string, so each name is added exactly
                    // as Split produced it, surrounding spaces included.
                    ershouPPList.Add(ershoupp.ToString());
                }
                // ershouPPIDList is used only for the Contains test further down, so its order
                // does not matter. IDs are compared as text, so an entry with a stray space, such
                // as " 12", never matches brand 12.
                List<string> ershouPPIDList = new List<string>();
                foreach (string ershoupp in auto_config.Site_ershou_Brand_ID.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    ershouPPIDList.Add(ershoupp.ToString());
                }

                // This list stays empty unless field 0 of type names a brand, and in that case the
                // view model receives an empty list.
                List<string> ershou_Brand_PID_list_PPId = new List<string>();//对应品牌的子品牌ID

                // The default of "" is overwritten in both branches of the If_Domain test, so
                // ershoulistUrl always ends as one of the two listing paths.
                ViewData["ershoulistUrl"] = "";
                if (auto_config.If_Domain)
                {
                    // /list/ is used when If_Domain is set, matching the ershou subdomain in the
                    // breadcrumb below. Otherwise the listing sits under /ershou/list/ on the main
                    // host.
                    ViewData["ershoulistUrl"] = "/list/";
                }
                else
                {
                    ViewData["ershoulistUrl"] = "/ershou/list/";
                }

                // Every filter starts as the text "0", meaning not set. A field from type replaces
                // its default only when that field is not "0".
                ViewData["Brand_pp"] = "0";
                ViewData["Brand_Pid"] = "0";
                ViewData["Brand_Third"] = "0";
                ViewData["price"] = "0";
                ViewData["carage"] = "0";
                ViewData["carbsq"] = "0";
                ViewData["city"] = "0";
                ViewData["cartype"] = "0";
                ViewData["orderby"] = "0";
                // Filter string format, "_"-separated: brand, sub-brand, price, age, gearbox,
                // city, car type, order, page. "0" means not set. At least nine non-empty fields
                // are needed, because urlstr[8] is read below.
                if (type == null || type == "")
                {
                    // Nine zeros give eight unset filters plus a page field of "0", and the page
                    // then falls back to 1 through the default further down.
                    type = "0_0_0_0_0_0_0_0_0";
                }
                // RemoveEmptyEntries drops empty fields, so "1__2" becomes two fields and every
                // later field shifts left.
                string[] urlstr = type.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                // Field 0 is compared as text. A value such as "00" therefore counts as set, and
                // Convert.ToInt32 turns it into brand 0.
                if (urlstr[0].ToString() != "0")
                {
                    ViewData["Brand_pp"] = urlstr[0].ToString();

                    // Walks two levels below the chosen brand and keeps only grandchildren whose
                    // ID is in the used-car brand ID list, stored as "ID,Name" strings.
                    List<Auto_Car_Brand> bb = repauto_brand1.Sele_Brand_Third_byID(Convert.ToInt32(ViewData["Brand_pp"]));
                    // Sele_Brand_Third_byID runs once for the chosen brand and once for each
                    // child, so a brand with n children costs n + 1 queries.
                    if (bb.Count > 0)
                    {
                        for (int i = 0; i < bb.Count; i++)
                        {
                            List<Auto_Car_Brand> bb1 = repauto_brand1.Sele_Brand_Third_byID(bb[i].Brand_ID);
                            if (bb1.Count > 0)
                            {
                                for (int ii = 0; ii < bb1.Count; ii++)
                                {
                                    // Brand_ID.ToString() is compared with the configured text
                                    // IDs, so a grandchild is kept only on an exact string match.
                                    if (ershouPPIDList.Contains(bb1[ii].Brand_ID.ToString()))
                                    {
                                        // Stored as "ID,Name". For example, grandchild 35 named
                                        // ABC becomes "35,ABC".
                                        ershou_Brand_PID_list_PPId.Add(bb1[ii].Brand_ID + "," + bb1[ii].Brand_Name);
                                    }
                                }
                            }
                        }
                    }
                }
                // The configured area is loaded only so that its City_ID can scope the area list
                // that follows.
                Auto_Area auto_Area1 = repauto_Area1.Get_Entity(auto_config.Area_ID);
                string soltato_name1 = "";
                // soltato_name1 holds the area label, and the breadcrumb, title, keywords and
                // description below all repeat it.
                soltato_name1 = repauto_public.Sele_Name(auto_config.Area_ID);

                // Throws if the configured Area_ID has no Auto_Area row, because City_ID is read
                // from the result.
                List<Auto_Area> auto_Area1_List1 = repauto_Area1.Sele_Area_Show(auto_Area1.City_ID);

                if (urlstr[0].ToString() != "0")
                {
                    // Brand_Pid and Brand_pp both take field 0; only Brand_Pid is passed to the
                    // listing query.
                    ViewData["Brand_Pid"] = urlstr[0].ToString();
                }
                // Fields 1 to 7 each replace their "0" default only when they are not "0". The
                // values stay as text and are passed to the listing query without parsing.
                if (urlstr[1].ToString() != "0")
                {
                    ViewData["Brand_Third"] = urlstr[1].ToString();
                }
                if (urlstr[2].ToString() != "0")
                {
                    ViewData["price"] = urlstr[2].ToString();
                }
                if (urlstr[3].ToString() != "0")
                {
                    ViewData["carage"] = urlstr[3].ToString();
                }
                if (urlstr[4].ToString() != "0")
                {
                    ViewData["carbsq"] = urlstr[4].ToString();
                }
                if (urlstr[5].ToString() != "0")
                {
                    ViewData["city"] = urlstr[5].ToString();
                }
                if (urlstr[6].ToString() != "0")
                {
                    ViewData["cartype"] = urlstr[6].ToString();
                }
                if (urlstr[7].ToString() != "0")
                {
                    ViewData["orderby"] = urlstr[7].ToString();
                }
                // pages starts at 1, so a page field of "0" lists the same rows as "1".
                int pages = 1;
                ViewData["pages"] = 1;
                if (urlstr[8].ToString() != "0")
                {
                    // A page field that is not a number throws FormatException.
                    pages = Convert.ToInt32(urlstr[8].ToString());
                    // ViewData keeps the page as the original text, while the parsed number goes
                    // to the query and the pager.
                    ViewData["pages"] = urlstr[8].ToString();
                }
                int recordCount = 0;
                // Page size is 20. recordCount comes back by ref with the total number of matches,
                // not the number returned on this page.
                List<Auto_2car> Auto_2car_List_All1 = auto_2car.Sele_Table_2car_List("0", ViewData["Brand_Pid"].ToString(), ViewData["Brand_Third"].ToString(), ViewData["price"].ToString(), ViewData["carage"].ToString(), ViewData["carbsq"].ToString(), ViewData["city"].ToString(), ViewData["cartype"].ToString(), ViewData["orderby"].ToString(), out recordCount, pages, 20);
                // all_count holds the total from the listing call's out parameter, not the number
                // of rows in Auto_2car_List_All1.
                ViewData["all_count"] = recordCount;
                // Ceiling division, e.g. 45 records give 3 pages and 40 give 2.
                ViewData["all_page"] = ((recordCount % 20) == 0 ? (recordCount / 20) : (recordCount / 20 + 1));
                // The first eight fields are rebuilt without the page field, so the pager can
                // append its own page number.
                string mypage_type = urlstr[0].ToString() + "_" + urlstr[1].ToString() + "_" + urlstr[2].ToString() + "_" + urlstr[3].ToString() + "_" + urlstr[4].ToString() + "_" + urlstr[5].ToString() + "_" + urlstr[6].ToString() + "_" + urlstr[7].ToString();

                // The pager gets the eight-field filter, the total, the current page and a page
                // size of 20. Its link format is built inside mypage2.
                if (auto_config.If_Domain)
                {
                    // The pager base path follows the same If_Domain rule as ershoulistUrl above.
                    ViewData["mypage"] = repauto_public.mypage2("/list", mypage_type, recordCount, pages, 20);
                }
                else
                {
                    ViewData["mypage"] = repauto_public.mypage2("/ershou/list", mypage_type, recordCount, pages, 20);
                }

                // The company list and the three news lists are loaded only to be handed to the
                // View_Mode_Ershou_Index constructor.
                List<Auto_Company_Info> HotHyCate1 = repauto_Com_Info.Sele_entity_if_top(5, true, 7);
                List<Auto_News> Auto_News_New_Car1 = repauto_news1.Get_News_Class(5, 55);
                List<Auto_News> Auto_News_Old_Car1 = repauto_news1.Get_News_Class(5, 56);
                List<Auto_News> Auto_News_Soltato_hot1 = repauto_news1.Get_News_Class(5, 54);
                // The constructor arguments are positional: brand names, brand pairs, areas,
                // listings, companies, then three news lists. Swapping two arguments of the same
                // list type compiles without complaint.
                View_Mode_Ershou_Index view_Index1 = new View_Mode_Ershou_Index(ershouPPList, ershou_Brand_PID_list_PPId, auto_Area1_List1, Auto_2car_List_All1, HotHyCate1, Auto_News_New_Car1, Auto_News_Old_Car1, Auto_News_Soltato_hot1);
                if (auto_config.If_Domain)
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + auto_config.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name1 + "二手车</a></div>";
                }
                else
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name1 + "二手车</a></div>";
                }
                // For an area label A and a site name S, the title reads 【A二手车报价|A二手车价格】_A二手车网_S.
                ViewData["title"] = "【" + soltato_name1 + "二手车报价|" + soltato_name1 + "二手车价格】_" + soltato_name1 + "二手车网_" + auto_config.Site_Name;
                ViewData["keywords"] = soltato_name1 + "二手车|" + soltato_name1 + "二手车价格";
                ViewData["description"] = soltato_name1 + "二手车网二手车车源列表，提供最新的" + soltato_name1 + "二手报价信息，详解每个二手车源的配置、年份、里程等信息，帮您选择适合您的二手车。";
                // Four configuration values are copied through ViewData so they can be cached with
                // the rest of the page data.
                ViewData["Top7_2car"] = auto_config.Top7_2car;
                ViewData["Top15_2car"] = auto_config.Top15_2car;
                ViewData["Check_2car"] = auto_config.Check_2car;
                ViewData["Site_Tel"] = auto_config.Site_Tel;
                // Cache keys use the "ershou_index_" prefix. They are the same keys the
                // ershou_index branch writes, so both paths refresh the same entries.
                repauto_public.Set_Cach(view_Index1, "ershou_index_view");
                // Each ViewData value is handed to Set_Cach under a fixed key. Code that reads
                // these values back has to use exactly these key strings.
                repauto_public.Set_Cach(ViewData["Brand_pp"], "ershou_index_Brand_pp");
                repauto_public.Set_Cach(ViewData["Brand_Pid"], "ershou_index_Brand_Pid");
                repauto_public.Set_Cach(ViewData["Brand_Third"], "ershou_index_Brand_Third");
                repauto_public.Set_Cach(ViewData["price"], "ershou_index_price");
                repauto_public.Set_Cach(ViewData["carage"], "ershou_index_carage");
                repauto_public.Set_Cach(ViewData["carbsq"], "ershou_index_carbsq");
                repauto_public.Set_Cach(ViewData["city"], "ershou_index_city");
                repauto_public.Set_Cach(ViewData["cartype"], "ershou_index_cartype");
                repauto_public.Set_Cach(ViewData["orderby"], "ershou_index_orderby");
                repauto_public.Set_Cach(ViewData["pages"], "ershou_index_pages");
                repauto_public.Set_Cach(ViewData["all_count"], "ershou_index_all_count");
                repauto_public.Set_Cach(ViewData["all_page"], "ershou_index_all_page");
                repauto_public.Set_Cach(ViewData["mypage"], "ershou_index_mypage");
                repauto_public.Set_Cach(ViewData["soltato_position"], "ershou_index_soltato_position");
                repauto_public.Set_Cach(ViewData["title"], "ershou_index_title");
                repauto_public.Set_Cach(ViewData["keywords"], "ershou_index_keywords");
                repauto_public.Set_Cach(ViewData["description"], "ershou_index_description");
                repauto_public.Set_Cach(ViewData["Top7_2car"], "ershou_index_Top7_2car");
                repauto_public.Set_Cach(ViewData["Top15_2car"], "ershou_index_Top15_2car");
                repauto_public.Set_Cach(ViewData["Check_2car"], "ershou_index_Check_2car");
                repauto_public.Set_Cach(ViewData["Site_Tel"], "ershou_index_Site_Tel");
                repauto_public.Set_Cach(ViewData["ershoulistUrl"], "ershou_index_ershoulistUrl");
                // The used-car stage ends here, after its cache keys are written, and the photo
                // stage begins.
                tx_content = "<script>BeginTrans('二手车首页更新完毕，开始图车型图库首页……');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                //树信息获取
                string stringtree1 = repauto_public.stringtree();
                // The result of this Split is discarded, so the call has no effect on the tree
                // built below.
                stringtree1.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Default title prefix for the photo gallery. It is replaced only if the tree
                // below finds the selected child brand.
                string soltato_name11 = "汽车图片大全_";
                string treeUrl1 = "";
                // The tree links use /list/ when If_Domain is set and /photo/list/ otherwise. The
                // same pair of paths appears in the photo_index branch.
                if (auto_config.If_Domain)
                {
                    treeUrl1 = "/list/";
                }
                else
                {
                    treeUrl1 = "/photo/list/";
                }
                // By this point type was already set to the nine-field default if it was empty, so
                // this default does not apply here. urlstr1 then reads the first two fields of the
                // used-car filter string.
                if (type == null || type == "")
                {
                    type = "0_0";
                }

                string[] urlstr1 = type.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                // id1 stays 0 when field 0 is "0", and no brand ID is 0, so no brand is expanded.
                int id1 = 0;
                ViewData["Brand_ID"] = 0;
                if (urlstr1[0].ToString() != "0")
                {
                    // Field 0 must be numeric here. A non-numeric brand throws FormatException and
                    // stops the remaining stages.
                    id1 = Convert.ToInt32(urlstr1[0].ToString());
                    ViewData["Brand_ID"] = id1;
                }

                int id2 = 0;
                ViewData["Brand_ID2"] = 0;
                // At least two non-empty fields are needed, because urlstr1[1] is read.
                if (urlstr1[1].ToString() != "0")
                {
                    id2 = Convert.ToInt32(urlstr1[1].ToString());
                    ViewData["Brand_ID2"] = id2;
                }

                // This registration comes after repauto_brand was resolved, so it has no effect on
                // the instance used below.
                myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                // sb holds the letter bar and sbPP1 the brand tree. They are built separately and
                // joined into one string at the end.
                StringBuilder sb = new StringBuilder();
                // Sele_Orderby_Zimu supplies the letters that have brands. List.Contains matches
                // case-sensitively, so these entries must be upper-case to match the A to Z array.
                List<string> auto_Car_Brand_Orderby_Zimu_list1 = repauto_brand.Sele_Orderby_Zimu();//首字母列表
                sb.Append("<div class='treeSubNavv1'><ul id='tree_letter'>");
                // Fixed A–Z order. Index i maps to anchor id "letter" + (i + 1), which matches the
                // idd counter used in the tree below, so treeHref(n) jumps to the nth letter.
                string[] Brand_Pin_Yin_list1 = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                //首字母
                for (int i = 0; i < Brand_Pin_Yin_list1.Length; i++)
                {
                    // Only letters that have at least one brand become clickable; the others are
                    // emitted as plain items with the "none" class.
                    if (auto_Car_Brand_Orderby_Zimu_list1.Contains(Brand_Pin_Yin_list1[i]))
                    {
                        // For letter C at index 2, letterid is 3, and the link calls treeHref(3),
                        // which points at the root node with id letter3.
                        int letterid = i + 1;
                        //有品牌的首字母可点击
                        sb.Append("<li  class='t-" + Brand_Pin_Yin_list1[i].ToLower() + "'><a href='#' onclick='treeHref(" + letterid + ");return false;'>" + Brand_Pin_Yin_list1[i] + "</a></li>");
                    }
                    else
                    {
                        // Letters without brands get the extra class none and no link, while
                        // keeping their t- letter class.
                        sb.Append("<li class='none t-" + Brand_Pin_Yin_list1[i].ToLower() + "'>" + Brand_Pin_Yin_list1[i] + "</li>");
                    }
                }
                // This closes the letter bar. The tree is built next, in its own builder.
                sb.Append("</ul></div>");
                StringBuilder sbPP1 = new StringBuilder();
                sbPP1.Append("<div class='treev1' id='treev1'><ul>");
                // idd starts at 1 and goes up once per letter, so it equals letterid for the same
                // letter.
                int idd = 1;
                // Every letter gets a root node, even one with no brands, so the letter ids stay
                // in step with letterid above.
                for (int n = 0; n < Brand_Pin_Yin_list1.Length; n++)
                {
                    //拼字母
                    sbPP1.Append("<li class='root' id='letter" + idd + "'><b>" + Brand_Pin_Yin_list1[n] + "</b><ul class='tree-item-box'>");
                    //拼品牌
                    List<Auto_Car_Brand> BrandList1 = repauto_brand.Brand_Pin_Yin_PP(Brand_Pin_Yin_list1[n]);
                    // Each letter runs one Brand_Pin_Yin_PP query, 26 in all, and the expanded
                    // brand adds two more levels of queries.
                    foreach (Auto_Car_Brand BPP in BrandList1)
                    {
                        // With treeUrl1 "/list/" and Brand_ID 8, the link is /list/8_0.
                        // Photo_Count is the stored count that Rep_Auto_Photo.Update_Photo_Count
                        // recomputes, so the number shown is whatever that last run left.
                        sbPP1.Append("<li><a href='" + treeUrl1 + "" + BPP.Brand_ID + "_0' class='mainBrand'><big>" + BPP.Brand_Name + "</big><span>(" + BPP.Photo_Count + ")</span></a><ul class='tree-items'>");
                        // Only the selected top brand (id1) is expanded to its sub-brands and
                        // their children. With id1 = 0 no brand is expanded.
                        if (BPP.Brand_ID == id1)
                        {
                            //拼品牌
                            List<Auto_Car_Brand> BrandList2 = repauto_brand.Sele_Brand_Seconde_byID(BPP.Brand_ID);
                            // Middle-level brands are listed only under the expanded brand.
                            foreach (Auto_Car_Brand BPP1 in BrandList2)
                            {
                                // Middle-level entries link to '#', so they are headings rather
                                // than pages. Only the top and bottom levels have real URLs.
                                sbPP1.Append("<li><a href='#' class='brandType'><big>" + BPP1.Brand_Name + "</big><span>(" + BPP1.Photo_Count + ")</span></a><ul>");
                                //拼二级品牌
                                List<Auto_Car_Brand> BrandList22 = repauto_brand.Sele_Brand_Seconde_byID(BPP1.Brand_ID);
                                // The bottom level is queried with the same
                                // Sele_Brand_Seconde_byID call as the middle level, one query per
                                // middle brand.
                                foreach (Auto_Car_Brand BPP11 in BrandList22)
                                {
                                    // id2 is compared only at the bottom level, so a middle-level
                                    // ID in field 1 matches nothing.
                                    if (BPP11.Brand_ID == id2)
                                    {
                                        // The page title takes the name of the selected child
                                        // brand (id2). Otherwise it keeps the default "汽车图片大全_"
                                        // prefix.
                                        soltato_name11 = BPP11.Brand_Name + "_";
                                        // With brand 8 and child 15, the link is /list/8_15 and
                                        // the item gets id curObjTreeNode. The anchor has two
                                        // class attributes; HTML keeps the first, so current is
                                        // the class that applies.
                                        sbPP1.Append("<li id='curObjTreeNode'><a class='subBrand current' href='" + treeUrl1 + "" + BPP.Brand_ID + "_" + BPP11.Brand_ID + "' class='subBrand'><big>" + BPP11.Brand_Name + "</big><span>(" + BPP11.Photo_Count + ")</span></a></li>");

                                    }
                                    else
                                    {
                                        // Unselected children link to the same URL form, without
                                        // the current marker.
                                        sbPP1.Append("<li><a href='" + treeUrl1 + "" + BPP.Brand_ID + "_" + BPP11.Brand_ID + "' class='subBrand'><big>" + BPP11.Brand_Name + "</big><span>(" + BPP11.Photo_Count + ")</span></a></li>");
                                    }
                                }
                                // These two appends close the child list and then the middle-level
                                // item, in that order.
                                sbPP1.Append("</ul>");

                                sbPP1.Append("</li>");
                            }
                        }
                        // This closes the brand's item list and the brand item. It runs for every
                        // brand, expanded or not.
                        sbPP1.Append("</ul></li>");
                    }
                    // This closes the letter's brand box and the root item, so each letter's
                    // markup is complete before idd moves on.
                    sbPP1.Append("</ul></li>");
                    idd++;
                }
                // An empty 300-pixel-high item is added after Z as the last node of the tree
                // before the list and div close.
                sbPP1.Append("<li id='tree-bottom' style='height:300px; overflow:hidden'></li></ul></div>;");
                // The letter bar and the tree are joined into one HTML string and passed on as a
                // single ViewData value.
                ViewData["tree"] = sb.ToString() + sbPP1.ToString();
                //树信息获取结束

                //车型图片首页
                List<Auto_Car_Brand> List_Brand1 = new List<Auto_Car_Brand>();
                List<string> List_Pid1 = new List<string>();
                // Get_Photo loads every photo row, ordered by Photo_ID from newest to oldest, so
                // the series with the newest photo comes first. The string Contains test on the
                // next lines grows with both the photo count and the number of distinct Pid
                // values.
                List<Auto_Photo> list_photo = auto_Rep_Photo.Get_Photo();
                if (list_photo != null)
                {
                    for (int i = 0; i < list_photo.Count; i++)
                    {
                        // Collects distinct Pid values in first-seen order, then loads one brand
                        // per Pid. The gallery lists brands in the order their photos come back.
                        if (!List_Pid1.Contains(list_photo[i].Pid.ToString()))
                        {
                            List_Pid1.Add(list_photo[i].Pid.ToString());
                        }
                    }
                    if (List_Pid1.Count > 0)
                    {
                        for (int k = 0; k < List_Pid1.Count; k++)
                        {
                            // One brand is looked up per distinct Pid, and whatever Sele_Brand_Pid
                            // returns, null included, is added to the list.
                            Auto_Car_Brand car_Brand = repauto_brand.Sele_Brand_Pid(Convert.ToInt32(List_Pid1[k]));
                            List_Brand1.Add(car_Brand);
                        }
                    }
                }

                // The photo view model receives only the brand list. The tree and the titles
                // travel separately through ViewData.
                View_Model_Photo_Index view_photo_Index1 = new View_Model_Photo_Index(List_Brand1);
                // soltato_name11 still holds the default prefix unless the tree loop matched id2,
                // in which case the title starts with that child brand's name.
                ViewData["title"] = soltato_name11 + auto_config.Site_Name;
                ViewData["keywords"] = "汽车图片,汽车图片大全";
                ViewData["description"] = auto_config.Site_Name + "为您提供国产、进口等各种品牌汽车高清图片，包括车身外观图片、中控方向盘图片、车箱座椅图片等。看汽车图片，就上" + auto_config.Site_Name + "。";
                // Photo cache keys use the photo_index_ prefix, the same keys the photo_index
                // branch writes.
                repauto_public.Set_Cach(ViewData["title"], "photo_index_title");
                repauto_public.Set_Cach(ViewData["keywords"], "photo_index_keywords");
                repauto_public.Set_Cach(ViewData["description"], "photo_index_description");
                repauto_public.Set_Cach(ViewData["tree"], "photo_index_tree");
                repauto_public.Set_Cach(ViewData["Brand_ID2"], "photo_index_Brand_ID2");
                repauto_public.Set_Cach(ViewData["Brand_ID"], "photo_index_Brand_ID");
                repauto_public.Set_Cach(view_photo_Index1, "photo_index_view");
                // The photo stage ends here and the video stage begins.
                tx_content = "<script>BeginTrans('车型图库首页更新完毕，开始更新视频首页……');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                // Video page data: 12 ranked classes, position 23, and view counts over the last
                // 30 days for each listed class ID.
                List<Auto_News_Class> Auto_News_Class_List1 = repauto_news_class.Sele_Auto_News_Class_Rank(12);
                // Position 23 is read with a count of 1 and passed last to the video view model.
                List<Auto_News_Postion> Auto_News_Position_List1 = repauto_news1.Sele_News_By_Position_ID(23, 1);
                List<Auto_News> new_list = repauto_news1.Get_News_Video_tj_list(6);
                List<SelectListItem> pidinfo = new List<SelectListItem>();
                pidinfo = repauto_brand.Sele_Brand_first();

                // Both video URLs start empty and are set in either branch of the If_Domain test
                // below.
                ViewData["videourl"] = "";
                ViewData["videosearch"] = "";
                if (auto_config.If_Domain)
                {
                    ViewData["videourl"] = auto_config.Site_Domain.Replace("www.", "video.") + "/list";
                    ViewData["videosearch"] = auto_config.Site_Domain.Replace("www.", "video.") + "/search";
                }
                else
                {
                    ViewData["videourl"] = "/video/list";
                    ViewData["videosearch"] = "/video/search";
                }
                // ViewData Pid holds the brand SelectListItem list here. The group-buy stage later
                // replaces it with an HTML string under the same key.
                ViewData["Pid"] = pidinfo;
                List<Auto_News> Auto_News_List11 = repauto_news1.Get_News_Views(10, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List12 = repauto_news1.Get_News_Create_Time(6);
                // One class query is made per news item in the list of six.
                for (int i = 0; i < Auto_News_List12.Count; i++)
                {
                    Auto_News_Class auto_news_class = repauto_news_class.Sele_News_Class_By_ID(Auto_News_List12[i].News_Class_ID);
                    // Author_Name is reused to carry the class name into the view. Throws if a
                    // news item's class ID has no matching class row.
                    Auto_News_List12[i].Author_Name = auto_news_class.News_Class_Name;
                }
                // Eight class lists of four items each, all over the same 30-day window. Each call
                // reads DateTime.Now again, so the windows can differ by the time the calls take.
                List<Auto_News> Auto_News_List_New1 = repauto_news1.Get_News_Views_News_Class(13, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Old1 = repauto_news1.Get_News_Views_News_Class(34, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Jingcai11 = repauto_news1.Get_News_Views_News_Class(36, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Jingcai12 = repauto_news1.Get_News_Views_News_Class(37, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Jingcai13 = repauto_news1.Get_News_Views_News_Class(39, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Test1 = repauto_news1.Get_News_Views_News_Class(35, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Test2 = repauto_news1.Get_News_Views_News_Class(38, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Test3 = repauto_news1.Get_News_Views_News_Class(40, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                // Thirteen positional arguments, several of the same type. The order must match
                // the View_Mode_Video_Index constructor exactly.
                View_Mode_Video_Index view_video_Index1 = new View_Mode_Video_Index(Auto_News_Class_List1, new_list, Auto_News_List11, Auto_News_List12, Auto_News_List_New1
                    , Auto_News_List_Old1, Auto_News_List_Jingcai11, Auto_News_List_Jingcai12, Auto_News_List_Jingcai13, Auto_News_List_Test1, Auto_News_List_Test2
                    , Auto_News_List_Test3, Auto_News_Position_List1);
                // The breadcrumb links to /video/ whatever If_Domain is set to, unlike the list
                // and search URLs above.
                ViewData["soltato_position"] = "<div><a href=\"" + auto_config.Site_Domain + "\">" + auto_config.Site_Name + "</a> &gt; <a target=\"_self\" href=\"/video/\">视频</a></div>";
                ViewData["title"] = "视频_" + auto_config.Site_Name;
                // Video cache keys use the video_index_ prefix, the same keys the video_index
                // branch writes.
                repauto_public.Set_Cach(view_video_Index1, "video_index_view");
                repauto_public.Set_Cach(ViewData["soltato_position"], "video_index_soltato_position");
                repauto_public.Set_Cach(ViewData["title"], "video_index_title");
                repauto_public.Set_Cach(ViewData["Pid"], "video_index_Pid");
                repauto_public.Set_Cach(ViewData["videosearch"], "video_index_videosearch");
                repauto_public.Set_Cach(ViewData["videourl"], "video_index_videourl");
                // The message names the picture-set stage next. tuji runs at this point and the
                // group-buy stage follows it.
                tx_content = "<script>BeginTrans('视频首页更新完毕，开始更新图集首页……');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                // Picture-set data is rebuilt through tuji(), not inline like the other stages.
                tuji();


                // The area ID comes from Sele_Area_Config, not from auto_config.Area_ID, and is
                // mapped to its city, whose areas fill the dropdown.
                string areaid11 = repauto_config.Sele_Area_Config();
                string cityid11 = repauto_Area.Sele_city_ID(areaid11);
                // The strings "Area_ID" and "Name" name the properties that supply each option's
                // value and text.
                var select1 = new SelectList(repauto_Area.Sele_Area(cityid11), "Area_ID", "Name");
                ViewData["areas_name"] = "";
                // Sele_Name is called twice with the same area, once for ViewData and once for
                // citename11, which the titles use.
                ViewData["areas_name"] = repauto_public.Sele_Name(areaid11);
                string citename11 = "";
                citename11 = repauto_public.Sele_Name(areaid11);
                string Area1 = "";
                // Builds the area dropdown as raw option tags, with the configured area
                // pre-selected.
                foreach (SelectListItem n in select1)
                {
                    if (n.Value == areaid11)
                    {
                        // For area 12, this produces an option element with value 12 and
                        // selected="selected". Values are written without quotes and the text is
                        // not encoded.
                        Area1 = Area1 + "<option value=" + n.Value + " selected=\"selected\">" + n.Text + "</option>";
                    }
                    else
                    {
                        Area1 = Area1 + "<option value=" + n.Value + ">" + n.Text + "</option>";
                    }
                }

                //团购
                List<Auto_Car_Tg> auto_Car_Tg1 = auto_Tg.Auto_Car_Tg_list(50);
                auto_I_Tg_Car.Auto_I_Tg_Car_list();
                List<Auto_Car_Brand> Auto_Car_Brand_List11 = new List<Auto_Car_Brand>();
                // The brands from Sele_pid_Brand_Pin_Yin are looped over, and each one costs an
                // Auto_I_Tg_Car_Pid query.
                List<Auto_Car_Brand> Auto_Car_Brand_TempList1 = repauto_brand.Sele_pid_Brand_Pin_Yin();
                List<string> Auto_Car_Brand_Second_List1 = new List<string>();
                // Collects the distinct Pid2 values of the group-buy cars under each brand, then
                // loads one brand entity per value for the group-buy page.
                for (int i = 0; i < Auto_Car_Brand_TempList1.Count; i++)
                {
                    // Brand_ID is converted with Convert.ToInt32 before the group-buy car lookup.
                    List<Auto_I_Tg_Car> Auto_I_Tg_Car_List1 = auto_I_Tg_Car.Auto_I_Tg_Car_Pid(Convert.ToInt32(Auto_Car_Brand_TempList1[i].Brand_ID));
                    if (Auto_I_Tg_Car_List1.Count > 0)
                    {
                        for (int j = 0; j < Auto_I_Tg_Car_List1.Count; j++)
                        {
                            // Pid2 values are collected as text in first-seen order, so each Pid2
                            // appears once no matter how many cars share it.
                            if (!Auto_Car_Brand_Second_List1.Contains(Auto_I_Tg_Car_List1[j].Pid2.ToString()))
                            {
                                Auto_Car_Brand_Second_List1.Add(Auto_I_Tg_Car_List1[j].Pid2.ToString());
                            }
                        }
                    }
                }
                for (int i = 0; i < Auto_Car_Brand_Second_List1.Count; i++)
                {
                    // One brand entity is loaded per distinct Pid2, in the same order, and the
                    // group-buy view model receives that list.
                    Auto_Car_Brand auto_Car_Brand1 = repauto_brand.Get_Entity(Convert.ToInt32(Auto_Car_Brand_Second_List1[i].ToString()));
                    Auto_Car_Brand_List11.Add(auto_Car_Brand1);
                }
                string brandcode1 = "";
                for (int i = 0; i < Auto_Car_Brand_Second_List1.Count; i++)
                {
                    brandcode1 = brandcode1 + Auto_Car_Brand_Second_List1[i].ToString() + ",";
                }

                // The select's opening tag is stored without a closing tag; the cache gets only
                // the start tag and the options.
                ViewData["Pid"] = "<select id=\"Pid\" class=\"ksbm_sel\" name=\"Pid\">";

                // The dropdown options come from Sele_I_Tg_Brand, a different source from the Pid2
                // brands collected above.
                List<SelectListItem> Auto_Car_Brand_Select_pid1 = repauto_brand.Sele_I_Tg_Brand();
                for (int i = 0; i < Auto_Car_Brand_Select_pid1.Count; i++)
                {
                    // Item 0 of the brand list is replaced by an empty-value "please choose"
                    // prompt, so its own text and value never appear.
                    if (i == 0)
                    {
                        ViewData["Pid"] = ViewData["Pid"] + "<option value=\"\" selected=\"selected\">≡ 请选择品牌 ≡</option>";
                    }
                    else
                    {
                        // For an item with value 7 and text T, this appends an option element with
                        // value 7 and text T. Text and value are inserted without encoding.
                        ViewData["Pid"] = ViewData["Pid"] + "<option value=\"" + Auto_Car_Brand_Select_pid1[i].Value + "\">" + Auto_Car_Brand_Select_pid1[i].Text + "</option>";
                    }
                }
                // The area options and the city ID from the lookups above are stored in ViewData
                // for caching.
                ViewData["Area"] = Area1;
                ViewData["City_ID"] = cityid11;
                // For site name S and city label C, the title reads S看团购_C汽车团购_S, with the site
                // name at both ends.
                ViewData["title"] = auto_config.Site_Name + "看团购_" + citename11 + "汽车团购_" + auto_config.Site_Name;
                ViewData["keywords"] = citename11 + "看车团," + citename11 + "汽车团购," + citename11 + "汽车团购报名";
                ViewData["description"] = auto_config.Site_Name + "看车团打造" + citename11 + "购车价格最低，服务最好的汽车团购平台！省时 省心 省钱 省力！报名热线：" + auto_config.Site_Tel;
                // The group-buy view model gets up to the first 50 group-buy records and the Pid2
                // brand list.
                View_Mode_Tg_Index view_tg_index1 = new View_Mode_Tg_Index(auto_Car_Tg1, Auto_Car_Brand_List11);
                // Group-buy cache keys use the tg_index_ prefix, the same keys the tg_index branch
                // writes.
                repauto_public.Set_Cach(ViewData["Area"], "tg_index_Area");
                repauto_public.Set_Cach(ViewData["City_ID"], "tg_index_City_ID");
                repauto_public.Set_Cach(ViewData["title"], "tg_index_title");
                repauto_public.Set_Cach(ViewData["keywords"], "tg_index_keywords");
                repauto_public.Set_Cach(ViewData["description"], "tg_index_description");
                repauto_public.Set_Cach(ViewData["areas_name"], "tg_index_areas_name");
                repauto_public.Set_Cach(ViewData["Pid"], "tg_index_Pid");
                repauto_public.Set_Cach(view_tg_index1, "tg_index_view");
                // The final message is sent only when every stage has finished without an
                // exception.
                tx_content = "<script>BeginTrans('恭喜，全部更新完毕,本窗口将在三秒内关闭!!');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                // The three-second pause holds the request thread, so the admin request takes at
                // least this long to finish.
                Thread.Sleep(3000);
                Response.Write("<script>window.opener=null;window.close();</script>");
                Response.Flush();
                // The connection closes here, after the closing script has been flushed.
                Response.Close();
            }
            else if (id == "ershou_index")
            {
                // Standalone used-car stage. It follows the same steps as the used-car part of
                // site_index but registers and resolves its own repositories and reads the
                // configuration only once.
                myContainer.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
                Rep_Auto_2car auto_2car = myContainer.Resolve<Rep_Auto_2car>();
                myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                Rep_Auto_Sys_Config repauto_config1 = myContainer.Resolve<Rep_Auto_Sys_Config>();
                Auto_Sys_Config auto_config = repauto_config1.Sele_Config();

                myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                Rep_Auto_Car_Brand repauto_brand1 = myContainer.Resolve<Rep_Auto_Car_Brand>();//品牌

                myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>();
                Rep_Auto_City repauto_City1 = myContainer.Resolve<Rep_Auto_City>();//城市

                myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                Rep_Auto_Area repauto_Area1 = myContainer.Resolve<Rep_Auto_Area>();//地区

                myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();
                Rep_Auto_News repauto_news1 = myContainer.Resolve<Rep_Auto_News>();

                myContainer.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                // The company repository is resolved here because the hot-company list for the
                // used-car view model needs it.
                Rep_Auto_Company_Info repauto_Com_Info1 = myContainer.Resolve<Rep_Auto_Company_Info>();

                List<string> ershouPPList = new List<string>();
                foreach (string ershoupp in auto_config.Site_ershou_Brand.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    ershouPPList.Add(ershoupp.ToString());
                }
                List<string> ershouPPIDList = new List<string>();
                foreach (string ershoupp in auto_config.Site_ershou_Brand_ID.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    ershouPPIDList.Add(ershoupp.ToString());
                }

                List<string> ershou_Brand_PID_list_PPId = new List<string>();//对应品牌的子品牌ID

                ViewData["ershoulistUrl"] = "";
                if (auto_config.If_Domain)
                {
                    ViewData["ershoulistUrl"] = "/list/";
                }
                else
                {
                    ViewData["ershoulistUrl"] = "/ershou/list/";
                }

                ViewData["Brand_pp"] = "0";
                ViewData["Brand_Pid"] = "0";
                ViewData["Brand_Third"] = "0";
                ViewData["price"] = "0";
                ViewData["carage"] = "0";
                ViewData["carbsq"] = "0";
                ViewData["city"] = "0";
                ViewData["cartype"] = "0";
                ViewData["orderby"] = "0";
                // The nine-field default applies here as in site_index; an empty type lists the
                // first page with no filters.
                if (type == null || type == "")
                {
                    type = "0_0_0_0_0_0_0_0_0";
                }
                // As above, the filter string needs at least nine non-empty "_"-separated fields,
                // or urlstr[8] throws.
                string[] urlstr = type.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                // As in site_index, a non-"0" field 0 sets Brand_pp and starts the two-level walk
                // under that brand.
                if (urlstr[0].ToString() != "0")
                {
                    ViewData["Brand_pp"] = urlstr[0].ToString();

                    List<Auto_Car_Brand> bb = repauto_brand1.Sele_Brand_Third_byID(Convert.ToInt32(ViewData["Brand_pp"]));
                    if (bb.Count > 0)
                    {
                        for (int i = 0; i < bb.Count; i++)
                        {
                            List<Auto_Car_Brand> bb1 = repauto_brand1.Sele_Brand_Third_byID(bb[i].Brand_ID);
                            if (bb1.Count > 0)
                            {
                                for (int ii = 0; ii < bb1.Count; ii++)
                                {
                                    if (ershouPPIDList.Contains(bb1[ii].Brand_ID.ToString()))
                                    {
                                        ershou_Brand_PID_list_PPId.Add(bb1[ii].Brand_ID + "," + bb1[ii].Brand_Name);
                                    }
                                }
                            }
                        }
                    }
                }
                // The configured area is loaded so that its City_ID scopes the area list.
                Auto_Area auto_Area1 = repauto_Area1.Get_Entity(auto_config.Area_ID);
                string soltato_name1 = "";
                soltato_name1 = repauto_public.Sele_Name(auto_config.Area_ID);

                List<Auto_Area> auto_Area1_List1 = repauto_Area1.Sele_Area_Show(auto_Area1.City_ID);

                if (urlstr[0].ToString() != "0")
                {
                    ViewData["Brand_Pid"] = urlstr[0].ToString();
                }
                if (urlstr[1].ToString() != "0")
                {
                    ViewData["Brand_Third"] = urlstr[1].ToString();
                }
                if (urlstr[2].ToString() != "0")
                {
                    ViewData["price"] = urlstr[2].ToString();
                }
                if (urlstr[3].ToString() != "0")
                {
                    ViewData["carage"] = urlstr[3].ToString();
                }
                if (urlstr[4].ToString() != "0")
                {
                    ViewData["carbsq"] = urlstr[4].ToString();
                }
                if (urlstr[5].ToString() != "0")
                {
                    ViewData["city"] = urlstr[5].ToString();
                }
                if (urlstr[6].ToString() != "0")
                {
                    ViewData["cartype"] = urlstr[6].ToString();
                }
                if (urlstr[7].ToString() != "0")
                {
                    ViewData["orderby"] = urlstr[7].ToString();
                }
                int pages = 1;
                ViewData["pages"] = 1;
                if (urlstr[8].ToString() != "0")
                {
                    pages = Convert.ToInt32(urlstr[8].ToString());
                    ViewData["pages"] = urlstr[8].ToString();
                }
                int recordCount = 0;
                // The listing call takes nine filter strings, returns the total through its out
                // parameter, and pages by 20.
                List<Auto_2car> Auto_2car_List_All1 = auto_2car.Sele_Table_2car_List("0", ViewData["Brand_Pid"].ToString(), ViewData["Brand_Third"].ToString(), ViewData["price"].ToString(), ViewData["carage"].ToString(), ViewData["carbsq"].ToString(), ViewData["city"].ToString(), ViewData["cartype"].ToString(), ViewData["orderby"].ToString(), out recordCount, pages, 20);
                ViewData["all_count"] = recordCount;
                // Ceiling division over 20 per page, e.g. 21 records give 2 pages.
                ViewData["all_page"] = ((recordCount % 20) == 0 ? (recordCount / 20) : (recordCount / 20 + 1));
                // The page field is left off, so the pager can add its own page number to these
                // eight fields.
                string mypage_type = urlstr[0].ToString() + "_" + urlstr[1].ToString() + "_" + urlstr[2].ToString() + "_" + urlstr[3].ToString() + "_" + urlstr[4].ToString() + "_" + urlstr[5].ToString() + "_" + urlstr[6].ToString() + "_" + urlstr[7].ToString();

                if (auto_config.If_Domain)
                {
                    ViewData["mypage"] = repauto_public.mypage2("/list", mypage_type, recordCount, pages, 20);
                }
                else
                {
                    ViewData["mypage"] = repauto_public.mypage2("/ershou/list", mypage_type, recordCount, pages, 20);
                }

                List<Auto_Company_Info> HotHyCate1 = repauto_Com_Info1.Sele_entity_if_top(5, true, 7);
                List<Auto_News> Auto_News_New_Car1 = repauto_news1.Get_News_Class(5, 55);
                List<Auto_News> Auto_News_Old_Car1 = repauto_news1.Get_News_Class(5, 56);
                List<Auto_News> Auto_News_Soltato_hot1 = repauto_news1.Get_News_Class(5, 54);
                // The same positional constructor as in site_index. The argument order must match
                // the View_Mode_Ershou_Index constructor.
                View_Mode_Ershou_Index view_Index1 = new View_Mode_Ershou_Index(ershouPPList, ershou_Brand_PID_list_PPId, auto_Area1_List1, Auto_2car_List_All1, HotHyCate1, Auto_News_New_Car1, Auto_News_Old_Car1, Auto_News_Soltato_hot1);
                if (auto_config.If_Domain)
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + auto_config.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name1 + "二手车</a></div>";
                }
                else
                {
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name1 + "二手车</a></div>";
                }
                ViewData["title"] = "【" + soltato_name1 + "二手车报价|" + soltato_name1 + "二手车价格】_" + soltato_name1 + "二手车网_" + auto_config.Site_Name;
                ViewData["keywords"] = soltato_name1 + "二手车|" + soltato_name1 + "二手车价格";
                ViewData["description"] = soltato_name1 + "二手车网二手车车源列表，提供最新的" + soltato_name1 + "二手报价信息，详解每个二手车源的配置、年份、里程等信息，帮您选择适合您的二手车。";
                ViewData["Top7_2car"] = auto_config.Top7_2car;
                ViewData["Top15_2car"] = auto_config.Top15_2car;
                ViewData["Check_2car"] = auto_config.Check_2car;
                ViewData["Site_Tel"] = auto_config.Site_Tel;
                // The view model and every ViewData value are handed to Set_Cach under the
                // ershou_index_ keys.
                repauto_public.Set_Cach(view_Index1, "ershou_index_view");
                repauto_public.Set_Cach(ViewData["Brand_pp"], "ershou_index_Brand_pp");
                repauto_public.Set_Cach(ViewData["Brand_Pid"], "ershou_index_Brand_Pid");
                repauto_public.Set_Cach(ViewData["Brand_Third"], "ershou_index_Brand_Third");
                repauto_public.Set_Cach(ViewData["price"], "ershou_index_price");
                repauto_public.Set_Cach(ViewData["carage"], "ershou_index_carage");
                repauto_public.Set_Cach(ViewData["carbsq"], "ershou_index_carbsq");
                repauto_public.Set_Cach(ViewData["city"], "ershou_index_city");
                repauto_public.Set_Cach(ViewData["cartype"], "ershou_index_cartype");
                repauto_public.Set_Cach(ViewData["orderby"], "ershou_index_orderby");
                repauto_public.Set_Cach(ViewData["pages"], "ershou_index_pages");
                repauto_public.Set_Cach(ViewData["all_count"], "ershou_index_all_count");
                repauto_public.Set_Cach(ViewData["all_page"], "ershou_index_all_page");
                repauto_public.Set_Cach(ViewData["mypage"], "ershou_index_mypage");
                repauto_public.Set_Cach(ViewData["soltato_position"], "ershou_index_soltato_position");
                repauto_public.Set_Cach(ViewData["title"], "ershou_index_title");
                repauto_public.Set_Cach(ViewData["keywords"], "ershou_index_keywords");
                repauto_public.Set_Cach(ViewData["description"], "ershou_index_description");
                repauto_public.Set_Cach(ViewData["Top7_2car"], "ershou_index_Top7_2car");
                repauto_public.Set_Cach(ViewData["Top15_2car"], "ershou_index_Top15_2car");
                repauto_public.Set_Cach(ViewData["Check_2car"], "ershou_index_Check_2car");
                repauto_public.Set_Cach(ViewData["Site_Tel"], "ershou_index_Site_Tel");
                repauto_public.Set_Cach(ViewData["ershoulistUrl"], "ershou_index_ershoulistUrl");
                // The success message is sent only after all the used-car keys have been written.
                tx_content = "<script>BeginTrans('恭喜，二手车首页更新成功,本窗口三秒后关闭!!');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                Thread.Sleep(3000);
                Response.Write("<script>window.opener=null;window.close();</script>");
                Response.Flush();
                Response.Close();
            }
            else if (id == "photo_index")
            {
                //树信息获取
                string stringtree1 = repauto_public.stringtree();
                // The Split result is discarded and has no effect.
                stringtree1.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // The photo stage on its own: the same tree and gallery build as in site_index,
                // with its own repositories and a single configuration read.
                myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                Rep_Auto_Car_Brand repauto_carbrand = myContainer.Resolve<Rep_Auto_Car_Brand>();
                myContainer.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();
                // The photo repository is resolved here only for the Get_Photo call that builds
                // the gallery's brand list.
                Rep_Auto_Photo rep_auto_Photo = myContainer.Resolve<Rep_Auto_Photo>();

                myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                Rep_Auto_Sys_Config repauto_config1 = myContainer.Resolve<Rep_Auto_Sys_Config>();
                // This one configuration read drives the tree URLs and the page texts.
                Auto_Sys_Config auto_config = repauto_config1.Sele_Config();

                string soltato_name11 = "汽车图片大全_";
                string treeUrl1 = "";
                if (auto_config.If_Domain)
                {
                    treeUrl1 = "/list/";
                }
                else
                {
                    treeUrl1 = "/photo/list/";
                }
                // Here the "0_0" default does apply, since nothing earlier in this branch sets
                // type. An empty type leaves both IDs at 0.
                if (type == null || type == "")
                {
                    type = "0_0";
                }

                // Empty fields are dropped by RemoveEmptyEntries, so "8__15" gives two fields and
                // field 1 is read as 15.
                string[] urlstr1 = type.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                int id1 = 0;
                ViewData["Brand_ID"] = 0;
                if (urlstr1[0].ToString() != "0")
                {
                    // A non-numeric field 0 throws FormatException here, before any cache key is
                    // written.
                    id1 = Convert.ToInt32(urlstr1[0].ToString());
                    ViewData["Brand_ID"] = id1;
                }

                int id2 = 0;
                ViewData["Brand_ID2"] = 0;
                // Needs at least two non-empty fields, or urlstr1[1] throws.
                if (urlstr1[1].ToString() != "0")
                {
                    id2 = Convert.ToInt32(urlstr1[1].ToString());
                    ViewData["Brand_ID2"] = id2;
                }

                myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                StringBuilder sb = new StringBuilder();
                List<string> auto_Car_Brand_Orderby_Zimu_list1 = repauto_carbrand.Sele_Orderby_Zimu();//首字母列表
                sb.Append("<div class='treeSubNavv1'><ul id='tree_letter'>");
                // Index i maps to anchor id "letter" + (i + 1), which matches idd below.
                string[] Brand_Pin_Yin_list1 = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };
                //首字母
                for (int i = 0; i < Brand_Pin_Yin_list1.Length; i++)
                {
                    if (auto_Car_Brand_Orderby_Zimu_list1.Contains(Brand_Pin_Yin_list1[i]))
                    {
                        int letterid = i + 1;
                        //有品牌的首字母可点击
                        sb.Append("<li  class='t-" + Brand_Pin_Yin_list1[i].ToLower() + "'><a href='#' onclick='treeHref(" + letterid + ");return false;'>" + Brand_Pin_Yin_list1[i] + "</a></li>");
                    }
                    else
                    {
                        sb.Append("<li class='none t-" + Brand_Pin_Yin_list1[i].ToLower() + "'>" + Brand_Pin_Yin_list1[i] + "</li>");
                    }
                }
                sb.Append("</ul></div>");
                StringBuilder sbPP1 = new StringBuilder();
                sbPP1.Append("<div class='treev1' id='treev1'><ul>");
                int idd = 1;
                for (int n = 0; n < Brand_Pin_Yin_list1.Length; n++)
                {
                    //拼字母
                    sbPP1.Append("<li class='root' id='letter" + idd + "'><b>" + Brand_Pin_Yin_list1[n] + "</b><ul class='tree-item-box'>");
                    //拼品牌
                    List<Auto_Car_Brand> BrandList1 = repauto_carbrand.Brand_Pin_Yin_PP(Brand_Pin_Yin_list1[n]);
                    foreach (Auto_Car_Brand BPP in BrandList1)
                    {
                        // Top-level brand links take the form /list/8_0 or /photo/list/8_0,
                        // depending on If_Domain.
                        sbPP1.Append("<li><a href='" + treeUrl1 + "" + BPP.Brand_ID + "_0' class='mainBrand'><big>" + BPP.Brand_Name + "</big><span>(" + BPP.Photo_Count + ")</span></a><ul class='tree-items'>");
                        // Only the brand matching id1 is expanded.
                        if (BPP.Brand_ID == id1)
                        {
                            //拼品牌
                            List<Auto_Car_Brand> BrandList2 = repauto_carbrand.Sele_Brand_Seconde_byID(BPP.Brand_ID);
                            foreach (Auto_Car_Brand BPP1 in BrandList2)
                            {
                                sbPP1.Append("<li><a href='#' class='brandType'><big>" + BPP1.Brand_Name + "</big><span>(" + BPP1.Photo_Count + ")</span></a><ul>");
                                //拼二级品牌
                                List<Auto_Car_Brand> BrandList22 = repauto_carbrand.Sele_Brand_Seconde_byID(BPP1.Brand_ID);
                                foreach (Auto_Car_Brand BPP11 in BrandList22)
                                {
                                    // Only the bottom level is compared with id2; a match sets the
                                    // title prefix and marks the item as current.
                                    if (BPP11.Brand_ID == id2)
                                    {
                                        soltato_name11 = BPP11.Brand_Name + "_";
                                        sbPP1.Append("<li id='curObjTreeNode'><a class='subBrand current' href='" + treeUrl1 + "" + BPP.Brand_ID + "_" + BPP11.Brand_ID + "' class='subBrand'><big>" + BPP11.Brand_Name + "</big><span>(" + BPP11.Photo_Count + ")</span></a></li>");

                                    }
                                    else
                                    {
                                        sbPP1.Append("<li><a href='" + treeUrl1 + "" + BPP.Brand_ID + "_" + BPP11.Brand_ID + "' class='subBrand'><big>" + BPP11.Brand_Name + "</big><span>(" + BPP11.Photo_Count + ")</span></a></li>");
                                    }
                                }
                                sbPP1.Append("</ul>");

                                sbPP1.Append("</li>");
                            }
                        }
                        sbPP1.Append("</ul></li>");
                    }
                    sbPP1.Append("</ul></li>");
                    idd++;
                }
                sbPP1.Append("<li id='tree-bottom' style='height:300px; overflow:hidden'></li></ul></div>;");
                ViewData["tree"] = sb.ToString() + sbPP1.ToString();
                //树信息获取结束

                //车型图片首页
                List<Auto_Car_Brand> List_Brand1 = new List<Auto_Car_Brand>();
                List<string> List_Pid1 = new List<string>();
                // Get_Photo returns every photo, newest first, and distinct Pid values are taken
                // in that order.
                List<Auto_Photo> list_photo = rep_auto_Photo.Get_Photo();
                if (list_photo != null)
                {
                    for (int i = 0; i < list_photo.Count; i++)
                    {
                        // Distinct Pid values in first-seen order; one brand is loaded per Pid.
                        if (!List_Pid1.Contains(list_photo[i].Pid.ToString()))
                        {
                            List_Pid1.Add(list_photo[i].Pid.ToString());
                        }
                    }
                    if (List_Pid1.Count > 0)
                    {
                        for (int k = 0; k < List_Pid1.Count; k++)
                        {
                            Auto_Car_Brand car_Brand = repauto_carbrand.Sele_Brand_Pid(Convert.ToInt32(List_Pid1[k]));
                            List_Brand1.Add(car_Brand);
                        }
                    }
                }

                View_Model_Photo_Index view_photo_Index1 = new View_Model_Photo_Index(List_Brand1);
                ViewData["title"] = soltato_name11 + auto_config.Site_Name;
                ViewData["keywords"] = "汽车图片,汽车图片大全";
                ViewData["description"] = auto_config.Site_Name + "为您提供国产、进口等各种品牌汽车高清图片，包括车身外观图片、中控方向盘图片、车箱座椅图片等。看汽车图片，就上" + auto_config.Site_Name + "。";
                // The same photo_index_ keys that site_index writes, so either path refreshes the
                // same entries.
                repauto_public.Set_Cach(ViewData["title"], "photo_index_title");
                repauto_public.Set_Cach(ViewData["keywords"], "photo_index_keywords");
                repauto_public.Set_Cach(ViewData["description"], "photo_index_description");
                repauto_public.Set_Cach(ViewData["tree"], "photo_index_tree");
                repauto_public.Set_Cach(ViewData["Brand_ID2"], "photo_index_Brand_ID2");
                repauto_public.Set_Cach(ViewData["Brand_ID"], "photo_index_Brand_ID");
                repauto_public.Set_Cach(view_photo_Index1, "photo_index_view");
                tx_content = "<script>BeginTrans('恭喜，车型图库首页更新成功,本窗口三秒后关闭!!');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                Thread.Sleep(3000);
                Response.Write("<script>window.opener=null;window.close();</script>");
                Response.Flush();
                Response.Close();
            }
            else if (id == "video_index")
            {
                // Standalone video stage: the same data as the video part of site_index, through a
                // single news repository instance.
                myContainer.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();
                Rep_Auto_News_Class auto_News_Class = myContainer.Resolve<Rep_Auto_News_Class>();
                myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();
                Rep_Auto_News auto_News = myContainer.Resolve<Rep_Auto_News>();
                // Resolved without registering it in this branch, so this relies on Unity building
                // the concrete class directly.
                Rep_Auto_Car_Brand auto_carbrand = myContainer.Resolve<Rep_Auto_Car_Brand>();

                // Twelve ranked classes are loaded for the video index.
                List<Auto_News_Class> Auto_News_Class_List1 = auto_News_Class.Sele_Auto_News_Class_Rank(12);
                List<Auto_News_Postion> Auto_News_Position_List1 = auto_News.Sele_News_By_Position_ID(23, 1);
                List<Auto_News> new_list = auto_News.Get_News_Video_tj_list(6);
                List<SelectListItem> pidinfo = new List<SelectListItem>();
                // The brand list for the Pid dropdown comes from Sele_Brand_first, the same call
                // the home model uses for car_list.
                pidinfo = auto_carbrand.Sele_Brand_first();

                myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                Rep_Auto_Sys_Config repauto_config2 = myContainer.Resolve<Rep_Auto_Sys_Config>();
                // The configuration is read after the news queries, because it is needed only for
                // the URLs and texts below.
                Auto_Sys_Config auto_config = repauto_config2.Sele_Config();

                ViewData["videourl"] = "";
                ViewData["videosearch"] = "";
                if (auto_config.If_Domain)
                {
                    ViewData["videourl"] = auto_config.Site_Domain.Replace("www.", "video.") + "/list";
                    ViewData["videosearch"] = auto_config.Site_Domain.Replace("www.", "video.") + "/search";
                }
                else
                {
                    ViewData["videourl"] = "/video/list";
                    ViewData["videosearch"] = "/video/search";
                }
                ViewData["Pid"] = pidinfo;
                // Most-viewed lists cover the 30 days up to now.
                List<Auto_News> Auto_News_List11 = auto_News.Get_News_Views(10, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List12 = auto_News.Get_News_Create_Time(6);
                for (int i = 0; i < Auto_News_List12.Count; i++)
                {
                    Auto_News_Class auto_news_class = auto_News_Class.Sele_News_Class_By_ID(Auto_News_List12[i].News_Class_ID);
                    // Each item's class name is written into Author_Name. A missing class row
                    // throws here and stops the branch before caching.
                    Auto_News_List12[i].Author_Name = auto_news_class.News_Class_Name;
                }
                List<Auto_News> Auto_News_List_New1 = auto_News.Get_News_Views_News_Class(13, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Old1 = auto_News.Get_News_Views_News_Class(34, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Jingcai11 = auto_News.Get_News_Views_News_Class(36, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Jingcai12 = auto_News.Get_News_Views_News_Class(37, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Jingcai13 = auto_News.Get_News_Views_News_Class(39, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Test1 = auto_News.Get_News_Views_News_Class(35, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Test2 = auto_News.Get_News_Views_News_Class(38, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                List<Auto_News> Auto_News_List_Test3 = auto_News.Get_News_Views_News_Class(40, 4, DateTime.Now.AddDays(-30), DateTime.Now);
                View_Mode_Video_Index view_Index1 = new View_Mode_Video_Index(Auto_News_Class_List1, new_list, Auto_News_List11, Auto_News_List12, Auto_News_List_New1
                    , Auto_News_List_Old1, Auto_News_List_Jingcai11, Auto_News_List_Jingcai12, Auto_News_List_Jingcai13, Auto_News_List_Test1, Auto_News_List_Test2
                    , Auto_News_List_Test3, Auto_News_Position_List1);
                // The breadcrumb links to /video/ regardless of If_Domain.
                ViewData["soltato_position"] = "<div><a href=\"" + auto_config.Site_Domain + "\">" + auto_config.Site_Name + "</a> &gt; <a target=\"_self\" href=\"/video/\">视频</a></div>";
                ViewData["title"] = "视频_" + auto_config.Site_Name;
                // Video cache keys use the video_index_ prefix, the same keys that site_index
                // writes.
                repauto_public.Set_Cach(view_Index1, "video_index_view");
                repauto_public.Set_Cach(ViewData["soltato_position"], "video_index_soltato_position");
                repauto_public.Set_Cach(ViewData["title"], "video_index_title");
                repauto_public.Set_Cach(ViewData["Pid"], "video_index_Pid");
                repauto_public.Set_Cach(ViewData["videosearch"], "video_index_videosearch");
                repauto_public.Set_Cach(ViewData["videourl"], "video_index_videourl");
                tx_content = "<script>BeginTrans('恭喜，视频首页更新成功,本窗口三秒后关闭!!');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                Thread.Sleep(3000);
                Response.Write("<script>window.opener=null;window.close();</script>");
                Response.Flush();
                Response.Close();
            }
            else if (id == "tupian_index")
            {
                // Resolved without registering it in this branch, so this relies on Unity building
                // the concrete class directly.
                Rep_Auto_News_Class auto_News_Class = myContainer.Resolve<Rep_Auto_News_Class>();
                // Class lists are fetched with argument 10 for the picture-set index, and the same
                // list feeds the title loop and the view model.
                List<Auto_News_Class> Auto_News_Class_L = auto_News_Class.Sele_Auto_News_Class_Pid(10);

                myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();
                Rep_Auto_News auto_News = myContainer.Resolve<Rep_Auto_News>();

                myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                Rep_Auto_Sys_Config repauto_config2 = myContainer.Resolve<Rep_Auto_Sys_Config>();
                Auto_Sys_Config auto_config = repauto_config2.Sele_Config();

                // This is the default list name, used as the page title unless the loop below
                // finds a matching class.
                ViewData["News_Class_Name_list"] = "香车美女|汽车美女图库";

                // Page and search are fixed at 1 and "", so this branch always rebuilds the first
                // unfiltered page.
                int pages = 1;
                string search = "";
                ViewData["News_Class_ID"] = "";


                // News_Class_ID is set to "" just above, so the name changes only if a class ID
                // prints as "". Otherwise the default title text stays.
                for (int k = 0; k < Auto_News_Class_L.Count; k++)
                {
                    // Both sides are compared as text, so a match needs a class whose ID prints
                    // exactly as News_Class_ID.
                    if (ViewData["News_Class_ID"].ToString() == Auto_News_Class_L[k].News_Class_ID.ToString())
                    {
                        ViewData["News_Class_Name_list"] = Auto_News_Class_L[k].News_Class_Name;
                    }
                }
                int recordCount = 0;
                // recordCount comes back by ref as the total number of matches, and the pager uses
                // it below.
                List<Auto_News> Auto_News_list = auto_News.Sele_Table_photo_List(search, "", out recordCount, pages, 32);
                // The picture-set view model takes the class list and the first page of items.
                View_Mode_Tupian_Index view_photo_index1 = new View_Mode_Tupian_Index(Auto_News_Class_L, Auto_News_list);
                ViewData["mypage"] = "";
                // mypage_type "0" is the single-field filter passed to the pager for the
                // unfiltered list.
                string mypage_type = "0";
                if (auto_config.If_Domain)
                {
                    // This stage uses mypage, not mypage2, with 32 items a page, matching the page
                    // size of the listing call above.
                    ViewData["mypage"] = repauto_public.mypage("/list", mypage_type, recordCount, pages, 32);
                }
                else
                {
                    ViewData["mypage"] = repauto_public.mypage("/tupian/list", mypage_type, recordCount, pages, 32);
                }
                // The breadcrumb links to /tupian/ regardless of If_Domain.
                ViewData["soltato_position"] = "<div><a href=\"" + auto_config.Site_Domain + "\">" + auto_config.Site_Name + "</a> &gt; <a target=\"_self\" href=\"/tupian/\">图片</a></div>";
                // The title is the list name followed by _ and the site name.
                ViewData["title"] = ViewData["News_Class_Name_list"].ToString() + "_" + auto_config.Site_Name;

                // Picture-set cache keys use the tupian_index_ prefix.
                repauto_public.Set_Cach(view_photo_index1, "tupian_index_view");
                repauto_public.Set_Cach(ViewData["News_Class_Name_list"], "tupian_index_News_Class_Name_list");
                repauto_public.Set_Cach(ViewData["News_Class_ID"], "tupian_index_News_Class_ID");
                repauto_public.Set_Cach(ViewData["mypage"], "tupian_index_mypage");
                repauto_public.Set_Cach(ViewData["soltato_position"], "tupian_index_soltato_position");
                repauto_public.Set_Cach(ViewData["title"], "tupian_index_title");
                tx_content = "<script>BeginTrans('恭喜，图集首页更新成功,本窗口三秒后关闭!!');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                Thread.Sleep(3000);
                Response.Write("<script>window.opener=null;window.close();</script>");
                Response.Flush();
                Response.Close();
            }
            else if (id == "tg_index")
            {
                // Seven pairs are registered for the group-buy stage, including the area, city and
                // configuration repositories that this branch resolves through their interfaces.
                myContainer.RegisterType<IRep_Auto_I_Tg_BM, Rep_Auto_I_Tg_BM>();
                myContainer.RegisterType<IRep_Auto_Car_Tg, Rep_Auto_Car_Tg>();
                myContainer.RegisterType<IRep_Auto_I_Tg_Car, Rep_Auto_I_Tg_Car>();
                myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                myContainer.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                myContainer.RegisterType<IRep_Auto_City, Rep_Auto_City>();
                myContainer.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();

                // This branch resolves through the registered interfaces, unlike most branches,
                // which resolve the concrete classes.
                IRep_Auto_Area repauto_area = myContainer.Resolve<IRep_Auto_Area>();
                IRep_Auto_City repauto_city = myContainer.Resolve<IRep_Auto_City>();

                IRep_Auto_Sys_Config repauto_config = myContainer.Resolve<IRep_Auto_Sys_Config>();
                IRep_Auto_I_Tg_BM auto_BM = myContainer.Resolve<IRep_Auto_I_Tg_BM>();
                // The group-buy, group-buy car and brand repositories are still resolved by
                // concrete class, while area, city, configuration and the BM repository come
                // through their interfaces.
                Rep_Auto_Car_Tg auto_Tg = myContainer.Resolve<Rep_Auto_Car_Tg>();
                Rep_Auto_I_Tg_Car auto_I_Tg_Car = myContainer.Resolve<Rep_Auto_I_Tg_Car>();
                Rep_Auto_Car_Brand auto_Car_Brand = myContainer.Resolve<Rep_Auto_Car_Brand>();

                // Two configuration calls are made: Sele_Config for the site name and phone, and
                // Sele_Area_Config for the area ID used in the dropdown.
                Auto_Sys_Config auto_config1 = repauto_config.Sele_Config();

                string areaid11 = repauto_config.Sele_Area_Config();
                // The configured area is mapped to its city, and every area of that city goes into
                // the dropdown.
                string cityid11 = repauto_area.Sele_city_ID(areaid11);
                var select1 = new SelectList(repauto_area.Sele_Area(cityid11), "Area_ID", "Name");
                ViewData["areas_name"] = "";
                ViewData["areas_name"] = repauto_public.Sele_Name(areaid11);
                string citename11 = "";
                citename11 = repauto_public.Sele_Name(areaid11);
                string Area1 = "";
                foreach (SelectListItem n in select1)
                {
                    if (n.Value == areaid11)
                    {
                        // The configured area's option is the one marked selected. Values are
                        // unquoted and the text is not encoded.
                        Area1 = Area1 + "<option value=" + n.Value + " selected=\"selected\">" + n.Text + "</option>";
                    }
                    else
                    {
                        Area1 = Area1 + "<option value=" + n.Value + ">" + n.Text + "</option>";
                    }
                }

                //团购
                List<Auto_Car_Tg> auto_Car_Tg1 = auto_Tg.Auto_Car_Tg_list(50);
                auto_I_Tg_Car.Auto_I_Tg_Car_list();
                List<Auto_Car_Brand> Auto_Car_Brand_List11 = new List<Auto_Car_Brand>();
                List<Auto_Car_Brand> Auto_Car_Brand_TempList1 = auto_Car_Brand.Sele_pid_Brand_Pin_Yin();
                List<string> Auto_Car_Brand_Second_List1 = new List<string>();
                // Each brand costs one group-buy car query, and Pid2 values are kept once each in
                // first-seen order.
                for (int i = 0; i < Auto_Car_Brand_TempList1.Count; i++)
                {
                    List<Auto_I_Tg_Car> Auto_I_Tg_Car_List1 = auto_I_Tg_Car.Auto_I_Tg_Car_Pid(Convert.ToInt32(Auto_Car_Brand_TempList1[i].Brand_ID));
                    if (Auto_I_Tg_Car_List1.Count > 0)
                    {
                        for (int j = 0; j < Auto_I_Tg_Car_List1.Count; j++)
                        {
                            if (!Auto_Car_Brand_Second_List1.Contains(Auto_I_Tg_Car_List1[j].Pid2.ToString()))
                            {
                                Auto_Car_Brand_Second_List1.Add(Auto_I_Tg_Car_List1[j].Pid2.ToString());
                            }
                        }
                    }
                }
                for (int i = 0; i < Auto_Car_Brand_Second_List1.Count; i++)
                {
                    // One brand entity is loaded per distinct Pid2 for the view model's brand
                    // list.
                    Auto_Car_Brand auto_Car_Brand1 = auto_Car_Brand.Get_Entity(Convert.ToInt32(Auto_Car_Brand_Second_List1[i].ToString()));
                    Auto_Car_Brand_List11.Add(auto_Car_Brand1);
                }
                string brandcode1 = "";
                for (int i = 0; i < Auto_Car_Brand_Second_List1.Count; i++)
                {
                    brandcode1 = brandcode1 + Auto_Car_Brand_Second_List1[i].ToString() + ",";
                }

                // ViewData Pid starts with the select's opening tag, and the options below are
                // appended to it as a growing string.
                ViewData["Pid"] = "<select id=\"Pid\" class=\"ksbm_sel\" name=\"Pid\">";

                List<SelectListItem> Auto_Car_Brand_Select_pid1 = auto_Car_Brand.Sele_I_Tg_Brand();
                for (int i = 0; i < Auto_Car_Brand_Select_pid1.Count; i++)
                {
                    // Item 0 is replaced by the "please choose" prompt with an empty value.
                    if (i == 0)
                    {
                        ViewData["Pid"] = ViewData["Pid"] + "<option value=\"\" selected=\"selected\">≡ 请选择品牌 ≡</option>";
                    }
                    else
                    {
                        // Items after the first are written with their own value and text,
                        // unencoded.
                        ViewData["Pid"] = ViewData["Pid"] + "<option value=\"" + Auto_Car_Brand_Select_pid1[i].Value + "\">" + Auto_Car_Brand_Select_pid1[i].Text + "</option>";
                    }
                }
                ViewData["Area"] = Area1;
                ViewData["City_ID"] = cityid11;
                // The title uses auto_config1's site name at both ends and the city label in the
                // middle.
                ViewData["title"] = auto_config1.Site_Name + "看团购_" + citename11 + "汽车团购_" + auto_config1.Site_Name;
                ViewData["keywords"] = citename11 + "看车团," + citename11 + "汽车团购," + citename11 + "汽车团购报名";
                ViewData["description"] = auto_config1.Site_Name + "看车团打造" + citename11 + "购车价格最低，服务最好的汽车团购平台！省时 省心 省钱 省力！报名热线：" + auto_config1.Site_Tel;
                // The same two-argument view model as in site_index's group-buy stage.
                View_Mode_Tg_Index view_tg_index1 = new View_Mode_Tg_Index(auto_Car_Tg1, Auto_Car_Brand_List11);
                // These are the same tg_index_ keys that site_index writes, so either path
                // refreshes the same group-buy entries.
                repauto_public.Set_Cach(ViewData["Area"], "tg_index_Area");
                repauto_public.Set_Cach(ViewData["City_ID"], "tg_index_City_ID");
                repauto_public.Set_Cach(ViewData["title"], "tg_index_title");
                repauto_public.Set_Cach(ViewData["keywords"], "tg_index_keywords");
                repauto_public.Set_Cach(ViewData["description"], "tg_index_description");
                repauto_public.Set_Cach(ViewData["areas_name"], "tg_index_areas_name");
                repauto_public.Set_Cach(ViewData["Pid"], "tg_index_Pid");
                repauto_public.Set_Cach(view_tg_index1, "tg_index_view");
                // The success message comes after every tg_index_ key has been handed to Set_Cach.
                tx_content = "<script>BeginTrans('恭喜，团购首页更新成功,本窗口三秒后关闭!!');</script>";
                Response.Write(MvcHtmlString.Create(tx_content));
                Response.Flush();
                Thread.Sleep(3000);
                Response.Write("<script>window.opener=null;window.close();</script>");
                Response.Flush();
                // The connection closes after the closing script, and the action then returns
                // View().
                Response.Close();
            }
            // Usually reached after Response.Close, so the view result comes after the streamed
            // output has ended. For an unknown id it follows only the header and the opening
            // message.
            return View();
        }



    }
}
