/*
 * Per-car feature row with one string column per feature, keyed by Car_ID like the other spec
 * tables that repositories look up by an Auto_Can_Shu Car_ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    public class Auto_Zuo_Yi
    {
        /// <summary>
        /// DatabaseGeneratedOption.None means an insert must carry the car's existing ID; the
        /// database will not assign one.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }
        /// <summary>
        /// Values are free text, so a feature's presence is whatever string was stored, not a bool.
        /// </summary>
        public string 真皮 { get; set; }
        public string 运动座椅 { get; set; }
        public string 座椅高低调节 { get; set; }
        public string 腰部支撑调节 { get; set; }
        public string 肩部支撑调节 { get; set; }
        public string 副驾驶座电动调节 { get; set; }
        public string 第二排靠背角度调节 { get; set; }
        public string 第二排座椅移动 { get; set; }
        public string 后排座椅电动调节 { get; set; }
        public string 电动座椅记忆 { get; set; }
        public string 前排座椅加热 { get; set; }
        public string 后排座椅加热 { get; set; }
        public string 前排座椅通风 { get; set; }
        public string 前排座椅按摩 { get; set; }
        public string 第三排座椅 { get; set; }
        public string 前座中央扶手 { get; set; }
        public string 后座中央扶手 { get; set; }
        public string 后排杯架 { get; set; }
        public string 电动后备厢 { get; set; }
        public string 主驾驶座电动调节 { get; set; }
        public string 后排座椅通风 { get; set; }
        public string 后排座椅按摩 { get; set; }
        public string 后排座椅放倒方式 { get; set; }
    }
}
