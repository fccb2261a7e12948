/*
 * Entity for one company worker, keyed by Worker_ID, holding contact details, a picture path, the
 * owning Company_ID, a creation time and a boolean flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    public class Auto_Company_Worker
    {
        [Key]//data annotations
        public int Worker_ID { get; set; }

        public string Worker_Name { get; set; }

        public string Tel { get; set; }
        public string Name { get; set; }
        public string Pic_Path { get; set; }
        public int Company_ID { get; set; }
        public DateTime Create_Time { get; set; }
        public bool If_Good { get; set; }
    }
}
