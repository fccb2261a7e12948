using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 会员登陆信息表
    /// </summary>
    public class Auto_Login
    {
        /// <summary>
        /// 会员ID
        /// </summary>
        [Key]
        public int User_ID { get; set; }
        /// <summary>
        /// 用户名(QQ号)
        /// </summary>
        public string User_Name { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Pass_Word { get; set; }
        /// <summary>
        /// 上次登陆时间
        /// </summary>
        public DateTime Last_Login_Time { get; set; }
        /// <summary>
        /// 是否VIP用户
        /// </summary>
        public bool If_Vip { get; set; }
        /// <summary>
        /// 地区ID
        /// </summary>
        public string Area_ID { get; set; }
        /// <summary>
        /// 会员类别(-1:团体,0:个人)
        /// </summary>
        public int User_Type { get; set; }
        /// <summary>
        /// 会员注册时间
        /// </summary>
        public DateTime Reg_Time { get; set; }
        /// <summary>
        /// 是否禁用
        /// </summary>
        public bool If_Disable { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public int Active_Value { get; set; }
        /// <summary>
        /// 是否通过验证
        /// </summary>
        public bool If_Check { get; set; }
        /// <summary>
        /// 是否过期
        /// </summary>
        public bool If_Post { get; set; }
        /// <summary>
        /// 次数
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 个人信息导航
        /// </summary>
        [ForeignKey("User_ID")]
        public virtual Auto_Person Auto_Person { get; set; }

        /// <summary>
        /// 团体信息导航
        /// </summary>
        [ForeignKey("User_ID")]
        public virtual Auto_Company_Info Auto_Company_Info { get; set; }

    }
}
