using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// A car purchase request left by a member for a dealer.
    /// </summary>
    public class Auto_Order
    {
        /// <summary>
        /// Area_ID, City_ID and the pickup time are stored as strings, and so is Discount_Money.
        /// Any arithmetic on them needs parsing first.
        /// </summary>
        [Key]
        public int Order_ID { get; set; }
        /// <summary>
        /// 订单人
        /// </summary>
        public int User_ID { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime Order_Time { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 状态0，未审核，1，已审核
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 所属经销商ID
        /// </summary>
        public int Company_ID { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 所购买的车的ID
        /// </summary>
        public int Car_ID { get; set; }
        /// <summary>
        /// 意向留言
        /// </summary>
        public string Remake { get; set; }

        /// <summary>
        /// 品牌ID
        /// </summary>
        public int Brand_ID { get; set; }
        /// <summary>
        /// 接车时间
        /// </summary>
        public string Ti_Che_Time { get; set; }
        /// <summary>
        /// 省份ID
        /// </summary>
        public string Area_ID { get; set; }
        /// <summary>
        /// 城市ID
        /// </summary>
        public string City_ID { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public string Discount_Money { get; set; }
        /// <summary>
        /// 指派的员工
        /// </summary>
        public int Worker_ID { get; set; }
        /// <summary>
        /// 是否转单
        /// </summary>
        public bool If_Make { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int Sex { get; set; }
        /// <summary>
        /// 颜色ID
        /// </summary>
        public int Color_ID { get; set; }
        /// <summary>
        ///  付款方式
        /// </summary>
        public string Payment { get; set; }
    }
}
