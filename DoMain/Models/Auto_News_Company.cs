/*
 * Link entity joining a Company_ID to a News_ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    public class Auto_News_Company
    {
        [Key]
        public int ID { get; set; }
        public int Company_ID { get; set; }
        public int News_ID { get; set; }
        public DateTime Create_Time { get; set; }

        /// <summary>
        /// ForeignKey binds this navigation to the News_ID column, and virtual lets Entity
        /// Framework load the linked news lazily when lazy loading is on.
        /// </summary>
        [ForeignKey("News_ID")]
        public virtual Auto_News Auto_News { get; set; }
    }
}
