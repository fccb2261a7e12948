/*
 * Contract for per-car Auto_Bo_Li rows: add, delete, fetch by car_ID, or list rows for several
 * cars.
 */
using System.Collections.Generic;
using DoMain.Models;
namespace DoMain.IRepository
{
    public interface IRep_Auto_Bo_Li
    {
        bool Add(Auto_Bo_Li entity);
        bool Dele(int id);
        Auto_Bo_Li Get_Entity(int car_ID);
        List<Auto_Bo_Li> Sele_List(List<Auto_Can_Shu> list_canshu);
        List<Auto_Bo_Li> Sele_bo_li_By_List(string[] car_IDs);
    }
}
