/*
 * Reads and edits news records through the shared context objDB. The homepage query walks the
 * newest news of one class id and keeps at most eight entries with distinct Company_ID that have a
 * company row. It then fills each kept entry's news Link, If_Link and Source_Item from the company
 * info, the login row and the first site config row. The position queries return news placed at a
 * position id, and one of them merges fixed-rank entries with the newest unfixed ones. The edit,
 * delete and batch-flag methods load each record by News_ID, change it, set its entry state and
 * report whether SaveChanges wrote at least one row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DoMain.IRepository;
using DoMain.Models;
using System.Data;
using System.Data.Entity;

namespace DoMain.Repository
{
    public partial class Rep_Auto_News:IRep_Auto_News
    {
        #region 方法
        /// <summary>
        /// 首页展厅动态
        /// Pid为展厅动态的Pid
        /// </summary>
        public List<Auto_News_Company> Sele_Index_Company_News(int count,int Pid)
        {
            // The setting stays on the objDB instance after this method returns, so later calls on
            // the same context also run without automatic change detection.
            objDB.Configuration.AutoDetectChangesEnabled = false; //禁用自动监测
            
            List<Auto_News_Company> new_company_lists = new List<Auto_News_Company>();
            // Only the first config row is used. Its Site_Domain must parse as an absolute URI,
            // because its Host feeds the subdomain links built below.
            var ipmodel = objDB.Auto_Sys_Configs.FirstOrDefault();
            Uri url = new Uri(ipmodel.Site_Domain);
            // Only the 400 newest news of class Pid are scanned. A company whose latest item is
            // older than these is never reached, even when fewer than eight companies are found.
            IQueryable<Auto_News> NewsCompanys = objDB.Auto_Newss.Where(c => c.News_Class_Pid == Pid).OrderByDescending(c=>c.Create_Time).Take(400).AsQueryable();
            List<Auto_News_Company> new_companys = new List<Auto_News_Company>();
            foreach (var NewsCompanys_item in NewsCompanys)
            {
                // Each scanned news row costs one query here, and the scan stops once eight
                // companies are held.
                Auto_News_Company new_company = objDB.Auto_News_Companys.Where(c => c.News_ID == NewsCompanys_item.News_ID).FirstOrDefault();
                if (new_company == null)
                {
                    continue;
                }
                else
                {
                    // The check runs before adding, so the list is capped at exactly eight. The
                    // next matching row after that breaks the loop.
                    if (new_companys.Count >= 8)
                    {
                        break;
                    }
                    // Keeps one entry per Company_ID. The news rows arrive newest first, so the
                    // kept entry is that company's newest news among those scanned.
                    if (new_companys.Where(c => c.Company_ID == new_company.Company_ID).Count() == 0)
                    {
                        new_companys.Add(new_company);
                    }
                }
            }
            foreach (var item in new_companys)
            {
                string users = "";
                int company_id = Convert.ToInt32(item.Company_ID);
                // Company_ID is matched against User_ID in both the company info rows and the
                // login rows.
                Auto_Company_Info user_infomodel = objDB.Auto_Company_Infos.Where(c=>c.User_ID==company_id).FirstOrDefault();
                // A collected company with no info row is dropped, so the result can hold fewer
                // entries than were collected.
                if (user_infomodel != null)
                {
                    Auto_Login login = objDB.Auto_Logins.Where(c=>c.User_ID==company_id).FirstOrDefault();
                    // The link and source values are written onto the related news entity, so
                    // callers read them from item.Auto_News.
                    item.Auto_News.If_Link = user_infomodel.If_Open;
                    //普通会员
                    if (login.User_Type != 5 && login.User_Type != 6)
                    {
                        // item.ID is overwritten with a theme number instead of keeping its own
                        // key. It is 1 for logins outside types 5 and 6, and otherwise the
                        // company's Theme_ID.
                        item.ID = 1;
                    }
                    else
                    {
                        item.ID = user_infomodel.Theme_ID;
                    }
                    // Link precedence: an open company uses its Erji_Dns. Otherwise If_Domain in
                    // the config chooses a subdomain form, and if that is off, a path under
                    // Site_Domain is used.
                    if (user_infomodel.If_Open)
                    {
                        item.Auto_News.Link = user_infomodel.Erji_Dns;
                        users = user_infomodel.Company_Short_Name;
                    }
                    else if(ipmodel.If_Domain)
                    {
                        if (user_infomodel != null)
                        {
                            
                            // Theme_ID 4 chooses between the shangjia and dealer forms by login
                            // User_Type 10 to 13. Any other theme uses the vip form.
                            if (user_infomodel.Theme_ID == 4)
                            {
                                if (login.User_Type == 10 || login.User_Type == 11 || login.User_Type == 12 || login.User_Type == 13)
                                {
                                    item.Auto_News.Link = "shangjia." + url.Host.Replace("www.", string.Empty) + "/" + item.Company_ID;
                                }
                                else
                                {
                                    item.Auto_News.Link = "dealer." + url.Host.Replace("www.", string.Empty) + "/" + item.Company_ID;
                                }
                            }
                            else
                            {
                                item.Auto_News.Link = "vip." + url.Host.Replace("www.", string.Empty) + "/" + item.Company_ID;
                            }

                            users = user_infomodel.Company_Short_Name;
                        }
                        else
                        {
                            item.Auto_News.Link = "";
                        }
                    }
                    else
                    {
                        if (user_infomodel != null)
                        {
                            if (user_infomodel.Theme_ID == 4)
                            {
                                if (login.User_Type == 10 || login.User_Type == 11 || login.User_Type == 12 || login.User_Type == 13)
                                {
                                    item.Auto_News.Link = ipmodel.Site_Domain + "/shangjia/" + item.Company_ID;
                                }
                                else
                                {
                                    item.Auto_News.Link = ipmodel.Site_Domain + "/dealer/" + item.Company_ID;
                                }
                            }
                            else
                            {
                                item.Auto_News.Link = ipmodel.Site_Domain + "/vip/" + item.Company_ID;
                            }
                            users = user_infomodel.Company_Short_Name;
                        }
                        else
                        {
                            item.Auto_News.Link = "";
                        }
                    }
                    // Source_Item is replaced with the company short name, which is set in each
                    // branch above.
                    item.Auto_News.Source_Item = users;
                    new_company_lists.Add(item);
                }
            }
            return new_company_lists;
        }
        /// <summary>
        /// 根据位置ID显示新闻列表
        /// </summary>
        /// <param name="postion_ID">位置ID</param>
        /// <param name="count">显示条数</param>
        /// <returns></returns>
        public List<Auto_News_Postion> Sele_News_By_Position_ID_No_Jiaodian(int postion_ID, int count)
        {
            objDB.Configuration.AutoDetectChangesEnabled = false; //禁用自动监测
            // AsNoTracking returns detached entities, so changes made to them are not saved
            // through objDB. Rows are ordered by the related news's Create_Time, newest first, and
            // capped at count.
            List<Auto_News_Postion> news = objDB.Auto_News_Postions.AsNoTracking().Where(c => c.Postion_ID == postion_ID).OrderByDescending(c => c.Auto_News.Create_Time).Take(count).ToList();
            return news;
        }
        /// <summary>
        /// 根据位置ID显示新闻列表
        /// </summary>
        /// <param name="postion_ID">位置ID</param>
        /// <param name="count">显示条数</param>
        /// <returns></returns>
        public List<Auto_News_Postion> Sele_News_By_Position_ID(int postion_ID, int count)
        {
            var news1 = new List<Auto_News_Postion>(count);
            // This is the pool of unfixed entries, the newest count rows whose news has If_Gu_Ding
            // false. It fills any rank that has no fixed entry.
            var news = objDB.Auto_News_Postions.Where(c => c.Postion_ID == postion_ID && c.Auto_News.If_Gu_Ding == false).OrderByDescending(c => c.Auto_News.Create_Time).Take(count).ToList();
            // Ranks run from 1 to count in order. With count 3 and one fixed news at Rank 2, the
            // result is the newest unfixed entry, then the fixed one, then the next unfixed entry
            // not already present.
            for (int i = 1; i < count+1; i++)
            {
                // For rank i, only the newest fixed news with Rank equal to i is taken. Other
                // fixed news sharing that rank are ignored.
                Auto_News_Postion news_return = objDB.Auto_News_Postions.Where(c => c.Postion_ID == postion_ID && c.Auto_News.Rank == i&&c.Auto_News.If_Gu_Ding==true).OrderByDescending(c=>c.Auto_News.Create_Time).FirstOrDefault();
                if (news_return != null)
                {
                    news1.Add(news_return);
                }
                else
                {
                    if(news!=null){
                        foreach (Auto_News_Postion p in news)
                        {
                            // Takes the first pool entry whose News_ID is not yet in the result.
                            // When the pool is used up, nothing is added for this rank, so the
                            // list can be shorter than count.
                            if (news1.Where(c => c.Auto_News.News_ID == p.Auto_News.News_ID).Count() == 0)
                            {
                                news1.Add(p);
                                break;
                            }
                        }
                    }else{
                        news1.Add(null);
                    }
                    
                }
            }
            return news1;
        }
        /// <summary>
        /// 根据ID查询实体
        /// </summary>
        /// <param name="news_ID"></param>
        /// <returns></returns>
        public Auto_News Sele_entity_by_ID(int news_ID)
        {
            // Returns null when no news has this id.
            Auto_News news = objDB.Auto_Newss.FirstOrDefault(ID => ID.News_ID == news_ID);
            return news;
        }
        /// <summary>
        /// 是否使用链接
        /// </summary>
        /// <param name="if_link"></param>
        /// <returns></returns>
        public string If_link(bool if_link)
        {
            // Returns HTML for the If_Link_value checkbox. It is checked with value "1" when
            // if_link is true, and unchecked with value "0" otherwise.
            StringBuilder sb = new StringBuilder();
            sb.Append("<input class=\"radio_style\" id=\"If_Link_value\" name=\"If_Link_value\" type=\"checkbox\" ");
            if (if_link)
            {
                sb.Append("checked=\"checked\" value=\"1\"");
            }
            else
            {
                sb.Append(" value=\"0\"");
            }
            sb.Append("/>");
            return sb.ToString();
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Update(Auto_News entity)
        {
            // Copies only the fields listed here from entity onto the stored row. Fields not
            // listed, such as Rank and If_Gu_Ding, keep their stored values. entity.News_ID must
            // match an existing row.
            Auto_News news = objDB.Auto_Newss.FirstOrDefault(ID => ID.News_ID == entity.News_ID);
            news.Author_Name = entity.Author_Name;
            news.City_ID = entity.City_ID;
            news.Create_Time = entity.Create_Time;
            news.If_Good = entity.If_Good;
            news.If_Post = entity.If_Post;
            news.Item_Color = entity.Item_Color;
            news.Item_Name_Chang = entity.Item_Name_Chang;
            news.Item_Name_Duan = entity.Item_Name_Duan;
            news.Link = entity.Link;
            news.If_Link = entity.If_Link;
            news.News_Class_Pid = entity.News_Class_Pid;
            news.Link_Url = entity.Link_Url;
            news.Memo_Sum = entity.Memo_Sum;
            news.News_Class_ID = entity.News_Class_ID;
            news.News_Key = entity.News_Key;
            news.Pic_Path = entity.Pic_Path;
            news.Source_Item = entity.Source_Item;
            news.Views = entity.Views;
            news.Zhuan_Ti_ID = entity.Zhuan_Ti_ID;
            objDB.Auto_Newss.Add(news);
            // Marking the entry Modified flags every property, so SaveChanges issues an update
            // even when no value differs.
            objDB.Entry(news).State = EntityState.Modified;
            // Returns false when SaveChanges writes no row.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="news_ID"></param>
        /// <returns></returns>
        public bool Dele(int news_ID)
        {
            // The row is looked up by id, then removed when SaveChanges runs.
            Auto_News news = objDB.Auto_Newss.FirstOrDefault(ID => ID.News_ID == news_ID);
            objDB.Auto_Newss.Add(news);
            objDB.Entry(news).State = EntityState.Deleted;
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
        /// 删除全部
        /// </summary>
        /// <param name="news_IDs"></param>
        /// <returns></returns>
        public bool Dele_All(string[] news_IDs)
        {
            // Entries that are empty or "on" are skipped; "on" is the value a browser posts for a
            // checkbox without a value attribute. Every other entry must parse as an int.
            for (int i = 0; i < news_IDs.Length; i++)
            {
                if (news_IDs[i] != "" && news_IDs[i] != "on")
                {
                    int news_ID = Convert.ToInt32(news_IDs[i]);
                    Auto_News news = objDB.Auto_Newss.FirstOrDefault(ID => ID.News_ID == news_ID);
                    objDB.Auto_Newss.Add(news);
                    objDB.Entry(news).State = EntityState.Deleted;
                }
            }
            // All deletions go through one SaveChanges, so true means at least one row was
            // removed.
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
        /// Sets If_Post to true for every listed id, using the same filtering of empty and "on"
        /// entries, and saves once at the end.
        /// </summary>
        public bool Post(string[] news_IDs)
        {
            for (int i = 0; i < news_IDs.Length; i++)
            {
                if (news_IDs[i] != "" && news_IDs[i] != "on")
                {
                    int news_ID = Convert.ToInt32(news_IDs[i]);
                    Auto_News news = objDB.Auto_Newss.FirstOrDefault(ID => ID.News_ID == news_ID);
                    news.If_Post = true;
                    objDB.Auto_Newss.Add(news);
                    objDB.Entry(news).State = EntityState.Modified;
                }
            }
            // Each touched entry is marked Modified, so true is returned even when every row was
            // already posted.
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
        /// Sets If_Post to false for every listed id, skipping empty and "on" entries, and saves
        /// once at the end.
        /// </summary>
        public bool Canel_Post(string[] news_IDs)
        {
            for (int i = 0; i < news_IDs.Length; i++)
            {
                if (news_IDs[i] != "" && news_IDs[i] != "on")
                {
                    int news_ID = Convert.ToInt32(news_IDs[i]);
                    Auto_News news = objDB.Auto_Newss.FirstOrDefault(ID => ID.News_ID == news_ID);
                    news.If_Post = false;
                    objDB.Auto_Newss.Add(news);
                    objDB.Entry(news).State = EntityState.Modified;
                }
            }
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
        /// Sets If_Good to true for every listed id, skipping empty and "on" entries, and saves
        /// once at the end.
        /// </summary>
        public bool Good(string[] news_IDs)
        {
            for (int i = 0; i < news_IDs.Length; i++)
            {
                if (news_IDs[i] != "" && news_IDs[i] != "on")
                {
                    int news_ID = Convert.ToInt32(news_IDs[i]);
                    Auto_News news = objDB.Auto_Newss.FirstOrDefault(ID => ID.News_ID == news_ID);
                    news.If_Good = true;
                    objDB.Auto_Newss.Add(news);
                    objDB.Entry(news).State = EntityState.Modified;
                }
            }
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
        /// Sets If_Good to false for every listed id, skipping empty and "on" entries, and saves
        /// once at the end.
        /// </summary>
        public bool Canel_Good(string[] news_IDs)
        {
            for (int i = 0; i < news_IDs.Length; i++)
            {
                if (news_IDs[i] != "" && news_IDs[i] != "on")
                {
                    int news_ID = Convert.ToInt32(news_IDs[i]);
                    Auto_News news = objDB.Auto_Newss.FirstOrDefault(ID => ID.News_ID == news_ID);
                    news.If_Good = false;
                    objDB.Auto_Newss.Add(news);
                    objDB.Entry(news).State = EntityState.Modified;
                }
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
