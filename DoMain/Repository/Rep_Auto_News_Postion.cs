/*
 * Stores and reads the links between news items and positions through one Entity Framework context
 * that all methods of an instance share. Add, Update and both delete methods set an explicit
 * entity state on each item, then commit with a single SaveChanges call. They return true when at
 * least one row was affected. Get_position_ID flattens a news item's position IDs into a
 * comma-terminated string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;
using System.Data;
using System.Data.Entity;

namespace DoMain.Repository
{
   public class Rep_Auto_News_Postion:IRep_Auto_News_Postion
    {
        /// <summary>
        /// The context lives as long as the repository, so entities loaded or attached in one call
        /// stay tracked for later calls on the same instance.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        public bool Add(List<Auto_News_Postion> list)
        {
            foreach (Auto_News_Postion item in list)
            {
                objDB.Auto_News_Postions.Add(item);
                objDB.Entry(item).State = EntityState.Added;
            }
            // SaveChanges returns the number of affected rows, so an empty list commits nothing
            // and yields false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool Dele_All(string[] cars_ID)
        {
            for (int i = 0; i < cars_ID.Length; i++)
            {
                // Empty entries and the "on" value are skipped, and any other text must parse as
                // an integer or Convert.ToInt32 throws; for example ["on","5",""] removes only the
                // rows of news 5.
                if (cars_ID[i]!=""&&cars_ID[i]!="on")
                {
                    int id = Convert.ToInt32(cars_ID[i]);
                    List<Auto_News_Postion> positions = objDB.Auto_News_Postions.Where(c => c.News_ID == id).ToList();
                    foreach (Auto_News_Postion position in positions)
                    {
                        objDB.Auto_News_Postions.Add(position);
                        // The Deleted state is what makes SaveChanges issue a delete for each
                        // queried row.
                        objDB.Entry(position).State = EntityState.Deleted;
                    }
                }
            }
            // All IDs are committed together, and the result is false if none of them had matching
            // rows.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool Update(List<Auto_News_Postion> list)
        {
            foreach (Auto_News_Postion item in list)
            {
                objDB.Auto_News_Postions.Add(item);
                // Modified marks every property as changed, so the whole row of each item is
                // written.
                objDB.Entry(item).State = EntityState.Modified;
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 根据newsid 查询position表
        /// </summary>
        /// <param name="news_ID"></param>
        /// <returns></returns>
        public string Get_position_ID(int news_ID)
        {
            StringBuilder str = new StringBuilder();
            List<Auto_News_Postion> list = objDB.Auto_News_Postions.Where(c => c.News_ID == news_ID).ToList();
            foreach (Auto_News_Postion item in list)
            {
                // Each ID is followed by a comma, so IDs 3 and 7 give "3,7,".
                str.Append(item.Postion_ID.ToString()+",");
            }
            return str.ToString();
        }
        public bool Dele_News_position(int news_ID)
        {
            List<Auto_News_Postion> list = objDB.Auto_News_Postions.Where(c => c.News_ID == news_ID).ToList();
            foreach (Auto_News_Postion item in list)
            {
                objDB.Auto_News_Postions.Add(item);
                objDB.Entry(item).State = EntityState.Deleted;
            }
            if (objDB.SaveChanges()>0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
