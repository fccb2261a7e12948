/*
 * A city row with its province ID and child areas. Both navigation properties are virtual for
 * Entity Framework lazy loading and are skipped by Json.NET serialization.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Newtonsoft.Json;

namespace DoMain.Models
{
    public class Auto_City
    {
        [Key]
        public string City_ID { get; set; }
        public string Name { get; set; }
        public string Province_ID { get; set; }
        [JsonIgnore]
        public virtual ICollection<Auto_Area> AutoAreas { get; set; }
        [JsonIgnore]
        public virtual Auto_Province Auto_Province { get; set; }
    }
}
