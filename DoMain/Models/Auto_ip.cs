using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// Holds a visitor IP record shown in the admin IP list.
    /// </summary>
    public class Auto_ip
    {
        /// <summary>
        /// ID
        /// </summary>
        [Key]
        public int ID
        { get; set; }

        /// <summary>
        /// IP内容
        /// </summary>
        public String ipp
        { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public int user_ID
        { get; set; }

        /// <summary>
        /// 发表时间
        /// </summary>
        public DateTime create_time
        { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public String user_name
        { get; set; }
        
        /// <summary>
        /// 英文城市名称
        /// </summary>
        public String city_name
        { get; set; }
        
    }
}
