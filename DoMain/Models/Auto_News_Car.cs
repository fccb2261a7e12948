using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DoMain.Models
{
    /// <summary>
    /// Links an article to a car model. Auto_News is the article of News_ID. Auto_News_Company is
    /// not mapped, as a link row's key is its own ID, not News_ID; a query reaches the article's
    /// company link through Auto_News_Company.News_ID.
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
        [NotMapped]
        public virtual Auto_News_Company Auto_News_Company { get; set; }
    }
}
