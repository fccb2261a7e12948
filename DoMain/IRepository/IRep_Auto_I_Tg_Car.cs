/*
 * Declares the contract for Auto_I_Tg_Car records: add, update, delete, a batch update over string
 * IDs, a paged admin string, and a SelectListItem list. It also covers lookups by ID, brand, pid
 * or pid2.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_I_Tg_Car
    {
        bool Add(Auto_I_Tg_Car car);
        bool Update(Auto_I_Tg_Car car);
        string Sele_Admin(int pageindex);
        bool Dele(int Tg_ID);
        bool Update_All(string[] str_ID);
        Auto_I_Tg_Car Sele_By_ID(int tg_ID);
        int Get_Count(int brand_ID);
        string Sele_Brand();
        List<SelectListItem> Sele_Tg_Car();
        string Sele_Tg_Car_By_Pid(int Pid);

        List<Auto_I_Tg_Car> Auto_I_Tg_Car_list();

        List<Auto_I_Tg_Car> Auto_I_Tg_Car_pid2(int pid2);

        List<Auto_I_Tg_Car> Auto_I_Tg_Car_Pid(int pid);

        Auto_I_Tg_Car Sele_By_Brand_ID(int Brand_ID);
    }
}
