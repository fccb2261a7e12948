using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;

namespace DoMain.Repository
{
    /// <summary>
    /// 车型图片。Pid is the series (车系) Brand_ID, Car_ID the Auto_Can_Shu car, Postion_Type one of
    /// waiguan / zhongkong / zuoyi / xijie / guanfang / huodong. A type or car id of "" or "0"
    /// means all. Lists are newest (highest Photo_ID) first.
    /// </summary>
    public class Rep_Auto_Photo : IRep_Auto_Photo
    {
        private Soltato_DB objDB = new Soltato_DB();

        #region 添加修改删除
        /// <summary>
        /// 重新统计品牌图片数: a series counts its photos, each parent adds up its children.
        /// </summary>
        public bool Update_Photo_Count()
        {
            var counts = objDB.Auto_Photos.GroupBy(c => c.Pid).Select(g => new { Pid = g.Key, Count = g.Count() })
                .ToDictionary(c => c.Pid, c => c.Count);
            var brands = objDB.Auto_Car_Brands.ToList();
            var children = brands.ToLookup(c => c.Pid);
            foreach (var brand in brands)
            {
                brand.Photo_Count = Count_Photo(brand.Brand_ID, children, counts, 3);
            }
            objDB.SaveChanges();
            return true;
        }

        private int Count_Photo(int brand_ID, ILookup<int, Auto_Car_Brand> children, Dictionary<int, int> counts, int depth)
        {
            int count;
            counts.TryGetValue(brand_ID, out count);
            if (depth > 0)
            {
                foreach (var child in children[brand_ID].Where(c => c.Brand_ID != brand_ID))
                {
                    count += Count_Photo(child.Brand_ID, children, counts, depth - 1);
                }
            }
            return count;
        }

        /// <summary>
        /// 添加采集图片: photos whose big path is already stored are skipped. Returns the rows saved.
        /// </summary>
        public int Add(List<Auto_Photo> entity)
        {
            foreach (var item in entity)
            {
                string path = item.Photo_Big_Path;
                if (!objDB.Auto_Photos.Any(c => c.Photo_Big_Path == path))
                {
                    objDB.Auto_Photos.Add(item);
                }
            }
            return objDB.SaveChanges();
        }

        /// <summary>
        /// 添加本地图片. Returns the rows saved.
        /// </summary>
        public int Add_local(List<Auto_Photo> entity)
        {
            objDB.Auto_Photos.AddRange(entity);
            return objDB.SaveChanges();
        }

