/*
 * Entity for one news item: long and short titles, color, author, source, links, post and
 * highlight flags, view count, creation time, picture path, and several category, topic and city
 * references, with News_ID as primary key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    public class Auto_News
    {
        [Key]
        public int News_ID { get; set; }
        public string Item_Name_Chang { get; set; }
        public string Item_Name_Duan { get; set; }
        public string Item_Color { get; set; }
        public string Author_Name { get; set; }
        public string Source_Item { get; set; }
        public string Link_Url { get; set; }
        public bool If_Post { get; set; }
        public bool If_Good { get; set; }
        public int Views { get; set; }
        public DateTime Create_Time { get; set; }
        public string Pic_Path { get; set; }
        /// <summary>
        /// Category references are plain integers with no navigation property, so loading the
        /// category row takes a separate lookup.
        /// </summary>
        public int News_Class_ID { get; set; }
        public string Zhuan_Ti_ID { get; set; }
        /// <summary>
        /// Zhuan_Ti_ID and City_ID are strings, unlike the integer category IDs.
        /// </summary>
        public string City_ID { get; set; }
        public string Memo_Sum { get; set; }
        public string News_Key { get; set; }
        public string Link { get; set; }
        public bool If_Link { get; set; }
        public string News_type { get; set; }
        public int User_ID { get; set; }
        public bool If_Gu_Ding { get; set; }
        public int Rank { get; set; }
        public int News_Class_Pid { get; set; }
        /// <summary>
        /// 专区 Auto_News_Postion 编号，0 为不在专区
        /// </summary>
        public int Postion_ID { get; set; }
        public string News_Class_Name { get; set; }
    }
}
