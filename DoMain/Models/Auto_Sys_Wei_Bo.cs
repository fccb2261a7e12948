/*
 * Record of six string fields keyed by an integer ID; none carries a length limit or required
 * attribute, so any may be null.
 */
namespace DoMain.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class Auto_Sys_Wei_Bo
    {
        [Key]
        public int ID { get; set; }

        public string Wei_Hang_Qing { get; set; }

        public string Wei_Zi_Xun { get; set; }

        public string Guan_Zhu { get; set; }

        public string Disuss { get; set; }

        public string share { get; set; }

        public string share_right { get; set; }
    }
}
