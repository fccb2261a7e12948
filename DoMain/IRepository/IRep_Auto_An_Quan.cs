/*
 * Contract for per-car Auto_An_Quan rows: add, delete, fetch by car_ID, or list rows for several
 * cars by entity or ID string.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_An_Quan
    {
        bool Add(Auto_An_Quan entity);
        bool Dele(int id);
        Auto_An_Quan Get_Entity(int car_ID);
        List<Auto_An_Quan> Sele_List(List<Auto_Can_Shu> list_canshu);
        List<Auto_An_Quan> Sele_an_quan_By_List(string[] car_IDs);
    }
}
