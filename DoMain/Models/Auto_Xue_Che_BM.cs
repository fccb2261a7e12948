using System;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// Registration record linked by Price_ID and Teacher_ID. State holds an integer status code,
    /// and the record is keyed by Bao_Min_ID.
    /// </summary>
    public class Auto_Xue_Che_BM
    {
        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        [Key]
        public int Bao_Min_ID { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public int Price_ID { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public DateTime Create_Time { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public int User_ID { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public string User_Name { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public string Tel { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public string QQ { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public int State { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public string Message { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public int Teacher_ID { get; set; }

        /// <summary>
        /// Auto_Xue_Che_BM
        /// </summary>		
        public string Remake { get; set; }

        /// <summary>
        /// The offer signed up for, as the school's page showed it: title, price and licence type.
        /// </summary>
        public string title { get; set; }
        public int price { get; set; }
        public string price_type { get; set; }

    }
}
