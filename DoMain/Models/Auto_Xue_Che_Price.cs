/*
 * Entity for one driving-school price offer posted by a company, with its price, class, area and
 * teacher references. It also holds view and count tallies, good, top and post flags, an end time
 * and a VIP period.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace DoMain.Models
{
    /// <summary>
    /// 学车搭讪表
    /// </summary>
    public class Auto_Xue_Che_Price
    {
        [Key]
        public int Price_ID { get; set; }
        public int Company_ID { get; set; }
        public int Class_ID { get; set; }
        public int Price { get; set; }
        public int Views { get; set; }
        public DateTime Create_Time { get; set; }
        /// <summary>
        /// Area_ID is a string here, unlike the integer Company_ID, Class_ID and Teacher_ID.
        /// </summary>
        public String Area_ID { get; set; }
        public String Title { get; set; }
        public DateTime End_Time { get; set; }
        public int Count { get; set; }
        public Boolean If_Good { get; set; }
        public int Teacher_ID { get; set; }
        public Boolean If_Top { get; set; }
        public Boolean If_Post { get; set; }
        public String Memo { get; set; }
        public DateTime Vip_Begin_Time { get; set; }
        public DateTime Vip_End_Time { get; set; }
        /// <summary>
        /// Licence type and picture of the offer, shown on the school's price list.
        /// </summary>
        public String price_type { get; set; }
        public String pic_path { get; set; }

    }
}
