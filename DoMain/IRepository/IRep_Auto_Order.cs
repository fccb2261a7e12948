/*
 * Declares the order contract: add, assign or take a company for an order, paged admin and dealer
 * listings returned as strings, counts by user, month or date range, and existence checks.
 * Dealer-side methods act on one order by ID or by entity.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Order
    {
		bool Add(Auto_Order auto);

        bool Update_Company_ID(int Order_ID, int Company_ID);

        string Sele_Admin(int pageindex, int state);

        bool Dele(string []ID);

        /// <summary>
        /// 搜索管理
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="state"></param>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        string Sele_Admin_Search(int pageindex, int state, int brand_ID);

        int Get_Count(int user_ID);

        int Get_Count_All(int user_ID);

        Auto_Order Get_Entity(int Order_ID);

        bool Dealer_Cao_Zuo(Auto_Order order);

        bool Dealer_Make(int order_ID);

        List<SelectListItem> Sele_State_Selected(int state);

        int Get_Month_Count(int user_ID);

        int Get_Order_Count(DateTime begin_time, DateTime end_time);

        bool Check_Work_Is_Have(int Work_ID);

        bool Check_Dealer_Is_Have(int user_ID);

        /// <summary>
        /// The dealer listing filters on state, a date range and car, order, worker, user and brand
        /// IDs at once; every argument is required.
        /// </summary>
        string Sele_Admin_Dealer(int state, int pageindex, DateTime begintime, DateTime endtime, int car_ID, int order_ID, int worker_ID, int user_ID, int brand_ID);

        string Sele_no_Company_ID_Dealer(int pageindex, int car_ID, int brand_ID);

        /// <summary>
        /// Takes no arguments and returns only a bool.
        /// </summary>
        bool Sele_CarOrder();

        /// <summary>
        /// Takes the same order and company ID pair as Update_Company_ID; both report success as a
        /// bool.
        /// </summary>
        bool qiangdan(int Order_ID,int Company_ID);

        int Get_NoCompanyID_Count();

    }
}
