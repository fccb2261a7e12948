/*
 * Entity holding one car's body specifications, each stored as a string, keyed by a car ID that
 * the database does not generate.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 车身参数
    /// </summary>
    public class Auto_Che_Sheng
    {
        /// <summary>
        /// The caller must set Car_ID before inserting, because the database does not assign it; a
        /// duplicate key fails on save.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }
        /// <summary>
        /// These measures are kept as plain text, so units and formatting stay as stored and no
        /// numeric checks apply.
        /// </summary>
        public string 长度 { get; set; }
        public string 宽度 { get; set; }
        public string 高度 { get; set; }
        public string 轴距 { get; set; }
        public string 前轮距 { get; set; }
        public string 后轮距 { get; set; }
        public string 最小离地间隙 { get; set; }
        public string 整备质量 { get; set; }
        public string 车身结构 { get; set; }
        public string 车门数 { get; set; }
        public string 座位数 { get; set; }
        public string 油箱容积 { get; set; }
        public string 后排车门开启方式 { get; set; }
        public string 最大载重质量 { get; set; }
        public string 行李箱容积 { get; set; }
    }
}