        /// <summary>
        /// 更新车辆图片: Pid, Car_ID, Postion_Type and Photo_Name are copied; paths are kept.
        /// </summary>
        public bool Update_photo(Auto_Photo p)
        {
            var model = objDB.Auto_Photos.FirstOrDefault(c => c.Photo_ID == p.Photo_ID);
            if (model == null)
            {
                return false;
            }
            model.Pid = p.Pid;
            model.Car_ID = p.Car_ID;
            model.Postion_Type = p.Postion_Type;
            model.Photo_Name = p.Photo_Name;
            objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 删除单张图片
        /// </summary>
        public bool Dele_photo_only(int photo_id)
        {
            var model = objDB.Auto_Photos.FirstOrDefault(c => c.Photo_ID == photo_id);
            if (model == null)
            {
                return false;
            }
            objDB.Entry(model).State = System.Data.Entity.EntityState.Deleted;
            return objDB.SaveChanges() > 0;
        }

        /// <summary>
        /// 批量删除图片; empty ids and the checkbox "on" value are skipped.
        /// </summary>
        public bool Dele_Photo(string[] photo_ID)
        {
            foreach (int id in To_IDs(photo_ID))
            {
                var model = objDB.Auto_Photos.FirstOrDefault(c => c.Photo_ID == id);
                if (model != null)
                {
                    objDB.Entry(model).State = System.Data.Entity.EntityState.Deleted;
                }
            }
            return objDB.SaveChanges() > 0;
        }
        #endregion

        #region 后台列表
        /// <summary>
        /// 车型图片后台列表
        /// </summary>
        public string Sele_Car_Photo(int car_ID, string position, int pageindex)
        {
            return To_Json(By_Type(objDB.Auto_Photos.Where(c => c.Car_ID == car_ID), position), pageindex);
        }

        /// <summary>
        /// 车系图片后台列表
        /// </summary>
        public string Sele_Car_Photo_xilie(int xilie, int pageindex)
        {
            return To_Json(objDB.Auto_Photos.Where(c => c.Pid == xilie), pageindex);
        }

        /// <summary>
        /// Grid JSON as the car grids of Car_Admin.ashx: 15 rows a page, "count" is the page
        /// count and "allcount" the total; [{"count":"0","allcount":"0"}] when empty.
        /// </summary>
        private string To_Json(IQueryable<Auto_Photo> query, int pageindex)
        {
            int count = query.Count();
            if (count == 0)
            {
                return "[{\"count\":\"0\",\"allcount\":\"0\"}]";
            }
            int pagecount = (count + 14) / 15;
            int skip = pageindex > 1 ? (pageindex - 1) * 15 : 0;
            var rows = query.OrderByDescending(c => c.Photo_ID).Skip(skip).Take(15).ToList();
            StringBuilder sb = new StringBuilder("[");
            foreach (var c in rows)
            {
                var car = objDB.Auto_CanShus.FirstOrDefault(k => k.Car_ID == c.Car_ID);
                sb.Append("{\"Photo_ID\":\"" + c.Photo_ID + "\",\"Photo_Name\":\"" + Json_Value(c.Photo_Name)
                    + "\",\"Photo_Big_Path\":\"" + Json_Value(c.Photo_Big_Path) + "\",\"Photo_Small_Path\":\"" + Json_Value(c.Photo_Small_Path)
                    + "\",\"Postion_Type\":\"" + Json_Value(c.Postion_Type) + "\",\"Car_ID\":\"" + c.Car_ID
                    + "\",\"Car_Name\":\"" + Json_Value(car == null ? "暂无" : car.车型名称) + "\",\"Pid\":\"" + c.Pid
                    + "\",\"Create_Time\":\"" + c.Create_Time + "\",\"count\":\"" + pagecount + "\",\"allcount\":\"" + count + "\"},");
            }
            if (sb[sb.Length - 1] == ',') { sb.Remove(sb.Length - 1, 1); }
            sb.Append("]");
            return sb.ToString();
        }

        private static string Json_Value(object value)
        {
            return HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
        }
        #endregion

        #region 查询
        /// <summary>
        /// 得到车辆图片, null when missing.
        /// </summary>
        public Auto_Photo Sele_Photo_by_ID(int photo_ID)
        {
            return objDB.Auto_Photos.FirstOrDefault(c => c.Photo_ID == photo_ID);
        }

        /// <summary>
        /// 图片总数
        /// </summary>
        public int Sele_Photo_Count()
        {
            return objDB.Auto_Photos.Count();
        }

        /// <summary>
        /// 时间段内添加的图片数
        /// </summary>
        public int Get_Photo_Count(DateTime begin_time, DateTime end_time)
        {
            return objDB.Auto_Photos.Count(c => c.Create_Time >= begin_time && c.Create_Time <= end_time);
        }

        /// <summary>
        /// 车系图片数
        /// </summary>
        public int Sele_Count_By_Brand_ID(int brand_ID)
        {
            return objDB.Auto_Photos.Count(c => c.Pid == brand_ID);
        }

        /// <summary>
        /// 车系某类图片
        /// </summary>
        public List<Auto_Photo> Sele_Auto_Photo_By_Position(int brand_ID, string postion_type)
        {
            return By_Type(objDB.Auto_Photos.Where(c => c.Pid == brand_ID), postion_type).OrderByDescending(c => c.Photo_ID).ToList();
        }

        /// <summary>
        /// 车型某类图片数
        /// </summary>
        public int Get_Photo_Count_only(int Car_ID, string Postion_Type)
        {
            return By_Type(objDB.Auto_Photos.Where(c => c.Car_ID == Car_ID), Postion_Type).Count();
        }

        /// <summary>
        /// 车系某类最新 count 张图片
        /// </summary>
        public List<Auto_Photo> Sele_Auto_Photo_By_Position_Count(int brand_ID, string postion_type, int count)
        {
            return By_Type(objDB.Auto_Photos.Where(c => c.Pid == brand_ID), postion_type).OrderByDescending(c => c.Photo_ID).Take(count).ToList();
        }

        /// <summary>
        /// 按车型得到图片数
        /// </summary>
        public int Get_Car_Count_Photo(int car_ID)
        {
            return objDB.Auto_Photos.Count(c => c.Car_ID == car_ID);
        }

        /// <summary>
        /// 全部图片
        /// </summary>
        public List<Auto_Photo> Get_Photo()
        {
            return objDB.Auto_Photos.OrderByDescending(c => c.Photo_ID).ToList();
        }

        /// <summary>
        /// 条件Car_ID取得图片: the first photo of each car, in input order, null for a car without
        /// photos; empty ids are skipped.
        /// </summary>
        public List<Auto_Photo> Sele_Photo_By_List(string[] cars_ID)
        {
            List<Auto_Photo> list = new List<Auto_Photo>();
            foreach (int id in To_IDs(cars_ID))
            {
                list.Add(objDB.Auto_Photos.Where(c => c.Car_ID == id).OrderBy(c => c.Photo_ID).FirstOrDefault());
            }
            return list;
        }

        /// <summary>
        /// 车系(可选车型)某类图片数
        /// </summary>
        public int Sele_Auto_Photo_count_By_Position(int brand_ID, string car_id, string postion_type)
        {
            return Filter(brand_ID, car_id, postion_type).Count();
        }

        /// <summary>
        /// 车系(可选车型)某类图片分页, count a page; total is the full match count.
        /// </summary>
        public List<Auto_Photo> Sele_Table_photo_List(int Pid, string car_id, string Postion_Type, out int total, int pageindex, int count)
        {
            var query = Filter(Pid, car_id, Postion_Type);
            total = query.Count();
            int skip = pageindex > 1 ? (pageindex - 1) * count : 0;
            return query.OrderByDescending(c => c.Photo_ID).Skip(skip).Take(count).ToList();
        }

        /// <summary>
        /// 品牌图片数: pp is a top brand; photos of its series two levels down (and of its direct
        /// children) are counted.
        /// </summary>
        public int Sele_Count_By_pp_ID(int pp)
        {
            var makers = objDB.Auto_Car_Brands.Where(c => c.Pid == pp).Select(c => c.Brand_ID);
            var series = objDB.Auto_Car_Brands.Where(c => makers.Contains(c.Pid)).Select(c => c.Brand_ID);
            return objDB.Auto_Photos.Count(c => series.Contains(c.Pid) || makers.Contains(c.Pid));
        }

        /// <summary>
        /// 同车系同类的其他图片 (the given photo left out)
        /// </summary>
        public List<Auto_Photo> Sele_Photo_by_ID_list(int brand_ID, string Postion_Type, int Photo_ID)
        {
            return By_Type(objDB.Auto_Photos.Where(c => c.Pid == brand_ID && c.Photo_ID != Photo_ID), Postion_Type)
                .OrderByDescending(c => c.Photo_ID).ToList();
        }

        /// <summary>
        /// 车系某类最新一张图片, null when none.
        /// </summary>
        public Auto_Photo Sele_Auto_Photo_By_Position_top1(int brand_ID, string postion_type)
        {
            return By_Type(objDB.Auto_Photos.Where(c => c.Pid == brand_ID), postion_type).OrderByDescending(c => c.Photo_ID).FirstOrDefault();
        }

        /// <summary>
        /// 新车专题: 车系某类最新 count 张图片
        /// </summary>
        public List<Auto_Photo> Sele_Auto_Photo_New_Car(int brand_ID, string position_type, int count)
        {
            return Sele_Auto_Photo_By_Position_Count(brand_ID, position_type, count);
        }

        /// <summary>
        /// 车系某类图片数
        /// </summary>
        public int Sele_Brand_Photo_By_Postion(int brand_ID, string postion_type)
        {
            return By_Type(objDB.Auto_Photos.Where(c => c.Pid == brand_ID), postion_type).Count();
        }

        /// <summary>
        /// 是否有车型有图片
        /// </summary>
        public bool Check_Have_Photo(string[] car_ID)
        {
            List<int> ids = To_IDs(car_ID);
            return objDB.Auto_Photos.Any(c => ids.Contains(c.Car_ID));
        }

        /// <summary>
        /// 下一张: the next older photo of the same series and type, null at the end.
        /// </summary>
        public Auto_Photo get_back_photo(int photo_ID, int brand_ID, string postion_type)
        {
            return By_Type(objDB.Auto_Photos.Where(c => c.Pid == brand_ID && c.Photo_ID < photo_ID), postion_type)
                .OrderByDescending(c => c.Photo_ID).FirstOrDefault();
        }

        /// <summary>
        /// 上一张: the next newer photo of the same series and type, null at the start.
        /// </summary>
        public Auto_Photo get_front_photo(int photo_ID, int brand_ID, string postion_type)
        {
            return By_Type(objDB.Auto_Photos.Where(c => c.Pid == brand_ID && c.Photo_ID > photo_ID), postion_type)
                .OrderBy(c => c.Photo_ID).FirstOrDefault();
        }
        #endregion

        #region 条件
        private IQueryable<Auto_Photo> By_Type(IQueryable<Auto_Photo> query, string postion_type)
        {
            if (!string.IsNullOrEmpty(postion_type) && postion_type != "0")
            {
                query = query.Where(c => c.Postion_Type == postion_type);
            }
            return query;
        }

        private IQueryable<Auto_Photo> Filter(int pid, string car_id, string postion_type)
        {
            var query = objDB.Auto_Photos.Where(c => c.Pid == pid);
            if (!string.IsNullOrEmpty(car_id) && car_id != "0")
            {
                int id = Convert.ToInt32(car_id);
                query = query.Where(c => c.Car_ID == id);
            }
            return By_Type(query, postion_type);
        }

        /// <summary>
        /// Parses posted ids, skipping empty ones and the checkbox "on" value.
        /// </summary>
        private static List<int> To_IDs(string[] str_ID)
        {
            List<int> ids = new List<int>();
            foreach (string s in str_ID)
            {
                if (!string.IsNullOrWhiteSpace(s) && s != "on")
                {
                    ids.Add(Convert.ToInt32(s));
                }
            }
            return ids;
        }
        #endregion
    }
}
