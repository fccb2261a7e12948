/*
 * Entity row with a name and value pair plus Pid, Type and Rank integers; the Key attribute makes
 * Class_ID its primary key.
 */
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    public class Auto_Class
    {
        [Key]
        public int Class_ID { get; set; }
        public string Item_Name { get; set; }
        public string Value { get; set; }
        public int Pid { get; set; }
        public int Type { get; set; }
        public int Rank { get; set; }
    }
}
