/*
 * Declares the contract for Auto_Car_Tg records: add, update and delete, lookups by ID or company,
 * a paged admin string, a count over a DateTime range and a list capped by a count.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Car_Tg
    {
        bool Add(Models.Auto_Car_Tg t);
        bool Update(Models.Auto_Car_Tg t);
        bool Dele(int Tg_ID);
        string Sele_Brand(int company_ID);
        Auto_Car_Tg Sele_entity(int tg_ID);
        /// <summary>
        /// Takes a bool and returns SelectListItem entries for an MVC drop-down.
        /// </summary>
        List<SelectListItem> Sele_Is_Post(bool sucess);
        string Sele_Admin(int type,int pageindex);
        bool Check_Dealer_Is_Have(int user_ID);

        int Get_Car_Tg_Count(DateTime begin_time, DateTime end_time);
        List<Auto_Car_Tg> Auto_Car_Tg_list(int count);
        string Sele_Auto_Car_Tg_By_Pid_tg_ID(int Pid,int tg_ID);
    }
}
