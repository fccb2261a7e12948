/*
 * Stores and looks up Auto_Zuo_Yi records by car ID through a single Soltato_DB context shared by
 * all its methods. The two list methods run one query per requested car and keep the input order,
 * putting null where a car has no record, so results line up position by position with the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using System.Data;
using System.Data.Entity;
using DoMain.IRepository;
using System.Data.Entity.Infrastructure;
using DoMain.DB_Context;
namespace DoMain.Repository
{
    /// <summary>
    /// 驾驶座的实现类
    /// </summary>
    public class Rep_Auto_Zuo_Yi : IRep_Auto_Zuo_Yi
    {
        Soltato_DB objDB = new Soltato_DB();
        //添加一个车辆信息
        public bool Add(Auto_Zuo_Yi entity)
        {
            // Saves immediately; the result is true when SaveChanges reports at least one affected
            // row.
            objDB.Auto_ZuoYis.Add(entity);
           objDB.Entry(entity).State = EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }
        
        
        //根据车型编号来指定 查出车辆的信息
        public List<Auto_Zuo_Yi> Sele_zuo_yi_By_List(string[] car_IDs)
        {
            List<Auto_Zuo_Yi> li = new List<Auto_Zuo_Yi>();
            Auto_Zuo_Yi model;
            foreach (string item in car_IDs)
            {
                // Convert.ToInt32 throws on text that is not a number, and a null entry gives 0.
                int car_ID = Convert.ToInt32(item);
                model=objDB.Auto_ZuoYis.Where(c=>c.Car_ID==car_ID).FirstOrDefault();
                li.Add(model);
            }
            return li;
        }

        /// <summary>
        /// 删除驾驶座的信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Dele(int id)
        {
            // Unlike Get_Entity, First throws when no record matches, so deleting an unknown car
            // ID raises an exception instead of returning false.
            Auto_Zuo_Yi model =objDB.Auto_ZuoYis.Where(c => c.Car_ID == id).First();
            objDB.Auto_ZuoYis.Add(model);
            objDB.Entry(model).State = EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        ///根据车型的编号来获取驾驶座的类
        /// </summary>
        /// <param name="car_ID">车型的编号</param>
        /// <returns></returns>
        public Auto_Zuo_Yi Get_Entity(int car_ID)
        {
            // Returns null when the car has no record.
            Auto_Zuo_Yi entity = objDB.Auto_ZuoYis.Where(c => c.Car_ID == car_ID).FirstOrDefault();
            return entity;
        }


        /// <summary>
        /// 指定合集 得到驾驶座的合集
        /// </summary>
        /// <param name="list_canshu"></param>
        /// <returns></returns>
        public List<Auto_Zuo_Yi> Sele_List(List<Auto_Can_Shu> list_canshu)
        {
            List<Auto_Zuo_Yi> List = new List<Auto_Zuo_Yi>();
            Auto_Zuo_Yi model;
            foreach (var item in list_canshu)
            {
                // Looks up each parameter record's Car_ID with its own query.
                model = objDB.Auto_ZuoYis.Where(c => c.Car_ID == item.Car_ID).FirstOrDefault();
                List.Add(model);
            }
            return List;
        }
    }
}
