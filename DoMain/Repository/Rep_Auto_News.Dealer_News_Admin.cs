/*
 * Repository queries and updates for news articles tied to dealer companies through
 * Auto_News_Companys link rows, all run on the objDB context. The count methods return row totals.
 * Sele_Admin_Dealer filters one dealer's news in parent class 14, pages it 15 rows at a time and
 * builds a JSON array string by hand; each item's link is built from the site config and the
 * company's theme and own-domain settings. The two update methods load the stored article, copy
 * editable fields onto it and save; they differ only in whether Views is copied. The two list
 * methods return a company's newest link rows filtered by the If_Good flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Web;

namespace DoMain.Repository
{
    //文章Repository
    public partial class Rep_Auto_News : IRep_Auto_News
    {
        //获取经销商本人发布新闻的总条数
        public int Get_Dealer_News_Count(int user_ID)
        {
            // Counts every link row for this company, whatever the news class.
            var get_news = from C in objDB.Auto_News_Companys where C.Company_ID == user_ID select C;
            return get_news.Count();
        }
        //获取文章总数
        public int Get_News_Count(string news_type, DateTime begin_time, DateTime end_time)
        {
            // Both time bounds are inclusive and compare the full Create_Time, time of day
            // included.
            int count = objDB.Auto_Newss.Where(ID => ID.News_type == news_type && ID.Create_Time >= begin_time && ID.Create_Time <= end_time).Count();
            return count;
        }
        //查找分页==后台及前台
        public string Sele_Admin_Dealer(int news_class_ID, DateTime begin_time, DateTime end_time, string itemname, int user_ID, int pageindex)
        {
            Rep_Auto_Sys_Config b = new Rep_Auto_Sys_Config();
            // Read once per call; only the link building for enterprise news uses it.
            Auto_Sys_Config objSysConfig = b.Sele_Config(); //得到域名信息
            // Rows to skip before the requested page, for example page 3 skips (3-1)*15 = 30 rows.
            int firstrow = 0;
            if (pageindex != 1)
            {
                firstrow = (pageindex - 1) * 15;
            }
            // Only rows whose article has parent class 14 are kept, so every row reaching the
            // loops takes the enterprise-news link branch.
            var get_news = objDB.Auto_News_Companys.Where(C => C.Company_ID == user_ID).Where(ID=>ID.Auto_News.News_Class_Pid==14);
            // int.MinValue means no class filter.
            if (news_class_ID != int.MinValue)
            {
                get_news = get_news.Where(ID => ID.Auto_News.News_Class_ID == news_class_ID);
            }
            // The time range is applied only when an end date is given, and begin_time is then
            // used as it is.
            if (end_time != DateTime.MinValue)
            {
                // Moves the end bound forward one day so articles created during the end date
                // itself are included.
                end_time = end_time.AddDays(1);
                get_news = get_news.Where(ID => ID.Auto_News.Create_Time >= begin_time).Where(ID => ID.Auto_News.Create_Time <= end_time);
            }
            // An empty string means no title filter; otherwise a substring match on
            // Item_Name_Chang.
            if (itemname != "")
            {
                get_news = get_news.Where(ID => ID.Auto_News.Item_Name_Chang.Contains(itemname));
            }
            // Ordering must come before Skip/Take, because LINQ to Entities only allows Skip on an
            // ordered query.
            get_news = get_news.OrderByDescending(C => C.Auto_News.Create_Time);
            // Total matches over all pages; this same number is written into every JSON object.
            var count = get_news.Count();
            StringBuilder sb = new StringBuilder();
            if (count > 0)
            {
                sb.Append("[");
                //计算总页数
                if (count > 15)
                {
                    // Rounds the page count up, for example 31 rows gives 2.07, Convert.ToInt32
                    // gives 2, 2.07 > 2 so pagecount becomes 3.
                    double n2 = Convert.ToDouble(count) / 15;
                    int pagecount = Convert.ToInt32(n2);
                    if (n2 > pagecount)
                    {
                        pagecount++;
                    }
                    //创建一个集合
                    foreach (Auto_News_Company item in get_news.Skip(firstrow).Take(15))
                    {
                        //创建一个类别集合
                        var get_news_class = objDB.Auto_News_Classs.Where(k => k.News_Class_ID == item.Auto_News.News_Class_ID).Select(k => new { news_class_name = k.News_Class_Name }).FirstOrDefault().news_class_name;
                        // The flag is written to JSON as "1" or "0" instead of a boolean.
                        int if_good = 0;
                       
                        if (item.Auto_News.If_Good)
                        {
                            if_good = 1;
                        }
                        //非企业新闻
                        string Link = "";
                        if (item.Auto_News.News_Class_Pid != 14)
                        {
                            Link = item.Auto_News.Link;
                        }
                        //企业新闻
                        else
                        {
                            string company = "";
                            // Finds the company again through the first link row for this news ID,
                            // then turns its ID into a string for the link and back to an int for
                            // the lookup.
                            string User_ID = objDB.Auto_News_Companys.Where(d => d.News_ID == item.News_ID).FirstOrDefault().Company_ID.ToString();
                            int User_Id = Convert.ToInt32(User_ID);
                            // If no company info row matches, objCompanyInfo is null and the next
                            // line throws.
                            Auto_Company_Info objCompanyInfo = objDB.Auto_Company_Infos.Where(s => s.User_ID == User_Id).FirstOrDefault();
                            // Theme 4 gets the "dealer" path; every other theme gets "vip".
                            if (objCompanyInfo.Theme_ID != 4)
                            {
                                if (objSysConfig.If_Domain)
                                {
                                    company = objSysConfig.Site_Domain.Replace("www.", "vip.");
                                }
                                else
                                {
                                    company = "/vip";
                                }
                            }
                            else
                            {
                                if (objSysConfig.If_Domain)
                                {
                                    company = objSysConfig.Site_Domain.Replace("www.", "dealer.");
                                }
                                else
                                { 
                                    company = "/dealer";
                                }
                            }
                            // A company with If_Open set uses its own Erji_Dns as the base,
                            // overriding the choice above.
                            if (objCompanyInfo.If_Open)
                            {
                                if (objCompanyInfo.Theme_ID != 4)
                                {
                                    company = objCompanyInfo.Erji_Dns + "/vip";
                                }
                                else
                                {
                                    company = objCompanyInfo.Erji_Dns + "/dealer";
                                }
                            }
                            // For example base "/vip", company 25 and news 100 give
                            // "/vip/25/shownews/100".
                            Link = company + "/" + User_ID + "/" + "shownews/" + item.News_ID;
                        }
                        // Values are joined by string concatenation; only the title is
                        // HTML-encoded, and nothing is JSON-escaped.
                        sb.Append("{\"News_ID\":\"" + item.News_ID + "\",\"News_Class_Pid\":\"" + item.Auto_News.News_Class_Pid + "\",\"User_ID\":\"" + item.Company_ID + "\",\"Link\":\"" + Link + 
                            "\",\"Item_Name_Chang\":\"" + HttpContext.Current.Server.HtmlEncode(item.Auto_News.Item_Name_Chang) + "\",\"if_good\":\"" + if_good + "\",\"News_Class_Name\":\"" + 
                            get_news_class + "\",\"count\":\"" + count + "\",\"Create_Time\":\"" + item.Auto_News.Create_Time +"\",\"pagecount\":\"" + pagecount + "\"},");
                    }
                }
                //只创建一个集合
                else
                {
                    // With 15 rows or fewer, every match is written, pageindex is ignored and
                    // pagecount is fixed at "1".
                    foreach (var item in get_news)
                    {
                        var get_news_class = objDB.Auto_News_Classs.Where(k => k.News_Class_ID == item.Auto_News.News_Class_ID).Select(k => new { news_class_name = k.News_Class_Name }).FirstOrDefault().news_class_name;
                        int if_good = 0;
                       
                         if (item.Auto_News.If_Good)
                        {
                            if_good = 1;
                        }
                        //非企业新闻
                        string Link = "";
                        if (item.Auto_News.News_Class_Pid != 14)
                        {
                            Link = item.Auto_News.Link;
                        }
                        //企业新闻
                        else
                        {
                            string company = "";
                            string User_ID = objDB.Auto_News_Companys.Where(d => d.News_ID == item.News_ID).FirstOrDefault().Company_ID.ToString();
                            int User_Id = Convert.ToInt32(User_ID);
                            Auto_Company_Info objCompanyInfo = objDB.Auto_Company_Infos.Where(s => s.User_ID == User_Id).FirstOrDefault();
                            if (objCompanyInfo.Theme_ID != 4)
                            {
                                if (objSysConfig.If_Domain)
                                {
                                    company = objSysConfig.Site_Domain.Replace("www.", "vip.");
                                }
                                else
                                {
                                    company = "/vip";
                                }
                            }
                            else
                            {
                                if (objSysConfig.If_Domain)
                                {
                                    company = objSysConfig.Site_Domain.Replace("www.", "dealer.");
                                }
                                else
                                {
                                    company = "/dealer";
                                }
                            }
                            if (objCompanyInfo.If_Open)
                            {
                                if (objCompanyInfo.Theme_ID != 4)
                                {
                                    company = objCompanyInfo.Erji_Dns + "/vip";
                                }
                                else
                                {
                                    company = objCompanyInfo.Erji_Dns + "/dealer";
                                }
                            }
                            Link = company + "/" + User_ID + "/" + "shownews/" + item.News_ID;
                        }
                        sb.Append("{\"News_ID\":\"" + item.News_ID + "\",\"News_Class_Pid\":\"" + item.Auto_News.News_Class_Pid + "\",\"User_ID\":\"" + item.Company_ID + "\",\"Link\":\"" + Link + 
                            "\",\"if_good\":\"" + if_good + "\",\"Item_Name_Chang\":\"" + HttpContext.Current.Server.HtmlEncode(item.Auto_News.Item_Name_Chang) + "\",\"News_Class_Name\":\"" + get_news_class + 
                            "\",\"count\":\"" + count + "\",\"Create_Time\":\"" + item.Auto_News.Create_Time + "\",\"pagecount\":\"1\"},");
                    }
                }
                // Drops the comma left after the last object so the array closes correctly.
                if (sb[sb.Length - 1] == ',') { sb.Remove(sb.Length - 1, 1); }
                sb.Append("]");               
            }
            else
            {
                // With no matches, the caller gets a single object whose pagecount is "0".
                sb.Append("[{\"pagecount\":\"0\"}]"); 
            }
            return sb.ToString();
        }
        //经销商修改自己发布的新闻
        public bool Update_Dealer_News(Auto_News news)
        {
            // First throws if no article has this News_ID.
            Auto_News s = objDB.Auto_Newss.First(C => C.News_ID == news.News_ID);
            s.News_Class_ID = news.News_Class_ID;
            s.News_Class_Pid = news.News_Class_Pid;
            s.Create_Time = news.Create_Time;
            s.Item_Name_Chang = news.Item_Name_Chang;
            s.Item_Name_Duan = news.Item_Name_Duan;
            s.Pic_Path = news.Pic_Path;
            s.If_Good = news.If_Good;
            s.Memo_Sum = news.Memo_Sum;
            // The Modified state set on the next line replaces the Added state from Add, so
            // SaveChanges updates the row instead of inserting it.
            objDB.Auto_Newss.Add(s);
            objDB.Entry<Auto_News>(s).State = EntityState.Modified;
            // Returns true when at least one row was written.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        //管理员修改经销商新闻
        public bool Update_Admin_Dealer_News(Auto_News news)
        {
            Auto_News s = objDB.Auto_Newss.First(C => C.News_ID == news.News_ID);
            s.News_Class_ID = news.News_Class_ID;
            s.News_Class_Pid = news.News_Class_Pid;
            s.Create_Time = news.Create_Time;
            s.Item_Name_Chang = news.Item_Name_Chang;
            s.Item_Name_Duan = news.Item_Name_Duan;
            s.Pic_Path = news.Pic_Path;
            s.If_Good = news.If_Good;
            s.Memo_Sum = news.Memo_Sum;
            // Only this admin variant overwrites the view count.
            s.Views = news.Views;
            objDB.Auto_Newss.Add(s);
            objDB.Entry<Auto_News>(s).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        //获取相关新闻
        public List<Auto_News_Company> Get_News(int count, string company_ID, bool if_good)
        {
            // Convert.ToInt32 gives 0 for a null string and throws FormatException for non-numeric
            // text.
            int ID = Convert.ToInt32(company_ID);
            // Newest first, any news class, at most count rows.
            List<Auto_News_Company> get_news = objDB.Auto_News_Companys.Where(c => c.Company_ID == ID && c.Auto_News.If_Good==if_good).OrderByDescending(c => c.Auto_News.Create_Time).Take(count).ToList();
            return get_news;
        }
        //获取本站企业新闻
        public List<Auto_News_Company> Get_News_No_Admin(int count, string company_ID, bool if_good)
        {
            int ID = Convert.ToInt32(company_ID);
            // Same as Get_News but limited to parent class 14.
            List<Auto_News_Company> get_news = objDB.Auto_News_Companys.Where(c => c.Company_ID == ID && c.Auto_News.News_Class_Pid == 14 && c.Auto_News.If_Good == if_good).OrderByDescending(c => c.Auto_News.Create_Time).Take(count).ToList();
            return get_news;
        }
    }
}
