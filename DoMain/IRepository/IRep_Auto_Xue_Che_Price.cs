/*
 * Declares the lesson price contract: CRUD, paged listings and search as strings, counts, and
 * batch flag setters. Several setters take a bool plus string IDs, so one call both chooses the
 * direction and covers many prices.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Xue_Che_Price
    {
        bool Add(Auto_Xue_Che_Price price);

        /// <summary>
        /// Deletion takes IDs as strings.
        /// </summary>
        bool Dele(string[] str_ID);

        string Sele_Admin(int pageindex, string type, string area_id, int state, int rank);

        bool Teacher_Dele(int teacher_ID);

        /// <summary>
        /// 取得当前teacher的所有价格
        /// </summary>
        /// <param name="teacher_ID"></param>
        /// <returns></returns>
        List<Auto_Xue_Che_Price> Sele_Price(int teacher_ID);

        bool Update_All_Time(string[] price_ID);

        /// <summary>
        /// 获得rank
        /// </summary>
        /// <returns></returns>
        int Get_Top();

        /// <summary>
        /// The bool chooses set or clear for all given IDs; Post and Top follow the same pattern.
        /// </summary>
        bool Good(bool p, string[] str_ID);

        int Get_Good();

        int Get_No_Post();

        int Get_Count();

        bool Post(bool p, string[] str_ID);

        bool Top(bool p, string[] str_ID);

        string Sele_Lession_Admin(int pageindex,int Teacher_ID);

        string Sele_Search(int pageindex, string search_name);

        Auto_Xue_Che_Price Get_Entity(int price_ID);

        bool Update(Auto_Xue_Che_Price p);

        List<SelectListItem> Sele_Lession_Selected(int class_ID);

       string Sele_Lession_string();

        /// <summary>
        /// Acts on a single price by ID.
        /// </summary>
        bool Update_Count(int price_ID);

        int Sele_Price_All_Views(int teacher_ID);

        /// <summary>
        /// Scoped by both teacher and company ID.
        /// </summary>
        bool Update_If_Post(bool b, int teacher_ID,int company_ID);

        bool Set_Top_State(Auto_Xue_Che_Price p);
    }
}
