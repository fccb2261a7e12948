/*
 * Declares add and delete by id, a Get_Entity keyed by car_ID, and lists from Auto_Can_Shu
 * entities or string car IDs for Auto_Di_Pan.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Di_Pan
    {
        bool Add(Auto_Di_Pan entity);
        bool Dele(int id);
        Auto_Di_Pan Get_Entity(int car_ID);
        List<Auto_Di_Pan> Sele_List(List<Models.Auto_Can_Shu> list_canshu);
        List<Auto_Di_Pan> Sele_di_pan_By_List(string[] car_IDs);
    }
}
