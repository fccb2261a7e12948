/*
 * Contract for per-car Auto_Bian_Su_Xiang rows: add, delete, and list rows for several cars by
 * entity or ID string.
 */
using System.Collections.Generic;
using DoMain.Models;
namespace DoMain.IRepository
{
    public interface IRep_Auto_Bian_Su_Xiang
    {
        bool Add(Auto_Bian_Su_Xiang entity);
        bool Dele(int id);
        List<Auto_Bian_Su_Xiang> Sele_List(List<Auto_Can_Shu> list_canshu);
        /// <summary>
        /// Takes entities that are already loaded and returns only strings.
        /// </summary>
        List<string> Sele_Bian_Su_Xiang(List<Auto_Bian_Su_Xiang> list_bian_su_xiang);
        List<Auto_Bian_Su_Xiang> Sele_biansuxiang_By_List(string[] car_IDs);
    }
}
