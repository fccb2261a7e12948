/*
 * Turns news rows tied to companies into HTML list fragments and typed lists, and shifts a
 * company's Active_Value score up or down, all through the shared objDB context. The paged
 * builders read one page of rows, then make further lookups for each row (category, brand or
 * company) to choose link targets before appending the markup to a StringBuilder. Link shape
 * depends on three switches: the company's Theme_ID (4 means dealer routes, otherwise vip routes),
 * the company's If_Open flag and the site-wide If_Domain setting. Get_Dealer_Count applies the
 * same filters as Sele_Dealer_News_List, so a caller can pair the two to work out page counts. The
 * Active_Value methods each load one login row, change it and save it.
 */
using System;
using System.Web.Mvc;
using System.Text;
using DoMain;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Routing;
using System.Web;
using DoMain.DB_Context;
using DoMain.IRepository;
using System.Data.SqlClient;
using DoMain.Models;
using System.Data.Entity;
namespace DoMain.Repository
{
    public partial class Rep_Auto_News : IRep_Auto_News
    {
        /// <summary>
        /// Returns the li items for one page of ten news links for a company, or an empty string
        /// when the page has no rows. user_ID must be numeric text, because Convert.ToInt32 throws
        /// on anything else. news_class_ID 0 means all classes. Paging example: pageindex 1 skips 0
        /// rows, and pageindex 3 skips (3-1)*10 = 20 rows and takes rows 21 to 30.
        /// </summary>
        public string Sele_Dealer_News_List(string user_ID, int news_class_ID, int pageindex,RequestContext context)
        {
            var url = new UrlHelper(context);
            // Only config.If_Domain is read from this row, so at least one Auto_Sys_Configs row
            // must exist when the company's If_Open is false.
            var config = objDB.Auto_Sys_Configs.FirstOrDefault();
            int skip = 0;
            if (pageindex != 1)
            {
                skip = (pageindex - 1) * 10;
            }
            int company_ID = Convert.ToInt32(user_ID);
            List<Auto_News_Company> news_list = new List<Auto_News_Company>();
            if (news_class_ID==0)
            {
                // With all classes selected, rows are ordered by the article's own Create_Time.
                // The filtered query below orders by the link row's Create_Time instead, so the
                // two branches can order differently.
                news_list = objDB.Auto_News_Companys.Where(c => c.Company_ID == company_ID).OrderByDescending(c => c.Auto_News.Create_Time).Skip(skip).Take(10).ToList();
            }
            else
            {
                news_list = objDB.Auto_News_Companys.Where(c => c.Company_ID == company_ID && c.Auto_News.News_Class_ID == news_class_ID).OrderByDescending(c => c.Create_Time).Skip(skip).Take(10).ToList();
            }
            StringBuilder sb = new StringBuilder();
            // The company row must exist whenever news_list is non-empty, because its Theme_ID and
            // If_Open fields are read for every item.
            var companyInfo = objDB.Auto_Company_Infos.Where(c => c.User_ID == company_ID).FirstOrDefault();
            Auto_News_Class classinfo=new Auto_News_Class();
            foreach (var item in news_list)
            {
                // This runs one query per item and keeps only the last result between iterations.
                // The result supplies just the category name shown in the info line.
                classinfo = objDB.Auto_News_Classs.Where(c => c.News_Class_ID == item.Auto_News.News_Class_ID).FirstOrDefault();
                // Picks the picture link. If_Open gives an absolute /dealer or /vip path.
                // Otherwise If_Domain gives a relative path, and when it is off the MVC route from
                // url.Action is used. Unlike the other branches, the url.Action href is written
                // without quotes.
                if (companyInfo.Theme_ID==4)
                {
                    if (companyInfo.If_Open)
                    {
                        sb.Append("<li><div class=\"pic\"><a target=\"_blank\" href=\"/dealer/" + user_ID + "/shownews/" + item.News_ID + "\">");                  
                    }
                    else
                    {
                        if (config.If_Domain)
                        {
                            sb.Append("<li><div class=\"pic\"><a target=\"_blank\" href=\"../../" + user_ID + "/shownews/" + item.News_ID + "\">");
                     
                        }
                        else
                        {
                            sb.Append("<li><div class=\"pic\"><a target=\"_blank\" href=" + url.Action("shownews", "dealer", new { user_ID = user_ID, news_ID = item.News_ID }) + ">");
                      
                        }
                    }
                }
                else
                {
                    if (companyInfo.If_Open)
                    {
                        sb.Append("<li><div class=\"pic\"><a target=\"_blank\" href=\"/vip/" + user_ID + "/shownews/" + item.News_ID + "\">");
                    }
                    else
                    {
                        if (config.If_Domain)
                        {
                            sb.Append("<li><div class=\"pic\"><a target=\"_blank\" href=\"../vip/" + user_ID + "/shownews/" + item.News_ID + "\">");
                    
                        }
                        else
                        {
                            sb.Append("<li><div class=\"pic\"><a target=\"_blank\" href=" + url.Action("shownews", "vip", new { user_ID = user_ID, news_ID = item.News_ID }) + ">");
                   
                        }
                    }                    
                }
                // A null or empty Pic_Path falls back to a shared placeholder image. The title is
                // still HTML-encoded into the alt text.
                if (item.Auto_News.Pic_Path == null || item.Auto_News.Pic_Path.Length == 0)
                {
                    sb.Append("<img src=\"/Common/images/nopic.gif\" alt=\"" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "\" /></a></div>");
              
                }
                else
                {
                    sb.Append("<img src=\"" + HttpUtility.HtmlEncode(item.Auto_News.Pic_Path) + "\" alt=\"" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "\" /></a></div>");
          
                }
                // The title link checks only If_Domain and not If_Open. With If_Domain set, both
                // theme branches emit the same ../../{user}/shownews/{id} path.
                if (companyInfo.Theme_ID == 4)
                {
                    if (config.If_Domain)
                    {
                        sb.Append("<h2><a target=\"_blank\" title=\"" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "\" href=\"../../" + HttpUtility.HtmlEncode(user_ID) + "/shownews/" + item.News_ID + "\">" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "</a></h2>");
                    }
                    else
                    {
                        sb.Append("<h2><a target=\"_blank\" title=\"" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "\" href=\"" + url.Action("shownews", "dealer", new { user_ID = user_ID, news_ID = item.News_ID }) + "\">" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "</a></h2>");

                    }
                }
                else
                {
                    if (config.If_Domain)
                    {
                        sb.Append("<h2><a target=\"_blank\" title=\"" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "\" href=\"../../" + HttpUtility.HtmlEncode(user_ID) + "/shownews/" + item.News_ID + "\">" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "</a></h2>");
                    }
                    else
                    {
                        sb.Append("<h2><a target=\"_blank\" title=\"" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "\" href=\"" + url.Action("shownews", "vip", new { user_ID = user_ID, news_ID = item.News_ID }) + "\">" + HttpUtility.HtmlEncode(item.Auto_News.Item_Name_Chang) + "</a></h2>");

                    }
                }
                // Summaries longer than 80 characters are cut to their first 80. The ellipsis is
                // appended in both branches, even to short summaries. The category name links to
                // this article's shownews route. Memo_Sum must be non-null, because .Length is
                // read on it directly.
                if (companyInfo.Theme_ID == 4)
                {
                    if (item.Auto_News.Memo_Sum.Length > 80)
                    {
                        sb.Append("<div class=\"info\"><span class=\"time\">发布日期：" + item.Auto_News.Create_Time + "</span>&nbsp;&nbsp;<span class=\"view\">" + item.Auto_News.Views + "次浏览</span>&nbsp;&nbsp;<span class=\"newsclass\">分类：<a href=\"" + url.Action("shownews", "dealer", new { user_ID = user_ID, news_ID = item.News_ID }) + "\">" + HttpUtility.HtmlEncode(classinfo.News_Class_Name) + "</a></span></div><div class=\"note\">" + HttpUtility.HtmlEncode(item.Auto_News.Memo_Sum.Substring(0, 80)) + "……</div></li>");

                    }
                    else
                    {
                        sb.Append("<div class=\"info\"><span class=\"time\">发布日期：" + item.Auto_News.Create_Time + "</span>&nbsp;&nbsp;<span class=\"view\">" + item.Auto_News.Views + "次浏览</span>&nbsp;&nbsp;<span class=\"newsclass\">分类：<a href=\"" + url.Action("shownews", "dealer", new { user_ID = user_ID, news_ID = item.News_ID }) + "\">" + HttpUtility.HtmlEncode(classinfo.News_Class_Name) + "</a></span></div><div class=\"note\">" + HttpUtility.HtmlEncode(item.Auto_News.Memo_Sum) + "……</div></li>");
                    }
                }
                else
                {
                    if (item.Auto_News.Memo_Sum.Length > 80)
                    {
                        sb.Append("<div class=\"info\"><span class=\"time\">发布日期：" + item.Auto_News.Create_Time + "</span>&nbsp;&nbsp;<span class=\"view\">" + item.Auto_News.Views + "次浏览</span>&nbsp;&nbsp;<span class=\"newsclass\">分类：<a href=\"" + url.Action("shownews", "vip", new { user_ID = user_ID, news_ID = item.News_ID }) + "\">" + HttpUtility.HtmlEncode(classinfo.News_Class_Name) + "</a></span></div><div class=\"note\">" + HttpUtility.HtmlEncode(item.Auto_News.Memo_Sum.Substring(0, 80)) + "……</div></li>");

                    }
                    else
                    {
                        sb.Append("<div class=\"info\"><span class=\"time\">发布日期：" + item.Auto_News.Create_Time + "</span>&nbsp;&nbsp;<span class=\"view\">" + item.Auto_News.Views + "次浏览</span>&nbsp;&nbsp;<span class=\"newsclass\">分类：<a href=\"" + url.Action("shownews", "vip", new { user_ID = user_ID, news_ID = item.News_ID }) + "\">" + HttpUtility.HtmlEncode(classinfo.News_Class_Name) + "</a></span></div><div class=\"note\">" + HttpUtility.HtmlEncode(item.Auto_News.Memo_Sum) + "……</div></li>");
                    }
                }             
                

            }
            return sb.ToString();
 
        }
        /// <summary>
        /// Counts every link row for the company, or only those in news_class_ID when it is
        /// non-zero, ignoring paging. Example: 23 rows at ten per page gives three pages for
        /// Sele_Dealer_News_List.
        /// </summary>
        public int Get_Dealer_Count(string company_ID, int news_class_ID)
        {
            int user_ID = Convert.ToInt32(company_ID);
            if (news_class_ID==0)
            {
                return objDB.Auto_News_Companys.Where(c => c.Company_ID == user_ID).Count();
            }
            else
            {
                return objDB.Auto_News_Companys.Where(c => c.Company_ID == user_ID && c.Auto_News.News_Class_ID == news_class_ID).Count();
            }
               
        }
        /// <summary>
        /// Lowers the company's Active_Value by 2 and returns true when SaveChanges wrote at least
        /// one row. A login row for company_ID must exist. Add followed by setting the state to
        /// Modified makes Entity Framework issue an UPDATE, not an INSERT. Removing the state line
        /// would insert a duplicate row.
        /// </summary>
        public bool Dele_Active_Value(int company_ID)
        {
            var login = objDB.Auto_Logins.Where(c => c.User_ID == company_ID).FirstOrDefault();
            login.Active_Value = login.Active_Value - 2;
            objDB.Auto_Logins.Add(login);
            objDB.Entry(login).State = System.Data.Entity.EntityState.Modified;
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
        /// Same load, change and save pattern as Dele_Active_Value, but raising Active_Value by 2.
        /// </summary>
        public bool Update_Active_Value(int company_ID)
        {
            var login = objDB.Auto_Logins.Where(c => c.User_ID == company_ID).FirstOrDefault();
            login.Active_Value =login.Active_Value+ 2;
            objDB.Auto_Logins.Add(login);
            objDB.Entry(login).State = System.Data.Entity.EntityState.Modified;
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
        /// Subtracts a caller-chosen amount. A negative value raises the score, and no lower bound
        /// is enforced, so the score can go below zero.
        /// </summary>
        public bool Dele_Active_NO(int company_ID,int value)
        {
            var login = objDB.Auto_Logins.Where(c => c.User_ID == company_ID).FirstOrDefault();
            login.Active_Value = login.Active_Value - value;
            objDB.Auto_Logins.Add(login);
            objDB.Entry(login).State = System.Data.Entity.EntityState.Modified;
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
        /// Adds a caller-chosen amount, using the same Add-then-Modified sequence so the row is
        /// updated in place.
        /// </summary>
        public bool Add_Active_Value(int company_ID,int value)
        {          
            var login = objDB.Auto_Logins.Where(c => c.User_ID == company_ID).FirstOrDefault();
            login.Active_Value = login.Active_Value + value;
            objDB.Auto_Logins.Add(login);
            objDB.Entry(login).State = System.Data.Entity.EntityState.Modified;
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
        /// 通过品牌，查询经销商新闻（新闻包含品牌）
        /// </summary>     
        /// <param name="count"></param>
        /// <param name="car_ID"></param>
        public List<Auto_News_Car> Sele_News_Dealer(int count,int car_ID)
        {
            // Returns the newest count brand-linked news rows for car_ID whose News_Class_Pid is
            // not 14. A count of 0 yields an empty list.
            var newslist = objDB.Auto_News_Cars.Where(c => c.Car_ID == car_ID && c.News_Class_Pid != 14).OrderByDescending(c => c.Create_Time).Take(count).ToList();
            return newslist;
        }
        //通过经销商和品牌ID查询品牌新闻
        public List<Auto_News_Car> Sele_News_Dealer_and_car_ID(int count, int car_ID,int company_ID)
        {
            // The filter passes through the article's Auto_News_Company rows, so only news linked
            // to this company can match.
            var newslist = objDB.Auto_News_Cars.Where(c => c.Car_ID == car_ID && objDB.Auto_News_Companys.Any(k => k.News_ID == c.News_ID && k.Company_ID == company_ID)).OrderByDescending(c => c.Create_Time).Take(count).ToList();
            return newslist;
        }

        /// <summary>
        /// Builds 50-per-page li items for one news class and reports the class's full row count
        /// through total. An empty News_Class_ID becomes class 0. Any other text must be numeric.
        /// Page 2 skips 50 rows.
        /// </summary>
        public string Sele_Table_News_List(string News_Class_ID, out int total, int pageindex)
        {
           

            Rep_Auto_Sys_Config rep_sys_config = new Rep_Auto_Sys_Config();
            var sysconfig = rep_sys_config.Sele_Config();
            int skip = 0;
            if (pageindex != 1)
            {
                skip = (pageindex - 1) * 50;
            }
            int connews = 0;
            if (News_Class_ID != "")
            {
                connews = Convert.ToInt32(News_Class_ID);
            }
            List<Auto_News> news_list = objDB.Auto_Newss.Where(ID => ID.News_Class_ID == connews).OrderByDescending(ID => ID.Create_Time).Skip(skip).Take(50).ToList();
            total = objDB.Auto_Newss.Where(ID => ID.News_Class_ID == connews).OrderByDescending(ID => ID.Create_Time).Count();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < news_list.Count; i++)
            {
                string carname = "";//品牌的名字
                string url = "";//详细页的连接
                string link = "";
                int News_ID = news_list[i].News_ID;
                // Only the first brand link for the article is used. Without one, both carname and
                // url stay empty, so the brand anchor renders blank.
                var newscar = objDB.Auto_News_Cars.Where(c => c.News_ID == News_ID).FirstOrDefault();
                if (newscar != null)
                {
                    var car = objDB.Auto_Car_Brands.Where(m => m.Brand_ID == newscar.Car_ID).Select(m => new { m.Brand_Name }).FirstOrDefault();
                    if (car != null)
                    {
                        carname = "[" + car.Brand_Name + "]";
                        if (sysconfig.If_Domain)
                        {

                            url = sysconfig.Site_Domain.Replace("www.", "car.") + "/" + newscar.Car_ID;
                        }
                        else
                        {

                            url = "/car/" + newscar.Car_ID;
                        }
                    }
                }
                
                // If_Link is compared through its string form, which is "True" for a true bool.
                // Any other value takes the Link field instead of Link_Url. A null target leaves
                // link empty.
                if (news_list[i].If_Link.ToString()=="True")
                {
                    if (news_list[i].Link_Url != null)
                    {
                        link = news_list[i].Link_Url.ToString() ;
                    }
                }
                else
                {
                    if (news_list[i].Link != null)
                    {
                        link = news_list[i].Link.ToString() ;
                    }
                }
                // Titles longer than 20 characters are cut to their first 20, with no ellipsis.
                // The date shows only month and day, without padding, so 5 March becomes 3-5.
                // Create_Time is round-tripped through a string, so it must parse back under the
                // current culture.
                if (news_list[i].Item_Name_Chang.Length > 20)
                {
                    sb.Append("<li><span class=\"t_text\"><em><a  href=\"" + HttpUtility.HtmlEncode(url) + "\" title=\"" + HttpUtility.HtmlEncode(carname) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(carname) + "</a></em><a target=\"_blank\" href=\"" + HttpUtility.HtmlEncode(link) + "\" title=\"" + HttpUtility.HtmlEncode(news_list[i].Item_Name_Chang.Substring(0, 20)) + "\">" + HttpContext.Current.Server.HtmlEncode(news_list[i].Item_Name_Chang.Substring(0, 20)) + "</a></span><small>" + Convert.ToDateTime(news_list[i].Create_Time.ToString()).Month + "-" + Convert.ToDateTime(news_list[i].Create_Time.ToString()).Day + "</small></li>");
                }
                else
                {
                    sb.Append("<li><span class=\"t_text\"><em><a  href=\"" + HttpUtility.HtmlEncode(url) + "\" title=\"" + HttpUtility.HtmlEncode(carname) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(carname) + "</a></em><a target=\"_blank\" href=\"" + HttpUtility.HtmlEncode(link) + "\" title=\"" + HttpUtility.HtmlEncode(news_list[i].Item_Name_Chang.ToString()) + "\">" + HttpContext.Current.Server.HtmlEncode(news_list[i].Item_Name_Chang.ToString()) + "</a></span><small>" + Convert.ToDateTime(news_list[i].Create_Time.ToString()).Month + "-" + Convert.ToDateTime(news_list[i].Create_Time.ToString()).Day + "</small></li>");
                }
               
            }
            return sb.ToString();

        }
        /// <summary>
        /// Works like Sele_Table_News_List but only lists articles with If_Post true. Each row
        /// links to the publishing company's site rather than a brand page.
        /// </summary>
        public string Sele_Table_News_bus(string News_Class_ID, out int total, int pageindex)
        {


            Rep_Auto_Sys_Config rep_sys_config = new Rep_Auto_Sys_Config();
            var sysconfig = rep_sys_config.Sele_Config();
            int skip = 0;
            if (pageindex != 1)
            {
                skip = (pageindex - 1) * 50;
            }
            int connews = 0;
            if (News_Class_ID != "")
            {
                connews = Convert.ToInt32(News_Class_ID);
            }
            List<Auto_News> news_list = objDB.Auto_Newss.Where(ID => ID.News_Class_ID == connews && ID.If_Post == true).OrderByDescending(ID => ID.Create_Time).Skip(skip).Take(50).ToList();
            total = objDB.Auto_Newss.Where(ID => ID.News_Class_ID == connews && ID.If_Post == true).OrderByDescending(ID => ID.Create_Time).Count();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < news_list.Count; i++)
            {
                string carname = "";//品牌的名字
                string url = "";//详细页的连接
                string ID = "0";
                string detailUrl = "";
                int News_ID = news_list[i].News_ID;
                // Only the first company link is used. With no link, ID stays "0", and both url
                // and detailUrl stay empty, so the detail href becomes /0/shownews/{id}.
                var newscar = objDB.Auto_News_Companys.Where(c => c.News_ID == News_ID).FirstOrDefault();
                if (newscar != null)
                {
                    ID = newscar.Company_ID.ToString();
                    var ids = Convert.ToInt32(ID);
                    var carcompany = objDB.Auto_Company_Infos.Where(c => c.User_ID == ids).FirstOrDefault();
                    if (carcompany != null)
                    {
                        carname = carcompany.Company_Short_Name;
                       if(carcompany.Theme_ID!=4)
                       {
                           if (sysconfig.If_Domain)
                           {

                               url = sysconfig.Site_Domain.Replace("www.", "vip.") + "/" + carcompany.User_ID;
                               detailUrl = sysconfig.Site_Domain.Replace("www.", "vip.");
                           }
                           else
                           {

                               url = "/vip/" + carcompany.User_ID;
                               detailUrl = "/vip";
                           }
                       }
                       else
                       {
                           if (sysconfig.If_Domain)
                           {

                               url = sysconfig.Site_Domain.Replace("www.", "dealer.") + "/" + carcompany.User_ID;
                               detailUrl = sysconfig.Site_Domain.Replace("www.", "dealer.");
                           }
                           else
                           {

                               url = "/dealer/" + carcompany.User_ID;
                               detailUrl = "/dealer";
                           }
                       }
                        // An open company overrides both links with its own Erji_Dns host. It
                        // keeps the /vip or /dealer segment for the detail link only.
                        if (carcompany.If_Open)
                        {
                            url = carcompany.Erji_Dns;
                            if (carcompany.Theme_ID!=4)
                            {
                                detailUrl = carcompany.Erji_Dns + "/vip";
                            }
                            else
                            {
                                detailUrl = carcompany.Erji_Dns + "/dealer";
                            }
                            
                        }
                    }
                }
                // The detail href is detailUrl + "/" + company ID + "/shownews/" + news ID. For
                // example, "/vip" with company 12 and news 40 gives /vip/12/shownews/40.
                sb.Append("<li><span class=\"t_text\"><em><a  href=\"" + HttpUtility.HtmlEncode(url) + "\" title=\"" + HttpUtility.HtmlEncode(carname) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(carname) + "</a></em><a target=\"_blank\" href=\"" + HttpUtility.HtmlEncode(detailUrl + "/" + ID + "/shownews/" + news_list[i].News_ID.ToString()) + "\" title=\"" + HttpContext.Current.Server.HtmlEncode(news_list[i].Item_Name_Chang.ToString()) + "\">" + HttpUtility.HtmlEncode(news_list[i].Item_Name_Chang.ToString()) + "</a></span><small>" + Convert.ToDateTime(news_list[i].Create_Time.ToString()).Month + "-" + Convert.ToDateTime(news_list[i].Create_Time.ToString()).Day + "</small></li>");
            }
            return sb.ToString();

        }
        #region 经销商
        /// <summary>
        /// Returns up to count of the company's newest articles in class_ID, ordered by article
        /// creation time. There is no 0 = all classes case here. company_ID must be numeric text.
        /// </summary>
        public List<Auto_News_Company> Sele_Any_News_By_ID(string company_ID, int count, int class_ID)
        {
            int companyID = Convert.ToInt32(company_ID);
            var newslist = objDB.Auto_News_Companys.Where(c =>
                c.Company_ID == companyID && c.Auto_News.News_Class_ID == class_ID).OrderByDescending(c => c.Auto_News.Create_Time).Take(count).ToList();
            return newslist;
        }
        /// <summary>
        /// 通过经销商ID，查询经销商新闻
        /// </summary>
        /// <param name="user_ID"></param>
        /// <param name="count"></param>
        /// <param name="class_ID"></param>
        /// <returns></returns>
        public List<Auto_News_Company> Sele_News_By_User_ID(int user_ID, int count, int class_ID)
        {
            // Same query as Sele_Any_News_By_ID, but it takes the company ID already as an int.
            var newslist = objDB.Auto_News_Companys.Where(c =>
                c.Company_ID == user_ID && c.Auto_News.News_Class_ID == class_ID).OrderByDescending(c => c.Auto_News.Create_Time).Take(count).ToList();
            return newslist;
        }       
        /// <summary>
        /// 根据经销商ID，查询经销商所有的新闻条数 
        /// </summary>
        /// <param name="company_ID"></param>
        /// <returns></returns>
        public int Get_All_Count_By_Company_ID(string company_ID)
        {
            // Counts all of the company's link rows across every class, without paging.
            int id = Convert.ToInt32(company_ID);
            int count = objDB.Auto_News_Companys.Where(c => c.Company_ID == id).Count();
            return count;
        }
        #endregion
    }
}
