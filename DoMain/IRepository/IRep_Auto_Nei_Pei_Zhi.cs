/*
 * Declares add and delete by id, a Get_Entity keyed by car_ID rather than id, and lists from
 * Auto_Can_Shu entities or string car IDs for Auto_Nei_Pei_Zhi.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Nei_Pei_Zhi
    {
        bool Add(Auto_Nei_Pei_Zhi entity);
        bool Dele(int id);
        Auto_Nei_Pei_Zhi Get_Entity(int car_ID);
        List<Auto_Nei_Pei_Zhi> Sele_List(List<Models.Auto_Can_Shu> neipeizhi);
        List<Auto_Nei_Pei_Zhi> Sele_nei_pei_zhi_By_List(string[] car_IDs);
    }
}
