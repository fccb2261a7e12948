/*
 * Builds parts of a monthly report: a day list for a month, one HTML table row per user with that
 * user's posted news count for a given month and year, and month and year dropdown items. Each
 * method first looks in DataCache under a key built from its arguments. On a miss it computes the
 * result and stores it with a six-hour sliding expiry. A result therefore refreshes only after six
 * hours without reads, or after its entry is removed. Report rows are read through the Soltato_DB
 * context the instance holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DoMain.IRepository;
using DoMain.DB_Context;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.Repository
{
    public class Rep_News_Analyze : IRep_News_Analyze
    {
        #region 获取当前月的天数
        /// <summary>
        /// 获取当前月的天数数组
        /// </summary>
        /// <returns></returns>
        public string Get_Days_By_Month(int month)
        {
            if (DataCache.Exists("Rep_News_Analyze_Get_Days_By_Month_" + month.ToString()))
            {
                return DataCache.GetCache("Rep_News_Analyze_Get_Days_By_Month_" + month.ToString()).ToString();
            }
            else
            {
                // The day count comes from the month argument in the current year; for a 30-day
                // month this yields "[1,2,...,30]".
                int days = DateTime.DaysInMonth(DateTime.Now.Year, month);
                string strid = "[";
                for (int i = 1; i <= days; i++)
                {
                    strid += i.ToString() + ",";
                }
                // Drops the last comma; a month has at least 28 days, so there is always one.
                strid = strid.Substring(0, strid.Length - 1);
                strid += "]";
                // Sliding six hours: each read within that time keeps the entry alive.
                DataCache.SetCache("Rep_News_Analyze_Get_Days_By_Month_" + month.ToString(), strid,System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromHours(6));

                return strid;
            }
        }
        #endregion
         /// <summary>
         /// One context per repository instance, shared by every get_data call on it.
         /// </summary>
         Soltato_DB objdb = new Soltato_DB();
        #region  获取报表数据
        /// <summary>
        /// 获取报表数据
        /// </summary>
        /// <param name="month">月份</param>
        /// <param name="year">年</param>
        /// <returns>数据集合</returns>
        public string get_data(int month, int year)
        {
            // The key holds both month and year, so each month of each year is cached separately.
            if (DataCache.Exists("Rep_News_Analyze_get_data_"+month.ToString()+"_"+year.ToString()))
            {
                return DataCache.GetCache("Rep_News_Analyze_get_data_" + month.ToString() + "_" + year.ToString()).ToString();
            }
            else
            {
                 // Every user gets a row, including users with no matching posts that month, whose
                 // count shows as 0.
                 List<Auto_User> listA = objdb.Auto_Users.ToList();



                 System.Text.StringBuilder strData = new System.Text.StringBuilder();

                 foreach (var u in listA)
                {
                    // Counts only news by this user created in the given year and month, with
                    // If_Post true and News_Class_Pid other than 14. The query runs once per user
                    // when Count is read below.
                    var listTitle = objdb.Auto_Newss.Where(c => c.Create_Time.Year == year && c.Create_Time.Month == month && c.User_ID == u.User_ID && c.If_Post==true&&c.News_Class_Pid!=14);
                    strData.Append("<tr >");
                    // User_Name is HTML-encoded before it is written into the HTML.
                    strData.Append("<td style=\"text-align:left; padding-left:8px;\">" + System.Web.HttpUtility.HtmlEncode(u.User_Name) + "</td>");
                    strData.Append("<td>" +listTitle.Count()+ "</td></tr>");
                }
                // New posts appear in the report only after this cached string expires or is
                // removed.
                DataCache.SetCache("Rep_News_Analyze_get_data_" + month.ToString() + "_" + year.ToString(), strData.ToString(), System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromHours(6));

                return strData.ToString();
            }
        }
        #endregion

        #region 获取月份下拉框
        /// <summary>
        /// 获取月份下拉框
        /// </summary>
        /// <param name="month">月份</param>
        /// <returns>返回下拉框list</returns>
        public List<SelectListItem> get_month(int month)
        {
            if (DataCache.Exists("Rep_News_Analyze_get_month_" + month.ToString()))
            {
                // Returns the cached list object itself, so a change one caller makes to an item
                // is seen by later callers.
                return (List<SelectListItem>)DataCache.GetCache("Rep_News_Analyze_get_month_" + month.ToString());
            }
            else
            {
                List<SelectListItem> list = new List<SelectListItem>();
                // Twelve items with values 1 to 12. Only the item equal to month is selected, so a
                // month outside 1 to 12 selects none.
                for (int i = 1; i <= 12; i++)
                {
                    if (i == month)
                    {
                        SelectListItem item = new SelectListItem();
                        item.Text = i.ToString() + "月份";
                        item.Value = i.ToString();
                        item.Selected = true;
                        list.Add(item);
                    }
                    else
                    {
                        SelectListItem item = new SelectListItem();
                        item.Text = i.ToString() + "月份";
                        item.Value = i.ToString();

                        list.Add(item);
                    }
                }
                DataCache.SetCache("Rep_News_Analyze_get_month_" + month.ToString(), list, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromHours(6));
                return list;
            }
        }
        #endregion
        #region 获取年份下拉框
        /// <summary>
        /// 获取年份下拉框
        /// </summary>
        /// <param name="year">年</param>
        /// <returns>返回下拉框list</returns>
        public List<SelectListItem> get_year(int year)
        {
            if (DataCache.Exists("Rep_News_Analyze_get_year_" + year.ToString()))
            {
                return (List<SelectListItem>)DataCache.GetCache("Rep_News_Analyze_get_year_" + year.ToString());
            }
            else
            {
                List<SelectListItem> list = new List<SelectListItem>();
                List<int> listyear = new List<int>();
                // For the current year Y the items are Y, Y-1 and Y-2, newest first; a year
                // outside these three selects none.
                int time = DateTime.Now.Year;
                for (int i = 0; i > -3; i--)
                {
                    listyear.Add(time + i);
                }
                foreach (int i in listyear)
                {
                    if (i == year)
                    {
                        SelectListItem item = new SelectListItem();
                        item.Text = i.ToString() + "年";
                        item.Value = i.ToString();
                        item.Selected = true;
                        list.Add(item);
                    }
                    else
                    {
                        SelectListItem item = new SelectListItem();
                        item.Text = i.ToString() + "年";
                        item.Value = i.ToString();

                        list.Add(item);
                    }
                }
                // The key holds only the requested year. The listed years come from the clock when
                // the list was built and stay as cached while reads keep the entry alive.
                DataCache.SetCache("Rep_News_Analyze_get_year_" + year.ToString(), list, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromHours(6));
                return list;
            }
        }
        #endregion
    }
}
