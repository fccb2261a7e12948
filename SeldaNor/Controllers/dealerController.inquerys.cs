/*
 * Builds the dealer inquiry page for the company whose id comes in the route. It loads the
 * company, the site config and the company's theme, then prebuilds HTML fragments and SEO text for
 * the view. The staff list and the grouped car-series list are turned into HTML strings here and
 * put into ViewData. The company's Car and Brand fields are comma-separated id lists, resolved one
 * by one through the brand repository. Last, the dealer's view count is bumped and the company
 * model is handed to the view.
 */
using System;
using System.Collections.Generic;
using IException;
using System.Web;
using System.Web.Mvc;
using Unity;
using System.Security.Cryptography;
using Authorization;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;

namespace SeldaNor.Controllers
{
    public partial class dealerController : Controller
    {
        //
        // GET: /inquery/
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult inquerys(int id,string page)
        {
            // Adds a no-cache Cache-Control header to this response, on top of the OutputCache
            // profile on the action.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // The same eight-character value from CreatePass goes to both the view and the
            // session, so a later request can compare what the form sends back with the session
            // copy.
            ViewData["CreatePass"] = CreatePass(8);
            Session["CreatePass"] = ViewData["CreatePass"];
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            IRep_Auto_Login dao_Auto_Login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Class dao_Auto_Class = my_container.Resolve<Rep_Auto_Class>();
            IRep_Auto_Car_Brand dao_Auto_Car_Brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area dao_Area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Company_Worker dao_Auto_Company_Worker = my_container.Resolve<Rep_Auto_Company_Worker>();
            IRep_Auto_User_Company_Theme dao_Auto_User_Company_Theme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Sys_Config dao_Auto_Sys_Config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info dao_Auto_Company_Info = my_container.Resolve<Rep_Auto_Company_Info>();
            // Later lines read this record's members without null checks, so the page needs a
            // company row for id.
            Auto_Company_Info model_Auto_Company_Info = dao_Auto_Company_Info.Sele_entity(id);
            Auto_Sys_Config model_Auto_Sys_Config = dao_Auto_Sys_Config.Sele_Config();
            // The theme lookup depends on the company's Theme_ID, so it must come after the
            // company is loaded.
            Auto_User_Company_Theme model_Auto_User_Company_Theme = dao_Auto_User_Company_Theme.Sele_Only_By_ID(model_Auto_Company_Info.Theme_ID);
            ViewData["sitename"] = model_Auto_Sys_Config.Site_Name;
            ViewData["Url"] = model_Auto_User_Company_Theme.Theme_Path;
            //车队
            List<Auto_Company_Worker> worker_list = dao_Auto_Company_Worker.Get_List_By_ID(id);
            // Reused later for the brand-name string that builds the page title, so it is reset
            // before that second use.
            string strval = "";
            string str_car_html;
            foreach (Auto_Company_Worker model in worker_list)
            {


                // Every value is HTML-encoded before concatenation because the fragment is emitted
                // as raw markup. Each staff member becomes one li holding a 60x80 photo, then
                // name, phone and role lines.
                strval = strval + "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(model.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(model.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(model.Name) + "</p><p>" + HttpUtility.HtmlEncode(model.Tel) + "</p><p>" + HttpUtility.HtmlEncode(model.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = strval;
            //车系
            str_car_html = "";
            string strBrand = "";
            string strClass = "";
            // Only runs when a comma appears after the first character. A lone id with no comma,
            // or a list starting with a comma, yields an empty brand_list.
            if (model_Auto_Company_Info.Car != null && model_Auto_Company_Info.Car.IndexOf(',') > 0)   //数据检验 避免出错
            {
                string[] str_splitid_car = model_Auto_Company_Info.Car.Split(',');
                for (int j = 0; j < str_splitid_car.Length; j++)
                {
                    // Skips empty parts, such as the one after a trailing comma in "5,6,".
                    if (str_splitid_car[j] != "")
                    {
                        // Walks up the brand tree from the stored id: the entry itself, its parent
                        // through Pid, then the grandparent. An id whose chain lacks either
                        // ancestor is dropped.
                        Auto_Car_Brand model = dao_Auto_Car_Brand.Sele_Brand_byID(Convert.ToInt32(str_splitid_car[j]));
                        Auto_Car_Brand modelClass = model != null ? dao_Auto_Car_Brand.Sele_Brand_byID(model.Pid) : null;//品牌
                        Auto_Car_Brand modelOne = modelClass != null ? dao_Auto_Car_Brand.Sele_Brand_byID(modelClass.Pid) : null;//一级目录
                        if (modelOne == null) continue;
                        // Groups by the order of ids in Car: a new top-level parent opens a dt/dd
                        // block, a new middle parent adds an h3, and the same middle parent only
                        // adds a link. Example: ids 5,6,9 with 5 and 6 under class X and 9 under
                        // class Y of the same top brand give dt, h3 X, a5, a6, h3 Y, a9. Ids that
                        // are not adjacent in the list are not merged.
                        if (str_car_html == "")
                        {
                            str_car_html = "<dt><img title=\"" + HttpUtility.HtmlAttributeEncode(modelOne.Brand_Name) + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(modelOne.Brand_Name) + "\" src=\"" + HttpUtility.HtmlAttributeEncode(modelOne.Brand_Logo_Pic) + "\" /><span title=\"" + HttpUtility.HtmlAttributeEncode(modelOne.Brand_Name) + "\">" + HttpUtility.HtmlEncode(modelOne.Brand_Name) + "</span> </dt><dd>";
                            str_car_html = str_car_html + "<h3 title=\"" + HttpUtility.HtmlAttributeEncode(modelClass.Brand_Name) + "\">" + HttpUtility.HtmlEncode(modelClass.Brand_Name) + "</h3>";
                            str_car_html = str_car_html + "<a title=\"" + HttpUtility.HtmlAttributeEncode(model.Brand_Name) + "\" href=\"\">" + HttpUtility.HtmlEncode(model.Brand_Name) + "</a> ";
                            strBrand = modelOne.Brand_Name;
                            strClass = modelClass.Brand_Name;
                        }
                        else if (strClass != modelClass.Brand_Name)
                        {
                            // Only checked when the middle level changes. The previous dd is
                            // closed before a new top-level dt opens, and the last one is closed
                            // after the loop.
                            if (strBrand != modelOne.Brand_Name)
                            {
                                strBrand = modelOne.Brand_Name;
                                strClass = modelClass.Brand_Name;
                                str_car_html = str_car_html + "</dd><dt><img title=\"" + HttpUtility.HtmlAttributeEncode(modelOne.Brand_Name) + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(modelOne.Brand_Name) + "\" src=\"" + HttpUtility.HtmlAttributeEncode(modelOne.Brand_Logo_Pic) + "\" /><span title=\"" + HttpUtility.HtmlAttributeEncode(modelOne.Brand_Name) + "\">" + HttpUtility.HtmlEncode(modelOne.Brand_Name) + "</span> </dt><dd>";
                                str_car_html = str_car_html + "<h3 title=\"" + HttpUtility.HtmlAttributeEncode(modelClass.Brand_Name) + "\">" + HttpUtility.HtmlEncode(modelClass.Brand_Name) + "</h3>";
                                str_car_html = str_car_html + "<a title=\"" + HttpUtility.HtmlAttributeEncode(model.Brand_Name) + "\" href=\"\">" + HttpUtility.HtmlEncode(model.Brand_Name) + "</a> ";
                            }
                            else
                            {
                                strClass = modelClass.Brand_Name;
                                str_car_html = str_car_html + "<h3 title=\"" + HttpUtility.HtmlAttributeEncode(modelClass.Brand_Name) + "\">" + HttpUtility.HtmlEncode(modelClass.Brand_Name) + "</h3>";
                                str_car_html = str_car_html + "<a title=\"" + HttpUtility.HtmlAttributeEncode(model.Brand_Name) + "\" href=\"\">" + HttpUtility.HtmlEncode(model.Brand_Name) + "</a> ";
                            }
                        }
                        else
                        {
                            // Same middle parent as the previous id, so only the link is added.
                            str_car_html = str_car_html + "<a title=\"" + HttpUtility.HtmlAttributeEncode(model.Brand_Name) + "\" href=\"\">" + HttpUtility.HtmlEncode(model.Brand_Name) + "</a> ";
                        }
                    }
                }
                // Runs once after the loop and closes the last dd. If every id was skipped, the
                // result is just "</dd>".
                str_car_html += "</dd>";
            }

            ViewData["brand_list"] = str_car_html;

            // The city used for the area list comes from the site config's area, not from the
            // dealer's own area.
            string city_ID = dao_Area.Sele_city_ID(model_Auto_Sys_Config.Area_ID);
            // page is turned into an int for both lookups. A null page converts to 0, and a
            // non-numeric one throws FormatException.
            ViewData["Pid"] = dao_Auto_Car_Brand.Sele_driver_Brand_selected(id, Convert.ToInt32(page));
            ViewData["car_ID"] = dao_Auto_Car_Brand.Sele_Car_Forth_Make(Convert.ToInt32(page));
            ViewData["city"] = dao_Area.Sele_Area_List(city_ID);//城市
            ViewData["company_ID"] = id;
            ViewData["color"] = dao_Auto_Class.Sele_Entity_list(24, false, "请选择颜色", "");
            //输出12店标题
            Auto_Login model_Auto_Login = dao_Auto_Login.Sele_by_ID(id);
            // The dealer's login record supplies the area name used in the title, keywords and
            // description.
            Auto_Area model_area = dao_Area.Get_Entity(model_Auto_Login.Area_ID);
            strval = "";
            // Unlike the Car check, a single id with no comma is accepted here.
            if (model_Auto_Company_Info.Brand != null && model_Auto_Company_Info.Brand != "")   //数据检验 避免出错
            {
                string[] str_splitid_car = model_Auto_Company_Info.Brand.Split(',');
                for (int j = 0; j < str_splitid_car.Length; j++)
                {
                    if (str_splitid_car[j] != "")
                    {
                        Auto_Car_Brand model = dao_Auto_Car_Brand.Sele_Brand_byID(Convert.ToInt32(str_splitid_car[j]));
                        // Each brand name is followed by "|". For brands A and B, strval becomes
                        // "A|B|", and the title reads "【" + area + "A|B|询价】" + short name + "-" +
                        // site name.
                        strval = strval + model.Brand_Name + "|";
                    }
                }
            }
            ViewData["companytitle"] = "【" + model_area.Name + strval + "询价】" + model_Auto_Company_Info.Company_Short_Name + "-" + model_Auto_Sys_Config.Site_Name;
            ViewData["companykeywords"] = model_area.Name + strval + "询价";
            // With the 400 service on, the sales phone in the description becomes the site's 400
            // number plus "转" and the company's first extension. Otherwise the company's own sales
            // phone is used.
            if (model_Auto_Company_Info.If_400)
            {
                ViewData["companydescription"] = model_area.Name + strval + "询价," + model_Auto_Sys_Config.Site_Name + "提供" + strval + "询价服务," + model_Auto_Company_Info.Company_Short_Name + strval + "询价【销售电话：" + model_Auto_Sys_Config.Site_400 + "转" + model_Auto_Company_Info.Tel_400_1 + "】是您了解" + strval + "询价首选网站";
            }
            else
            {
                ViewData["companydescription"] = model_area.Name + strval + "询价," + model_Auto_Sys_Config.Site_Name + "提供" + strval + "询价服务," + model_Auto_Company_Info.Company_Short_Name + strval + "询价【销售电话：" + model_Auto_Company_Info.Xiao_Shou_Tel + "】是您了解" + strval + "询价首选网站";
            }
            // This overwrites the phones on the model handed to the view with 400-number forms:
            // the first extension for sales, the second for after-sales. Nothing shown here saves
            // the change.
            if (model_Auto_Company_Info.If_400)
            {
                model_Auto_Company_Info.Xiao_Shou_Tel = model_Auto_Sys_Config.Site_400 + "转" + model_Auto_Company_Info.Tel_400_1;
                model_Auto_Company_Info.Shou_Hou_Tel = model_Auto_Sys_Config.Site_400 + "转" + model_Auto_Company_Info.Tel_400_2;
            }
            //关于我们路径
            if (model_Auto_Sys_Config.If_Domain)
            {
                ViewData["company_about"] = "../" + id + "/about";
            }
            else
            {
                ViewData["company_about"] = "../" + id + "/about";
            }

            // Site_Domain from the config is passed through unchanged.
            ViewData["site_url"] = model_Auto_Sys_Config.Site_Domain;
            //更新流量
            dao_Auto_Company_Info.Update_Dealer_Views(id);
            Dispose();
            return View(model_Auto_Company_Info);
        }
    }
}
