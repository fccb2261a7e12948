/*
 * Stores and reads photo brands through its own Soltato_DB context. Add inserts a row and reports
 * whether SaveChanges wrote anything, and the read method returns the latest photo brands ordered
 * by update_datetime.
 */
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using DoMain.DB_Context;
using DoMain.IRepository;
using System.Data;
using System.Data.Entity;

namespace DoMain.Repository
{
   public class Rep_Auto_Photo_Brand
    {
       Soltato_DB objDB = new Soltato_DB();
       public bool Add(Auto_Photo_Brand Photo_Brand)
       {
           objDB.Auto_Photo_Brands.Add(Photo_Brand);
           objDB.Entry(Photo_Brand).State = EntityState.Added;
           if (objDB.SaveChanges() > 0)
           {
               return true;
           }
           else
           {
               return false;
           }
       }
       public List<Auto_Photo_Brand> Get_Auto_Photo_Brand()
       {
           // Fetches the newest row only to tell whether the table is empty; when it is, the
           // method returns null rather than an empty list, otherwise it returns up to 15 rows.
           Auto_Photo_Brand brand = objDB.Auto_Photo_Brands.OrderByDescending(c => c.update_datetime).FirstOrDefault();
           if (brand!=null)
           {
               List<Auto_Photo_Brand> list = objDB.Auto_Photo_Brands.OrderByDescending(c => c.update_datetime).Take(15).ToList();
               return list;
           }
           else
           {
               return null;
           }
       }
    }
}
