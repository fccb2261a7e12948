/*
 * Reads, adds and deletes Auto_Kong_Tiao rows through one Soltato_DB context held by each
 * repository instance, and finds rows by Car_ID. Add and Dele save at once and report whether
 * SaveChanges wrote any row; the list methods run one query per input item.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Auto_Kong_Tiao : IRep_Auto_Kong_Tiao
    {
        /// <summary>
        /// The context lives as long as this repository, so entities it loads stay tracked across
        /// later calls.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();


        /// <summary>
        /// 添加控台
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Add(Auto_Kong_Tiao entity)
        {
            objDB.Auto_KongTiaos.Add(entity);
            objDB.Entry(entity).State = System.Data.Entity.EntityState.Added;
            // SaveChanges returns the number of rows written, so true means the insert reached the
            // database.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 根据车辆ID集合取得控台集合
        /// </summary>
        /// <param name="car_IDs"></param>
        /// <returns></returns>
        public List<Auto_Kong_Tiao> Sele_kong_tiao_By_List(string[] car_IDs)
        {
            List<Auto_Kong_Tiao> list_k_t = new List<Auto_Kong_Tiao>();
            Auto_Kong_Tiao k_t = new Auto_Kong_Tiao();
            foreach (var car_ID in car_IDs)
            {
                // Convert.ToInt32 throws FormatException on a non-numeric string and turns null
                // into 0.
                int id = Convert.ToInt32(car_ID);
                // FirstOrDefault gives null when no row matches, and that null is still added, so
                // the result keeps one entry per input in order: ["3","9"] with only car 3 stored
                // yields [row3, null].
                k_t = objDB.Auto_KongTiaos.Where(c => c.Car_ID == id).FirstOrDefault();
                list_k_t.Add(k_t);
            }
            return list_k_t;
        }

        /// <summary>
        /// 删除控台
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Dele(int id)
        {
            // First throws InvalidOperationException when no row has this Car_ID, so a missing car
            // raises instead of returning false.
            Auto_Kong_Tiao KT = objDB.Auto_KongTiaos.Where(c => c.Car_ID == id).First();
            objDB.Entry(KT).State = System.Data.Entity.EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据id取得实体控台
        /// </summary>
        /// <param name="car_ID"></param>
        /// <returns></returns>
        public Auto_Kong_Tiao Get_Entity(int car_ID)
        {
            Auto_Kong_Tiao result = objDB.Auto_KongTiaos.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            return result;
        }



        /// <summary>
        /// 取得控台集合
        /// </summary>
        /// <param name="list_canshu"></param>
        /// <returns></returns>
        public List<Auto_Kong_Tiao> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Kong_Tiao> list_k_t = new List<Auto_Kong_Tiao>();
            Auto_Kong_Tiao k_t = new Auto_Kong_Tiao();
            foreach (var can in list_canshu)
            {
                // Same per-item lookup as Sele_kong_tiao_By_List, keyed by each Auto_Can_Shu's
                // Car_ID; misses add null.
                k_t = objDB.Auto_KongTiaos.Where(c => c.Car_ID == can.Car_ID).FirstOrDefault();
                list_k_t.Add(k_t);
            }
            return list_k_t;
        }
    }
}
