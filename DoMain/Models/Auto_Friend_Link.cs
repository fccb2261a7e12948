/*
 * A link entry with a name, a URL, and Rank and Pid integers; its int key is database-generated by
 * default.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace DoMain.Models
{
    public class Auto_Friend_Link
    {
        [Key]
        public int Link_ID { get; set; }
        public string Link_Name { get; set; }
        public string Link_Url { get; set; }
        public int Rank { get; set; }
        public int Pid { get; set; }
    }
}
