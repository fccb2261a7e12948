/*
 * Builds up to count company entries for display. It first takes enabled logins of user type 5 or
 * 6 whose top period covers the current time, ranked by Active_Value. Any remaining slots go to
 * non-top ones whose If_Post equals if_good. For each chosen login it reads the company details,
 * puts a computed site address into Pic_Url1 from the company's own domains or the site config,
 * and attaches brands and news. One Soltato_DB context serves every query and is disposed at the
 * end.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace DoMain.Repository
{
    /// <summary>
    /// 企业表
    /// </summary>
    public class Rep_View_Model_Company_Entity : IRep_View_Model_Company_Entity
    {
        /// <summary>
        /// 筛选指定数量的企业
        /// </summary>
        /// <param name="count"></param>
        /// <param name="if_good"></param>
        /// <returns></returns>
        public List<View_Model_Company_Entity> Sele(int count,bool if_good)
        {
            // Created before the try so the finally block can dispose it whatever the queries do.
            Soltato_DB db = new Soltato_DB();

            try
            {
                // ToLocalTime leaves an already local value unchanged, and this one instant is
                // used for both ends of the top-window check.
                DateTime time = System.DateTime.Now.ToLocalTime();

                List<View_Model_Company_Entity> list = new List<View_Model_Company_Entity>();

                //置顶显示的企业
                var list1 = db.Auto_Logins
                            .Where(c => (c.If_Disable == false && (c.User_Type == 5 || c.User_Type == 6)) 
                            && (c.Auto_Company_Info.If_Top == true && c.Auto_Company_Info.Top_Begin_Time <= time && c.Auto_Company_Info.Top_End_Time >= time))
                            .OrderByDescending(c=>c.Active_Value).Take(count)
                            .AsQueryable();

                //优质经销商
                List<Auto_Login> list2 = new List<Auto_Login>();

                // list1 is still a query, so Count() runs it in the database and the AddRange
                // calls run it again. Example: count 10 with 3 top companies gives num 7 slots to
                // fill; with 10 top companies num is 0 and only they are used.
                int num = count - list1.Count();
                if (num > 0)
                {
                    //经销商与经纪人
                    List<Auto_Login> list3 = db.Auto_Logins
                            .Where(c => (c.User_Type == 5 || c.User_Type == 6) && (c.If_Disable == false && c.Auto_Company_Info.If_Top == false && c.If_Post == if_good))
                            .OrderByDescending(c => c.Active_Value)
                            .Take(num)
                            .ToList();
                    //全部集合
                    list2.AddRange(list1);
                    // Top companies come first and the filled-in ones after, and the result keeps
                    // this order.
                    list2.AddRange(list3);
                }
                else
                {
                    list2.AddRange(list1);
                }

                Rep_Auto_Sys_Config rep_config = new Rep_Auto_Sys_Config();

                Rep_Auto_Car_Brand rep_car_brand = new Rep_Auto_Car_Brand();

                Rep_Auto_News rep_news = new Rep_Auto_News();

                // Config is read once; its Site_Domain must be an absolute URI, or the Uri
                // constructor below throws.
                var config = rep_config.Sele_Config();

                //主域名
                var host = new Uri(config.Site_Domain);

                

                // Each login costs one company query plus a brand lookup and a news lookup, so the
                // work grows with count.
                foreach(var v in list2)
                {
                    View_Model_Company_Entity model = new View_Model_Company_Entity();

                    //获取企业信息
                    var company_info = db.Auto_Company_Infos.Where(c => c.User_ID == v.User_ID)
                        .Select(m => new
                        {
                            //地址
                            Address = m.Address,
                            //公司全名
                            Company_Name = m.Company_Name,
                            //公司简称
                            Company_Short_Name = m.Company_Short_Name,
                            //企业站模板
                            Theme_ID = m.Theme_ID,
                            //企业注册ID
                            User_ID = m.User_ID,
                            //图片
                            Pic_Url1 = m.Pic_Url1,
                            //代理品牌
                            Car = m.Car,
                            //400电话
                            Tel_400_1 = m.Tel_400_1,
                            //座机电话
                            Xiao_Shou_Tel = m.Xiao_Shou_Tel,
                            //是否使用400
                            If_400 = m.If_400,
                            User_Pic_Path = m.User_Pic_Path,
                            //新开二级域名
                            If_Open = m.If_Open,

                            Erji_Dns = m.Erji_Dns,

                            Top_Dns = m.Top_Dns
                        }).FirstOrDefault();

                    // A fresh entity is filled by hand with only the projected columns instead of
                    // returning a tracked row. If the login has no company row, company_info is
                    // null and reading it throws.
                    Auto_Company_Info p = new Auto_Company_Info();

                    //地址
                    p.Address = company_info.Address;
                    //代理品牌
                    p.Car = company_info.Car;
                    //公司全名
                    p.Company_Name = company_info.Company_Name;
                    //公司简称
                    p.Company_Short_Name = company_info.Company_Short_Name;
                    //使用400
                    p.If_400 = company_info.If_400;
                    //图片
                    p.Pic_Url1 = company_info.Pic_Url1;
                    //400电话
                    p.Tel_400_1 = company_info.Tel_400_1;
                    //座机电话
                    p.Xiao_Shou_Tel = company_info.Xiao_Shou_Tel;

                    p.User_ID = company_info.User_ID;

                    p.Theme_ID = company_info.Theme_ID;

                    p.User_Pic_Path = company_info.User_Pic_Path;

                    p.If_Open = company_info.If_Open;

                    //是否开启
                    if (company_info.If_Open)
                    {
                        // Pic_Url1 is reused to carry the company's site address, not a picture.
                        // With its own domain opened, Top_Dns wins when set, otherwise Erji_Dns is
                        // used.
                        if (company_info.Top_Dns == null || company_info.Top_Dns == "")
                        {
                            p.Pic_Url1 = company_info.Erji_Dns;
                        }
                        else
                        {
                            p.Pic_Url1 = company_info.Top_Dns;
                        }

                    }
                    else
                    {
                        //是否开启第三方域名
                        if (config.If_Domain)
                        {
                            //企业站模板
                            switch (p.Theme_ID)
                            {
                                //经销商
                                case 4:
                                    p.Pic_Url1 = String.Concat("dealer.", host.Host.Replace("www.", string.Empty).ToString(),"/", p.User_ID);
                                    break;
                                //经纪人
                                default:
                                    // Any Theme_ID other than 4 takes the vip. form.
                                    p.Pic_Url1 = String.Concat("vip.", host.Host.Replace("www.", string.Empty).ToString(), "/", p.User_ID);
                                    break;
                            }
                        }
                        else
                        {
                            //企业站模板
                            switch (p.Theme_ID)
                            {
                                //经销商
                                case 4:
                                    p.Pic_Url1 = String.Concat(config.Site_Domain, "/dealer/", p.User_ID);
                                    break;
                                //经纪人
                                default:
                                    p.Pic_Url1 = String.Concat(config.Site_Domain, "/vip/", p.User_ID);
                                    break;
                            }
                        }
                    }
                      
                    

                    model.Auto_Company_Info = p;

                    // Car holds comma-separated brand values; an empty or null string leaves
                    // Brands null rather than empty.
                    if (p.Car != "" && p.Car != null)
                    {
                        model.Brands = rep_car_brand.Sele_Brand_Che_Zhan(p.Car.Split(','));
                     }
                    else
                    {
                        model.Brands =null;
                    }
                      
                    //经销商资讯
                    model.Company_News = rep_news.Get_News_dealer_list(5, p.User_ID.ToString());
                   

                    list.Add(model);
                }  
               


                // The result follows the combined order and is shorter than count when fewer
                // companies qualify.
                return list;

            }
            finally
            {
                //释放空间
                if (db != null)
                {
                    // Because this runs in finally, the context is disposed even when a query or a
                    // missing company row throws.
                    db.Dispose();
                }
            }
        }

    }
}
