/*
 * Wraps a single Auto_2car so a view gets it as its model.
 */
namespace DoMain.Models
{
    public class View_Mode_Ershou_Detail
    {
        public Auto_2car Auto_2car { get; set; }

        public View_Mode_Ershou_Detail(Auto_2car auto_2car) { 
            this.Auto_2car = auto_2car;
        }
    }
}
