/*
 * Stores and lists second-hand car purchase requests through one Soltato_DB context created per
 * repository instance and shared by all its methods. Writes set each entity's EntityState and
 * commit with a single SaveChanges, returning true only when at least one row was written.
 * Sele_Admin pages the requests fifteen at a time and builds the JSON text by hand, escaping
 * values through Json_Value. Sele_List_Time returns an HTML select of fixed validity periods with
 * the given one preselected.
 */
using System;
using System.Linq;
using System.Web;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;


namespace DoMain.Repository
{
    public class Rep_Auto_2car_Buy: IRep_Auto_2car_Buy
    {
        /// <summary>
        /// One context lives as long as the repository, so entities loaded by one call stay tracked
        /// for later calls on the same instance.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        #region 添加求购信息
        /// <summary>
        /// 添加求购信息
        /// </summary>
        /// <param name="buy"></param>
        /// <returns></returns>
        public bool Add(Auto_2car_Buy buy)
        {
            objDB.Auto_2car_Buys.Add(buy);
            // SaveChanges returns the number of rows written, so a result of zero maps to false.
            objDB.Entry(buy).State = System.Data.Entity.EntityState.Added;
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

        #region 批量删除求购信息
        /// <summary>
        /// 批量删除求购信息
        /// </summary>
        /// <param name="str_ID"></param>
        /// <returns></returns>
        public bool Dele_All(string[] str_ID)
        {
            for (int i = 0; i < str_ID.Length; i++)
            {

                // Empty entries and the default value "on" that a checkbox without a value posts
                // are skipped; any other entry must parse as an int or Convert.ToInt32 throws.
                if (str_ID[i] != "" && str_ID[i] != "on")
                {
                    int id = Convert.ToInt32(str_ID[i]);
                    // First throws when no request has this ID, which aborts the whole batch
                    // before anything is saved.
                    var model = objDB.Auto_2car_Buys.First(ID => ID.Buy_ID == id);
                    objDB.Auto_2car_Buys.Add(model);
                    objDB.Entry(model).State = System.Data.Entity.EntityState.Deleted;
                }
            }
            // All deletions are committed together; if the array held only skipped entries,
            // nothing is pending and the result is false.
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

        #region 修改求购信息
        /// <summary>
        /// 修改求购信息
        /// </summary>
        /// <param name="buy"></param>
        /// <returns></returns>
        public bool Update(Auto_2car_Buy buy)
        {
            // Copies only the listed editable fields onto the stored row; fields such as
            // Create_Time keep their stored values, and First throws if Buy_ID matches nothing.
            var model = objDB.Auto_2car_Buys.First(ID => ID.Buy_ID == buy.Buy_ID);
            model.Area_ID = buy.Area_ID;
            model.Brand_ID = buy.Brand_ID;
            model.End_Time = buy.End_Time;
            model.If_Post = buy.If_Post;
            model.Memo = buy.Memo;
            model.Person_Name = buy.Person_Name;
            model.Price = buy.Price;
            model.Tel = buy.Tel;
            model.Title = buy.Title;
            
            objDB.Auto_2car_Buys.Add(model);
            objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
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

        #region 根据ID查询求购信息
        /// <summary>
        /// 根据ID查询求购信息
        /// </summary>
        /// <param name="buy_ID"></param>
        /// <returns></returns>
        public Auto_2car_Buy Sele_By_ID(int buy_ID)
        {
            // Returns the tracked entity itself; First throws rather than returning null when the
            // ID is unknown.
            var model = objDB.Auto_2car_Buys.First(ID => ID.Buy_ID == buy_ID);
            return model;
        }
        #endregion

        #region 查询求购信息
        /// <summary>
        /// 查询求购信息
        /// </summary>
        /// <returns></returns> 
        public string Sele_Admin(int pageindex, int state)
        {
             // Rows to skip: page 1 skips 0, page 3 skips (3-1)*15 = 30.
             int pageindex2=0;
            if (pageindex != 1)
            {
                pageindex2 = (pageindex - 1) * 15;
            }
            var _select = from c in objDB.Auto_2car_Buys select c;
            // State 2 keeps only posted requests, 3 only unposted ones; any other value lists all
            // of them.
            switch (state)
            {
                case 2:
                    _select = _select.Where(C => C.If_Post == true);
                    break;
                case 3:
                    _select = _select.Where(C => C.If_Post == false);
                    break;
            }
            // Newest first; the count is taken on the filtered query so it matches the rows being
            // paged.
            _select = _select.OrderByDescending(C => C.Create_Time);
            int _count = _select.Count();
            string _json = "";
            if (_count > 0)
            {
                _json = "[";
                if (_count > 15)
                {
                    // The page count is rounded up: 31 rows give 2.07, Convert.ToInt32 rounds that
                    // to 2, and since 2.07 > 2 it becomes 3; with 38 rows, 2.53 already rounds to
                    // 3 and stays.
                    double _conutM = Convert.ToDouble(_count) / 15;
                    int _M = Convert.ToInt32(_conutM);
                    if (_conutM > _M)
                    {
                        _M = _M + 1;
                    }
                    foreach (var c in _select.Skip(pageindex2).Take(15))
                    {
                        // Each row needs a matching Auto_Areas entry or First throws, and this
                        // runs one area query per listed row.
                        var _area = objDB.Auto_Areas.First(ID => ID.Area_ID == c.Area_ID);
                        // Every object carries the total count and the page count alongside its
                        // own fields.
                        _json += "{\"Buy_ID\":\"" + c.Buy_ID + "\",\"Title\":\"" + Json_Value(c.Title) + "\",\"Price\":\"" + Json_Value(c.Price) + "\",\"Person_Name\":\"" + Json_Value(c.Person_Name) + "\",\"Tel\":\"" + Json_Value(c.Tel) + "\",\"area_name\":\"" + Json_Value(_area.Name) + "\",\"Tel\":\"" + Json_Value(c.Tel) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + _count + "\",\"pagecount\":\"" + _M + "\"},";
                    }

                }
                else
                {
                 
                    // Fifteen or fewer rows fit on one page, so pageindex is ignored here and
                    // pagecount is fixed at 1.
                    foreach (var c in _select)
                    {
                        var _area = objDB.Auto_Areas.First(ID => ID.Area_ID == c.Area_ID);
                        _json += "{\"Buy_ID\":\"" + c.Buy_ID + "\",\"Title\":\"" + Json_Value(c.Title) + "\",\"Price\":\"" + Json_Value(c.Price) + "\",\"Person_Name\":\"" + Json_Value(c.Person_Name) + "\",\"Tel\":\"" + Json_Value(c.Tel) + "\",\"area_name\":\"" + Json_Value(_area.Name) + "\",\"Tel\":\"" + Json_Value(c.Tel) + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + _count + "\",\"pagecount\":\"" + 1 + "\"},";
                    }

                }
                // Strips the comma left after the last object so the array stays valid JSON.
                if (_json.EndsWith(",")) { _json = _json.Substring(0, _json.Length - 1); }
                _json += "]";
            }
            else
            {
                // An empty result yields a one-element array whose only field is pagecount 0, not
                // an empty array.
                _json = "[{\"pagecount\":\"0\"}]";
            }
            return _json;
         
        }

        /// <summary>
        /// Converts any value to text, with null becoming an empty string, and escapes quotes,
        /// backslashes and control characters so it fits inside a double-quoted JSON string.
        /// </summary>
        private static string Json_Value(object value)
        {
            return HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
        }
        #endregion

        #region 批量审核信息
        /// <summary>
        /// 批量审核信息
        /// </summary>
        /// <param name="buy_ID"></param>
        /// <param name="post"></param>
        /// <returns></returns>
        public bool Post(string[] buy_ID , bool post)
        {
            for (int i = 0; i < buy_ID.Length; i++)
            {
               
                // Same filtering as Dele_All: blank and "on" entries are skipped, and the others
                // must be integers.
                if (buy_ID[i] != "" && buy_ID[i] != "on")
                {
                    int id = Convert.ToInt32(buy_ID[i]);
                    var model = objDB.Auto_2car_Buys.First(ID => ID.Buy_ID == id);
                    // Every listed request gets the same If_Post value; the batch is committed
                    // once below, so an unknown ID makes First throw and nothing is saved.
                    model.If_Post = post;
                    objDB.Auto_2car_Buys.Add(model);
                    objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
                }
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

        #region 查询有限期限
        /// <summary>
        /// 查询有限期限
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public string Sele_List_Time(int day)
        {
            // Labels pair with _times by index, so both arrays must keep the same length and
            // order.
            string[] _timeName2 = { "一星期", "二星期", "一个月", "二个月", "三个月" };
            string _str = "<select  id=\"End_Time\" class=\"w100\" datatype=\"*\"  nullmsg = \"有效时间不能为空\"><option value=\"\">请选择有效期限</option>";
            int[] _times = { 7, 14, 30, 60, 90 };
            for (int i = 0; i < _times.Length; i++)
            {
                // Only a day value found in _times is selected, e.g. 30 selects the third period;
                // any other value selects no option, so the empty placeholder shows.
                if (_times[i] == day)
                {
                    _str += " <option selected=\"selected\" value=" + day + ">" + _timeName2[i] + "</option>";
                }
                else
                {
                    _str += " <option value=" + _times[i] + ">" + _timeName2[i] + "</option>";
                }
            }
            _str += "</select>";
            return _str;
        }
        #endregion
        
    }
}
