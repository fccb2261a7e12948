/*
 * Entity for a skin that company pages can use, with a name, a path, a rank and two integer
 * fields, Pid and Type.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace DoMain.Models
{
    /// <summary>
    /// 商家皮肤实体
    /// </summary>
    public class Auto_User_Company_Theme
    {
        [Key]
        public int Theme_ID { get; set; }
        public string Theme_Name { get; set; }
        public string Theme_Path { get; set; }
        public int Rank { get; set; }
        public int Pid { get; set; }
        public int Type { get; set; }
    }
}
