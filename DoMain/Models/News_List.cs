/*
 * Holds one news link for a list: its title, URL, News_Data text, and its category's name and URL.
 */
namespace DoMain.Models
{
    /// <summary>
    /// 资讯实体
    /// </summary>
    public class News_List
    {
        public string News_Title { get; set; }
        public string News_Url { get; set; }
        public string News_Data { get; set; }
        public string News_Class_Name { get; set; }
        public string News_Class_Url { get; set; }

    }
}
