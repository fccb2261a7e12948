/*
 * Entity pairing a Brand_ID, stored as a string, with an update timestamp under an integer key.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 车型图片库
    /// </summary>
    public class Auto_Photo_Brand
    {
        [Key]
        public int id { get; set; }
        public string Brand_ID { get; set; }
        public DateTime update_datetime { get; set; }
    }
}
