using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    /// <summary>
    /// Data access for rental price records. Several methods return JSON text rather than entities.
    /// </summary>
    public interface IRep_Auto_zulin_price
    {
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        bool Add(Auto_zulin_price entity);

        /// <summary>
        /// Returns the paged admin JSON limited to one user's rental records.
        /// </summary>
        string Sele_Admin_price(int pageindex, int user_ID);

        /// <summary>
        /// 根据用户id和budning_ID判断品牌信息是否存在
        /// </summary>
        /// <param name="user_id"></param>
        /// <param name="brand_ID"></param>
        /// <returns></returns>
        bool check_price_is_have(int user_id, int brand_ID);

        /// <summary>
        /// 获得相应的ID的品牌信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Auto_zulin_price get_entity(int id);

        /// <summary>
        /// 更改
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        bool update(Auto_zulin_price p);

        /// <summary>
        /// 所有已租赁的pager_bdata
        /// </summary>
        /// <param name="page"></param>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        List<Auto_zulin_price> sele_page(int page,int user_ID);

        /// <summary>
        /// 租赁的条数
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        int get_all_price(int user_ID);

        /// <summary>
        /// 首页最新的租赁
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        List<Auto_zulin_price> sele_list(int pageindex);

        /// <summary>
        /// Count of all rental records, used for front page paging.
        /// </summary>
        int get_all_count();

        /// <summary>
        /// 取所有租赁信息
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        string Sele_Admin(int pageindex);

        /// <summary>
        /// Deletes records by their IDs, which are passed as strings.
        /// </summary>
        bool Dele(string[] zulin_ID);

        /// <summary>
        /// 手动刷新
        /// </summary>
        /// <returns></returns>
        bool Set_Top_State(Auto_zulin_price car);
    }
}
