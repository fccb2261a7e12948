using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// Test-drive booking record.
    /// </summary>
    public class Auto_Driver
    {
        /// <summary>
        /// 预约ID
        /// </summary>
        [Key]
        public int Driver_ID { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public int Company_ID { get; set; }
        /// <summary>
        /// 车型ID
        /// </summary>
        public int Car_ID { get; set; }
        /// <summary>
        /// 预约人名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public int User_ID { get; set; }
        /// <summary>
        /// 预约人电话
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 预约时间
        /// </summary>
        public string Driver_Time { get; set; }
        /// <summary>
        /// 预约留言
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 预约时间
        /// </summary>
        public DateTime Create_Time { get; set; }
        /// <summary>
        /// 是否已经有人联系 0未接受1已接受
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 留言内容
        /// </summary>
        public string Remake { get; set; }
        /// <summary>
        /// 0女1男
        /// </summary>
        public int Sex { get; set; }
        /// <summary>
        /// 业务员ID
        /// </summary>
        public int Worker_ID { get; set; }
        /// <summary>
        /// 城市ID
        /// </summary>
        public string City_ID { get; set; }
        /// <summary>
        /// 地区ID
        /// </summary>
        public string Area_ID { get; set; }
        /// <summary>
        /// 是否新车
        /// </summary>
        public bool If_Make { get; set; }
        /// <summary>
        /// 车的父类ID
        /// </summary>
        public int Pid { get; set; }
    }
}
