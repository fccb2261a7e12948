/*
 * Repository for Cai_Ji_Car rows that opens a new Soltato_DB for each call and disposes it before
 * returning. Add inserts only the rows whose ID is not stored yet, Get_NO_Excute returns the rows
 * not yet flagged as executed, and Update sets that flag on one row. Get_Last_Entity returns the
 * row with the highest ID.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System.Collections.Generic;
using System.Linq;

namespace DoMain.Repository
{
    public class Rep_Cai_Ji_Car : IRep_Cai_Ji_Car
    {
        public bool Add(List<Cai_Ji_Car> cars)
        {
            using (Soltato_DB objDB = new Soltato_DB())
            {
                Cai_Ji_Car temp;
                foreach (var item in cars)
                {
                    // Each ID is checked against the database with one query per item, and all new
                    // items are saved together after the loop.
                    temp = objDB.Cai_Ji_Cars.Where(c => c.ID == item.ID).FirstOrDefault();
                    if (temp == null)
                    {
                        objDB.Entry(item).State = System.Data.Entity.EntityState.Added;
                        objDB.Cai_Ji_Cars.Add(item);
                    }
                }
                // An empty list, or one in which every ID already exists, adds nothing, so
                // SaveChanges returns 0 and the method returns false.
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 修改采集车表的执行状态
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool Update(int ID)
        {
            using (Soltato_DB objDB = new Soltato_DB())
            {

                // FirstOrDefault gives null for an unknown ID, and the next line then throws
                // NullReferenceException.
                Cai_Ji_Car entity = objDB.Cai_Ji_Cars.Where(c => c.ID == ID).FirstOrDefault();
                entity.If_execute = true;
                // Add marks the tracked entity Added, and the next line changes it to Modified so
                // that saving updates the existing row.
                objDB.Cai_Ji_Cars.Add(entity);
                objDB.Entry(entity).State = System.Data.Entity.EntityState.Modified;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
                return false;
            }

        }
        /// <summary>
        /// 获得最后一条数据
        /// </summary>
        public Cai_Ji_Car Get_Last_Entity()
        {
            using (Soltato_DB objDB = new Soltato_DB())
            {
                // Sorting by ID in descending order puts the highest ID first; the result is null
                // when the table is empty.
                Cai_Ji_Car entity = objDB.Cai_Ji_Cars.OrderByDescending(c => c.ID).FirstOrDefault();
                return entity;
            }
        }
        /// <summary>
        /// 查询采集车表中未执行的数据
        /// </summary>
        /// <returns></returns>
        public List<Cai_Ji_Car> Get_NO_Excute()
        {
            using (Soltato_DB objDB = new Soltato_DB())
            {
                // ToList runs the query before the using block disposes the context, so the caller
                // can still use the returned list.
                List<Cai_Ji_Car> list = objDB.Cai_Ji_Cars.Where(c=>c.If_execute==false).ToList();
                return list;
            }
        }
    }
}
