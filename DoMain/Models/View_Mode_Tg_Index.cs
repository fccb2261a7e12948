/*
 * Holds two lists for one view, an Auto_Car_Tg list and an Auto_Car_Brand list; the constructor
 * keeps the references it is given rather than copying them.
 */
using System.Collections.Generic;
using System.Data.Entity;

using System.Web.Mvc;

namespace DoMain.Models
{
    /// <summary>
    /// 团购首页模型
    /// </summary>
    public class View_Mode_Tg_Index
    {
        public View_Mode_Tg_Index(IList<Auto_Car_Tg> a, IList<Auto_Car_Brand> b)
        {
            list_Auto_Car_Tg = a;
            list_Auto_Car_Brand = b;
        }
        public IList<Auto_Car_Tg> list_Auto_Car_Tg { get; set; }
        public IList<Auto_Car_Brand> list_Auto_Car_Brand { get; set; }
    }
}
