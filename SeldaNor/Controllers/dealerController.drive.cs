/*
 * Builds a dealer's test-drive page for the company given by id and returns the view with the
 * company record as its model. The action registers and resolves its repositories through
 * my_container, then loads the company, the site config and the theme. It turns the company's
 * staff and car-model lists into HTML strings in ViewData, choosing link forms from the request
 * host and the config's If_Domain switch. It then composes SEO title, keyword and description text
 * from the dealer's area and brands, and rewrites the phone fields when the dealer uses a 400
 * line. Finally it raises the dealer's view count and disposes before returning the view.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Mvc;
using Unity;
using System.Security.Cryptography;
using System.Net.Security;
using Newtonsoft.Json;

using System.Data.Entity;

using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;

using IException;
using Authorization;
namespace SeldaNor.Controllers
{
    public partial class dealerController : Controller
    {
          /// <summary>
          /// 整车管理
          /// </summary>
          /// <returns></returns>
          [OutputCache(NoStore = true, Duration = 0, VaryByParam = "*")]//测试静态化开关
        public ActionResult drive(int id)
        {
              // The value from CreatePass(8) goes both to the view and into Session under the same
              // key, so a later request can compare what the form posts against the session copy.
              ViewData["CreatePass"] = CreatePass(8);
              Session["CreatePass"] = ViewData["CreatePass"];//添加验证码
           
              //测试EF
              my_container.RegisterType<IRep_Auto_Company_Info, Rep_Auto_Company_Info>();
              my_container.RegisterType<IRep_Auto_Sys_Config, Rep_Auto_Sys_Config>();
              my_container.RegisterType<IRep_Auto_User_Company_Theme, Rep_Auto_User_Company_Theme>();
              my_container.RegisterType<IRep_Auto_Company_Worker, Rep_Auto_Company_Worker>();
              my_container.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
              my_container.RegisterType<IRep_Auto_Area, Rep_Auto_Area>();
              my_container.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
              // Each repository is resolved by its concrete class, and each is used only within
              // this request.
              IRep_Auto_Login rep_auto_login = my_container.Resolve<Rep_Auto_Login>();
              IRep_Auto_Car_Brand rep_car_brand = my_container.Resolve<Rep_Auto_Car_Brand>();
              IRep_Auto_Area rep_area = my_container.Resolve<Rep_Auto_Area>();
              IRep_Auto_Company_Worker rep_worker = my_container.Resolve<Rep_Auto_Company_Worker>();
              IRep_Auto_User_Company_Theme rep_theme = my_container.Resolve<Rep_Auto_User_Company_Theme>();
              IRep_Auto_Sys_Config rep_config = my_container.Resolve<Rep_Auto_Sys_Config>();
              IRep_Auto_Company_Info rep_info = my_container.Resolve<Rep_Auto_Company_Info>();
              Auto_Company_Info company_info = rep_info.Sele_entity(id);
              Auto_Sys_Config config_info = rep_config.Sele_Config();
              // The theme is looked up from the company's Theme_ID, so the company must be loaded
              // first; its Theme_Path becomes the view's Url value.
              Auto_User_Company_Theme theme_entity = rep_theme.Sele_Only_By_ID(company_info.Theme_ID);
              ViewData["sitename"] = config_info.Site_Name;
              ViewData["Url"] = theme_entity.Theme_Path;
              List<Auto_Company_Worker> sys_worker = rep_worker.Get_List_By_ID(id);
              string worker_list = "";
              foreach (Auto_Company_Worker worker_item in sys_worker)
              {
                  // Each worker adds one li with photo, name, phone and Worker_Name, every field
                  // HtmlEncoded before it goes into markup; with no workers the list stays an
                  // empty string.
                  worker_list = worker_list + "  <li><div class=\"staff\"><img src=\"" + HttpUtility.HtmlEncode(worker_item.Pic_Path) + "\" width=\"60\" height=\"80\" alt=\"" + HttpUtility.HtmlEncode(worker_item.Name) + "\" /></div><p>" + HttpUtility.HtmlEncode(worker_item.Name) + "</p><p>" + HttpUtility.HtmlEncode(worker_item.Tel) + "</p><p>" + HttpUtility.HtmlEncode(worker_item.Worker_Name) + "</p></li>";
              }
              ViewData["valuer_view"] = worker_list;
              Uri requestPath = new Uri(Request.Url.ToString());
              //url拆分
              string bst = requestPath.Host;
              // The host is split on dots and only the first label is checked: for a host such as
              // dealer.a.b the flag stays false, while for any other first label it is true and
              // links use the root-relative /dealer/ form.
              string[] strPost = bst.Split('.');            //分割域名
              bool flag = false;                            //通用域名和独立域名的标识
              if (strPost[0] != "dealer")
              {
                  flag = true;
              }


              /***车型列表***/
              string sys_car_brand = "";
              string tempname = "";
              string tempname1 = "";
              // The list is built only when Car holds a comma after its first character, so a lone
              // ID such as "12" yields no list, while "12,34," yields both models and its trailing
              // empty entry is skipped below.
              if (company_info.Car != null && company_info.Car.IndexOf(',') > 0)
              {
                  string[] brandArray = company_info.Car.Split(',');
                  for (int i = 0; i < brandArray.Length; i++)
                  {
                      if (brandArray[i] != "")
                      {
                          // Convert.ToInt32 throws on a non-numeric entry, so Car must hold only
                          // comma-separated integers.
                          Auto_Car_Brand entity = rep_car_brand.Sele_Brand_byID(Convert.ToInt32(brandArray[i]));
                          // Each model needs a parent and grandparent brand record; an entry
                          // missing one is skipped.
                          Auto_Car_Brand entity_parent = entity != null ? rep_car_brand.Sele_Brand_byID(entity.Pid) : null;
                          Auto_Car_Brand entity_p = entity_parent != null ? rep_car_brand.Sele_Brand_byID(entity_parent.Pid) : null;
                          if (entity_p == null) continue;
                          string p_name = HttpUtility.HtmlEncode(entity_p.Brand_Name);
                          string p_logo = HttpUtility.HtmlEncode(entity_p.Brand_Logo_Pic);
                          string parent_name = HttpUtility.HtmlEncode(entity_parent.Brand_Name);
                          string e_name = HttpUtility.HtmlEncode(entity.Brand_Name);
                          // An empty result means this is the first model kept, so it opens the
                          // first dl with the top brand's logo and name, then the parent's h3 and
                          // the model link.
                          if (sys_car_brand == "")
                          {
                              sys_car_brand = "<dl class=\"brand\"><dt><img title=\"" + p_name + "\" alt=\"" + p_name + "\" src=\"" + p_logo + "\" /><span title=\"" + p_name + "\">" + p_name + "</span> </dt><dd>";
                              sys_car_brand = sys_car_brand + "<h3 title=\"" + parent_name + "\">" + parent_name + "</h3>";
                              if (flag)
                              {
                                  sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"/dealer/" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                              }
                              else
                              {
                                  if (config_info.If_Domain)
                                  {
                                      sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"../" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                  }
                                  else
                                  {
                                      sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"../dealer/" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                  }

                              }
                              // tempname holds the last top brand name and tempname1 the last
                              // parent name; each following model is compared to these to choose
                              // between a new dl, a new h3 or only another link.
                              tempname = entity_p.Brand_Name;
                              tempname1 = entity_parent.Brand_Name;
                          }
                          else
                          {
                              // Grouping compares only with the previous kept model, so models
                              // must arrive ordered by brand to share a group. For example, with
                              // A1 and A2 under one parent and B1 under another parent of the same
                              // top brand, A2 adds only a link and B1 adds a new h3.
                              if (tempname1 != entity_parent.Brand_Name)
                              {
                                  // A new top brand closes the open dd and dl and starts a new dl
                                  // with its own logo, name and h3.
                                  if (tempname != entity_p.Brand_Name)
                                  {
                                      tempname = entity_p.Brand_Name;
                                      tempname1 = entity_parent.Brand_Name;
                                      sys_car_brand = sys_car_brand + "</dd></dl><dl class=\"brand\"><dt><img title=\"" + p_name + "\" alt=\"" + p_name + "\" src=\"" + p_logo + "\" /><span title=\"" + p_name + "\">" + p_name + "</span> </dt><dd>";
                                      sys_car_brand = sys_car_brand + "<h3 title=\"" + parent_name + "\">" + parent_name + "</h3>";
                                      if (flag)
                                      {
                                          sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"/dealer/" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                      }
                                      else
                                      {
                                          if (config_info.If_Domain)
                                          {
                                              sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"../" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                          }
                                          else
                                          {
                                              sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"../dealer/" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                          }
                                          
                                      }
                                  }
                                  else
                                  {
                                      // Same top brand but a new parent: only tempname1 changes,
                                      // and an h3 plus the link are appended inside the open dd.
                                      tempname1 = entity_parent.Brand_Name;
                                      sys_car_brand = sys_car_brand + "<h3 title=\"" + parent_name + "\">" + parent_name + "</h3>";
                                      if (flag)
                                      {
                                          sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"/dealer/" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                      }
                                      else
                                      {
                                          if (config_info.If_Domain)
                                          {
                                              sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"../" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                          }
                                          else
                                          {
                                              sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"../dealer/" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                          }
                                      }
                                  }
                              }
                              else
                              {
                                  // Same parent as the previous model: only the link is appended.
                                  if (flag)
                                  {
                                      sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"/dealer/" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                  }
                                  else
                                  {
                                      if (config_info.If_Domain)
                                      {
                                          sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"../" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                      }
                                      else
                                      {
                                          sys_car_brand = sys_car_brand + "<a title=\"" + e_name + "\" href=\"../dealer/" + id + "/car/" + entity.Brand_ID + "\">" + e_name + "</a> ";
                                      }
                                  }
                              }
                          }
                      }
                  }
                  // Closes the dd and dl left open by the last group.
                  sys_car_brand = sys_car_brand + "</dd></dl>";
              }
              ViewData["brand_list"] = sys_car_brand;
              /***车型列表***/

              string result = rep_area.Sele_city_ID(config_info.Area_ID);
              // Pid, city, company_ID and the lists above are handed to the view as separate
              // ViewData entries.
              ViewData["Pid"] = rep_car_brand.Sele_driver_Brand(id);
              ViewData["city"]=rep_area.Sele_Area_List(result);
              ViewData["company_ID"] = id;
              // The area shown in the title comes from the login record for this id, not from the
              // site config's Area_ID used for the city list.
              Auto_Login login_info = rep_auto_login.Sele_by_ID(id);
              Auto_Area area_entity = rep_area.Get_Entity(login_info.Area_ID);
              // Unlike Car, Brand is read even without a comma; each non-empty ID adds its brand
              // name followed by "|", so "3,5" gives "NameA|NameB|".
              string province_str = "";    //4S当前地址
              if (company_info.Brand != null && company_info.Brand != "")
              {
                  string[] company_brand = company_info.Brand.Split(',');
                  for (int i = 0; i < company_brand.Length; i++)
                  {
                      if (company_brand[i] != "")
                      {
                          Auto_Car_Brand entity = rep_car_brand.Sele_Brand_byID(Convert.ToInt32(company_brand[i]));
                          province_str = province_str + entity.Brand_Name + "|";
                      }
                  }
              }
              // The title has the form 【area + brands + 预约试驾】 then short name, a dash and the site
              // name; the keywords reuse the part inside the brackets.
              ViewData["companytitle"] = "【"+area_entity.Name + province_str + "预约试驾】" + company_info.Company_Short_Name + "-" + config_info.Site_Name;
              ViewData["companykeywords"] = area_entity.Name + province_str + "预约试驾";
              // A dealer with a 400 line shows its Tel_400_1 extension in the description; others
              // show Xiao_Shou_Tel.
              if (company_info.If_400)
              {
                  ViewData["companydescription"] = area_entity.Name + province_str + "预约试驾," + config_info.Site_Name + "提供" + province_str + "预约试驾服务," + company_info.Company_Short_Name + province_str + "预约试驾【销售电话：" + company_info.Tel_400_1 + "】是您了解" + province_str + "预约试驾首选网站";
              }
              else
              {
                  ViewData["companydescription"] = area_entity.Name + province_str + "预约试驾," + config_info.Site_Name + "提供" + province_str + "预约试驾服务," + company_info.Company_Short_Name + province_str + "预约试驾【销售电话：" + company_info.Xiao_Shou_Tel + "】是您了解" + province_str + "预约试驾首选网站";
              }
              // This runs after the description is built, so the description keeps the raw number
              // while the model passed to the view carries the site 400 number joined by 转 to each
              // extension.
              if (company_info.If_400)
              {
                  company_info.Xiao_Shou_Tel = config_info.Site_400 + "转" + company_info.Tel_400_1;
                  company_info.Shou_Hou_Tel = config_info.Site_400 + "转" + company_info.Tel_400_2;
              }
              ViewData["site_url"] = config_info.Site_Domain;
              // The view counter is raised on each execution of the action; responses are not
              // output-cached, so every request reaches this line.
              rep_info.Update_Dealer_Views(id);
              // Dispose is called before View, so the view gets the ViewData values and the
              // company object already loaded.
              Dispose();
              return View(company_info);
          }
    }
}
