using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// Group-buy registration. Tg_ID is both a stored column and the foreign key for the
    /// Auto_Car_Tg navigation, so the two must point at the same group-buy.
    /// </summary>
    public class Auto_Car_Tg_BM
    {
        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        [Key]
        public int Bao_Min_ID { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public int User_ID { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public int Brand_ID { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public int Color_ID { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public string Name { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public int Sex { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public string Tel { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public string QQ { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public int Fu_Kuan_Type { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public DateTime Create_Time { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public int Tg_ID { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public int State { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public string Msg { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public int Work_ID { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public string Area_ID { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public string City_ID { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public string Remark { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public bool If_Make { get; set; }

        /// <summary>
        /// Auto_Car_Tg_BM
        /// </summary>		
        public int Pid { get; set; }

        /// <summary>
        /// The attribute binds the navigation to the Tg_ID column, so Entity Framework does not add
        /// a separate key column for it.
        /// </summary>
        [ForeignKey("Tg_ID")]
        public virtual Auto_Car_Tg Auto_Car_Tg { get; set; }
    }
}
