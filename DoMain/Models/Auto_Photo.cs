using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// Photo for a car, keyed by Photo_ID. It stores both a large and a small image path, and
    /// Postion_Type groups photos into categories such as those used by the special-page photo
    /// lists.
    /// </summary>
    public class Auto_Photo
    {
        /// <summary>
        /// Auto_Photo
        /// </summary>		
        [Key]
        public int Photo_ID { get; set; }

        /// <summary>
        /// Auto_Photo
        /// </summary>		
        public string Photo_Name { get; set; }

        /// <summary>
        /// Auto_Photo
        /// </summary>		
        public string Photo_Big_Path { get; set; }

        /// <summary>
        /// Auto_Photo
        /// </summary>		
        public DateTime Create_Time { get; set; }

        /// <summary>
        /// Auto_Photo
        /// </summary>		
        public int Car_ID { get; set; }

        /// <summary>
        /// Auto_Photo
        /// </summary>		
        public string Postion_Type { get; set; }

        /// <summary>
        /// Auto_Photo
        /// </summary>		
        public int Pid { get; set; }

        /// <summary>
        /// Auto_Photo
        /// </summary>		
        public string Photo_Small_Path { get; set; }

    }
}
