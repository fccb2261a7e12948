/*
 * Data access for Auto_Nei_Pei_Zhi rows keyed by Car_ID, over a context this instance creates and
 * keeps. Supports insert, delete by Car_ID, a single fetch that returns null when absent, and
 * lists whose entries line up one-to-one with a string ID array or an Auto_Can_Shu list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Auto_Nei_Pei_Zhi : DoMain.IRepository.IRep_Auto_Nei_Pei_Zhi
    {
        private DoMain.DB_Context.Soltato_DB objDB = new DoMain.DB_Context.Soltato_DB();
        //Add
        public bool Add(Models.Auto_Nei_Pei_Zhi entity)
        {
            objDB.Auto_NeiPeiZhis.Add(entity);
            objDB.Entry<Models.Auto_Nei_Pei_Zhi>(entity).State = System.Data.Entity.EntityState.Added;
            // SaveChanges returns the number of rows written; zero means false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 对比
        /// </summary>
        /// <param name="car_IDs"></param>
        /// <returns></returns>
        public List<Models.Auto_Nei_Pei_Zhi> Sele_nei_pei_zhi_By_List(string[] car_IDs)
        {
            List<Models.Auto_Nei_Pei_Zhi> model_list = new List<Models.Auto_Nei_Pei_Zhi>();

            foreach (string item in car_IDs)
            {
                // Convert.ToInt32 throws on non-numeric text; null text yields 0, which matches a
                // row only if one has Car_ID 0.
                int id = Convert.ToInt32(item);
                Models.Auto_Nei_Pei_Zhi model = objDB.Auto_NeiPeiZhis.Where(c => c.Car_ID == id).FirstOrDefault<Models.Auto_Nei_Pei_Zhi>();
                // Null is added for a missing row so each position still matches car_IDs.
                model_list.Add(model);
            }
            return model_list;
        }
        //delet
        public bool Dele(int id)
        {
            // Throws InvalidOperationException when nothing matches, instead of returning false.
            var modele = objDB.Auto_NeiPeiZhis.First(c => c.Car_ID == id);
            objDB.Auto_NeiPeiZhis.Add(modele);
            objDB.Entry<Models.Auto_Nei_Pei_Zhi>(modele).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        public Models.Auto_Nei_Pei_Zhi Get_Entity(int car_ID)
        {
            var model = objDB.Auto_NeiPeiZhis.Where(c => c.Car_ID == car_ID).FirstOrDefault<Models.Auto_Nei_Pei_Zhi>();
            return model;
        }
        public List<Models.Auto_Nei_Pei_Zhi> Sele_List(List<Models.Auto_Can_Shu> canshu)
        {
            List<Models.Auto_Nei_Pei_Zhi> list = new List<Models.Auto_Nei_Pei_Zhi>();
            Models.Auto_Nei_Pei_Zhi nei_pei_zhi;
            foreach (var can in canshu)
            {
                // Each Auto_Can_Shu costs one database round trip.
                nei_pei_zhi = objDB.Auto_NeiPeiZhis.Where(c => c.Car_ID == can.Car_ID).FirstOrDefault<Models.Auto_Nei_Pei_Zhi>();
                list.Add(nei_pei_zhi);
            }
            return list;
        }
    }
}
