/*
 * Entity linking a news item to a position ID; News_ID is the foreign key that loads the related
 * Auto_News record.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
namespace DoMain.Models
{
    /// <summary>
    /// 资讯定位关系实体
    /// </summary>
    public class Auto_News_Postion
    {
        [Key]
        public int ID { get; set; }
        public int News_ID { get; set; }
        public int Postion_ID { get; set; }
        [ForeignKey("News_ID")]
        public virtual Auto_News Auto_News { get; set; }
    }
}
