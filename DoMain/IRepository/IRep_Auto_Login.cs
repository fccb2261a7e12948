/*
 * Declares the contract for Auto_Login records: add, update and delete, password check and update,
 * Check_Login, and counters for activity and logins. It also declares many string-returning Sele_*
 * and Tel_* helpers that each take a flag or an ID.
 */
using System;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Login
    {
        bool Add(Auto_Login entity);
        bool Dele(int ID);
        string Sele_Admin(int pageindex);
        string Sele_State(int state,int pageindex);
        string Search(string searchname);
        Auto_Login Sele_by_ID(int User_ID);
        string Sele_Vip(bool if_vip);
        string Sele_if_400(bool if_400);
        string Sele_Vip_Begin_Time(bool if_vip, string v);
        string Sele_if_message(bool if_message);
        string Sele_if_top(bool if_top);
        string Sele_If_Post(bool if_post);
        string Sele_Tel_Check(bool tel_check);
        string Sele_Company_Check(bool company_check);
        string Sele_brand_list(string brand_ID);
        bool Update(Auto_Login entity);
        string Sele_Company_List(string company_ID);
        int Sele_ID();
        bool Update_Contect(Auto_Login l);
        bool Check_PassWord(string password, int user_ID);
        bool Update_Password(string password, int user_ID);
        /// <summary>
        /// Takes an Auto_Login and returns one rather than a bool, so the caller receives an entity
        /// back from the check.
        /// </summary>
        Auto_Login Check_Login(Auto_Login login);
        /// <summary>
        /// Tel_400_1, Tel_400_2 and EnterNO_400 each take the if_400 flag alongside a string and
        /// return a string.
        /// </summary>
        string Tel_400_1(bool if_400, string Tel_400_1);
        string Tel_400_2(bool if_400, string Tel_400_2);
        string Sele_Zhuanti_list(string zhuanti_ID);
        string EnterNO_400(bool if_400, string EnterNO_400);

        bool Update_Active_Value(int Company_ID);

        /// <summary>
        /// Takes 2 off the active value, which Update_Active_Value raises by 1.
        /// </summary>
        bool Dele_Active_Value(int Company_ID);
        /// <summary>
        /// Get_Auto_Login_Count is the only member in this interface that takes a DateTime range.
        /// </summary>
        int Get_Auto_Login_Count(DateTime begin_time, DateTime end_time);
        bool Update_Login_Count(int user_ID);
        Auto_Login Sele_by_User_Name(string User_Name);
    }
}
