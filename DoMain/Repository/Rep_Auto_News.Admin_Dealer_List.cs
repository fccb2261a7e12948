/*
 * Builds a JSON array string of news items for an admin dealer-news list, 15 items per page. Rows
 * are filtered by news type and parent class 14, and optionally by state, class, date range and
 * title text. The query is built lazily and counted once; it is then either paged, when there are
 * more than 15 matches, or emitted whole. Each row needs extra lookups for its class name, author
 * company and link, and every row's link uses the same site domain settings, which are read once
 * up front. Text fields are HTML-encoded, then passed through EscapeJsonValue before being joined
 * into the output.
 */
#region 命名空间
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DoMain.Models;
using System.Web;
using DoMain.IRepository;
#endregion

namespace DoMain.Repository
{
    /// <summary>
    /// 属性：新闻Models
    /// </summary>
    public partial class Rep_Auto_News : IRep_Auto_News 
    {
        /// <summary>
        /// 功能：根据参数状态，新闻类别ID，时间，条件查询新闻
        /// </summary>
        /// <param name="state">状态：状态，新闻类别ID，时间，条件</param>
        /// <param name="news_class_ID">类别ID</param>
        /// <param name="begin_time">开始时间</param>
        /// <param name="end_time">结束时间</param>
        /// <param name="itemname">条件</param>
        /// <param name="pageindex">分页</param>
        /// <param name="news_type">类型</param>
        public string Sele_AdminDealer(int state, int news_class_ID, DateTime begin_time, DateTime end_time, string itemname,string news_type,int pageindex)
        {
            // Domain settings are loaded once, before the row loops, so every link built below
            // uses the same If_Domain and Site_Domain values.
            Rep_Auto_Sys_Config objConfig = new Rep_Auto_Sys_Config();//一级域名
            Auto_Sys_Config Auto_Sys_Configs = objConfig.Sele_Config();
            // Zero-based skip count for the requested page, e.g. pageindex 3 gives (3 - 1) * 15 =
            // 30, so rows 31 to 45 are returned; pageindex 1 keeps 0.
            int stratindex = 0;
            if (pageindex != 1)
            {
                stratindex = (pageindex - 1) * 15;
            }
            // Only a projection is built here; nothing reaches the database until Count or
            // enumeration runs, so each Where added below narrows the same query.
            var query = objDB.Auto_Newss
                .Where(c => c.News_type == news_type && c.News_Class_Pid == 14)
               .Select(c => new
               {
                   c.Create_Time,
                   c.If_Good,
                   c.News_Class_ID,
                   c.Item_Name_Chang,
                   c.User_ID,
                   c.Link,
                   c.Views,
                   c.News_ID,
                   c.Pic_Path,
                   c.News_Class_Pid
               });
                // State 2 keeps only items flagged as good; any other state value adds no filter.
                if (state == 2)
                {
                    query = query.Where(ID => ID.If_Good == true);
                }
                // A class ID of 0 means no class filter.
                if (news_class_ID != 0)
                {
                    query = query.Where(ID => ID.News_Class_ID == news_class_ID);
                }
                // The fixed date acts as a "not set" marker, and the range filter applies only
                // when neither bound equals it.
                if (end_time != Convert.ToDateTime("2001-1-1") && begin_time != Convert.ToDateTime("2001-1-1"))
                {
                    // The end bound moves forward one day so that items created later on the end
                    // day still pass the <= test.
                    end_time = end_time.AddDays(1);
                    query = query.Where(ID => ID.Create_Time >= begin_time).Where(ID => ID.Create_Time <= end_time);
                }
                // Only an empty string skips the title filter; any other text is matched as a
                // substring of Item_Name_Chang.
                if (itemname != "")
                {
                    query = query.Where(ID => ID.Item_Name_Chang.Contains(itemname));
                }
                // Rows with User_ID 0 are dropped, and newest-first ordering gives Skip/Take below
                // a defined order across pages.
                query = query.Where(ID => ID.User_ID != 0).OrderByDescending(ID => ID.Create_Time);
                // The total is computed before paging and is written into every emitted object, so
                // the client can read it from any element.
                int count = query.Count();
                string tableList = "";
                if (count > 0)
                {
                    tableList = "[";
                    // More than 15 matches means paging is needed; with 15 or fewer, the else
                    // branch emits every row and ignores pageindex.
                    if (count > 15)
                    {
                        // Page count is the ceiling of count / 15. For 31 rows, 2.07 converts to 2
                        // and is below 2.07, so it becomes 3; for 38 rows, 2.53 converts to 3 and
                        // stays 3.
                        double strRecord = Convert.ToDouble(count) / 15;
                        int pagecount = Convert.ToInt32(strRecord);
                        if (strRecord > pagecount)
                        {
                            pagecount++;
                        }
                        // Only the requested 15-row slice is enumerated, each row running its own
                        // lookup queries.
                        foreach (var c in query.Skip(stratindex).Take(15))
                        {
                            string News_Class_Name = objDB.Auto_News_Classs.Where(k => k.News_Class_ID == c.News_Class_ID)
                                .Select(k => new
                                {
                                    News_Class_Name = k.News_Class_Name
                                }).FirstOrDefault().News_Class_Name;

                            // The flag is emitted as the string "1" or "0".
                            string good = "0";
                            if (c.If_Good)
                            {
                                good = "1";
                            }
                            string tu = "0";
                            // Any non-empty picture path marks the item as having an image ("tu" =
                            // "1").
                            if (c.Pic_Path != "")
                            {
                                tu = "1";
                            }
                            //获取作者名字
                            string Author_Name = "";
                            // The author is the short name of the company whose User_ID matches
                            // the item's; it stays empty when no company row exists.
                            var query1 = objDB.Auto_Company_Infos.Where(m => m.User_ID == c.User_ID)
                                .Select(m => new
                                {
                                    Company_Short_Name = m.Company_Short_Name
                                });
                            
                            if (query1.FirstOrDefault() != null)
                            {
                                Author_Name = query1.FirstOrDefault().Company_Short_Name;
                            }
                            //处理新闻链接
                            string Link = "";
                            // Items outside parent class 14 use their stored link; class 14 items
                            // get a link into the publishing company's own site.
                            if(c.News_Class_Pid !=14)
                            {
                                Link = c.Link;
                            }
                            else
                            {
                                string domain="";
                                // The company is found through the news-company row for this item,
                                // and its Company_ID is used as the user ID in the link.
                                var A = objDB.Auto_News_Companys.Where(d => d.News_ID == c.News_ID).FirstOrDefault();
                                int User_ID = A.Company_ID; 
                                var B = objDB.Auto_Company_Infos.Where(s => s.User_ID == User_ID).FirstOrDefault(); 
                                if (B.Theme_ID != 4)
                                {
                                    if (Auto_Sys_Configs.If_Domain)
                                    {
                                        domain = Auto_Sys_Configs.Site_Domain.Replace("www.", "vip.");
                                    }
                                    else
                                    {
                                        domain = "/vip";
                                    }
                                }
                                else
                                {
                                    if (Auto_Sys_Configs.If_Domain)
                                    {
                                        domain = Auto_Sys_Configs.Site_Domain.Replace("www.", "dealer.");
                                    }
                                    else
                                    {
                                        domain = "/dealer";
                                    }
                                }
                                // When the company's If_Open is set, its Erji_Dns value replaces
                                // whatever base was chosen above.
                                if (B.If_Open)
                                {
                                    if (B.Theme_ID != 4)
                                    {
                                        domain = B.Erji_Dns + "/vip";
                                    }
                                    else
                                    {
                                        domain = B.Erji_Dns + "/dealer";
                                    }
                                }
                                // For example, base "/vip", company 7 and news 42 give
                                // "/vip/7/shownews/42".
                                Link = domain + "/" + User_ID + "/shownews/" + c.News_ID;
                            }
                            // Each object ends with a comma; the last one is removed after the
                            // loop. Create_Time is written with its default string conversion.
                            tableList = tableList + "{\"News_ID\":\"" + c.News_ID + "\",\"Item_Name_Chang\":\""
                                + EscapeJsonValue(HttpContext.Current.Server.HtmlEncode(c.Item_Name_Chang))
                                + "\",\"Link\":\"" + EscapeJsonValue(HttpContext.Current.Server.HtmlEncode(Link)) + "\",\"News_Class_Name\":\"" + EscapeJsonValue(News_Class_Name) + "\",\"Views\":\"" + c.Views + "\",\"Author_Name\":\"" + EscapeJsonValue(HttpContext.Current.Server.HtmlEncode(Author_Name)) + "\",\"count\":\"" + count + "\",\"Create_Time\":\""
                                + c.Create_Time + "\",\"tu\":\"" + tu + "\",\"good\":\"" + good + "\",\"pagecount\":\"" + pagecount + "\"},";
                        }
                    }
                    else
                    {
                        // Every match is enumerated here, and pagecount is written as the constant
                        // 1.
                        foreach (var c in query)
                        {
                            string News_Class_Name = objDB.Auto_News_Classs.Where(k => k.News_Class_ID == c.News_Class_ID)
                                .Select(k => new
                                {
                                    News_Class_Name = k.News_Class_Name
                                }).FirstOrDefault().News_Class_Name;

                            string good = "0";
                            if (c.If_Good)
                            {
                                good = "1";
                            }
                            string tu = "0";
                            if (c.Pic_Path != "")
                            {
                                tu = "1";
                            }
                            //获取作者名字
                            string Author_Name = "";
                            var query1 = objDB.Auto_Company_Infos.Where(m => m.User_ID == c.User_ID)
                                .Select(m => new
                                {
                                    Company_Short_Name = m.Company_Short_Name
                                });
                            if (query1.FirstOrDefault() != null)
                            {
                                Author_Name = query1.FirstOrDefault().Company_Short_Name;
                            }
                            //处理新闻链接
                            string Link = "";
                            // Same link rules as the paged branch: class 14 items link to the
                            // company site, others use the stored link.
                            if (c.News_Class_Pid != 14)
                            {
                                Link = c.Link;
                            }
                            else
                            {
                                string domain = "";
                                var A = objDB.Auto_News_Companys.Where(d => d.News_ID == c.News_ID).FirstOrDefault();
                                int User_ID = A.Company_ID;
                                var B = objDB.Auto_Company_Infos.Where(s => s.User_ID == User_ID).FirstOrDefault();
                                if (B.Theme_ID != 4)
                                {
                                    if (Auto_Sys_Configs.If_Domain)
                                    {
                                        domain = Auto_Sys_Configs.Site_Domain.Replace("www.", "vip.");
                                    }
                                    else
                                    {
                                        domain = "/vip";
                                    }
                                }
                                else
                                {
                                    if (Auto_Sys_Configs.If_Domain)
                                    {
                                        domain = Auto_Sys_Configs.Site_Domain.Replace("www.", "dealer.");
                                    }
                                    else
                                    {
                                        domain = "/dealer";
                                    }
                                }
                                if (B.If_Open)
                                {
                                    if (B.Theme_ID != 4)
                                    {
                                        domain = B.Erji_Dns + "/vip";
                                    }
                                    else
                                    {
                                        domain = B.Erji_Dns + "/dealer";
                                    }
                                }
                                Link = domain + "/" + User_ID + "/shownews/" + c.News_ID;
                            }
                            // The fields and their order match the paged branch, so the client
                            // reads both the same way.
                            tableList = tableList + "{\"News_ID\":\"" + c.News_ID + "\",\"Item_Name_Chang\":\""
                                 + EscapeJsonValue(HttpContext.Current.Server.HtmlEncode(c.Item_Name_Chang)) + "\",\"Link\":\"" + EscapeJsonValue(HttpContext.Current.Server.HtmlEncode(Link)) + "\",\"News_Class_Name\":\"" + EscapeJsonValue(News_Class_Name) + "\",\"Views\":\"" + c.Views + "\",\"Author_Name\":\"" + EscapeJsonValue(HttpContext.Current.Server.HtmlEncode(Author_Name)) + "\",\"count\":\"" + count + "\",\"Create_Time\":\""
                                + c.Create_Time + "\",\"tu\":\"" + tu + "\",\"good\":\"" + good + "\",\"pagecount\":\"" + 1 + "\"},";
                        }
                    }
                    // Removes the comma left by the last object before the array is closed.
                    if (tableList.EndsWith(",")) { tableList = tableList.Substring(0, tableList.Length - 1); }
                    tableList = tableList + "]";
                }
                else
                {
                    // With no matches, a single object carrying pagecount "0" is returned instead
                    // of an empty array.
                    tableList = "[{\"pagecount\":\"0\"}]";
                }
                return tableList;
        }

        /// <summary>
        /// Escapes a string for use inside an existing pair of JSON quotes. JsonConvert.ToString
        /// returns a quoted JSON literal, and the outer quote characters are cut off, leaving only
        /// the escaped content. A null value becomes an empty string.
        /// </summary>
        private static string EscapeJsonValue(string value)
        {
            string quoted = JsonConvert.ToString(value ?? "");
            return quoted.Substring(1, quoted.Length - 2);
        }
    }
}
