/*
 * Reads and writes news articles through the context objDB, which every method here uses. Most
 * queries filter articles by class ID and by topic, matching the topic either exactly or as one
 * entry of the comma-separated Zhuan_Ti_ID, then sort newest first and cut the result to a count.
 * Dealer-page queries go through the article-company link table and keep only articles whose
 * parent class is 14. Update methods load an entity, change it, mark it Modified and report
 * whether SaveChanges wrote any row. The home-page dealer-activity query reuses article fields to
 * carry company data for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;

namespace DoMain.Repository {
    public partial class Rep_Auto_News : IRep_Auto_News{

       

        public List<Auto_News> Sele_Special_List(int count,string zhuanti_ID)
        {     
            // Zhuan_Ti_ID is a comma-separated list of topic IDs, matched whole, so "1" matches "1,12" but not "12" or "21".
            return objDB.Auto_Newss.Where(c =>("," + c.Zhuan_Ti_ID + ",").Contains("," + zhuanti_ID + ",")).OrderByDescending(c => c.Create_Time).Take(count).ToList();
        }
         /// <summary>
         /// Convert.ToInt32 turns a null company_ID into 0 and throws FormatException on
         /// non-numeric text; the same holds in the other dealer queries below.
         /// </summary>
         public List<Auto_News_Company> Get_News_dealer_list(int count, string company_ID)
        {
            int company_ID_new = Convert.ToInt32(company_ID);
            var data = objDB.Auto_News_Companys.Where(c => c.Company_ID == company_ID_new && c.Auto_News.News_Class_Pid==14).OrderByDescending(c => c.Auto_News.Create_Time).Take(count).AsQueryable().ToList();
            return data;
        }

        /// <summary>
        /// Returns true when SaveChanges writes at least one row, so a successful insert of one
        /// article gives true.
        /// </summary>
        public bool Add(DoMain.Models.Auto_News entity)
        {
            objDB.Auto_Newss.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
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
        /// The query has no ordering, so which count matching rows come back is left to the
        /// database.
        /// </summary>
        public List<Auto_News> Sele_News_Che_Zhan_By_Class_ID(int count, string special_ID, bool if_good, int class_ID)
        {
            List<Auto_News> new_list = objDB.Auto_Newss.Where(c => c.News_Class_ID == class_ID && ("," + c.Zhuan_Ti_ID + ",").Contains("," + special_ID + ",") && c.If_Good == if_good).Take(count).ToList();
            return new_list;
        }

        /// <summary>
        /// Unlike the comma-list queries, this one needs Zhuan_Ti_ID to equal zhuanti_ID exactly,
        /// and it sorts oldest first.
        /// </summary>
        public List<Auto_News> Sele_News_Che_Zhan_TuPian(int count, int class_ID, string zhuanti_ID)
        {
            return objDB.Auto_Newss.Where(c => c.News_Class_ID == class_ID && c.Zhuan_Ti_ID == zhuanti_ID).OrderBy(c => c.Create_Time).Take(12).ToList();
        }

        /// <summary>
        /// Returns only classes 23 and 25, which Sele_News_Che_Zhan leaves out, so the two lists do
        /// not overlap on class.
        /// </summary>
        public List<Auto_News> Sele_News_Che_Zhan_Hang_Qing(int count, string special_ID)
        {
            return objDB.Auto_Newss.Where(c => (c.News_Class_ID == 23 || c.News_Class_ID == 25) && ("," + c.Zhuan_Ti_ID + ",").Contains("," + special_ID + ",")).OrderByDescending(c => c.Create_Time).Take(count).ToList();
        }

        public List<Auto_News> Sele_News_Che_Zhan(int count, string special_ID)
        {
            // Leaves out classes 29, 62, 23 and 25 and every highlighted article, keeping the
            // newest plain articles of the topic.
            return objDB.Auto_Newss.Where(c =>("," + c.Zhuan_Ti_ID + ",").Contains("," + special_ID + ",") && c.News_Class_ID!=29 && c.News_Class_ID !=62 && c.News_Class_ID !=23 && c.News_Class_ID !=25 && c.If_Good==false).OrderByDescending(c=>c.Create_Time).Take(count).ToList();
        }

        public bool Update_News_Views(int news_ID)
        {
            DoMain.Models.Auto_News ni = objDB.Auto_Newss.Where(c => c.News_ID == news_ID).FirstOrDefault();
            ni.Views = ni.Views+1;
            objDB.Auto_Newss.Add(ni);
            // Setting the state to Modified after Add makes SaveChanges send an update of the
            // existing row rather than an insert.
            objDB.Entry<DoMain.Models.Auto_News>(ni).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public List<DoMain.Models.Auto_News_Company> Get_Any_News_Good(string company_ID, bool if_good, int count)
        {
            int company_ID_new = Convert.ToInt32(company_ID);
            // if_good true keeps the highlighted articles only; false keeps them all, as the
            // latest-news lists of the dealer pages read it.
            var data = objDB.Auto_News_Companys.Where(c => c.Company_ID == company_ID_new && c.Auto_News.News_Class_Pid == 14 && (!if_good || c.Auto_News.If_Good)).OrderByDescending(c => c.Auto_News.Create_Time).Take(count).AsQueryable().ToList();
            return data;
        }

        /// <summary>
        /// Runs the same query as Get_News_dealer_list.
        /// </summary>
        public List<DoMain.Models.Auto_News_Company> Get_Any_News_All(string company_ID, int count)
        {
            int company_ID_new = Convert.ToInt32(company_ID);
            var data = objDB.Auto_News_Companys.Where(c => c.Company_ID == company_ID_new && c.Auto_News.News_Class_Pid == 14).OrderByDescending(c => c.Auto_News.Create_Time).Take(count).AsQueryable().ToList();
            return data;
        }

        /// <summary>
        /// str and strvalue are parallel arrays of article IDs and new ranks, and check holds the
        /// IDs to pin. For str = {"5","on"}, strvalue = {"3",""} and check = {"5"}, article 5 gets
        /// Rank 3 and If_Gu_Ding true, and the "on" entry is skipped.
        /// </summary>
        public bool Update_Rank(string[] str, string[] strvalue, string[] check)
        {
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] != "" && str[i] != "on")
                {
                    int news_id = Convert.ToInt32(str[i]);
                    DoMain.Models.Auto_News ni = objDB.Auto_Newss.Where(c => c.News_ID == news_id).FirstOrDefault();
                    ni.Rank = Convert.ToInt32(strvalue[i]);
                    // Every listed article is unpinned first, so an article whose ID is absent
                    // from check ends up unpinned.
                    ni.If_Gu_Ding = false;
                    for (int j = 0; j < check.Length; j++)
                    {
                        if (check[j] == news_id.ToString())
                        {
                            ni.If_Gu_Ding = true;
                            break;
                        }
                    }
                    objDB.Auto_Newss.Add(ni);
                    objDB.Entry<DoMain.Models.Auto_News>(ni).State = System.Data.Entity.EntityState.Modified;
                }
            }
            // All edits are saved together in one SaveChanges call, and the result is true if any
            // row changed.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public List<Auto_News_Postion> Sele_News_By_Special_ID(int postion_ID, int count, string zhuanti_ID)
        {
            List<Auto_News_Postion> news = new List<Auto_News_Postion>();
            List<Auto_News_Postion> news_more = new List<Auto_News_Postion>();
            string postion_ID_new = postion_ID.ToString();
            // This query has no Take, so when more pinned items exist than count, all of them are
            // returned.
            news = objDB.Auto_News_Postions.OrderByDescending(c => c.Auto_News.Create_Time).Where(c => c.Auto_News.Zhuan_Ti_ID == zhuanti_ID && c.Postion_ID == postion_ID && c.Auto_News.If_Gu_Ding == true).ToList();
            // Pinned items come first; when they are fewer than count, the list is topped up
            // from the unpinned items at this position, newest first.
            if (news.Count < count)
            {
                news_more = objDB.Auto_News_Postions.OrderByDescending(c => c.Auto_News.Create_Time).Where(c => c.Auto_News.Zhuan_Ti_ID == zhuanti_ID && c.Postion_ID == postion_ID && c.Auto_News.If_Gu_Ding != true).Take(count - news.Count).ToList();
                for (int i = 0; i < news_more.Count; i++)
                {
                    news.Add(news_more[i]);
                }
                return news;
            }
            else
            {
                return news;
            }
        }

        public List<DoMain.Models.Auto_News> Sele_Index_Shang_Jia_Huo_Dong(int count)
        {
            // Automatic change detection is turned off on the shared context and stays off for
            // later calls on it, since the loaded articles are rewritten below for display.
            objDB.Configuration.AutoDetectChangesEnabled = false;
            List<DoMain.Models.Auto_News> News_List = new List<Auto_News>();
            DoMain.Models.Auto_Sys_Config config = objDB.Auto_Sys_Configs.FirstOrDefault();
            // Site_Domain must be an absolute URI, or the Uri constructor throws; its host feeds
            // the subdomain links below.
            Uri u = new Uri(config.Site_Domain);

            List<DoMain.Models.Auto_News_Company> com_List = new List<Auto_News_Company>(8);
            List<DoMain.Models.Auto_News> temp_News_List  = new List<Auto_News>();
            // Only the 50 newest articles of classes 19 and 60 are scanned.
            var list = objDB.Auto_Newss.Where(c => c.News_Class_ID ==19 || c.News_Class_ID == 60).OrderByDescending(c => c.Create_Time).Take(50).AsQueryable();
            foreach (DoMain.Models.Auto_News n in list)
            {
                DoMain.Models.Auto_News_Company com = objDB.Auto_News_Companys.Where(c => c.News_ID == n.News_ID).FirstOrDefault();
                if (com != null)
                {
                    // Because the articles arrive newest first, each company keeps only its newest
                    // article; later ones from the same company are dropped.
                    if (com_List.Where(c => c.Company_ID == com.Company_ID).Count() == 0)
                    {
                        temp_News_List.Add(n);
                        com_List.Add(com);
                    }
                }
            }
            // At most 8 articles remain, one per company; the capacity of 8 given to com_List does
            // not limit it.
            temp_News_List = temp_News_List.Take(8).ToList();
            foreach(DoMain.Models.Auto_News n  in temp_News_List)
            {

                DoMain.Models.Auto_Company_Info ci = objDB.Auto_Company_Infos.Where(c => c.User_ID == n.User_ID).FirstOrDefault();
                DoMain.Models.Auto_Login login = objDB.Auto_Logins.Where(c => c.User_ID == n.User_ID).FirstOrDefault();

                  if (ci != null)
                   {
                    // News_Class_ID and News_Class_Pid are overwritten to carry the company's user
                    // ID and theme: 1 for user types other than 5 and 6, otherwise the company's
                    // Theme_ID.
                    n.News_Class_ID = ci.User_ID;
                    if (login.User_Type != 5 && login.User_Type != 6)
                    {
                        n.News_Class_Pid = 1;
                    }
                    else
                    {
                        n.News_Class_Pid = ci.Theme_ID;
                    }
                  
                    // A company with If_Open set links to its own Erji_Dns address with If_Link
                    // true; the other branches build a link on the site's domain.
                    if (ci.If_Open)
                    {
                        n.If_Link = true;
                        n.Link = ci.Erji_Dns;
                    }
                    else if (config.If_Domain)
                    {
                        n.If_Link = false;
                        if(login.User_Type==10 || login.User_Type==11 || login.User_Type==12 || login.User_Type==13)
                        {
                             n.Link = "shangjia." + u.Host.Replace("www.", string.Empty) + "/" + ci.User_ID;
                        }
                        else if (ci.Theme_ID == 4)
                        {
                            n.Link = "dealer." + u.Host.Replace("www.", string.Empty) + "/" + ci.User_ID;
                        }
                        else
                        {
                            n.Link = "vip." + u.Host.Replace("www.", string.Empty) + "/" + ci.User_ID;
                        }
                    }
                    else
                    {
                        n.If_Link = false;
                        if (login.User_Type == 10 || login.User_Type == 11 || login.User_Type == 12 || login.User_Type == 13)
                        {
                           n.Link = config.Site_Domain + "/shangjia/" + ci.User_ID;
                        }
                        else if (ci.Theme_ID == 4)
                        {
                           n.Link = config.Site_Domain + "/dealer/" + ci.User_ID;
                        }
                        else
                        {
                            n.Link = config.Site_Domain + "/vip/" + ci.User_ID;
                        }
                    }

                    n.Source_Item = ci.Company_Short_Name;
                   }
                   else
                   {
                      // Articles whose author has no company info are still listed, but with an
                      // empty link and source.
                      n.Link = "";
                      n.Source_Item = "";
                   }
                News_List.Add(n);
              }
            return News_List;     
        }
    }
}
