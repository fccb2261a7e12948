/*
 * Serves the used-car section of an MVC site: the home listing, filtered list and search pages,
 * news list and news detail, car detail pages, company shop and company about pages, the listing
 * and valuation forms, and a helper that builds a text message for a car. Each action registers
 * and resolves its repositories from the controller's Unity container, loads the site
 * configuration with Sele_Config, and fills ViewData plus a view model. The listing actions split
 * an underscore-separated id into fixed segments, where "0" means unset, run one paged query, and
 * pass the segments without the page to the pager. The If_Domain flag switches every link between
 * a subdomain form and an /ershou/ path form. Only Index caches its result; it stores the model
 * and its ViewData under ershou_index_ keys and serves them while the model key is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text;
using DoMain.Repository;
using DoMain.IRepository;
using Unity;
using System.Security.Cryptography;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using DoMain.Models;
using System.Web.Mvc;

namespace SeldaNor.Controllers
{
    /// <summary>
    /// Apart from ViewData, the actions write to the cache only in Index, through Set_Cach, and to
    /// the session only in fabu and Sendmobile.
    /// </summary>
    public class ershouController : Controller
    {
         /// <summary>
         /// One container per controller instance. Every action registers the mappings it uses
         /// before resolving them, so no action relies on a registration made by another action.
         /// </summary>
         IUnityContainer my_container = new UnityContainer();
         /// <summary>
         /// Home listing page. The id has nine underscore-separated segments, stored under the
         /// ViewData keys Brand_pp/Brand_Pid, Brand_Third, price, carage, carbsq, city, cartype,
         /// orderby and pages, in that order.
         /// </summary>
         public ActionResult Index(string id)
         {
              //一.缓存调用
              //---------------------------缓存调用begin
              my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
              // icp is used only for the cache here. Get_Cach on the model key decides between the
              // cached path and the full build below.
              IRep_Auto_Public icp = my_container.Resolve<Rep_Auto_Public>();
              // Only the model key is tested. When it is present, every other ViewData entry is
              // read back from its own key and the id argument plays no part in the result on this
              // path.
              if (icp.Get_Cach("ershou_index_view") != null)
              {
                       //获取品牌
              
               ViewData["Brand_pp"] = icp.Get_Cach("ershou_index_Brand_pp");
               // The keys read here must match the Set_Cach keys at the end of the build path one
               // for one.
               ViewData["Brand_Pid"] = icp.Get_Cach("ershou_index_Brand_Pid");
               ViewData["Brand_Third"] = icp.Get_Cach("ershou_index_Brand_Third");
               ViewData["price"] = icp.Get_Cach("ershou_index_price"); ;
               ViewData["carage"] = icp.Get_Cach("ershou_index_carage");
               ViewData["carbsq"] = icp.Get_Cach("ershou_index_carbsq");
               ViewData["city"] = icp.Get_Cach("ershou_index_city");
               ViewData["cartype"] = icp.Get_Cach("ershou_index_cartype");
               ViewData["orderby"] = icp.Get_Cach("ershou_index_orderby");
               // Values come back as they were stored, so pages may be the int 1 or the page text,
               // depending on the request that filled the cache.
               ViewData["pages"] = icp.Get_Cach("ershou_index_pages");
               ViewData["all_count"] = icp.Get_Cach("ershou_index_all_count");
               ViewData["all_page"] = icp.Get_Cach("ershou_index_all_page");
               ViewData["mypage"] = icp.Get_Cach("ershou_index_mypage");
               ViewData["soltato_position"] = icp.Get_Cach("ershou_index_soltato_position");
               ViewData["title"] = icp.Get_Cach("ershou_index_title"); 
               ViewData["keywords"] = icp.Get_Cach("ershou_index_keywords");
               ViewData["description"] = icp.Get_Cach("ershou_index_description");
               ViewData["Top7_2car"] = icp.Get_Cach("ershou_index_Top7_2car");
               ViewData["Top15_2car"] = icp.Get_Cach("ershou_index_Top15_2car");
               ViewData["Check_2car"] = icp.Get_Cach("ershou_index_Check_2car");
               ViewData["Site_Tel"] = icp.Get_Cach("ershou_index_Site_Tel");
               ViewData["ershoulistUrl"] = icp.Get_Cach("ershou_index_ershoulistUrl");

	           // The cached object is cast back to the model type stored by the build path; any
	           // other object under this key would make the cast throw InvalidCastException.
	           return View((DoMain.Models.View_Mode_Ershou_Index)icp.Get_Cach("ershou_index_view"));
              }
              //---------------------------缓存调用end
             my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
             // The full build starts here and is reached only when the model key is absent from
             // the cache.
             IRep_Auto_2car irau = my_container.Resolve<Rep_Auto_2car>();
             //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
            // The configuration supplies the two brand lists, Area_ID, the If_Domain link mode,
            // Site_Domain, Site_Name and the Top7_2car, Top15_2car, Check_2car and Site_Tel values
            // used further down.
            DoMain.Models.Auto_Sys_Config  mdasc = irasc.Sele_Config();

            //获取品牌
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand irac = my_container.Resolve<Rep_Auto_Car_Brand>();

            //获取城市
            my_container.RegisterType<IRep_Auto_City, Rep_Auto_City>();
            IRep_Auto_City irct = my_container.Resolve<Rep_Auto_City>();

            //获取区域
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            IRep_Auto_Area irat = my_container.Resolve<Rep_Auto_Area>();

            //获取新闻
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News iran = my_container.Resolve<Rep_Auto_News>();

            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info icomp = my_container.Resolve<Rep_Auto_Company_Info>();

            //分开品牌
            List<string> Pinming = new List<string>();
            // Brand names are pipe-delimited; RemoveEmptyEntries drops blanks, so "A|B||C|" gives
            // three names. A null Site_ershou_Brand would throw NullReferenceException on Split.
            string[] Chepai_S = mdasc.Site_ershou_Brand.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < Chepai_S.Length; i++)
            {
                // Pinming is passed unchanged to the view model as its first argument.
                Pinming.Add(Chepai_S[i].ToString());
            }
            //分开品牌ID
            List<string> PinmingID = new List<string>();
            // Brand IDs come from a second pipe-delimited field and stay strings, because they are
            // only matched against Brand_ID.ToString() below. The names and the IDs are never
            // paired by position in this method.
            string[] ChepaiID_S = mdasc.Site_ershou_Brand_ID.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < ChepaiID_S.Length; i++)
            {
                PinmingID.Add(ChepaiID_S[i].ToString());
            }
            // pp collects "ID,Name" entries for the brands found under the selected brand; it
            // stays empty when the first segment is "0".
            List<string> pp = new List<string>();
            ViewData["ershoulistUrl"] = "";
            // With If_Domain set, list links are rooted at /list/; otherwise they carry the
            // /ershou/ prefix. The same flag chooses the pager base path and the breadcrumb form
            // below.
            if (mdasc.If_Domain) ViewData["ershoulistUrl"] = "/list/";
            else ViewData["ershoulistUrl"] = "/ershou/list/";

            // Every filter starts as the string "0", which is also the value the listing query
            // receives for an unused filter.
            ViewData["Brand_pp"] = "0";
            ViewData["Brand_Pid"] = "0";
            ViewData["Brand_Third"] = "0";
            ViewData["price"] = "0";
            ViewData["carage"] = "0";
            ViewData["carbsq"] = "0";
            ViewData["city"] = "0";
            ViewData["cartype"] = "0";
            ViewData["orderby"] = "0";
  
            // An empty id becomes nine zeros, so the fixed indexes 0 to 8 below all exist. A
            // non-empty id must carry all nine segments: with RemoveEmptyEntries, "5__0" splits
            // into just two entries, and the later indexing throws IndexOutOfRangeException.
            if (id == null || id == "")
            { id = "0_0_0_0_0_0_0_0_0"; }
            string[] carStr = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);

            // A selected brand is expanded two levels: Sele_Brand_Third_byID is called on it, then
            // again on each brand it returns, and only second-level results whose ID is in the
            // configured ID list are kept.
            if (carStr[0].ToString() != "0")
            {
                ViewData["Brand_pp"] = carStr[0].ToString();
                // ViewData holds the segment as a string, so Convert.ToInt32 parses it; a
                // non-numeric first segment throws FormatException.
                List<DoMain.Models.Auto_Car_Brand> Brand_Pid_s = irac.Sele_Brand_Third_byID(Convert.ToInt32(ViewData["Brand_pp"]));//获取品牌
                if (Brand_Pid_s.Count > 0)
                {
                    for (int i = 0; i < Brand_Pid_s.Count; i++)
                    {
                        List<DoMain.Models.Auto_Car_Brand> Brand_Pid_sc = irac.Sele_Brand_Third_byID(Brand_Pid_s[i].Brand_ID);
                        if (Brand_Pid_sc.Count > 0)
                        {
                            for (int j = 0; j < Brand_Pid_sc.Count; j++)
                            {
                                // The match is on text, so a configured ID written as "07" does
                                // not match Brand_ID 7.
                                if (PinmingID.Contains(Brand_Pid_sc[j].Brand_ID.ToString()))
                                {
                                    // Each entry is the ID, a comma, then the name, e.g. ID 12
                                    // with name X gives "12,X".
                                    pp.Add(Brand_Pid_sc[j].Brand_ID + "," + Brand_Pid_sc[j].Brand_Name);
                                }

                            }
                        }
                    }
                }
            }
            
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            // icom supplies the area name through Sele_Name and the pager markup through mypage2.
            IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
            // auea is the configured area; its City_ID selects the area list handed to the view
            // model.
            DoMain.Models.Auto_Area auea = irat.Get_Entity(mdasc.Area_ID);
           string soltato_name = "";
            // soltato_name is the area name that prefixes the breadcrumb link text, the title, the
            // keywords and the description.
            soltato_name = icom.Sele_Name(mdasc.Area_ID);

            List<DoMain.Models.Auto_Area> areadd = irat.Sele_Area_Show(auea.City_ID);
            // Brand_Pid receives the same first segment as Brand_pp; Brand_Pid is the value passed
            // to the listing query, while Brand_pp drove the brand expansion above.
            if (carStr[0].ToString() != "0")
            {
                ViewData["Brand_Pid"] = carStr[0].ToString();
            }
            if (carStr[1].ToString() != "0")
            {
                ViewData["Brand_Third"] = carStr[1].ToString();
            }
            if (carStr[2].ToString() != "0")
            {
                ViewData["price"] = carStr[2].ToString();
            }
            if (carStr[3].ToString() != "0")
            {
                ViewData["carage"] = carStr[3].ToString();
            }
            if (carStr[4].ToString() != "0")
            {
                ViewData["carbsq"] = carStr[4].ToString();
            }
            if (carStr[5].ToString() != "0")
            {
                ViewData["city"] = carStr[5].ToString();
            }
            if (carStr[6].ToString() != "0")
            {
                ViewData["cartype"] = carStr[6].ToString();
            }
            if (carStr[7].ToString() != "0")
            {
                ViewData["orderby"] = carStr[7].ToString();
            }
            // pages defaults to 1, and a "0" page segment also means page 1. ViewData keeps the
            // int 1 in that case but the segment text otherwise.
            int pages = 1;
            ViewData["pages"] = 1;
            if (carStr[8].ToString() != "0")
            {
                // Non-numeric page text throws FormatException; other numbers, including negative
                // ones, go to the repository as given.
                pages = Convert.ToInt32(carStr[8].ToString());
                ViewData["pages"] = carStr[8].ToString();
            }

            int each = 0;
            // One paged query with every filter as a string and 20 rows per page. The first
            // argument is "0" here; search puts its title text in that slot. each comes back
            // through out and is treated below as the total number of matches.
            List<DoMain.Models.Auto_2car> Result_2car = irau.Sele_Table_2car_List("0", ViewData["Brand_Pid"].ToString(), ViewData["Brand_Third"].ToString(), ViewData["price"].ToString(), ViewData["carage"].ToString(), ViewData["carbsq"].ToString(), ViewData["city"].ToString(), ViewData["cartype"].ToString(), ViewData["orderby"].ToString(), out each, pages, 20);
            ViewData["all_count"] = each;
            // Rounds up: 45 matches give 45 / 20 = 2 with remainder 5, so 3 pages; 40 give exactly
            // 2; 0 give 0 pages.
            ViewData["all_page"] = each % 20 == 0 ? each / 20 : (each / 20) + 1;
            // The first eight segments are rejoined with underscores and the ninth is left off;
            // mypage2 receives the current page, the total and the page size as separate
            // arguments. For example, 3_0_0_0_0_0_0_1_4 gives 3_0_0_0_0_0_0_1.
            string catstr = carStr[0].ToString() + "_" + carStr[1].ToString() + "_" + carStr[2].ToString() + "_" + carStr[3].ToString() + "_" + carStr[4].ToString() + "_" + carStr[5].ToString() + "_" + carStr[6].ToString() + "_" + carStr[7].ToString();
            if (mdasc.If_Domain)
            {
                // The pager base path follows the same If_Domain choice as ershoulistUrl above, so
                // page links and filter links share one URL form.
                ViewData["mypage"] = icom.mypage2("/list", catstr, each, pages, 20);
            }
            else
            {
                ViewData["mypage"] = icom.mypage2("/ershou/list", catstr, each, pages, 20);
            }

           // The company list and the three news lists are fetched with fixed arguments that do
           // not depend on the id, and are passed to the view model in this order.
           List< DoMain.Models.Auto_Company_Info> rComp_Right = icomp.Sele_entity_if_top(5, true, 7);
            List<DoMain.Models.Auto_News> rNews_class_55 = iran.Get_News_Class(5, 55);
            List<DoMain.Models.Auto_News> rNews_class_56 = iran.Get_News_Class(5, 56);
            List<DoMain.Models.Auto_News> rNews_class_54 = iran.Get_News_Class(5, 54);

            // The model bundles the brand names, pp, the areas, the current page of cars, the
            // companies and the three news lists; list and search build the same model type.
            DoMain.Models.View_Mode_Ershou_Index rErshou_Index = new DoMain.Models.View_Mode_Ershou_Index(Pinming, pp, areadd, Result_2car, rComp_Right, rNews_class_55, rNews_class_56, rNews_class_54);
            if (mdasc.If_Domain)
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a></div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a></div>";
            }

            // Title, keywords and description are fixed text around soltato_name and Site_Name, so
            // they do not vary with the filters here; list builds them from the active filters.
            ViewData["title"] = "【" + soltato_name + "二手车报价|" + soltato_name + "二手车价格】_" + soltato_name + "二手车网_" + mdasc.Site_Name;
            ViewData["keywords"] = "" + soltato_name + "二手车|" + soltato_name + "二手车价格";
            ViewData["description"] = "" + soltato_name + "二手车网二手车车源列表，提供最新的" + soltato_name + "二手报价信息，详解每个二手车源的配置、年份、里程等信息，帮您选择适合您的二手车。";
            // These four configuration values are passed to the view as they are.
            ViewData["Top7_2car"] = mdasc.Top7_2car;
            ViewData["Top15_2car"] = mdasc.Top15_2car;
            ViewData["Check_2car"] = mdasc.Check_2car;
            ViewData["Site_Tel"] = mdasc.Site_Tel;
            // The model is written first, then every ViewData value under its ershou_index_ key,
            // mirroring the read block at the top. A ViewData key added in one block must also be
            // added in the other, or the cached page will lack it.
            icp.Set_Cach(rErshou_Index, "ershou_index_view");
            icp.Set_Cach(ViewData["Brand_pp"], "ershou_index_Brand_pp");
            icp.Set_Cach(ViewData["Brand_Pid"], "ershou_index_Brand_Pid");
            icp.Set_Cach(ViewData["Brand_Third"], "ershou_index_Brand_Third");
            icp.Set_Cach(ViewData["price"], "ershou_index_price"); ;
            icp.Set_Cach(ViewData["carage"], "ershou_index_carage");
            icp.Set_Cach(ViewData["carbsq"], "ershou_index_carbsq");
            icp.Set_Cach(ViewData["city"], "ershou_index_city");
            icp.Set_Cach(ViewData["cartype"], "ershou_index_cartype");
            icp.Set_Cach(ViewData["orderby"], "ershou_index_orderby");
            icp.Set_Cach(ViewData["pages"], "ershou_index_pages");
            icp.Set_Cach(ViewData["all_count"], "ershou_index_all_count");
            icp.Set_Cach(ViewData["all_page"], "ershou_index_all_page");
            icp.Set_Cach(ViewData["mypage"], "ershou_index_mypage");
            icp.Set_Cach(ViewData["soltato_position"], "ershou_index_soltato_position");
            icp.Set_Cach(ViewData["title"], "ershou_index_title");
            icp.Set_Cach(ViewData["keywords"], "ershou_index_keywords");
            icp.Set_Cach(ViewData["description"], "ershou_index_description");
            icp.Set_Cach(ViewData["Top7_2car"], "ershou_index_Top7_2car");
            icp.Set_Cach(ViewData["Top15_2car"], "ershou_index_Top15_2car");
            icp.Set_Cach(ViewData["Check_2car"], "ershou_index_Check_2car");
            icp.Set_Cach(ViewData["Site_Tel"], "ershou_index_Site_Tel");
            icp.Set_Cach(ViewData["ershoulistUrl"], "ershou_index_ershoulistUrl");
            // The freshly built model is returned; later requests take the cached branch for as
            // long as the model key is found.
            return View(rErshou_Index);
        }


         //二手车列表页
         public ActionResult list(string id)
         {
             // Filtered list page. It uses the same nine-segment id, query, pager and view model
             // as Index, but it caches nothing and builds the title, keywords and description from
             // the active brand, price and carage filters.
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             IRep_Auto_Public icp = my_container.Resolve<Rep_Auto_Public>();
              my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
             IRep_Auto_2car irau = my_container.Resolve<Rep_Auto_2car>();
             //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
            // Loaded again for each request, since this action has no cached path.
            DoMain.Models.Auto_Sys_Config  mdasc = irasc.Sele_Config();

            //获取品牌
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand irac = my_container.Resolve<Rep_Auto_Car_Brand>();

            //获取城市
            my_container.RegisterType<IRep_Auto_City, Rep_Auto_City>();
            IRep_Auto_City irct = my_container.Resolve<Rep_Auto_City>();

            //获取区域
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            IRep_Auto_Area irat = my_container.Resolve<Rep_Auto_Area>();

            //获取新闻
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News iran = my_container.Resolve<Rep_Auto_News>();

            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info icomp = my_container.Resolve<Rep_Auto_Company_Info>();

            //分开品牌
            List<string> Pinming = new List<string>();
            // Same brand-list parsing as Index and search; a change to the configuration format
            // has to be applied in all three actions.
            string[] Chepai_S = mdasc.Site_ershou_Brand.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < Chepai_S.Length; i++)
            {
                Pinming.Add(Chepai_S[i].ToString());
            }
            //分开品牌ID
            List<string> PinmingID = new List<string>();
            string[] ChepaiID_S = mdasc.Site_ershou_Brand_ID.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < ChepaiID_S.Length; i++)
            {
                PinmingID.Add(ChepaiID_S[i].ToString());
            }
            List<string> pp = new List<string>();
            ViewData["ershoulistUrl"] = "";
            // Same If_Domain choice of list URL form as in Index.
            if (mdasc.If_Domain) ViewData["ershoulistUrl"] = "/list/";
            else ViewData["ershoulistUrl"] = "/ershou/list/";

            ViewData["Brand_pp"] = "0";
            ViewData["Brand_Pid"] = "0";
            ViewData["Brand_Third"] = "0";
            ViewData["price"] = "0";
            ViewData["carage"] = "0";
            ViewData["carbsq"] = "0";
            ViewData["city"] = "0";
            ViewData["cartype"] = "0";
            ViewData["orderby"] = "0";
            // Same empty-id default and nine-segment requirement as Index.
            if (id == null || id == "")
            { id = "0_0_0_0_0_0_0_0_0"; }
            string[] carStr = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);

            // Same two-level brand expansion into pp as in Index, filtered by the configured ID
            // list.
            if (carStr[0].ToString() != "0")
            {
                ViewData["Brand_pp"] = carStr[0].ToString();
                List<DoMain.Models.Auto_Car_Brand> Brand_Pid_s = irac.Sele_Brand_Third_byID(Convert.ToInt32(ViewData["Brand_pp"]));//获取品牌
                if (Brand_Pid_s.Count > 0)
                {
                    for (int i = 0; i < Brand_Pid_s.Count; i++)
                    {
                        List<DoMain.Models.Auto_Car_Brand> Brand_Pid_sc = irac.Sele_Brand_Third_byID(Brand_Pid_s[i].Brand_ID);
                        if (Brand_Pid_sc.Count > 0)
                        {
                            for (int j = 0; j < Brand_Pid_sc.Count; j++)
                            {
                                if (PinmingID.Contains(Brand_Pid_sc[j].Brand_ID.ToString()))
                                {
                                    pp.Add(Brand_Pid_sc[j].Brand_ID + "," + Brand_Pid_sc[j].Brand_Name);
                                }

                            }
                        }
                    }
                }
            }
            
            my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
            DoMain.Models.Auto_Area auea = irat.Get_Entity(mdasc.Area_ID);
           string soltato_name = "";
            soltato_name = icom.Sele_Name(mdasc.Area_ID);

            // The area list for the page comes from the City_ID of the configured area, as in
            // Index.
            List<DoMain.Models.Auto_Area> areadd = irat.Sele_Area_Show(auea.City_ID);
            // Brand_Pid again takes the first segment, so the query filters on the selected brand.
            if (carStr[0].ToString() != "0")
            {
                ViewData["Brand_Pid"] = carStr[0].ToString();
            }
            if (carStr[1].ToString() != "0")
            {
                ViewData["Brand_Third"] = carStr[1].ToString();
            }
            if (carStr[2].ToString() != "0")
            {
                ViewData["price"] = carStr[2].ToString();
            }
            if (carStr[3].ToString() != "0")
            {
                ViewData["carage"] = carStr[3].ToString();
            }
            if (carStr[4].ToString() != "0")
            {
                ViewData["carbsq"] = carStr[4].ToString();
            }
            if (carStr[5].ToString() != "0")
            {
                ViewData["city"] = carStr[5].ToString();
            }
            if (carStr[6].ToString() != "0")
            {
                ViewData["cartype"] = carStr[6].ToString();
            }
            if (carStr[7].ToString() != "0")
            {
                ViewData["orderby"] = carStr[7].ToString();
            }
            int pages = 1;
            ViewData["pages"] = 1;
            // The same page handling as in Index: "0" or an absent value leaves page 1.
            if (carStr[8].ToString() != "0")
            {
                pages = Convert.ToInt32(carStr[8].ToString());
                ViewData["pages"] = carStr[8].ToString();
            }

            int each = 0;
            // Arguments match those of Index for the same id, with 20 rows per page.
            List<DoMain.Models.Auto_2car> Result_2car = irau.Sele_Table_2car_List("0", ViewData["Brand_Pid"].ToString(), ViewData["Brand_Third"].ToString(), ViewData["price"].ToString(), ViewData["carage"].ToString(), ViewData["carbsq"].ToString(), ViewData["city"].ToString(), ViewData["cartype"].ToString(), ViewData["orderby"].ToString(), out each, pages, 20);
            ViewData["all_count"] = each;
            // Same round-up page count as Index, e.g. 21 matches give 2 pages.
            ViewData["all_page"] = each % 20 == 0 ? each / 20 : (each / 20) + 1;
            string catstr = carStr[0].ToString() + "_" + carStr[1].ToString() + "_" + carStr[2].ToString() + "_" + carStr[3].ToString() + "_" + carStr[4].ToString() + "_" + carStr[5].ToString() + "_" + carStr[6].ToString() + "_" + carStr[7].ToString();
            if (mdasc.If_Domain)
            {
                // Both pager base paths match the list URL forms set in ershoulistUrl.
                ViewData["mypage"] = icom.mypage2("/list", catstr, each, pages, 20);
            }
            else
            {
                ViewData["mypage"] = icom.mypage2("/ershou/list", catstr, each, pages, 20);
            }

            List<DoMain.Models.Auto_Company_Info> rComp_Right = icomp.Sele_entity_if_top(5, true, 7);
            List<DoMain.Models.Auto_News> rNews_class_55 = iran.Get_News_Class(5, 55);
            List<DoMain.Models.Auto_News> rNews_class_56 = iran.Get_News_Class(5, 56);
            List<DoMain.Models.Auto_News> rNews_class_54 = iran.Get_News_Class(5, 54);

            // Same model contents as Index, so both pages can share one view shape.
            DoMain.Models.View_Mode_Ershou_Index rErshou_Index = new DoMain.Models.View_Mode_Ershou_Index(Pinming, pp, areadd, Result_2car, rComp_Right, rNews_class_55, rNews_class_56, rNews_class_54);
            if (mdasc.If_Domain)
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a></div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a></div>";
            }
            // These four labels start empty so that unset filters drop out of the joined title
            // text.
            string Brand_P_name = "";
            string Brand_Pid_name = "";
            string price_name = "";
            string carage_name = "";
            if (carStr[0].ToString() != "0")
            {
                // Brand names are looked up by ID for the first two segments; the segment text
                // must be numeric for Convert.ToInt32.
                DoMain.Models.Auto_Car_Brand ACB = irac.Sele_Brand_byID(Convert.ToInt32(carStr[0].ToString()));
                Brand_P_name = ACB.Brand_Name;
            }
            if (carStr[1].ToString() != "0")
            {
                DoMain.Models.Auto_Car_Brand ACB = irac.Sele_Brand_byID(Convert.ToInt32(carStr[1].ToString()));
                Brand_Pid_name = ACB.Brand_Name;
            }
            if (carStr[2].ToString() != "0")
            {
                // Price codes join a low and a high bound with the letter l; an exact match
                // selects the label, e.g. "5l8" gives the 5-8 label. A code not in this table
                // leaves price_name empty but was still passed to the query above.
                if (carStr[2].ToString() == "0l3") price_name = "3万元以下";
                if (carStr[2].ToString() == "3l5") price_name = "3-5万元";
                if (carStr[2].ToString() == "5l8") price_name = "5-8万元";
                if (carStr[2].ToString() == "8l12") price_name = "8-12万元";
                if (carStr[2].ToString() == "12l18") price_name = "12-18万元";
                if (carStr[2].ToString() == "18l24") price_name = "18-24万元";
                if (carStr[2].ToString() == "24l35") price_name = "24-35万元";
                if (carStr[2].ToString() == "35l60") price_name = "35-60万元";
                if (carStr[2].ToString() == "60l100") price_name = "60-100万元";
                if (carStr[2].ToString() == "100l10000") price_name = "100万以上";
                
            }
            if (carStr[3].ToString() != "0")
            {
                // carage codes follow the same low-l-high pattern, with "10l100" as the open top
                // range; an unknown code adds nothing to the title.
                if (carStr[3].ToString() == "0l1") carage_name = "1年及以内";
                if (carStr[3].ToString() == "1l3") carage_name = "1-3年";
                if (carStr[3].ToString() == "3l5") carage_name = "3-5年";
                if (carStr[3].ToString() == "5l8") carage_name = "5-8年";
                if (carStr[3].ToString() == "8l10") carage_name = "8-10年";
                if (carStr[3].ToString() == "10l100") carage_name = "10年以上";
            }

            // Example: area name N, price 5l8, no carage, brand B and no third-level brand give
            // 【N5-8万元B二手车报价|N5-8万元B二手车价格】_N二手车网_ followed by Site_Name.
            ViewData["title"] = "【" + soltato_name + price_name + carage_name + Brand_P_name + Brand_Pid_name + "二手车报价" + "|" + soltato_name + price_name + carage_name + Brand_P_name + Brand_Pid_name + "二手车价格】_" + soltato_name + "二手车网_" + mdasc.Site_Name;
            ViewData["keywords"] = "" + soltato_name + price_name + carage_name + Brand_P_name + Brand_Pid_name + "二手车|" + soltato_name + price_name + carage_name + Brand_P_name + Brand_Pid_name + "二手车价格";
            // The same joined filter labels are repeated at each place in the description where
            // the fixed text names the cars.
            ViewData["description"] = "" + soltato_name + "二手车网" + price_name + carage_name + Brand_P_name + Brand_Pid_name + "二手车车源列表，提供最新的" + soltato_name + 
                                      "二手"+price_name + carage_name + Brand_P_name + Brand_Pid_name + "报价信息，详解每个二手"+price_name + carage_name + Brand_P_name + Brand_Pid_name + "车源的配置、年份、里程等信息，帮您选择适合您的"+price_name + carage_name + Brand_P_name + Brand_Pid_name + "二手车。";
            // Configuration values shared with Index and search.
            ViewData["Top7_2car"] = mdasc.Top7_2car;
            ViewData["Top15_2car"] = mdasc.Top15_2car;
            ViewData["Check_2car"] = mdasc.Check_2car;
            ViewData["Site_Tel"] = mdasc.Site_Tel;

            Dispose();
            return View(rErshou_Index);

        }

         //二手车新闻页
         public ActionResult news(string id)
         {
             //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             // News list page. The id is class_page, where "0" means no class or page 1, and 50
             // rows are shown per page.
             IRep_Auto_Area irat = my_container.Resolve<Rep_Auto_Area>();
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
             //获取新闻
             my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
             IRep_Auto_News iran = my_container.Resolve<Rep_Auto_News>();
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
             // The configuration supplies the link mode, Site_Domain, Site_Name and Area_ID for
             // this page.
             DoMain.Models.Auto_Sys_Config mdasc = irasc.Sele_Config();
            int each = 0;
            int pages = 1;
            int classid = 0;

             // newsclass holds an int here and the class id later; the title checks below compare
             // its ToString() form.
             ViewData["newsclass"]=0;
            // An empty id becomes 0_0. A non-empty id needs both segments, or carStr[1] throws
            // IndexOutOfRangeException.
            if (id == null || id == "")
            { id = "0_0"; }
            string[] carStr = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);

            if (carStr[0].ToString() != "0")
            {
                // A non-numeric class segment throws FormatException.
                classid =Convert.ToInt32(carStr[0].ToString());
                ViewData["newsclass"] = classid;
            }
            if (carStr[1].ToString() != "0")
            {
                pages = Convert.ToInt32(carStr[1].ToString());
            }      

            // classid 0 is passed when no class is chosen; each comes back as the total for the
            // pager.
            List<DoMain.Models.Auto_News> Rnews = iran.Sele_Table_2car_List(classid, out each, pages, 50);
            ViewData["all_count"] = each;

            // Only the class segment goes to the pager, so page links follow the class_page form.
            string catstr = carStr[0].ToString();
            if (mdasc.If_Domain)
            {
                ViewData["mypage"] = icom.mypage2("/news", catstr, each, pages, 50);
            }
            else
            {
                ViewData["mypage"] = icom.mypage2("/ershou/news", catstr, each, pages, 50);
            }
            

            // The model holds only the current page of news.
            DoMain.Models.View_Mode_Ershou_Newslist Ershou_new = new DoMain.Models.View_Mode_Ershou_Newslist(Rnews);
            
            // Titles exist only for classes 0, 55, 56 and 54; any other class leaves
            // ViewData["title"] unset.
            if( ViewData["newsclass"].ToString()=="0"){
               ViewData["title"]="二手车新闻_"+ mdasc.Site_Name;
            }
            if( ViewData["newsclass"].ToString()=="55"){
               ViewData["title"]="过户流程及手续_"+ mdasc.Site_Name;
            }
            if( ViewData["newsclass"].ToString()=="56"){
               ViewData["title"]="合同文档_"+ mdasc.Site_Name;
            }
            if( ViewData["newsclass"].ToString()=="54"){
               ViewData["title"]="二手车常识_"+ mdasc.Site_Name;
            }
            DoMain.Models.Auto_Area auea = irat.Get_Entity(mdasc.Area_ID);
            string soltato_name = "";
            // soltato_name only enters the breadcrumb link text on this page.
            soltato_name = icom.Sele_Name(mdasc.Area_ID);

            
            // Breadcrumbs cover the same four classes; for any other classid soltato_position is
            // never set. Each class link points back to its news list with page segment 0, e.g.
            // /ershou/news/55_0 in path mode.
            if (classid == 0) {
                if( mdasc.If_Domain){
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\""+mdasc.Site_Domain.Replace("www.", "ershou.")+"\">" + soltato_name + "二手车</a> > <a href=\""+ mdasc.Site_Domain.Replace("www.", "ershou.") +"/news\">二手车新闻</a></div>";
                }else{ 
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > <a href=\"/ershou/news\">二手车新闻</a></div>";
                }
            }
            if (classid == 55)
            {
                if( mdasc.If_Domain){
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\""+mdasc.Site_Domain.Replace("www.", "ershou.")+"\">" + soltato_name + "二手车</a> > <a href=\""+ mdasc.Site_Domain.Replace("www.", "ershou.") +"/news/55_0\">流程及手续</a></a></div>";
                }else{ 
                   ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > <a href=\"/ershou/news/55_0\">流程及手续</a></div>";
                }
            }
            if (classid == 54)
            {
                if( mdasc.If_Domain){
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\""+mdasc.Site_Domain.Replace("www.", "ershou.")+"\">" + soltato_name + "二手车</a> > <a href=\""+ mdasc.Site_Domain.Replace("www.", "ershou.") +"/news/54_0\">二手车常识</a></div>";
                }else{ 
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > <a href=\"/ershou/news/54_0\">二手车常识</a></div>";
                }
                
            }
             if (classid == 56)
            {
                if( mdasc.If_Domain){
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\""+mdasc.Site_Domain.Replace("www.", "ershou.")+"\">" + soltato_name + "二手车</a> > <a href=\""+ mdasc.Site_Domain.Replace("www.", "ershou.") +"/news/56_0\">合同及文档</a></div>";
                }else{ 
                    ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > <a href=\"/ershou/news/56_0\">合同及文档</a></div>";
                }
            }
            Dispose();
            return View(Ershou_new);
        }

        /// <summary>
        /// Listing form page. It creates an 8-character code with CreatePass, shows it through
        /// ViewData and keeps a copy in Session["CreatePass"], then loads the lists the form shows.
        /// </summary>
        public ActionResult fabu()
        {
            ViewData["CreatePass"] = CreatePass(8);
            // The session copy remains after this request; the ViewData copy only lasts while this
            // response is rendered.
            Session["CreatePass"] = ViewData["CreatePass"];

            //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
             my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             IRep_Auto_Area irat = my_container.Resolve<Rep_Auto_Area>();
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
             DoMain.Models.Auto_Sys_Config mdasc = irasc.Sele_Config();

            // In this action irac is the IRep_Auto_Class repository, a different type from the
            // irac of the listing actions.
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            IRep_Auto_Area irat_Area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Sys_Config irsc = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Class irac = my_container.Resolve<Rep_Auto_Class>();

            // Each Sele_Entity_list call takes a class number, false, a prompt string and an empty
            // string; pinggu repeats the same numbers and prompts.
            ViewData["Car_Bian_Su"] = irac.Sele_Entity_list(25, false, "请选择变速箱", "");//获取变速箱
            ViewData["Car_Pai_Liang"] = irac.Sele_Entity_list(34, false, "请选择排量", "");//获取排量
            ViewData["Car_Color"] = irac.Sele_Entity_list(24, false, "请选择颜色", "");//获取颜色
            ViewData["Year"] = irac.Sele_Entity_list(75, false, "请选择年份", "");//获取年份

            // The area for Che_Pai_Area comes from Sele_Area_Config, separately from
            // mdasc.Area_ID, which is used for the breadcrumb.
            string Area_ID = irsc.Sele_Area_Config();
            Auto_Area mda_area = irat_Area.Get_Entity(Area_ID);
            // The list holds the areas under the City_ID of that configured area.
            ViewData["Che_Pai_Area"] = irat_Area.Sele_Area_List(mda_area.City_ID);//获取城市

            ViewData["Car_oil"] = irac.Sele_Entity_list(57, false, "请选择漆面情况", "");//获取漆面情况
            ViewData["Car_Body"] = irac.Sele_Entity_list(62, false, "请选择车身损伤情况", "");//获取车身损伤情况
            ViewData["Car_Desk"] = irac.Sele_Entity_list(66, false, "请选择仪表台情况", "");//获取仪表台情况
            ViewData["Car_Seat"] = irac.Sele_Entity_list(69, false, "请选择座椅使用情况", "");//获取座椅使用情况

            DoMain.Models.Auto_Sys_Config mda = irsc.Sele_Config();
            // Pic_Size gets a KB suffix, e.g. 500 becomes "500KB".
            ViewData["Pic_Size"] = mda.Pic_Size.ToString()+"KB";

            DoMain.Models.Auto_Area auea = irat.Get_Entity(mdasc.Area_ID);
            string soltato_name = "";
            // The area name appears only in the breadcrumb and in titlemsg here.
            soltato_name = icom.Sele_Name(mdasc.Area_ID);
            // Same breadcrumb forms as the listing pages, ending in plain text instead of a link.
            if (mdasc.If_Domain)
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a> > 免费发布</div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > 免费发布</div>";
            }
            // This page puts its title in titlemsg instead of title.
            ViewData["titlemsg"] = "我要卖车_免费发布二手车_" + soltato_name + "二手车_" + mdasc.Site_Name + "";
            Dispose();
            return View();
        }
        //车型相同选择
        public ActionResult Select_Car() {
             //获取品牌
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            // Only the first-level brand list is loaded, and it is stored in ViewData["Pid"].
            IRep_Auto_Car_Brand iacb = my_container.Resolve<Rep_Auto_Car_Brand>();
            List<SelectListItem> list = new List<SelectListItem>();
            List<SelectListItem> list2 = new List<SelectListItem>();
            list = iacb.Sele_Brand_first();
            ViewData["Pid"] = list;
            return View();
        }
        //url传值来得到id
        public ActionResult PopState()
        {
            // Request["ID"] looks the key up in the query string, form, cookies and server
            // variables; the value goes to the view as text without parsing, and without it
            // ViewData["id"] stays unset.
            if (Request["ID"] != null && Request["ID"] != "")
            {
                string Img_ID = Request["ID"].ToString();
                ViewData["id"] = Img_ID;

            }
            Dispose();
            return View();
        }
         //二手车详细页
         public ActionResult detail()
         {
             // Car detail page, identified by Request["ID"] rather than a route argument. Without
             // an ID the model wraps an empty Auto_2car, and the title holds only the brackets and
             // the area text.
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
              my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
             IRep_Auto_2car irau = my_container.Resolve<Rep_Auto_2car>();
             //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
             DoMain.Models.Auto_Sys_Config mdasc = irasc.Sele_Config();
             my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
             IRep_Auto_Sys_Wei_Bo irasw = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
             // msaw supplies only the share value put into ViewData below.
             DoMain.Models.Auto_Sys_Wei_Bo msaw = irasw.Sele();

             //获取品牌
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand irac = my_container.Resolve<Rep_Auto_Car_Brand>();
             // mdac and mdaucs start as empty objects, so the breadcrumb can read their fields
             // when the car has no brand or model.
             DoMain.Models.Auto_Car_Brand mdac=new DoMain.Models.Auto_Car_Brand();
             //获取车型
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            IRep_Auto_Can_Shu irau_Can_Shu = my_container.Resolve<Rep_Auto_Can_Shu>();
             DoMain.Models.Auto_Can_Shu mdaucs = new DoMain.Models.Auto_Can_Shu();

            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             IRep_Auto_Area iraa = my_container.Resolve<Rep_Auto_Area>();
             DoMain.Models.Auto_2car Auto_2car = new DoMain.Models.Auto_2car();

            //获取配置
             ViewData["share"] =msaw.share;
             string Brandd_ID = "";
             if (Request["ID"] != null && Request["ID"] != "")
             {
                 // A non-numeric ID throws FormatException; the raw text is also kept in
                 // ViewData["ID"].
                 int ID = Convert.ToInt32(Request["ID"].ToString());
                 ViewData["ID"] =Request["ID"].ToString();
                Auto_2car = irau.Get_Entity(ID);
                // A Brand_ID or Car_ID of 0 means unset, so no lookup is made and the empty
                // objects stay in place.
                if (Auto_2car.Brand_ID != 0)
                {
                    mdac = irac.Sele_Brand_byID(Auto_2car.Brand_ID);
                    // Brandd_ID becomes an underscore plus the brand name, e.g. "_X", so the title
                    // and keywords gain the brand only when there is one.
                    Brandd_ID = "_" + mdac.Brand_Name;
                }
                if (Auto_2car.Car_ID != 0)
                {
                    mdaucs = irau_Can_Shu.Get_Entity(Auto_2car.Car_ID);
                }
            }


            DoMain.Models.Auto_Area auea = iraa.Get_Entity(mdasc.Area_ID);
            string soltato_name = "";
            soltato_name = icom.Sele_Name(mdasc.Area_ID);
            if (mdasc.If_Domain)
            {
                // The brand link uses the search action's four-segment id: the brand name fills
                // its cartitle segment and the other three are 0, or the cartitle segment is 0
                // when there is no brand name.
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a> > <a href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "/search/" + (string.IsNullOrEmpty(mdac.Brand_Name) ? "0" : mdac.Brand_Name) + "_0_0_0\">" + mdac.Brand_Name + "</a> > " + mdaucs.车型名称 + "</div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > <a href=\"/ershou/search/" + (string.IsNullOrEmpty(mdac.Brand_Name) ? "0" : mdac.Brand_Name) + "_0_0_0\">" + mdac.Brand_Name + "</a> > " + mdaucs.车型名称 + "</div>";
            }

            if (mdasc.If_Domain)
            {
                // These URLs point at the PopState and Sendmobile actions of this controller, in
                // subdomain or /ershou/ form.
                ViewData["PopStateurl"] = mdasc.Site_Domain.Replace("www.", "ershou.") + "/PopState";
                ViewData["PopSendMobileurl"] =  mdasc.Site_Domain.Replace("www.", "ershou.") + "/Sendmobile";
            }
            else {
                ViewData["PopStateurl"] = "/ershou/PopState";
                ViewData["PopSendMobileurl"] = "/ershou/Sendmobile";
            
            }
            
            // Null car or brand fields concatenate as empty text, so the title is still built for
            // an empty car.
            ViewData["title"] = "【" + Auto_2car.Title + "】" + Brandd_ID + "_" + soltato_name + "二手车网";
            ViewData["keywords"] = soltato_name + Brandd_ID + "二手车出售";
             
            Dispose();
            // The view model wraps only the car; brand and model data reach the view through the
            // breadcrumb text alone.
            return View(new View_Mode_Ershou_Detail(Auto_2car));
        }

         //公司详细介绍
         public ActionResult company_about(string id)
         {
             // Company about page. The id is a single number used for the company info, person and
             // login lookups alike; an empty id is treated as 0.
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
              //获取区域
        
             my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             IRep_Auto_Area irat = my_container.Resolve<Rep_Auto_Area>();

            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
             IRep_Auto_2car irau = my_container.Resolve<Rep_Auto_2car>();
            //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
             DoMain.Models.Auto_Sys_Config mdasc = irasc.Sele_Config();
            //获取配置
             my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
             IRep_Auto_Company_Info irasw = my_container.Resolve<Rep_Auto_Company_Info>();
             my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
             IRep_Auto_Login irau_Login = my_container.Resolve<Rep_Auto_Login>();
             my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
             IRep_Auto_Person irau_Person = my_container.Resolve<Rep_Auto_Person>();
             DoMain.Models.Auto_Company_Info mdasw = new DoMain.Models.Auto_Company_Info();
             DoMain.Models.Auto_Login mdaul = new DoMain.Models.Auto_Login();
             DoMain.Models.Auto_Person mdaup = new DoMain.Models.Auto_Person();
             if (id == null || id == "")
             { id = "0"; }
             // A non-numeric id throws FormatException.
             int ID=Convert.ToInt32(id);
             mdasw = irasw.Sele_entity(ID);
             mdaup = irau_Person.Gete_Entity(ID);
             mdaul = irau_Login.Sele_by_ID(ID);
             // Get_Auto_2car_list_good(true, 4) has no company argument, so this car list does not
             // depend on the id.
             List<Auto_2car> Result_2car_If_com_good = irau.Get_Auto_2car_list_good(true, 4);

             irat.Get_Entity(mdasc.Area_ID);
             string soltato_name = "";
             soltato_name = icom.Sele_Name(mdasc.Area_ID);
             if (mdasc.If_Domain)
             {
                 // Company_Name becomes the last breadcrumb link, with # as its target.
                 ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a> > <a href=\"#\">" + mdasw.Company_Name + "</a></div>";
             }
             else
             {
                 ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > <a href=\"#\">" + mdasw.Company_Name + "</a></div>";
             }
             Dispose();
             // The model also carries mdasc, so the view gets the site configuration directly.
             return View(new View_Mode_Ershou_Company_about(mdasw, mdaup, mdaul, mdasc, Result_2car_If_com_good));
        }

         //二手车新闻详细页
         public ActionResult news_detail()
         {
             //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             // News detail page. It reads no request data; the model holds Get_News_Class(5, n)
             // for classes 55, 56 and 54, plus the first page of five rows from the class-0 query
             // that the news list uses when no class is chosen.
             IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
              my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             IRep_Auto_Area irat = my_container.Resolve<Rep_Auto_Area>();
             my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
             IRep_Auto_News irau = my_container.Resolve<Rep_Auto_News>();
             my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
             IRep_Auto_Sys_Wei_Bo irasw = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
             // msaw supplies only the share value for the view.
             DoMain.Models.Auto_Sys_Wei_Bo msaw = irasw.Sele();
             //获取配置
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
             DoMain.Models.Auto_Sys_Config mdasc = irasc.Sele_Config();

             //获取新闻最新4类别
             List<DoMain.Models.Auto_News> rNews_class_55 = irau.Get_News_Class(5, 55);
             List<DoMain.Models.Auto_News> rNews_class_56 = irau.Get_News_Class(5, 56);
             List<DoMain.Models.Auto_News> rNews_class_54 = irau.Get_News_Class(5, 54);
            //热门新闻
              int rNews_class_count=0;
             // Page 1 with a page size of 5; the total comes back in rNews_class_count.
             List<DoMain.Models.Auto_News> rNews_class_news= irau.Sele_Table_2car_List(0, out rNews_class_count, 1, 5);
              DoMain.Models.Auto_Area auea = irat.Get_Entity(mdasc.Area_ID);
              string soltato_name = "";
              soltato_name = icom.Sele_Name(mdasc.Area_ID);
             ViewData["share"] = msaw.share;
            if (mdasc.If_Domain)
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a> > <a href=\"#\">news_calss_name</a></div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > <a href=\"/ershou/news\">二手车新闻</a> > <a href=\"#\">news_calss_name</a></div>";
            }
            
             
             
            ViewData["title"] ="Item_Name_Chang_data_" + mdasc.Site_Name ;
            Dispose();
            return View(new View_Mode_Ershou_News_detail(rNews_class_55, rNews_class_56, rNews_class_54, rNews_class_news));
        }

         //店铺展示
         public ActionResult c(string id)
         {
              //获取配置
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             // Company shop page. The id is four segments stored as User_ID, If_Pin_Gu, orderby
             // and pages, with "0" for unset parts and 10 cars per page.
             IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
             my_container.RegisterType<IRep_Tools, Rep_Tools>();
             IRep_Tools irt = my_container.Resolve<Rep_Tools>();
             //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
             DoMain.Models.Auto_Sys_Config mdasc = irasc.Sele_Config();
             //获取配置
             my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
             IRep_Auto_Company_Info irasw = my_container.Resolve<Rep_Auto_Company_Info>();
             my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
             IRep_Auto_Login irau_Login = my_container.Resolve<Rep_Auto_Login>();
             my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();
             IRep_Auto_Person irau_Person = my_container.Resolve<Rep_Auto_Person>();
             DoMain.Models.Auto_Company_Info mdasw = new DoMain.Models.Auto_Company_Info();
            //获取配置
             my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
             IRep_Auto_2car irau_2car = my_container.Resolve<Rep_Auto_2car>();
             //获取区域
        
             my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             IRep_Auto_Area irat = my_container.Resolve<Rep_Auto_Area>();
             DoMain.Models.Auto_Login mdaul = new DoMain.Models.Auto_Login();
             DoMain.Models.Auto_Person mdaup = new DoMain.Models.Auto_Person();
             // An empty id becomes 0_0_0_0; a non-empty id needs all four segments.
             if (id == null || id == "")
             { id = "0_0_0_0"; }
             string[] carStr = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
             int ID=0;
             ViewData["User_ID"] = "0";
             // The user segment becomes both the ViewData["User_ID"] text and the numeric ID used
             // for the company, person, login and car-list lookups; without it ID stays 0.
             if (carStr[0].ToString() != "0")
             {
                 ViewData["User_ID"] = carStr[0].ToString();
                  ID = Convert.ToInt32(carStr[0].ToString());
             }
             string If_Pin_Gu = "0";
             ViewData["If_Pin_Gu"] = "0";
             // If_Pin_Gu is passed on as the string "true" only when the segment is exactly "1";
             // any other value, such as "2", leaves "0".
             if (carStr[1].ToString() != "0" && carStr[1].ToString() == "1")
             {
                 ViewData["If_Pin_Gu"] = "true";
                 If_Pin_Gu = "true";
             }
             string orderby = "0";
             ViewData["orderby"] = "0";
             if (carStr[2].ToString() != "0")
             {
                 ViewData["orderby"] = carStr[2].ToString();
                 orderby = carStr[2].ToString();
            }
             int pages = 1;
             ViewData["pages"] = 1;
             // A non-numeric page segment throws FormatException.
             if (carStr[3].ToString() != "0")
             {
                 ViewData["pages"] = carStr[3].ToString();
                  pages = Convert.ToInt32(carStr[3].ToString());
             }
             // All three lookups use the same user ID.
             mdasw = irasw.Sele_entity(ID);
             mdaup = irau_Person.Gete_Entity(ID);
             mdaul = irau_Login.Sele_by_ID(ID);
             // HTML is stripped before the length check, so markup does not count toward the
             // limit.
             mdasw.Company_Memo = irt.stripHtml(mdasw.Company_Memo);
             // Memos over 150 characters are cut to their first 149 and given "...", so a
             // 200-character memo becomes 152 characters.
             if (mdasw.Company_Memo.Length > 150) { mdasw.Company_Memo = mdasw.Company_Memo.Substring(0, 149) + "..."; }
             int each = 0;
             // ID goes to the repository as a string; each returns the total for the pager.
             List<DoMain.Models.Auto_2car> Result_2car_Company = irau_2car.Sele_Table_2car_Company_List(ID.ToString(), If_Pin_Gu, orderby, out each, pages, 10);
             // The page segment is left off, as in the other pagers.
             string catstr = carStr[0].ToString() + "_" + carStr[1].ToString() + "_" + carStr[2].ToString();
             ViewData["all_count"] = each;
             // Ten per page, rounded up: 25 cars give 3 pages.
             ViewData["all_page"] = each % 10 == 0 ? each / 10 : (each / 10) + 1;
             // This pager uses mypage instead of mypage2, with /index in domain mode and
             // /ershou/company otherwise.
             if (mdasc.If_Domain)
             {
                 ViewData["mypage"] = icom.mypage("/index", catstr, each, pages, 10);
             }
             else
             {
                 ViewData["mypage"] = icom.mypage("/ershou/company", catstr, each, pages, 10);
             }
            
             // Fixed arguments, independent of the company, as in company_about.
             List<DoMain.Models.Auto_2car> Auto_2car_new_Goods  = irau_2car.Get_Auto_2car_list_good(true, 4);

             irat.Get_Entity(mdasc.Area_ID);
             string soltato_name = "";
             soltato_name = icom.Sele_Name(mdasc.Area_ID);
             if (mdasc.If_Domain)
             {
                 ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a> > <a href=\"#\">" + mdasw.Company_Name + "</a></div>";
             }
             else {
                 ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > <a href=\"#\">" + mdasw.Company_Name + "</a></div>";
            }

             // Title, keywords and description come only from the company record and Site_Name;
             // null fields appear as empty text.
             ViewData["title"] = "【" + mdasw.Company_Short_Name + "|" + mdasw.Company_Name + "|电话" + mdasw.Shou_Hou_Tel + "】_"  + mdasc.Site_Name ;
             ViewData["keywords"] = mdasw.Company_Name+","+mdasw.Company_Short_Name+","+mdasw.Address;
             ViewData["description"] = "欢迎访问"+ mdasw.Company_Short_Name + "网店,您可以查看" + mdasw.Company_Name + "的二手车车源信息,本公司地址位于" + mdasw.Address + ",联系电话" + mdasw.Xiao_Shou_Tel;
             Dispose();
             return View(new View_Mode_Ershou_Company(mdasw, mdaup, mdaul, mdasc, Result_2car_Company, Auto_2car_new_Goods));
         }


          //车源详细页
         public ActionResult company_car()
         {
              // Car detail page for company listings. It uses the same ID handling and breadcrumb
              // as detail, but it sets no PopState URL and no keywords, and its title is the car
              // title plus Site_Name.
              my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
              IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
              my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
             IRep_Auto_2car irau = my_container.Resolve<Rep_Auto_2car>();
             //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
             DoMain.Models.Auto_Sys_Config mdasc = irasc.Sele_Config();
             my_container.RegisterType<IRep_Auto_Sys_Wei_Bo, Rep_Auto_Sys_Wei_Bo>();
             IRep_Auto_Sys_Wei_Bo irasw = my_container.Resolve<Rep_Auto_Sys_Wei_Bo>();
             DoMain.Models.Auto_Sys_Wei_Bo msaw = irasw.Sele();

             //获取品牌
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand irac = my_container.Resolve<Rep_Auto_Car_Brand>();
             DoMain.Models.Auto_Car_Brand mdac=new DoMain.Models.Auto_Car_Brand();
             //获取车型
            my_container.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            IRep_Auto_Can_Shu irau_Can_Shu = my_container.Resolve<Rep_Auto_Can_Shu>();
             DoMain.Models.Auto_Can_Shu mdaucs = new DoMain.Models.Auto_Can_Shu();

            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             IRep_Auto_Area iraa = my_container.Resolve<Rep_Auto_Area>();
             DoMain.Models.Auto_2car Auto_2car = new DoMain.Models.Auto_2car();

            //获取配置
             ViewData["share"] =msaw.share;
             // Same rules as detail: a non-numeric ID throws, and a missing ID keeps the empty
             // car.
             if (Request["ID"] != null && Request["ID"] != "")
             {
                 int ID = Convert.ToInt32(Request["ID"].ToString());
                 ViewData["ID"] =Request["ID"].ToString();
                Auto_2car = irau.Get_Entity(ID);
                // A Brand_ID or Car_ID of 0 skips the lookup, as in detail.
                if (Auto_2car.Brand_ID != 0)
                {
                    mdac = irac.Sele_Brand_byID(Auto_2car.Brand_ID);
                }
                if (Auto_2car.Car_ID != 0)
                {
                    mdaucs = irau_Can_Shu.Get_Entity(Auto_2car.Car_ID);
                }
            }


            DoMain.Models.Auto_Area auea = iraa.Get_Entity(mdasc.Area_ID);
            string soltato_name = "";
            soltato_name = icom.Sele_Name(mdasc.Area_ID);
            if (mdasc.If_Domain)
            {
                // The brand link uses the same four-segment search id as in detail.
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a> > <a href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "/search/" + (string.IsNullOrEmpty(mdac.Brand_Name) ? "0" : mdac.Brand_Name) + "_0_0_0\">" + mdac.Brand_Name + "</a> > " + mdaucs.车型名称 + "</div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > <a href=\"/ershou/search/" + (string.IsNullOrEmpty(mdac.Brand_Name) ? "0" : mdac.Brand_Name) + "_0_0_0\">" + mdac.Brand_Name + "</a> > " + mdaucs.车型名称 + "</div>";
            }

            if (mdasc.If_Domain)
            {
                // Only the Sendmobile URL is set here.
                ViewData["PopSendMobileurl"] = mdasc.Site_Domain.Replace("www.", "ershou.") + "/Sendmobile";
            }
            else {
                ViewData["PopSendMobileurl"] = "/ershou/Sendmobile";
            }
            // An empty car gives a title of just the underscore and Site_Name.
            ViewData["title"] = Auto_2car.Title + "_" + mdasc.Site_Name;
            Dispose();
            return View(new View_Mode_Ershou_Detail(Auto_2car));
        }


         //二手车评估
        public ActionResult pinggu()
        {
            //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             // Valuation page. It loads the same lists and Pic_Size as fabu, plus the
             // Sele_entity_list records and the cars from Get_Auto_2car_If_Pin_Gu_list(6, true,
             // true) for the model.
             IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
             my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
             IRep_Auto_Area irat = my_container.Resolve<Rep_Auto_Area>();
             my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
             // Here irac is the car repository; the class repository is irac_2 below.
             IRep_Auto_2car irac = my_container.Resolve<Rep_Auto_2car>();
             my_container.RegisterType<IRep_Auto_Valuer, Rep_Auto_Valuer>();
             IRep_Auto_Valuer irav = my_container.Resolve<Rep_Auto_Valuer>();
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
             DoMain.Models.Auto_Sys_Config mdasc = irasc.Sele_Config();

            
                my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
                my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                IRep_Auto_Area irat_Area = my_container.Resolve<Rep_Auto_Area>();
                IRep_Auto_Sys_Config irsc = my_container.Resolve<Rep_Auto_Sys_Config>();
                IRep_Auto_Class irac_2 = my_container.Resolve<Rep_Auto_Class>();


                // Class numbers and prompts match fabu, so both forms get the same lists.
                ViewData["Car_Bian_Su"] = irac_2.Sele_Entity_list(25, false, "请选择变速箱", "");//获取变速箱
                ViewData["Car_Pai_Liang"] = irac_2.Sele_Entity_list(34, false, "请选择排量", "");//获取排量
                ViewData["Car_Color"] = irac_2.Sele_Entity_list(24, false, "请选择颜色", "");//获取颜色
                ViewData["Year"] = irac_2.Sele_Entity_list(75, false, "请选择年份", "");//获取年份

                // As in fabu, the area for Che_Pai_Area comes from Sele_Area_Config.
                string Area_ID = irsc.Sele_Area_Config();
                Auto_Area mda_area = irat_Area.Get_Entity(Area_ID);
                ViewData["Che_Pai_Area"] = irat_Area.Sele_Area_List(mda_area.City_ID);//获取城市

                ViewData["Car_oil"] = irac_2.Sele_Entity_list(57, false, "请选择漆面情况", "");//获取漆面情况
                ViewData["Car_Body"] = irac_2.Sele_Entity_list(62, false, "请选择车身损伤情况", "");//获取车身损伤情况
                ViewData["Car_Desk"] = irac_2.Sele_Entity_list(66, false, "请选择仪表台情况", "");//获取仪表台情况
                ViewData["Car_Seat"] = irac_2.Sele_Entity_list(69, false, "请选择座椅使用情况", "");//获取座椅使用情况

                DoMain.Models.Auto_Sys_Config mda = irsc.Sele_Config();
                // Same KB formatting as fabu.
                ViewData["Pic_Size"] = mda.Pic_Size.ToString()+"KB";
            //评估记录列表
            List<DoMain.Models.Auto_Valuer> Auto_Valuer = irav.Sele_entity_list();
            List<DoMain.Models.Auto_2car> Auto_2car = irac.Get_Auto_2car_If_Pin_Gu_list(6, true, true);
            // The model holds only the records and the car list; the form lists travel through
            // ViewData.
            DoMain.Models.View_Mode_Index_Pinggu Pinggu=new DoMain.Models.View_Mode_Index_Pinggu(Auto_Valuer, Auto_2car);
            irat.Get_Entity(mdasc.Area_ID);
            string soltato_name = "";
            soltato_name = icom.Sele_Name(mdasc.Area_ID);
            if (mdasc.If_Domain)
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a> > 免费评估</div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a> > 免费评估</div>";
            }
            // As in fabu, the page title goes into titlemsg.
            ViewData["titlemsg"] = "免费评估_免费发布二手车_" + soltato_name + "二手车_" + mdasc.Site_Name + "";
            Dispose();
            return View(Pinggu);
        }
      
          
        /// <summary>
        /// This builds a one-line text for a car, for sending by phone, and keeps it in the session,
        /// where Sev_Ershou's Sendmobile takes it. Without a usable ID, "carmsg" is never set.
        /// </summary>
        public ActionResult Sendmobile() {
            my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            IRep_Auto_2car irac = my_container.Resolve<Rep_Auto_2car>();
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            // Resolved by the interface, which the RegisterType call on the line before maps to
            // Rep_Auto_Company_Info.
            IRep_Auto_Company_Info icomp = my_container.Resolve<IRep_Auto_Company_Info>();
            if (Request["ID"] != null && Request["ID"] != "")
            {int ID =Convert.ToInt32(Request["ID"].ToString());
                ViewData["id"] = ID;
                Auto_2car iac = irac.Get_Entity(ID);
                if (iac != null)
                {
                    // Company cars take the contact name and phone from the company record found
                    // by the car's User_ID; other cars use the contact and phone stored on the car
                    // itself.
                    if (iac.If_Company)
                    {
                        DoMain.Models.Auto_Company_Info micom = icomp.Sele_entity(iac.User_ID);
                        // Example: title T, distance 3 and price 8 give "T,3万公里,售价8万元," followed
                        // by the contact and phone parts.
                        ViewData["carmsg"] = iac.Title + "," + iac.Car_Distance + "万公里,售价" + iac.Price + "万元,联系人:" + micom.Company_Short_Name + ",电话:" + micom.Xiao_Shou_Tel;
                    }
                    else {
                        ViewData["carmsg"] = iac.Title + "," + iac.Car_Distance + "万公里,售价" + iac.Price + "万元,车主:" + iac.Connect_Person + ",电话:" + iac.Tel;
                    }
                }
             
            }
            // Assigned on every call, so the session value becomes null whenever no message was
            // built in this request.
            Session["carmsg"] = ViewData["carmsg"];
            Dispose();
            return View();
        }
        //二手车搜索
        public ActionResult search(string id)
        {
             // Search page. The id is four segments stored as cartitle, cartype, orderby and
             // pages, with 10 rows per page; the brand, price, carage, carbsq and city filters
             // stay "0".
             my_container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
             IRep_Auto_Public icom = my_container.Resolve<Rep_Auto_Public>();
              my_container.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
             IRep_Auto_2car irau = my_container.Resolve<Rep_Auto_2car>();
             //获取网站基础配置
             my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
             IRep_Auto_Sys_Config irasc = my_container.Resolve<Rep_Auto_Sys_Config>();
            DoMain.Models.Auto_Sys_Config  mdasc = irasc.Sele_Config();

            //获取品牌
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand irac = my_container.Resolve<Rep_Auto_Car_Brand>();

            //获取城市
            my_container.RegisterType<IRep_Auto_City, Rep_Auto_City>();
            IRep_Auto_City irct = my_container.Resolve<Rep_Auto_City>();

            //获取区域
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            IRep_Auto_Area irat = my_container.Resolve<Rep_Auto_Area>();

            //获取新闻
            my_container.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            IRep_Auto_News iran = my_container.Resolve<Rep_Auto_News>();

            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            IRep_Auto_Company_Info icomp = my_container.Resolve<Rep_Auto_Company_Info>();

            //分开品牌
            List<string> Pinming = new List<string>();
            // The brand lists are parsed as in Index; only Pinming reaches the model, because pp
            // is never filled here.
            string[] Chepai_S = mdasc.Site_ershou_Brand.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < Chepai_S.Length; i++)
            {
                Pinming.Add(Chepai_S[i].ToString());
            }
            //分开品牌ID
            List<string> PinmingID = new List<string>();
            string[] ChepaiID_S = mdasc.Site_ershou_Brand_ID.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < ChepaiID_S.Length; i++)
            {
                PinmingID.Add(ChepaiID_S[i].ToString());
            }
            List<string> pp = new List<string>();
            ViewData["ershoulistUrl"] = "";
            if (mdasc.If_Domain) ViewData["ershoulistUrl"] = "/list/";
            else ViewData["ershoulistUrl"] = "/ershou/list/";

            ViewData["Brand_pp"] = "0";
            ViewData["Brand_Pid"] = "0";
            ViewData["Brand_Third"] = "0";
            ViewData["price"] = "0";
            ViewData["carage"] = "0";
            ViewData["carbsq"] = "0";
            ViewData["city"] = "0";
            ViewData["cartype"] = "0";
            ViewData["orderby"] = "0";
            // An empty id becomes four zeros; fewer than four non-empty segments make carStr[3]
            // throw IndexOutOfRangeException.
            if (id == null || id == "")
            { id = "0_0_0_0"; }
            string[] carStr = id.Split(new string[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
            
            DoMain.Models.Auto_Area auea = irat.Get_Entity(mdasc.Area_ID);
            string soltato_name = "";
            soltato_name = icom.Sele_Name(mdasc.Area_ID);

            List<DoMain.Models.Auto_Area> areadd = irat.Sele_Area_Show(auea.City_ID);

            // cartitle holds the first segment text, such as the brand name from the detail
            // breadcrumb link, and fills the query's first argument, where Index and list pass
            // "0".
            ViewData["cartitle"] = "0";
            if (carStr[0].ToString() != "0")
            {
                ViewData["cartitle"] = carStr[0].ToString();
            }
            if (carStr[1].ToString() != "0")
            {
                ViewData["cartype"] = carStr[1].ToString();
            }
            if (carStr[2].ToString() != "0")
            {
                ViewData["orderby"] = carStr[2].ToString();
            }
            int pages = 1;
            ViewData["pages"] = 1;
            if (carStr[3].ToString() != "0")
            {
                // A non-numeric page segment throws FormatException.
                pages = Convert.ToInt32(carStr[3].ToString());
                ViewData["pages"] = carStr[3].ToString();
            }

            int each = 0;
            // With the other filters at "0", only the cartitle text, cartype and orderby narrow
            // the result.
            List<DoMain.Models.Auto_2car> Result_2car = irau.Sele_Table_2car_List(ViewData["cartitle"].ToString(), "0", "0", "0","0","0", "0", ViewData["cartype"].ToString(), ViewData["orderby"].ToString(), out each, pages, 10);
            ViewData["all_count"] = each;
            // Ten per page, rounded up: 11 matches give 2 pages.
            ViewData["all_page"] = each % 10 == 0 ? each / 10 : (each / 10) + 1;
            // As on the list pages, the page segment is left out so the pager can add it.
            string catstr = carStr[0].ToString() + "_" + carStr[1].ToString() + "_" + carStr[2].ToString() ;
            if (mdasc.If_Domain)
            {
                ViewData["mypage"] = icom.mypage2("/search", catstr, each, pages, 10);
            }
            else {
                ViewData["mypage"] = icom.mypage2("/ershou/search", catstr, each, pages, 10);
            }
           

            List<DoMain.Models.Auto_Company_Info> rComp_Right = icomp.Sele_entity_if_top(5, true, 7);
            List<DoMain.Models.Auto_News> rNews_class_55 = iran.Get_News_Class(5, 55);
            List<DoMain.Models.Auto_News> rNews_class_56 = iran.Get_News_Class(5, 56);
            List<DoMain.Models.Auto_News> rNews_class_54 = iran.Get_News_Class(5, 54);

            // pp is still empty here, since search runs no brand expansion.
            DoMain.Models.View_Mode_Ershou_Index rErshou_Index = new DoMain.Models.View_Mode_Ershou_Index(Pinming, pp, areadd, Result_2car, rComp_Right, rNews_class_55, rNews_class_56, rNews_class_54);
            if (mdasc.If_Domain)
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"" + mdasc.Site_Domain.Replace("www.", "ershou.") + "\">" + soltato_name + "二手车</a></div>";
            }
            else
            {
                ViewData["soltato_position"] = "<div class=\"where\">当前位置：首页 > <a target=\"_self\" href=\"/ershou/\">" + soltato_name + "二手车</a></div>";
            }
            // Fixed text around soltato_name and Site_Name; the search terms do not enter the
            // title.
            ViewData["title"] = "【"+soltato_name + "二手车汽车网|"  + soltato_name + "二手车交易市场】-"  + mdasc.Site_Name;
            ViewData["keywords"] =soltato_name + "二手车|"  + soltato_name + "二手车价格|" + soltato_name + "二手车交易市场";
            ViewData["description"] = soltato_name + "二手车汽车网是"  + soltato_name + "本地领先的专业二手车交易网，每天都有大量别克、大众、宝马、本田、奥迪、福特、现代、丰田等二手车信息。买的放心，卖的合算，就在" + soltato_name + "二手车网";
            ViewData["Top7_2car"] = mdasc.Top7_2car;
            ViewData["Top15_2car"] = mdasc.Top15_2car;
            ViewData["Check_2car"] = mdasc.Check_2car;
            ViewData["Site_Tel"] = mdasc.Site_Tel;
            Dispose();
            return View(rErshou_Index);
        }

      

        /// <summary>
        /// 35 entries; CreatePass picks from them by a random value reduced modulo this length.
        /// </summary>
        private static readonly string[] _allChar = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "W", "X", "Y", "Z" };
        /// <summary>
        /// 生成随机密码
        /// </summary>
        /// <param name="length">密码长度</param>
        /// <returns>密码字符串</returns>
        public static string CreatePass(int length)
        {
            // Each character comes from a fresh 4-byte random value, read as UInt32 and reduced
            // modulo 35; e.g. a value of 100 gives 100 % 35 = 30, which selects U.
            StringBuilder number = new StringBuilder();
            // The buffer is reused for every character, and GetBytes overwrites all four bytes on
            // each call.
            byte[] buffer = new byte[4];
            // The provider is disposed by the using block once the loop ends.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                // A length of 0 or less skips the loop and returns an empty string.
                for (int i = 0; i < length; i++)
                {
                    rng.GetBytes(buffer);
                    number.Append(_allChar[BitConverter.ToUInt32(buffer, 0) % (uint)_allChar.Length]);
                }
            }
            return number.ToString();
        }

    }
}
