/*
 * Keeps a daily view counter per company, one row per company and creation day with its Views
 * total, all through one database context created with the repository. Check_Time counts the
 * company's rows dated today. When it returns zero a new row is inserted with Add; otherwise
 * Update increments the newest row. The other two methods read the rows back over the last 30
 * days, either summed into one total or as a JSON list of day and views pairs.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using System.Web.Mvc;
using DoMain.IRepository;
using System.Web.Security;
using Newtonsoft.Json;
using System.Web.Script.Serialization;

namespace DoMain.Repository
{
    /// <summary>
    /// 企业浏览量类
    /// </summary>
    public class Rep_Auto_Company_View : IRep_Auto_Company_View
    {
        #region "方法"
        /// <summary>
        /// 数据链接
        /// </summary>
        private DoMain.DB_Context.Soltato_DB objDB = new DoMain.DB_Context.Soltato_DB();
        /// <summary>
        /// 方法：添加浏览
        /// </summary>
        /// <returns></returns>
        public bool Add(Auto_Company_View views)
        {
            // Adding the row and marking it Added inserts it; the result is true when SaveChanges
            // reports at least one written row.
            objDB.Auto_Company_Views.Add(views);
            objDB.Entry(views).State = System.Data.Entity.EntityState.Added;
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
        /// 添加浏览次数
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public bool Update(int user_ID)
        {
 
            // Takes the company's newest row, which is today's once Check_Time has found one.
            // Throws InvalidOperationException when the company has no row.
            var aviewcount = objDB.Auto_Company_Views.Where(C => C.Company_ID == user_ID).OrderByDescending(C => C.Create_Time).First();
            aviewcount.Views += 1;
            objDB.Auto_Company_Views.Add(aviewcount);
            
            // The row is already tracked from the query, so marking it Modified makes SaveChanges
            // write all its columns, including the incremented Views.
            objDB.Entry(aviewcount).State = System.Data.Entity.EntityState.Modified;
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
        /// 判断今天是否新增
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public int Check_Time(int user_ID)
        {
            DateTime nowtime = DateTime.Now.ToLocalTime();
            DateTime today = nowtime.Date;
            DateTime tomorrow = today.AddDays(1);
            // The half-open range from today's midnight to tomorrow's selects only rows created on
            // the current local date, so a row stamped at midnight of the next day does not count.
            var query = objDB.Auto_Company_Views.Where(C => C.Create_Time >= today && C.Create_Time < tomorrow).Where(C => C.Company_ID == user_ID);
            return query.Count();
        }
        /// <summary>
        /// 获取最近一月的累计浏览量
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public int Get_Dealer_Count_Month(int user_ID)
        {
            DateTime nowtime = DateTime.Now.ToLocalTime();
            // The window starts exactly 30 days before now with the time of day kept, so at 15:00
            // a row created 30 days ago at 09:00 is left out; the end bound includes now.
            DateTime month = nowtime.AddDays(-30);
            var query = objDB.Auto_Company_Views.Where(C => C.Company_ID == user_ID).Where(C => C.Create_Time >= month).Where(C => C.Create_Time <= nowtime);
            int viewcount = 0;
            // Views are summed in memory over the matching rows, so rows with 3, 5 and 2 views
            // give 10, and no rows give 0.
            foreach (var item in query)
            {
                viewcount += item.Views;
            }
            return viewcount;
        }
        /// <summary>
        /// 最近三十天的每日浏览
        /// </summary>
        /// <returns></returns>
        public string Sele_Company_View_List(int Company_ID)
        {
            DateTime nowtime = DateTime.Now.ToLocalTime();
            DateTime month = nowtime.AddDays(-30);
            // Unlike Get_Dealer_Count_Month, the upper bound here is strict, so a row stamped
            // exactly at now is excluded.
            var query = from c in objDB.Auto_Company_Views
                        where c.Company_ID == Company_ID && c.Create_Time >= month && c.Create_Time < nowtime  //查询过去30天和今天
                        select c;
            query = query.OrderBy(c => c.Create_Time);
            // AsEnumerable moves the projection into memory because LINQ to Entities cannot
            // translate a constructor with arguments. Only the day of the month is kept. Json.NET
            // writes each tuple as an object with Item1 (day) and Item2 (views). The Create_Time
            // ordering keeps the days chronological across a month boundary, for example 30, 31,
            // 1.
            var q1 = query.AsEnumerable().Select(c => new Tuple<int, int>(
                                            c.Create_Time.Day,
                                            c.Views
                ));
            List<Tuple<int, int>> entity = q1.ToList();
            return JsonConvert.SerializeObject(entity);
        }

        #endregion
    }
}
