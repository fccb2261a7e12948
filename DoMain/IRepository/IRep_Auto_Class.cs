/*
 * Declares the contract for Auto_Class records: add, update and delete that return int, rank
 * updates over string arrays, lookups by class ID, pid or value, and several SelectListItem
 * builders for MVC drop-downs.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Class
    {
        int Add(Auto_Class entity);
        int Dele(int id);
        int Update(Models.Auto_Class entity);
        List<SelectListItem> Sele_Auto_Class_All();
        List<Auto_Class> Select_By_List();
        List<SelectListItem> Sele_Auto_Class_Selected(int Pid);
        Auto_Class Sele_auto_class_by_ClassID(int classid);
        string Sele_Auto_Class_Admin(int check, int pageindex);
        bool Check_Children(int class_ID);
        /// <summary>
        /// The IDs and values arrive as separate arrays, and nothing in the signature pairs them;
        /// how entries line up is decided by the implementation.
        /// </summary>
        bool Update_Rank(string[] class_ID, string[] class_value);
        string Sele_Auto_Class_by_Class_ID(int class_ID);
        List<SelectListItem> Sele_Souce();
        Auto_Class Get_Entity(int class_ID);
        List<SelectListItem> Sele_Author();
        List<SelectListItem> Sele_Entity_list(int pid,bool if_select,string t,string id);
        List<SelectListItem> Sele_Auto_Class_List(int pid);
        List<SelectListItem> sele_month_Selected(int  m);
        Auto_Class Get_Entity_By_Value(string value);
        List<SelectListItem> Sele_Auto_Class_To_List(int pid);
        List<Auto_Class> Select_By_Pid(int pid);
        string Sele_Color_Select(int Pid);
        List<SelectListItem> Sele_Auto_Class_add();
        /// <summary>
        /// Four separate arrays are passed here, likewise unpaired by the signature.
        /// </summary>
        bool Update_Rank_list(string[] class_ID, string[] class_Rank, string[] class_name, string[] class_value);
    }
}
