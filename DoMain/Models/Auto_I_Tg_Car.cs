using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// Group-buy car entry keyed by Tg_ID. Brand_ID links the brand, and Rank orders the entries;
    /// Count, Pid and Pid2 are plain integers stored as given.
    /// </summary>
    public class Auto_I_Tg_Car
    {
        /// <summary>
        /// Auto_I_Tg_Car
        /// </summary>		
        [Key]
        public int Tg_ID { get; set; }

        /// <summary>
        /// Auto_I_Tg_Car
        /// </summary>		
        public int Brand_ID { get; set; }

        /// <summary>
        /// Auto_I_Tg_Car
        /// </summary>		
        public int Count { get; set; }

        /// <summary>
        /// Auto_I_Tg_Car
        /// </summary>		
        public int Rank { get; set; }

        /// <summary>
        /// Auto_I_Tg_Car
        /// </summary>		
        public int Pid2 { get; set; }

        /// <summary>
        /// Auto_I_Tg_Car
        /// </summary>		
        public int Pid { get; set; }

    }
}
