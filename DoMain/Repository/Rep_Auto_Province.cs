/*
 * Reads province rows through one database context owned by each repository instance and returns
 * them in four shapes: a single entity, a list, a JSON string or an HTML select element. Every
 * method queries the same Auto_Provinces set through that shared context.
 */
using DoMain.DB_Context;
using DoMain.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.IRepository;

namespace DoMain.Repository
{ 
    /// <summary>
    /// 城市信息接口
    /// </summary>
    public class Rep_Auto_Province : IRep_Auto_Province
    {
        /// <summary>
        /// 数据库操作
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <returns></returns>
        public DoMain.Models.Auto_Province Sele_Entity(string province_ID)
        {
            DoMain.Models.Auto_Province a;
            // FirstOrDefault yields null when no row has this Province_ID, so callers must check
            // the result before use.
            a = objDB.Auto_Provinces.Where(x => x.Province_ID == province_ID).FirstOrDefault();

            return a;
        }

        /// <summary>
        /// 查询出所有的城市信息
        /// </summary>
        /// <returns>城市实体集合</returns>
        public string Select()
        {
            string a;

            try
            {
                IEnumerable<Auto_Province> b = from c in objDB.Auto_Provinces
                                               select c;

                // ToList runs the query, so the whole table is loaded before Json.NET turns it
                // into one JSON array string.
                var list = b.ToList();
                a = JsonConvert.SerializeObject(list);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return a;
        }

        /// <summary>
        /// 查询出所有的城市信息
        /// </summary>
        /// <returns>城市实体集合</returns>
        public List<Auto_Province> Select_List()
        {
            List<Auto_Province> a;
            try
            {
                IQueryable<Auto_Province> b = from c in objDB.Auto_Provinces
                                              select c;
                // ToList runs the query inside the try, so a database failure is rethrown from
                // this method.
                a = b.ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return a;
        }

        /// <summary>
        /// 查询出省份列表 分站适用（ajax无用）
        /// </summary>
        /// <returns> html</returns>
        public string Sele_Province_List()
        {
            string a = "<select name=\"Province\" id=\"Province\">";
            foreach (Auto_Province row in objDB.Auto_Provinces)
            {
                // Each row adds one option whose value is Province_ID and whose text is Name, in
                // table order.
                a = a + "<option value=" + row.Province_ID + ">" + row.Name + "</option>";
            }
            a = a + "</select>";
            return a;
        }
    }
}
