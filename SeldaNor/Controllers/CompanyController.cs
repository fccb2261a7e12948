/*
 * Renders the company search page. index reads an optional id of the form area_type_page and loads
 * the site configuration, the areas under the configured city, one page of matching companies with
 * their total count, and the list of company types. The area and type filters are built as links
 * that call the same action again with a new id, and the pager markup comes from mypage. Each
 * request builds its own Unity container and disposes it at the end, and the rendered result is
 * output-cached under the Cache30min profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using System.Text;
using DoMain;
using System.Web.UI;

namespace SeldaNor.Controllers
{
    public class CompanyController : Controller
    {
        /// <summary>
        /// The cache profile stores the rendered output, so changes to companies or areas appear
        /// only after the cached copy expires.
        /// </summary>
        [OutputCache(CacheProfile = "Cache30min")]//页面缓存
        public ActionResult index(string id)
        {
            // The container exists only for this request, and the using block disposes it after
            // the view result is created.
            using (IUnityContainer container = new UnityContainer())
            {
                container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
                container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
                container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
                container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
                container.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
                container.RegisterType<IRep_Auto_Class, Rep_Auto_Class>();
                // Concrete classes are resolved here, so the interface registrations above do not
                // decide which types are built.
                Rep_Auto_Class _dealerInfoRep = container.Resolve<Rep_Auto_Class>();
                Rep_Auto_Public _publicrep = container.Resolve<Rep_Auto_Public>();
                Rep_Auto_Company_Info _dealerrep = container.Resolve<Rep_Auto_Company_Info>();
                Rep_Auto_Area _arearep = container.Resolve<Rep_Auto_Area>();
                Rep_Auto_Sys_Config _cfgrep = container.Resolve<Rep_Auto_Sys_Config>();
                Rep_Auto_Car_Brand _brandrep = container.Resolve<Rep_Auto_Car_Brand>();

                // Search_info is the view model. Both branches fill its configuration, province
                // name, company list and type labels.
                View_Mode_Company_Search Search_info = new View_Mode_Company_Search();
                int _rowtotal=0;
                Auto_Sys_Config _config;
              
                // With no id, the page shows the default search: every area ("0"), company type 5
                // and page 1. The hard-coded links and the pager prefix below repeat these
                // defaults.
                if (id == null)
                {
                    //获取配置文件
                     _config = _cfgrep.Sele_Config();
                    //设置页面配置信息
                    Search_info.Auto_Sys_Config = _config;
                    //设置省份
                    Search_info.area_name = _publicrep.Sele_Name(_config.Area_ID);
                    
                    // 获取筛选地域
                    string _cityid = _arearep.Sele_city_ID(_config.Area_ID);
                    // The areas are the children of the city found from the configured Area_ID,
                    // and each one becomes a filter link.
                    List<Auto_Area> _arealist = _arearep.Sele_Area_Show(_cityid);
                    StringBuilder _areaSrc = new StringBuilder();
                    // The "不限" (any area) link is marked current because the default search covers
                    // all areas. Each area link keeps type 5 and resets to page 1, so area 12
                    // gives "../company/12_5_1".
                    _areaSrc.Append("<a href=\"../company/0_5_1\" class=\"current\">不限</a>");
                    foreach (Auto_Area _item in _arealist)
                    {
                        _areaSrc.Append("<a href=\"../company/" + _item.Area_ID + "_5_1\" >" + _item.Name + "</a>");
                    }
                    //获取列表            
                    Search_info.Auto_Company_Infos = _dealerrep.Search_Dealer("0", 1,"5");
                    
                    //获取总页数
                    _rowtotal = _dealerrep.Sele_Company_Count(5,"0");

                    Search_info.company_type = 5;
                    // The pager gets the base path "../company", the id prefix "0_5", the row
                    // total, the current page 1 and a page size of 10.
                    ViewData["mypage"] = _publicrep.mypage("../company", "0_5", _rowtotal, 1, 10);
                    ViewData["area"] = _areaSrc;
                    Search_info.Company_Type1 = "4S店";
                    Search_info.Company_Type2 = "汽车经销商";
                }
                else
                {
                    // id needs at least three '_'-separated parts: area id, company type and page.
                    // For example, "12_6_3" is area 12, type 6, page 3. Fewer parts throw
                    // IndexOutOfRangeException, and a non-numeric type or page makes
                    // Convert.ToInt32 throw FormatException.
                    string[] search_str =id.Split('_');
                    //获取配置文件
                    _config = _cfgrep.Sele_Config();
                    //设置页面配置信息
                    Search_info.Auto_Sys_Config = _config;
                    //设置省份
                    Search_info.area_name = _publicrep.Sele_Name(_config.Area_ID);

                    string _cityid = _arearep.Sele_city_ID(_config.Area_ID);
                    List<Auto_Area> _arealist = _arearep.Sele_Area_Show(_cityid);
                    StringBuilder _areaSrc = new StringBuilder();
                    
                    Search_info.company_type = Convert.ToInt32(search_str[1]);
                    // The "不限" link is current only when the area part is "0". It keeps the chosen
                    // type and returns to page 1.
                    if (search_str[0] != "0")
                        _areaSrc.Append("<a href=\"../company/0_" + search_str[1] + "_1\">不限</a>");
                    else
                        _areaSrc.Append("<a href=\"../company/0_" + search_str[1] + "_1\" class=\"current\">不限</a>");
                    //获取筛选地域
                    foreach (Auto_Area _item in _arealist)
                    {
                        // Areas are matched as strings, so "012" would not match an Area_ID of
                        // "12".
                        if (search_str[0] == _item.Area_ID)
                        {
                            
                            _areaSrc.Append("<a href=\"../company/" + _item.Area_ID + "_" + search_str[1] + "_1\" class=\"current\">" + _item.Name + "</a>");
                        }
                        else
                        {
                            _areaSrc.Append("<a href=\"../company/" + _item.Area_ID + "_" + search_str[1] + "_1\" >" + _item.Name + "</a>");
                        }
                    }
                    int _curPage = Convert.ToInt32(search_str[2]);
                    //获取列表
                        Search_info.Auto_Company_Infos = _dealerrep.Search_Dealer(search_str[0], Convert.ToInt32(search_str[2]), search_str[1]);
                   
                    // The count uses the same area and type as the list, so the pager total agrees
                    // with the rows searched.
                    _rowtotal = _dealerrep.Sele_Company_Count(Convert.ToInt32(search_str[1]), search_str[0]);

                    ViewData["area"] = _areaSrc;
                    // For the id "12_6_3", the pager gets the prefix "12_6", the count, the
                    // current page 3 and a page size of 10.
                    ViewData["mypage"] = _publicrep.mypage("../company", search_str[0] + "_" + search_str[1], _rowtotal, Convert.ToInt32(search_str[2]), 10);

                    // Labels are set only for types 5, 6, 7, 10, 11, 12 and 13. Any other type
                    // leaves Company_Type1 and Company_Type2 at the view model's defaults.
                    if (search_str[1] == "5")
                    {
                        Search_info.Company_Type1 = "4S店";
                        Search_info.Company_Type2 = "汽车经销商";
                    }
                    else if (search_str[1] == "6")
                    {
                        Search_info.Company_Type1 = "综合汽车经销店";
                        Search_info.Company_Type2 = "汽车经销商";
                    }
                    else if (search_str[1] == "7")
                    {
                        Search_info.Company_Type1 = "二手车";
                        Search_info.Company_Type2 = "二手车经销商";
                    }
                    else if (search_str[1] == "10")
                    {
                        Search_info.Company_Type1 = "装潢美容";
                        Search_info.Company_Type2 = "装潢美容公司";
                    }
                    else if (search_str[1] == "11")
                    {
                        Search_info.Company_Type1 = "保险";
                        Search_info.Company_Type2 = "汽车保险公司";
                    }
                    else if (search_str[1] == "12")
                    {
                        Search_info.Company_Type1 = "汽车俱乐部";
                        Search_info.Company_Type2 = "汽车俱乐部，车友会";
                    }
                    else if (search_str[1] == "13")
                    {
                        Search_info.Company_Type1 = "汽车维修";
                        Search_info.Company_Type2 = "汽车维修店";
                    }
                   
                }
                // Both branches set _rowtotal before this line, so the heading "商家列表 共N条" shows
                // the count for the selected filter.
                ViewData["allcount"] ="商家列表 共"+_rowtotal+"条";
                List<Auto_Class> _classlist = _dealerInfoRep.Select_By_List();
                // Type links always reset the area to 0 and the page to 1. Type is set to 0 on the
                // selected class, which is 5 when no id is given.
                if (id == null)
                {
                    //选择类型
                    foreach (Auto_Class item in _classlist)
                    {
                        item.Value = "../company/0_" + item.Class_ID + "_1";
                        if (item.Class_ID == 5)
                        {
                            item.Type = 0;
                        }
                    }
                }
                else
                {
                    string[] search_str = id.Split('_');
                    //选择类型
                    foreach (Auto_Class item in _classlist)
                    {
                        item.Value = "../company/0_" + item.Class_ID + "_1";
                        // Class_ID + "" turns the numeric id into text so it can be compared with
                        // the type part of id.
                        if (search_str[1] == item.Class_ID + "")
                        {
                            item.Type = 0;
                        }
                        
                    }
                }
                //排序
                Search_info.Auto_Classs = _classlist.OrderBy(c => c.Class_ID).ToList();
                // The sort happens after the marking, so each flag and link stays with its own
                // class.
                return View(Search_info);
            }
        }
      
       
    }

}
