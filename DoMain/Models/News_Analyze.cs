/*
 * Entity keyed by Analyze_ID that holds a count for one user on a given day, month and year, along
 * with a creation time and the user's name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    public class News_Analyze
    {
        [Key]
        public Int32 Analyze_ID
        { get; set; }

        public Int32 day
        {get;set;}

        public Int32 month
        { get; set; }

        public Int32 year
        { get; set; }

        public DateTime create_time
        { get; set; }

        public Int32 user_ID
        { get; set; }

        public Int32 count
        { get; set; }
        public String user_name {get;set;}

    }
}
