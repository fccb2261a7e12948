using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// News category. Pid points to a parent category, Rank orders siblings, and Title and the META
    /// fields supply page header text.
    /// </summary>
    public class Auto_News_Class
    {
        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        [Key]
        public int News_Class_ID { get; set; }

        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        public string News_Class_Name { get; set; }

        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        public string News_Class_Short_Name { get; set; }

        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        public string News_Path { get; set; }

        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        public string Template_Type { get; set; }

        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        public string Title { get; set; }

        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        public string META_Keywords { get; set; }

        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        public string META_Description { get; set; }

        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        public int Pid { get; set; }

        /// <summary>
        /// Auto_News_Class
        /// </summary>		
        public int Rank { get; set; }

    }
}
