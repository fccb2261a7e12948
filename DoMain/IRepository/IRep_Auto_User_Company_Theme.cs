/*
 * Declares the company theme contract: CRUD by theme ID, a paged string listing, SelectListItem
 * lists by parent or type, ranking, and a string lookup by parent ID.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_User_Company_Theme
    {
        bool Add(Auto_User_Company_Theme entity);

        /// <summary>
        /// Spelled Upate; calls must use that spelling.
        /// </summary>
        bool Upate(Auto_User_Company_Theme entity);

        bool Dele(int Theme_ID);

        string Sele_Theme_Admin(int pageindex);

        /// <summary>
        /// Filters by a parent ID; Sele_List_User_Selected takes the same parameter.
        /// </summary>
        List<SelectListItem> Sele_list(int Pid);
        List<SelectListItem> Sele_List_User_Type();
        Auto_User_Company_Theme Sele_Only_By_ID(int theme_ID);

        List<SelectListItem> Sele_List_User_Selected(int Pid);

        /// <summary>
        /// Theme IDs and ranks come as two string arrays.
        /// </summary>
        bool Update_Rank(string[] theme_ID, string[] rank);

        /// <summary>
        /// 得到当前菜单下面的父菜单菜单
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        string Get_Json_by_Pid(int pid);


        List<SelectListItem> Sele_list_Company_Theme(int themeid);
        
    }
}
