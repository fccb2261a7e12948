/*
 * Picks the page for the site root from the request's host name. The host is looked up as a
 * company domain, and when an open company matches, its owner's login User_Type selects a used-car
 * listing, a vip page, a dealer page or a shangjia page, each filled with ViewData strings and an
 * entity model. With no matching company, or a User_Type outside those branches, the portal home
 * page is returned instead, from cache entries or by filling a View_Mode_Index. A Unity container
 * created inside each call supplies every repository. The site configuration read at the start
 * feeds titles, phone numbers and link styles on all paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;

namespace SeldaNor.Controllers
{
  /// <summary>
  /// Controller with one action and no fields, so every repository and value it uses is created
  /// inside Index for the current request.
  /// </summary>
  public  class homeController : System.Web.Mvc.Controller
    {


        /// <summary>
        /// Returns one of four company views or the home view. Each company branch returns from
        /// inside itself. A missing company, or a login whose User_Type matches none of 7, 5, 6 or
        /// 3, reaches the home-page code at the end of the method.
        /// </summary>
        public ActionResult Index()
        {




            // The container lives only for this call. Every Resolve below names a concrete
            // repository class, so Unity constructs a new instance for each call. The interface
            // registrations placed beside them map the same pairs.
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            IRep_Auto_Sys_Config Rep_Auto_Sys_Config = container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Login Rep_Auto_Login = container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Info Rep_Auto_Company_Info = container.Resolve<Rep_Auto_Company_Info>();

           

            
            // Rebuilding a Uri from the full request URL yields its Host on its own, without
            // scheme, port or path. That host is the key for the company lookup two statements
            // below.
            System.Uri u = new System.Uri(Request.RequestContext.HttpContext.Request.Url.ToString());
            Auto_Sys_Config sc = new Auto_Sys_Config();
            // sc is read once here and shared by every branch for the site name, domain, area,
            // Site_400 number and the If_Domain link style. The object created on the line above
            // is simply replaced by this result.
            sc = Rep_Auto_Sys_Config.Sele_Config();

            // Matches the visitor's host name against stored company domains. A null result skips
            // every company branch and leads straight to the portal home page.
            Auto_Company_Info c = Rep_Auto_Company_Info.Sele_Company_Info_By_DNS(u.Host);


                if (c != null)
                {
                    // Only companies with If_Open set get a storefront. A matched company without
                    // it takes the redirect in the else branch below.
                    if (c.If_Open == true)
                    {
                        // ss starts as the owner's id in text form. The branches for User_Type 5,
                        // 6 and 3 use it unchanged as the company key in link paths and in
                        // Convert.ToInt32 calls. Only the User_Type 7 branch rewrites it into an
                        // underscore-separated argument string.
                        string ss = c.User_ID.ToString();
                        // The owner's login record decides the page layout through User_Type.
                        // Later branches also read its Area_ID for the area name used in generated
                        // titles.
                        Auto_Login model = Rep_Auto_Login.Sele_by_ID(Convert.ToInt32(ss));
                        // User_Type 7 renders the used-car listing for this company through
                        // ~/views/ershou/c.cshtml and returns from inside the block.
                        if (model.User_Type == 7)
                        {
                            // This branch resolves its own repositories, including second
                            // instances of the config, company and login repositories. It reads
                            // the site configuration again into sc2, and everything below in the
                            // branch uses sc2 rather than sc.
                            container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                            IRep_Auto_Public Rep_Auto_Public = container.Resolve<Rep_Auto_Public>();

                            container.RegisterType<IRep_Tools, Rep_Tools>();
                            IRep_Tools Rep_Tools = container.Resolve<Rep_Tools>();
                            container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                            IRep_Auto_Sys_Config Rep_Auto_Sys_Config2 = container.Resolve<Rep_Auto_Sys_Config>();
                            Auto_Sys_Config sc2 = new Auto_Sys_Config();
                            sc2 = Rep_Auto_Sys_Config2.Sele_Config();
                            container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                            IRep_Auto_Company_Info Rep_Auto_Company_Info2 = container.Resolve<Rep_Auto_Company_Info>();
                            container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
                            IRep_Auto_Login Rep_Auto_Login2 = container.Resolve<Rep_Auto_Login>();
                            container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
                            IRep_Auto_Person Rep_Auto_Person = container.Resolve<Rep_Auto_Person>();
                            Auto_Company_Info c2 = new Auto_Company_Info();
                            container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
                            IRep_Auto_2car Rep_Auto_2car = container.Resolve<Rep_Auto_2car>();
                            container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                            IRep_Auto_Area Rep_Auto_Area = container.Resolve<Rep_Auto_Area>();
                            Auto_Login model2 = new Auto_Login();
                            Auto_Person person = new Auto_Person();
                            // Normalises ss into four underscore fields: id, a flag, an order key
                            // and a page number. An empty value becomes all zeros, and a value
                            // without an underscore gains three zero fields. For ss = "123" this
                            // yields "123_0_0_0", so the reads of b[0] to b[3] find four entries.
                            if (ss == null || ss == "")
                            {
                                ss = "0_0_0_0";
                            }
                            else if (ss.IndexOf('_') < 0)
                            {
                                ss = ss + "_0_0_0";
                            }
                            string[] a = new string[1] { "_" };
                            // RemoveEmptyEntries drops blank fields, so "123__0_0" would split
                            // into three parts. Both normalised forms above split into exactly
                            // four.
                            string[] b = ss.Split(a, StringSplitOptions.RemoveEmptyEntries);
                            int id = 0;
                            // Each field is copied to ViewData and to a local only when it is not
                            // "0"; otherwise the defaults set just before it stay. With
                            // "123_0_0_0", User_ID becomes "123", id 123, If_Pin_Gu "0", orderby
                            // "0" and pages 1.
                            ViewData["User_ID"] = "0";
                            if (b[0].ToString() != "0")
                            {
                                ViewData["User_ID"] = b[0].ToString();
                                id = Convert.ToInt32(b[0].ToString());
                            }
                            string ifp = "0";
                            ViewData["If_Pin_Gu"] = "0";
                            // The flag counts only when it is exactly "1"; any other non-zero text
                            // also leaves If_Pin_Gu at "0". When set, both ViewData and ifp
                            // receive the string "true", and ifp is what the list query receives.
                            if (b[1].ToString() != "0" && b[1].ToString() == "1")
                            {
                                ViewData["If_Pin_Gu"] = "true";
                                ifp = "true";
                            }
                            string order = "0";
                            ViewData["orderby"] = "0";
                            if (b[2].ToString() != "0")
                            {
                                ViewData["orderby"] = b[2].ToString();
                                order = b[2].ToString();
                            }
                            int pages = 1;
                            ViewData["pages"] = 1;
                            if (b[3].ToString() != "0")
                            {
                                ViewData["pages"] = b[3].ToString();
                                // Convert.ToInt32 throws FormatException if the fourth field is
                                // not numeric. A field of "0" keeps page 1.
                                pages = Convert.ToInt32(b[3].ToString());
                            }

                            // Company, person and login are all fetched by the same id, taken from
                            // the first field.
                            c2 = Rep_Auto_Company_Info2.Sele_entity(id);
                            person = Rep_Auto_Person.Gete_Entity(id);
                            model2 = Rep_Auto_Login2.Sele_by_ID(id);
                            // The memo is passed through Rep_Tools.stripHtml. If it is then longer
                            // than 150 characters, it is cut to its first 149 plus "...". A
                            // 200-character memo becomes 152 characters, while one of exactly 150
                            // is kept whole.
                            c2.Company_Memo = Rep_Tools.stripHtml(c2.Company_Memo);
                            if (c2.Company_Memo.Length > 150)
                            {
                                c2.Company_Memo = c2.Company_Memo.Substring(0, 149) + "...";
                            }

                            int all_count = 0;


                            // Fetches one page of this company's used cars with page size 10,
                            // passing ifp and order through. The count across all pages comes back
                            // in all_count.
                            List<Auto_2car> list_2car = Rep_Auto_2car.Sele_Table_2car_Company_List(id.ToString(), ifp, order, out all_count, pages, 10);

                            // other holds the first three fields without the page number, for
                            // example "123_0_0". It goes to mypage together with the total, the
                            // current page and the page size.
                            string other = b[0].ToString() + "_" + b[1].ToString() + "_" + b[2].ToString();

                            ViewData["all_count"] = all_count;
                            // Ceiling of all_count / 10: 25 gives 3, 30 gives 3 and 0 gives 0. The
                            // divisor matches the page size 10 passed to the list query and the
                            // pager.
                            ViewData["all_page"] = all_count % 10 == 0 ? all_count / 10 : all_count / 10 + 1;

                            // If_Domain selects the base path given to mypage: "/index" when set,
                            // "/ershou/company" otherwise.
                            if (sc2.If_Domain == true)
                            {
                             ViewData["mypage"] = Rep_Auto_Public.mypage("/index", other, all_count, pages, 10);
                            }
                            else
                            {
                             ViewData["mypage"] = Rep_Auto_Public.mypage("/ershou/company", other, all_count, pages, 10);
                 
                            }

                            // Side data for the page: flagged used cars from the call with
                            // arguments true and 4, and area_name, which Rep_Auto_Public.Sele_Name
                            // looks up by sc2.Area_ID.
                            List<Auto_2car> list_2car_good = Rep_Auto_2car.Get_Auto_2car_list_good(true, 4);
                            Auto_Area area = Rep_Auto_Area.Get_Entity(sc2.Area_ID);
                            string area_name = "";
                            area_name = Rep_Auto_Public.Sele_Name(sc2.Area_ID);
                            if (sc2.If_Domain == true)
                            {
                                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + sc2.Site_Domain.Replace("www.", "ershou.") + "\">" + area_name + "二手车</a> > <a href=\"#\">" + c2.Company_Name + "</a></div>";
                            }
                            else
                            {
                                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + area_name + "二手车</a> > <a href=\"#\">" + c2.Company_Name + "</a></div>";
                            }

                            // Title, keywords and description are built from company fields and
                            // sc2.Site_Name; an empty field simply leaves a gap in the text.
                            ViewData["title"] = "【" + c2.Company_Short_Name + "|" + c2.Company_Name + "|电话" + c2.Shou_Hou_Tel + "】_" + sc2.Site_Name;
                            ViewData["keywords"] = c2.Company_Name + "," + c2.Company_Short_Name + "," + c2.Address;
                            ViewData["description"] = "欢迎访问" + c2.Company_Short_Name+ "网店,您可以查看" + c2.Company_Name + "的二手车车源信息,本公司地址位于" + c2.Address + ",联系电话" + c2.Xiao_Shou_Tel;

                            // The view model bundles company, person, login, config and both car
                            // lists for ~/views/ershou/c.cshtml.
                            View_Mode_Ershou_Company vmec = new View_Mode_Ershou_Company(c2, person, model2, sc2, list_2car, list_2car_good);
                            this.Dispose();

                            return View("~/views/ershou/c.cshtml", vmec);
                        }
                        // User_Type 5 and 6 share one page family. The company's Theme_ID then
                        // selects the dealer layout for 4 and the vip layout for any other value.
                        if (model.User_Type == 5 || model.User_Type == 6)
                        {

                            if (c.Theme_ID != 4)
                            {
                                // The vip branch renders with the entity c from the host lookup as
                                // its model. It puts most page parts into ViewData as ready HTML
                                // strings.
                                container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                                container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                                container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                                container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
                                container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
                                container.RegisterType<IRep_Auto_News_Class, Rep_Auto_News_Class>();

                                IRep_Auto_News_Class Rep_Auto_News_Class = container.Resolve<Rep_Auto_News_Class>();
                                IRep_Auto_Area Rep_Auto_Area = container.Resolve<Rep_Auto_Area>();
                                IRep_Auto_Car_Brand Rep_Auto_Car_Brand = container.Resolve<Rep_Auto_Car_Brand>();
                                IRep_Auto_User_Company_Theme Rep_Auto_User_Company_Theme = container.Resolve<Rep_Auto_User_Company_Theme>();
                                IRep_Auto_News Rep_Auto_News = container.Resolve<Rep_Auto_News>();


                                // ss is still the plain owner id here, so it goes straight into
                                // link paths and into Convert.ToInt32 below.
                                ViewData["id"] = ss;
                                // News items come from Get_News with the arguments 5, ss and
                                // false. They are turned into list items in the loop below, after
                                // the link style is known.
                                List<Auto_News_Company> ancl = Rep_Auto_News.Get_News(5, ss, false);
                                // The banner holds four image links, one for each Pic_UrlN and
                                // Pic_UrlN_Path pair of the company, joined into a single HTML
                                // string.
                                string img = "<li><a href=" + c.Pic_Url1 + " target=\"_blank\"><img src=" + c.Pic_Url1_Path + " /></a></li><li><a href=" + c.Pic_Url2 + " target=\"_blank\"><img src=" + c.Pic_Url2_Path + " /></a></li><li><a href=" + c.Pic_Url3 + " target=\"_blank\"><img src=" + c.Pic_Url3_Path + " /></a></li><li><a href=" + c.Pic_Url4 + " target=\"_blank\"><img src=" + c.Pic_Url4_Path + " /></a></li>";
                                ViewData["Img"] = img;

                                string ss_news = "";

                                // The link style depends on the first label of the host. A first
                                // label of "vip" leaves is_bbs false, and links then come from
                                // Url.Action for the vip controller's shownews action. Any other
                                // first label sets is_bbs, and links use the relative form
                                // "../vip/{ss}/shownews/{newsId}". Split always returns at least
                                // one element, so tmp_bbs[0] exists even for a single-label host.
                                System.Uri u_bbs = new System.Uri(Request.Url.ToString());
                                string HOST_bbs = u_bbs.Host;
                                string[] tmp_bbs = HOST_bbs.Split('.');
                                bool is_bbs = false;
                                if (tmp_bbs[0] != "vip")
                                {
                                    is_bbs = true;
                                }


                                // Each news entry becomes a list item showing the short creation
                                // date and the long item name, linked according to is_bbs.
                                foreach (Auto_News_Company anc in ancl)
                                {
                                    if (is_bbs)
                                    {
                                        ss_news += "<li><span>" + anc.Auto_News.Create_Time.ToShortDateString() + "</span><a  target=\"_blank\" href=\"../vip/" + ss + "/shownews/" + anc.News_ID + "\">" + anc.Auto_News.Item_Name_Chang + "</a></li>";
                                    }
                                    else
                                    {
                                        ss_news += "<li><span>" + anc.Auto_News.Create_Time.ToShortDateString() + "</span><a  target=\"_blank\" href=\"" + Url.Action("shownews", "vip", new { comid = ss, newsid = anc.News_ID }) + "\">" + anc.Auto_News.Item_Name_Chang + "</a></li>";
                                    }
                                }

                                ViewData["news"] = ss_news;

                                string ss_huodong = "";

                                // The activity list comes from Get_News_No_Admin with 6, ss and
                                // true. Each item shows its picture and its short name, with the
                                // link form again chosen by is_bbs.
                                List<Auto_News_Company> ancl2 = Rep_Auto_News.Get_News_No_Admin(6, ss, true);
                                foreach (Auto_News_Company anc in ancl2)
                                {

                                    string pic = anc.Auto_News.Pic_Path;
                                    // Only an empty Pic_Path is replaced by the placeholder image.
                                    // A null Pic_Path is inserted as it is.
                                    if (anc.Auto_News.Pic_Path == "")
                                    {
                                        pic = "/Common/images/nopic.gif";
                                    }

                                    if (is_bbs)
                                    {
                                        ss_huodong += "<li><div class=\"imgbox\"><a target=\"_blank\" href=\"../vip/" + ss + "/shownews/" + anc.News_ID + "\" target=\"_blank\" ><img src=" + pic + " /></a></div><h3><a target=\"_blank\" href=\"/vip/" + ss + "/shownews/" + anc.News_ID + "\">" + anc.Auto_News.Item_Name_Duan + "</a></h3>";
                                    }
                                    else
                                    {
                                        ss_huodong += "<li><div class=\"imgbox\"><a target=\"_blank\" href=\"" + Url.Action("shownews", "vip", new { comid = ss, newsid = anc.News_ID }) + "\" target=\"_blank\" ><img src=" + pic + " /></a></div><h3><a target=\"_blank\" href=\"" + Url.Action("shownews", "vip", new { comid = ss, newsid = anc.News_ID }) + "\">" + anc.Auto_News.Item_Name_Duan + "</a></h3>";
                                    }
                                }

                                // The brand picture markup arrives ready-made from the company
                                // repository, given the owner id and the is_bbs link choice.
                                string id_brand_pic = Rep_Auto_Company_Info.Sele_Company_Vip_Brand(Convert.ToInt32(ss),is_bbs);


                                ViewData["brand_pic"] = id_brand_pic;
                                ViewData["huodong"] = ss_huodong;


                                // The theme row for c.Theme_ID supplies Theme_Path, which the view
                                // gets as ViewData["Url"].
                                Auto_User_Company_Theme uct = Rep_Auto_User_Company_Theme.Sele_Only_By_ID(c.Theme_ID);

                                ViewData["Url"] = uct.Theme_Path;
                                ViewData["sitename"] = sc.Site_Name;


                                // The area comes from the login's Area_ID rather than from the
                                // company, and its Name feeds the generated title and keywords.
                                Auto_Area a_area = Rep_Auto_Area.Get_Entity(model.Area_ID);

                                string brand_name = "";
                                string brand_pname = "";
                                // c.Brand is a comma-separated list of brand ids. Blank entries
                                // are skipped, so "12,,15," is read as 12 and 15, and a
                                // non-numeric entry throws FormatException. Each brand found adds
                                // its name plus "|" to brand_name, and its parent (Pid) adds its
                                // name plus "|" to brand_pname. An id without a record adds
                                // nothing to either. With 12 under parent A and 15 under parent B,
                                // brand_pname becomes "A|B|".
                                if (c.Brand != null)
                                {
                                    string[] array = c.Brand.Split(',');
                                    for (int i = 0; i < array.Length; i++)
                                    {


                                        if (array[i] != "")
                                        {
                                            Auto_Car_Brand l2c = Rep_Auto_Car_Brand.Sele_Brand_byID(Convert.ToInt32(array[i]));
                                            if (l2c != null)
                                            {
                                                brand_name += l2c.Brand_Name + "|";
                                            }
                                            else
                                            {
                                                brand_name += "";
                                            }


                                            // The parent lookup runs only when the brand itself
                                            // was found; otherwise l2c5 is null and nothing is
                                            // added.
                                            Auto_Car_Brand l2c5 = l2c != null ? Rep_Auto_Car_Brand.Sele_Brand_byID(l2c.Pid) : null;
                                            if (l2c5 != null)
                                            {
                                                brand_pname += l2c5.Brand_Name + "|";
                                            }
                                            else
                                            {
                                                brand_pname += "";
                                            }
                                        }
                                    }
                                }




                                // A stored title, keywords or description is used when it is
                                // neither empty nor null. Otherwise the text is generated from the
                                // short name, the area name and the first parent brand.
                                // brand_pname.Split('|')[0] gives that parent, "A" for "A|B|", and
                                // an empty string when no brand matched, because splitting an
                                // empty string returns one empty element.
                                if (c.Title != "" && c.Title != null)
                                {
                                    ViewData["companytitle"] = c.Title;
                                }
                                else
                                {
                                    ViewData["companytitle"] = c.Company_Short_Name + brand_pname.Split('|')[0].ToString() + "4S店_" + a_area.Name + brand_pname.Split('|')[0] + "授权经销商_" + c.Company_Name + "_" + sc.Site_Name;
                                }
                                if (c.META_Keywords != "" && c.META_Keywords != null)
                                {
                                    ViewData["companykeywords"] = c.META_Keywords;
                                }
                                else
                                {
                                    ViewData["companykeywords"] = c.Company_Short_Name + "," + a_area.Name + brand_pname.Split('|')[0] + "授权4S经销商," + c.Company_Name;
                                }
                                if (c.META_Description != "" && c.META_Description != null)
                                {
                                    ViewData["companydescription"] = c.META_Description;
                                }
                                else
                                {
                                    // The generated description lists every brand name with the
                                    // "|" separators from brand_name, for example "n12|n15|".
                                    ViewData["companydescription"] = c.Company_Name + "是" + brand_pname.Split('|')[0].ToString() + "授权4S经销商,公司主营" + brand_name + "等全系列车款";
                                }


                                // With If_400 set, the sales number on c is replaced by
                                // sc.Site_400, a separator character and the company's Tel_400_1.
                                // Because c is the view model, the page shows this combined
                                // number.
                                if (c.If_400)
                                {
                                    c.Xiao_Shou_Tel = sc.Site_400 + "转" + c.Tel_400_1;
                                }



                                ViewData["sitename"] = sc.Site_Name;
                                ViewData["sitedomain"] = sc.Site_Domain;

                                // News classes are fetched with argument 14 and become menu links
                                // ending in "/news/{classId}_1". With If_Open set the links start
                                // with "/vip/{ss}"; otherwise they are relative to the current
                                // path.
                                List<Auto_News_Class> liacnc = Rep_Auto_News_Class.Sele_Auto_News_Class_Pid(14);
                                string a_news_class = "";

                                foreach (Auto_News_Class ancc in liacnc)
                                {
                                    if (c.If_Open)
                                    {
                                        a_news_class += "<li><a href=/vip/" + ss + "/news/" + ancc.News_Class_ID + "_1>" + ancc.News_Class_Name + "</a></li>";
                                    }
                                    else
                                    {
                                        a_news_class += "<li><a href=" + ss + "/news/" + ancc.News_Class_ID + "_1>" + ancc.News_Class_Name + "</a></li>";
                                    }
                                }

                                ViewData["news_class"] = a_news_class;

                                // Update_Dealer_Views is called with the owner id each time this
                                // page is built, before the news link is set and the view is
                                // returned.
                                Rep_Auto_Company_Info.Update_Dealer_Views(Convert.ToInt32(ss));

                                // news_url is relative. With If_Domain set, open companies get
                                // "../vip/{ss}/news/15_1" and others "../{ss}/news/15_1". Without
                                // If_Domain it is always the vip form.
                                if (sc.If_Domain == true)
                                {

                                    if (c.If_Open)
                                    {
                                        ViewData["news_url"] = "../vip/" + ss + "/news/15_1";
                                    }
                                    else
                                    {
                                        ViewData["news_url"] = "../" + ss + "/news/15_1";
                                    }

                                }
                                else
                                {
                                    ViewData["news_url"] = "../vip/" + ss + "/news/15_1";
                                }


                                // The vip view receives the looked-up entity c, including any
                                // sales number replaced above.
                                return View("~/views/vip/index.cshtml", c);
                            }
                            else
                            {

                                // Dealer layout for Theme_ID 4. The company is reloaded by owner
                                // id into c4, which supplies the phones, banner, car and price
                                // lists and the titles built below.
                                container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                                container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                                container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();

                                container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                                container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
                                container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
                                container.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
                                container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
                                container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
                                container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                                container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
                                container.RegisterType<IRep_Auto_Di_Pan, Rep_Auto_Di_Pan>();
                                container.RegisterType<IRep_Auto_Che_Sheng, Rep_Auto_Che_Sheng>();

                                IRep_Auto_Che_Sheng Rep_Auto_Che_Sheng = container.Resolve<Rep_Auto_Che_Sheng>();
                                IRep_Auto_Di_Pan Rep_Auto_Di_Pan = container.Resolve<Rep_Auto_Di_Pan>();
                                IRep_Auto_Area Rep_Auto_Area = container.Resolve<Rep_Auto_Area>();
                                IRep_Auto_Company_Message Rep_Auto_Company_Message = container.Resolve<Rep_Auto_Company_Message>();
                                IRep_Auto_Can_Shu Rep_Auto_Can_Shu = container.Resolve<Rep_Auto_Can_Shu>();
                                IRep_Auto_Car_Price Rep_Auto_Car_Price = container.Resolve<Rep_Auto_Car_Price>();
                                IRep_Auto_News Rep_Auto_News = container.Resolve<Rep_Auto_News>();
                                IRep_Auto_Company_Worker Rep_Auto_Company_Worker = container.Resolve<Rep_Auto_Company_Worker>();
                                IRep_Auto_Car_Brand Rep_Auto_Car_Brand = container.Resolve<Rep_Auto_Car_Brand>();
                                IRep_Auto_User_Company_Theme Rep_Auto_User_Company_Theme = container.Resolve<Rep_Auto_User_Company_Theme>();


                                Auto_Company_Info c4 = Rep_Auto_Company_Info.Sele_entity(Convert.ToInt32(ss));
                                Auto_User_Company_Theme uct = Rep_Auto_User_Company_Theme.Sele_Only_By_ID(c4.Theme_ID);

                                // With If_400 set, both the sales and after-sales numbers on c4
                                // become sc.Site_400 joined to the first and second extensions.
                                if (c4.If_400)
                                {
                                    c4.Xiao_Shou_Tel = sc.Site_400 + "转" + c4.Tel_400_1;
                                    c4.Shou_Hou_Tel = sc.Site_400 + "转" + c4.Tel_400_2;


                                }
                                ViewData["sitename"] = sc.Site_Name;
                                ViewData["Url"] = uct.Theme_Path;



                                // Same host test as in the vip branch, but keyed on a first label
                                // of "dealer". Any other first label sets is_bbs, and the links
                                // below then become root paths starting with "/dealer/".
                                System.Uri u_bbs = new System.Uri(Request.Url.ToString());
                                string HOST_bbs = u_bbs.Host;
                                string[] tmp_bbs = HOST_bbs.Split('.');
                                bool is_bbs = false;
                                if (tmp_bbs[0] != "dealer")
                                {
                                    is_bbs = true;
                                }


                                string brand_name = "";
                                string series_name = "";
                                string man_name = "";

                                // c4.Car holds comma-separated ids that are grouped into brand
                                // blocks. The list is processed only when a comma appears after
                                // the first character, so a lone "7" renders nothing while "7,"
                                // renders one entry. Each id is resolved three levels up: l2c is
                                // the entry, l2c2 its parent and l2c3 the parent's parent.
                                if (c4.Car != null)
                                {
                                    if (c4.Car.IndexOf(',') > 0)
                                    {
                                        string[] array = c4.Car.Split(',');
                                        for (int i = 0; i < array.Length; i++)
                                        {
                                            if (array[i] != "")
                                            {
                                                Auto_Car_Brand l2c = Rep_Auto_Car_Brand.Sele_Brand_byID(Convert.ToInt32(array[i]));

                                                Auto_Car_Brand l2c2 = Rep_Auto_Car_Brand.Sele_Brand_byID(l2c.Pid);

                                                Auto_Car_Brand l2c3 = Rep_Auto_Car_Brand.Sele_Brand_byID(l2c2.Pid);

                                                // Each entry is compared only with the previous one,
                                                // so ids must arrive grouped by parent and
                                                // grandparent. Entry 0 opens a dl with the
                                                // grandparent's logo and name plus an h3 for the
                                                // parent. A later entry with a new parent name
                                                // either closes the dl and opens a new one, when the
                                                // grandparent name changed too, or only adds a new
                                                // h3. An entry with the same parent name adds only
                                                // its link. The pairs G1/P1, G1/P2, G2/P3 yield two
                                                // dl blocks, the first with two headings.
                                                if (i == 0)
                                                {
                                                    brand_name = "<dl class=\"brand\"><dt><img title=" + l2c3.Brand_Name + " alt=" + l2c3.Brand_Name + " src=" + l2c3.Brand_Logo_Pic + " /><span title=" + l2c3.Brand_Name + ">" + l2c3.Brand_Name + "</span> </dt><dd>";

                                                    brand_name += "<h3 title=" + l2c2.Brand_Name + ">" + l2c2.Brand_Name + "</h3>";

                                                    // Every entry's link follows the same three-way
                                                    // choice: "/dealer/{ss}/car/{id}" when is_bbs is
                                                    // set, "../{ss}/car/{id}" when If_Domain is set, and
                                                    // "../dealer/{ss}/car/{id}" otherwise.
                                                    if (is_bbs)
                                                    {
                                                        brand_name += "<a title=" + l2c.Brand_Name + " href=\"/dealer/" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                    }
                                                    else
                                                    {
                                                        if (sc.If_Domain == true)
                                                        {
                                                            brand_name += "<a title=" + l2c.Brand_Name + " href=\"../" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                        }
                                                        else
                                                        {
                                                            brand_name += "<a title=" + l2c.Brand_Name + " href=\"../dealer/" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                        }
                                                    }
                                                    // series_name keeps the grandparent's name and
                                                    // man_name the parent's; later entries compare
                                                    // against these two.
                                                    series_name = l2c3.Brand_Name;
                                                    man_name = l2c2.Brand_Name;
                                                }
                                                else if (man_name != l2c2.Brand_Name)
                                                {
                                                    // A new grandparent is detected only inside the
                                                    // parent-changed branch, so a grandparent change
                                                    // with an unchanged parent name adds just a link.
                                                    if (series_name != l2c3.Brand_Name)
                                                    {
                                                        series_name = l2c3.Brand_Name;
                                                        man_name = l2c2.Brand_Name;
                                                        brand_name += "</dd></dl><dl class=\"brand\"><dt><img title=" + l2c3.Brand_Name + " alt=" + l2c3.Brand_Name + " src=" + l2c3.Brand_Logo_Pic + " /><span title=" + l2c3.Brand_Name + ">" + l2c3.Brand_Name + "</span> </dt><dd>";
                                                        brand_name += "<h3 title=" + l2c2.Brand_Name + ">" + l2c2.Brand_Name + "</h3>";


                                                        if (is_bbs)
                                                        {
                                                            brand_name += "<a title=" + l2c.Brand_Name + " href=\"/dealer/" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                        }
                                                        else
                                                        {
                                                            if (sc.If_Domain == true)
                                                            {

                                                                brand_name += "<a title=" + l2c.Brand_Name + " href=\"../" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                            }
                                                            else
                                                            {
                                                                brand_name += "<a title=" + l2c.Brand_Name + " href=\"../dealer/" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        man_name = l2c2.Brand_Name;

                                                        brand_name += "<h3 title=" + l2c2.Brand_Name + ">" + l2c2.Brand_Name + "</h3>";

                                                        if (is_bbs)
                                                        {
                                                            brand_name += "<a title=" + l2c.Brand_Name + " href=\"/dealer/" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                        }
                                                        else
                                                        {
                                                            if (sc.If_Domain == true)
                                                            {
                                                                brand_name += "<a title=" + l2c.Brand_Name + " href=\"../" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                            }
                                                            else
                                                            {
                                                                brand_name += "<a title=" + l2c.Brand_Name + " href=\"../dealer/" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if(is_bbs)
                                                            {
                                                            brand_name += "<a title=" + l2c.Brand_Name + " href=\"/dealer/" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                            }
                                                        else
                                                        {
                                                    if (sc.If_Domain == true)
                                                    {
                                                        brand_name += "<a title=" + l2c.Brand_Name + " href=\"../" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                    }
                                                    else
                                                    {
                                                        brand_name += "<a title=" + l2c.Brand_Name + " href=\"../dealer/" + ss + "/car/" + l2c.Brand_ID + "\">" + l2c.Brand_Name + "</a> ";
                                                    }
                                                        }
                                                }
                                            }
                                        }
                                        // Closes the last dl opened in the loop, once, after all
                                        // entries.
                                        brand_name += "</dd></dl>";
                                    }


                                }




                                // Staff items come from the worker list for the owner id, and
                                // every worker field is HTML- or attribute-encoded before
                                // insertion.
                                string ss_people = "";

                                List<Auto_Company_Worker> acwl = Rep_Auto_Company_Worker.Get_List_By_ID(Convert.ToInt32(ss));
                                foreach (Auto_Company_Worker acw in acwl)
                                {
                                    ss_people += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(acw.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(acw.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(acw.Name) + "</p><p>" + HttpUtility.HtmlEncode(acw.Tel) + "</p><p>" + HttpUtility.HtmlEncode(acw.Worker_Name) + "</p></li>";
                                }
                                // The banner is built here from c4's four picture pairs, in the
                                // same shape as the vip banner but with a div wrapper per image.
                                ViewData["light"] = "<li><div class=\"pic\"><a target=\"_blank\" href=\"" + c4.Pic_Url1 + "\"><img src=" + c4.Pic_Url1_Path + "></a></div></li><li><div class=\"pic\"><a  target=\"_blank\" href=\"" + c4.Pic_Url2 + "\"><img src=" + c4.Pic_Url2_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + c4.Pic_Url3 + "\"><img src=" + c4.Pic_Url3_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + c4.Pic_Url4 + "\"><img src=" + c4.Pic_Url4_Path + "></a></div></li>";

                                ViewData["valuer_view"] = ss_people;


                                // The news, price and online-question links follow the same
                                // three-way choice as the brand links.
                                if (is_bbs)
                                {
                                    ViewData["news_url"] = "/dealer/" + ss + "/news/15_1";
                                    ViewData["tuijian_url"] = "/dealer/" + ss + "/price";
                                    ViewData["gouche_url"] = "/dealer/" + ss + "/onlineqa/1";
                                }
                                else
                                {
                                    if (sc.If_Domain == true)
                                    {
                                        ViewData["news_url"] = "../" + ss + "/news/15_1";
                                        ViewData["tuijian_url"] = "../" + ss + "/price";
                                        ViewData["gouche_url"] = "../" + ss + "/onlineqa/1";
                                    }
                                    else
                                    {
                                        ViewData["news_url"] = "../dealer/" + ss + "/news/15_1";
                                        ViewData["tuijian_url"] = "../dealer/" + ss + "/price";
                                        ViewData["gouche_url"] = "../dealer/" + ss + "/onlineqa/1";
                                    }
                                }
                                // Dates are written as month-day without zero padding, for example
                                // 3-7. Links for hosts other than the is_bbs case come from
                                // Url.Action with key_style as the controller: "dealer" when
                                // c4.Theme_ID is 4 and "vip" otherwise.
                                List<Auto_News_Company> anl = Rep_Auto_News.Get_Any_News_Good(ss.ToString(), false, 6);


                                string new_list = "";

                                string key_style = "";

                                if (c4.Theme_ID == 4) { key_style = "dealer"; } else { key_style = "vip"; }
                                foreach (Auto_News_Company an in anl)
                                {
                                    if (is_bbs)
                                    {
                                        new_list += "<li><span>" + an.Auto_News.Create_Time.Month + "-" + an.Auto_News.Create_Time.Day + "</span><a href=\"/dealer/" + ss + "/shownews/" + an.News_ID + "\">" + an.Auto_News.Item_Name_Chang + "</a></li>";
                                    }
                                    else
                                    {
                                        new_list += "<li><span>" + an.Auto_News.Create_Time.Month + "-" + an.Auto_News.Create_Time.Day + "</span><a href=\"" + Url.Action("shownews", key_style, new { comid = ss, newsid = an.News_ID }) + "\">" + an.Auto_News.Item_Name_Chang + "</a></li>";
                                    }
                                }

                                ViewData["news_list"] = new_list;
                                ViewData["brand_list"] = brand_name;



                                // Price rows for the owner are fetched with true and 4. For each
                                // row, the Can_Shu, Di_Pan and Che_Sheng records are loaded by
                                // Car_ID and the brand by Brand_ID.
                                List<Auto_Car_Price> acpl = Rep_Auto_Car_Price.Get_Any_Price(Convert.ToInt32(ss), true, 4);

                                string price_list = "";


                                foreach (Auto_Car_Price acp in acpl)
                                {
                                    Auto_Can_Shu can_shu = Rep_Auto_Can_Shu.Get_Entity(acp.Car_ID);
                                    Auto_Di_Pan di_pan = Rep_Auto_Di_Pan.Get_Entity(acp.Car_ID);
                                    Auto_Car_Brand cb = Rep_Auto_Car_Brand.Sele_Brand_byID(acp.Brand_ID);
                                    Auto_Che_Sheng cs = Rep_Auto_Che_Sheng.Get_Entity(acp.Car_ID);

                                    // A row is rendered only when its Can_Shu record exists. Links
                                    // are absolute under c4.Erji_Dns when c4.If_Open is set;
                                    // otherwise they are relative, with or without the dealer
                                    // segment depending on If_Domain.
                                    if (can_shu != null)
                                    {
                                        if (c4.If_Open)
                                        {
                                            price_list += "<li class=\"list-item\"><div class=\"imgbox120\"><a href=\"" + c4.Erji_Dns + "/dealer/" + c4.User_ID + "/cars/" + can_shu.Car_ID + "\"><img src=" + cb.Url4 + " alt=" + can_shu.车型名称 + " /></a></div><div class=\"list-item-content\"><div class=\"list-item-content-title\"><a href=\"" + c4.Erji_Dns + "/dealer/" + c4.User_ID + "/cars/" + can_shu.Car_ID + "\">" + can_shu.车型名称 + "</a></div><div class=\"list-item-content-meta\"><span>指导价：" + acp.Car_Price + "万元</span><span>本店价：<em>" + acp.Dealer_Price + "万元</em></span><span>发动机：" + can_shu.发动机 + "</span><span>驱动方式：" + di_pan.驱动方式 + "</span><span>级别：" + can_shu.级别 + "</span><span>车身结构：" + cs.车身结构 + "</span></div></div><span class=\"list-item-block\"><a class=\"abtn_arrow_blue_r\" href=\"" + c4.Erji_Dns + "/dealer/" + c4.User_ID + "/inquerys/" + can_shu.Brand_ID + "\"><em>询问底价</em></a><br /><a class=\"abtn_arrow_blue_r\" href=\"" + c4.Erji_Dns + "/dealer/" + c4.User_ID + "/drives/" + can_shu.Brand_ID + "\"><em>申请试驾</em></a></span></li>";
                                        }
                                        else
                                        {
                                            if (sc.If_Domain == true)
                                            {
                                                price_list += "<li class=\"list-item\"><div class=\"imgbox120\"><a href=\"../" + ss + "/cars/" + can_shu.Car_ID + "\"><img src=" + cb.Url4 + " alt=" + can_shu.车型名称 + " /></a></div><div class=\"list-item-content\"><div class=\"list-item-content-title\"><a href=\"../" + ss + "/cars/" + can_shu.Car_ID + "\">" + can_shu.车型名称 + "</a></div><div class=\"list-item-content-meta\"><span>指导价：" + acp.Car_Price + "万元</span><span>本店价：<em>" + acp.Dealer_Price + "万元</em></span><span>发动机：" + can_shu.发动机 + "</span><span>驱动方式：" + di_pan.驱动方式 + "</span><span>级别：" + can_shu.级别 + "</span><span>车身结构：" + cs.车身结构 + "</span></div></div><span class=\"list-item-block\"><a class=\"abtn_arrow_blue_r\" href=\"../" + ss + "/inquerys/" + can_shu.Brand_ID + "\"><em>询问底价</em></a><br /><a class=\"abtn_arrow_blue_r\" href=\"../" + ss + "/drives/" + can_shu.Brand_ID + "\"><em>申请试驾</em></a></span></li>";
                                            }
                                            else
                                            {
                                                price_list += "<li class=\"list-item\"><div class=\"imgbox120\"><a href=\"../dealer/" + ss + "/cars/" + can_shu.Car_ID + "\"><img src=" + cb.Url4 + " alt=" + can_shu.车型名称 + " /></a></div><div class=\"list-item-content\"><div class=\"list-item-content-title\"><a href=\"../dealer/" + ss + "/cars/" + can_shu.Car_ID + "\">" + can_shu.车型名称 + "</a></div><div class=\"list-item-content-meta\"><span>指导价：" + acp.Car_Price + "万元</span><span>本店价：<em>" + acp.Dealer_Price + "万元</em></span><span>发动机：" + can_shu.发动机 + "</span><span>驱动方式：" + di_pan.驱动方式 + "</span><span>级别：" + can_shu.级别 + "</span><span>车身结构：" + cs.车身结构 + "</span></div></div><span class=\"list-item-block\"><a class=\"abtn_arrow_blue_r\" href=\"../dealer/" + ss + "/inquerys/" + can_shu.Brand_ID + "\"><em>询问底价</em></a><br /><a class=\"abtn_arrow_blue_r\" href=\"../dealer/" + ss + "/drives/" + can_shu.Brand_ID + "\"><em>申请试驾</em></a></span></li>";
                                            }
                                        }
                                    }
                                }

                                ViewData["pricelist"] = price_list;

                                string ss_ques = "";


                                // Question items show the encoded title. The encoded reply is
                                // added only when If_Ok is set.
                                List<Auto_Company_Message> acml = Rep_Auto_Company_Message.Get_Entity_List(Convert.ToInt32(ss), 5);

                                foreach (Auto_Company_Message acm in acml)
                                {
                                    ss_ques += "<li><p>" + HttpUtility.HtmlEncode(acm.Title) + "</p><div class=\"from\"> <span>" + sc.Site_Name + "网友 提问于</span> <q>" + acm.Create_Time + "</q></div>";
                                    if (acm.If_Ok)
                                    {
                                        ss_ques += "<div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(acm.Reply) + "</div></div></li>";
                                    }
                                }

                                ViewData["page_list"] = ss_ques;

                                // all_count comes from Dealer_Message_Count, separate from the 5
                                // passed to the list call above.
                                ViewData["all_count"] = Rep_Auto_Company_Message.Dealer_Message_Count(Convert.ToInt32(ss));


                                // Here brand and parent names are joined with no separator for the
                                // title text. Brands 12 and 15 under parents A and B give "n12n15"
                                // and "AB".
                                Auto_Area a_area = Rep_Auto_Area.Get_Entity(model.Area_ID);

                                string title_brand_name = "";
                                string title_brand_pname = "";
                                if (c4.Brand != null)
                                {
                                    string[] array = c4.Brand.Split(',');
                                    for (int i = 0; i < array.Length; i++)
                                    {
                                        if (array[i] != "")
                                        {
                                            Auto_Car_Brand l2c = Rep_Auto_Car_Brand.Sele_Brand_byID(Convert.ToInt32(array[i]));
                                            if (l2c != null)
                                            {
                                                title_brand_name += l2c.Brand_Name;
                                            }
                                            else
                                            {
                                                title_brand_name += "";
                                            }


                                            Auto_Car_Brand l2c5 = l2c != null ? Rep_Auto_Car_Brand.Sele_Brand_byID(l2c.Pid) : null;
                                            if (l2c5 != null)
                                            {
                                                title_brand_pname += l2c5.Brand_Name;
                                            }
                                            else
                                            {
                                                title_brand_pname += "";
                                            }
                                        }
                                    }
                                }



                                // Only an empty string falls back to generated text, so a null
                                // Title, META_Keywords or META_Description is stored in ViewData
                                // as null. When If_400 is set, the generated title and keywords
                                // use sc.Site_400 joined to Tel_400_1; otherwise they use the
                                // sales number.
                                if (c4.Title != "")
                                {
                                    ViewData["companytitle"] = c4.Title;
                                }
                                else if (c4.If_400)
                                {
                                    ViewData["companytitle"] = "【" + a_area.Name + title_brand_pname + title_brand_name + "4S店】" + c4.Company_Short_Name + title_brand_pname + "4S店地址_电话:" + sc.Site_400 + "转" + c4.Tel_400_1 + "_" + sc.Site_Name;
                                }
                                else
                                {
                                    ViewData["companytitle"] = "【" + a_area.Name + title_brand_pname + title_brand_name + "4S店】" + c4.Company_Short_Name + title_brand_pname + "4S店地址_电话:" + c4.Xiao_Shou_Tel + "_" + sc.Site_Name;
                                }
                                if (c4.META_Keywords != "")
                                {
                                    ViewData["companykeywords"] = c4.META_Keywords;
                                }
                                else if (c4.If_400)
                                {
                                    ViewData["companykeywords"] = c4.Company_Name + "," + c4.Company_Short_Name + "," + sc.Site_400 + "转" + c4.Tel_400_1 + "," + a_area.Name + title_brand_name + "4S店";
                                }
                                else
                                {
                                    ViewData["companykeywords"] = c4.Company_Name + "," + c4.Company_Short_Name + "," + c4.Xiao_Shou_Tel + "," + a_area.Name + title_brand_name + "4S店";
                                }
                                if (c4.META_Description != "")
                                {
                                    ViewData["companydescription"] = c4.META_Description;
                                }
                                else if (c4.If_400)
                                {
                                    ViewData["companydescription"] = c4.Company_Name + "提供" + a_area.Name + title_brand_name + "报价,优惠信息等。公司电话:" + sc.Site_400 + "转" + c4.Tel_400_1 + "，地址:" + c4.Address;
                                }
                                else
                                {
                                    ViewData["companydescription"] = c4.Company_Name + "提供" + a_area.Name + title_brand_name + "报价,优惠信息等。公司电话:" + c4.Xiao_Shou_Tel + "，地址:" + c4.Address;
                                }

                                ViewData["site_url"] = sc.Site_Domain;
                                // The view count is updated as in the vip branch. The dealer
                                // view's model is the entity c from the host lookup.
                                Rep_Auto_Company_Info.Update_Dealer_Views(Convert.ToInt32(ss));
                                this.Dispose();
                                return View("~/views/dealer/index.cshtml", c);
                            }
                        }
                        // User_Type 3 renders the shangjia page with c as its model. It uses the
                        // same helper repositories as the dealer branch, with links fixed to
                        // Url.Action on the shangjia controller.
                        if (model.User_Type == 3)
                        {
                            container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
                            container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                            container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
                            container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
                            container.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
                            container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
                            container.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
                            container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                            container.RegisterType<IRep_Auto_Di_Pan, Rep_Auto_Di_Pan>();
                            container.RegisterType<IRep_Auto_Che_Sheng, Rep_Auto_Che_Sheng>();
                            IRep_Auto_Che_Sheng Rep_Auto_Che_Sheng = container.Resolve<Rep_Auto_Che_Sheng>();
                            IRep_Auto_Di_Pan Rep_Auto_Di_Pan = container.Resolve<Rep_Auto_Di_Pan>();
                            IRep_Auto_Area Rep_Auto_Area = container.Resolve<Rep_Auto_Area>();
                            IRep_Auto_Company_Message Rep_Auto_Company_Message = container.Resolve<Rep_Auto_Company_Message>();
                            IRep_Auto_Can_Shu Rep_Auto_Can_Shu = container.Resolve<Rep_Auto_Can_Shu>();
                            IRep_Auto_Car_Price Rep_Auto_Car_Price = container.Resolve<Rep_Auto_Car_Price>();
                            IRep_Auto_News Rep_Auto_News = container.Resolve<Rep_Auto_News>();
                            IRep_Auto_Company_Worker Rep_Auto_Company_Worker = container.Resolve<Rep_Auto_Company_Worker>();
                            IRep_Auto_Car_Brand Rep_Auto_Car_Brand = container.Resolve<Rep_Auto_Car_Brand>();
                            IRep_Auto_User_Company_Theme Rep_Auto_User_Company_Theme = container.Resolve<Rep_Auto_User_Company_Theme>();

                            Auto_User_Company_Theme uct = Rep_Auto_User_Company_Theme.Sele_Only_By_ID(c.Theme_ID);

                            // With If_400 set, the sales and after-sales numbers on c, the view
                            // model, are replaced by sc.Site_400 joined to the two extensions.
                            if (c.If_400)
                            {
                                c.Xiao_Shou_Tel = sc.Site_400 + "转" + c.Tel_400_1;
                                c.Shou_Hou_Tel = sc.Site_400 + "转" + c.Tel_400_2;


                            }



                            ViewData["sitename"] = sc.Site_Name;
                            ViewData["Url"] = uct.Theme_Path;

                            // Staff items are built exactly as in the dealer branch, from the
                            // worker list for the owner id.
                            List<Auto_Company_Worker> acwl = Rep_Auto_Company_Worker.Get_List_By_ID(Convert.ToInt32(ss));
                            string ss_people = "";
                            foreach (Auto_Company_Worker acw in acwl)
                            {
                                ss_people += "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(acw.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(acw.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(acw.Name) + "</p><p>" + HttpUtility.HtmlEncode(acw.Tel) + "</p><p>" + HttpUtility.HtmlEncode(acw.Worker_Name) + "</p></li>";
                            }
                            ViewData["light"] = "<li><div class=\"pic\"><a target=\"_blank\" href=\"" + c.Pic_Url1 + "\"><img src=" + c.Pic_Url1_Path + "></a></div></li><li><div class=\"pic\"><a  target=\"_blank\" href=\"" + c.Pic_Url2 + "\"><img src=" + c.Pic_Url2_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + c.Pic_Url3 + "\"><img src=" + c.Pic_Url3_Path + "></a></div></li><li><div class=\"pic\"><a target=\"_blank\" href=\"" + c.Pic_Url4 + "\"><img src=" + c.Pic_Url4_Path + "></a></div></li>";

                            ViewData["valuer_view"] = ss_people;

                            // The highlighted item is fetched with true and 1. The loop rewrites
                            // ViewData["tuijian"] on each pass, so with several results the last
                            // one is shown, and an empty result sets it to "".
                            List<Auto_News_Company> anltui = Rep_Auto_News.Get_Any_News_Good(ss.ToString(), true, 1);
                            if (anltui.Count > 0)
                            {
                                foreach (Auto_News_Company anlui in anltui)
                                {
                                    ViewData["tuijian"] = "<h1 class=\"headingTle\"><a target=\"_blank\" href=\"" + Url.Action("shownews", "shangjia", new { comid = ss, newsid = anlui.News_ID }) + "\">" + anlui.Auto_News.Item_Name_Duan + "</a></h1>";
                                }
                            }
                            else
                            {
                                ViewData["tuijian"] = "";
                            }

                            // The news list uses short dates and Url.Action links to shownews on
                            // the shangjia controller for every host.
                            List<Auto_News_Company> anl = Rep_Auto_News.Get_Any_News_Good(ss.ToString(), false, 6);

                            string new_list = "";

                            string key_style = "shangjia";

                            foreach (Auto_News_Company an in anl)
                            {
                                new_list += "<li><span>" + an.Auto_News.Create_Time.Month + "-" + an.Auto_News.Create_Time.Day + "</span><a href=\"" + Url.Action("shownews", key_style, new { comid = ss, newsid = an.News_ID }) + "\">" + an.Auto_News.Item_Name_Chang + "</a></li>";
                            }

                            ViewData["news_list"] = new_list;


                            string ss_ques = "";

                            // Questions and the total count are built as in the dealer branch.
                            List<Auto_Company_Message> acml = Rep_Auto_Company_Message.Get_Entity_List(Convert.ToInt32(ss), 5);
                            foreach (Auto_Company_Message acm in acml)
                            {
                                ss_ques += "<li><p>" + HttpUtility.HtmlEncode(acm.Title) + "</p><div class=\"from\"> <span>" + sc.Site_Name + "网友 提问于</span> <q>" + acm.Create_Time + "</q></div>";
                                if (acm.If_Ok)
                                {
                                    ss_ques += "<div class=\"answer\"><div class=\"poptip\"> <span class=\"poptip-arrow poptip-arrow-top\"><em>◆</em><i>◆</i></span><strong>回复：</strong><br />" + HttpUtility.HtmlEncode(acm.Reply) + "</div></div></li>";
                                }
                            }

                            ViewData["page_list"] = ss_ques;

                            ViewData["all_count"] = Rep_Auto_Company_Message.Dealer_Message_Count(Convert.ToInt32(ss));

                            Auto_Area a_area = Rep_Auto_Area.Get_Entity(model.Area_ID);

                            string brand_name = "";
                            string brand_pname = "";
                            // Only the first non-empty brand id is read: break ends the loop after
                            // one Sele_Brand_Pid lookup for it and one for its Pid.
                            if (c.Brand != null && c.Brand != "")
                            {

                                string[] array = c.Brand.Split(',');
                                for (int i = 0; i < array.Length; i++)
                                {


                                    if (array[i] != "")
                                    {
                                        Auto_Car_Brand l2c = Rep_Auto_Car_Brand.Sele_Brand_Pid(Convert.ToInt32(array[i]));
                                        brand_name += l2c.Brand_Name;

                                        Auto_Car_Brand l2c2 = Rep_Auto_Car_Brand.Sele_Brand_Pid(l2c.Pid);
                                        brand_pname += l2c2.Brand_Name;
                                        break;
                                    }
                                }
                            }


                            // When a stored value is empty, the title and keywords fall back to
                            // the company name with either the Site_400 number plus extension or
                            // the sales number. The description fallback contains no phone and
                            // names only the site and the company.
                            if (c.Title != "")
                            {
                                ViewData["companytitle"] = c.Title;
                            }
                            else if (c.If_400)
                            {
                                ViewData["companytitle"] = c.Company_Name + "地址_电话:" + sc.Site_400 + "转" + c.Tel_400_1 + "_" + sc.Site_Name;
                            }
                            else
                            {
                                ViewData["companytitle"] = c.Company_Name + "地址_电话:" + c.Xiao_Shou_Tel + "_" + sc.Site_Name;
                            }
                            if (c.META_Keywords != "")
                            {
                                ViewData["companykeywords"] = c.META_Keywords;
                            }
                            else if (c.If_400)
                            {
                                ViewData["companykeywords"] = c.Company_Name + "," + c.Company_Short_Name + "," + sc.Site_400 + "转" + c.Tel_400_1;
                            }
                            else
                            {
                                ViewData["companykeywords"] = c.Company_Name + "," + c.Company_Short_Name + "," + c.Xiao_Shou_Tel;
                            }
                            if (c.META_Description != "")
                            {
                                ViewData["companydescription"] = c.META_Description;
                            }
                            else
                            {
                                ViewData["companydescription"] = sc.Site_Name + "提供" + c.Company_Name + "电话及地址," + c.Company_Name + "优惠信息等";
                            }

                            ViewData["site_url"] = sc.Site_Domain;
                            Rep_Auto_Company_Info.Update_Dealer_Views(Convert.ToInt32(ss));
                            this.Dispose();
                            return View("~/views/shangjia/index.cshtml", c);
                        }
                    }
                    else
                    {
                        // Closed companies are sent to the relative 404.html. The one-argument
                        // Response.Redirect also ends the response.
                        Response.Redirect("404.html");
                    }
                }

            
          

          

            // Home page. A cached view entry skips the whole build: both car lists and the view
            // come from their cache keys, and none of the repositories below are resolved.
            container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public Rep_Auto_Public2 = container.Resolve<Rep_Auto_Public>();

            if (Rep_Auto_Public2.Get_Cach("home_index_view") != null)
            {
                ViewData["car_list"] = Rep_Auto_Public2.Get_Cach("home_index_car_list");
                ViewData["new_car_list"] = Rep_Auto_Public2.Get_Cach("home_index_new_car_list");
                return View(Rep_Auto_Public2.Get_Cach("home_index_view"));
            }

            {
            // The uncached path fills View_Mode_Index through independent repository calls. The
            // recommended-model loop also needs Rep_Auto_Company_Info from the top of the method
            // and sc for its links.
            View_Mode_Index vmi = new View_Mode_Index();


            container.RegisterType<IRep_Auto_Friend_Link, Rep_Auto_Friend_Link>();
            container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
            container.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();
            container.RegisterType<IRep_Auto_Car_Price, Rep_Auto_Car_Price>();
            container.RegisterType<IRep_View_Model_Company_Entity, Rep_View_Model_Company_Entity>();
            container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            container.RegisterType<IRep_Auto_Special, Rep_Auto_Special>();
            container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            container.RegisterType<IRep_Auto_City, Rep_Auto_City>();
            container.RegisterType<IRep_Auto_Province, Rep_Auto_Province>();
            
            container.RegisterType<IRep_Auto_News_Company, Rep_Auto_News_Company>();

            IRep_Auto_News_Company Rep_Auto_News_Company = container.Resolve<Rep_Auto_News_Company>();
            IRep_Auto_Province Rep_Auto_Province = container.Resolve<Rep_Auto_Province>();
            IRep_Auto_City Rep_Auto_City = container.Resolve<Rep_Auto_City>();
            IRep_Auto_Area Rep_Auto_Area = container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Special Rep_Auto_Special = container.Resolve<Rep_Auto_Special>();
            IRep_Auto_2car Rep_Auto_2car = container.Resolve<Rep_Auto_2car>();
            IRep_View_Model_Company_Entity Rep_View_Model_Company_Entity = container.Resolve<Rep_View_Model_Company_Entity>();
            IRep_Auto_Car_Price Rep_Auto_Car_Price = container.Resolve<Rep_Auto_Car_Price>();
            IRep_Auto_Company_HR Rep_Auto_Company_HR = container.Resolve<Rep_Auto_Company_HR>();
            IRep_Auto_Sys_Wei_Bo Rep_Auto_Sys_Wei_Bo = container.Resolve<Rep_Auto_Sys_Wei_Bo>();
            IRep_Auto_News Rep_Auto_News = container.Resolve<Rep_Auto_News>();
            IRep_Auto_Car_Brand Rep_Auto_Car_Brand = container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Friend_Link Rep_Auto_Friend_Link = container.Resolve<Rep_Auto_Friend_Link>();


            vmi.areaname = Rep_Auto_Public2.Sele_Name(sc.Area_ID);
            // Nine brand groups, each fetched with the same first argument 9 and a different code
            // string, from "1" to "9".
            vmi.Auto_Car_Brand_jin_cou = Rep_Auto_Car_Brand.Sele_Brand_Good(9, "3");
            vmi.Auto_Car_Brand_zhong_xing = Rep_Auto_Car_Brand.Sele_Brand_Good(9, "4");
            vmi.Auto_Car_Brand_xiao_xing = Rep_Auto_Car_Brand.Sele_Brand_Good(9, "2");
            vmi.Auto_Car_Brand_hao_hua = Rep_Auto_Car_Brand.Sele_Brand_Good(9, "6");
            vmi.Auto_Car_Brand_zhong_da_xing = Rep_Auto_Car_Brand.Sele_Brand_Good(9, "5");
            vmi.Auto_Car_Brand_pao_che = Rep_Auto_Car_Brand.Sele_Brand_Good(9, "9");
            vmi.Auto_Car_Brand_mpv = Rep_Auto_Car_Brand.Sele_Brand_Good(9, "7");
            vmi.Auto_Car_Brand_suv = Rep_Auto_Car_Brand.Sele_Brand_Good(9, "8");
            vmi.Auto_Car_Brand_wei_xing = Rep_Auto_Car_Brand.Sele_Brand_Good(9, "1");
            vmi.list_Friend_Link = Rep_Auto_Friend_Link.Firend_Link_Index(2);



            vmi.Auto_Sys_Config = sc;


            // Each news block is fetched by a pair of numbers passed to the position-based
            // queries. Results from Sele_News_By_Position_ID_No_Jiaodian are materialised with
            // ToList where the field needs a list.
            vmi.Auto_News_jiao_dian = Rep_Auto_News.Sele_News_By_Position_ID(1,6);
            vmi.Auto_News_First = Rep_Auto_News.Sele_News_By_Position_ID_No_Jiaodian(2, 1);
            vmi.Auto_News_Second = Rep_Auto_News.Sele_News_By_Position_ID_No_Jiaodian(3,4).ToList<Auto_News_Postion>();
            vmi.Auto_Sys_Wei_Bo = Rep_Auto_Sys_Wei_Bo.Sele();
            ViewData["new_car_list"] = Rep_Auto_Car_Brand.Sele_Brand_first_Make_true();
            ViewData["car_list"] = Rep_Auto_Car_Brand.Sele_Brand_first();
            vmi.Auto_Company_HR = Rep_Auto_Company_HR.Sele_To_List(8);
            vmi.Auto_News_Company_News = Rep_Auto_News.Sele_Index_Company_News(8, 14);
            vmi.Auto_News_Huo_Dong = Rep_Auto_News.Sele_Index_Shang_Jia_Huo_Dong(8);
            vmi.Auto_News_Xiang_Che_Mei_Nv = Rep_Auto_News.Get_News_Class_If_Good(6, 11);


            // Builds the recommended-model list from the items returned for arguments 22 and 30,
            // keeping at most 10. Items without an Auto_News_Company record are skipped and not
            // counted, so fewer than 10 can remain. Each kept item is reloaded by News_ID and
            // decorated: Memo_Sum gets the company's short name, News_Key its phone and Link its
            // page address.
            List<Auto_News_Postion> liancp = Rep_Auto_News.Sele_News_By_Position_ID_No_Jiaodian(22, 30);
            List<Auto_News> liacn = new List<Auto_News>(10);
            foreach (Auto_News_Postion anp in liancp)
            {
                // The limit is checked before any lookup, so once 10 items are collected no
                // further repository calls are made.
                if (liacn.Count >= 10)
                {
                    break;
                }
                Auto_News_Company anc = Rep_Auto_News_Company.Get_Entity(anp.News_ID);
                if (anc != null)
                {
                    Auto_Company_Info c3 = Rep_Auto_Company_Info.Sele_entity(anc.Company_ID);
                    Auto_News acn = new Auto_News();
                    acn = Rep_Auto_News.Sele_entity_by_ID(anc.News_ID);

                    acn.Memo_Sum = c3.Company_Short_Name;

                    // The phone is sc.Site_400 joined to Tel_400_1 when If_400 is set, and the
                    // company's sales number otherwise.
                    if (c3.If_400)
                    {
                        acn.News_Key = sc.Site_400 + "转" + c3.Tel_400_1;
                    }
                    else
                    {
                        acn.News_Key = c3.Xiao_Shou_Tel;
                    }

                    // The company's own Erji_Dns is used when If_Open is set. Otherwise, with
                    // If_Domain, every "www" in the site domain is replaced by "dealer" for
                    // Theme_ID 4 or by "vip" for any other theme, then "/{User_ID}" is added.
                    // Without If_Domain, the link is the site domain plus "/dealer/{User_ID}" or
                    // "/vip/{User_ID}".
                    if (c3.If_Open)
                    {
                        acn.Link = c3.Erji_Dns;
                    }
                    else
                    {
                        if (sc.If_Domain)
                        {
                            if (c3.Theme_ID == 4)
                            {
                                acn.Link = sc.Site_Domain.Replace("www", "dealer") + "/" + c3.User_ID;
                            }
                            else
                            {
                                acn.Link = sc.Site_Domain.Replace("www", "vip") + "/" + c3.User_ID;
                            }
                        }
                        else
                        {
                            if (c3.Theme_ID == 4)
                            {
                                acn.Link = sc.Site_Domain + "/dealer/" + c3.User_ID;
                            }
                            else
                            {
                                acn.Link = sc.Site_Domain + "/vip/" + c3.User_ID;
                            }
                        }
                    }


                    liacn.Add(acn);
                }
            }

            vmi.Auto_News_Tui_Jian_Che_Xing = liacn;
            vmi.Auto_News_Zi_Jia_You = Rep_Auto_News.Sele_Index_News(6, 64, false);
            vmi.Auto_News_Shi_Ping_Tui_Jian = Rep_Auto_News.Sele_Index_News_Shi_ping(6,12, true);
            vmi.Auto_News_Shi_Jia_Ping_Ce = Rep_Auto_News.Sele_Index_Shi_jia_Ping_Ce(6, false);
            vmi.Auto_News_Xin_Che_Zi_Xun = Rep_Auto_News.Sele_Index_News(6,32, false);
            vmi.Auto_News_Xuan_Che_Dao_Gou = Rep_Auto_News.Sele_Index_Xuan_Che_Dao_Gou(6, false);
            vmi.Auto_News_Jing_Ying_Fang_Tan = Rep_Auto_News.Sele_Index_News(6,26, false);
            // FirstOrDefault leaves this field null when the query returns nothing; the same holds
            // for the other single-item fields filled this way.
            vmi.Auto_News_Index_Jing_Ying_Fang_Tan_Tui_Jian = Rep_Auto_News.Sele_Index_News(1, 26, true).FirstOrDefault();
            vmi.Auto_News_Che_Tan_Zi_Xun = Rep_Auto_News.Sele_Index_Che_Tan_Zi_Xun(7, true);

          

            vmi.View_Model_Company_Entity = Rep_View_Model_Company_Entity.Sele(60, true);
            vmi.List_Auto_2car_No_Top = Rep_Auto_2car.Get_Auto_2car_list(7);
            vmi.List_Auto_2car_Top = Rep_Auto_2car.Get_Auto_2car_list_good(true, 5);
            vmi.count_2car = Rep_Auto_2car.Sele_2car_All_Count();
            // The weekly count covers the seven days ending at this moment, with both bounds in
            // local time.
            vmi.count_week_2car = Rep_Auto_2car.Get_2Car_Count(System.DateTime.Now.AddDays(-7).ToLocalTime(), System.DateTime.Now.ToLocalTime());



            vmi.List_News_Yong_Che_Yang_Che = Rep_Auto_News.Sele_Index_News(6, 41, false);
            vmi.List_News_Qi_Che_Gai_Zhuang = Rep_Auto_News.Sele_Index_News(6, 42, false);
            vmi.List_News_Che_Zhu_Xue_Tang = Rep_Auto_News.Sele_Index_News(6, 43, false);
            vmi.List_News_Li_Pei_Zhi_Nan = Rep_Auto_News.Sele_Index_News(6, 45, false);
            vmi.List_News_Yong_Che_1 = Rep_Auto_News.Sele_News_By_Position_ID_No_Jiaodian(39, 1).FirstOrDefault<Auto_News_Postion>();
            vmi.List_News_Yong_Che_2 = Rep_Auto_News.Sele_News_By_Position_ID_No_Jiaodian(40, 1).FirstOrDefault<Auto_News_Postion>();

            vmi.bbs = sc.Site_Bbs_Url;

            vmi.Auto_Special_Tui_Jian = Rep_Auto_Special.Sele_Special_By_ID(2, true);
            vmi.Auto_Special_NO_Tui_Jian = Rep_Auto_Special.Sele_Special_By_ID(4, false);
            vmi.Shou_Ye_Tui_Jian = Rep_Auto_News.Sele_News_By_Position_ID(43,4);
            vmi.Auto_News_Che_Shi = Rep_Auto_News.Sele_Index_News(2, 24, true).ToList<Auto_News>();
            // Hang_Qing1 to Hang_Qing3 share every argument except the last, 0, 2 and 4. Tuan_Gou
            // and Zhou_Bian, and Xin_Che1 and Xin_Che2, follow the same pattern with 0 and 2.
            vmi.Auto_News_Hang_Qing1 = Rep_Auto_News.Sele_Index_News_skip(6, 23, true, 0);
            vmi.Auto_News_Hang_Qing2 = Rep_Auto_News.Sele_Index_News_skip(6, 23,true,2);
            vmi.Auto_News_Hang_Qing3 = Rep_Auto_News.Sele_Index_News_skip(6, 23, true, 4);
            vmi.Auto_News_Tuan_Gou = Rep_Auto_News.Sele_Index_News_skip(2, 57, true, 0);
            vmi.Auto_News_Dao_Dian = Rep_Auto_News.Sele_Index_News(2, 27, true);
            vmi.Auto_News_Shi_Pai = Rep_Auto_News.Sele_Index_News(2, 28, true);
            vmi.Auto_News_Zhou_Bian = Rep_Auto_News.Sele_Index_News_skip(2,57, true, 2);
            vmi.Auto_News_Chang_Shang = Rep_Auto_News.Sele_Index_News_by_ID(2, "7,8", true);
            vmi.Auto_News_Hang_Ye = Rep_Auto_News.Sele_Index_News(2, 29, true);
            vmi.Auto_News_Xin_Che1 = Rep_Auto_News.Sele_Index_News_skip(2, 32, true, 0);
            vmi.Auto_News_Xin_Che2 = Rep_Auto_News.Sele_Index_News_skip(2, 32, true, 2);
            vmi.Auto_News_Shi_Jia = Rep_Auto_News.Sele_Index_News(2, 30, true);
            vmi.Auto_News_Ping_Ce = Rep_Auto_News.Sele_Index_News(2, 31, true);
            vmi.Auto_News_Yong_Che = Rep_Auto_News.Sele_Index_News_Pid(2, 22, true);
            vmi.Auto_News_She_Qu = Rep_Auto_News.Sele_Index_News_Pid(2, 65, true);
            vmi.Auto_News_Che_Xing_1 = Rep_Auto_News.Sele_News_By_Position_ID(44,1).FirstOrDefault();
            vmi.Auto_News_Che_Xing_2 = Rep_Auto_News.Sele_News_By_Position_ID(45, 8);
            vmi.Auto_News_Che_You_Hui_Jiao_Dian = Rep_Auto_News.Sele_News_By_Position_ID(41,1).FirstOrDefault();
            vmi.Auto_News_Lun_Tan_Re_Tie = Rep_Auto_News.Sele_Index_News(6, 63, false);
            vmi.Auto_News_Huo_Dong_Tui_Jian = Rep_Auto_News.Sele_News_By_Position_ID(46,2);
            // Sele_Index_News_list takes an array of class ids: one id for the activity list and
            // two for the Shi_Pai list. Their third arguments, 46 and 47, are the same numbers
            // given to the Sele_News_By_Position_ID calls just before each.
            int[] a = new int[1] { 57 };
            vmi.Auto_News_Huo_Dong_List = Rep_Auto_News.Sele_Index_News_list(4,a ,46);
            vmi.Auto_News_Shi_Pai_Tui_Jian = Rep_Auto_News.Sele_News_By_Position_ID(47, 2);

            int[] b = new int[2] { 28, 27 };

            vmi.Auto_News_Shi_Pai_List = Rep_Auto_News.Sele_Index_News_list(4, b, 47);
            
            this.Dispose();
            GC.Collect();
            return View(vmi);
            }
        }
    }
}
