/*
 * Builds a JSON array string of news items for an admin listing: items are filtered by type,
 * state, class, date range and title text, sorted newest first and cut into pages of fifteen.
 * Sele_Admin composes one LINQ query over objDB.Auto_Newss and counts it. For each item it emits,
 * it then looks up the class name in Auto_News_Classs and the submitter's name in Auto_Users. Text
 * fields go through HttpContext.Current.Server.HtmlEncode, so the method needs a current web
 * request. Every emitted object repeats the total count and the page count, and an empty result
 * gives a single object whose pagecount is "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DoMain.IRepository;
using System.Web;
using System.Linq.Expressions;
using DoMain.Models;

namespace DoMain.Repository
{
    /// <summary>
    /// 资讯操作类
    /// </summary>
    public partial class Rep_Auto_News : DoMain.IRepository.IRep_Auto_News
    {
        /// <summary>
        /// 后台查看资讯
        /// </summary>
        public string Sele_Admin(int state,int news_class_ID, DateTime begin_time, DateTime end_time, string itemname,string news_type, int pageindex)
        {

            //条数
            int pagenumber;
            pagenumber = 0;
            // Rows to skip: page 1 skips none, and page 3 skips (3-1)*15 = 30.
            if (pageindex != 1)
            {
                pagenumber = (pageindex - 1)*15;
            }

           // Projects only the columns the JSON needs, and drops rows whose News_Class_Pid is 14
           // or whose type differs from news_type.
           var Ser =
               from c in this.objDB.Auto_Newss
               where c.News_type == news_type && c.News_Class_Pid != 14
               select new 
               {
                   c.News_ID,
                   c.Create_Time,
                   c.If_Good,
                   c.If_Post,
                   c.News_Class_ID,
                   c.Item_Name_Chang,
                   c.User_ID,
                   c.Pic_Path,
                   c.Link,
                   c.If_Link,
                   c.Link_Url,
                   c.Views
               };

               // Sorting comes first; the Where calls below only narrow this query, so Skip/Take
               // later pages through newest-first rows.
               Ser = Ser.OrderByDescending(ID => ID.Create_Time);
               //已精
               if (state == 2)
               {
                   // State 2 keeps featured items and state 3 keeps unposted ones; any other value
                   // adds no state filter.
                   Ser = Ser.Where(ID => ID.If_Good == true);
               }
               else if (state == 3)
               {
                   Ser = Ser.Where(ID => ID.If_Post == false);
               }
               // A class ID of 0 means all classes.
               if (news_class_ID != 0)
               {
                   Ser = Ser.Where(ID => ID.News_Class_ID == news_class_ID);
               }
               // The date range applies only when neither bound equals 2001-1-1, so a caller
               // passes that value to leave dates unfiltered.
               if (end_time != Convert.ToDateTime("2001-1-1") && begin_time != Convert.ToDateTime("2001-1-1"))
               {
                   // Moving the end bound one day later lets items created during the end day pass
                   // when end_time is at midnight.
                   end_time = end_time.AddDays(1);
                   Ser = Ser.Where(ID => ID.Create_Time >= begin_time).Where(ID => ID.Create_Time <= end_time);
               }
               // An empty title string means no title filter.
               if (itemname != "")
               {
                   Ser = Ser.Where(ID => ID.Item_Name_Chang.Contains(itemname));
               }
               // Rows with User_ID 0 are excluded from both the count and the listing.
               Ser = Ser.Where(ID => ID.User_ID != 0);


            // Count runs the composed query once; the loops below run it again to fetch rows.
            int count = Ser.Count();
            StringBuilder sb = new StringBuilder();
            if (count > 0)
            {
                sb.Append("[");


                if (count > 15)
                {
                    // Rounds the page count up: 31 / 15 = 2.07 converts to 2 and is raised to 3,
                    // while 44 / 15 = 2.93 converts to 3 and stays 3.
                    double a = Convert.ToDouble(count) / 15.0; int cou = Convert.ToInt32(a);
                    if (a > cou)
                    {
                        cou++;
                    }
                    // Take(15) after Skip yields at most one page.
                    foreach (var c in Ser.Skip(pagenumber).Take(15))
                    {
                        var B = from k in this.objDB.Auto_News_Classs where k.News_Class_ID == c.News_Class_ID select new { k.News_Class_Name };
                        // Takes the first matching class row's name, which is then HTML-encoded
                        // into News_Class_Name.
                        var News_Class_Name = B.FirstOrDefault().News_Class_Name;      //资讯所属栏目

                        // good and tu are "1"/"0" flags for featured and for having a non-empty
                        // picture path.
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

                        //提交者
                        string Author_Name = "";
                        // The author name stays empty when no user row matches.
                        List<Auto_User> user = this.objDB.Auto_Users.Where(C => C.User_ID == c.User_ID).ToList();
                        if (user.Count > 0)
                        {
                            Author_Name = user[0].User_Name;
                        }

                        // Text fields are HTML-encoded, while IDs, views and Create_Time use their
                        // default string form; each object ends with a comma.
                        sb.Append("{\"News_ID\":\"" + c.News_ID + "\",\"Item_Name_Chang\":\"" + HttpContext.Current.Server.HtmlEncode(c.Item_Name_Chang) +"\",\"If_Link\":\"" + c.If_Link + "\",\"Link_Url\":\"" + HttpContext.Current.Server.HtmlEncode(Convert.ToString(c.Link_Url)) + "\",\"Link\":\"" + HttpContext.Current.Server.HtmlEncode(Convert.ToString(c.Link)) + "\",\"News_Class_Name\":\"" + HttpContext.Current.Server.HtmlEncode(News_Class_Name) + "\",\"Views\":\"" + c.Views + "\",\"Author_Name\":\"" + HttpContext.Current.Server.HtmlEncode(Author_Name) + "\",\"count\":\"" + count + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"tu\":\"" + tu + "\",\"good\":\"" + good + "\",\"pagecount\":\"" + cou + "\"},");
                    }
                }
                else
                {
                    // With 15 or fewer matches there is one page, so all rows are emitted and
                    // pageindex is ignored.
                    int cou = 1;
                    foreach (var c in Ser)
                    {
                        var B = from k in this.objDB.Auto_News_Classs where k.News_Class_ID == c.News_Class_ID select new { k.News_Class_Name };
                        var News_Class_Name = B.FirstOrDefault().News_Class_Name;          //资讯所属栏目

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

                        //提交者
                        string Author_Name = "";
                        List<Auto_User> user = this.objDB.Auto_Users.Where(C => C.User_ID == c.User_ID).ToList();
                        if (user.Count > 0)
                        {
                            Author_Name = user[0].User_Name;
                        }

                        // Same object shape as the paged branch, with pagecount 1.
                        sb.Append("{\"News_ID\":\"" + c.News_ID + "\",\"Item_Name_Chang\":\"" + HttpContext.Current.Server.HtmlEncode(c.Item_Name_Chang) + "\",\"If_Link\":\"" + c.If_Link + "\",\"Link_Url\":\"" + HttpContext.Current.Server.HtmlEncode(Convert.ToString(c.Link_Url)) + "\",\"Link\":\"" + HttpContext.Current.Server.HtmlEncode(Convert.ToString(c.Link)) + "\",\"News_Class_Name\":\"" + HttpContext.Current.Server.HtmlEncode(News_Class_Name) + "\",\"Views\":\"" + c.Views + "\",\"Author_Name\":\"" + HttpContext.Current.Server.HtmlEncode(Author_Name) + "\",\"count\":\"" + count + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"tu\":\"" + tu + "\",\"good\":\"" + good + "\",\"pagecount\":\"" + cou + "\"},");
                    }
                }
                // This strips the trailing comma left by the last appended object; a page past
                // the last one appended none.
                if (sb[sb.Length - 1] == ',') { sb = sb.Remove(sb.Length - 1, 1); }
                sb.Append("]");
            }
            else
            {
                sb.Append("[{\"pagecount\":\"0\"}]");
            }
            return sb.ToString();
        }

    }
}
