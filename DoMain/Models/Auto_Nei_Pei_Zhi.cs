using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// Interior feature row for one car, with one text column per feature. Its key equals the car's
    /// ID.
    /// </summary>
    public class Auto_Nei_Pei_Zhi
    {
        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 真皮方向盘 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 方向盘上下调节 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 方向盘前后调节 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 方向盘电动调节 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 多功能方向盘 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 方向盘换挡 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 定速巡航 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 后驻车雷达 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 倒车视频影像 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 行车电脑显示屏 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string HUD抬头数字显示 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 前驻车雷达 { get; set; }

        /// <summary>
        /// Auto_Nei_Pei_Zhi
        /// </summary>		
        public string 方向盘加热 { get; set; }

    }
}
