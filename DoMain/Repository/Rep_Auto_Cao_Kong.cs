/*
 * Reads and writes Auto_Cao_Kong rows keyed by Car_ID through a Soltato_DB context owned by each
 * repository instance. Lookups run one query per requested ID and keep input order, so callers can
 * line results up with their ID or parameter lists.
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
    public class Rep_Auto_Cao_Kong : IRepository.IRep_Auto_Cao_Kong
    {
        /// <summary>
        /// One context per instance, so every call on the same repository shares its change
        /// tracker.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
        //添加
        public bool Add(Auto_Cao_Kong entity)
        {
            bool returnValue = false;
            objDB.Auto_CaoKongs.Add(entity);
            objDB.Entry<Auto_Cao_Kong>(entity).State = System.Data.Entity.EntityState.Added;
            // SaveChanges returns the number of rows written, so any positive count means the
            // insert reached the database.
            if (objDB.SaveChanges() > 0) { return true; }

            return returnValue;
        }
        #region 批量查找
        public List<Auto_Cao_Kong> Sele_cao_kong_By_List(string[] car_IDs)
        {
            List<Auto_Cao_Kong> list = new List<Auto_Cao_Kong>();
            foreach (var item in car_IDs)
            {
                // Convert.ToInt32 throws FormatException for non-numeric text and turns a null
                // entry into 0.
                int id = Convert.ToInt32(item);
                var caokong = objDB.Auto_CaoKongs.Where(c => c.Car_ID == id).FirstOrDefault();
                // A missing row adds null, so IDs {"3","9"} with only 3 stored give {row3, null}.
                list.Add(caokong);
            }
            return list;
        }
        #endregion
        //删除
        public bool Dele(int id)
        {
            // First throws InvalidOperationException when no row has this Car_ID.
            Auto_Cao_Kong caokong = objDB.Auto_CaoKongs.Where(c => c.Car_ID == id).First();
            objDB.Auto_CaoKongs.Add(caokong);
            objDB.Entry<Auto_Cao_Kong>(caokong).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0) { return true; }

            return false;
        }
        //根据ID查找
        public Auto_Cao_Kong Get_Entity(int car_ID)
        {
            Auto_Cao_Kong caokong = objDB.Auto_CaoKongs.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            return caokong;
        }
        #region 根据参数集合查询
        public List<Auto_Cao_Kong> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Cao_Kong> list = new List<Auto_Cao_Kong>();
            foreach (var canshu in list_canshu)
            {
                Auto_Cao_Kong caokong = objDB.Auto_CaoKongs.Where(c => c.Car_ID == canshu.Car_ID).FirstOrDefault();
                list.Add(caokong);
            }
            return list;
        }
        #endregion
    }
}
