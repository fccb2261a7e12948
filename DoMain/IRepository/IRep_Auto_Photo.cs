/*
 * Declares the photo contract: adding lists of Auto_Photo, per-photo reads, updates and deletes,
 * counts by car, brand, position or date range, and paged listings. Position is passed as a string
 * type throughout, alongside brand or car IDs, to narrow which photos are counted or listed.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Photo
    {
        /// <summary>
        /// Takes no arguments; it updates counts across the store rather than for one photo.
        /// </summary>
        bool Update_Photo_Count();

        /// <summary>
        /// Returns an int for a list insert, unlike the bool results of most other writes here.
        /// </summary>
        int Add(List<Auto_Photo> entity);

        /// <summary>
        /// 添加本地图片
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int Add_local(List<Auto_Photo> entity);

        /// <summary>
        /// Returns a page of one car's photos at one position as a string.
        /// </summary>
        string Sele_Car_Photo(int car_ID, string position, int pageindex);

        /// <summary>
        /// 得到车辆图片
        /// </summary>
        /// <param name="photo_ID"></param>
        /// <returns></returns>
        Auto_Photo Sele_Photo_by_ID(int photo_ID);

        /// <summary>
        /// 更新车辆图片
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        bool Update_photo(Auto_Photo p);

        /// <summary>
        /// Deletes a single photo by ID; Dele_Photo below takes an array of string IDs.
        /// </summary>
        bool Dele_photo_only(int photo_id);

        string Sele_Car_Photo_xilie(int xilie, int pageindex);

        int Sele_Photo_Count();

        bool Dele_Photo(string[] photo_ID);

        int Get_Photo_Count(DateTime begin_time, DateTime end_time);

        int Sele_Count_By_Brand_ID(int brand_ID);

        List<Auto_Photo> Sele_Auto_Photo_By_Position(int brand_ID, string postion_type);

        int Get_Photo_Count_only(int Car_ID, string Postion_Type);

        List<Auto_Photo> Sele_Auto_Photo_By_Position_Count(int brand_ID, string postion_type, int count);

        //按车型得到车的数量
        int Get_Car_Count_Photo(int car_ID);


        List<Auto_Photo> Get_Photo();

        /// <summary>
        /// 条件Car_ID取得图片
        /// </summary>
        /// <param name="cars_ID"></param>
        /// <returns></returns>
        List<Auto_Photo> Sele_Photo_By_List(string[] cars_ID);


        /// <summary>
        /// The car ID is a string here, while Get_Photo_Count_only takes an int Car_ID.
        /// </summary>
        int Sele_Auto_Photo_count_By_Position(int brand_ID, string car_id, string postion_type);

        /// <summary>
        /// Returns one page of photos and reports the unpaged total through the out parameter.
        /// </summary>
        List<Auto_Photo> Sele_Table_photo_List(int Pid, string car_id, string Postion_Type, out int total, int pageindex, int count);


        int Sele_Count_By_pp_ID(int pp);

        /// <summary>
        /// 同品牌下的车型取得图片
        /// </summary>
        /// <param name="brand_ID"></param>
        /// <param name="Postion_Type"></param>
        /// <returns></returns>
        List<Auto_Photo> Sele_Photo_by_ID_list(int brand_ID, string Postion_Type,int Photo_ID);


        /// <summary>
        /// Returns a single Auto_Photo, not a list, for a brand and position type.
        /// </summary>
        Auto_Photo Sele_Auto_Photo_By_Position_top1(int brand_ID, string postion_type);

        List<Auto_Photo> Sele_Auto_Photo_New_Car(int brand_ID, string position_type, int count);

        int Sele_Brand_Photo_By_Postion(int brand_ID, string postion_type);

        /// <summary>
        /// Takes several car IDs as strings and returns one bool for the whole set.
        /// </summary>
        bool Check_Have_Photo(string[] car_ID);
    }
}
