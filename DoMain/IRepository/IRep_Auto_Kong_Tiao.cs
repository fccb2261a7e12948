/*
 * Declares add and delete by id, a Get_Entity keyed by car_ID, and lists from Auto_Can_Shu
 * entities or string car IDs for Auto_Kong_Tiao.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Kong_Tiao
    {
        bool Add(Auto_Kong_Tiao entity);
        bool Dele(int id);
        Auto_Kong_Tiao Get_Entity(int car_ID);
        List<Auto_Kong_Tiao> Sele_List(List<Models.Auto_Can_Shu> list_canshu);
        List<Auto_Kong_Tiao> Sele_kong_tiao_By_List(string[] car_IDs);
    }
}
