using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 页面权限控制表
    /// </summary>
    public class Auto_Controller_Action
    {
        /// <summary>
        /// 编号
        /// </summary>
        [Key]
        public int ID { get; set; }
        /// <summary>
        /// 包含中文注释的名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 是否为控制器
        /// </summary>
        public bool Is_Controller { get; set; }
        /// <summary>
        /// 是否允许非角色用户操作
        /// </summary>
        public bool Is_Allowed_None_Roles { get; set; }
        /// <summary>
        /// 是否允许超级管理员操作
        /// </summary>
        public bool Is_Allowed_All_Roles { get; set; }
        /// <summary>
        /// 控制器名字
        /// </summary>
        public string Controller_Name { get; set; }
    }
}
