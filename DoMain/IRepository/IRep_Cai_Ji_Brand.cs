/*
 * Declares a store for collected brand entries: batch add, marking an entry by ID, the last added
 * entry, and the entries not yet processed.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Cai_Ji_Brand
    {
        bool Add(List<Cai_Ji_Brand> brand);
        /// <summary>
        /// Takes only an ID, so the change it makes is fixed by the implementation.
        /// </summary>
        bool Update(int ID);
        /// <summary>
        /// 得到最近采集的数据，为补充采集Image做准备
        /// </summary>
        /// <returns></returns>
        Cai_Ji_Brand Get_Last_Entity();
        /// <summary>
        /// 排序获得没有处理过的 实体，为补充Image进行补充
        /// </summary>
        /// <returns></returns>
        List<Cai_Ji_Brand> Get_NO_Excute();
    }
}
