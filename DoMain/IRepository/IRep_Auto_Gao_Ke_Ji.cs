/*
 * Declares add and delete by id, a Get_Entity keyed by car_ID, and lists from Auto_Can_Shu
 * entities or string car IDs for Auto_Gao_Ke_Ji.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Gao_Ke_Ji
    {
        bool Add(Auto_Gao_Ke_Ji entity);
        bool Dele(int id);
        Auto_Gao_Ke_Ji Get_Entity(int car_ID);
        List<Auto_Gao_Ke_Ji> Sele_List(List<Models.Auto_Can_Shu> list_canshu);
        List<Auto_Gao_Ke_Ji> Sele_gao_ke_ji_By_List(string[] car_IDs);
    }
}
