/*
 * Records a company's view count in a row, stamped with its Create_Time.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 商家每日浏览量，一天一行
    /// </summary>
    public class Auto_Company_View
    {
        [Key]
        public int View_ID { get; set; }
        public int Company_ID { get; set; }
        public int Views { get; set; }
        public DateTime Create_Time { get; set; }
    }
}
