/*
 * Declares the special-topic contract: CRUD by ID, paged admin listing and search as strings, a
 * picture path, a select string, entity lists, and a view-count update.
 */
using System;
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Special
    {
        bool Add(Auto_Special entity);

        bool Update(Auto_Special entity);

        bool Dele(int Special_ID);

        string Sele_Admin(int pageindex);

        /// <summary>
        /// Note the argument order: endtime comes before begintime, so swapping them silently
        /// changes the search range.
        /// </summary>
        string Search(int pageindex,string itemname, DateTime endtime, DateTime begintime, int template_ID);

        Auto_Special Get_Entity(int id);

        /// <summary>
        /// 获取新闻左侧图片路径
        /// </summary>
        /// <param name="Special_ID"></param>
        /// <returns></returns>
        string Pic_list(int Special_ID);

        /// <summary>
        /// 专题下拉框
        /// </summary>
        /// <returns>专题select字符串</returns>
        string Sele_Zhuan_Ti();

        /// <summary>
        /// Takes a count and an if_good flag, like many news selectors.
        /// </summary>
        List<Auto_Special> Sele_Special_By_ID(int count, bool if_good);

        /// <summary>
        /// Returns one page and reports the total through the out parameter.
        /// </summary>
        List<Auto_Special> Sele_Special_list(string Template_ID, out int total, int pageindex, int count);

        /// <summary>
        /// 更新专题浏览量
        /// </summary>
        /// <param name="special_ID"></param>
        /// <returns></returns>
        bool Update_Views(int special_ID);
    }
}
