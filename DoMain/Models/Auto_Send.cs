using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// Records that an order was dispatched to a dealer. Send_ID carries the order's ID rather than
    /// a separate number.
    /// </summary>
    public class Auto_Send
    {
        /// <summary>
        /// 与订单ID一个意思
        /// </summary>
        [Key]
        public int Send_ID { get; set; }
        /// <summary>
        /// 会员ID
        /// </summary>
        public int User_ID { get; set; }
        /// <summary>
        /// 经销商ID
        /// </summary>
        public int BM_ID { get; set; }
        /// <summary>
        /// 派单时间
        /// </summary>
       
        public DateTime Create_Time { get; set; }
        /// <summary>
        /// 派单要求
        /// </summary>
       
        public string Remark { get; set; }
        /// <summary>
        /// 跟踪状态0未下载;1未接受;2拒绝;3接受;
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 销售员ID
        /// </summary>
      
        public int Work_ID { get; set; }
        /// <summary>
        /// 是否转单false转单
        /// </summary>
        public bool If_Make { get; set; }
        /// <summary>
        /// 车
        /// </summary>
        public int Car_ID { get; set; }
        /// <summary>
        /// 派单时间
        /// </summary>
       
        public DateTime BM_Time { get; set; }
    }
}
