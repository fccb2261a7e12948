/*
 * Builds a dealer's recruitment page from its numeric id: repositories are resolved from a Unity
 * container, then company info, site config and theme are loaded, and company info must come first
 * because its Theme_ID picks the theme and its fields feed every later string. Staff and job
 * postings are turned into HTML fragments with encoded fields, while brand ids become a name list
 * for the page description. All of this is handed to the view through ViewData, and the company
 * entity is the view model. The dealer's view counter is updated last, before Dispose.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using DoMain.IRepository;
using DoMain.Repository;
using DoMain.Models;
using Unity;
using IException;

namespace SeldaNor.Controllers
{
    [Error]
    public partial class dealerController : Controller
    {
        /// <summary>
        /// Output is cached under the named config profile, and on a cache hit the action body does
        /// not run, so the view-count update below happens only when the page is regenerated.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]
        public ActionResult job(int id)
        {
            // Each request maps every repository interface to its class on the shared container
            // before anything is resolved.
            my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
            my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
            my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
            my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
            my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
            my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            my_container.RegisterType<IRep_Auto_Company_HR, Rep_Auto_Company_HR>();

            // These calls ask for the concrete classes, which Unity can construct directly, and
            // each result is held through its interface.
            IRep_Auto_Company_HR rep_auto_company_hr = my_container.Resolve<Rep_Auto_Company_HR>();
            IRep_Auto_Car_Brand rep_auto_car_brand = my_container.Resolve<Rep_Auto_Car_Brand>();
            IRep_Auto_Area rep_auto_area = my_container.Resolve<Rep_Auto_Area>();
            IRep_Auto_Login rep_auto_login = my_container.Resolve<Rep_Auto_Login>();
            IRep_Auto_Company_Worker rep_auto_company_worker = my_container.Resolve<Rep_Auto_Company_Worker>();
            IRep_Auto_User_Company_Theme rep_auto_user_company_theme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
            IRep_Auto_Sys_Config rep_auto_sys_config = my_container.Resolve<Rep_Auto_Sys_Config>();
            IRep_Auto_Company_Info rep_auto_company_info = my_container.Resolve<Rep_Auto_Company_Info>();

            //经销商
            Auto_Company_Info Auto_Company_Info = rep_auto_company_info.Sele_entity(id);
            Auto_Sys_Config Auto_Sys_Config = rep_auto_sys_config.Sele_Config();
            Auto_User_Company_Theme Auto_User_Company_Theme = rep_auto_user_company_theme.Sele_Only_By_ID(Auto_Company_Info.Theme_ID);
            // With If_400 set, both phones on the entity handed to the view are replaced by the
            // site number plus an extension. For example, Site_400 "4000000000" and Tel_400_1 "8"
            // give "4000000000转8".
            if (Auto_Company_Info.If_400)
            {
                Auto_Company_Info.Xiao_Shou_Tel = Auto_Sys_Config.Site_400 + "转" + Auto_Company_Info.Tel_400_1;
                Auto_Company_Info.Shou_Hou_Tel = Auto_Sys_Config.Site_400 + "转" + Auto_Company_Info.Tel_400_2;
            }

            ViewData["sitename"] = Auto_Sys_Config.Site_Name;
            ViewData["Url"] = Auto_User_Company_Theme.Theme_Path;

            //员工
            List<Auto_Company_Worker> Auto_Company_Worker = rep_auto_company_worker.Get_List_By_ID(id);
            // An empty worker list leaves this empty, so the view gets an empty fragment.
            string Auto_Company_Worker_string = "";
            foreach (Auto_Company_Worker item in Auto_Company_Worker)
            {
                // Pic_Path and Name go into attributes, so they use attribute encoding, and the
                // text nodes use HtmlEncode.
                Auto_Company_Worker_string = Auto_Company_Worker_string + "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlAttributeEncode(item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlAttributeEncode(item.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(item.Name) + "</p><p>" + HttpUtility.HtmlEncode(item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(item.Worker_Name) + "</p></li>";
            }
            ViewData["valuer_view"] = Auto_Company_Worker_string;

            //用户地区
            Auto_Login Auto_Login = rep_auto_login.Sele_by_ID(id);
            //地区
            Auto_Area Area_Entity = rep_auto_area.Get_Entity(Auto_Login.Area_ID);
            //车型
            string[] arry_Auto_Company_Info_Brand = new string[] { };

            // A null Brand leaves the empty array, and no brand lookups run.
            if (Auto_Company_Info.Brand != null)
            {
                arry_Auto_Company_Info_Brand = Auto_Company_Info.Brand.Split(',');
            }

            string arry_Auto_Company_Info_Brand_string = "";
            for (int i = 0; i < arry_Auto_Company_Info_Brand.Length; i++)
            {
                // Empty pieces from Split, such as a trailing comma, are skipped. Any other piece
                // must parse as an int or Convert.ToInt32 throws. For example, "3,7," yields
                // lookups for 3 and 7 and a string like "NameA|NameB|", which keeps the trailing
                // pipe.
                if (arry_Auto_Company_Info_Brand[i] != "")
                {
                    Auto_Car_Brand Auto_Car_Brand = rep_auto_car_brand.Sele_Brand_byID(Convert.ToInt32(arry_Auto_Company_Info_Brand[i]));
                    arry_Auto_Company_Info_Brand_string = arry_Auto_Company_Info_Brand_string + Auto_Car_Brand.Brand_Name + "|";
                }
            }

            ViewData["companytitle"] = "【" + Auto_Company_Info.Company_Short_Name + "_公司简介】-" + Auto_Sys_Config.Site_Name;
            ViewData["companykeywords"] = Auto_Company_Info.Company_Short_Name + "_公司简介";
            if (Auto_Company_Info.If_400)
            {
                ViewData["companydescription"] = Auto_Company_Info.Company_Short_Name + "," + Auto_Sys_Config.Site_Name + "为您提供" + Auto_Company_Info.Company_Name + "介绍、公司动态，" + arry_Auto_Company_Info_Brand_string + "新车到店【销售电话：" + Auto_Sys_Config.Site_400 + "转" + Auto_Company_Info.Tel_400_1 + "】是您了解" + Auto_Company_Info.Company_Short_Name + "首选网站";
            }
            else
            {
                ViewData["companydescription"] = Auto_Company_Info.Company_Short_Name + "," + Auto_Sys_Config.Site_Name + "为您提供" + Auto_Company_Info.Company_Name + "介绍、公司动态，" + arry_Auto_Company_Info_Brand_string + "新车到店【销售电话：" + Auto_Company_Info.Xiao_Shou_Tel + "】是您了解" + Auto_Company_Info.Company_Short_Name + "首选网站";
            }
            // On a domain setup the about link is empty. Otherwise it is relative to the current
            // page, so id 12 gives "../12/about".
            if (Auto_Sys_Config.If_Domain)
            {
                ViewData["company_about"] = "";
            }
            else
            {
                ViewData["company_about"] = "../" + id + "/about";
            }
            ViewData["site_url"] = Auto_Sys_Config.Site_Domain;

            //职位
            List<Auto_Company_HR> Auto_Company_HR = rep_auto_company_hr.Get_List(id);
            string Auto_Company_HR_string = "";
            foreach (Auto_Company_HR item in Auto_Company_HR)
            {
                // Dates are formatted with ToShortDateString, which follows the current thread
                // culture. Text fields are HTML-encoded before going into the table.
                Auto_Company_HR_string = Auto_Company_HR_string + "<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" class=\"job_table\"><tr><td width=\"15%\">职位名称：</td> <td width=\"58%\"><em class=\"job_name\">" + HttpUtility.HtmlEncode(item.Hr_Name) + "</em> &nbsp;&nbsp;<em class=\"job_renshu\">招聘人数：" + HttpUtility.HtmlEncode(item.Hr_No) + "</em></td> <td width=\"27%\" style=\"text-align:right\"><em class=\"job_date\">发布日期：" + item.Create_Time.ToShortDateString() + "</em></td></tr><tr><td>&nbsp;</td><td colspan=\"2\" class=\"job_miaosu\">所属部门：" + HttpUtility.HtmlEncode(item.Hr_Branch) + "&nbsp;&nbsp;工作年限：" + HttpUtility.HtmlEncode(item.Hr_Year) + "&nbsp;&nbsp;学历要求：" + HttpUtility.HtmlEncode(item.Hr_Diploma) + "&nbsp;&nbsp;有效日期：" + item.Begin_Time.ToShortDateString() + "&nbsp;&nbsp;结束日期：" + item.End_Time.ToShortDateString() + "<br/>职位描述：<br />" + HttpUtility.HtmlEncode(item.Hr_Work) + "<br/></td></tr></table>";
            }
            ViewData["hr"] = Auto_Company_HR_string;

            //更新浏览
            rep_auto_company_info.Update_Dealer_Views(id);

            // Called only after every repository read and the view-count update have finished.
            Dispose();

            // The company entity, with any 400 phone numbers rewritten above, is the model for the
            // view.
            return View(Auto_Company_Info);
        }
    }
}
