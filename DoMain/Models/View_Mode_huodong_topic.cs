/*
 * Wraps one Auto_Car_Tg for a view, set through the constructor and replaceable afterwards.
 */
namespace DoMain.Models
{
    /// <summary>
    /// 团购_家
    /// </summary>
   public class View_Mode_huodong_topic
    {

       public Auto_Car_Tg Auto_Car_Tg { get; set; }

       public View_Mode_huodong_topic(Auto_Car_Tg car_Tg)
       {
           Auto_Car_Tg = car_Tg;
       }
    }
}
