/*
 * Declares the role contract: CRUD by ID, a string admin listing, a name check, ranking by ID
 * array, and SelectListItem lists with an optional selected role.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
	public interface IRep_Auto_Role
	{
		bool Add(Auto_Role entity);

		bool Update(Auto_Role entity);

		bool Dele(int role_ID);

        string Sele_Admin();

        Auto_Role Get_Entity(int ID);

        bool Check_Name(string name);

        bool Update_Rank(string[] id);

        List<SelectListItem> Role_List();

        List<SelectListItem> Role_List_Selected(int role_ID);

        /// <summary>
        /// Takes no arguments and reports success as a bool.
        /// </summary>
        bool Add_Admin();
	}
}
