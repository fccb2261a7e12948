/*
 * Contract for per-car Auto_Cao_Kong rows: add, delete, fetch by car_ID, or list rows for several
 * cars by entity or ID string.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Cao_Kong
    {
        bool Add(Auto_Cao_Kong entity);
        bool Dele(int id);
        Auto_Cao_Kong Get_Entity(int car_ID);
        List<Auto_Cao_Kong> Sele_List(List<Auto_Can_Shu> list_canshu);
        List<Auto_Cao_Kong> Sele_cao_kong_By_List(string[] car_IDs);
    }
}
