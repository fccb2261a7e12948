using System;
using System.ComponentModel.DataAnnotations;
namespace DoMain.Models
{
   /// <summary>
   /// Tg_Price is stored as text, so ordering or comparing prices compares characters, not amounts.
   /// </summary>
   public class Auto_Tg
    {
       /// <summary>
       /// Tg_ID is the primary key; nothing here keeps Begin_Time before End_Time or the counts
       /// non-negative.
       /// </summary>
       [Key]
       public int Tg_ID { get; set; }
       /// <summary>
       /// 当前推荐数量
       /// </summary>
       public int Count { get; set; }
       /// <summary>
       /// 上次剩余数量
       /// </summary>
       public int Last_Count { get; set; }
       /// <summary>
       /// 开始时间
       /// </summary>
       public DateTime Begin_Time { get; set; }
       /// <summary>
       /// 结束时间
       /// </summary>
       public DateTime End_Time { get; set; }
       /// <summary>
       /// 服务
       /// </summary>
       public int Product_ID { get; set; }
       /// <summary>
       /// 推荐价格
       /// </summary>
       public string Tg_Price { get; set; }
       /// <summary>
       /// 备注
       /// </summary>
       public string Tg_Memo { get; set; }
       /// <summary>
       /// 创建时间
       /// </summary>
       public DateTime Create_Tiem { get; set; }
       /// <summary>
       /// 操作Id
       /// </summary>
       public string User_ID { get; set; }
    }
}
