/*
 * Holds one coupon entity with its amount, validity window, participating companies and a count.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 优惠券
    /// </summary>
    public class Auto_Coupon
    {
        [Key]
        public int Coupon_ID { get; set; }
        public string Coupon_Name { get; set; }
        /// <summary>
        /// The amount is stored as a string, not a numeric type.
        /// </summary>
        public string Coupon_Money { get; set; }
        /// <summary>
        /// 参与商家编号，逗号分隔
        /// </summary>
        public string Compay_ID { get; set; }
        public DateTime Begin_Time { get; set; }
        public DateTime End_Time { get; set; }
        public int Count { get; set; }
        public bool If_Good { get; set; }
        public DateTime Create_Time { get; set; }
    }
}
