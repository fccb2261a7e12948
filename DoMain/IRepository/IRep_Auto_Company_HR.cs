/*
 * Declares the contract for Auto_Company_HR records: add, update, delete, a batch update over
 * string IDs, paged admin strings, and lists by user ID or count.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Company_HR
    {
        bool Add(Auto_Company_HR hr);
        bool Update(Auto_Company_HR hr);
        string Sele_Admin(int pageindex,int user_ID);
        bool Dele(int ID);
        Auto_Company_HR Get_By_ID(int hr_ID);
        bool Update_All(string[] str_ID);
        /// <summary>
        /// Takes an Auto_Company_Info, not the Auto_Company_HR that Add and Update take.
        /// </summary>
        bool Update_Hr(Auto_Company_Info info);
        int Get_Hr_No();
        string Sele_Admin_All(int pageindex,int end);
        List<Auto_Company_HR> Get_List(int User_ID);

        List<Auto_Company_HR> Sele_To_List(int count);
    }
}
