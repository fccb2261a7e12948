using System.Collections.Generic;

namespace DoMain.Models
{
    /// <summary>
    /// 返回信息实体类
    /// </summary>
    /// <typeparam name="T">数据类型</typeparam>
    public class message_data<T>
    {
        /// <summary>
        /// 返回消息
        /// </summary>
        public string message { set; get; }
        /// <summary>
        /// 状态
        /// </summary>
        public string status { set; get; }
        /// <summary>
        /// 数据总数
        /// </summary>
        public int count { set; get; }
        /// <summary>
        /// 数据结果集
        /// </summary>
        public List<T> data { set; get; }
    }
}
