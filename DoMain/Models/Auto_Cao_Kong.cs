/*
 * Stores one row of configuration values for a single car, keyed by Car_ID. Every feature is a
 * plain string rather than a flag or enum, and no attribute restricts them, so any text is
 * accepted as written.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    //操控配置
    public class Auto_Cao_Kong
    {
        /// <summary>
        /// The key is not generated by the database, so the caller must assign Car_ID before
        /// saving, and a second row with the same ID fails on save.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }
        //ABS防抱死
        public string ABS防抱死 { get; set; }
        //制动力分配
        public string 制动力分配 { get; set; }

        //刹车辅助
        public string 刹车辅助 { get; set; }
        //牵引力控制
        public string 牵引力控制 { get; set; }
        //车身稳定控制
        public string 车身稳定控制 { get; set; }
        //自动驻车
        public string 自动驻车 { get; set; }
        //陡坡缓降
        public string 陡坡缓降 { get; set; }
        //可变悬挂
        public string 可变悬挂 { get; set; }
        //空气悬挂
        public string 空气悬挂 { get; set; }

        //可变转向比
        public string 可变转向比 { get; set; }
        //后桥限滑差速器
        public string 后桥限滑差速器 { get; set; }
        //中央差速器锁止功能
        public string 中央差速器锁止功能 { get; set; }
        //前桥限滑差速器
        public string 前桥限滑差速器 { get; set; }
    }
}
