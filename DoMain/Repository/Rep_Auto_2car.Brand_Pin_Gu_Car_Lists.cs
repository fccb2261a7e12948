/*
 * Second-hand car queries for this part of the partial repository, all run through the Soltato_DB
 * context held in objDB. One method counts the cars of a brand. The two list methods filter, sort
 * newest first by Create_Date and keep at most count rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.DB_Context;

namespace DoMain.Repository
{
   public partial class Rep_Auto_2car:IRep_Auto_2car
    {
       Soltato_DB objDB = new Soltato_DB();
        /// <summary>
        /// 根据品牌查询二手车数量
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
       public int Get_Auto_2car_Count_By_Brand_ID(int brand_ID)
       {
           return objDB.Auto_2cars.Where(c => c.Brand_ID == brand_ID).Count();
       }
       /// <summary>
       /// Both flags must match exactly; with count 5 and ten matching rows, the five with the
       /// latest Create_Date are returned.
       /// </summary>
       public List<Auto_2car> Get_Auto_2car_If_Pin_Gu_list(int count,bool If_Pin_Gu,bool Pin_Gu_State)
       {
           List<Auto_2car> list = objDB.Auto_2cars.Where(c => c.If_Pin_Gu == If_Pin_Gu).Where(c => c.Pin_Gu_State == Pin_Gu_State).OrderByDescending(c=>c.Create_Date).Take(count).ToList();
           return list;
       }
       public List<Auto_2car> Get_Auto_2car_Car_ID_list(int Car_ID, int count)
       {
           List<Auto_2car> list = objDB.Auto_2cars.Where(c => c.Car_ID == Car_ID).OrderByDescending(c => c.Create_Date).Take(count).ToList();
               return list;
       }
    }
}
