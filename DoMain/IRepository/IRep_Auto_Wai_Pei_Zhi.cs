/*
 * Declares add, delete and lookup for Auto_Wai_Pei_Zhi, plus list selection from parameter
 * entities or car IDs.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Wai_Pei_Zhi
    {
        bool Add(Auto_Wai_Pei_Zhi entity);

        bool Dele(int id);

        Auto_Wai_Pei_Zhi Get_Entity(int car_ID);

        /// <summary>
        /// Selects entries from a list of Auto_Can_Shu rather than from IDs.
        /// </summary>
        List<Auto_Wai_Pei_Zhi> Sele_List(List<Auto_Can_Shu> list_canshu);

        List<Auto_Wai_Pei_Zhi> Sele_wai_pei_zhi_By_List(string[] car_IDs);
    }
}
