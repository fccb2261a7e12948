/*
 * Plain data row tying a user, stored as a string ID, to a car with its price, cost, oil wear and
 * Pin_Feng values.
 */
namespace DoMain.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class Auto_Fei_Yong
    {
        public int Fei_Yong_ID { get; set; }

        public string User_ID { get; set; }

        public float Car_Price { get; set; }

        public int Car_ID { get; set; }

        public int Car_Cost { get; set; }

        public float Oil_Wear { get; set; }

        public int Pin_Feng { get; set; }
    }
}
