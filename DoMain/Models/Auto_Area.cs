/*
 * Maps one district row that has a string key and points to its city through a string City_ID.
 */
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 区县：城市下的一级，字符串编号
    /// </summary>
    public class Auto_Area
    {
        [Key]
        public string Area_ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 所属城市 Auto_City.City_ID
        /// </summary>
        public string City_ID { get; set; }
        public bool If_Show { get; set; }
        public int Rank { get; set; }
    }
}
