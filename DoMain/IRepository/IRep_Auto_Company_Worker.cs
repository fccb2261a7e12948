/*
 * Declares the contract for Auto_Company_Worker records: add, update, delete, a paged admin
 * string, a lookup by ID, and lists for one company.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Company_Worker
    {
        bool Add(Auto_Company_Worker worker);
        bool Update(Auto_Company_Worker worker);
        bool Dele(int work_ID);
        string Sele_Admin(int pageindex,int user_ID);
        Auto_Company_Worker Get_Entity(int Worker_ID);
        List<SelectListItem> Sele_User_Worker(int user_ID);
        /// <summary>
        /// Takes a work_ID in addition to the user_ID that Sele_User_Worker takes.
        /// </summary>
        List<SelectListItem> Sele_User_Worker_selected(int user_ID,int work_ID);

        List<Auto_Company_Worker> Get_List_By_ID(int company_ID);
    }
}
