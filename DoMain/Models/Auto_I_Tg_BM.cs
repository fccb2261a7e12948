/*
 * Holds one sign-up for a group-buy car, with the contact's details, the wanted car and price, and
 * the region.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 团购车型报名
    /// </summary>
    public class Auto_I_Tg_BM
    {
        [Key]
        public int BM_ID { get; set; }
        public int Brand_ID { get; set; }
        public int Pid { get; set; }
        public string car_name { get; set; }
        public string Name { get; set; }
        public string Tel { get; set; }
        public string QQ { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Price_Type and Price are free text, so nothing at this level checks or compares them as
        /// numbers.
        /// </summary>
        public string Price_Type { get; set; }
        public string Price { get; set; }
        /// <summary>
        /// 提车时间，如“1个月之内”
        /// </summary>
        public string Ti_Che_Time { get; set; }
        public string Area_ID { get; set; }
        public DateTime Create_Time { get; set; }
    }
}
