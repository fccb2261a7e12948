/*
 * Stores one car's configuration values as plain strings, keyed by Car_ID in the same way as
 * Auto_Cao_Kong.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    //底盘配置
    public class Auto_Di_Pan
    {
        /// <summary>
        /// The caller supplies the key rather than the database, so it must be set before saving.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }
        //驱动方式
        public string 驱动方式 { get; set; }
        //前悬挂类型
        public string 前悬挂类型 { get; set; }
        //后悬挂类型
        public string 后悬挂类型 { get; set; }

        //助力类型
        public string 助力类型 { get; set; }
        //车体结构
        public string 车体结构 { get; set; }
        //四驱形式
        public string 四驱形式 { get; set; }
        //中央差速器结构
        public string 中央差速器结构 { get; set; }
    }
}
