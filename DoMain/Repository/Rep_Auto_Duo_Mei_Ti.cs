/*
 * Adds, looks up and deletes Auto_Duo_Mei_Ti rows through Entity Framework, matching rows by
 * Car_ID. Every method works through the one Soltato_DB context created with the repository
 * instance, so entities loaded by one call stay tracked for later calls on the same object.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Entity;


namespace DoMain.Repository
{
    public class Rep_Auto_Duo_Mei_Ti : IRep_Auto_Duo_Mei_Ti
    {
        Soltato_DB objDB = new Soltato_DB();

        #region 添加
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="entity"></param>
        public bool Add(Auto_Duo_Mei_Ti entity)
        {
            objDB.Auto_DuoMeiTis.Add(entity);
            objDB.Entry(entity).State = EntityState.Added;
            // SaveChanges returns the number of rows written, so true means the insert reached the
            // database.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        public List<Auto_Duo_Mei_Ti> Sele_duomeiti_By_List(string[] car_IDs)
        {
            List<Auto_Duo_Mei_Ti> list = new List<Auto_Duo_Mei_Ti>();
            // Runs one query per id, so the result has the same length and order as car_IDs: null
            // where no row matches, and a repeated entry for a repeated id.
            foreach (var item in car_IDs)
            {
                // Non-numeric text throws FormatException, and a null string converts to 0.
                int id = Convert.ToInt32(item);
                var cont = objDB.Auto_DuoMeiTis.Where(c => c.Car_ID == id).FirstOrDefault();
                list.Add(cont);
            }
            return list;
        }

        /// <summary>
        /// 删除车辆
        /// </summary>
        /// <param name="id">车辆ID</param>
        /// <returns></returns>
        public bool Dele(int id)
        {
            // First throws when no row has this Car_ID, so a missing car raises an exception
            // rather than returning false.
            var statu = objDB.Auto_DuoMeiTis.First(c => c.Car_ID == id);
            objDB.Auto_DuoMeiTis.Add(statu);
            // Setting the state to Deleted after Add makes SaveChanges issue a delete for this row
            // instead of an insert.
            objDB.Entry(statu).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public Auto_Duo_Mei_Ti Get_Entity(int car_ID)
        {
            // Returns null when no row has this Car_ID.
            var cont = objDB.Auto_DuoMeiTis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            return cont;
        }


        public List<Auto_Duo_Mei_Ti> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Duo_Mei_Ti> list = new List<Auto_Duo_Mei_Ti>();
            // Same lookup as Sele_duomeiti_By_List but takes Car_ID from each Auto_Can_Shu, so
            // result[i] belongs to list_canshu[i] and is null when unmatched.
            foreach (var can in list_canshu)
            {
                var cont = objDB.Auto_DuoMeiTis.Where(c => c.Car_ID == can.Car_ID).FirstOrDefault();
                list.Add(cont);
            }
            return list;
        }
    }
}
