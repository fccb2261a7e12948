using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DoMain.Models
{
    public partial class Auto_Can_Shu
    {
        //项目的参数表
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        /// <summary>
        /// 车型的编号 
        /// </summary>
        public int Car_ID { get; set; }
        /// <summary>
        /// 车型的名称
        /// </summary>
        public string 车型名称 { get; set; }
        /// <summary>
        /// 厂商指导价
        /// </summary>
        public double 厂商指导价 { get; set; }
        /// <summary>
        /// 车型的级别
        /// </summary>
        public string 级别 { get; set; }
        /// <summary>
        /// 车型的品牌编号
        /// </summary>
        public int Brand_ID { get; set; }

        /// <summary>
        /// 发动机
        /// </summary>
        public string 发动机 { get; set; }
        /// <summary>
        /// 变速箱
        /// </summary>
        public string 变速箱 { get; set; }
        /// <summary>
        /// 车长宽高
        /// </summary>
        public string 长宽高 { get; set; }
        /// <summary>
        /// 车身结构
        /// </summary>
        public string 车身结构 { get; set; }
        /// <summary>
        /// 最高车速
        /// </summary>
        public string 最高车速 { get; set; }
        /// <summary>
        /// 官方加速
        /// </summary>
        public string 官方加速 { get; set; }



        /// <summary>
        /// 车型的实测加速
        /// </summary>
        public string 实测加速 { get; set; }
        /// <summary>
        /// 实测制动
        /// </summary>
        public string 实测制动 { get; set; }
        /// <summary>
        /// 车型的实测油耗
        /// </summary>
        public string 实测油耗 { get; set; }
        /// <summary>
        /// 工信部实测油耗
        /// </summary>
        public string 工信部实测油耗 { get; set; }


        /// <summary>
        /// 车型的质保
        /// </summary>
        public string 整车质保 { get; set; }
        /// <summary>
        /// 年份
        /// </summary>
        public int Year { get; set; }
        
        /// <summary>
        /// 是否有车型的数据
        /// </summary>
        public bool If_Make { get; set; }
        /// <summary>
        /// 车型参数创建的时间
        /// </summary>
        public DateTime Create_Time { get; set; }
        /// <summary>
        /// 厂商
        /// </summary>
        public string 厂商 { get; set; }

        /// <summary>
        /// 导航属性
        /// 发动机的参数表
        /// </summary>
        [ForeignKey("Car_ID")]
        public virtual Auto_Fa_Dong_Ji Auto_Fa_Dong_Ji { set; get; }

    }
}
