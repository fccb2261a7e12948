namespace WebUI
{
    /// <summary>
    /// 一对值，如图表的（日期，浏览量）
    /// </summary>
    public class sq<T1, T2>
    {
        public sq(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }
        public T1 Item1 { get; set; }
        public T2 Item2 { get; set; }
    }
}
