namespace DoMain.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class Auto_Role
    {
        /// <summary>
        /// Row keyed by ID, carrying a name, an integer Rank and a boolean If_Dele flag.
        /// </summary>
        [Key]
        public int ID { get; set; }

        public string Name { get; set; }

        public int Rank { get; set; }

        public bool If_Dele { get; set; }
    }
}
