/*
 * View model carrying an Auto_Valuer list and an Auto_2car list, set together through the
 * constructor.
 */
using System.Collections.Generic;
using System.Data.Entity;

namespace DoMain.Models
{
    public class View_Mode_Index_Pinggu
    {
        /// <summary>
        /// 估价配置
        /// </summary>
        public IList<Auto_Valuer> listAuto_Valuer { get; set; }
        /// <summary>
        /// 热门车
        /// </summary>
        public IList<Auto_2car> listAuto_2car { get; set; }

        /// <summary>
        /// Stores both list references as passed, without copying them or checking for null.
        /// </summary>
        public View_Mode_Index_Pinggu(IList<Auto_Valuer> in_listAuto_Valuer, IList<Auto_2car> in_listAuto_2car)
        {
            listAuto_Valuer = in_listAuto_Valuer;
            listAuto_2car = in_listAuto_2car;
        }
    }
}
