using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DoMain.Models
{
    /// <summary>
    /// Links an article to a car model. Both navigation properties use News_ID as their foreign
    /// key, so each row points at an Auto_News and an Auto_News_Company that share the same ID.
    /// </summary>
    public class Auto_News_Car
    {
        /// <summary>
        /// ID
        /// </summary>
        [Key]
        public int ID { get; set; }

        /// <summary>
        /// 所属车型ID
        /// </summary>
        public int Car_ID { get; set; }

        /// <summary>
        /// 文章ID
        /// </summary>
        public int News_ID { get; set; }

        /// <summary>
        /// 文章类型
        /// </summary>
        public int News_Class_ID { get; set; }

        /// <summary>
        /// 文章类型父类
        /// </summary>
        public int News_Class_Pid { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime Create_Time { get; set; }

        /// <summary>
        /// 文章导航
        /// </summary>
        [ForeignKey("News_ID")]
        public virtual Auto_News Auto_News { get; set; }


        /// <summary>
        /// 文章导航
        /// </summary>
        [ForeignKey("News_ID")]
        public virtual Auto_News_Company Auto_News_Company { get; set; }
    }
}
