/*
 * Stores one car's brake and tyre specification text as a single row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 车轮制动参数
    /// </summary>
    public class Auto_Che_Lun
    {
        /// <summary>
        /// The database does not generate Car_ID, so the caller must set it, and a second row with
        /// the same Car_ID clashes on the key.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }
        public string 前制动器类型 { get; set; }
        public string 后制动器类型 { get; set; }
        public string 驻车制动类型 { get; set; }
        public string 前轮胎规格 { get; set; }
        public string 后轮胎规格 { get; set; }
        public string 备胎规格 { get; set; }
    }
}
