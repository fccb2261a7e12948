/*
 * Declares the position contract: CRUD by position ID, admin and full listings as strings, and
 * SelectListItem lists for drop-downs. The bool-taking selectors build yes/no lists with the
 * current value selected.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Position
    {
        bool Add(Auto_Position p);

        bool Update(Auto_Position p);

        bool Dele(int Position_ID);

        string Sele_Position_Admin();

        /// <summary>
        /// 根据id得到entity
        /// </summary>
        /// <param name="position_ID">position_ID</param>
        /// <returns>实体</returns>
        Auto_Position Sele_Position_by_ID(int position_ID);

        List<SelectListItem> Sele_Is_Position(bool if_post);

        string Sele_Position_All();

        /// <summary>
        /// The position ID is a string here, while the other lookups take an int.
        /// </summary>
        string Sele_Position_Selected(string position_ID);

        List<SelectListItem> Sele_Is_Post(bool if_post);

        List<SelectListItem> Sele_Is_Reply(bool if_reply);

        /// <summary>
        /// Keyed by a template ID rather than a position ID.
        /// </summary>
        List<SelectListItem> Sele_Postition_Selected_By_ID(int template_ID);

    }
}
