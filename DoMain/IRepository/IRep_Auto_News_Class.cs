/*
 * Declares the contract for news classes: CRUD by class ID, lookups, admin and type listings
 * returned as strings, and SelectListItem lists from System.Web.Mvc for drop-downs. Several
 * selectors take a Pid or a type string to limit the classes they return, and the Selected
 * variants also take the ID to preselect.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_News_Class
    {
        bool Add(Auto_News_Class n);

        bool Update(Auto_News_Class n);

        bool Dele(int news_class_ID);

        Auto_News_Class Sele_News_Class_By_ID(int news_class_ID);

        /// <summary>
        /// SelectListItem ties this contract to System.Web.Mvc; the items feed drop-down lists.
        /// </summary>
        List<SelectListItem> Sele_New_Class_Select();

        /// <summary>
        /// 新闻类型列表
        /// </summary>
        /// <returns>字符串</returns>
        string Sele_News_Class_Admin();

        List<SelectListItem> Sele_New_Class_Selected(int Pid);

        List<SelectListItem> Sele_Template_Type_Selected(string Template_Type);

        /// <summary>
        /// Returns a bool for one class ID; it sits beside Dele, so callers can test a class before
        /// deleting it.
        /// </summary>
        bool Check_Children(int news_class_ID);

        /// <summary>
        /// Takes class IDs and ranks as two string arrays in one call.
        /// </summary>
        bool Update_Rank(string[] news_class_id, string[] rank);

        string Sele_News_Class();

        string Sele_News_Class_type(string type); 
        
        string Sele_News_Class_type_All(string type);

        string Sele_News_Class_type_Selected(string type, int news_class_ID);

        List<SelectListItem> Sele_Dealer_News_Class(int pid);

        List<SelectListItem> Sele_Dealer_News_Class_Selected(int pid, int news_class_ID);

        /// <summary>
        /// 得到文章类型
        /// </summary>
        /// <returns></returns>
        List<Auto_News_Class> Sele_News_Class_By_ID();

        List<Auto_News_Class> Sele_Auto_News_Class_Pid(int Pid);

        List<Auto_News_Class> Sele_Auto_News_Class_Rank(int Pid);

        string Sele_Company_News_Class_type(string type);

        List<SelectListItem> Sele_Biz_News_Class_Selected(int pid, int news_class_ID);
    }
}
