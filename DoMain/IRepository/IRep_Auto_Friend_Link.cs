/*
 * Declares the contract for Auto_Friend_Link records: add, update, delete, a rank update over
 * string arrays, a paged string, SelectListItem lists for MVC drop-downs, and entity lists.
 */
using System.Collections.Generic;
using DoMain.Models;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Friend_Link
    {       
        bool Add(Auto_Friend_Link f);
        bool Dele(int link_ID);
        bool Update(Auto_Friend_Link f);
        bool Update_Rank(string[] link_ID, string[] Rank);
        string Sele_Link(int pageindex);
        Auto_Friend_Link Sele_Entity(int link_ID);
        List<SelectListItem> Sele_Friend_Link_All();
        List<SelectListItem> Sele_Friend_Link_All_Selected(int Pid);
        List<Auto_Friend_Link> Firend_Link_Index(int k);
        List<Auto_Friend_Link> Firend_Link_All();
    }
}
