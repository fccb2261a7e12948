/*
 * Stores and fetches Auto_Deng_Guang lighting rows keyed by Car_ID with an instance-owned
 * Soltato_DB context. Batch lookups issue one query per ID and return results in input order, with
 * null where nothing matches.
 */
using DoMain.Repository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DoMain.DB_Context;

namespace DoMain.Repository
{
    public class Rep_Auto_Deng_Guang : IRepository.IRep_Auto_Deng_Guang
    {
        /// <summary>
        /// Each repository instance creates its own context, so tracking state is shared only among
        /// calls on the same instance.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
        //添加
        public bool Add(Auto_Deng_Guang entity)
        {
            objDB.Auto_DengGuangs.Add(entity);
            objDB.Entry<Auto_Deng_Guang>(entity).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0) { return true; }

            return false;
        }
        #region 批量查找
        public List<Auto_Deng_Guang> Sele_deng_guang_By_List(string[] car_IDs)
        {
            List<Auto_Deng_Guang> list = new List<Auto_Deng_Guang>();
            foreach (var item in car_IDs)
            {
                // Each string must parse as an int; otherwise Convert.ToInt32 throws and no list
                // is returned.
                int id = Convert.ToInt32(item);
                var dengguang = objDB.Auto_DengGuangs.Where(c => c.Car_ID == id).FirstOrDefault();
                list.Add(dengguang);
            }
            return list;
        }
        #endregion
        //删除
        public bool Dele(int id)
        {
            // First throws if the Car_ID is absent; Get_Entity returns null instead, so it can
            // test for existence before deleting.
            Auto_Deng_Guang dengguang = objDB.Auto_DengGuangs.Where(c => c.Car_ID == id).First();
            objDB.Auto_DengGuangs.Add(dengguang);
            objDB.Entry<Auto_Deng_Guang>(dengguang).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0) { return true; }

            return false;
        }
        //根据ID查找
        public Auto_Deng_Guang Get_Entity(int car_ID)
        {
            // Returns null when no lighting row exists for the car.
            Auto_Deng_Guang model = objDB.Auto_DengGuangs.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            return model;
        }
        #region 根据查询条件查找车灯信息
        public List<Auto_Deng_Guang> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Deng_Guang> list = new List<Auto_Deng_Guang>();
            foreach (var can in list_canshu)
            {
                // Entries are null for parameters whose Car_ID has no lighting row.
                Auto_Deng_Guang dongji = objDB.Auto_DengGuangs.Where(c => c.Car_ID == can.Car_ID).FirstOrDefault();
                list.Add(dongji);
            }
            return list;
        }
        #endregion

    }
}
