/*
 * Entity for one message keyed by Message_ID, tying a User_ID to a Company_ID and Brand_ID, with a
 * reply, its time and an If_Ok flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 4S店留言表
    /// </summary>
    public class Auto_Company_Message
    {
        [Key]
        public int Message_ID { get; set; }
        public string Title { get; set; }
        public string Reply { get; set; }
        public DateTime Create_Time { get; set; }
        /// <summary>
        /// Reply_Time is a non-nullable DateTime, so a row without a reply still holds a value,
        /// DateTime.MinValue unless it is set.
        /// </summary>
        public DateTime Reply_Time { get; set; }
        public int User_ID { get; set; }
        public int Company_ID { get; set; }
        public int Brand_ID { get; set; }
        public bool If_Ok { get; set; }
        public string IP { get; set; }
        public string Tel { get; set; }
        public string User_Name { get; set; }
    }
}
