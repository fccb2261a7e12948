using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 车品牌
    /// </summary>
    public class Auto_Car_Brand
    {
        /// <summary>
        /// IDs are supplied by the caller, not the database, so an insert needs a unique ID set
        /// beforehand.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Brand_ID { get; set; }
        public string Brand_Name { get; set; }
        public string Brand_Pin_Yin { get; set; }
        /// <summary>
        /// Pid points at the parent row; Brand_Type tells whether this row is a car or a parent
        /// brand.
        /// </summary>
        public int Pid { get; set; }
        public int Chan_Di { get; set; }
        public string Url { get; set; }
        public string Brand_Grade { get; set; }
        public string Brand_Logo_Pic { get; set; }
        public string Brand_BBS { get; set; }

        /// <summary>
        /// IfMake is an int here, while Auto_Driver.If_Make is a bool.
        /// </summary>
        public int IfMake { get; set; }
        /// <summary>
        /// 品牌最大报价
        /// </summary>
        public double Max_Price { get; set; }
        public int User_ID { get; set; }
        /// <summary>
        /// 是否推荐
        /// </summary>
        public int If_Good { get; set; }

        /// <summary>
        /// 品牌最小报价
        /// </summary>
        public double Min_Price { get; set; }
        /// <summary>
        /// The view count is a plain int incremented by callers; nothing here guards concurrent
        /// updates.
        /// </summary>
        public int Views { get; set; }
        public string Brand_About { get; set; }
        /// <summary>
        /// 1为车，0为父品牌
        /// </summary>
        public int Brand_Type { get; set; }
        /// <summary>
        /// 1同一页2不用新开3最新
        /// </summary>
        public int Rank { get; set; }
        /// <summary>
        /// 重定向1
        /// </summary>
        public string Url1 { get; set; }
        /// <summary>
        /// 重定向2
        /// </summary>
        public string Url2 { get; set; }
        /// <summary>
        /// 重定向3
        /// </summary>
        public string Url3 { get; set; }
        /// <summary>
        /// 重定向4
        /// </summary>
        public string Url4 { get; set; }
        /// <summary>
        /// 重定向5
        /// </summary>
        public string Url5 { get; set; }
        /// <summary>
        /// 论坛JS
        /// </summary>
        public string Brand_BBS_Js { get; set; }
        /// <summary>
        /// 品牌客服电话
        /// </summary>
        public string Serverce_Tel { get; set; }
        /// <summary>
        /// 品牌总厂最小价
        /// </summary>
        public double Factory_Min_Price { get; set; } 
        /// <summary>
        /// 品牌总厂最大价
        /// </summary>
        public double Factory_Max_Price { get; set; }

        /// <summary>
        /// Photo_Count is stored, not computed, so it must be updated whenever photos change.
        /// </summary>
        public int Photo_Count { get; set; } 

        /// <summary>
        ///发布时间 
        /// </summary>
        public DateTime Create_Time { get; set; }
    }
}
