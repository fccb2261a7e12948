/*
 * Entity Framework class keyed by Car_ID with three text columns, at most one row per Car_ID
 * value.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 电动机
    /// </summary>
    public class Auto_Dian_Dong_Ji
    {

        /// <summary>
        /// Car_ID comes from the caller, and an insert that repeats a value fails on the key.
        /// </summary>
        [Key]
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }
        public string 电动机最大功率 { get; set; }
        public string 电动机最大扭矩 { get; set; }


        public string 电池支持最高续航里程 { get; set; }
    }
}
