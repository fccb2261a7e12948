/*
 * Declares the contract for Auto_I_Tg_BM records: add, batch delete, paged admin strings, a count
 * by brand, a count over a DateTime range, and string queries by brand or date.
 */
using System;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_I_Tg_BM
    {
        string Sele_Admin(int pageindex);

        /// <summary>
        /// brand_ID is a string here but an int in Brand_ID_count and Sele_Admin_Brand_dao.
        /// </summary>
        string Sele_Admin_Brand(int pageindex, string brand_ID);
        bool Dele(string[] str_ID);
        bool Add(Auto_I_Tg_BM Tg_BM);

        Auto_I_Tg_BM Get_Entity(int bm_ID);

        int Brand_ID_count(int Brand_ID);

        int Get_Auto_I_Tg_BM_Count(DateTime begin_time, DateTime end_time);

        string Sele_Admin_Brand_dao(int brand_ID);
        string Sele_Admin_Brand_pi_dao(DateTime time);
    }
}
