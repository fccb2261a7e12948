/*
 * Holds one car group-buying campaign as an Entity Framework entity: its key, brand, creating
 * system user, title and short title, time window, summary, mailing flag, sign-up counts, two
 * picture paths, a css value and a link. The class enforces no rule between Begin_Time and
 * End_Time or between Count and Last_Count.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{ 
    /// <summary>
    /// 汽车团购表Model
    /// </summary>
    public class Auto_Car_Tg
    {
         /// <summary>
         /// Tg_ID is a single int key with no DatabaseGenerated attribute, so Entity Framework's
         /// convention makes it a database-generated identity.
         /// </summary>
         [Key]
        public Int32 Tg_ID { get; set; }              //团购ID [主键]

        /// <summary>
        /// Brand_ID is a string, unlike the int ID fields in this class.
        /// </summary>
        public String Brand_ID { get; set; }          //品牌ID

        public Int32 User_ID { get; set; }            //系统用户ID的 例如，管理员ID

        public Int32 Count { get; set; }              //预报名数

        public String Tg_Name { get; set; }           //团购主题

        public String Short_Name { get; set; }        //团购主题短标题

        public DateTime Begin_Time { get; set; }      //开始时间

        public DateTime End_Time { get; set; }        //结束时间

        public String Tg_Main { get; set; }           //团购概述

        public Boolean If_Post { get; set; }          //是否需要邮寄

        public Int32 Last_Count { get; set; } //剩余报名数

        public DateTime Tg_Create_Time { get; set; }  //添加时间

        public String Pic_Path { get; set; }          //图片存存储地址

        public String Pic_Path2 { get; set; }         //图片存存储地址

        public String css { get; set; }

        public String Link_Url { get; set; }//临时连接地址

    }    
}
