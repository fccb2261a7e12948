/*
 * Declares add, delete, a lookup by car ID and two list lookups for Auto_Deng_Guang: one from
 * Auto_Can_Shu entities and one from string car IDs.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Deng_Guang
    {
        bool Add(Auto_Deng_Guang entity);
        bool Dele(int id);
        Auto_Deng_Guang Get_Entity(int car_ID);
        List<Auto_Deng_Guang> Sele_List(List<Models.Auto_Can_Shu> list_canshu);
        List<Auto_Deng_Guang> Sele_deng_guang_By_List(string[] car_IDs);
    }
}
