using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 汽车灯光信息
    /// </summary>
    public class Auto_Deng_Guang
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        public int Car_ID { get; set; }

        /// <summary>
        /// 氙气大灯
        /// </summary>
        public string 氙气大灯 { get; set; }

        /// <summary>
        /// LED大灯
        /// </summary>
        public string LED大灯 { get; set; }

        /// <summary>
        /// 日间行车灯
        /// </summary>
        public string 日间行车灯 { get; set; }

        /// <summary>
        /// 自动头灯
        /// </summary>
        public string 自动头灯 { get; set; }

        /// <summary>
        /// 转向头灯
        /// </summary>
        public string 转向头灯 { get; set; }

        /// <summary>
        /// 前雾灯
        /// </summary>
        public string 前雾灯 { get; set; }

        /// <summary>
        /// 大灯高度可调
        /// </summary>
        public string 大灯高度可调 { get; set; }

        /// <summary>
        /// 大灯清洗装置
        /// </summary>
        public string 大灯清洗装置 { get; set; }

        /// <summary>
        /// 车内氛围灯
        /// </summary>
        public string 车内氛围灯 { get; set; }
    }
}
