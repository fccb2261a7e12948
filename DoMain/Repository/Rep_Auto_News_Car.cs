using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DoMain.DB_Context;
using DoMain.Models;
using System.Data;
using System.Data.Entity;
using DoMain.IRepository;
namespace DoMain.Repository
{
    /// <summary>
    /// Repository for the rows that link a news article to car models; every method saves through
    /// the one context held below.
    /// </summary>
    public class Rep_Auto_News_Car : IRep_Auto_News_Car
    {
        /// <summary>
        /// One context per repository instance, so entities attached by one call stay tracked for
        /// later calls on the same instance.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        #region IRep_Auto_News_Car 成员

        /// <summary>
        /// Deletes every link row of each given news ID and returns true only if at least one
        /// row was removed.
        /// </summary>
        public bool Dele_All(string[] cars_ID)
        {
            for (int i = 0; i < cars_ID.Length; i++)
            {
                // Empty strings and "on" are skipped, as the value an unvalued HTML checkbox
                // posts; any other non-numeric string makes Convert.ToInt32 throw.
                if (cars_ID[i] != "" && cars_ID[i] != "on")
                {
                    int id = Convert.ToInt32(cars_ID[i]);
                    // Every matching link is taken, so a news item linked to several cars
                    // loses all its rows in one call.
                    foreach (var auto_news_car in objDB.Auto_News_Cars.Where(c => c.News_ID == id).ToList())
                    {
                        // Adding and then setting the state to Deleted makes SaveChanges issue a
                        // DELETE for the row.
                        objDB.Auto_News_Cars.Add(auto_news_car);
                        objDB.Entry(auto_news_car).State = EntityState.Deleted;

                    }
                }
            }
            // With no matching rows nothing is pending, SaveChanges returns 0 and the result is
            // false.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Inserts every link in one SaveChanges; an empty list returns false.
        /// </summary>
        public bool Add(List<Auto_News_Car> list)
        {
            foreach (Auto_News_Car item in list)
            {
                objDB.Auto_News_Cars.Add(item);
                objDB.Entry(item).State = EntityState.Added;
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Marks every item Modified so all its columns are written; an empty list returns false.
        /// </summary>
        public bool update(List<Auto_News_Car> list)
        {
            foreach (Auto_News_Car item in list)
            {
                objDB.Auto_News_Cars.Add(item);
                objDB.Entry(item).State = EntityState.Modified;
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns the car IDs joined by commas with a trailing comma, e.g. cars 3 and 7 give
        /// "3,7,"; no links give "".
        /// </summary>
        public string Get_Car_ID(int news_ID)
        {
            StringBuilder sb = new StringBuilder();
            List<Auto_News_Car> list = objDB.Auto_News_Cars.Where(c => c.News_ID == news_ID).ToList();
            foreach (var item in list)
            {
                sb.Append(item.Car_ID.ToString() + ",");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Removes all links of one news item; false when it had none.
        /// </summary>
        public bool Dele_News_Car(int news_ID)
        {
            List<Auto_News_Car> list = objDB.Auto_News_Cars.Where(c => c.News_ID == news_ID).ToList();
            foreach (var item in list)
            {
                objDB.Auto_News_Cars.Add(item);
                objDB.Entry(item).State = EntityState.Deleted;
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
                return false;
        }

        #endregion

        #region wap
        /// <summary>
        /// The first car a news item is linked to, null when it has none.
        /// </summary>
        public Auto_News_Car get_one(int news_ID)
        {
            return objDB.Auto_News_Cars.Where(c => c.News_ID == news_ID).OrderBy(c => c.ID).FirstOrDefault();
        }

        /// <summary>
        /// A car's news links of one class (0: all classes), 10 a page, newest first; count is the total.
        /// </summary>
        public List<Auto_News_Car> sele_news_page(int news_class_ID, int page, int car_ID, out int count)
        {
            var query = objDB.Auto_News_Cars.Where(c => c.Car_ID == car_ID && (news_class_ID == 0 || c.News_Class_ID == news_class_ID));
            count = query.Count();
            int skip = page > 1 ? (page - 1) * 10 : 0;
            return query.OrderByDescending(c => c.Create_Time).ThenByDescending(c => c.ID).Skip(skip).Take(10).ToList();
        }
        #endregion
    }
}
