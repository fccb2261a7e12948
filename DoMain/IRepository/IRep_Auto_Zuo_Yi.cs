/*
 * Declares add, delete and lookup for Auto_Zuo_Yi, plus list selection by parameter entities or
 * car IDs.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Zuo_Yi
    {
        bool Add(Auto_Zuo_Yi entity);

        bool Dele(int id);

        Auto_Zuo_Yi Get_Entity(int car_ID);

        List<Auto_Zuo_Yi> Sele_List(List<Auto_Can_Shu> list_canshu);

        List<Auto_Zuo_Yi> Sele_zuo_yi_By_List(string[] car_IDs);
    }
}
