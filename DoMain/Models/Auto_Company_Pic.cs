using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace DoMain.Models
{
    /// <summary>
    /// 商家图片模型
    /// </summary>
    public class Auto_Company_Pic
    {
        /// <summary>
        /// Primary key of the table; each row holds the picture paths of one dealer, found through
        /// User_ID.
        /// </summary>
        [Key]
        /// <summary>
        /// 编号
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 车型图片
        /// </summary>
        public string Pic_Che_Xing { get; set; }
        /// <summary>
        /// 商家编号
        /// </summary>
        public int User_ID { get; set; }
        /// <summary>
        /// 咨询图片
        /// </summary>
        public string Pic_Zi_Xun { get; set; }
        /// <summary>
        /// 4S咨询
        /// </summary>
        public string Pic_Zi_Xun_X_I { get; set; }
        /// <summary>
        /// 询价图片
        /// </summary>
        public string Pic_Xun_Jia { get; set; }
        /// <summary>
        /// 经销商欢迎你图片
        /// </summary>
        public string Pic_Contect { get; set; }
        /// <summary>
        /// 招聘图片
        /// </summary>
        public string Pic_Zhao_Pin { get; set; }
        /// <summary>
        /// 司机培训图片
        /// </summary>
        public string Pic_Driver { get; set; }
        /// <summary>
        /// 客服留言图片
        /// </summary>
        public string Pic_Message { get; set; }
        /// <summary>
        /// 关于我们图片
        /// </summary>
        public string Pic_About { get; set; }
    }
}
