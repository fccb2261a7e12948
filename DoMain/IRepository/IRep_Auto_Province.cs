/*
 * Declares read-only access to provinces, as a string, as a list of Auto_Province, or as one
 * entity by string ID.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Province
    {
		/// <summary>
		/// Returns the province data as one string, whereas Select_List returns entities.
		/// </summary>
		string Select();

        /// <summary>
        /// 获得省份列表
        /// </summary>
        /// <returns></returns>
        List<Auto_Province> Select_List();

        /// <summary>
        /// 获得省份列表
        /// </summary>
        /// <returns></returns>
        string Sele_Province_List();

        Auto_Province Sele_Entity(string province_ID);
    }
}
