/*
 * Pairs a company ID with a news ID under its own ID, plus a creation time.
 */
using System;
using System.Linq.Expressions;

namespace SeldaNor.update
{
    public class Auto_News_Company
    {
        public int ID { get; set; }
        public int Company_ID { get; set; }
        public int News_ID { get; set; }
        public DateTime Create_Time { get; set; }
    }
}
