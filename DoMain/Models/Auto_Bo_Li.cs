/*
 * Entity holding one row of features per car, keyed by Car_ID; every other property is a string
 * column, so all values are stored as text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    public class Auto_Bo_Li
    {
        /// <summary>
        /// DatabaseGeneratedOption.None means the database does not assign the key, so the caller
        /// must set Car_ID to the car's ID before adding the row.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        public int Car_ID { get; set; }
        public string 前电动车窗 { get; set; }
        public string 后电动车窗 { get; set; }
        public string 车窗防夹手功能 { get; set; }
        public string 防紫外线 { get; set; }
        public string 后视镜电动调节 { get; set; }
        public string 后视镜加热 { get; set; }
        public string 后视镜自动防眩目 { get; set; }
        public string 后视镜电动折叠 { get; set; }
        public string 后视镜记忆 { get; set; }
        public string 后风挡遮阳 { get; set; }
        public string 后排侧遮阳帘 { get; set; }
        public string 遮阳板化妆镜 { get; set; }
        public string 后雨刷 { get; set; }
        public string 感应雨刷 { get; set; }

    }
}
