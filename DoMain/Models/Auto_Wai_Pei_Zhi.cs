/*
 * Feature row for one car, with one text column per feature, keyed by a Car_ID that the caller
 * sets because database generation is turned off.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    public class Auto_Wai_Pei_Zhi
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }
        public string 电动天窗 { get; set; }
        public string 全景天窗 { get; set; }
        public string 运动外观套件 { get; set; }
        public string 铝合金轮毂 { get; set; }
        public string 电动吸合门 { get; set; }
    }
}
