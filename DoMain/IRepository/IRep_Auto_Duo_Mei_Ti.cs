/*
 * Declares add and delete by id, a Get_Entity keyed by car_ID rather than id, and two list lookups
 * for Auto_Duo_Mei_Ti.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Duo_Mei_Ti
    {
        bool Add(Auto_Duo_Mei_Ti entity);
        bool Dele(int id);
        Auto_Duo_Mei_Ti Get_Entity(int car_ID);
        List<Auto_Duo_Mei_Ti> Sele_List(List<Models.Auto_Can_Shu> list_canshu);
        List<Auto_Duo_Mei_Ti> Sele_duomeiti_By_List(string[] car_IDs);
    }
}
