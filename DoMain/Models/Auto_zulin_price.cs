using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 租赁信息
    /// </summary>
    public class Auto_zulin_price
    {
        /// <summary>
        /// Primary key of the rental price record.
        /// </summary>
        [Key]
        public Int32 zulin_ID
        { get; set; }
        /// <summary>
        /// 日租金
        /// </summary>
        public Double day_price
        { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public Int32 company_ID
        { get; set; }

        /// <summary>
        /// 车型ID
        /// </summary>
        public Int32 pid
        { get; set; }

        /// <summary>
        /// 品牌ID
        /// </summary>
        public Int32 brand_ID
        { get; set; }

        /// <summary>
        /// 发表时间
        /// </summary>
        public DateTime create_time
        { get; set; }

        /// <summary>
        /// 品牌名称
        /// </summary>
        public String brand_name
        { get; set; }

        /// <summary>
        /// 周租金
        /// </summary>
        public Double week_price
        { get; set; }


        /// <summary>
        ///月租金
        /// </summary>
        public Double month_price
        { get; set; }

        /// <summary>
        /// 押金
        /// </summary>
        public Double yajing
        { get; set; }


        /// <summary>
        /// 保险费
        /// </summary>
        public Double baoxianfei
        { get; set; }


        /// <summary>
        /// 置顶是否
        /// </summary>
        public Int32 if_top
        { get; set; }

        /// <summary>
        /// 图片
        /// </summary>
        public String pic_path
        { get; set; }


        /// <summary>
        /// 公司名称
        /// </summary>
        public String company_name
        { get; set; }


        /// <summary>
        /// 公司电话
        /// </summary>
        public String tel
        { get; set; }

        /// <summary>
        /// 置顶时间
        /// </summary>
        public DateTime top_end_time
        { get; set; }
        
    }
}
