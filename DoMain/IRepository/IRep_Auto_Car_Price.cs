/*
 * Declares the contract for Auto_Car_Price records: single-row add, update and delete, batch
 * operations over arrays of IDs, paged admin and dealer views returned as strings, and lookups by
 * company, car or brand ID.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Car_Price
    {
        bool Add(Models.Auto_Car_Price entity);
        bool Update(Models.Auto_Car_Price entity);
        bool Dele(int price_ID);
        /// <summary>
        /// The batch methods here and below take IDs as a string array and report one bool for the
        /// whole batch. Dele, by contrast, takes a single int.
        /// </summary>
        bool Add_All(string[] car_ID,bool if_good,int user_ID);
        string Sele_Admin(int sate, int pageindex, string brand_ID);
        bool Post(string[] str_ID, bool post);
        bool Update_Price(string[] str_ID);
        bool Dell_All(string[] str_ID);
        string Sele_Admin_Dealer(int pageindex,string brand_ID,int user_ID);
        Auto_Car_Price Gete_Entity(int price_ID);
        bool Update_Time(string[] pric_ID);
        string Sele_Admin_Dealer_First(int pageindex, int user_ID);
        int Get_All_Count(int user_ID);
        bool Check_Dealer_Is_Have(int user_ID);

        List<Auto_Car_Price> Get_Any_Price(int company_ID,bool if_good,int count);

        string Sele_Dealer_Price_interval(int brand_ID, int company_ID);
        Auto_Car_Price Get_Entity_By_ID(int compay_ID, int car_ID);
        Auto_Car_Price Get_Entity_ID_last(int brand_ID);
    }
}
