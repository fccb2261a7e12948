/*
 * Declares the valuer contract: CRUD by ID, a paged string listing, ranking, and lists for
 * drop-downs or as entities.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Valuer
    {
        bool Add(Auto_Valuer v);

        bool Update(Auto_Valuer v);

        bool Dele(int Valuer_ID);

        string Sele_Admin(int pageindex);

        Auto_Valuer Get_Entity(int value_ID);

        /// <summary>
        /// Takes the IDs as one string array.
        /// </summary>
        bool Update_Rank(string[] ID);
        
        List<SelectListItem> sele_Value_List();

        List<Auto_Valuer> Sele_entity_list();
    }
}
