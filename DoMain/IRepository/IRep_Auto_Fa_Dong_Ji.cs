/*
 * Declares add, delete, a lookup by car ID and three list lookups for Auto_Fa_Dong_Ji. Sele_List
 * and Sele_By_Brand_ID both take a List<Auto_Can_Shu>, while Sele_fadongji_By_List takes string
 * car IDs.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Fa_Dong_Ji
    {
        bool Add(Auto_Fa_Dong_Ji entity);
        bool Dele(int id);
        Auto_Fa_Dong_Ji Get_Entity(int car_ID);
        List<Auto_Fa_Dong_Ji> Sele_List(List<Models.Auto_Can_Shu> list);
        List<Auto_Fa_Dong_Ji> Sele_By_Brand_ID(List<Models.Auto_Can_Shu> list_canshu);
        List<Auto_Fa_Dong_Ji> Sele_fadongji_By_List(string[] car_IDs);
    }
}
