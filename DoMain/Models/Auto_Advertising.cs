/*
 * Entity row that holds one string per advertising slot, grouped by page section: ten home slots,
 * three car slots, four news slots, two used-car slots, and one each for photo, all and tg. Each
 * slot is its own column, so a page reads a fixed property rather than indexing a collection.
 */
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 广告价格装WEB使用，没有数量限制，只有时间限制。
    /// </summary>
    public class Auto_Advertising
    {
        /// <summary>
        /// [Key] makes ID the primary key the database context maps this row by.
        /// </summary>
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// 首页广告
        /// </summary>
        public string home_Advertising1 { get; set; }
        /// <summary>
        /// Numbered slots are separate properties, so adding a slot means adding a property and a
        /// matching column.
        /// </summary>
        public string home_Advertising2 { get; set; }
        public string home_Advertising3 { get; set; }
        public string home_Advertising4 { get; set; }
        public string home_Advertising5 { get; set; }
        public string home_Advertising6 { get; set; }
        public string home_Advertising7 { get; set; }
        public string home_Advertising8 { get; set; }
        public string home_Advertising9 { get; set; }
        public string home_Advertising10 { get; set; }
        /// <summary>
        /// 汽车首页广告
        /// </summary>
        public string car_Advertising1 { get; set; }
        public string car_Advertising2 { get; set; }
        public string car_Advertising3 { get; set; }
        /// <summary>
        /// 新闻首页广告
        /// </summary>
        public string news_Advertising1 { get; set; }
        public string news_Advertising2 { get; set; }
        public string news_Advertising3 { get; set; }
        public string news_Advertising4 { get; set; }
        /// <summary>
        /// 二手车首页广告
        /// </summary>
        public string car2_Advertising1 { get; set; }
        public string car2_Advertising2 { get; set; }
        /// <summary>
        /// 图片首页广告
        /// </summary>
        public string photo_Advertising1
        {
            get;
            set;
        }
        /// <summary>
        /// all_Advertising1 and tg_Advertising1 have no summary of their own; the photo summary
        /// above covers only photo_Advertising1.
        /// </summary>
        public string all_Advertising1
        {
            get;
            set;
        }
        public string tg_Advertising1 { get; set; }
    }
}
