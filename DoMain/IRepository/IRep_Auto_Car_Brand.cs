/*
 * Declares the contract for storing and querying Auto_Car_Brand records: add, update, delete and
 * bulk add, plus lookups keyed by a brand ID, a parent pid, a price range, a grade or a count. The
 * same data comes back in several shapes: entity lists, a single entity, List<SelectListItem> for
 * MVC drop-downs, strings, and one IQueryable. A caller therefore picks a method by the shape it
 * needs. The interface itself fixes no order in which these calls must be made.
 */
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Car_Brand
    {
        bool Cai_Ji_Update_Entity(Auto_Car_Brand entity);
        List<int> Get_All_Brand_ID();
        List<string> Sele_Orderby_Zimu_All();
        List<string> Sele_Orderby_Zimu();
        bool Update_Brand_Image_Url();
        /// <summary>
        /// Add and Update return an int, while Dele returns a bool. The signature does not say what
        /// the int holds, so read the implementation before treating it as a key or a row count.
        /// </summary>
        int Add(Models.Auto_Car_Brand entity);
        int Update(Models.Auto_Car_Brand entity);
        bool Dele(int brand_ID);
        /// <summary>
        /// Each SelectListItem carries Text, Value and a Selected flag, so these results can be
        /// bound straight to an MVC drop-down helper without further mapping.
        /// </summary>
        List<SelectListItem> Sele_Brand_first();
        string Sele_brand_group();
        string Sele_Car_Price_All(int brand_ID);
        string Sele_Car_Price_All_2car(int brand_ID);
        List<SelectListItem> Sele_Brand_first_Make_true();
        List<Auto_Car_Brand> Sele_Brand_First_All();
        List<Auto_Car_Brand> Sele_Brand_Seconde_byID(int brand_id);
        List<Auto_Car_Brand> Sele_Brand_Third_byID(int brand_ID);
        Auto_Car_Brand Sele_Brand_byID(int brandid);
        List<SelectListItem> Sele_Brand_first_Selected(int pid);
        List<SelectListItem> Sele_Brand_List_Third(int brand_ID);
        string Sele_brand_group_selected(int pid);
        string Sele_Brand_Third_html(int brand_ID);
        int Brand_count(int brand_type);
        string Sele_Brand_Third_html_No_Select(int brand_ID);
        string Sele_Brand_Forth_No_Select(int brand_ID);
        string Sele_Brand_Second_selected_group(int pid, int xilie);
        List<SelectListItem> Sele_Brand_Forth_Select(int pid, int carid);
        string Sele_Brand_Check();
        Auto_Car_Brand Sele_Brand_Pid_By_ID(int brand_ID);
        string Sele_brand_group_other();
        string Sele_Brand_Seconde_bya_brand_ID(int brand_id);
        string Sele_Car_Price(int brand_ID);
        string Sele_Car_Forth(int Pid);
        string Sele_Brand_Seconde_bya_brand_ID_Selected(int brand_id, int Pid);
        string Sele_Car_Forth_BM(int Pid);
        string Sele_Brand_Seconde_bya_brand_ID_Make(int brand_id);
        List<SelectListItem> Sele_Brand_Dealer_Selected(int user_ID);
        string Sele_Car_Dealer_Selected(int user_ID,int Pid);
        List<SelectListItem> Sele_Brand_Forth_Selected(int pid, int car_ID);
        List<SelectListItem> Sele_Brand_NO_Forth_Selected(int pid);
        string Sele_Dealer_Car_Price(int pageindex, int brand_ID);
        string Sele_Company_Brand(int user_ID);
        string Sele_Car_Forth_Make(int Pid);
        Auto_Car_Brand Sele_Brand_Pid(int brand_ID);
        /// <summary>
        /// Both price bounds are doubles, and the signature sets no order between them, so passing
        /// begin_price above end_price yields whatever the implementation does with an inverted
        /// range.
        /// </summary>
        List<Auto_Car_Brand> Sele_Brand_Price(double begin_price, double end_price);
        /// <summary>
        /// Every filter here is a string, Pid included, whereas the other lookups take int IDs. The
        /// caller passes raw text and the implementation decides how to read it.
        /// </summary>
        string Search_Brand(string Pid, string price, string car_Type);
        List<Auto_Car_Brand> Sele_Brand_Grade(string grade_ID);
        List<Auto_Car_Brand> Sele_Brand_pinying(string grade_ID);
        string Sele_Brand_Seconde_bya_brand_ID_pp(int brand_id);
        string Sele_Brand_Third_html_zc(int brand_ID);
        List<Auto_Car_Brand> Select_The_Same_Of_Pid_Of_Brand(int pid, int brand_ID);
        List<string> Sele_Brand_pp_2car();
        List<string> Sele_Brand_pp_2carBrand_ID();
        List<Auto_Car_Brand> Sele_The_Same_Price_By_Pid(int car_ID, int count);
        List<Auto_Car_Brand> Sele_If_Good(int if_good, int count);
        List<Auto_Car_Brand> Sele_Hot_Brand(int count);
        List<Auto_Car_Brand> Sele_The_Same_Grade(string grade_ID, int count);
        List<Auto_Car_Brand> Sele_Hot_Brand_Orderby_Rank(int count,int grade);
        string Make_Pk_Car_Brand();
        List<Auto_Car_Brand> Brand_Pin_Yin_PP(string Brand_Pin_Yin);
        /// <summary>
        /// Returning IQueryable defers the query: nothing runs until the caller enumerates it. Any
        /// Where, OrderBy or Take the caller adds becomes part of the same query, and the source it
        /// was built on must still be usable at enumeration.
        /// </summary>
        IQueryable<Auto_Car_Brand> Sele_Brand_Good(int count, string grade);
        /// <summary>
        /// Brand IDs arrive here as a string array, unlike the int brand_ID the single-item lookups
        /// take.
        /// </summary>
        List<Auto_Car_Brand> Sele_Brand_Che_Zhan(string[] brand_IDs);
        Auto_Car_Brand Get_Entity(int brand_ID);
        bool Update_Brand_Views(int brand_ID);
        string Sele_driver_Brand(int user_ID);
        List<SelectListItem> Sele_I_Tg_Brand();
        string Sele_Brand_Third_html_index(int brand_ID);
        string Sele_Brand_Third_html_index_2s(int brand_ID);
        bool Check_Have_Car_ID(int brand_ID);
        /// <summary>
        /// A single bool covers the whole list, so on false the caller cannot tell from the result
        /// which entries were stored.
        /// </summary>
        bool AddList(List<Auto_Car_Brand> list);
        int Get_All_Count();
        string Sele_tg_Brand(string strBrand);
        List<Auto_Car_Brand> Sele_pid_Brand_Pin_Yin();
        string Sele_driver_Brand_selected(int user_ID, int carID);
        string Sele_Car_Tg_Brand(int Tg_ID);
        List<Auto_Car_Brand> Sele_All();
        List<Auto_Car_Brand> Sele_Third_All_Brand();
        List<Auto_Car_Brand> Sele_First_All_Brand();
        int Sele_Brand_Photo_Count(int brand_ID);
    }
}
