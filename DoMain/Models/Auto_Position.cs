/*
 * A named position with an integer number and a boolean flag; its int key is database-generated by
 * default.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    public class Auto_Position
    {
        [Key]
        public int Position_ID { get; set; }
        
        public string Position_Name { get; set; }
        public int Position_NO { get; set; }
        public bool Is_Position { get; set; }
    }
}
