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
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult maps(int id)
        {
            // The interface mapping is registered before the concrete repository is resolved from
            // the same container.
            this.my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>(new InjectionMember[0]);
            Rep_Auto_Company_Info info = this.my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[0]);
            Auto_Company_Info info2 = info.Sele_entity(id);
            base.ViewData["x"] = info2.Map_x;
            base.ViewData["y"] = info2.Map_y;
            base.ViewData["company_name"] = info2.Company_Name;
            base.ViewData["pic_path"] = base.Url.Content("~/" + info2.User_Pic_Path);
            base.Dispose();
            return base.View(info2);
        }

        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult contact(int id)
        {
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
            Rep_Auto_Company_Worker worker2 = this.my_container.Resolve<Rep_Auto_Company_Worker>(new ResolverOverride[0]);
            Rep_Auto_User_Company_Theme theme = this.my_container.Resolve<Rep_Auto_User_Company_Theme>(new ResolverOverride[0]);
            Rep_Auto_Sys_Config config = this.my_container.Resolve<Rep_Auto_Sys_Config>(new ResolverOverride[0]);
            Rep_Auto_Company_Info info = this.my_container.Resolve<Rep_Auto_Company_Info>(new ResolverOverride[0]);
            Auto_Company_Info info2 = info.Sele_entity(id);
            Auto_Sys_Config config2 = config.Sele_Config();
            Auto_User_Company_Theme theme2 = theme.Sele_Only_By_ID(info2.Theme_ID);
            this.ViewData["sitename"] = config2.Site_Name;
            this.ViewData["Url"] = theme2.Theme_Path;
            List<Auto_Company_Worker> list = worker2.Get_List_By_ID(id);
            // Every staff field is HTML-encoded because the markup is built as a raw string for
            // the view.
            foreach (Auto_Company_Worker worker3 in list)
            {
                String str4 = worker_s;
                worker_s = str4 + "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlEncode(worker3.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlEncode(worker3.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(worker3.Name) + "</p><p>" + HttpUtility.HtmlEncode(worker3.Tel) + "</p><p>" + HttpUtility.HtmlEncode(worker3.Worker_Name) + "</p></li>";
            }
            this.ViewData["valuer_view"] = worker_s;
            String test = "";
            String brand_temp = "";
            String brand_s = "";

            #region 

            if (info2.Car != null && info2.Car != "")
            {
                // Car holds a comma-separated list of brand IDs. Empty entries, such as from a
                // trailing comma, are skipped below; a non-numeric entry makes Convert.ToInt32
                // throw a FormatException.
                String[] brand_str = info2.Car.Split(',');
                for (int k = 0; k < brand_str.Length; k++)
                {
                    if (brand_str[k] != "")
                    {
                        // Brands form three levels. Each ID is the lowest level, its Pid gives the
                        // middle level, and that one's Pid gives the top level whose logo is
                        // shown.
                        Auto_Car_Brand brand2 = brand.Sele_Brand_byID(Convert.ToInt32(brand_str[k]));
                        Auto_Car_Brand brand3 = brand2 != null ? brand.Sele_Brand_byID(brand2.Pid) : null;
                        Auto_Car_Brand brand4 = brand3 != null ? brand.Sele_Brand_byID(brand3.Pid) : null;
                        if (brand4 == null) continue;
                        String name2 = HttpUtility.HtmlEncode(brand2.Brand_Name);
                        String name3 = HttpUtility.HtmlEncode(brand3.Brand_Name);
                        String name4 = HttpUtility.HtmlEncode(brand4.Brand_Name);
                        String logo4 = HttpUtility.HtmlEncode(brand4.Brand_Logo_Pic);

                        // Grouping only compares against the previous entry, so IDs sharing a
                        // parent must be listed next to each other. For example, "12,13,20", where
                        // 12 and 13 share a middle brand, gives one h3 with two links, while 20
                        // starts a new group.
                        if (brand_s != "")
                        {
                            // The middle-level name is the same as the previous entry's, so only
                            // the model link is added under the current h3.
                            if (brand_temp != brand3.Brand_Name)
                            {
                                // A new top-level brand closes the open dd and starts a new dt/dd
                                // pair.
                                if (test != brand4.Brand_Name)
                                {
                                    test = brand4.Brand_Name;
                                    brand_temp = brand3.Brand_Name;
                                    // The leading "</dd>" closes the group opened by the first
                                    // entry or by an earlier pass through this branch.
                                    brand_s += "</dd><dt><img title=\"" + name4 + "\" alt=\"" + name4 + "\" src=\"" + logo4 + "\" /><span title=\"" + name4 + "\">" + name4 + "</span> </dt><dd>";
                                    brand_s += "<h3 title=\"" + name3 + "\">" + name3 + "</h3>";
                                    brand_s += "<a title=\"" + name2 + "\" href=\"../" + id + "/car/" + brand2.Brand_ID + "\">" + name2 + "</a> ";
                                }
                                else
                                {
                                    // Same top level, new middle level: add a new h3 inside the
                                    // current dd.
                                    brand_temp = brand3.Brand_Name;
                                    brand_s += "<h3 title=\"" + name3 + "\">" + name3 + "</h3>";
                                    brand_s += "<a title=\"" + name2 + "\" href=\"../" + id + "/car/" + brand2.Brand_ID + "\">" + name2 + "</a> ";
                                }
                            }
                            else
                            {
                                brand_s += "<a title=\"" + name2 + "\" href=\"../" + id + "/car/" + brand2.Brand_ID + "\">" + name2 + "</a> ";
                            }
                        }
                        else
                        {
                            // The first entry assigns rather than appends and opens the first
                            // dt/dd pair. Every later branch assumes this pair is open.
                            brand_s = "<dt><img title=\"" + name4 + "\" alt=\"" + name4 + "\" src=\"" + logo4 + "\" /><span title=\"" + name4 + "\">" + name4 + "</span> </dt><dd>";
                            brand_s += "<h3 title=\"" + name3 + "\">" + name3 + "</h3>";
                            brand_s += "<a title=\"" + name2 + "\" href=\"../" + id + "/car/" + brand2.Brand_ID + "\">" + name2 + "</a> ";
                            test = brand4.Brand_Name;
                            brand_temp = brand3.Brand_Name;
                        }
                    }
                }
                // Closes the last dd opened inside the loop. When Car is null or empty, brand_s
                // stays empty and no tags are written.
                brand_s += "</dd>";
            }

            #endregion

            this.ViewData["valuer_view"] = worker_s;
            this.ViewData["companytitle"] = "【" + info2.Company_Short_Name + "_联系方式】-" + config2.Site_Name;
            this.ViewData["companykeywords"] = info2.Company_Short_Name + "_联系方式";
            if (info2.If_400)
            {
                this.ViewData["companydescription"] = info2.Company_Short_Name + "," + config2.Site_Name + "为您提供" + info2.Company_Name + "联系方式】是您了解" + info2.Company_Short_Name + "首选网站";
            }
            else
            {
                this.ViewData["companydescription"] = info2.Company_Short_Name + "," + config2.Site_Name + "为您提供" + info2.Company_Name + "联系方式】是您了解" + info2.Company_Short_Name + "首选网站";
            }
            this.ViewData["brand_list"] = brand_s;
            // For dealers using the 400 service, both phone numbers become the site's 400 number
            // plus the dealer's extension, joined with "转". This overwrites the entity values
            // before it is passed to the view.
            if (info2.If_400)
            {
                info2.Xiao_Shou_Tel = config2.Site_400 + "转" + info2.Tel_400_1;
                info2.Shou_Hou_Tel = config2.Site_400 + "转" + info2.Tel_400_2;
            }
            this.ViewData["site_url"] = config2.Site_Domain;
            // The person record is looked up with the same id as the company.
            this.ViewData["email"] = person.Sele_Person_By_ID(id).Email;
            // Counts this visit for the dealer.
            info.Update_Dealer_Views(id);
            base.Dispose();
            return View(info2);
        }

        [OutputCache(NoStore = true, Duration = 0, VaryByParam = "None")]
        public ActionResult OnlineQAsub(int id)
        {
            this.ViewData["CreatePass"] = CreatePass(8);
            // The generated 8-character code is kept in session, so the form post can be checked
            // against the value shown on the page.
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
