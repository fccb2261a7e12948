/*
 * Filters second-hand car records by user and If_Pin_Gu, sorts them by a numbered order code, puts
 * If_Top rows first, and returns one page while reporting the unpaged count through total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;
namespace DoMain.Repository
{
    public partial class Rep_Auto_2car : IRep_Auto_2car
    {
        /// <summary>
        /// 查询二手车列表
        /// </summary>
        public List<Auto_2car> Sele_Table_2car_Company_List(string User_ID, string If_Pin_Gu, string orderby, out int total, int pageindex, int pagesize)
        {
            // Page 1 skips nothing; page 3 with size 10 skips 20 rows.
            int skipNumber = 0;
            if (pageindex != 1)
            {
                skipNumber = (pageindex - 1) * pagesize;
            }
            // The whole table is loaded, so filtering, sorting and paging run in memory.
            List<Auto_2car> entities = objDB.Auto_2cars.ToList();
           
            // "0" means no user filter; any other value must parse as an integer.
            if (User_ID != "0")
            {
                int UserID = Convert.ToInt32(User_ID);
                entities = entities.Where(ID => ID.User_ID == UserID).ToList();
            }

            // "0" disables this filter; other values must read as "True" or "False".
            if (If_Pin_Gu != "0")
            {
                bool IfPinGu = Convert.ToBoolean(If_Pin_Gu);
                entities = entities.Where(ID => ID.If_Pin_Gu == IfPinGu).ToList();
            }
            // Codes 1–4 sort by price ascending, price descending, distance ascending or
            // Che_Pai_Date newest first; other nonzero codes keep the current order.
            if (orderby != "0")
            {
                if (orderby == "1")
                {
                    entities = entities.OrderBy(ID => ID.Price).ToList();
                }
                if (orderby == "2")
                {
                    entities = entities.OrderByDescending(ID => ID.Price).ToList();
                }
                if (orderby == "3")
                {
                    entities = entities.OrderBy(ID => ID.Car_Distance).ToList();
                }
                if (orderby == "4")
                {
                    entities = entities.OrderByDescending(ID => ID.Che_Pai_Date).ToList();
                }
            }
            else
            {
                entities = entities.OrderByDescending(ID => ID.Create_Date).ToList();
            }
            // LINQ sorting is stable, so top rows come first and each group keeps the earlier
            // order.
            entities = entities.OrderByDescending(ID => ID.If_Top).ToList();

            // Counted before paging so callers can work out the page count.
            total = entities.Count;
            entities = entities.Skip(skipNumber).Take(pagesize).ToList();
            return entities;
        }
    }
}
