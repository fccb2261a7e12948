/*
 * Contract for Auto_Can_Shu records, with most lookups keyed by an int brand or car ID. It covers
 * admin pages returned as strings, counts, entity fetches, per-brand lists and dropdown items,
 * text values such as prices, and batch operations over arrays of ID strings.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Can_Shu
    {
        string Sele_Car_Admin(int pageindex);
        int Sele_All_Car_Count();
        /// <summary>
        /// 获取车型数量
        /// </summary>
        int Get_Car_Count(DateTime begin_time, DateTime end_time);
        Auto_Can_Shu Sele_Canshu_Entity(int brand_ID);
        string Sele_Car_Admin_By_Car_ID(int Pid,int pageindex);
        /// <summary>
        /// Writes the one ting_chan value to every ID in the array.
        /// </summary>
        bool Ting_Chan(string[] ID, bool ting_chan);
        Auto_Can_Shu Get_Entity(int car_ID);
        List<Auto_Can_Shu> Get_List(int brand_ID);
        string Get_Factory_Price(int pid);
        string Sele_Dealer_Entity(int brand_ID);
        string Sele_Pai_Liang(int brand_ID);
        Auto_Can_Shu Sele_top1(int brand_ID);
        List<Auto_Can_Shu> Sele_Car_Can_Shu_No(int brand_ID);
        List<int> Sele_Photo_By_Type_No(int Brand_ID);
        List<Auto_Can_Shu> Get_List_config(int brand_ID);
        List<Auto_Can_Shu> Sele_Can_Shu_By_List(string[] car_IDs);
        string Get_Grade(string grade_ID);
        List<SelectListItem> Sele_Car_By_Brand_ID(int brand_ID);
        int Sele_Identity_ID();
        List<Auto_Can_Shu> Get_List_dealer(int brand_ID);
        bool Update(Auto_Can_Shu canshu);
        /// <summary>
        /// A batch delete that returns a string, whereas Caiji_Dele removes one car and returns a
        /// bool.
        /// </summary>
        string Dele(string[] car_ID);
        bool Caiji_Dele(int car_ID);

        bool Check_Car_No_IS_Same();

        Auto_Can_Shu Sele_Entity(int car_ID);
    }
}
