/*
 * Contract for Auto_Area data keyed by string city and area IDs: entity lookups and updates, plus
 * the same areas rendered as entity lists, JSON, dropdown items or strings.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Area
    {
        string Sele_city_ID(string areaid);
        List<Auto_Area> Sele_Area(string city_id);
        string Get_Json_Area(string cityid);
        /// <summary>
        /// 下拉列表的区
        /// </summary>
        List<SelectListItem> Sele_Area_List(string cityid);
        /// <summary>
        /// Like Sele_Area_List, but it also takes areaid so that one item can come back selected.
        /// </summary>
        List<SelectListItem> Sele_Area_List_Selected(string cityid, string areaid);
        Auto_Area Get_Entity(string area_ID);
        /// <summary>
        /// Returns an int rather than the bool most writes in these contracts use.
        /// </summary>
        int Update(Auto_Area entity);
        /// <summary>
        /// 后台地区显示
        /// </summary>
        string Sele_Admin(string city_id);
        bool Update_Rank(string[] id);
        string Sele_Area_Select(string city_id);
        List<Auto_Area> Sele_Area_Show(string city_ID);
        List<Auto_Area> Sele_Dealer_By_Area_ID(string city_ID,string car_ID);
    }
}
