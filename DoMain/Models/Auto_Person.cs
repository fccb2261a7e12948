/*
 * Entity holding one personal user's profile: contact details, a password question and answer, a
 * has-car flag and a name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 个人用户表实体
    /// </summary>
    public class Auto_Person
    {
        /// <summary>
        /// The database does not generate User_ID, so callers must set it before inserting.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int User_ID { get; set; }
        public int Sex { get; set; }
        public string Email { get; set; }
        public string Birthday { get; set; }
        public string Pass_Question { get; set; }
        public string Pass_Answer { get; set; }
        public string QQ { get; set; }
        public string Tel { get; set; }
        public Boolean Is_Have_Car { get; set; }
        public String Name { get; set; }

    }
}
