/*
 * Declares add and delete for Auto_Che_Lun rows, plus two list lookups: one driven by Auto_Can_Shu
 * entities and one by car IDs given as strings.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Che_Lun
    {
        bool Add(Auto_Che_Lun entity);
        bool Dele(int id);
        List<Auto_Che_Lun> Sele_list(List<Models.Auto_Can_Shu> list_canshu);
        List<Auto_Che_Lun> Sele_che_lun_By_List(string[] car_IDs);
    }
}
