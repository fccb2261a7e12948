namespace DoMain.Models
{
    /// <summary>
    /// Holds one entry of a template tag list; Rep_Tag fills only name and url, leaving html null.
    /// </summary>
    public class template
    {
        /// <summary>
        /// 模板名字
        /// </summary>
        public string name { set; get; }
        /// <summary>
        /// 文件地址
        /// </summary>
        public string url { set; get; }
        /// <summary>
        /// html文件内容
        /// </summary>
        public string html { set; get; }
    }
}
