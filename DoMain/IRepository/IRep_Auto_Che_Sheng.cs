/*
 * Declares the contract for Auto_Che_Sheng rows: add, delete, lookup by car ID, and lists built
 * from Auto_Can_Shu entities or from string car IDs.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Che_Sheng
    {
        bool Add(Auto_Che_Sheng entity);
        bool Dele(int id);
        Auto_Che_Sheng Get_Entity(int car_ID);
        List<Auto_Che_Sheng> Sele_list(List<Models.Auto_Can_Shu> list_canshu);
        /// <summary>
        /// Takes a List&lt;Auto_Che_Sheng&gt;, the type that Sele_list and Sele_Can_Sheng_By_List
        /// return, so their output can be fed straight in.
        /// </summary>
        List<string> Sele_Jie_Gou(List<Auto_Che_Sheng> list_che_sheng);
        List<Auto_Che_Sheng> Sele_Can_Sheng_By_List(string[] car_IDs);

        string Sele_Che_Sheng_Jie_Gou(int brand_ID);
    }
}
