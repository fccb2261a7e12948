/*
 * Entity for one record keyed by Hr_ID and owned by a User_ID, holding text details and three
 * dates.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    public class Auto_Company_HR
    {
        public string Hr_Name { get; set; }
        public string Hr_Branch { get; set; }
        public string Hr_Year { get; set; }
        public string Hr_Diploma { get; set; }
        public string Hr_Work { get; set; }

        public string Hr_No { get; set; }
            /// <summary>
            /// Key marks Hr_ID without DatabaseGeneratedOption.None, so by Entity Framework
            /// convention this int key is generated by the store.
            /// </summary>
            [Key]
        public int Hr_ID { get; set; }

        public int User_ID { get; set; }
        public DateTime Create_Time { get; set; }

        public DateTime End_Time { get; set; }
        public DateTime Begin_Time { get; set; }
    }
}
