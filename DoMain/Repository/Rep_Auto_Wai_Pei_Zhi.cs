/*
 * Adds, looks up and deletes Auto_Wai_Pei_Zhi records keyed by Car_ID, through one Soltato_DB
 * context kept for the life of the repository. The list lookups run one query per car and keep the
 * input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;
using System.Data;
using System.Data.Entity;

namespace DoMain.Repository
{
    public class Rep_Auto_Wai_Pei_Zhi : IRep_Auto_Wai_Pei_Zhi
    {
        private Soltato_DB objDB = new Soltato_DB();
        public bool Add(Auto_Wai_Pei_Zhi entity)
        {
            objDB.Auto_WaiPeiZhis.Add(entity);
            objDB.Entry<Auto_Wai_Pei_Zhi>(entity).State = EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public List<Auto_Wai_Pei_Zhi> Sele_wai_pei_zhi_By_List(string[] car_IDs)
        {
            List<Auto_Wai_Pei_Zhi> list = new List<Auto_Wai_Pei_Zhi>();
            Auto_Wai_Pei_Zhi wpz;
            foreach (string str in car_IDs)
            {
                int car_id = Convert.ToInt32(str);
                // FirstOrDefault adds null for a car with no record, so the result has one entry
                // per input ID at the same position. A non-numeric ID makes Convert.ToInt32 throw.
                wpz = objDB.Auto_WaiPeiZhis.Where(c => c.Car_ID == car_id).FirstOrDefault();
                list.Add(wpz);
            }
            return list;
        }

        public bool Dele(int id)
        {
            // Matches on Car_ID, and First throws when that car has no record.
            Auto_Wai_Pei_Zhi entity = objDB.Auto_WaiPeiZhis.Where(c => c.Car_ID == id).First();
            objDB.Auto_WaiPeiZhis.Add(entity);
            objDB.Entry<Auto_Wai_Pei_Zhi>(entity).State = EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public Auto_Wai_Pei_Zhi Get_Entity(int car_ID)
        {
            // Returns null when the car has no record.
            Auto_Wai_Pei_Zhi wp = objDB.Auto_WaiPeiZhis.Where(c => c.Car_ID == car_ID).FirstOrDefault();

            return wp;
        }

        public List<Auto_Wai_Pei_Zhi> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Wai_Pei_Zhi> list = new List<Auto_Wai_Pei_Zhi>();
            Auto_Wai_Pei_Zhi entity;
            foreach (Auto_Can_Shu wp in list_canshu)
            {
                // Gives the same one-entry-per-input, null-filled result as
                // Sele_wai_pei_zhi_By_List, keyed by each parameter row's Car_ID.
                entity = objDB.Auto_WaiPeiZhis.Where(c => c.Car_ID == wp.Car_ID).FirstOrDefault();
                list.Add(entity);
            }
            return list;
        }

       
    }
}
