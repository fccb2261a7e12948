using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// Because ID is not database generated, the caller must set a unique ID before saving, or the
    /// insert collides with an existing key.
    /// </summary>
    public class Cai_Ji_Brand
    {
        /// <summary>
        /// id
        /// </summary>
        [Key]
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        public int ID { get; set; }

        /// <summary>
        /// 采集时间
        /// </summary>
        public DateTime Create_Time { get; set; }

        /// <summary>
        /// 采集类型（新车）
        /// </summary>
        public string Cai_Type { get; set; }

        /// <summary>
        /// 品牌id
        /// </summary>
        public int Brand_ID { get; set; }

        /// <summary>
        /// 是否执行(false)
        /// </summary>
        public bool If_execute { get; set; }
    }
}
