/*
 * Reads and updates the area records that belong to a city, through one Soltato_DB context that
 * the repository holds for its whole lifetime. The query methods filter Auto_Areas by City_ID,
 * often keep only rows with If_Show set, and order by Rank. They then hand the rows back as
 * entities, SelectListItem lists, JSON text or HTML option markup. Update and Update_Rank change
 * tracked rows and commit them with SaveChanges on that same context. Sele_Dealer_By_Area_ID also
 * reads Auto_Logins and stores a dealer count per area in the Rank field of the areas it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.DB_Context;
using Newtonsoft.Json;
using System.Web.Mvc;

namespace DoMain.Repository
{
    public class Rep_Auto_Area : IRep_Auto_Area
    {
        /// <summary>
        /// Every method shares this context, so entities loaded by one call stay tracked and can be
        /// seen or changed by later calls on the same instance.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// 根据地区信息查询所属城市
        /// </summary>
        /// <param name="areaid"></param>
        /// <returns></returns>
        public string Sele_city_ID(string areaid)
        {
            try
            {
                // First throws InvalidOperationException when no area has this ID, and the
                // exception leaves through the catch below.
                return objDB.Auto_Areas.Where(c => c.Area_ID == areaid).Select(c => c.City_ID).First();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 根据指定城市查询该市辖属地区列表
        /// </summary>
        /// <param name="city_id"></param>
        /// <returns></returns>
        public List<Auto_Area> Sele_Area(string city_id)
        {
            try
            {
                return objDB.Auto_Areas.Where(c => c.City_ID == city_id).ToList();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 根据指定城市查询该市辖可显示区域列表
        /// </summary>
        /// <param name="city_ID"></param>
        /// <returns></returns>
        public List<Auto_Area> Sele_Area_Show(string city_ID)
        {
            try
            {
                return objDB.Auto_Areas.Where(c => c.City_ID == city_ID && c.If_Show == true).OrderBy(c=>c.Rank).ToList();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public string Get_Json_Area(string cityid)
        {
            // Projects each row to Area_ID and Name only, so the JSON is an array of objects with
            // those two keys, in Rank order, and it includes hidden areas.
            var area = objDB.Auto_Areas.Where(c => c.City_ID == cityid).OrderBy(c => c.Rank).Select(c => new { c.Area_ID, c.Name });

            return JsonConvert.SerializeObject(area.ToList());
        }
        /// <summary>
        /// 根据当前城市查询该城市所属地区列表(已选择)
        /// </summary>
        /// <param name="cityid"></param>
        /// <param name="areaid"></param>
        /// <returns></returns>
        public List<SelectListItem> Sele_Area_List_Selected(string cityid, string areaid)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            // Hidden areas are not filtered out in this query; the If_Show check in the loop drops
            // them.
            var area = objDB.Auto_Areas.Where(c => c.City_ID == cityid).OrderBy(c => c.Rank);
            SelectListItem sli1 = new SelectListItem();
            sli1.Text = "≡ 请选择所在地区 ≡";
            sli1.Value = "";
            // The placeholder is preselected only for an empty string, so a null areaid does not
            // select it.
            if (areaid == "")
            {
                sli1.Selected = true;
            }
            list.Add(sli1);
            foreach (var item in area)
            {
                // Rows named "市辖区" are never offered, whatever their If_Show value.
                if (item.Name != "市辖区")
                {
                    SelectListItem sli = new SelectListItem();

                    if (item.If_Show)
                    {
                        // The item whose Area_ID equals areaid is marked selected; if none matches
                        // and areaid is not empty, nothing in the list is selected.
                        if (item.Area_ID == areaid)
                        {
                            sli.Text = item.Name;
                            sli.Value = item.Area_ID;
                            sli.Selected = true;
                            list.Add(sli);
                        }
                        else
                        {
                            sli.Text = item.Name;
                            sli.Value = item.Area_ID;
                            list.Add(sli);
                        }
                        
                    }           
                }
            }
            return list;
        }
        /// <summary>
        /// 根据当前城市查询该城市所属地区列表
        /// </summary>
        /// <param name="cityid"></param>
        /// <returns></returns>
        public List<SelectListItem> Sele_Area_List(string cityid)
        {
            List<SelectListItem> list = new List<SelectListItem>();
            SelectListItem sl = new SelectListItem();
            // The placeholder is always selected here because no current area is passed in.
            sl.Selected = true;
            sl.Text = "≡ 请选择所在地区 ≡";
            sl.Value = "";
            list.Add(sl);
            // Unlike Sele_Area_List_Selected, this method applies the If_Show filter inside the
            // query rather than in the loop.
            var area = objDB.Auto_Areas.Where(c => c.City_ID == cityid && c.If_Show == true).OrderBy(c=>c.Rank);
            foreach (var item in area)
            {
                SelectListItem sls = new SelectListItem();
                if (item.Name != "市辖区")
                {
                    sls.Text = item.Name;
                    sls.Value = item.Area_ID;
                    list.Add(sls);
                }
            }
            return list;
        }
        /// <summary>
        /// 根据地区编号查询地区实体
        /// </summary>
        /// <param name="area_ID"></param>
        /// <returns></returns>
        public Auto_Area Get_Entity(string area_ID)
        {
            // First throws when no area has this ID, instead of returning null.
            var entity = objDB.Auto_Areas.First(c => c.Area_ID == area_ID);
            return entity;
        }
        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(Auto_Area entity)
        {
            // Loads the tracked row with the same Area_ID and copies all five fields onto it.
            // Marking the row Modified makes SaveChanges write every column, and the method
            // returns SaveChanges' count of written entries.
            var model = objDB.Auto_Areas.FirstOrDefault(ID => ID.Area_ID == entity.Area_ID);
            model.Area_ID = entity.Area_ID;
            model.Name = entity.Name;
            model.City_ID = entity.City_ID;
            model.If_Show = entity.If_Show;
            model.Rank = entity.Rank;
            this.objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            return objDB.SaveChanges();
        }

        /// <summary>
        /// Each element has the form "rank|areaId"; for example, "3|410102" sets that area's Rank
        /// to 3. A non-numeric rank makes Convert.ToInt32 throw, and a string with no '|' throws
        /// when noderank[1] is read. All changes are committed together by the single SaveChanges
        /// after the loop, so the method returns true only if at least one entry was written.
        /// </summary>
        public bool Update_Rank(string[] id)
        {
            for (int i = 0; i < id.Length; i++)
            {
                string[] noderank = id[i].ToString().Split('|');
                string Area_ID = noderank[1];
                int Rank = Convert.ToInt32(noderank[0]);
                Auto_Area model = objDB.Auto_Areas.FirstOrDefault(c=>c.Area_ID== Area_ID);
                model.Rank = Rank;
                objDB.Auto_Areas.Add(model);
                // Setting the state to Modified after Add turns the entry back into an update, so
                // no insert is attempted.
                objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            }
            if (objDB.SaveChanges()>0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 查询地区列表给后台管理界面
        /// </summary>
        /// <param name="city_id">城市ID</param>
        /// <returns>列表json数据</returns>
        public string Sele_Admin(string city_id)
        {
            string rString = "";
            // The JSON is built by string concatenation. Values are inserted as they stand,
            // If_Show becomes "是" or "否", and Rank is written as a quoted string.
            var area = objDB.Auto_Areas.Where(c => c.City_ID == city_id).OrderBy(c=>c.Rank).ToList();
            int count = area.Count();
            if (count > 0)
            {
                rString = "[";
                string if_show = "";
                foreach(var entity in area)
                {
                    if_show = "是";
                    if (!entity.If_Show)
                    {
                        if_show = "否";
                    }
                    rString += "{\"Area_ID\":\"" + entity.Area_ID + "\",\"Name\":\"" + entity.Name + "\",\"City_ID\":\"" + entity.City_ID + "\",\"If_Show\":\"" + if_show + "\",\"Rank\":\"" + entity.Rank + "\"},";
                }
                // Drops the trailing comma after the last object before the array is closed. When
                // there are no rows, the method returns an empty string rather than "[]".
                rString = rString.Substring(0, rString.Length - 1);
                rString += "]";
            }
            return rString;
        }
        /// <summary>
        /// 查询地区下拉选择列表
        /// </summary>
        /// <param name="city_id"></param>
        /// <returns></returns>
        public string Sele_Area_Select(string city_id)
        {
            // The first option has an empty value and is always the selected placeholder. After
            // it, each shown area adds one option whose title and text are its Name and whose
            // value is its Area_ID.
            string rString = "<option value=\"\" selected=\"selected\">请选择地区</option>";
            var area = objDB.Auto_Areas.Where(c => c.City_ID == city_id).OrderBy(c => c.Rank);
            foreach (var entity in area)
            {
                if (entity.If_Show)
                {
                    rString += "<option title='"+entity.Name+"'  value="+entity.Area_ID+">"+entity.Name+"</option>";
                }
            }
            return rString;
        }
        /// <summary>
        /// 根据区域查询经销商数量
        /// </summary>
        /// <param name="city_ID">区域ID</param>
        /// <param name="car_ID">品牌ID</param>
        /// <returns>包含区域数量信息的集合</returns>
        public List<Auto_Area> Sele_Dealer_By_Area_ID(string city_ID,string car_ID)
        {           
            // Each returned area's Rank is overwritten with a dealer count on entities that objDB
            // tracks; this method itself never calls SaveChanges.
            List<Auto_Area> ls = objDB.Auto_Areas.Where(c => c.City_ID == city_ID && c.If_Show == true).ToList();
            List<Auto_Area> lsResault = new List<Auto_Area>();
            foreach (Auto_Area area in ls)
            {
                //根据区域ID查询该区域下的经销商
                int ct = 0;
                // Only logins with User_Type 5 or 6 are counted as dealers of an area.
                List<Auto_Login> alls = objDB.Auto_Logins.Where(c => c.Area_ID == area.Area_ID)
                    .Where(c => c.User_Type == 5 || c.User_Type==6).ToList();
                foreach(Auto_Login login in alls)
                {
                    // Car holds a comma-separated list of IDs, and a login counts only when car_ID
                    // equals one element exactly. For example, "12,35" matches "35" but not "3".
                    if (login.Auto_Company_Info.Car != null && login.Auto_Company_Info.Car != "")
                    {
                        List<string> car = login.Auto_Company_Info.Car.Split(',').ToList();
                        if (car.Contains(car_ID))
                        {
                            ct++;
                        }
                    }
                }
                //找到了数量计算
                area.Rank = ct;
                // Areas with no matching dealer are left out of the result.
                if (ct > 0)
                {
                    lsResault.Add(area);
                }
            }
            //添加总数量
            {
                // Adds a summary entry named "全部" with Area_ID "0", whose Rank is the sum of every
                // returned area's count. It is inserted at index 0 so it always comes first, and
                // when no area matched it is the only entry, with Rank 0.
                Auto_Area area = new Auto_Area();
                area.Name = "全部";
                area.Area_ID = "0";
                foreach (Auto_Area a in lsResault)
                {
                    area.Rank += a.Rank;
                }
                lsResault.Insert(0, area);
                return lsResault;
            }
        }
    }
}
