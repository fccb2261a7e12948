/*
 * Holds one used-car wanted listing as an entity row, with the wanted car, price, contact details
 * and a validity window.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 二手车求购信息
    /// </summary>
    public class Auto_2car_Buy
    {
        /// <summary>
        /// Buy_ID is an int key with no DatabaseGenerated option, so by Entity Framework's default
        /// the database generates it on insert.
        /// </summary>
        [Key]
        public int Buy_ID { get; set; }
        public int User_ID { get; set; }
        public string Title { get; set; }
        public int Brand_ID { get; set; }
        public string Area_ID { get; set; }
        public string Price { get; set; }
        public string Person_Name { get; set; }
        public string Tel { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// 有效天数，End_Time 由此算出
        /// </summary>
        public int Days { get; set; }
        public DateTime Create_Time { get; set; }
        public DateTime End_Time { get; set; }
        public bool If_Post { get; set; }
        public int Views { get; set; }
    }
}
