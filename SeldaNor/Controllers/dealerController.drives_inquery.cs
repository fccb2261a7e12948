/*
 * Two MVC actions render a dealer's test-drive booking page (drives) and price-inquiry page
 * (inquery). Each action puts a CreatePass value in ViewData and Session, then registers and
 * resolves repositories on the shared my_container. It loads the company, the site config and the
 * theme, builds HTML strings for staff and for a brand, series and model list, and composes the
 * page title, keywords and description from the city and brand names. When the company uses 400
 * numbers, it rewrites the phone fields on the company model, bumps the view counter and renders
 * the view with that model. drives builds real model links that depend on the request host, while
 * inquery leaves link targets empty and adds a colour list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using IException;
using Unity;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;

namespace SeldaNor.Controllers
{
    public partial class dealerController : Controller
    {
        /// <summary>
        /// Renders the test-drive page for company id. page goes through Convert.ToInt32, so a null
        /// page becomes 0 and a non-numeric page throws FormatException before any ViewData past
        /// the brand list is set.
        /// </summary>
        [OutputCache(NoStore = true, Duration = 0, VaryByParam = "None")]
        public ActionResult drives(int id, string page)
        {
            // The same generated value goes into the view and the session. The response is not
            // output-cached, so each request sets the value in its page and its own session.
            ViewData["CreatePass"] = CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];

            // Registrations are repeated on every request against the shared my_container. The
            // Resolve calls below ask for the concrete Rep_ classes directly and type them as
            // their interfaces.
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();

            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();

            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();

            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();

            #region Initialize class
            IRep_Auto_Login bll_login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Car_Brand bll_car_brand = my_container.Resolve<Rep_Auto_Car_Brand>();

            IRep_Auto_Area bll_city = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Worker bll_worker = my_container.Resolve<Rep_Auto_Company_Worker>();
            IRep_Auto_User_Company_Theme bll_theme = my_container.Resolve<Rep_Auto_User_Company_Theme>();



            IRep_Auto_Sys_Config bll_config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info bll = my_container.Resolve<Rep_Auto_Company_Info>();
            #endregion

            // model_c, model_config and model_theme are dereferenced without checks further down,
            // so id must name an existing company with a valid Theme_ID.
            Auto_Company_Info model_c = bll.Sele_entity(id);

            Auto_Sys_Config model_config = bll_config.Sele_Config();


            Auto_User_Company_Theme model_theme = bll_theme.Sele_Only_By_ID(model_c.Theme_ID);
            ViewData["sitename"] = model_config.Site_Name;
            ViewData["Url"] = model_theme.Theme_Path;
            #region worker info
            // Each worker becomes one li with a 60x80 photo, name, phone and Worker_Name, all
            // HTML-encoded. An empty list leaves valuer_view as an empty string.
            List<Auto_Company_Worker> worker_list = bll_worker.Get_List_By_ID(id);
            string worker = "";
            foreach (Auto_Company_Worker model in worker_list)
            {
                worker = worker + "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlEncode(model.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlEncode(model.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(model.Name) + "</p><p>" + HttpUtility.HtmlEncode(model.Tel) + "</p><p>" + HttpUtility.HtmlEncode(model.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = worker;
            #endregion

            // The host's first dot-separated label decides the link style below. A host beginning
            // with "dealer." leaves If_Domain false; any other host, including a bare IP address,
            // sets it true.
            Uri time = new Uri(Request.Url.ToString());
            string strHost = time.Host;

            string[] strArray = strHost.Split('.');
            bool If_Domain = false;
            if (strArray[0] != "dealer")
            {
                If_Domain = true;
            }
            string brand_list = "";
            string Brand_Log_Name="";
            string Brand_Logo_Pic = "";

            // Only a Car value with a comma after its first character is expanded. "12" alone or
            // ",12" produces an empty brand_list, and "12," does expand. Empty pieces, such as the
            // one after a trailing comma, are skipped.
            if (model_c.Car != null && model_c.Car.IndexOf(',') > 0)
            {
                string[] Car_arry = model_c.Car.Split(',');
                for (int i = 0; i < Car_arry.Length; i++)
                {
                     
                    if (Car_arry[i] != "")
                    {
                        // Each Car entry is a model id. Its Pid gives the series, and the series'
                        // Pid gives the top brand. An entry whose chain lacks either ancestor is
                        // dropped by the continue.
                        Auto_Car_Brand model_brand = bll_car_brand.Sele_Brand_byID(Convert.ToInt32(Car_arry[i]));
                        Auto_Car_Brand model_parent = model_brand != null ? bll_car_brand.Sele_Brand_byID(model_brand.Pid) : null;
                        Auto_Car_Brand model_parent_1 = model_parent != null ? bll_car_brand.Sele_Brand_byID(model_parent.Pid) : null;
                        if (model_parent_1 == null) continue;
                        // The first listed entry opens the first block with the top brand logo,
                        // the series heading and the first model link. Later entries assume this block is
                        // already open.
                        if (brand_list == "")
                        {

                            brand_list = "<dl class=\"brand\"><dt><img title=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\" alt=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\" src=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Logo_Pic) + "\" /><span title=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "</span> </dt><dd>";
                            string _Name = brand_list;
                            brand_list = _Name + "<h3 title=\"" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "</h3>";
                            // Link targets are built from id and the model's Brand_ID, e.g. id 42
                            // and brand 7. If_Domain gives "/dealer/42/car/7"; otherwise the
                            // config flag picks "../42/car/7" or "../dealer/42/car/7". The same
                            // three-way choice repeats in every branch below.
                            if (If_Domain)
                            {
                                string name = brand_list;
                                brand_list = name + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"/dealer/" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                            }
                            else
                            {
                                if (model_config.If_Domain)
                                {
                                    string name = brand_list;
                                    brand_list = name + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"../" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                }
                                else
                                {
                                    string name = brand_list;
                                    brand_list = name + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"../dealer/" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                }
                            }
                            // Brand_Log_Name holds the current top brand name and Brand_Logo_Pic
                            // holds the current series name. Later entries are compared with these
                            // to decide whether to open a new block, add a series heading or just
                            // append a link.
                            Brand_Log_Name = model_parent_1.Brand_Name;
                            Brand_Logo_Pic = model_parent.Brand_Name;
                        }
                        else if (Brand_Logo_Pic != model_parent.Brand_Name)
                        {
                            // A series change under a different top brand closes the open dd and
                            // dl and starts a new block. A series change under the same top brand
                            // adds only a new h3 inside the current dd. Because only the previous
                            // entry's group is compared, entries of one brand that are not
                            // adjacent in Car produce separate blocks.
                            if (Brand_Log_Name != model_parent_1.Brand_Name)
                            {
                                // Example: Car "5,6,9," where 5 and 6 belong to series S1 of brand
                                // B1, and 9 to series S2 of brand B2. This gives a B1 block with
                                // h3 S1 and links 5 and 6, then a B2 block with h3 S2 and link 9.
                                // The empty piece after the last comma is skipped.
                                Brand_Log_Name = model_parent_1.Brand_Name;
                                Brand_Logo_Pic = model_parent.Brand_Name;
                                string _Name = brand_list;
                                brand_list = _Name + "</dd></dl><dl class=\"brand\"><dt><img title=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\" alt=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\" src=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Logo_Pic) + "\" /><span title=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "</span> </dt><dd>";
                                string name = brand_list;
                                brand_list = name + "<h3 title=\"" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "</h3>";

                                if (If_Domain)
                                {
                                    string name1 = brand_list;
                                    brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"/dealer/" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                }
                                else
                                {
                                    if (model_config.If_Domain)
                                    {
                                        string name1 = brand_list;
                                        brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"../" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                    }
                                    else
                                    {
                                        string name1 = brand_list;
                                        brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"../dealer/" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                    }
                                }
                            }
                            else
                            {
                                // Same top brand, new series: only the tracked series name
                                // changes, and Brand_Log_Name stays as it is.
                                Brand_Logo_Pic = model_parent.Brand_Name;
                                string name = brand_list;
                                brand_list = name + "<h3 title=\"" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "</h3>";
                                if (If_Domain)
                                {
                                    string name1 = brand_list;
                                    brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"/dealer/" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                }
                                else
                                {
                                    if (model_config.If_Domain)
                                    {
                                        string name1 = brand_list;
                                        brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"../" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                    }
                                    else
                                    {
                                        string name1 = brand_list;
                                        brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"../dealer/" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same series name as the previous entry: the model link is appended
                            // to the current dd with no new heading. Matching is by name only, so
                            // two series sharing a name are merged here even under different
                            // brands.
                            if (If_Domain)
                            {
                                string name1 = brand_list;
                                brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"/dealer/" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                            }
                            else
                            {
                                if (model_config.If_Domain)
                                {
                                    string name1 = brand_list;
                                    brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"../" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                }
                                else
                                {
                                    string name1 = brand_list;
                                    brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"../dealer/" + id + "/car/" + model_brand.Brand_ID + "\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                                }
                            }
                            
                        }
                    }
                }
                // This is appended whenever the comma test passed. If every entry was skipped,
                // brand_list is just this closing fragment.
                brand_list = brand_list + "</dd></dl>";
            }
            ViewData["brand_list"] = brand_list; 
            // The city id comes from the site config's area, not from the dealer's own area used
            // for the title further down.
            string city_id = bll_city.Sele_city_ID(model_config.Area_ID);
            // Both lookups receive the converted page number; Pid also receives the company id.
            ViewData["Pid"] = bll_car_brand.Sele_driver_Brand_selected(id, Convert.ToInt32(page));

            ViewData["car_ID"] = bll_car_brand.Sele_Car_Forth_Make(Convert.ToInt32(page));

            ViewData["city"] = bll_city.Sele_Area_List(city_id);
            
            ViewData["company_ID"] = id;

            // The dealer's login record supplies the Area_ID whose name leads the title, keywords
            // and description.
            Auto_Login model_login = bll_login.Sele_by_ID(id);

            Auto_Area model_city = bll_city.Get_Entity(model_login.Area_ID);
            

            string str_brand = "";
            // str_brand lists the company's Brand ids as names, each followed by "|". For example
            // "3,8" gives "A|B|". It is concatenated unencoded into the SEO strings, and empty
            // pieces from stray commas are skipped.
            if (model_c.Brand != null && model_c.Brand != "")
            {
                string[] car_brand = model_c.Brand.Split(',');
                for (int i = 0; i < car_brand.Length; i++)
                {
                    if (car_brand[i] != "")
                    {
                        Auto_Car_Brand model_brand = bll_car_brand.Sele_Brand_byID(Convert.ToInt32(car_brand[i]));
                        str_brand = str_brand + model_brand.Brand_Name + "|";
                    }
                }
            }

            // The title has the form 【city brands 预约试驾 (test-drive booking)】 short name - site
            // name. The keywords reuse the same city and brand prefix.
            ViewData["companytitle"] = "【" + model_city.Name + str_brand + "预约试驾】" + model_c.Company_Short_Name + "-" + model_config.Site_Name;
            ViewData["companykeywords"] = model_city.Name + str_brand + "预约试驾";
            // For 400-number companies the description's sales phone (销售电话) is Tel_400_1 alone.
            // Otherwise it is Xiao_Shou_Tel, read before the rewrite below changes it.
            if (model_c.If_400)
            {
                ViewData["companydescription"] = model_city.Name + str_brand + "预约试驾," + model_config.Site_Name + "提供" + str_brand + "预约试驾服务," + model_c.Company_Short_Name + str_brand + "预约试驾【销售电话：" + model_c.Tel_400_1 + "】是您了解" + str_brand + "预约试驾首选网站";
            }
            else
            {
                ViewData["companydescription"] = model_city.Name + str_brand + "预约试驾," + model_config.Site_Name + "提供" + str_brand + "预约试驾服务," + model_c.Company_Short_Name + str_brand + "预约试驾【销售电话：" + model_c.Xiao_Shou_Tel + "】是您了解" + str_brand + "预约试驾首选网站";
            }
            // This rewrites the phone fields on the model handed to the view. For example,
            // Site_400 "4000" and Tel_400_1 "12" become "4000转12", where 转 marks an extension. It
            // runs after the description, which has already been composed.
            if (model_c.If_400)
            {
                model_c.Xiao_Shou_Tel = model_config.Site_400+"转"+model_c.Tel_400_1;
                model_c.Shou_Hou_Tel = model_config.Site_400+"转"+model_c.Tel_400_2;
            }

            ViewData["site_url"] = model_config.Site_Domain;

            // The view counter is bumped only when the action body runs.
            bll.Update_Dealer_Views(id);
            Dispose();
            return View(model_c);
        }


        /// <summary>
        /// Renders the price-inquiry page for company id. The setup matches drives, but there is no
        /// page parameter and Rep_Auto_Class is also registered, for the colour list.
        /// </summary>
        [OutputCache(NoStore = true, Duration = 0, VaryByParam = "None")]
        public ActionResult inquery(int id)
        {
            
            // As in drives, the CreatePass(8) value is written to both the view and the session on
            // each uncached request.
            ViewData["CreatePass"] = CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];

            string s = ViewData["CreatePass"].ToString();

            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();

            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();

            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();

            #region Initialize class
            IRep_Auto_Login bll_login = my_container.Resolve<Rep_Auto_Login>();

            IRep_Auto_Class bll_class = my_container.Resolve<Rep_Auto_Class>();

            IRep_Auto_Car_Brand bll_car_brand = my_container.Resolve<Rep_Auto_Car_Brand>();

            IRep_Auto_Area bll_city = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Worker bll_worker = my_container.Resolve<Rep_Auto_Company_Worker>();
            IRep_Auto_User_Company_Theme bll_theme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
          


            IRep_Auto_Sys_Config bll_config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info bll = my_container.Resolve<Rep_Auto_Company_Info>();
            #endregion

            Auto_Company_Info model_c = bll.Sele_entity(id);


            Auto_Sys_Config model_config = bll_config.Sele_Config();


            Auto_User_Company_Theme model_theme = bll_theme.Sele_Only_By_ID(model_c.Theme_ID);
            ViewData["sitename"] = model_config.Site_Name;
            ViewData["Url"] = model_theme.Theme_Path;
            #region worker info
            List<Auto_Company_Worker> worker_list = bll_worker.Get_List_By_ID(id);
            string worker = "";
            foreach (Auto_Company_Worker model in worker_list)
            {
                worker = worker + "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlEncode(model.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlEncode(model.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(model.Name) + "</p><p>" + HttpUtility.HtmlEncode(model.Tel) + "</p><p>" + HttpUtility.HtmlEncode(model.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = worker;
            #endregion
            string brand_list = "";
            string Brand_Logo_Name = "";
            string Brand_Logo_Pic = "";
            // The grouping rules match drives: the comma test, the three-level ancestor lookup,
            // and comparison with the previous top brand and series names. Links here have empty
            // href values and do not depend on the host.
            if (model_c.Car != null && model_c.Car.IndexOf(',') > 0)
            {
                string[] Car_arry = model_c.Car.Split(',');
                for (int i = 0; i < Car_arry.Length; i++)
                {
                    if (Car_arry[i] != "")
                    {
                        Auto_Car_Brand model_brand = bll_car_brand.Sele_Brand_byID(Convert.ToInt32(Car_arry[i]));
                        Auto_Car_Brand model_parent = model_brand != null ? bll_car_brand.Sele_Brand_byID(model_brand.Pid) : null;
                        Auto_Car_Brand model_parent_1 = model_parent != null ? bll_car_brand.Sele_Brand_byID(model_parent.Pid) : null;
                        if (model_parent_1 == null) continue;
                        if (brand_list == "")
                        {
                            // Unlike drives, the fragment has no enclosing dl element. Blocks are
                            // separated only by dd and dt boundaries, and the whole fragment ends
                            // with a single closing dd.
                            brand_list = "<dt><img title=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\" alt=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\" src=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Logo_Pic) + "\" /><span title=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "</span> </dt><dd>";
                            string _Name = brand_list;
                            brand_list = _Name + "<h3 title=\"" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "</h3>";
                            string name = brand_list;
                            brand_list = name + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";

                            Brand_Logo_Name = model_parent_1.Brand_Name;
                            Brand_Logo_Pic = model_parent.Brand_Name;

                        }
                        else if (Brand_Logo_Pic != model_parent.Brand_Name)
                        {
                            if (Brand_Logo_Name != model_parent_1.Brand_Name)
                            {
                                Brand_Logo_Name = model_parent_1.Brand_Name;
                                Brand_Logo_Pic = model_parent.Brand_Name;
                                string _Name = brand_list;
                                // A new top brand closes the current dd and opens a new dt and dd
                                // pair within the same enclosing list, rather than starting a new
                                // dl.
                                brand_list = _Name + "</dd><dt><img title=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\" alt=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\" src=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Logo_Pic) + "\" /><span title=\"" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent_1.Brand_Name) + "</span> </dt><dd>";
                                string name = brand_list;
                                brand_list = name + "<h3 title=\"" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "</h3>";
                                string name1 = brand_list;
                                brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                            }
                            else
                            {
                                // Same top brand, new series: an h3 and the model link are added
                                // to the open dd, and only the tracked series name is updated.
                                Brand_Logo_Pic = model_parent.Brand_Name;
                                string name = brand_list;
                                brand_list = name + "<h3 title=\"" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "\">" + HttpUtility.HtmlEncode(model_parent.Brand_Name) + "</h3>";
                                string name1 = brand_list;
                                brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";

                            }
                        }
                        else
                        {
                            // Same series name as before, so only the model link is appended.
                            string name1 = brand_list;
                            brand_list = name1 + "<a title=\"" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "\" href=\"\">" + HttpUtility.HtmlEncode(model_brand.Brand_Name) + "</a> ";
                        }

                    }


                }
                // As in drives, this closing tag is added once the comma test passed, even when no
                // entry produced markup.
                brand_list = brand_list + "</dd>";
            }
           
            ViewData["brand_list"] = brand_list;
            
            string city_id = bll_city.Sele_city_ID(model_config.Area_ID);
            // The brand lookup here takes only the company id, whereas drives passes a page number
            // too.
            ViewData["Pid"] = bll_car_brand.Sele_driver_Brand(id);
            ViewData["city"] = bll_city.Sele_Area_List(city_id);

            ViewData["company_ID"] = id;
            // The colour list for the form is fetched with placeholder text 请选择颜色 ("please select
            // a colour").
            ViewData["color"] = bll_class.Sele_Entity_list(24, false, "请选择颜色", "");

            Auto_Login model_login = bll_login.Sele_by_ID(id);
            Auto_Area model_city = bll_city.Get_Entity(model_login.Area_ID);
            
            string str_brand = "";
            if (model_c.Brand != null && model_c.Brand != "")
            {
                string[] car_brand = model_c.Brand.Split(',');
                for (int i = 0; i < car_brand.Length; i++)
                {
                    if (car_brand[i] != "")
                    {
                        Auto_Car_Brand model_brand = bll_car_brand.Sele_Brand_byID(Convert.ToInt32(car_brand[i]));
                        str_brand = str_brand + model_brand.Brand_Name + "|";
                    }
                }
            }

            // Same title pattern as drives, with 询价 (price inquiry) in place of the test-drive
            // wording.
            ViewData["companytitle"] = "【" + model_city.Name + str_brand + "询价】" + model_c.Company_Short_Name + "-" + model_config.Site_Name;
            ViewData["companykeywords"] = model_city.Name + str_brand + "询价";
            if (model_c.If_400)
            {
                // Unlike drives, the 400-number description shows the full Site_400 转 Tel_400_1
                // form, which is the same value the rewrite below puts into Xiao_Shou_Tel.
                ViewData["companydescription"] = model_city.Name + str_brand + "询价," + model_config.Site_Name + "提供" + str_brand + "询价服务," + model_c.Company_Short_Name + str_brand + "询价【销售电话：" + model_config.Site_400 + "转" + model_c.Tel_400_1 + "】是您了解" + str_brand + "询价首选网站";
            }
            else
            {
                ViewData["companydescription"] = model_city.Name + str_brand + "询价," + model_config.Site_Name + "提供" + str_brand + "询价服务," + model_c.Company_Short_Name + str_brand + "询价【销售电话：" + model_c.Xiao_Shou_Tel + "】是您了解" + str_brand + "询价首选网站";
            }
            if (model_c.If_400)
            {
                model_c.Xiao_Shou_Tel = model_config.Site_400+"转"+model_c.Tel_400_1;
                model_c.Shou_Hou_Tel = model_config.Site_400+"转"+model_c.Tel_400_2;
            }
            // Either branch yields the same relative about-page path, e.g. "../42/about" for id
            // 42.
            if (model_config.If_Domain)
            {
                ViewData["company_about"] = "../" + id + "/about";
            }
            else
            {
                ViewData["company_about"] = "../" + id + "/about";
            }

            ViewData["site_url"] = model_config.Site_Domain;

            // The dealer view counter is incremented on every render of this page as well, just
            // before the view is returned.
            bll.Update_Dealer_Views(id);
            return View(model_c);
        }
    }
}
