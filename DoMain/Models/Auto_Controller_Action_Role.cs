/*
 * Links a role to a controller action, with a flag saying whether access is allowed.
 */
namespace DoMain.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class Auto_Controller_Action_Role
    {
        /// <summary>
        /// Explicit primary key.
        /// </summary>
        [Key]
        public int ID { get; set; }

        public bool Is_Allowed { get; set; }

        public int Role_ID { get; set; }

        public int Controller_Action_ID { get; set; }
    }
}
