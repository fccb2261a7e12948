/*
 * Declares the contract for Auto_Company_Message records: add, batch delete, and paged admin,
 * search and dealer views as strings. It also covers several counts and paged entity lists by
 * company or brand.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Company_Message
    {
        bool Add(Auto_Company_Message message);
        bool Dele(string[] str_ID);
        string Sele_Admin(int pageindex,int state);
        string Search(int pageindex, string searche_name);

        int Get_Count(int user_ID);
        int Get_Count_All(int user_ID);
        /// <summary>
        /// brand_ID is a string here, while list_Company_List and Get_Count_By_Brand_ID take it as
        /// an int.
        /// </summary>
        string Sele_Admin_Dealer(int pageindex, int state, int user_ID, DateTime begintime, DateTime endtime, string brand_ID);
        Auto_Company_Message Get_Entity(int message_ID);
        bool caozuo(Auto_Company_Message message);

        int Get_Count_Month(int user_ID);

        bool Check_Dealer_Is_Have(int user_ID);

        List<Auto_Company_Message> Dealer_Message(int company_ID,int page);

        int Dealer_Message_Count(int company_ID);

        int Get_Company_Message_Count(DateTime begin_time, DateTime end_time);

        List<Auto_Company_Message> Get_Entity_List(int company_ID, int count);

        int Get_Pages(int company_ID);

        /// <summary>
        /// Two int parameters follow brand_ID, with count before pageindex, so swapped values still
        /// compile.
        /// </summary>
        List<Auto_Company_Message> list_Company_List(int brand_ID, int count, int pageindex);

        int Get_Count_By_Brand_ID(int brand_ID); 
        /// <summary>
        /// Takes the same filters as Sele_Admin_Dealer, minus brand_ID.
        /// </summary>
        string Sele_Admin_biz(int pageindex, int state, int user_ID, DateTime begintime, DateTime endtime);
    }
}
