using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 用户角色表
    /// </summary>
    public class Auto_User_Role
    {
        /// <summary>
        /// 编号
        /// </summary>
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// 用户编号
        /// </summary>
        public int User_ID { get; set; }
        /// <summary>
        /// 权限编号
        /// </summary>
        public int Role_ID { get; set; }
    }
}
