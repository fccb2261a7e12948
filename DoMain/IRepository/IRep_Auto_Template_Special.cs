/*
 * Declares special-topic template storage: CRUD by ID, a string admin listing, ranking, and
 * SelectListItem lists.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Template_Special
    {
        bool Add(Auto_Template_Special entity);

        bool Update(Auto_Template_Special entity);

        bool Dele(int Template_ID);

        string Sele_Admin();

        /// <summary>
        /// Takes IDs and values as two string arrays in one call.
        /// </summary>
        bool Update_Rank(string[] str,string[] strvalue);

        Auto_Template_Special Get_Entity(int id);
        /// <summary>
        /// Filters the templates by class ID; Sele_All_Entity_List returns them unfiltered.
        /// </summary>
        List<SelectListItem> Sele_Entity_List(int class_ID);

        List<SelectListItem> Sele_All_Entity_List();
    }
}
