namespace DoMain.Models
{
    /// <summary>
    /// A named node with a value and a state string.
    /// </summary>
    public class template_cur
    {
        /// <summary>
        /// 节点状态
        /// </summary>
        public string state { set; get; }
        /// <summary>
        /// 节点值
        /// </summary>
        public string value { set; get; }
        /// <summary>
        /// 节点名字
        /// </summary>
        public string name { set; get; }

    }
}
