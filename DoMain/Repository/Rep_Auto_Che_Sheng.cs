/*
 * Reads and writes Auto_Che_Sheng rows through a context created with the repository and kept for
 * its lifetime. Lookups key on Car_ID: a single fetch, lists aligned with given IDs or
 * Auto_Can_Shu rows, and distinct 车身结构 values either for a whole brand or from rows already
 * loaded. Sele_Jie_Gou takes a list shaped like Sele_list's output.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Auto_Che_Sheng : DoMain.IRepository.IRep_Auto_Che_Sheng
    {
        private DoMain.DB_Context.Soltato_DB objDB = new DoMain.DB_Context.Soltato_DB();
        //Add
        public bool Add(Models.Auto_Che_Sheng entity)
        {
            // Add already marks the entity Added; SaveChanges returns the affected row count, so
            // true means the insert reached the database.
            objDB.Auto_CheShengs.Add(entity);
            objDB.Entry<Models.Auto_Che_Sheng>(entity).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        public string Sele_Che_Sheng_Jie_Gou(int brand_ID)
        {
            var query = (from c in objDB.Auto_CanShus
                         where c.Brand_ID == brand_ID
                         && c.If_Make == true
                         select c).ToList();
            List<string> list = new List<string>();
            Models.Auto_Che_Sheng model;
            foreach (Models.Auto_Can_Shu can in query)
            {
                // Runs one query per model. A model without a body row adds no style.
                model = objDB.Auto_CheShengs.Where(c => c.Car_ID == can.Car_ID).FirstOrDefault<Models.Auto_Che_Sheng>();
                if (model != null && !list.Contains(model.车身结构))
                {
                    list.Add(model.车身结构);
                }
            }
            // Values keep first-seen order and each is followed by a space, e.g. styles A then B
            // give "A B "; no matching models gives an empty string. A null style is kept once and
            // adds only a space.
            string result = "";
            for (int i = 0; i < list.Count; i++)
            {
                result += list[i] + " ";
            }
            return result;
        }
        /// <summary>
        /// 车型对比
        /// </summary>
        /// <param name="car_IDs"></param>
        /// <returns></returns>
        public List<Models.Auto_Che_Sheng> Sele_Can_Sheng_By_List(string[] car_IDs)
        {
            List<Models.Auto_Che_Sheng> model_list = new List<Models.Auto_Che_Sheng>();

            // The result is aligned with car_IDs: one entry per string, null where no row exists,
            // duplicates repeated. Convert.ToInt32 throws FormatException on non-numeric text and
            // maps a null string to 0.
            foreach (string item in car_IDs)
            {
                int id = Convert.ToInt32(item);
                Models.Auto_Che_Sheng model = objDB.Auto_CheShengs.Where(c => c.Car_ID == id).FirstOrDefault<Models.Auto_Che_Sheng>();
                model_list.Add(model);
            }
            return model_list;
        }
        public bool Dele(int id)
        {
            // First throws when no row matches, unlike Get_Entity, which returns null.
            var modele = objDB.Auto_CheShengs.First(c => c.Car_ID == id);
            objDB.Auto_CheShengs.Add(modele);
            objDB.Entry<Models.Auto_Che_Sheng>(modele).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        public Models.Auto_Che_Sheng Get_Entity(int car_ID)
        {
            var model = objDB.Auto_CheShengs.Where(c => c.Car_ID == car_ID).FirstOrDefault<Models.Auto_Che_Sheng>();
            return model;
        }
        public List<Models.Auto_Che_Sheng> Sele_list(List<Models.Auto_Can_Shu> list_canshu)
        {
            List<Models.Auto_Che_Sheng> list = new List<Models.Auto_Che_Sheng>();
            Models.Auto_Che_Sheng che_sheng;
            foreach (Models.Auto_Can_Shu canshu in list_canshu)
            {
                // Entries line up with list_canshu, with null for cars lacking a row.
                che_sheng = objDB.Auto_CheShengs.Where(c => c.Car_ID == canshu.Car_ID).FirstOrDefault<Models.Auto_Che_Sheng>();
                list.Add(che_sheng);

            }
            return list;
        }
        /// <summary>
        /// 车身结构
        /// </summary>
        /// <param name="list_che_sheng"></param>
        /// <returns></returns>
        public List<string> Sele_Jie_Gou(List<Models.Auto_Che_Sheng> list_che_sheng)
        {
            List<string> list = new List<string>();
            foreach (Models.Auto_Che_Sheng che_sheng in list_che_sheng)
            {
                // Every element must be non-null, since 车身结构 is read from each; distinct values
                // keep first-seen order.
                if (!list.Contains(che_sheng.车身结构))
                {
                    list.Add(che_sheng.车身结构);
                }
            }
            return list;
        }
    }
}
