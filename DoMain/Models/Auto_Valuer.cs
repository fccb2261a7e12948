using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 评估师用户表
    /// </summary>
    public class Auto_Valuer
    {
        /// <summary>
        /// 评估师编号
        /// </summary>
        [Key]
        public int Auto_Valer_ID { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 商家编号
        /// </summary>
        public int Company_ID { get; set; }
        /// <summary>
        /// 0，未认证，1认证状态
        /// </summary>
        public int Rank { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime Create_Time { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }
    }
}
