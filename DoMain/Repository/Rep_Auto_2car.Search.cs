/*
 * Searches the objDB Auto_2cars table for car listings and returns them as lists of Auto_2car. The
 * main search takes string-coded criteria, where "0" means no filter for that criterion, and
 * builds one query: it filters, sorts, counts, then pages. That query selects only some columns,
 * and only some of those are copied into new Auto_2car objects. A simpler title search pages its
 * results in memory, and two helpers return the newest count records for a brand ID or for a price
 * band of plus or minus one.
 */
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace DoMain.Repository
{
    public partial class Rep_Auto_2car: IRep_Auto_2car
    {
        public List<Auto_2car> Sele_Table_2car_List(string Title, string Brand_Pid, string Brand_ID, string Price, string carage, string carbsq, string Area, string cartype, string orderby, out int total, int pageindex, int pagesize)
        {
            // Pages are numbered from 1. For example, pageindex 3 with pagesize 20 gives skip 40.
            int skip = 0;
            if (pageindex != 1)
            {
                skip = (pageindex - 1) * pagesize;
            }
            List<Auto_2car> results = new List<Auto_2car>();
            // Only listings where If_Pin_Gu is false and If_Post is true are searched. Brand_Pid,
            // Brand_ID and Che_Pai_Area are selected so the filters below can use them, but they
            // are not copied into the results.
            var tempEnumerable = objDB.Auto_2cars.Where(ID => ID.If_Pin_Gu == false).Where(ID => ID.If_Post == true).Select(p => new { p.Brand_Pid,p.Brand_ID,p.Che_Pai_Area,p.Title, p.Price, p.Che_Pai_Date, p.Car_Pai_Liang, p.Car_Bian_Su, p.Car_Color, p.Car_Distance, p.Create_Date,p.If_Company,p.If_attestation,p.If_Post,p.If_Top,p.Html_Path,p.Cover_Pic,p.If_Pics });
            if (Title != "0")
            {
                tempEnumerable = tempEnumerable.Where(ID => ID.Title.Contains(Title));
            }
            if (Brand_Pid != "0")
            {
                int bp = Convert.ToInt32(Brand_Pid);
                tempEnumerable = tempEnumerable.Where(ID => ID.Brand_Pid == bp);
            }
            if (Brand_ID != "0")
            {
                int bp = Convert.ToInt32(Brand_ID);
                tempEnumerable = tempEnumerable.Where(ID => ID.Brand_ID == bp);
            }
            if (Price != "0")
            {
                // Range criteria take the form min "l" max. For example, "5l10" splits into "5"
                // and "10" and keeps prices from 5 to 10 inclusive.
                string[] spl = Price.Split(new string[] { "l" }, StringSplitOptions.RemoveEmptyEntries);
                double min = Convert.ToDouble(spl[0].ToString());
                double max = Convert.ToDouble(spl[1].ToString());
                tempEnumerable = tempEnumerable.Where(ID => ID.Price >= min).Where(ID => ID.Price <= max);
            }
            if (carage != "0")
            {
                string[] spl = carage.Split(new string[] { "l" }, StringSplitOptions.RemoveEmptyEntries);
                // The two numbers are ages in years counted back from now. For example, "1l3"
                // gives begin_time one year ago and end_time three years ago, so it keeps
                // Che_Pai_Date values between those two dates.
                DateTime begin_time = DateTime.Now.AddYears(-Convert.ToInt32(spl[0]));
                DateTime end_time = DateTime.Now.AddYears(-Convert.ToInt32(spl[1]));
                tempEnumerable = tempEnumerable.Where(ID => ID.Che_Pai_Date >= end_time).Where(ID => ID.Che_Pai_Date <= begin_time);
            }
            if (carbsq != "0")
            {
                // Only "1" and "2" filter; any other nonzero value leaves the query unchanged.
                if (carbsq == "1")
                {
                    tempEnumerable = tempEnumerable.Where(ID => ID.Car_Bian_Su == 52);
                }
                if (carbsq == "2")
                {
                    tempEnumerable = tempEnumerable.Where(ID => ID.Car_Bian_Su == 51);
                }
            }
            if (Area != "0")
            {
                tempEnumerable = tempEnumerable.Where(ID => ID.Che_Pai_Area == Area);
            }
            if (cartype != "0")
            {
                // "1" keeps listings with If_Company true, "2" keeps those with it false, and "3"
                // keeps listings with If_attestation true. Other values add no filter.
                if (cartype == "1")
                {
                    tempEnumerable = tempEnumerable.Where(ID => ID.If_Company == true);
                }
                if (cartype == "2")
                {
                    tempEnumerable = tempEnumerable.Where(ID => ID.If_Company == false);
                }
                if (cartype == "3")
                {
                    tempEnumerable = tempEnumerable.Where(ID => ID.If_attestation == true);
                }
            }
            if (orderby != "0")
            {
                // Each sort puts If_Top listings first. Any nonzero orderby other than "1" to "4"
                // applies no ordering at all.
                if (orderby == "1")
                {
                    tempEnumerable = tempEnumerable.OrderByDescending(ID => ID.If_Top).ThenBy(ID => ID.Price);
                }
                else if (orderby == "2")
                {
                    tempEnumerable = tempEnumerable.OrderByDescending(ID => ID.If_Top).ThenByDescending(ID => ID.Price);
                }
                else if (orderby == "3")
                {
                    tempEnumerable = tempEnumerable.OrderByDescending(ID => ID.If_Top).ThenBy(ID => ID.Car_Distance);
                }
                else if (orderby == "4")
                {
                    tempEnumerable = tempEnumerable.OrderByDescending(ID => ID.If_Top).ThenByDescending(ID => ID.Che_Pai_Date);
                }
            }
            else
            {
                // With no sort chosen, the newest listings by Create_Date come first after the top
                // listings.
                tempEnumerable = tempEnumerable.OrderByDescending(ID => ID.If_Top).ThenByDescending(ID => ID.Create_Date);
            }
            // The count runs on the filtered query before Skip and Take, so total is the number of
            // all matches, not just the rows on this page.
            total = tempEnumerable.Count();
            tempEnumerable = tempEnumerable.Skip(skip).Take(pagesize);
            // Enumerating here runs the paged query. Each row is copied into a new Auto_2car that
            // holds only the fields assigned below.
            foreach (var ar in tempEnumerable)
            {
                Auto_2car info = new Auto_2car();
                info.Title = ar.Title;
                info.Price = ar.Price;
                info.Che_Pai_Date = ar.Che_Pai_Date;
                info.Car_Pai_Liang = ar.Car_Pai_Liang;
                info.Car_Bian_Su = ar.Car_Bian_Su;
                info.Car_Color = ar.Car_Color;
                info.Car_Distance = ar.Car_Distance;
                info.Create_Date = ar.Create_Date;
                info.If_Company = ar.If_Company;
                info.If_attestation = ar.If_attestation;
                info.If_Post = ar.If_Post;
                info.If_Top = ar.If_Top;
                info.Html_Path = ar.Html_Path;
                info.Cover_Pic = ar.Cover_Pic;
                info.If_Pics = ar.If_Pics;
                results.Add(info);
            }
            return results;
        }

        public List<Auto_2car> Sele_Table_2car_ListbyTitle(string Title, out int total, int pageindex, int pagesize)
        {
            int skip = 0;
            if (pageindex != 1)
            {
                skip = (pageindex - 1) * pagesize;
            }
            // Unlike the main search, this one applies no post or Pin_Gu filter. It loads every
            // title match as full entities before sorting and paging them in memory.
            List<Auto_2car> temp = objDB.Auto_2cars.Where(ID => ID.Title.Contains(Title)).ToList();
            // The only sort is by If_Top, so top listings come first and there is no other order
            // key.
            temp = temp.OrderByDescending(ID => ID.If_Top).ToList();
            total = temp.Count;
            temp = temp.Skip(skip).Take(pagesize).ToList();
            return temp;
        }

        public List<Auto_2car> Get_Any_News_Brand_ID(int Brand_ID, int count)
        {
            // Returns at most count listings for the brand, newest Create_Date first.
            List<Auto_2car> temp = objDB.Auto_2cars.Where(c => c.Brand_ID == Brand_ID).OrderByDescending(c => c.Create_Date).Take(count).ToList();
            return temp;
        }
        public List<Auto_2car> Get_Any_News_Price(double Price, int count)
        {
            // The price band is inclusive and one unit wide on each side. For example, Price 10
            // matches prices from 9 to 11.
            double Price1 = Price - 1;
            double Price2 = Price + 1;
            List<Auto_2car> temp = objDB.Auto_2cars.Where(c => c.Price >= Price1).Where(c => c.Price <= Price2).OrderByDescending(c => c.Create_Date).Take(count).ToList();
            return temp;
        }
    }
}
