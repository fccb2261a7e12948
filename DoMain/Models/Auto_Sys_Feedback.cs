/*
 * Feedback record holding an int key ID, the feedback text in Contents and its creation time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    public class Auto_Sys_Feedback
    {
        [Key]
        public int ID { get; set; }
        public string Contents { get; set; }
        public DateTime Create_Time { get; set; }
    }
}
