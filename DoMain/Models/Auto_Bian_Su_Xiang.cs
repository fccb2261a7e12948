/*
 * Entity Framework class keyed by Car_ID with three text columns.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 变速箱
    /// </summary>
    public class Auto_Bian_Su_Xiang
    {

        /// <summary>
        /// The key is not database-generated, so callers must set Car_ID before inserting.
        /// </summary>
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        [Key]
        public int Car_ID { get; set; }
        public string 简称 { get; set; }
        public string 挡位个数 { get; set; }
        public string 变速箱类型 { get; set; }
    }
}
