/*
 * Declares the contract for Auto_Driver records: add, batch delete, paged admin and dealer views
 * as strings, dealer actions, several counts, and bool checks by worker or dealer.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Driver
    {
        bool Add(Auto_Driver entity);
        bool Dele(string[] Driver_ID);
        string Sele_Admin(int state, int pageindex);
        /// <summary>
        /// Nine filters are passed by position, seven of them int, so argument order needs care at
        /// call sites.
        /// </summary>
        string Sele_Admin_Dealer(int state, int pageindex, DateTime begintime, DateTime endtime, int car_ID, int bm_ID, int worker_ID,int user_ID,int brand_ID);
        /// <summary>
        /// Counts the test drives of the dealer whose Company_ID is given.
        /// </summary>
        int Get_Count(int user_ID);
        Auto_Driver Get_Entity_user_ID(int Driver_ID);
        List<SelectListItem> Sele_State_Selected(int state);
        bool Dealer_Cao_Zuo(Auto_Driver driver);
        bool Dealer_Make(int driver_ID);
        int Get_month_Count(int user_ID);
        string Sele_Admin_Search(int state,  int pageindex, int brand_ID);
        int Get_Dealer_Count(int user_ID);

        bool Check_Work_Is_Have(int Work_ID);

        bool Check_Dealer_Is_Have(int user_ID);

        /// <summary>
        /// Counts over a DateTime range, unlike the per-dealer counts above, which take only an ID.
        /// </summary>
        int Get_Driver_Count(DateTime begin_time, DateTime end_time);
    }
}
