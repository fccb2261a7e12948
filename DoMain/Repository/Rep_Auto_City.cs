/*
 * Repository that reads city rows through a Soltato_DB context held in a field. It can look up a
 * city's province, fetch one city, or fetch every city of a province, either as entities or as a
 * JSON array of City_ID and Name pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.DB_Context;
using Newtonsoft.Json;
using System.Linq.Expressions;

namespace DoMain.Repository
{
    public class Rep_Auto_City : IRep_Auto_City
    {
        #region 公用变量
        /// <summary>
        /// The context lives as long as the repository instance and is shared by all four methods.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();
        #endregion
        #region 得到某城市的省份ID
        /// <summary>
        /// 得到某城市的省份ID
        /// </summary>
        /// <param name="city_id"></param>
        /// <returns></returns>
        public string Sele_Province_ID(string city_id)
        {
            try
            {
                var list = from c in objDB.Auto_Citys where c.City_ID == city_id select c.Province_ID;
                // First throws when no city matches, whereas Sele_City_By_ID returns null in that
                // case; the catch passes the exception on.
                return list.First();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region 根据城市ID获得此城市所有信息
        /// <summary>
        /// 根据城市ID获得此城市所有信息
        /// </summary>
        /// <param name="city_ID"></param>
        /// <returns></returns>
        public Auto_City Sele_City_By_ID(string city_ID)
        {
            // Returns null when no city has that ID.
            Auto_City cip = objDB.Auto_Citys.Where(c => c.City_ID == city_ID).FirstOrDefault();
            return cip;
        }
        #endregion
        #region 根据Province_ID得到City所有实体
        /// <summary>
        /// 根据Province_ID得到City所有实体
        /// </summary>
        /// <param name="province_id"></param>
        /// <returns></returns>
        public List<Auto_City> Sele_City(string province_id)
        {
            try
            {
                var list = from c in objDB.Auto_Citys where c.Province_ID == province_id select c;
                // An unknown province gives an empty list, not an error.
                return list.ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region 根据Province_ID得到City
        public string Sele_City_Json(string province_id)
        {
            try
            {
                // The projection to an anonymous type keeps the JSON to the two fields City_ID and
                // Name.
                var list = objDB.Auto_Citys.Where(c => c.Province_ID == province_id).Select(c => new { City_ID = c.City_ID, Name = c.Name });
                // ToList runs the query before serializing, and an unmatched province serializes
                // as [].
                var dic = JsonConvert.SerializeObject(list.ToList());
                return dic;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
