/*
 * Declares the contract for Auto_Client_Info records: add, update, batch delete, paged admin and
 * dealer views as strings, a filtered search and its list form, a bool check on tel, and a count.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Client_Info
    {
        bool Add(Auto_Client_Info client);
        string Sele_Admin(int pageindex);
        bool Dele_All(string[] str_ID);
        string Sele_Admin_Dealer(int pageindex,int User_ID);
        Auto_Client_Info Get_Entity(int client_ID);
        bool Update(Auto_Client_Info info);
        string Sele_Admin_Search(int pageindex,int User_ID,string name, string tel, DateTime begintime, DateTime endtime);
        /// <summary>
        /// Takes the filters of Sele_Admin_Search without pageindex and returns entities instead of
        /// a string.
        /// </summary>
        List<Auto_Client_Info> Sele_Admin_Search_Export(int User_ID, string name, string tel, DateTime begintime, DateTime endtime);
        bool Check_Tel(string tel);

        int Get_Count(int user_ID);
        string Gex_Sex(bool sex);
    }
}
