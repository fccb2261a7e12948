using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace DoMain.Models
{
    /// <summary>
    /// 厂商报价模型
    /// </summary>
    public class Auto_Car_Price
    {
        /// <summary>
        /// Primary key; Car_Price and Dealer_Price are separate values, and a row counts as
        /// reviewed only when If_Post is true.
        /// </summary>
        [Key]
        /// <summary>
        /// 编号
        /// </summary>
        public int Price_ID { get; set; }
        /// <summary>
        /// 品牌编号
        /// </summary>
        public int Car_ID { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public double Car_Price { get; set; }
        /// <summary>
        /// 品牌编号
        /// </summary>
        public int Brand_ID { get; set; }
        /// <summary>
        /// 厂商编号
        /// </summary>
        public int User_ID { get; set; }
        /// <summary>
        /// 询价时间
        /// </summary>
        public DateTime Price_Date { get; set; }
        /// <summary>
        /// 厂商信息
        /// </summary>
        public string Sale_Info { get; set; }
        /// <summary>
        /// 发布状态,false未审核，true是审核
        /// </summary>
        public bool If_Post { get; set; }
        /// <summary>
        /// 经销商报价
        /// </summary>
        public double Dealer_Price { get; set; }
    }
}
