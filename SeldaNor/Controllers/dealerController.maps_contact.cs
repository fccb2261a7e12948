/*
 * Serves three dealer pages: a map page built from one company record, a contact page that
 * combines company, site configuration, theme, staff and brand data, and a form page that issues a
 * generated value. Each action registers repository types in the shared my_container, resolves
 * concrete repositories, queries them with the dealer id from the route, and hands results to the
 * view through ViewData plus a model. The contact page builds its staff and brand HTML as strings,
 * encoding each value, and groups brands under top and middle levels. The map and contact
 * responses are output-cached, while the form page turns caching off.
 */
namespace SeldaNor.Controllers
{
    using DoMain.IRepository;
    using DoMain.Models;
    using DoMain.Repository;
    using IException;
    using Unity;
    using Unity.Injection;
    using Unity.Resolution;
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Mvc;

    public partial class dealerController : Controller
    {
        /// <summary>
        /// Output is cached under the named profile, so later edits to the company record may not
        /// appear until the cached copy expires.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult maps(int id)
        {
            this.my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>(new InjectionMember[0]);
            Rep_Auto_Company_Info info = this.my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[0]);
            Auto_Company_Info company_info = info.Sele_entity(id);
            base.ViewData["x"] = company_info.Map_x;
            base.ViewData["y"] = company_info.Map_y;
            base.ViewData["company_name"] = company_info.Company_Name;
            // Url.Content resolves the stored relative path against the application root, so
            // "uploads/a.jpg" becomes "/uploads/a.jpg" at the site root, or "/app/uploads/a.jpg"
            // under a virtual directory.
            base.ViewData["pic_path"] = base.Url.Content("~/" + company_info.User_Pic_Path);
            base.Dispose();
            return base.View(company_info);
        }

        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult contact(int id)
        {
            // Collects one list item per staff member, and stays empty when the company has no
            // workers.
            String worker_s = "";
            this.my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>(new InjectionMember[0]);
            this.my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>(new InjectionMember[0]);
            this.my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>(new InjectionMember[0]);
            this.my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>(new InjectionMember[0]);
            this.my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[0]);
            this.my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>(new InjectionMember[0]);
            this.my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>(new InjectionMember[0]);
            this.my_container.RegisterType<IRep_Auto_Person, Rep_Auto_Person>(new InjectionMember[0]);
            Rep_Auto_Person person = this.my_container.Resolve<Rep_Auto_Person>(new ResolverOverride[0]);
            this.my_container.Resolve<Rep_Auto_Login>(new ResolverOverride[0]);
            Rep_Auto_Car_Brand brand = this.my_container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[0]);
            this.my_container.Resolve<Rep_Auto_Area>(new ResolverOverride[0]);
            Rep_Auto_Company_Worker rep_Company_Worker = this.my_container.Resolve<Rep_Auto_Company_Worker>(new ResolverOverride[0]);
            Rep_Auto_User_Company_Theme theme = this.my_container.Resolve<Rep_Auto_User_Company_Theme>(new ResolverOverride[0]);
            Rep_Auto_Sys_Config config = this.my_container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[0]);
            Rep_Auto_Company_Info info = this.my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[0]);
            Auto_Company_Info company_info = info.Sele_entity(id);
            Auto_Sys_Config sys_config = config.Sele_Config();
            Auto_User_Company_Theme company_theme = theme.Sele_Only_By_ID(company_info.Theme_ID);
            this.ViewData["sitename"] = sys_config.Site_Name;
            this.ViewData["Url"] = company_theme.Theme_Path;
            List<Auto_Company_Worker> list = rep_Company_Worker.Get_List_By_ID(id);
            foreach (Auto_Company_Worker worker in list)
            {
                // Every field is HTML-encoded because it is concatenated straight into a markup
                // string rather than rendered through a view helper.
                worker_s = worker_s + "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlEncode(worker.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlEncode(worker.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(worker.Name) + "</p><p>" + HttpUtility.HtmlEncode(worker.Tel) + "</p><p>" + HttpUtility.HtmlEncode(worker.Worker_Name) + "</p></li>";
            }
            this.ViewData["valuer_view"] = worker_s;
            // test holds the previous top-level brand name, brand_temp the previous middle-level
            // name, and brand_s the growing dt/dd markup.
            String test = "";
            String brand_temp = "";
            String brand_s = "";

            #region 

            // Car is a comma-separated list of brand ids, and a null or empty value leaves
            // brand_list empty.
            if (company_info.Car != null && company_info.Car != "")
            {
                String[] brand_str = company_info.Car.Split(',');
                for (int k = 0; k < brand_str.Length; k++)
                {
                    // Empty entries from doubled or trailing commas, as in "12,,15,", are skipped,
                    // while a non-numeric entry makes Convert.ToInt32 throw a FormatException.
                    if (brand_str[k] != "")
                    {
                        Auto_Car_Brand model_brand = brand.Sele_Brand_byID(Convert.ToInt32(brand_str[k]));
                        // Walks two Pid levels up, from model to middle brand to top brand, and
                        // any missing level drops the entry at the continue below.
                        Auto_Car_Brand mid_brand = model_brand != null ? brand.Sele_Brand_byID(model_brand.Pid) : null;
                        Auto_Car_Brand top_brand = mid_brand != null ? brand.Sele_Brand_byID(mid_brand.Pid) : null;
                        if (top_brand == null) continue;
                        String model_name = HttpUtility.HtmlEncode(model_brand.Brand_Name);
                        String mid_name = HttpUtility.HtmlEncode(mid_brand.Brand_Name);
                        String top_name = HttpUtility.HtmlEncode(top_brand.Brand_Name);
                        String top_logo = HttpUtility.HtmlEncode(top_brand.Brand_Logo_Pic);

                        // Each entry is compared only with the one before it, so grouping depends
                        // on the id order. For A/X/m1, A/X/m2, A/Y/m3, B/Z/m4: m1 opens dt A, h3 X
                        // and a link; m2 adds only a link; m3 adds h3 Y and a link; m4 closes dd,
                        // then opens dt B and h3 Z. The middle name is checked first, so a
                        // matching middle name adds only a link even if the top brand differs.
                        if (brand_s != "")
                        {
                            if (brand_temp != mid_brand.Brand_Name)
                            {
                                if (test != top_brand.Brand_Name)
                                {
                                    test = top_brand.Brand_Name;
                                    brand_temp = mid_brand.Brand_Name;
                                    brand_s += "</dd><dt><img title=\"" + top_name + "\" alt=\"" + top_name + "\" src=\"" + top_logo + "\" /><span title=\"" + top_name + "\">" + top_name + "</span> </dt><dd>";
                                    brand_s += "<h3 title=\"" + mid_name + "\">" + mid_name + "</h3>";
                                    // The link is relative to the current page, in the form
                                    // "../{dealer id}/car/{model Brand_ID}".
                                    brand_s += "<a title=\"" + model_name + "\" href=\"../" + id + "/car/" + model_brand.Brand_ID + "\">" + model_name + "</a> ";
                                }
                                else
                                {
                                    brand_temp = mid_brand.Brand_Name;
                                    brand_s += "<h3 title=\"" + mid_name + "\">" + mid_name + "</h3>";
                                    brand_s += "<a title=\"" + model_name + "\" href=\"../" + id + "/car/" + model_brand.Brand_ID + "\">" + model_name + "</a> ";
                                }
                            }
                            else
                            {
                                brand_s += "<a title=\"" + model_name + "\" href=\"../" + id + "/car/" + model_brand.Brand_ID + "\">" + model_name + "</a> ";
                            }
                        }
                        else
                        {
                            // The first kept entry opens the markup without a leading "</dd>",
                            // since no group is open yet.
                            brand_s = "<dt><img title=\"" + top_name + "\" alt=\"" + top_name + "\" src=\"" + top_logo + "\" /><span title=\"" + top_name + "\">" + top_name + "</span> </dt><dd>";
                            brand_s += "<h3 title=\"" + mid_name + "\">" + mid_name + "</h3>";
                            brand_s += "<a title=\"" + model_name + "\" href=\"../" + id + "/car/" + model_brand.Brand_ID + "\">" + model_name + "</a> ";
                            test = top_brand.Brand_Name;
                            brand_temp = mid_brand.Brand_Name;
                        }
                    }
                }
                // Closes the last open group. If every entry was skipped, brand_s ends up as just
                // "</dd>".
                brand_s += "</dd>";
            }

            #endregion

            this.ViewData["valuer_view"] = worker_s;
            // The page title, keywords and description are built from the company short name and
            // the site name.
            this.ViewData["companytitle"] = "【" + company_info.Company_Short_Name + "_联系方式】-" + sys_config.Site_Name;
            this.ViewData["companykeywords"] = company_info.Company_Short_Name + "_联系方式";
            if (company_info.If_400)
            {
                this.ViewData["companydescription"] = company_info.Company_Short_Name + "," + sys_config.Site_Name + "为您提供" + company_info.Company_Name + "联系方式】是您了解" + company_info.Company_Short_Name + "首选网站";
            }
            else
            {
                this.ViewData["companydescription"] = company_info.Company_Short_Name + "," + sys_config.Site_Name + "为您提供" + company_info.Company_Name + "联系方式】是您了解" + company_info.Company_Short_Name + "首选网站";
            }
            this.ViewData["brand_list"] = brand_s;
            // When If_400 is set, the sales and after-sales numbers become the site's shared
            // number plus the company's two extensions. Only the in-memory model passed to the
            // view is changed here.
            if (company_info.If_400)
            {
                company_info.Xiao_Shou_Tel = sys_config.Site_400 + "转" + company_info.Tel_400_1;
                company_info.Shou_Hou_Tel = sys_config.Site_400 + "转" + company_info.Tel_400_2;
            }
            this.ViewData["site_url"] = sys_config.Site_Domain;
            // The email is read from the person record with the same id as the company.
            this.ViewData["email"] = person.Sele_Person_By_ID(id).Email;
            // Cached responses do not run the action, so this counter advances only on requests
            // that miss the output cache.
            info.Update_Dealer_Views(id);
            base.Dispose();
            return View(company_info);
        }

        /// <summary>
        /// NoStore with a zero duration keeps the response out of caches, so every request gets a
        /// newly generated value.
        /// </summary>
        [OutputCache(NoStore = true, Duration = 0, VaryByParam = "None")]
        public ActionResult OnlineQAsub(int id)
        {
            this.ViewData["CreatePass"] = CreatePass(8);
            // The same value is kept in session under the same key, so it stays available to later
            // requests in this session after the page is rendered.
            this.Session["CreatePass"] = this.ViewData["CreatePass"];
            this.my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>(new InjectionMember[0]);
            Rep_Auto_Car_Brand brand = this.my_container.Resolve<Rep_Auto_Car_Brand>(new ResolverOverride[0]);
            // Supplies the brands linked to this company for the form.
            this.ViewData["Pid"] = brand.Sele_Company_Brand(id);
            this.ViewData["company_ID"] = id;
            base.Dispose();
            return View();
        }
    }
}
