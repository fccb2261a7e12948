/*
 * Declares the contract for Auto_Car_Tg_BM records: add, delete, state changes, paged admin and
 * dealer views as strings, counts, and a list by Tg_ID.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Car_Tg_BM
    {
        bool Add(Auto_Car_Tg_BM entity);
        string Sele_Admin(int type, int pageindex);
        /// <summary>
        /// Both arguments are int, with the state first and the record ID second, so swapped
        /// arguments still compile.
        /// </summary>
        bool Update_State(int state, int Tg_bm_ID);
        string Sele_Admin_all(int pageindex);
        bool Dele(int bm_ID);
        int Get_Count(int user_ID);
        Auto_Car_Tg_BM Get_Entity(int bm_ID);
        /// <summary>
        /// Nine filters are passed by position, six of them int; naming the arguments at the call
        /// site guards against a silent mix-up.
        /// </summary>
        string Sele_Admin_Dealer(int  pageindex,int order_ID,int user_ID,int type,DateTime begintime,DateTime endtime,int car_ID,int work_ID,int brand_ID);
        List<SelectListItem> Sele_State_Selected(int  state);
        bool Dealer_Cao_Zuo(Auto_Car_Tg_BM bm);
        bool Dealer_Make(int Bao_Min_ID);
        bool Check_Work_Is_Have(int Work_ID);
        string Sele_Admin_Dao(DateTime time);

        List<Auto_Car_Tg_BM> Auto_Car_Tg_Tg_ID_list(int Tg_ID);
    }
}
