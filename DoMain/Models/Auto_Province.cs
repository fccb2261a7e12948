/*
 * Entity for a province, keyed by a string ID and paired with a name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    public class Auto_Province
    {
        [Key]
        public string Province_ID { get; set; }
        public string Name { get; set; }
    }
}
