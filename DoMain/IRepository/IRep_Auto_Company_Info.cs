/*
 * Declares the contract for Auto_Company_Info records: add, update and delete, and many partial
 * Update_* methods that take the whole entity or a user ID. It also covers bool checks on email
 * and user name, paged admin and company lists as strings, and counters. Lookups run by User_ID,
 * EnterNO_400, dns or several filters.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Company_Info
    {
        bool Add(Auto_Company_Info entity);
        bool Update(Auto_Company_Info entity);
        string Sele_Admin_search(int pageindex,  string username);
        bool Dele(int userid);
        /// <summary>
        /// Six filters are passed by position, four int and two string, so argument order must
        /// match the declaration.
        /// </summary>
        string Sele_Admin(int pageindex, int leixing, int state, string area, int active, string username);
        int Sele_Vip();
        string Company_type();
        string Sele_area(string area_id);
        int Sele_Daoqi();
        Auto_Company_Info Sele_entity(int User_ID);
        Auto_Company_Info Sele_entity_EnterNO_400(string EnterNO_400);
        string Sele_Company(int pageindex, int company_type);
        bool Check_email(string email);
        bool Check_User_Name(string user_name);
        bool Update_Brand(Auto_Company_Info info);
        string Sele_Car_Selected(int user_ID);
        bool Update_Car(int user_ID, string car);
        bool Update_Company_About(Auto_Company_Info info);
        bool Update_Contect(Auto_Company_Info info);
        bool Update_Map(Auto_Company_Info info);
        bool Update_Image(Auto_Company_Info info);
        bool Update_Pic_Path(string url, int user_ID);

        int Get_Dealer_Views(int user_ID);
        List<SelectListItem> Sele_Jia_Xiao_Selected(int user_ID);
        List<SelectListItem> Sele_Company_List(int type_ID,int user_ID);
        string Sele_Company_Brand(int company_ID);
        string Sele_Company_Vip_Brand(int company_ID,bool if_dealer);
        bool Update_Wei_Bo(Auto_Company_Info info);
        bool Update_Dealer_Views(int company_ID);
        bool Update_Messsage_Count(int company_ID);
        /// <summary>
        /// User_Type is a string here but an int in Sele_entity_if_top, Sele_entity_User_Type and
        /// Sele_Company_Info_Good.
        /// </summary>
        List<Auto_Company_Info> Search_Dealer(string area_ID, int page,string User_Type);
        List<Auto_Company_Info> Sele_Auto_Company_Info_4S(string area_ID, int usertype, string car_ID);

        /// <summary>
        /// Takes the same parameters as Sele_Auto_Company_Info_4S but returns a string instead of
        /// entities.
        /// </summary>
        string Sele_Auto_Company_Info_4S_ajax(string area_ID, int usertype, string car_ID);

        List<Auto_Company_Info> Sele_entity_if_top(int count, bool if_top, int User_Type);

        List<Auto_Company_Info> Sele_entity_User_Type(int count, int User_Type);

        /// <summary>
        /// IDs arrive as a string array, while Sele_entity takes a single int User_ID.
        /// </summary>
        List<Auto_Company_Info> Sele_Che_Zhan_Dealers(string[] id);

        List<Auto_Company_Info> Sele_Company_Info_Good(int count, bool if_good,int user_type);

        int Sele_Company_Count(int user_type, string area_ID);

        Auto_Company_Info Sele_Company_Info_By_DNS(string dns);

        List<SelectListItem> Sele_If_open(int company_ID);
    }
}
