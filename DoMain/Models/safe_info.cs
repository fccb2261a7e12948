/*
 * Groups price data for one car: price, car, brand, user and pid IDs; car price, dealer price and
 * Spread; a date, sale text, a posting flag, car name and company contact. Unlike the entity
 * models, it has no Key attribute.
 */
using System;

namespace DoMain.Models
{
    public class safe_info
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Price_ID
        { get; set; }

        public int Car_ID
        { get; set; }

        public Double Car_Price
        { get; set; }

        public int Brand_ID
        { get; set; }

        public int User_ID
        { get; set; }

        public DateTime Price_Date
        { get; set; }

        public String Sale_Info
        { get; set; }

        public Boolean If_Post
        { get; set; }


        public Double Dealer_Price
        { get; set; }

        public String company_name
        { get; set; }

        public String tel
        { get; set; }

        public Double Spread
        { get; set; }

        public String car_name
        { get; set; }

        public int pid
        { get; set; }
        
    }
}
