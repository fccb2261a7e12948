/*
 * Reads and updates the Auto_Car_Brands table through the shared objDB context, where each row is
 * a brand, series or model whose Brand_Type gives its level and whose Pid points to its parent
 * row. Most methods run a single filtered, ordered LINQ query and return a list, a count or one
 * row. Photo counts are summed over grandchild rows, and letter indexes are built from distinct
 * Brand_Pin_Yin values. The update methods change tracked entities and report success only when
 * SaveChanges writes at least one row.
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
    public partial class Rep_Auto_Car_Brand : IRep_Auto_Car_Brand
    {
        #region Auto_Car_Brand Methods

        public List<int> Get_All_Brand_ID()
        {
            // Projects only Brand_ID, so the query reads one column, and the loop then copies each
            // id into a plain list.
            var brands = from c in objDB.Auto_Car_Brands select new { Brand_ID = c.Brand_ID };
            List<int> brandids = new List<int>();
            foreach (var brand in brands)
            {
                brandids.Add(brand.Brand_ID);
            }
            return brandids;
        }

        /// <summary>
        /// 查询车辆图片数据量
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public int Sele_Brand_Photo_Count(int pid)
        {
            // Photo counts are summed two levels down from pid: the children of pid are listed
            // here, and their own children's counts are added below.
            var brands = objDB.Auto_Car_Brands.Where(c => c.Pid == pid).ToList();//品牌
            int photo_sum = 0;
            foreach (Auto_Car_Brand car_Brand in brands)
            {
                // Runs one query per child row. For example, two brands under pid whose series
                // hold 3 and 5 photos give 8; a pid with no children gives 0.
                var model = objDB.Auto_Car_Brands.Where(c => c.Pid == car_Brand.Brand_ID).ToList();//车系
                foreach (Auto_Car_Brand car_Brand_model in model)
                {
                    photo_sum = photo_sum + car_Brand_model.Photo_Count;
                }
            }
            return photo_sum;
        }


        /// <summary>
        /// 查询所有一级品牌
        /// </summary>
        /// <returns></returns>
        public List<Auto_Car_Brand> Sele_First_All_Brand()
        {
            // Brand_Type 0 marks the first level; the whole table is filtered with no ordering.
            var models = objDB.Auto_Car_Brands.Where(c => c.Brand_Type == 0).ToList();
            return models;
        }

        /// <summary>
        /// 查询所有三级品牌
        /// </summary>
        /// <returns></returns>
        public List<Auto_Car_Brand> Sele_Third_All_Brand()
        {
            // Brand_Type 2 marks the third level, which is the model rows that the comparison and
            // price queries below also filter on.
            var models = objDB.Auto_Car_Brands.Where(c => c.Brand_Type == 2).ToList();
            return models;
        }

        /// <summary>
        /// 按照首字母排序（不重复）所有一级品牌
        /// </summary>
        /// <returns></returns>
        public List<string> Sele_Orderby_Zimu_All()
        {
            // Takes the distinct Brand_Pin_Yin values across every row, with no level filter.
            var zimus = objDB.Auto_Car_Brands.OrderBy(c => c.Brand_Pin_Yin).Select(c => c.Brand_Pin_Yin).Distinct();
            List<string> zimusa = new List<string>();
            int number;
            foreach (string zimu in zimus)
            {
                // Drops empty strings and values that parse as an int, so "12" is skipped while
                // "A" is kept.
                if (zimu != "" && int.TryParse(zimu, out number) == false)
                {
                    zimusa.Add(zimu);
                }
            }
            return zimusa;
        }

        /// <summary>
        /// 按照首字母排序（不重复）
        /// </summary>
        /// <returns></returns>
        public List<string> Sele_Orderby_Zimu()
        {
            // Same filtering as Sele_Orderby_Zimu_All, but only over rows whose parent id is 1.
            var zimus = objDB.Auto_Car_Brands.Where(c=>c.Pid==1).OrderBy(c => c.Brand_Pin_Yin).Select(c => c.Brand_Pin_Yin).Distinct();
            List<string> zimusa = new List<string>();
            int number;
            foreach (string zimu in zimus)
            {
                if (zimu != "" && int.TryParse(zimu, out number) == false)
                {
                    zimusa.Add(zimu);
                }
            }
            return zimusa;
        }

        /// <summary>
        /// 更新所有品牌Logo头像（临时）
        /// </summary>
        public bool Update_Brand_Image_Url()
        {
            // Loads every row ordered by id, changes them in memory, and then saves them all in
            // one SaveChanges call.
            var brands = objDB.Auto_Car_Brands.OrderBy(c => c.Brand_ID).ToList();
            foreach (Auto_Car_Brand brand in brands)
            {
                // Levels 0 and 1 get the host prefixed to their logo path. Other levels get it on
                // each of Url1 to Url4 that is neither null nor empty.
                if (brand.Brand_Type == 0 || brand.Brand_Type == 1)
                {
                    brand.Brand_Logo_Pic = "http://images.carsite.example" + brand.Brand_Logo_Pic;
                }
                else
                {
                    if (brand.Url1 != null && brand.Url1 != "")
                    {
                        brand.Url1 = "http://images.carsite.example" + brand.Url1;
                    }
                    if (brand.Url2 != null && brand.Url2 != "")
                    {
                        brand.Url2 = "http://images.carsite.example" + brand.Url2;
                    }
                    if (brand.Url3 != null && brand.Url3 != "")
                    {
                        brand.Url3 = "http://images.carsite.example" + brand.Url3;
                    }
                    if (brand.Url4 != null && brand.Url4 != "")
                    {
                        brand.Url4 = "http://images.carsite.example" + brand.Url4;
                    }
                }
                // Each row is then marked Modified, so SaveChanges writes it back as an update.
                objDB.Auto_Car_Brands.Add(brand);
                objDB.Entry(brand).State = System.Data.Entity.EntityState.Modified;
            }
            // Returns false when no rows were written, for example on an empty table.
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
        /// 更新热门级别（访问量）
        /// </summary>
        public bool Update_Brand_Views(int brand_ID)
        {
            // Returns false without saving when the id matches no row.
            var brand = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == brand_ID).FirstOrDefault();
            if (brand == null)
            {
                return false;
            }
            // Adds one to Views in memory; the database holds the new count only after the
            // SaveChanges below.
            brand.Views = brand.Views + 1;
            objDB.Entry(brand).State = System.Data.Entity.EntityState.Modified;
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
        /// 三级品牌是否有子级
        /// </summary>
        public bool Check_Have_Car_ID(int brand_ID)
        {
            // True when at least one row names brand_ID as its parent; the level of brand_ID
            // itself is not checked.
            int count = objDB.Auto_Car_Brands.Where(c => c.Pid == brand_ID).Count();
            if (count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据id查询该品牌或车系
        /// </summary>
        /// <param name="brandid"></param>
        /// <returns></returns>
        public Auto_Car_Brand Sele_Brand_byID(int brandid)
        {
            // Gives null when no row has this id.
            return objDB.Auto_Car_Brands.Where(c => c.Brand_ID == brandid).FirstOrDefault();
        }


        /// <summary>
        /// 查询用于对比的车型（三级车辆信息）
        /// </summary>
        public List<Auto_Car_Brand> Sele_Brand_Che_Zhan(string[] brand_IDs)
        {
            // Keeps the order of brand_IDs, so callers get the rows back in the order they passed
            // the ids.
            List<Auto_Car_Brand> models = new List<Auto_Car_Brand>();
            foreach (string brand_ID in brand_IDs)
            {
                // Empty entries are skipped, so a trailing separator in a split id string adds
                // nothing.
                if (brand_ID != "")
                {
                    // Convert.ToInt32 throws FormatException for a non-empty entry that is not a
                    // number.
                    var listbrand_ID = Convert.ToInt32(brand_ID);
                    // An id with no matching row adds null to the list, so the result can hold
                    // null entries.
                    Auto_Car_Brand model = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == listbrand_ID).AsQueryable().FirstOrDefault();
                    models.Add(model);
                }

            }
            return models;
        }

        /// <summary>
        /// 相同父级的品牌，但是不包括自己
        /// </summary>
        /// <returns></returns>
        public List<Auto_Car_Brand> Select_The_Same_Of_Pid_Of_Brand(int Pid, int brand_ID)
        {
            // Lists the rows under Pid with IfMake equal to 0; the loop below removes the row
            // whose id is brand_ID.
            var brands = objDB.Auto_Car_Brands.Where(c => c.Pid == Pid && c.IfMake == 0).ToList();
            for (int i = 0; i < brands.Count; i++)
            {
                if (brands[i].Brand_ID == brand_ID)
                {
                    brands.Remove(brands[i]);
                }
            }
            return brands;
        }

        /// <summary>
        /// 状态为是否热门
        /// </summary>
        public List<Auto_Car_Brand> Sele_If_Good(int if_good, int count)
        {
            // Filters on If_Good equal to if_good at level 2 and takes the lowest Rank first, up to
            // count rows.
            var brand = objDB.Auto_Car_Brands.Where(c => c.If_Good == if_good && c.Brand_Type == 2).OrderBy(c => c.Rank).Take(count).ToList();
            return brand;
        }

    
        /// <summary>
        /// 查询好评最多的车型
        /// </summary>
        public IQueryable<Auto_Car_Brand> Sele_Brand_Good(int count, string grade)
        {
            // AsNoTracking with IQueryable returns a query that runs only when the caller
            // enumerates it, and the rows it yields are not tracked by the context. It keeps level
            // 2 rows of the given grade with If_Good 0, newest Create_Time first, up to count
            // rows.
            var brand = objDB.Auto_Car_Brands.AsNoTracking().Where(c => c.Brand_Type == 2 && c.Brand_Grade == grade && c.If_Good == 0).OrderByDescending(c => c.Create_Time).Take(count).AsQueryable();
            return brand;
        }

        /// <summary>
        /// 查询同价位最贵车型
        /// </summary>
        public List<Auto_Car_Brand> Sele_The_Same_Price_By_Pid(int car_ID, int count)
        {
            // A missing car_ID gives an empty list rather than null.
            var brand = objDB.Auto_Car_Brands.Where(c => c.Brand_ID == car_ID).FirstOrDefault();
            if (brand == null)
            {
                return new List<Auto_Car_Brand>();
            }
            // Finds other level 2 rows with IfMake 0 in the same grade, with a non-zero
            // Factory_Min_Price and a Factory_Max_Price at or below this car's, most expensive
            // first. For example, for a car at 20, rows at 25, 20 and 18 with count 1 give just
            // the row at 20.
            var brands = objDB.Auto_Car_Brands.Where(c => c.Factory_Max_Price <= brand.Factory_Max_Price && c.IfMake == 0 && c.Brand_Type == 2 && c.Factory_Min_Price != 0 && c.Brand_Grade == brand.Brand_Grade && c.Brand_ID != brand.Brand_ID).OrderByDescending(c => c.Factory_Max_Price).Take(count).ToList();
            return brands;
        }

        /// <summary>
        /// 查询关联品牌查询
        /// </summary>
        public List<Auto_Car_Brand> Sele_Brand_Grade(string grade_ID)
        {
            // Keeps level 2 rows with IfMake 0 in the given grade, lowest Rank first, with no
            // count limit.
            var brand = objDB.Auto_Car_Brands.Where(c => c.Brand_Grade == grade_ID && c.Brand_Type == 2 && c.IfMake == 0).OrderBy(c => c.Rank).ToList();
            return brand;
        }

        /// <summary>
        /// 查询关联品牌查询
        /// </summary>
        public List<Auto_Car_Brand> Sele_Brand_pinying(string pinying)
        {
            // Same filter and Rank order as Sele_Brand_Grade, but matches Brand_Pin_Yin exactly
            // instead of the grade.
            var brand = objDB.Auto_Car_Brands.Where(c => c.Brand_Pin_Yin == pinying && c.Brand_Type == 2 && c.IfMake == 0).OrderBy(c => c.Rank).ToList();
            return brand;
        }
        #endregion
    }
}
