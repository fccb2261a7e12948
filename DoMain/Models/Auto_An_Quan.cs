using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 安全配置
    /// </summary>
    public class Auto_An_Quan
    {
        /// <summary>
        /// 参数ID
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Car_ID { get; set; }

        /// <summary>
        /// 驾驶座安全气囊
        /// </summary>
        public string 驾驶座安全气囊 { get; set; }

        /// <summary>
        /// 副驾驶安全气囊
        /// </summary>
        public string 副驾驶安全气囊 { get; set; }

        /// <summary>
        /// 前排侧气囊
        /// </summary>
        public string 前排侧气囊 { get; set; }

        /// <summary>
        /// 后排侧气囊
        /// </summary>
        public string 后排侧气囊 { get; set; }

        /// <summary>
        /// 前排头部气囊
        /// </summary>
        public string 前排头部气囊 { get; set; }

        /// <summary>
        /// 后排头部气囊
        /// </summary>
        public string 后排头部气囊 { get; set; }

        /// <summary>
        /// 膝部气囊
        /// </summary>
        public string 膝部气囊 { get; set; }

        /// <summary>
        /// 胎压监测装置
        /// </summary>
        public string 胎压监测装置 { get; set; }

        /// <summary>
        /// 零胎压继续行驶 
        /// </summary>
        public string 零胎压继续行驶 { get; set; }

        /// <summary>
        /// 安全带未系提示
        /// </summary>
        public string 安全带未系提示 { get; set; }

        /// <summary>
        /// ISOFIX儿童座椅接口
        /// </summary>
        public string ISOFIX儿童座椅接口 { get; set; }

        /// <summary>
        /// 发动机电子防盗
        /// </summary>
        public string 发动机电子防盗 { get; set; }

        /// <summary>
        /// 车内中控锁
        /// </summary>
        public string 车内中控锁 { get; set; }

        /// <summary>
        /// 遥控钥匙
        /// </summary>
        public string 遥控钥匙 { get; set; }

        /// <summary>
        /// 无钥匙启动系统
        /// </summary>
        public string 无钥匙启动系统 { get; set; }
    }
}
