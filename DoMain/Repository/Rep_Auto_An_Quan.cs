/*
 * Repository that adds, reads and deletes Auto_An_Quan records by Car_ID through one Soltato_DB
 * context per repository instance. The list methods run one query per requested ID and keep the
 * input order. Add and Dele return true when SaveChanges reports at least one written row.
 */
using DoMain.DB_Context;
using DoMain.Models;
using DoMain.IRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;

namespace DoMain.Repository
{
    public class Rep_Auto_An_Quan : IRep_Auto_An_Quan
    {
        /// <summary>
        /// Each repository instance owns its own context, so entities loaded by one method stay
        /// tracked for later calls on the same instance.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        /// <summary>
        /// 增加安全
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Add(Auto_An_Quan entity)
        {
            bool flag = false;
            objDB.Auto_AnQuans.Add(entity);
            objDB.Entry(entity).State = EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return flag;
        }
        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="car_IDs"></param>
        /// <returns></returns>
        public List<Auto_An_Quan> Sele_an_quan_By_List(string[] car_IDs)
        {
            List<Auto_An_Quan> list_ansheng = new List<Auto_An_Quan>();
            foreach (string id in car_IDs)
            {
                // Convert.ToInt32 throws on non-numeric or out-of-range text, so one bad ID aborts
                // the whole list; a null entry becomes 0.
                int carId = Convert.ToInt32(id);
                // FirstOrDefault gives null for a missing car, and that null is still added, so
                // the result has one entry per input ID.
                Auto_An_Quan entity = objDB.Auto_AnQuans.Where(c => c.Car_ID == carId).FirstOrDefault();
                list_ansheng.Add(entity);
            }
            return list_ansheng;
        }
        /// <summary>
        /// 根据ID删除安全
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Dele(int id)
        {
            // First throws when no row has this Car_ID, so a missing ID ends in an exception
            // rather than a false return.
            Auto_An_Quan model = objDB.Auto_AnQuans.Where(c => c.Car_ID == id).First();
            objDB.Auto_AnQuans.Add(model);
            objDB.Entry(model).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 根据ID获取实体
        /// </summary>
        /// <param name="car_ID"></param>
        /// <returns></returns>
        public Auto_An_Quan Get_Entity(int car_ID)
        {
            // Like Dele, this throws when the car has no record instead of returning null.
            Auto_An_Quan entity = objDB.Auto_AnQuans.Where(C => C.Car_ID == car_ID).First();
            return entity;
        }

        /// <summary>
        /// 根据ID获取安全实体List
        /// </summary>
        /// <param name="list_canshu"></param>
        /// <returns></returns>
        public List<Auto_An_Quan> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_An_Quan> list_ansheng = new List<Auto_An_Quan>();
            foreach (Auto_Can_Shu canshu in list_canshu)
            {
                Auto_An_Quan entity = objDB.Auto_AnQuans.Where(c => c.Car_ID == canshu.Car_ID).FirstOrDefault();
                list_ansheng.Add(entity);
            }
            return list_ansheng;
        }
    }
}
