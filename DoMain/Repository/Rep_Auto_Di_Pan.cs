/*
 * Data access for Auto_Di_Pan rows keyed by Car_ID: insert, delete, single fetch, and lists lined
 * up with string IDs or Auto_Can_Shu rows. One context is created per instance, so every read and
 * write made through it goes through the same tracked set of entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Auto_Di_Pan : DoMain.IRepository.IRep_Auto_Di_Pan
    {
        private DoMain.DB_Context.Soltato_DB objDB = new DoMain.DB_Context.Soltato_DB();
        public bool Add(Models.Auto_Di_Pan entity)
        {
            objDB.Auto_DiPans.Add(entity);
            objDB.Entry<Models.Auto_Di_Pan>(entity).State = System.Data.Entity.EntityState.Added;
            // True only when SaveChanges reports at least one affected row.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        public bool Dele(int id)
        {
            // First throws if no row has this Car_ID, so the caller gets an exception rather than
            // false.
            var modele = objDB.Auto_DiPans.First(c => c.Car_ID == id);
            objDB.Auto_DiPans.Add(modele);
            objDB.Entry<Models.Auto_Di_Pan>(modele).State = System.Data.Entity.EntityState.Deleted;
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
        public List<Models.Auto_Di_Pan> Sele_di_pan_By_List(string[] car_IDs)
        {
            List<Models.Auto_Di_Pan> model_list = new List<Models.Auto_Di_Pan>();

            foreach (string item in car_IDs)
            {
                // Non-numeric IDs throw FormatException and a null entry becomes 0. Each ID runs
                // its own query and yields null when no row matches, so the list stays aligned
                // with car_IDs for side-by-side comparison.
                int id = Convert.ToInt32(item);
                Models.Auto_Di_Pan model = objDB.Auto_DiPans.Where(c => c.Car_ID == id).FirstOrDefault<Models.Auto_Di_Pan>();
                model_list.Add(model);
            }
            return model_list;
        }
        /// <summary>
        /// 根据ID查询
        /// </summary>
        /// <param name="car_ID"></param>
        /// <returns></returns>
        public Models.Auto_Di_Pan Get_Entity(int car_ID)
        {
            var model = objDB.Auto_DiPans.Where(c => c.Car_ID == car_ID).FirstOrDefault<Models.Auto_Di_Pan>();
            return model;
        }
        /// <summary>
        /// 查询底盘参数
        /// </summary>
        /// <param name="list_canshu"></param>
        /// <returns></returns>
        public List<Models.Auto_Di_Pan> Sele_List(List<Models.Auto_Can_Shu> list_canshu)
        {
            List<Models.Auto_Di_Pan> list = new List<Models.Auto_Di_Pan>();
            Models.Auto_Di_Pan di_pan;
            foreach (Models.Auto_Can_Shu canshu in list_canshu)
            {
                // One query per Auto_Can_Shu row; missing rows add null so indexes match
                // list_canshu.
                di_pan = objDB.Auto_DiPans.Where(c => c.Car_ID == canshu.Car_ID).FirstOrDefault<Models.Auto_Di_Pan>();
                list.Add(di_pan);
            }
            return list;
        }
    }
}
