using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 车型多媒体表
    /// </summary>
    public class Auto_Duo_Mei_Ti
    {
        /// <summary>
        /// Car_ID is supplied by the caller, not generated, so each multimedia row is keyed by the
        /// same id as its car model. The spec values below are all free text and the property names
        /// are used as column names.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }
        /// <summary>
        /// GPS导航系统
        /// </summary>
        public String GPS导航系统 { get; set; }
        /// <summary>
        /// 定位互动服务
        /// </summary>
        public String 定位互动服务 { get; set; }
        /// <summary>
        /// 中控台彩色大屏
        /// </summary>
        public String 中控台彩色大屏 { get; set; }
        /// <summary>
        /// 人机交互系统
        /// </summary>
        public String 人机交互系统 { get; set; }
        /// <summary>
        /// 内置硬盘
        /// </summary>
        public String 内置硬盘 { get; set; }
        /// <summary>
        /// 蓝牙
        /// </summary>
        public String 蓝牙 { get; set; }
        /// <summary>
        /// 车载电视
        /// </summary>
        public String 车载电视 { get; set; }
        /// <summary>
        /// 后排液晶屏
        /// </summary>
        public String 后排液晶屏 { get; set; }
        /// <summary>
        /// 外接音源接口
        /// </summary>
        public String 外接音源接口 { get; set; }
        /// <summary>
        /// CD支持
        /// </summary>
        public String CD支持 { get; set; }
        /// <summary>
        ///扬声器数量
        /// </summary>
        public String 扬声器数量 { get; set; }
        /// <summary>
        /// 多媒体系统
        /// </summary>
        public String 多媒体系统 { get; set; }
    }
}
