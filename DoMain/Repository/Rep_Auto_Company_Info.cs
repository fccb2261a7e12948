/*
 * Reads and writes company profiles (Auto_Company_Info) and their login rows (Auto_Logins) through
 * one Entity Framework context kept in objDB. Updates load the stored row by User_ID, copy chosen
 * fields onto it, mark it Modified or Deleted, and return whether SaveChanges wrote a row. Reads
 * return entities, sometimes with Brand, phone and Pic_Url fields rewritten into display names and
 * links. Other reads build HTML fragments or JSON array strings by concatenation for pages and
 * ajax calls. Links choose between a company's own domain, subdomains derived from Site_Domain
 * when If_Domain is set, and plain paths. Brand and Car hold comma-separated id lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DoMain.Models;
using DoMain.DB_Context;

using System.IO;
using System.Web;
using System.Web.UI;

namespace DoMain.Repository
{
    /// <summary>
    /// Implements IRep_Auto_Company_Info. An instance owns its own context, so entities read by one
    /// method stay tracked and visible to later calls on the same instance. Any SaveChanges call
    /// sends every pending change on that context.
    /// </summary>
    public class Rep_Auto_Company_Info : IRepository.IRep_Auto_Company_Info
    {
        /// <summary>
        /// Shared by every method and lives as long as the repository object. The per-item lookups
        /// inside the loops below each make one round trip through this context.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// Escapes a value for use between the double quotes that the JSON builders write around
        /// it, so quotes, backslashes and control characters in names or phones cannot end the
        /// string early. It adds no quotes itself, and null comes back as an empty string.
        /// </summary>
        private static string Json(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value);
        }

        /// <summary>
        /// 添加商家档案(未入驻通过审核的商家档案)
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Add(Auto_Company_Info entity)
        {
           // The result is true when SaveChanges reports at least one written row. Database errors
           // surface as exceptions from SaveChanges, not as false.
           objDB.Auto_Company_Infos.Add(entity);
          // DbSet.Add already puts the entity in the Added state, so this assignment keeps it
          // there and SaveChanges issues an INSERT.
          objDB.Entry<Auto_Company_Info>(entity).State = System.Data.Entity.EntityState.Added;
          if (objDB.SaveChanges() > 0)
          {
              return true;
          }
          else
          {
              return false;
          }
        }
        /// <summary>
        ///根据dns查询商家档案
        /// </summary>
        /// <param name="dns"></param>
        /// <returns></returns>
        public Auto_Company_Info Sele_Company_Info_By_DNS(string dns)
        {
            Auto_Company_Info info; 
            string dns1 ="http://"+dns;
            // The second-level domain is tried first, so a company whose Erji_Dns matches wins
            // over another whose Top_Dns matches the same string.
            info = objDB.Auto_Company_Infos.Where(c => c.Erji_Dns == dns1).AsQueryable().FirstOrDefault();
            if (info != null) 
            {
                return info;
            }
            else
            { 
               // Falls back to the top-level domain; the result is null when neither column
               // matches.
               info = objDB.Auto_Company_Infos.Where(c => c.Top_Dns == dns1).AsQueryable().FirstOrDefault();                
                return info;
            }   
        }
        /// <summary>
        /// 查询选中的车商列表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<Auto_Company_Info> Sele_Che_Zhan_Dealers(string[] id)
        {
            // Results follow the order of the id array, and duplicate ids give duplicate entries.
            List<Auto_Company_Info> list = new List<Auto_Company_Info>();
            for (int i = 0; i < id.Length; i++)
            {
                Auto_Company_Info info;
                // Empty entries, such as the one left after a trailing comma in a split id list,
                // are skipped. A non-numeric entry makes Convert.ToInt32 throw FormatException.
                if (id[i] != "")
                {
                    int user_ID = Convert.ToInt32(id[i]);
                    // Ids with no company profile are left out, so the list can be shorter than
                    // the input.
                    info = objDB.Auto_Company_Infos.Where(c => c.User_ID == user_ID).AsQueryable().FirstOrDefault();
                    if (info != null)
                    {
                        list.Add(info);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        /// <param name="user_type">4:4s，5:vip，6：集团 7：二手车 10：汽车服务 11：改装加速 12：停车场 13：汽车文化</param>
        ///<param name="area_ID">地区ID</param>
        /// <returns></returns>
        public int Sele_Company_Count(int user_type, string area_ID)
        {
            int count = 0;
            // "0" means every area; any other value must equal Area_ID exactly. Both branches
            // count only logins that are enabled (If_Disable false) and checked (If_Check true).
            if (area_ID == "0")
            {
                count = objDB.Auto_Logins.Where(c => c.If_Disable == false && c.If_Check == true && c.User_Type == user_type).Count();
            }
            else
            {
                count = objDB.Auto_Logins.Where(c => c.If_Disable == false && c.If_Check == true && c.Area_ID == area_ID && c.User_Type == user_type).Count();
            }
            return count;
        }

        /// <summary>
        /// 当地车商查询
        /// </summary>
        /// <param name="area_ID">地区ID</param>
        /// <param name="page">页码</param>
        /// <param name="User_Type">类型</param>
        /// <returns></returns>
        public List<Auto_Company_Info> Search_Dealer(string area_ID, int page, string User_Type)
        {
            List<Auto_Login> login;
            List<Auto_Company_Info> list = new List<Auto_Company_Info>();
            // The first configuration row supplies Site_Domain and If_Domain for building links.
            // With no row, info is null and reading Site_Domain throws; new Uri throws if
            // Site_Domain is not an absolute URI.
            Auto_Sys_Config info = objDB.Auto_Sys_Configs.FirstOrDefault();
            Uri areaUrl = new Uri(info.Site_Domain);
            // Pin windows below are compared against this local time.
            DateTime time = DateTime.Now.ToLocalTime();
            // User_Type arrives as text. "0" parses to 0, and the branches below treat the string
            // "0" as every type; a non-numeric value throws here.
            int user_t = Convert.ToInt32(User_Type);

            //置顶的车商
            List<Auto_Login> list_top = new List<Auto_Login>();
            // Pinned dealers are gathered only for the all-area listing: up to 10 enabled logins
            // of the type whose company has If_Top set and a pin window containing now, earliest
            // pin start first. The list is built on every page of that listing, because later
            // pages use its count to offset their skip.
            if (area_ID == "0")
            {
                list_top = objDB.Auto_Logins.Where(c => c.User_Type == user_t && c.If_Disable == false && c.Auto_Company_Info.If_Top == true && c.Auto_Company_Info.Top_Begin_Time <= time && c.Auto_Company_Info.Top_End_Time >= time).OrderBy(c => c.Auto_Company_Info.Top_Begin_Time).Take(10).ToList();
            }

            List<Auto_Login> list_all = new List<Auto_Login>();
            // Pinned dealers head the first page only.
            if (page == 1)
            {
                list_all.AddRange(list_top);
            }

            if (page == 1)
            {
                // On the first all-area page, the ordinary list keeps only companies whose
                // Top_End_Time is already past, so dealers shown in the pinned block are not
                // repeated below it.
                if (area_ID == "0")
                {
                    if (User_Type != "0")
                    {
                        login = objDB.Auto_Logins.Where(c => c.User_Type == user_t && c.If_Disable == false && c.If_Check == true&&c.Auto_Company_Info.Top_End_Time < time).ToList();
                    }
                    else
                    {
                        login = objDB.Auto_Logins.Where(c =>c.If_Disable == false&&c.If_Check==true && c.Auto_Company_Info.Top_End_Time < time).ToList();
                    }
                }
                else
                {
                    // With a specific area, no pin filter applies; the area itself is filtered in
                    // memory further down.
                    if (User_Type != "0")
                    {
                        login = objDB.Auto_Logins.Where(c => c.User_Type == user_t && c.If_Disable == false && c.If_Check == true).ToList();
                    }
                    else
                    {
                        login = objDB.Auto_Logins.Where(c => c.If_Disable == false && c.If_Check == true).ToList();
                    }
                }
            }
            else 
            {
                // Later pages load every enabled, checked login (of the type, unless "0"). The
                // area, pin and paging filters then run in memory, so all matching login rows are
                // read on each call.
                if (User_Type != "0")
                {
                    login = objDB.Auto_Logins.Where(c => c.User_Type == user_t && c.If_Disable == false && c.If_Check == true).ToList();
                }
                else
                {
                    login = objDB.Auto_Logins.Where(c => c.If_Disable == false && c.If_Check == true).ToList();
                }
 
            }

            if (area_ID != "0")
            {
                if (page == 1)
                {
                    // Ten per page, with dealers flagged If_Post first. list_top is empty for a
                    // specific area, so page 1 takes 10 and page n skips (n-1)*10.
                    login = login.Where(c => c.Area_ID == area_ID).OrderByDescending(c => c.If_Post).Take(10-list_top.Count).ToList();
                }
                else
                {
                    login = login.Where(c => c.Area_ID == area_ID).OrderByDescending(c => c.If_Post).Skip((page - 1) * 10).Take(10).ToList();
                }

            }
            else
            {
                // Example with 3 pinned dealers: page 1 shows 3 pinned plus 7 ordinary, page 2
                // skips 10 - 3 = 7 ordinary dealers and shows the next 10, and page 3 skips 17.
                if (page == 1)
                {
                    // Fills the first page up to ten rows after the pinned block, so 3 pinned
                    // dealers leave room for 7 here.
                    login = login.OrderByDescending(c => c.If_Post).Take(10 - list_top.Count).ToList();
                }
                else
                {
                    // Page 1 held the pinned dealers and the first 10 - list_top.Count of the
                    // others, so later pages go on through those others from there.
                    login = login.Where(c => c.Auto_Company_Info != null && c.Auto_Company_Info.Top_End_Time < time).OrderByDescending(c => c.If_Post).Skip((page - 1) * 10 - list_top.Count).Take(10).ToList();
                }
            }
            // list_all now holds the login rows to show, pinned first; the loops below turn each
            // into its company profile.
            list_all.AddRange(login);

            List<string> strs = new List<string>();
            List<Auto_Company_Info> list_u = new List<Auto_Company_Info>();
            foreach (var item in list_all)
            {
                // One query per login. A missing profile adds null here and is skipped in the next
                // loop, so a page can hold fewer than ten entries.
                Auto_Company_Info u_info = objDB.Auto_Company_Infos.Where(c => c.User_ID == item.User_ID).FirstOrDefault();
                list_u.Add(u_info);
            }
            foreach (var u in list_u)
            {
                if (u != null)
                {
                    // Brand holds comma-separated Auto_Car_Brands ids and is replaced in place by
                    // their names. An empty or null Brand becomes "".
                    if (u.Brand != "" && u.Brand != null)
                    {
                        //主营品牌
                        List<string> str = u.Brand.Split(',').ToList();
                        StringBuilder strbd = new StringBuilder();
                        foreach (string a in str)
                        {
                            if (a != "")
                            {
                                // Each non-empty piece must be numeric or Convert.ToInt32 throws.
                                // Ids with no brand row are left out of the names.
                                int ID = Convert.ToInt32(a);
                                Auto_Car_Brand info_r_B = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == ID).FirstOrDefault();
                                if (info_r_B != null)
                                {
                                    strbd.Append(info_r_B.Brand_Name + ",");
                                }
                            }
                        }
                        if (strbd.ToString() != "")
                        {
                            string strs1 = strbd.ToString();
                            // Every appended name ends with a comma, so the last one is removed;
                            // for example, ids "3,7," with names A and B give "A,B".
                            if (strs1.Substring(strbd.Length - 1, 1) == ",")
                            {
                                u.Brand = strs1.Substring(0, strs1.Length - 1);
                            }
                            else
                            {
                                u.Brand = strs1;
                            }

                        }
                        else
                        {
                            u.Brand = "";
                        }
                    }
                    else
                    {
                        u.Brand = "";
                    }
                    // Companies without a picture get the shared placeholder image path.
                    if (u.User_Pic_Path == "" || u.User_Pic_Path == null)
                    {
                        u.User_Pic_Path = "/common/images/nopic.gif";
                    }
                    //首页链接
                    Auto_Login info_vip = objDB.Auto_Logins.Where(c => c.User_ID == u.User_ID).FirstOrDefault();

                    // The link targets depend on the login's type: 5 and 6 go to the dealer or vip
                    // site, 7 to the used-car site, and 10 to 13 to the service site. Other types
                    // keep whatever Pic_Url1 values the profile already had.
                    if (info_vip.User_Type == 5 || info_vip.User_Type == 6)
                    {
                        // Pic_Url1 gets the home link and Pic_Url1_Path the contact page. A
                        // company's own domain (If_Open) comes first, then site subdomains when
                        // the configuration has If_Domain, else paths relative to the current
                        // page. Theme_ID 4 picks the dealer layout and every other theme the vip
                        // layout.
                        if (u.If_Open)//启用个性域名
                        {
                            if (u.Theme_ID == 4)
                            {
                                u.Pic_Url1 = u.Erji_Dns;
                                u.Pic_Url1_Path = u.Erji_Dns + "/dealer/" + u.User_ID + "/contact";
                            }

                            else
                            {
                                u.Pic_Url1 = u.Erji_Dns;
                                u.Pic_Url1_Path = u.Erji_Dns + "/vip/" + u.User_ID + "/contact";
                            }
                        }
                        else if (info.If_Domain)//带域名
                        {
                            if (u.Theme_ID == 4)
                            {
                                u.Pic_Url1 = areaUrl.Host.Replace("www", "http://dealer") + "/" + u.User_ID;
                                u.Pic_Url1_Path = areaUrl.Host.Replace("www", "http://dealer") + "/" + u.User_ID + "/contact";
                            }
                            else
                            {
                                u.Pic_Url1 = areaUrl.Host.Replace("www", "http://vip") + "/" + u.User_ID;
                                u.Pic_Url1_Path = areaUrl.Host.Replace("www", "http://vip") + "/" + u.User_ID + "/contact";
                            }
                        }
                        else
                        {
                            if (u.Theme_ID == 4)
                            {
                                // Relative form, resolved against the page that renders it, for
                                // example "../../dealer/12" and "../../dealer/12/contact".
                                u.Pic_Url1 = "../../dealer/" + u.User_ID;
                                u.Pic_Url1_Path = "../../dealer/" + u.User_ID + "/contact";
                            }

                            else
                            {
                                u.Pic_Url1 = "../../vip/" + u.User_ID;
                                u.Pic_Url1_Path = "../../vip/" + u.User_ID + "/contact";
                            }
                        }
                    }
                    else if (info_vip.User_Type == 7)
                    {

                        #region
                        //二手车首页连接
                        if (u.If_Open)
                        {
                            u.Pic_Url1 = u.Erji_Dns;
                            u.Pic_Url1_Path = "";
                        }
                        else if (info.If_Domain)
                        {
                            u.Pic_Url1 = areaUrl.Host.Replace("www", "http://ershou") + "/c/" + u.User_ID + "_0_0_0";
                            u.Pic_Url1_Path = "";
                        }
                        else
                        {
                            u.Pic_Url1 = "../../ershou/c/" + u.User_ID + "_0_0_0";
                            u.Pic_Url1_Path = "";
                        }
                        #endregion
                    }
                    else if (info_vip.User_Type == 10 || info_vip.User_Type == 11 || info_vip.User_Type == 12 || info_vip.User_Type == 13)
                    {

                        #region
                        //汽车服务
                        if (u.If_Open)
                        {
                            // Service types use the shangjia site with the same three-way choice
                            // as the dealer links, always with a contact page.
                            u.Pic_Url1 = u.Erji_Dns;
                            u.Pic_Url1_Path = u.Erji_Dns + "/shangjia/" + u.User_ID + "/contact";
                        }
                        else if (info.If_Domain)
                        {
                            u.Pic_Url1 = areaUrl.Host.Replace("www", "http://shangjia") + "/" + u.User_ID;
                            u.Pic_Url1_Path = areaUrl.Host.Replace("www", "http://shangjia") + "/" + u.User_ID + "/contact";
                        }
                        else
                        {
                            u.Pic_Url1 = "../../shangjia/" + u.User_ID;
                            u.Pic_Url1_Path = "../../shangjia/" + u.User_ID + "/contact";
                        }
                        #endregion
                    }
                    // Only profiles that exist reach the result, in list_all order, with Brand,
                    // User_Pic_Path and the Pic_Url1 pair rewritten for display.
                    list.Add(u);


                }

            }
            return list;
            
        }

        /// <summary>
        ///更新车商要货数量
        /// </summary>
        /// <param name="company_ID">公司ID</param>
        /// <returns></returns>
        public bool Update_Messsage_Count(int company_ID)
        {
            // If no profile has this User_ID, entity is null and the next line throws
            // NullReferenceException.
            Auto_Company_Info entity = objDB.Auto_Company_Infos.Where(c => c.User_ID == company_ID).FirstOrDefault();
            // No lower bound is applied; a count of 0 becomes -1.
            entity.Message_Count -= 1;
            // The entity is already tracked from the query. Add marks it Added, and the next
            // assignment changes that to Modified, so SaveChanges writes an UPDATE of all its
            // columns. Swapping these two lines would insert a new row instead.
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry<Auto_Company_Info>(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 添加浏览量
        /// </summary>
        /// <param name="company_ID"></param>
        /// <returns></returns>
        public bool Update_Dealer_Views(int company_ID)
        {
            Random random = new Random();
            //更新商家档案总浏览量
            Auto_Company_Info entity = objDB.Auto_Company_Infos.Where(c => c.User_ID == company_ID).FirstOrDefault();
            // Each call adds a random 0 to 4 views (Next(5) excludes 5), and the same amount goes
            // to today's row, so the total and the daily rows grow together.
            int abc = random.Next(5);
            // If the company has no profile, entity is null and this throws before anything is
            // saved.
            entity.Views += abc;
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;

            ///记录每日浏览量
            DateTime time = DateTime.Now.ToLocalTime().Date;
            // Daily rows are keyed by company and local date at midnight. Create_Time must be
            // stored as that date with no time part for this equality to find today's row.
            Auto_Company_View entity2 = objDB.Auto_Company_Views.Where(c => c.Company_ID == company_ID && c.Create_Time == time).FirstOrDefault();
            // Both branches call SaveChanges once, so the modified total and the daily row are
            // written in the same call.
            if (entity2 != null)
            {
                entity2.Views += abc;
                objDB.Auto_Company_Views.Add(entity2);
                objDB.Entry(entity2).State = System.Data.Entity.EntityState.Modified;

                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else //今日无浏览量
            {
                // First view of the day: a new daily row starts with the same random amount.
                Auto_Company_View entity3 = new Auto_Company_View();
                entity3.Create_Time = DateTime.Now.ToLocalTime().Date;
                entity3.Company_ID = company_ID;
                entity3.Views = abc;
                objDB.Auto_Company_Views.Add(entity3);
                objDB.Entry(entity3).State = System.Data.Entity.EntityState.Added;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 删除公司档案  
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Dele(int id)
        {
            // Deletes by User_ID. A missing profile also returns true, so true covers both
            // "deleted" and "nothing to delete".
            Auto_Company_Info entity = objDB.Auto_Company_Infos.FirstOrDefault(ID => ID.User_ID == id);
            if (entity != null)
            {
                objDB.Auto_Company_Infos.Add(entity);
                // Add followed by Deleted leaves the tracked entity in the Deleted state, so
                // SaveChanges issues a DELETE.
                objDB.Entry<Auto_Company_Info>(entity).State = System.Data.Entity.EntityState.Deleted;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else 
            {
                return true;
            }
        }
        /// <summary>
        /// 更新企业微博
        /// </summary>
        /// <Auto_Company_Info></Auto_Company_Info>
        /// <returns></returns>
        public bool Update_Wei_Bo(Auto_Company_Info info)
        {
            // Copies only Icp, Wei_Bo and Logo from info; the stored row's other fields keep their
            // values. A missing profile makes entity null and the first assignment throws.
            Auto_Company_Info entity = objDB.Auto_Company_Infos.FirstOrDefault(c => c.User_ID == info.User_ID);
            entity.Icp = info.Icp;
            entity.Wei_Bo = info.Wei_Bo;
            entity.Logo = info.Logo;
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        ///<summary>
        /// 更新数据流
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(Auto_Company_Info entity)
        {
            // Copies a fixed set of fields onto the stored row, so fields outside this list, such
            // as Brand, Car, Views and Hr_Person, keep their stored values. The passed entity
            // itself is never attached. A missing profile makes entity2 null and the first
            // assignment throws.
            Auto_Company_Info entity2 = objDB.Auto_Company_Infos.FirstOrDefault(ID => ID.User_ID == entity.User_ID);

            entity2.Address = entity.Address;
            entity2.Company_Check = entity.Company_Check;
            entity2.Company_Memo = entity.Company_Memo;
            entity2.Company_Name = entity.Company_Name;
            entity2.Company_Short_Name = entity.Company_Short_Name;
            entity2.If_400 = entity.If_400;
            entity2.Message_Count = entity.Message_Count;
            entity2.If_Top = entity.If_Top;
            entity2.Map_x = entity.Map_x;
            entity2.Map_y = entity.Map_y;
            entity2.Logo = entity.Logo;
            entity2.Icp = entity.Icp;
            entity2.If_Open = entity.If_Open;
            entity2.Top_Dns=entity.Top_Dns;
            entity2.Erji_Dns = entity.Erji_Dns;
            entity2.Wei_Bo = entity.Wei_Bo;
            entity2.META_Description = entity.META_Description;
            entity2.META_Keywords = entity.META_Keywords;
            entity2.Pic_Url1 = entity.Pic_Url1;
            entity2.Pic_Url1_Path = entity.Pic_Url1_Path;
            entity2.Pic_Url2 = entity.Pic_Url2;
            entity2.Pic_Url2_Path = entity.Pic_Url2_Path;
            entity2.Pic_Url3 = entity.Pic_Url3;
            entity2.Pic_Url3_Path = entity.Pic_Url3_Path;
            entity2.Pic_Url4 = entity.Pic_Url4;
            entity2.Pic_Url4_Path = entity.Pic_Url4_Path;
            entity2.Pic_Url5 = entity.Pic_Url5;
            entity2.Pic_Url5_Path = entity.Pic_Url5_Path;
            entity2.Shou_Hou_Tel = entity.Shou_Hou_Tel;
            entity2.If_400 = entity.If_400;
            entity2.Tel_400_1 = entity.Tel_400_1;
            entity2.Tel_400_2 = entity.Tel_400_2;
            entity2.EnterNO_400 = entity.EnterNO_400;
            entity2.Tel_Check = entity.Tel_Check;
            entity2.Theme_ID = entity.Theme_ID;
            entity2.Title = entity.Title;
            entity2.Top_Begin_Time = entity.Top_Begin_Time;
            entity2.Top_End_Time = entity.Top_End_Time;
            entity2.User_Pic_Path = entity.User_Pic_Path;
            entity2.Vip_Begin_Time = entity.Vip_Begin_Time;
            entity2.Vip_End_Time = entity.Vip_End_Time;
            entity2.Xiao_Shou_Tel = entity.Xiao_Shou_Tel;

            // These four assignments repeat ones made above with the same source values, so they
            // change nothing further.
            entity2.If_400 = entity.If_400;
            entity2.EnterNO_400 = entity.EnterNO_400;
            entity2.Tel_400_1 = entity.Tel_400_1;
            entity2.Tel_400_2 = entity.Tel_400_2;

            // Same Add-then-Modified sequence as the other updates, producing an UPDATE of the
            // whole row.
            objDB.Auto_Company_Infos.Add(entity2);
            objDB.Entry<Auto_Company_Info>(entity2).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 统计过期会员数
        /// </summary>
        /// <returns></returns>
        public int Sele_Daoqi()
        {
            DateTime time = DateTime.Now.ToLocalTime();
            // Counts VIP logins whose VIP end time is already past. An end time exactly equal to
            // now is counted neither here nor in Sele_Vip.
            IQueryable<int> lst = objDB.Auto_Logins.Where(c => c.Auto_Company_Info.Vip_End_Time < time && c.If_Vip == true).Select(c => c.User_ID);
            int sum = lst.Count();
            return sum;
        }
        /// <summary>
        /// 统计VIP 会员数
        /// </summary>
        /// <returns></returns>
        public int Sele_Vip()
        {
            DateTime time = DateTime.Now.ToLocalTime();
            // Counts profiles whose VIP end lies ahead, without checking the login's If_Vip flag,
            // unlike Sele_Daoqi.
            IQueryable<int> lst = objDB.Auto_Company_Infos.Where(c => c.Vip_End_Time > time).Select(c => c.User_ID);
            int sum = lst.Count();
            return sum;
        }

        /// <summary>
        /// 公司分类
        /// </summary>
        /// <returns></returns>
        public string Company_type()
        {
            // Only classes under parent 4 are listed, in database order.
            IQueryable<Auto_Class> lst = objDB.Auto_Classs.Where(c => c.Pid == 4);/* 4为商业分类*/
            var lstR = lst.Select(c => new
            {
                Item_Name = c.Item_Name,
                Class_ID = c.Class_ID
            });
            StringWriter sw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            // i is the 1-based position passed to the client script together with the class id.
            int i = 1;
            foreach (var c in lstR)
            {
                // AddAttribute applies to the next RenderBeginTag, so it must come first. Class 12
                // in second place yields onclick set_s('12,2'). The name goes through
                // WriteEncodedText, so it is HTML-encoded.
                hw.AddAttribute(HtmlTextWriterAttribute.Onclick, "set_s('" + c.Class_ID + "," + i + "')");
                hw.RenderBeginTag(HtmlTextWriterTag.A);
                hw.WriteEncodedText(c.Item_Name);//添加单击函数
                hw.RenderEndTag();
                i++;
            }
            // InnerWriter is sw, so this returns all anchors written, or an empty string when
            // there are no classes.
            return hw.InnerWriter.ToString();
        }
        /// <summary>
        /// 显示系统所在城市的地区
        /// </summary>
        /// <returns></returns>
        public string Sele_area(string area_id)
        {
            // Writes a row of anchors: first the city of the configured area, then the visible
            // districts of that city by Rank. Each anchor calls set_area with "id,position".
            StringWriter sw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(sw);
            // First throws InvalidOperationException when there is no configuration row. Likewise,
            // cityid.First below throws if the configured Area_ID has no Auto_Areas row.
            string areaid = objDB.Auto_Sys_Configs.Select(c => c.Area_ID).First();

            // This query is not materialized, so each First() on it runs it again.
            var cityid = objDB.Auto_Areas.Where(g => g.Area_ID == areaid).Select(g => new { City_ID = g.City_ID, Name = g.Name }).AsQueryable();
            string city_ID = cityid.First().City_ID;
            var lst_area = objDB.Auto_Areas.Where(k => k.City_ID == city_ID).OrderBy(k => k.Rank).Select(k => new 
            { Area_ID = k.Area_ID,
            Name=k.Name,
            If_Show=k.If_Show,
            Rank=k.Rank}).AsQueryable();
            int i = 1;
            // The city anchor carries the caller's area_id, not the city id, at position 1.
            hw.AddAttribute(HtmlTextWriterAttribute.Onclick, "set_area('" + area_id + "," + i + "')");
            hw.RenderBeginTag(HtmlTextWriterTag.A);
            hw.WriteEncodedText(cityid.First().Name);//添加单击函数
            hw.RenderEndTag();
            i++;
            foreach (var c in lst_area)
            {
                // Skips districts named 市辖区, hidden ones and the one already selected. Positions
                // stay contiguous because i grows only when an anchor is written. Example:
                // selected area A in a city with shown districts B and C gives set_area('A,1'),
                // set_area('B,2'), set_area('C,3').
                if (c.Name != "市辖区"&&c.If_Show==true && c.Area_ID != area_id)
                { 
                var area_id2=c.Area_ID.ToString();
                area_id2=area_id2+ "," + i ;
                hw.AddAttribute(HtmlTextWriterAttribute.Onclick, "set_area('" + area_id2 + "')");
                hw.RenderBeginTag(HtmlTextWriterTag.A);
                hw.WriteEncodedText(c.Name);//添加单击函数
                hw.RenderEndTag();
                i++;
                }
                     
            }
            return hw.InnerWriter.ToString();
        }
        /// <summary>
        /// 管理车商
        /// </summary>
        /// <param name="pageindex">页码</param>
        /// <param name="leixing">用户类型</param>
        /// <param name="state">用户状态</param>
        /// <param name="area">地区</param>
        /// <param name="active">排序</param>
        /// <returns></returns>
        public string Sele_Admin(int pageindex, int leixing, int state, string area, int active, string username)
        {
            // Returns one page of at most 15 managed companies as a JSON array string. Each
            // element repeats count (all matches) and pagecount; an empty result is
            // [{"pagecount":"0"}].
            string str = "";
            int rec = 0;
            // Rows to skip: page 1 skips 0, page 3 skips 30.
            if (pageindex != 1)
            {
                rec = (pageindex - 1) * 15;
            }
            // Only login types 5 to 13 are managed here. Each filter below narrows this query, and
            // nothing runs until Count or enumeration.
            IQueryable<Auto_Login> lst = objDB.Auto_Logins.Where(c => c.User_Type >= 5 && c.User_Type <= 13);
            //搜索用户名或公司名   
            if (username != "") {
                 // Matches a substring of either the login name or the company name; an empty
                 // string turns this filter off.
                 lst = lst.Where(ID => ID.User_Name.Contains(username) || ID.Auto_Company_Info.Company_Name.Contains(username));
            }
            // "0" for area and 0 for leixing mean no filter.
            if (area != "0")
            {
                lst = lst.Where(ID => ID.Area_ID == area);
            }
            if (leixing != 0)
            {
                lst = lst.Where(ID => ID.User_Type == leixing);
            }
            //A:开通时间最近， B：要货最多， C：登录最近
            if (active == 0)
            {
                // active 0, 1 and 2 sort by registration time, Active_Value or last login, newest
                // or highest first; any other value adds no ordering.
                lst = lst.OrderByDescending(ID => ID.Reg_Time);
            }
            else if (active == 1)
            {
                lst = lst.OrderByDescending(ID => ID.Active_Value);
            }
            else if (active == 2)
            {
                lst = lst.OrderByDescending(ID => ID.Last_Login_Time);
            }
            // Only one state filter applies, and a value outside 1 to 7 filters nothing. States 5
            // and 6 compare the VIP end time with now, so an end time exactly equal to now falls
            // in neither.
            if (state != 0)
            {        //1：启用  2：禁用  3：要货  4：未审核 5：VIP会员 6：过期VIP会员 7：普通会员
               
                if (state == 1)
                {
                    lst = lst.Where(ID => ID.If_Disable == false);
                }
                else if (state == 2)
                {
                    lst = lst.Where(ID => ID.If_Disable == true);
                }
                else if (state == 3)
                {
                    lst = lst.Where(ID => ID.If_Post == true);
                }
                else if (state == 4)
                {
                    lst = lst.Where(ID => ID.If_Check == false);
                }
                else if (state == 5)
                {
                    DateTime nowtime = DateTime.Now.ToLocalTime();
                    lst = lst.Where(ID => ID.If_Vip == true).Where(C => C.Auto_Company_Info.Vip_End_Time > nowtime);
                }
                else if (state == 6)
                {
                    DateTime nowtime = DateTime.Now.ToLocalTime();
                    lst = lst.Where(ID => ID.If_Vip == true).Where(C => C.Auto_Company_Info.Vip_End_Time < nowtime);
                }
                else if (state == 7)
                {
                    lst = lst.Where(ID => ID.If_Vip == false);
                }
            }
            // Links use the configuration row with ID 1. If that row is missing, infoSys is null
            // and reading Site_Domain throws.
            Auto_Sys_Config infoSys = objDB.Auto_Sys_Configs.Where(c => c.ID == 1).FirstOrDefault();
            Uri area_url = new Uri(infoSys.Site_Domain);

            // Counts all matches before paging; this total goes into every element as count.
            int count = lst.Count();
            if (count > 0)
            {
                str = "[";
                if (count > 15)
                {
                    // pagecount is count/15 rounded up. For 31, q is 2.07, Convert.ToInt32 gives
                    // 2, and the check raises it to 3. For 38, q is 2.53, which Convert.ToInt32
                    // already rounds to 3, so it stays 3. For 30, q is exactly 2.
                    double q = Convert.ToDouble(count) / Convert.ToDouble(15);
                    int qq = Convert.ToInt32(q);
                    if (q > qq)
                    {
                        qq = qq + 1;
                    }
                    // Only this page's 15 rows are read from the database.
                    foreach (var c in lst.Skip(rec).Take(15))
                    {
                        // The profile, class name and contact person are fetched by separate
                        // queries per row. A login with no profile or no Auto_Persons row makes
                        // the field reads below throw.
                        Auto_Company_Info info_c = objDB.Auto_Company_Infos.Where(ID => ID.User_ID == c.User_ID).FirstOrDefault();
                        Auto_Class info_cl = objDB.Auto_Classs.Where(ID => ID.Class_ID == c.User_Type).FirstOrDefault();
                        int if_post = 0;//是否要货操作
                        int if_400 = 0;//是否拥有400电话
                        if (c.If_Post) { if_post = 1; }
                        // Flags are sent as 1/0 strings.
                        if (info_c.If_400) { if_400 = 1; }
                        string VIP = "普通商家";
                        if (c.If_Vip) { VIP = "VIP商家"; }
                        string a = "";
                        //个性域名绑定
                        if (c.Auto_Company_Info.If_Open)
                        {
                            // On this branch, a company's own domain always links to Erji_Dns.
                            a = c.Auto_Company_Info.Erji_Dns;
                        }
                        else if (infoSys.If_Domain)
                        {
                            if (c.User_Type != 4 && c.User_Type != 6 && c.User_Type != 5 && c.User_Type != 7)//汽车服务
                            {
                                a = infoSys.Site_Domain.Replace("www", "shangjia") + "/" + c.User_ID;
                            }
                            else if (c.Auto_Company_Info.Theme_ID == 4)   //车商
                            {
                                a = infoSys.Site_Domain.Replace("www", "dealer") + "/" + c.User_ID;
                            }
                            else
                            {
                                a = infoSys.Site_Domain.Replace("www", "vip") + "/" + c.User_ID;
                            }
                        }
                        else
                        {
                            if (c.User_Type != 4 && c.User_Type != 6 && c.User_Type != 5 && c.User_Type != 7)//汽车服务
                            {
                                a = infoSys.Site_Domain + "/shangjia/" + c.User_ID;
                            }
                            else if (c.Auto_Company_Info.Theme_ID == 4)   //车商
                            {
                                a = infoSys.Site_Domain + "/dealer/" + c.User_ID;
                            }
                            else
                            {
                                a = infoSys.Site_Domain + "/vip/" + c.User_ID;
                            }
                        }
                        //end
                        int if_shenghe = 0;//是否已审核
                        if (c.If_Check) { if_shenghe = 1; }
                        //个性域名绑定end
                        //获取联系人信息
                        Auto_Person info_Person = objDB.Auto_Persons.Where(ID => ID.User_ID == c.User_ID).FirstOrDefault();
                        // Text fields pass through Json, while ids, counts, flags and dates are
                        // concatenated directly, so dates use the server culture's default format.
                        // Each element ends with a comma that is trimmed after the loop.
                        str += "{\"User_ID\":\"" + c.User_ID + "\",\"User_Name\":\"" + Json(c.User_Name) + "\",\"url\":\"" + Json(a) + "\",\"if_shenghe\":\"" + if_shenghe + "\",\"Name\":\"" + Json(info_Person.Name) + "\",\"last_login\":\"" + c.Last_Login_Time + "\",\"time\":\"" + c.Reg_Time + "\",\"value\":\"" + c.Active_Value + "\",\"Company_Name\":\"" + Json(info_c.Company_Name) + "\",\"count\":\"" + count + "\",\"company_type\":\"" + Json(info_cl.Item_Name) + "\",\"if_post\":\"" + if_post + "\",\"if_400\":\"" + if_400 + "\",\"count_NO\":\"" + c.Count + "\",\"tel\":\"" + Json(info_Person.Tel) + "\",\"Message_Count\":\"" + c.Auto_Company_Info.Message_Count + "\",\"VIP\":\"" + VIP + "\",\"pagecount\":\"" + qq + "\"},";

                    }
                }
                else
                {
                    // With fifteen or fewer matches, every row is sent and pagecount is fixed at
                    // "1".
                    var lstR = lst.AsQueryable();
                    foreach (var c in lstR)
                    {
                        Auto_Company_Info info_c = objDB.Auto_Company_Infos.Where(ID => ID.User_ID == c.User_ID).FirstOrDefault();
                        Auto_Class info_cl = objDB.Auto_Classs.Where(ID => ID.Class_ID == c.User_Type).FirstOrDefault();
                        int if_post = 0;//是否要货操作
                        int if_400 = 0;//是否拥有400电话
                        if (c.If_Post) { if_post = 1; }
                        if (info_c.If_400) { if_400 = 1; }
                        string VIP = "普通商家";
                        if (c.If_Vip) { VIP = "VIP商家"; }
                        string a = "";
                        //获取个性域名
                         if (c.Auto_Company_Info.If_Open)
                        {
                            // Unlike the paged branch, a company with its own domain links to
                            // Erji_Dns only when the site uses subdomains, and to Top_Dns
                            // otherwise.
                            if (infoSys.If_Domain)//带域名
                            {
                                a = c.Auto_Company_Info.Erji_Dns;
                            }
                            else
                            {
                                a = c.Auto_Company_Info.Top_Dns;
                            }
                        }
                        else if (infoSys.If_Domain)
                        {
                            if (c.User_Type != 4 && c.User_Type != 6 && c.User_Type != 5 && c.User_Type != 7)//汽车服务
                            {
                                a = infoSys.Site_Domain.Replace("www", "shangjia") + "/" + c.User_ID;
                            }
                            else if (c.Auto_Company_Info.Theme_ID == 4)   //车商
                            {
                                a = infoSys.Site_Domain.Replace("www", "dealer") + "/" + c.User_ID;
                            }
                            else
                            {
                                a = infoSys.Site_Domain.Replace("www", "vip") + "/" + c.User_ID;
                            }
                        }
                        else
                        {
                            if (c.User_Type != 4 && c.User_Type != 6 && c.User_Type != 5 && c.User_Type != 7)//汽车服务
                            {
                                a = infoSys.Site_Domain + "/shangjia/" + c.User_ID;
                            }
                            else if (c.Auto_Company_Info.Theme_ID == 4)   //车商
                            {
                                a = infoSys.Site_Domain + "/dealer/" + c.User_ID;
                            }
                            else
                            {
                                a = infoSys.Site_Domain + "/vip/" + c.User_ID;
                            }
                        }
                        //end
                        int if_shenghe = 0;//是否已审核
                        if (c.If_Check) { if_shenghe = 1; }
                        //个性域名绑定end
                        //获取联系人信息
                        Auto_Person info_Person = objDB.Auto_Persons.Where(ID => ID.User_ID == c.User_ID).FirstOrDefault();
                        str += "{\"User_ID\":\"" + c.User_ID + "\",\"url\":\"" + Json(a) + "\",\"if_shenghe\":\"" + if_shenghe + "\",\"User_Name\":\"" + Json(c.User_Name) + "\",\"Name\":\"" + Json(info_Person.Name) + "\",\"last_login\":\"" + c.Last_Login_Time + "\",\"time\":\"" + c.Reg_Time + "\",\"value\":\"" + c.Active_Value + "\",\"Company_Name\":\"" + Json(info_c.Company_Name) + "\",\"count\":\"" + count + "\",\"company_type\":\"" + Json(info_cl.Item_Name) + "\",\"if_post\":\"" + if_post + "\",\"if_400\":\"" + if_400 + "\",\"count_NO\":\"" + c.Count + "\",\"tel\":\"" + Json(info_Person.Tel) + "\",\"Message_Count\":\"" + c.Auto_Company_Info.Message_Count + "\",\"VIP\":\"" + VIP + "\",\"pagecount\":\"1\"},";
                    }
                }
                // Drops the comma after the last element before closing the array; with count
                // above zero, at least one element was written.
                if (str.EndsWith(",")) { str = str.Substring(0, str.Length - 1); }
                str = str + "]";
            }
            else
            {
                str = "[{\"pagecount\":\"0\"}]";
            }
            return str;
        }
        /// <summary>
        /// 搜索公司
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="username"></param>
        /// <returns></returns>
         public string Sele_Admin_search(int pageindex, string username)
        {
            // Same 15-row paging and page-count rounding as Sele_Admin, but over every login whose
            // name or company name contains username, newest registrations first. No type, area or
            // state filter applies.
            int rec = 0;
            if (pageindex != 1)
            {
                rec = (pageindex - 1) * 15;
            }
                // Sorting here lets the Skip below work, since LINQ to Entities needs an ordered
                // query for Skip.
                IQueryable<Auto_Login> lst_t = objDB.Auto_Logins.Where(c =>c.User_Name.Contains(username)||c.Auto_Company_Info.Company_Name.Contains(username)).OrderByDescending(c => c.Reg_Time);
                int count = lst_t.Count();
                string str = "";
                if (count > 0)
                {
                    str = "[";
                    if (count > 15)
                    {
                        double q = Convert.ToDouble(count) / Convert.ToDouble(15);
                        int qq = Convert.ToInt32(q);
                        if (q > qq)
                        {
                            qq = qq + 1;
                        }
                        foreach (var c in lst_t.Skip(rec).Take(15))
                        {
                            // The class name comes from the Auto_Classs row whose Class_ID equals
                            // the login type. A type with no class row makes info_cl null and the
                            // next line throws.
                            Auto_Class info_cl = objDB.Auto_Classs.Where(ID => ID.Class_ID == c.User_Type).FirstOrDefault();
                            str += "{\"Company_Name\":\"" + Json(c.Auto_Company_Info.Company_Name) + "\",\"User_ID\":\"" + c.User_ID + "\",\"count\":\"" + count + "\",\"Company_type\":\"" + Json(info_cl.Item_Name) + "\",\"pagecount\":\"" + qq + "\"},";

                        }
                    }
                    else
                    {
                        var lstR = lst_t.AsQueryable();
                        foreach (var c in lstR)
                        {
                            Auto_Class info_cl = objDB.Auto_Classs.Where(ID => ID.Class_ID == c.User_Type).FirstOrDefault();
                            str += "{\"Company_Name\":\"" + Json(c.Auto_Company_Info.Company_Name) + "\",\"User_ID\":\"" + c.User_ID + "\",\"count\":\"" + count + "\",\"Company_type\":\"" + Json(info_cl.Item_Name) + "\",\"pagecount\":\"1\"},";
                        }
                    }
                    if (str.EndsWith(",")) { str = str.Substring(0, str.Length - 1); }
                    str = str + "]";
                }
                else
                {
                    str = "[{\"pagecount\":\"0\"}]";
                }
                return str;
            
        }

        /// <summary>
        /// 根据user_ID查找商家档案
        /// </summary>
        /// <param name="User_ID">用户ID</param>
        /// <returns></returns>
        public Auto_Company_Info Sele_entity(int User_ID)
        {
            // Returns null when no profile matches, whereas the methods below that use First throw
            // in that case.
            Auto_Company_Info info = objDB.Auto_Company_Infos.Where(c => c.User_ID == User_ID).FirstOrDefault();
            return info;
        }
        /// <summary>
        /// 根据400转接号查询档案
        /// </summary>
        /// <param name="EnterNO_400"></param>
        /// <returns></returns>
        public Auto_Company_Info Sele_entity_EnterNO_400(string EnterNO_400)
        {
            // Contains is a substring test, so "123" also matches "81234". With several matches,
            // the first in database order is returned; with none, null.
            Auto_Company_Info info = objDB.Auto_Company_Infos.Where(ID => ID.EnterNO_400.Contains(EnterNO_400)).FirstOrDefault();
            return info;
        }
        /// <summary>
        /// 管理员后去公司列表
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="company_type"></param>
        /// <returns></returns>
        public string Sele_Company(int pageindex, int company_type)
        {
            // Lists logins of one type, newest first, in pages of 15 with the same JSON shape as
            // Sele_Admin_search.
            int rec = 0;
            if (pageindex != 1)
            {
                rec = (pageindex - 1) * 15;
            }
            IOrderedQueryable<Auto_Login> login = objDB.Auto_Logins.Where(c => c.User_Type == company_type).OrderByDescending(c=>c.Reg_Time);
            int count = login.Count();
            // Looked up once because every row shares the type. If there is no class row, info_cl
            // is null and reading Item_Name throws as soon as a row is written.
            Auto_Class info_cl = objDB.Auto_Classs.Where(ID => ID.Class_ID == company_type).FirstOrDefault();
            string str = "";
            if (count > 0)
            {
                str = "[";
                if (count > 15)
                {
                    double q = Convert.ToDouble(count) / Convert.ToDouble(15);
                    int qq = Convert.ToInt32(q);
                    if (q > qq)
                    {
                        qq = qq + 1;
                    }
                    var lst = login.Skip(rec).Take(15).AsQueryable();
                    foreach (var c in lst)
                    {
                        str += "{\"Company_Name\":\"" + Json(c.Auto_Company_Info.Company_Name) + "\",\"User_ID\":\"" + c.User_ID + "\",\"count\":\"" + count + "\",\"Company_type\":\"" + Json(info_cl.Item_Name) + "\",\"pagecount\":\"" + qq + "\"},";

                    }
                }
                else
                {
                    var lst = login.AsQueryable();
                    foreach (var c in lst)
                    {
                        str += "{\"Company_Name\":\"" + Json(c.Auto_Company_Info.Company_Name) + "\",\"User_ID\":\"" + c.User_ID + "\",\"count\":\"" + count + "\",\"Company_type\":\"" + Json(info_cl.Item_Name) + "\",\"pagecount\":\"1\"},";
                    }
                }
                if (str.EndsWith(",")) { str = str.Substring(0, str.Length - 1); }
                str = str + "]";
            }
            else
            {
                str = "[{\"pagecount\":\"0\"}]";
            }
            return str;
        }
        /// <summary>
        /// 查询用户名是否存在
        /// </summary>
        /// <param name="user_name">用户名</param>
        /// <returns></returns>
        public bool Check_User_Name(string user_name)
        {
            // Exact match on User_Name; true when at least one login has it.
            var lst = objDB.Auto_Logins.Where(ID => ID.User_Name == user_name);
            if (lst.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 查询邮箱是否存在
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public bool Check_email(string email)
        {
            // Exact match against contact persons' Email, not against login names.
            IQueryable<Auto_Person> lst = objDB.Auto_Persons.Where(ID => ID.Email == email);
            if (lst.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新主营品牌
        /// </summary>
        /// <Auto_Company_Info></Auto_Company_Info>
        /// <returns></returns>
        public bool Update_Brand(Auto_Company_Info info)
        {
            // First throws InvalidOperationException when no profile has this User_ID, so nothing
            // is saved in that case. Brand is stored as given; readers elsewhere split it on
            // commas and parse each piece as a brand id.
            var entity = objDB.Auto_Company_Infos.First(C => C.User_ID == info.User_ID);
            entity.Brand = info.Brand;
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取代理车型选择列表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public string Sele_Car_Selected(int user_ID)
        {
            // Builds the HTML for choosing series: one block per brand id in Brand, holding a
            // checkbox for every Auto_Car_Brands row whose Pid is that brand, with the checkbox id
            // set to the series id.
            string a="";
            var entity = objDB.Auto_Company_Infos.First(C => C.User_ID == user_ID);
            // Without a main brand, the result is a prompt text instead of HTML.
            if (entity.Brand != "" && entity.Brand != null)//有主营品牌
            {
                string[] id = entity.Brand.Split(',');//主营品牌拆分
                if (entity.Car != null && entity.Car != "")//已经选择了代理车型
                {
                    // Car holds the series ids already chosen. A checkbox is checked when its id
                    // string equals one of these pieces exactly, so "31, 32" would not check 32
                    // because of the space. Example: Brand "3", Car "31," and series 31 and 32
                    // under brand 3 give 31 checked and 32 unchecked.
                    string[] id1 = entity.Car.Split(',');//已经选中的代理车型
                    for (int j =0; j < id.Length; j++)
                    {
                        if (id[j] != "")
                        {
                            int brand_ID = Convert.ToInt32(id[j]);
                            // First throws if a brand id in Brand has no Auto_Car_Brands row.
                            // Names are HTML-encoded before insertion.
                            var login = objDB.Auto_Car_Brands.First(C => C.Brand_ID == brand_ID);
                            a = a + "<p><strong>" + HttpUtility.HtmlEncode(login.Brand_Name) + "</strong> </p><p>";//取品牌名称
                            var login2 = objDB.Auto_Car_Brands.Where(C => C.Pid == brand_ID);
                            foreach (var ser2 in login2)
                            {
                                bool b = false;//作一个判断用
                                // The id attribute is written unquoted; it is a number from the
                                // database.
                                a = a + " <input  id=" + ser2.Brand_ID + "  type=\"checkbox\"";
                                for (int k = 0; k < id1.Length; k++)
                                {
                                    if (id1[k] == ser2.Brand_ID.ToString())
                                    {
                                        a = a + "checked=\"checked\"/>" + HttpUtility.HtmlEncode(ser2.Brand_Name);
                                        b = true;
                                        break;
                                    }
                                }
                                // b records whether the checked form was written, so each checkbox
                                // tag is closed exactly once.
                                if (b == false)
                                {
                                    a = a + " />" + HttpUtility.HtmlEncode(ser2.Brand_Name);
                                }
                            }
                        }
                    }
                    // A spacer paragraph ends the fragment in both branches.
                    a = a + "<p>&nbsp;</p>";
                }
                else//还没有选择代理车型
                {
                    for (int j=0; j < id.Length; j++)
                    {
                        if (id[j] != "")
                        {
                            int brand_ID = Convert.ToInt32(id[j]);
                            var login = objDB.Auto_Car_Brands.First(C => C.Brand_ID == brand_ID);
                            a = a + "<p><strong>" + HttpUtility.HtmlEncode(login.Brand_Name) + "</strong> </p><p>";
                            var login2 = objDB.Auto_Car_Brands.Where(C => C.Pid == brand_ID);//根据主营品牌的ID查询车系
                            foreach (var ser2 in login2)
                            {
                                a = a + " <input  id=" + ser2.Brand_ID + " type=\"checkbox\" />" + HttpUtility.HtmlEncode(ser2.Brand_Name);
                            }
                            a = a + "</p>";
                        }
                    }
                    a = a + "<p>&nbsp;</p>";
                }
                return a;
            }
            else//没有主营品牌，选择品牌选项在编辑设置主营品牌
            {
                a = "《=请先设置主营品牌";
            }
            return a;
        }
        /// <summary>
        /// Stores the chosen series ids as given; Sele_Car_Selected and the brand listings later
        /// split this string on commas. First throws when the company has no profile.
        /// </summary>
        public bool Update_Car(int user_ID, string car)
        {
          var entity = objDB.Auto_Company_Infos.First(C => C.User_ID == user_ID);
          entity.Car = car;
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新企业简介
        /// </summary>
        /// <Auto_Company_Info></Auto_Company_Info>
        /// <returns></returns>
        public bool Update_Company_About(Auto_Company_Info info)
        {
            // Copies only the two names and the memo; other columns keep their stored values.
            var entity = objDB.Auto_Company_Infos.First(C => C.User_ID == info.User_ID);
            entity.Company_Name = info.Company_Name;
            entity.Company_Memo = info.Company_Memo;
            entity.Company_Short_Name = info.Company_Short_Name;
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新企业联系方式
        /// </summary>
        /// <Auto_Company_Info></Auto_Company_Info>
        /// <returns></returns>
        public bool Update_Contect(Auto_Company_Info info)
        {
            // Copies the address, both phone numbers and Hr_Person; everything else stays as
            // stored.
            var entity = objDB.Auto_Company_Infos.First(C => C.User_ID == info.User_ID);
            entity.Address = info.Address;
            entity.Xiao_Shou_Tel = info.Xiao_Shou_Tel;
            entity.Shou_Hou_Tel = info.Shou_Hou_Tel;
            entity.Hr_Person = info.Hr_Person;
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新企业地图
        /// </summary>
        /// <Auto_Company_Info></Auto_Company_Info>
        /// <returns></returns>
        public bool Update_Map(Auto_Company_Info info)
        {
            // Copies only the map coordinates Map_x and Map_y.
            var entity = objDB.Auto_Company_Infos.First(C => C.User_ID == info.User_ID);
            entity.Map_x = info.Map_x;
            entity.Map_y = info.Map_y;
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool Update_Image(Auto_Company_Info info)
        {
            // Copies picture slots 1 to 4 with their paths; slot 5 stays as stored.
            var entity = objDB.Auto_Company_Infos.First(C => C.User_ID == info.User_ID);
            entity.Pic_Url1 = info.Pic_Url1;
            entity.Pic_Url1_Path = info.Pic_Url1_Path;
            entity.Pic_Url2= info.Pic_Url2;
            entity.Pic_Url2_Path = info.Pic_Url2_Path;
            entity.Pic_Url3 = info.Pic_Url3;
            entity.Pic_Url3_Path = info.Pic_Url3_Path;
            entity.Pic_Url4 = info.Pic_Url4;
            entity.Pic_Url4_Path = info.Pic_Url4_Path;
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
       }
        /// <summary>
        /// 更新车商logo
        /// </summary>
        /// <param name="url"></param>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public bool Update_Pic_Path(string url,int user_ID)
        {
            // Stores url as the company picture path. An empty value makes Search_Dealer show the
            // placeholder image.
            var entity = objDB.Auto_Company_Infos.First(C => C.User_ID == user_ID);
            entity.User_Pic_Path = url;
            objDB.Auto_Company_Infos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取档案浏览量
        /// </summary>
        /// <param name="user_ID">档案ID</param>
        /// <returns></returns>
        public int Get_Dealer_Views(int user_ID)
        {
            // Returns the running total kept by Update_Dealer_Views; First throws when the company
            // has no profile.
            var entity = objDB.Auto_Company_Infos.First(C => C.User_ID == user_ID);
            return entity.Views;
        }
        /// <summary>
        /// 获取车商选中的加盟销售商列表
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>

        public List<System.Web.Mvc.SelectListItem> Sele_Jia_Xiao_Selected(int user_ID)
        {
            // Builds a select list of every type-8 company by short name and marks the one whose
            // User_ID equals user_ID as selected. When none matches, nothing is selected.
            List<System.Web.Mvc.SelectListItem> list = new List<System.Web.Mvc.SelectListItem>();
            IQueryable<Auto_Login> login = objDB.Auto_Logins.Where(C => C.User_Type == 8);
            foreach (var c in login)
            {
                // One query per login; First throws if a type-8 login has no profile.
                Auto_Company_Info info = objDB.Auto_Company_Infos.First(C => C.User_ID == c.User_ID);
                System.Web.Mvc.SelectListItem item = new System.Web.Mvc.SelectListItem();
                if (c.User_ID == user_ID)
                {
                    item.Selected = true;
                    item.Text = info.Company_Short_Name;
                    item.Value = c.User_ID.ToString();
                }
                else
                {
                    item.Text = info.Company_Short_Name;
                    item.Value = c.User_ID.ToString();
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 获取相应企业列表
        /// </summary>
        /// <param name="type_ID"></param>
        /// <returns></returns>
        public List<System.Web.Mvc.SelectListItem> Sele_Company_List(int type_ID,int user_ID)
        {
            // Projects short name and id in a single query. Every item is marked Selected.
            var lst = objDB.Auto_Logins.Where(c => c.User_Type == type_ID).Select(c => new { Company_Short_Name = c.Auto_Company_Info.Company_Short_Name, User_ID = c.User_ID });
            List<System.Web.Mvc.SelectListItem> list = new List<System.Web.Mvc.SelectListItem>();
            foreach (var c in lst)
            {
                System.Web.Mvc.SelectListItem item = new System.Web.Mvc.SelectListItem();
                item.Selected = true;
                item.Text = c.Company_Short_Name;
                item.Value = c.User_ID.ToString();
                list.Add(item);
            }
            return list;
        }
        /// <summary>
        /// 搜索VIP公司列表右侧品牌
        /// </summary>
        /// <param name="company_ID"></param>
        /// <returns></returns>
        public string Sele_Company_Vip_Brand(int company_ID,bool if_dealer)//if_dealer 独立域名
        {
            // Builds HTML list items for the series in Car. Each item links to the company's car
            // page for that series and shows its image, its name and the lowest factory price
            // among parameter rows that have If_Make set.
            Auto_Sys_Config conf = objDB.Auto_Sys_Configs.FirstOrDefault();
            string url = "/vip/" + company_ID + "/cars/";
            // Unless the company uses its own domain, site subdomains switch the link to the
            // relative form, for example "../../../12/cars/31"; otherwise it is "/vip/12/cars/31".
            if (!if_dealer && conf.If_Domain == true)//不使用独立域名
            {
                url = "../../../" + company_ID + "/cars/";
            }
            Auto_Company_Info info = objDB.Auto_Company_Infos.Where(c => c.User_ID == company_ID).FirstOrDefault();
            // Requires a comma after the first character. "31," or "31,32" is listed, while a
            // single id with no comma, or a value starting with a comma, yields an empty string. A
            // missing profile makes info null and this line throws.
            if (info.Car != null && info.Car.IndexOf(',') > 0)
            {
                string[] strsCarBarnds = info.Car.Split(',');
                StringWriter sw = new StringWriter();
                HtmlTextWriter hw = new HtmlTextWriter(sw);

                for (int i = 0; i < strsCarBarnds.Length; i++)//循环取出每个品牌
                {
                    if (strsCarBarnds[i] != "")
                    {
                        // Non-empty pieces must be numeric. A series id with no Auto_Car_Brands
                        // row makes info_brand null, and reading its image below throws.
                        int id = Convert.ToInt32(strsCarBarnds[i]);
                        Auto_Car_Brand info_brand = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == id).FirstOrDefault();
                        List<Auto_Can_Shu> list = objDB.Auto_CanShus.Where(c => c.Brand_ID == id && c.If_Make == true).ToList();
                        //取厂商指导价
                        double gj = 0;
                        // gj starts at 0, which counts as unset: the next price is taken as is,
                        // and after that only smaller ones replace it. For example, 12.98 and
                        // 10.58 end at 10.58, and no rows leave 0.
                        foreach (var c in list)
                        {
                            if (gj == 0)
                            {
                                gj = c.厂商指导价;
                            }
                            else
                            {
                                if (gj > c.厂商指导价)
                                {
                                    gj = c.厂商指导价;
                                }
                            }
                        }
                        //写html                
                        hw.RenderBeginTag(HtmlTextWriterTag.Li);
                        // Each attribute must be added before the tag it belongs to: the href
                        // before the anchor and the Src before the image.
                        hw.AddAttribute(HtmlTextWriterAttribute.Href, url + id.ToString());
                        hw.RenderBeginTag(HtmlTextWriterTag.A);
                        hw.AddAttribute(HtmlTextWriterAttribute.Src, info_brand.Url4);
                        hw.RenderBeginTag(HtmlTextWriterTag.Img);
                        hw.RenderBeginTag(HtmlTextWriterTag.P);//1
                        hw.RenderBeginTag(HtmlTextWriterTag.B);
                        hw.WriteEncodedText(info_brand.Brand_Name);
                        hw.RenderEndTag();
                        hw.RenderEndTag();
                        hw.RenderBeginTag(HtmlTextWriterTag.P);
                        // The price is formatted by double-to-string concatenation in the current
                        // culture, for example "售价：10.58万起".
                        hw.WriteEncodedText("售价：" + gj + "万起");
                        hw.RenderEndTag();
                        hw.RenderEndTag();
                        hw.RenderEndTag();
                    }
                }
                return hw.InnerWriter.ToString();
            }
            return "";
        }
        /// <summary>
        /// 搜索公司列表右侧品牌
        /// </summary>
        /// <param name="company_ID"></param>
        /// <returns></returns>
        public string Sele_Company_Brand(int company_ID)
        {
            // Same listing as Sele_Company_Vip_Brand, with two differences: there is no if_dealer
            // switch, so the relative link form is used whenever the site has subdomains, and
            // prices come from every parameter row of a series, not only those with If_Make.
            Auto_Sys_Config conf = objDB.Auto_Sys_Configs.FirstOrDefault();
            string url = "/vip/" + company_ID + "/cars/";
            if (conf.If_Domain == true)//不使用独立域名
            {
                url = "../../../" + company_ID + "/cars/";
            }
            Auto_Company_Info info = objDB.Auto_Company_Infos.Where(c => c.User_ID == company_ID).FirstOrDefault();
            if (info.Car != null && info.Car.IndexOf(',') > 0)
            {
                string[] strsCarBarnds = info.Car.Split(',');
                StringWriter sw = new StringWriter();
                HtmlTextWriter hw = new HtmlTextWriter(sw);

                for (int i = 0; i < strsCarBarnds.Length; i++)//循环取出每个品牌
                {
                    if (strsCarBarnds[i] != "")
                    {
                        int id = Convert.ToInt32(strsCarBarnds[i]);
                        Auto_Car_Brand info_brand = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == id).FirstOrDefault();
                        List<Auto_Can_Shu> list = objDB.Auto_CanShus.Where(c => c.Brand_ID == id).ToList();
                        //取厂商指导价
                        double gj = 0;
                        foreach (var c in list)
                        {
                            if (gj == 0)
                            {
                                gj = c.厂商指导价;
                            }
                            else
                            {
                                if (gj > c.厂商指导价)
                                {
                                    gj = c.厂商指导价;
                                }
                            }
                        }
                        //写html
                        hw.RenderBeginTag(HtmlTextWriterTag.Li);
                        hw.AddAttribute(HtmlTextWriterAttribute.Href, url + id.ToString());
                        hw.RenderBeginTag(HtmlTextWriterTag.A);
                        hw.AddAttribute(HtmlTextWriterAttribute.Src, info_brand.Url4);
                        hw.RenderBeginTag(HtmlTextWriterTag.Img);
                        hw.RenderBeginTag(HtmlTextWriterTag.P);//1
                        hw.RenderBeginTag(HtmlTextWriterTag.B);
                        hw.WriteEncodedText(info_brand.Brand_Name);
                        hw.RenderEndTag();
                        hw.RenderEndTag();
                        hw.RenderBeginTag(HtmlTextWriterTag.P);
                        hw.WriteEncodedText("售价：" + gj + "万起");
                        hw.RenderEndTag();
                        hw.RenderEndTag();
                        hw.RenderEndTag();
                    }
                }
                return hw.InnerWriter.ToString();
            }
            return "";
        }
        /// <summary>
        /// 获取首页4s店
        /// </summary>
        /// <param name="area_ID">地区ID</param>
        /// <param name="usertype">公司类型</param>
        /// <param name="car_ID">车型品牌ID</param>
        /// <returns></returns>
        public List<Auto_Company_Info> Sele_Auto_Company_Info_4S(string area_ID, int usertype, string car_ID)
        {
            List<Auto_Login> login;
            List<Auto_Company_Info> login_list = new List<Auto_Company_Info>();
            // Find(1) loads the configuration row with key 1, or null; with null, reading
            // Site_Domain on the next line throws.
            Auto_Sys_Config ifsys = objDB.Auto_Sys_Configs.Find(1);
            Uri area_url = new Uri(ifsys.Site_Domain);
            // "0" lists checked logins of the type in every area. If_Disable is not tested here,
            // unlike Search_Dealer.
            if (area_ID != "0")
            {
                login = objDB.Auto_Logins.Where(c => c.Area_ID == area_ID && c.User_Type == usertype && c.If_Check == true).ToList();
            }
            else
            {
                login = objDB.Auto_Logins.Where(c => c.User_Type == usertype && c.If_Check == true).ToList();
            }
            foreach (var c in login)
            {
                // The Car filter runs in memory on every loaded login. A login without a profile
                // makes c.Auto_Company_Info null and this line throws.
                if (c.Auto_Company_Info.Car != null && c.Auto_Company_Info.Car != "")
                {
                    List<string> Cars = c.Auto_Company_Info.Car.Split(',').ToList();//主管品牌
                    
                    // The match is on whole pieces, so car_ID "3" does not match "31". Ids are
                    // compared as text, so spaces or leading zeros prevent a match.
                    if (Cars.Contains(car_ID))
                    {
                        // The first news item of class 16 for the company, in database order,
                        // provides the headline link.
                        Auto_News info_News = objDB.Auto_Newss.Where(ID => ID.User_ID == c.User_ID && ID.News_Class_ID == 16).FirstOrDefault();
                        // Xiao_Shou_Tel is overwritten with ready-made HTML. With a 400 line, it
                        // shows the site 400 number, 转 and the company's extension Tel_400_1;
                        // otherwise it shows the company's own sales phone. Values are
                        // HTML-encoded inside the spans.
                        if (c.Auto_Company_Info.If_400 == true)
                        {
                            c.Auto_Company_Info.Xiao_Shou_Tel = " <span class=\"verify\"><span class=\"tel400\">" + HttpUtility.HtmlEncode(ifsys.Site_400) + "</span> 转 <span class=\"tel400\">" + HttpUtility.HtmlEncode(c.Auto_Company_Info.Tel_400_1) + "</span></span>";
                        }
                        else
                        {
                            c.Auto_Company_Info.Xiao_Shou_Tel = " <span class=\"verify\"><span class=\"tel400\">" + HttpUtility.HtmlEncode(c.Auto_Company_Info.Xiao_Shou_Tel) + "</span></span>";
                        }
                        // Pic_Url2 receives the contact page and Pic_Url2_Path the home page, the
                        // reverse of the Pic_Url1 pair in Search_Dealer. Without subdomains, this
                        // method builds absolute links under Site_Domain rather than relative
                        // paths.
                        if (c.Auto_Company_Info.If_Open)
                        {
                            if (c.Auto_Company_Info.Theme_ID == 4)
                            {
                                c.Auto_Company_Info.Pic_Url2 = c.Auto_Company_Info.Erji_Dns + "/dealer/" + c.User_ID + "/contact";
                                c.Auto_Company_Info.Pic_Url2_Path = c.Auto_Company_Info.Erji_Dns;
                            }
                            else
                            {
                                c.Auto_Company_Info.Pic_Url2 = c.Auto_Company_Info.Erji_Dns + "/vip/" + c.User_ID + "/contact";
                                c.Auto_Company_Info.Pic_Url2_Path = c.Auto_Company_Info.Erji_Dns;
                            }
                        }
                        else if (ifsys.If_Domain)
                        {
                            if (c.Auto_Company_Info.Theme_ID == 4)
                            {
                                c.Auto_Company_Info.Pic_Url2 = area_url.Host.Replace("www", "http://dealer") + "/" + c.User_ID + "/contact";
                                c.Auto_Company_Info.Pic_Url2_Path = area_url.Host.Replace("www", "http://dealer") + "/" + c.User_ID;
                            }
                            else
                            {
                                c.Auto_Company_Info.Pic_Url2 = area_url.Host.Replace("www", "http://vip") + "/" + c.User_ID + "/contact";
                                c.Auto_Company_Info.Pic_Url2_Path = area_url.Host.Replace("www", "http://vip") + "/" + c.User_ID;
                            }
                        }
                        else
                        {

                            if (c.Auto_Company_Info.Theme_ID == 4)
                            {
                                c.Auto_Company_Info.Pic_Url2 = ifsys.Site_Domain + "/dealer/" + c.User_ID + "/contact";
                                c.Auto_Company_Info.Pic_Url2_Path = ifsys.Site_Domain + "/dealer/" + c.User_ID;
                            }
                            else
                            {
                                c.Auto_Company_Info.Pic_Url2 = ifsys.Site_Domain + "/vip/" + c.User_ID + "/contact";
                                c.Auto_Company_Info.Pic_Url2_Path = ifsys.Site_Domain + "/vip/" + c.User_ID;

                            }
                        }
                        // Pic_Url1 becomes the news headline (Item_Name_Duan), or the placeholder
                        // 无 when there is no news item.
                        if (info_News == null)
                        {
                            c.Auto_Company_Info.Pic_Url1 = "无";
                            c.Auto_Company_Info.Pic_Url1_Path = "";
                        }
                        else
                        {
                            c.Auto_Company_Info.Pic_Url1 = info_News.Item_Name_Duan;
                            // The news page sits beside the contact page, whose address holds the
                            // dealer path (dealer or vip by theme) in each of the three forms above.
                            c.Auto_Company_Info.Pic_Url1_Path = c.Auto_Company_Info.Pic_Url2.Replace("/contact", "/shownews/" + info_News.News_ID);

                        }
                        Auto_Area info_Area = objDB.Auto_Areas.Where(ar => ar.Area_ID == c.Area_ID).FirstOrDefault();
                        // Brand is reused to carry the area name for display. An area id with no
                        // Auto_Areas row makes info_Area null and this throws.
                        c.Auto_Company_Info.Brand = info_Area.Name;
                        login_list.Add(c.Auto_Company_Info);
                    }
                }
            }
            return login_list;
        }
        /// <summary>
        /// 获取首页4s店(ajax方式)
        /// </summary>
        /// <param name="area_ID">地区ID</param>
        /// <param name="usertype">公司类型</param>
        /// <param name="car_ID">车型品牌ID</param>
        /// <returns></returns>
        public string Sele_Auto_Company_Info_4S_ajax(string area_ID, int usertype, string car_ID)
        {
            // Same selection and link rules as Sele_Auto_Company_Info_4S, returned as a JSON array
            // string of display fields instead of entities.
            Auto_Sys_Config ifsys = objDB.Auto_Sys_Configs.Find(1);
            Uri area_url = new Uri(ifsys.Site_Domain);
            List<Auto_Login> login;
            if (area_ID != "0")
            {
                login = objDB.Auto_Logins.Where(c => c.Area_ID == area_ID && c.User_Type == usertype && c.If_Check == true).ToList();
            }
            else
            {
                login = objDB.Auto_Logins.Where(c => c.User_Type == usertype && c.If_Check == true).ToList();
            }
            List<Auto_Company_Info> login_list = new List<Auto_Company_Info>();
            string result = "[";
            // count is the number of logins loaded before the Car filter. Every element carries
            // that number as pagecount, not the number of elements.
            int count = login.Count;
            if (count > 0)
            {
                foreach (var c in login)
                {
                    if (c.Auto_Company_Info.Car != null && c.Auto_Company_Info.Car != "")
                    {
                        List<string> Cars = c.Auto_Company_Info.Car.Split(',').ToList();
                        if (Cars.Contains(car_ID))
                        {
                            Auto_Area info_Area = objDB.Auto_Areas.Where(ar => ar.Area_ID == c.Area_ID).FirstOrDefault();
                            // This changes the tracked profile's Brand, although only the JSON
                            // string is returned.
                            c.Auto_Company_Info.Brand = info_Area.Name;
                            string tel_str1 = "";
                            string tel_str2 = "";
                            string news_str = "";
                            string news_url = "";
                            string url2 = "";
                            string url1 = "";
                            Auto_News info_News = objDB.Auto_Newss.Where(n => n.User_ID == c.User_ID && n.News_Class_ID == 16).FirstOrDefault();
                            if (c.Auto_Company_Info.If_Open)
                            {
                                if (c.Auto_Company_Info.Theme_ID == 4)
                                {
                                    url2 = c.Auto_Company_Info.Erji_Dns + "/dealer/" + c.User_ID + "/contact";
                                    url1 = c.Auto_Company_Info.Erji_Dns;
                                }
                                else
                                {
                                    url2 = c.Auto_Company_Info.Erji_Dns + "/vip/" + c.User_ID + "/contact";
                                    url1 = c.Auto_Company_Info.Erji_Dns;
                                }
                            }
                            else if (ifsys.If_Domain)
                            {
                                if (c.Auto_Company_Info.Theme_ID == 4)
                                {
                                    url2 = area_url.Host.Replace("www", "http://dealer") + "/" + c.User_ID + "/contact";
                                    url1 = area_url.Host.Replace("www", "http://dealer") + "/" + c.User_ID;
                                }
                                else
                                {
                                    url2 = area_url.Host.Replace("www", "http://vip") + "/" + c.User_ID + "/contact";
                                    url1 = area_url.Host.Replace("www", "http://vip") + "/" + c.User_ID;
                                }
                            }
                            else
                            {
                                if (c.Auto_Company_Info.Theme_ID == 4)
                                {
                                    url2 = ifsys.Site_Domain + "/dealer/" + c.User_ID + "/contact";
                                    url1 = ifsys.Site_Domain + "/dealer/" + c.User_ID;
                                }
                                else
                                {
                                    url2 = ifsys.Site_Domain + "/vip/" + c.User_ID + "/contact";
                                    url1 = ifsys.Site_Domain + "/vip/" + c.User_ID;
                                }

                            }
                            // With a 400 line, tel_1 is the site number and tel_2 the extension;
                            // otherwise tel_1 is the sales phone and tel_2 stays empty.
                            if (c.Auto_Company_Info.If_400 == true)
                            {
                                tel_str1 = ifsys.Site_400;
                                tel_str2 = c.Auto_Company_Info.Tel_400_1;
                            }
                            else
                            {
                                tel_str1 = c.Auto_Company_Info.Xiao_Shou_Tel;
                            }
                            if (info_News == null)
                            {
                                news_str = "无";
                                news_url = "";
                            }
                            else
                            {
                                news_str = info_News.Item_Name_Duan;
                                // Same derivation as in the entity version: the contact link with
                                // /contact replaced by /shownews/{News_ID}.
                                news_url = url2.Replace("/contact", "/shownews/" + info_News.News_ID);
                            }

                            // All text goes through Json; the trailing comma of the last element
                            // is removed after the loop.
                            result = result + "{\"Company_Name\":\"" + Json(c.Auto_Company_Info.Company_Short_Name) + "\",\"area_name\":\"" + Json(info_Area.Name) + "\",\"tel_1\":\"" + Json(tel_str1) + "\",\"tel_2\":\"" + Json(tel_str2) + "\",\"address\":\"" + Json(c.Auto_Company_Info.Address) + "\",\"news_str\":\"" + Json(news_str) + "\",\"news_url\":\"" + Json(news_url) + "\",\"map_url\":\"" + Json(url2) + "\",\"company_url\":\"" + Json(url1) + "\",\"pagecount\":\"" + count + "\"},";
                        }
                    }
                }
                // If logins were loaded but none sell car_ID, result is still "[", and the
                // empty-result form is returned instead.
                if (result.Length > 1)
                {
                    result = result.Substring(0, result.Length - 1);
                    result = result + "]";
                }
                else
                {
                    result = "[{\"pagecount\":\"0\"}]";
                }
            }
            else
            {
                result = "[{\"pagecount\":\"0\"}]";
            }
            return result;
        }
        /// <summary>
        /// 根据条数，是否置顶，公司类型查询
        /// </summary>
        /// <param name="count">条数</param>
        /// <param name="if_top">是否置顶</param>
        /// <param name="User_Type">公司类型</param>
        /// <returns></returns>
        public List<Auto_Company_Info> Sele_entity_if_top(int count, bool if_top, int User_Type)
        {
            // Takes the first count logins of the type in database order and only then filters
            // their profiles by If_Top. Fewer than count profiles can come back even when more
            // matching ones exist.
            List<Auto_Login> login = objDB.Auto_Logins.Where(c =>c.User_Type == User_Type).Take(count).ToList();
            List<Auto_Company_Info> list = new List<Auto_Company_Info>();
            if (login.Count > 0)
            {
                for (int i = 0; i < login.Count; i++)
                {
                    int User_ID = login[i].User_ID;
                    Auto_Company_Info info = objDB.Auto_Company_Infos.Where(c => c.If_Top == if_top && c.User_ID == User_ID).FirstOrDefault();
                    if (info != null)
                    {
                        list.Add(info);
                    }
                }
            }
            return list;

        }
        /// <summary>
        /// 查询某公司类型的公司指定条数公司档案
        /// </summary>
        /// <param name="count"></param>
        /// <param name="User_Type"></param>
        /// <returns></returns>
        public List<Auto_Company_Info> Sele_entity_User_Type(int count, int User_Type)
        {
            // Same as above without the If_Top test; logins without a profile are left out.
            List<Auto_Login> login = objDB.Auto_Logins.Where(c => c.User_Type == User_Type).Take(count).ToList();
            List<Auto_Company_Info> list = new List<Auto_Company_Info>();
            if (login.Count > 0)
            {
                for (int i = 0; i < login.Count; i++)
                {
                    int User_ID = login[i].User_ID;
                    Auto_Company_Info info = objDB.Auto_Company_Infos.Where(c => c.User_ID == User_ID).FirstOrDefault();
                    if (info != null)
                    {
                        list.Add(info);
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// 查询车商或者是服务商
        /// </summary>
        /// <param name="count"></param>
        /// <param name="if_good"></param>
        /// <param name="user_type"></param>
        /// <returns></returns>
        public List<Auto_Company_Info> Sele_Company_Info_Good(int count, bool if_good,int user_type)
        {
           // Up to count logins of the type whose If_Post equals if_good, in database order.
           List<Auto_Login> login = objDB.Auto_Logins.Where(c => c.User_Type == user_type&&c.If_Post == if_good).Take(count).ToList();
           List<Auto_Company_Info> list = new List<Auto_Company_Info>();
           foreach (var c in login)
           {
              Auto_Company_Info info = objDB.Auto_Company_Infos.Where(c1 => c1.User_ID == c.User_ID).FirstOrDefault();
              // A login with no profile adds null here, so callers can receive null entries.
              list.Add(info);
           }
           return list;
        }
        /// <summary>
        /// 获取状态列表
        /// </summary>
        /// <param name="company_ID"></param>
        /// <returns></returns>
        public List<System.Web.Mvc.SelectListItem> Sele_If_open(int company_ID)
        {
            // Always returns two items, "0" for off and "1" for on, in that order, with the one
            // matching If_Open marked selected. A missing profile makes info null and reading
            // If_Open throws.
            List<System.Web.Mvc.SelectListItem> list = new List<System.Web.Mvc.SelectListItem>();
            Auto_Company_Info info = objDB.Auto_Company_Infos.Where(c => c.User_ID == company_ID).FirstOrDefault();
            if (info.If_Open == false)
            {
                 System.Web.Mvc.SelectListItem item2 = new System.Web.Mvc.SelectListItem();
                item2.Selected = true;
                item2.Text = "≡ 不启用个性域名 ≡";
                item2.Value = "0";
                System.Web.Mvc.SelectListItem item1 = new System.Web.Mvc.SelectListItem();
                item1.Text = "≡ 启用个性域名 ≡";
                item1.Value = "1";
                list.Add(item2);
                list.Add(item1);
            }
            else
            {
                System.Web.Mvc.SelectListItem item2 = new System.Web.Mvc.SelectListItem();
                item2.Text = "≡ 不启用个性域名 ≡";
                item2.Value = "0";
                System.Web.Mvc.SelectListItem item1 = new System.Web.Mvc.SelectListItem();
                item1.Selected = true;
                item1.Text = "≡ 启用个性域名 ≡";
                item1.Value = "1";
                list.Add(item2);
                list.Add(item1);
            }
            return list;
        }

        #region wap
        /// <summary>
        /// 首页置顶商家: count companies whose If_Top is if_top, most viewed first.
        /// </summary>
        public List<Auto_Company_Info> Sele_entity_if_top_wap(int count, bool if_top)
        {
            // ThenBy on User_ID fixes the order among equal view counts, so repeated calls return
            // the same rows.
            return objDB.Auto_Company_Infos.Where(c => c.If_Top == if_top).OrderByDescending(c => c.Views).ThenBy(c => c.User_ID).Take(count).ToList();
        }

        /// <summary>
        /// 某公司类型的商家, 10 a page, most viewed first; count is the total.
        /// </summary>
        public List<Auto_Company_Info> Sele_entity_User_Type_wap(int page, out int count, int User_Type)
        {
            // Selects profiles whose login has the given type with an Any subquery, so filtering
            // happens in one database query.
            var query = objDB.Auto_Company_Infos.Where(c => objDB.Auto_Logins.Any(l => l.User_ID == c.User_ID && l.User_Type == User_Type));
            // count is the total before paging, returned through the out parameter.
            count = query.Count();
            // Pages of 10. Page 1, 0 or a negative page all start at the first row, and page 3
            // skips 20.
            int skip = page > 1 ? (page - 1) * 10 : 0;
            return query.OrderByDescending(c => c.Views).ThenBy(c => c.User_ID).Skip(skip).Take(10).ToList();
        }

        /// <summary>
        /// 商家经营的品牌 (type 0: the brand above each maker in Brand) or 车系 (1: each series in Car),
        /// keyed "User_ID_ID", once each.
        /// </summary>
        public Dictionary<string, int> sele_company_keys(int type)
        {
            Dictionary<string, int> keys = new Dictionary<string, int>();
            // Maps every brand row's Brand_ID to its Pid in one query; ToDictionary throws if two
            // rows share a Brand_ID.
            var makers = objDB.Auto_Car_Brands.ToDictionary(c => c.Brand_ID, c => c.Pid);
            foreach (var info in objDB.Auto_Company_Infos.OrderBy(c => c.User_ID).ToList())
            {
                // Type 0 reads Brand and any other value reads Car. Null becomes "" and empty
                // pieces are dropped, so "3,,5," yields 3 and 5. A non-numeric piece makes
                // Convert.ToInt32 throw.
                foreach (string s in ((type == 0 ? info.Brand : info.Car) ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int id = Convert.ToInt32(s);
                    if (type == 0)
                    {
                        // For Brand, id is replaced by its parent Pid through the out argument,
                        // and ids with no brand row are skipped.
                        if (!makers.TryGetValue(id, out id)) continue;
                    }
                    // The indexer overwrites rather than throws, so a repeated pair keeps one key.
                    // Example: user 12 with Brand "3,5", where both have Pid 1, yields the single
                    // entry "12_1" with value 1.
                    keys[info.User_ID + "_" + id] = id;
                }
            }
            return keys;
        }
        #endregion
    }
}
