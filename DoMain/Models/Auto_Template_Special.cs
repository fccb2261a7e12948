/*
 * Describes one special-topic page template by its name and file path, linked to a topic class and
 * carrying a Rank value.
 */
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 专题模板表
    /// </summary>
    public class Auto_Template_Special
    {
        [Key]
        public int Template_ID { get; set; }
        public string Template_Name { get; set; }
        public string Template_Path { get; set; }
        /// <summary>
        /// 专题分类 Auto_Class.Class_ID
        /// </summary>
        public int Class_ID { get; set; }
        public int Rank { get; set; }
    }
}
