/*
 * Manages the link rows in Auto_News_Companys that tie news items to companies, all through one
 * Soltato_DB context held by the repository. Batch methods mark each entity's state and commit
 * once with SaveChanges, returning true only when rows were written. Dele_All_Company also deletes
 * the linked Auto_News row for each link, and Get_Company_ID flattens a news item's company IDs
 * into a comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;

namespace DoMain.Repository
{
    public class Rep_Auto_News_Company : IRep_Auto_News_Company
    {
        Soltato_DB objDB = new Soltato_DB();
        #region 添加资讯车
        /// <summary>
        /// 添加资讯车
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Add(List<Auto_News_Company> list)
        {
            // All entities go into one SaveChanges; an empty list saves nothing and returns false.
            foreach (var model in list)
            {
                objDB.Auto_News_Companys.Add(model);
                objDB.Entry(model).State = System.Data.Entity.EntityState.Added;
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
        #endregion

        /// <summary>
        /// 批量删除车商关系表
        /// </summary>
        /// <param name="company_ID"></param>
        /// <returns></returns>
        public bool Dele_All_Company(int company_ID)
        {
            var list = objDB.Auto_News_Companys.Where(c => c.Company_ID == company_ID).ToList();
            // A company with no links returns true without touching the database, unlike the other
            // batch methods, which report false when nothing is saved.
            if (list.Count > 0)
            {
                foreach (var news in list)
                {
                    objDB.Auto_News_Companys.Add(news);
                    objDB.Entry(news).State = System.Data.Entity.EntityState.Deleted;
                    // Each link also removes the Auto_News row with the same News_ID, so deleting
                    // a company's links deletes those news items too.
                    var news_car = objDB.Auto_Newss.Where(c => c.News_ID == news.News_ID).FirstOrDefault();
                    objDB.Auto_Newss.Add(news_car);
                    objDB.Entry(news_car).State = System.Data.Entity.EntityState.Deleted;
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
            else
            {
                return true;
            }
        }

        #region 批量删除资讯车
        /// <summary>
        /// 批量删除资讯车
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Dele(List<Auto_News_Company> list)
        {
            // The given entities are deleted as passed, so each must carry the key of an existing
            // link row.
            foreach (var model in list)
            {
                objDB.Auto_News_Companys.Add(model);
                objDB.Entry(model).State = System.Data.Entity.EntityState.Deleted;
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
        #endregion

        #region 修改资讯车
        /// <summary>
        /// 修改资讯车
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool Update(List<Auto_News_Company> list)
        {
            // Each incoming item is matched to a stored link by News_ID alone, and the first match
            // takes the new Company_ID and Create_Time.
            foreach (var cars in list)
            {
                var car = objDB.Auto_News_Companys.Where(c => c.News_ID == cars.News_ID).FirstOrDefault();
                car.Company_ID = cars.Company_ID;
                car.Create_Time = cars.Create_Time;
                objDB.Auto_News_Companys.Add(car);
                objDB.Entry(cars).State = System.Data.Entity.EntityState.Modified;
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
        #endregion

        #region 根据新闻ID查询车商ID
        /// <summary>
        /// 根据新闻ID查询车商ID
        /// </summary>
        /// <param name="news_ID"></param>
        /// <returns></returns>
        public string Get_Company_ID(int news_ID)
        {
            // Every ID is followed by a comma, so links to companies 3 and 7 give "3,7," and no
            // links give an empty string.
            StringBuilder company_id = new StringBuilder();
            var list = objDB.Auto_News_Companys.Where(c => c.News_ID == news_ID).ToList();
            foreach (var model in list)
            {
                company_id.Append(model.Company_ID.ToString() + ",");
            }
            return company_id.ToString(); ;
        }
        #endregion

        #region 批量删除车资讯关系表
        /// <summary>
        /// 批量删除车资讯关系表
        /// </summary>
        /// <param name="news_ID"></param>
        /// <returns></returns>
        public bool Dele_News_Company(int news_ID)
        {
            // Removes every link for one news item in one commit; if there are none, SaveChanges
            // has nothing to write and the result is false.
            var list = objDB.Auto_News_Companys.Where(c => c.News_ID == news_ID).ToList();
            foreach (var model in list)
            {
                objDB.Auto_News_Companys.Add(model);
                objDB.Entry(model).State = System.Data.Entity.EntityState.Deleted;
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
        #endregion

        #region 根据ID查询
        /// <summary>
        /// 根据ID查询
        /// </summary>
        /// <param name="new_ID"></param>
        /// <returns></returns>
        public Auto_News_Company Get_Entity(int new_ID)
        {
            // Returns only the first link for the news item, or null when it has none.
            var model = objDB.Auto_News_Companys.Where(c => c.News_ID == new_ID).FirstOrDefault();
            return model;
        }
        #endregion

        #region 批量删除
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="cars_ID"></param>
        /// <returns></returns>
        public bool Dele_All(string[] cars_ID)
        {
            for (int i = 0; i < cars_ID.Length; i++)
            {

                // Blank and "on" entries are skipped; each other entry is a news ID whose links
                // are all deleted, and the whole batch is saved once.
                if (cars_ID[i] != "" && cars_ID[i] != "on")
                {
                    int news_ID = Convert.ToInt32(cars_ID[i]);
                    foreach (var news_Company in objDB.Auto_News_Companys.Where(c => c.News_ID == news_ID).ToList())
                    {
                        objDB.Auto_News_Companys.Add(news_Company);
                        objDB.Entry(news_Company).State = System.Data.Entity.EntityState.Deleted;
                    }
                }
            }
            // IDs with no links add nothing, so a batch made up only of such IDs returns false.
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

    }
}
