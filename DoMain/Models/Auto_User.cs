/*
 * Represents a back-office login account as an Entity Framework entity, with credentials, last
 * login IP and time, login count, rank, role and an If_Dele flag.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// 后台登陆用户表
    /// </summary>
    public class Auto_User
    {
        /// <summary>
        /// User_ID is an int key without DatabaseGenerated, so it is database-generated by
        /// convention, unlike Auto_Teacher's Teacher_ID.
        /// </summary>
        [Key]
        public int User_ID { get; set; }             //：后台登陆用户ID

        public string User_Name { get; set; }        //：登陆账号

        public string Pass_Word { get; set; }        //：登陆密码

        public string Last_IP { get; set; }          //：最后登陆IP

        public DateTime Last_Time { get; set; }      //：最后登陆时间

        public Int32 Login_Count { get; set; }       //：登陆次数

        public Int32 Rank { get; set; }              //：权限等级

        public Boolean If_Dele { get; set; }         //：有效性

        public Int32 Role_ID { get; set; }           //：角色ID

    }
}
