using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 老师表
    /// </summary>
    public class Auto_Teacher
    {
        /// <summary>
        /// Teacher_ID is the primary key for Entity Framework. DatabaseGeneratedOption.None: a coach
        /// registers as a member, and its Teacher_ID is its User_ID (the session's d_User_ID).
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public Int32 Teacher_ID { get; set; }             //：老师ID  [主键]

        public String User_Name { get; set; }             //：登陆账号
        
        public String Pass_Word { get; set; }             //：登陆密码

        public Int32 Company_ID { get; set; }             //：专长公司ID

        public String Tel { get; set; }                   //：电话
        
        public Int32 Year { get; set; }                   //：从业年数

        public Boolean If_Post { get; set; }              //：是否专员

        /// <summary>
        /// Area_ID is a string, so it can hold a value that is not a single numeric ID.
        /// </summary>
        public String Area_ID { get; set; }               //：上门范围

        public DateTime Create_Time { get; set; }         //：添加时间

        public String Name { get; set; }                  //：老师名称

        public String Pic_path { get; set; }              //：老师大头照

        public DateTime Last_Time { get; set; }           //：上次登陆时间

        public Int32 Views { get; set; }                  //：浏览数

        public String Email { get; set; }                 //：邮箱

        public Boolean If_Good { get; set; }

    }
}
