/*
 * Entity class for one product row, keyed by the int Product_ID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DoMain.Models
{
    /// <summary>
    /// 商品记录表
    /// </summary>
    public class Auto_Product
    {
        [Key]
        public int Product_ID { get; set; }
        /// <summary>
        /// User_ID is a string here but an int on Auto_Login, so joins between them need a
        /// conversion.
        /// </summary>
        public string User_ID { get; set; }
        public string Product_Name { get; set; }
        /// <summary>
        /// Price is text, so numeric sorting or summing needs a conversion first.
        /// </summary>
        public string Product_Price { get; set; }
        public int Product_Type { get; set; }
        public bool If_Post { get; set; }
        public string Pic_Path { get; set; }
        public string Product_Memo { get; set; }
    }
}
