using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 汽车发动机
    /// </summary>
    public class Auto_Fa_Dong_Ji
    {
        /// <summary>
        /// Car_ID is both primary key and vehicle link, supplied by the caller, so one engine
        /// record per vehicle; adding a second for the same vehicle fails on save.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        public int Car_ID { get; set; }

        /// <summary>
        /// 发动机型号
        /// </summary>
        public string 发动机型号 { get; set; }

        /// <summary>
        /// 排量(L)
        /// </summary>
        public string 排量 { get; set; }

        /// <summary>
        /// 进气形式
        /// </summary>
        public string 进气形式 { get; set; }

        /// <summary>
        /// 气缸排列形式
        /// </summary>
        public string 气缸排列形式 { get; set; }

        /// <summary>
        /// 气缸数
        /// </summary>
        public string 气缸数 { get; set; }

        /// <summary>
        /// 每缸气门数
        /// </summary>
        public string 每缸气门数 { get; set; }

        /// <summary>
        /// 压缩比
        /// </summary>
        public string 压缩比 { get; set; }

        /// <summary>
        /// 配气机构
        /// </summary>
        public string 配气机构 { get; set; }

        /// <summary>
        /// 缸径
        /// </summary>
        public string 缸径 { get; set; }

        /// <summary>
        /// 行程
        /// </summary>
        public string 行程 { get; set; }

        /// <summary>
        /// 最大马力
        /// </summary>
        public string 最大马力 { get; set; }

        /// <summary>
        /// 最大功率(kw)
        /// </summary>
        public string 最大功率 { get; set; }

        /// <summary>
        /// 最大功率转速(rpm)
        /// </summary>
        public string 最大功率转速 { get; set; }

        /// <summary>
        /// 最大扭矩(N*m)
        /// </summary>
        public string 最大扭矩 { get; set; }

        /// <summary>
        /// 最大扭矩转速
        /// </summary>
        public string 最大扭矩转速 { get; set; }

        /// <summary>
        /// 发动机特有技术
        /// </summary>
        public string 发动机特有技术 { get; set; }

        /// <summary>
        /// 燃料形式
        /// </summary>
        public string 燃料形式 { get; set; }

        /// <summary>
        /// 燃油标号
        /// </summary>
        public string 燃油标号 { get; set; }

        /// <summary>
        /// 供油方式
        /// </summary>
        public string 供油方式 { get; set; }

        /// <summary>
        /// 缸盖材料
        /// </summary>
        public string 缸盖材料 { get; set; }

        /// <summary>
        /// 缸体材料
        /// </summary>
        public string 缸体材料 { get; set; }

        /// <summary>
        /// 环保标准
        /// </summary>
        public string 环保标准 { get; set; }

        /// <summary>
        /// Numeric displacement alongside the text 排量 field; nothing in this class keeps the two in
        /// step, so callers that filter by number must set it themselves.
        /// </summary>
        public double Pai_Liang { get; set; }

    }
}
