/*
 * Describes one special-topic page as an Entity Framework entity, with texts, pictures, a video
 * path, related company and car series, SEO fields, a recommend flag, view count and editor name.
 * Template_ID ties each special to one Auto_Template_Special row, which the virtual navigation
 * property exposes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 专题表
    /// </summary>
    public class Auto_Special
    {
        [Key]
        public int Special_ID { get; set; }                     //专题ID[主键]

        public string Special_Name { get; set; }                //专题名称

        public string Special_Short_Name { get; set; }         //专题短名称

        public string Special_Pic { get; set; }                 //专题封面图片地址

        public string Special_Head_Pic { get; set; }            //专题头部图片地址

        public string Special_Head_Word { get; set; }           //专题头部文字简略

        /// <summary>
        /// Template_ID is a non-nullable int, so with the ForeignKey below Entity Framework treats
        /// the template relationship as required.
        /// </summary>
        public int Template_ID { get; set; }                    //专题模板ID

        public string Special_Flv_Path { get; set; }            //专题视频存储地址

        public string Company_ID { get; set; }                  //专长公司ID

        public string Car_ID { get; set; }                      //车系ID

        public string Pk_Car_ID { get; set; }                   //Pk车系ID

        /// <summary>
        /// The whole pipe-separated value is stored as one string; nothing in this class splits or
        /// checks it.
        /// </summary>
        public string Main_Pic { get; set; }                    //8个图片的URL用|分开（三个peizhi）

        public string Special_Title { get; set; }                //seotitle

        public string Special_META_Keywords { get; set; }         //seo 关键字

        public string Special_META_Description { get; set; }     //seo 描述

        public string Spcial_Ad { get; set; }                     //专题下方广告

        public bool If_Good { get; set; }                        //是否推荐

        public int Views { get; set; }                          //浏览数    

        public DateTime Create_Time { get; set; }              //创建时间

        public string User_Name { get; set; }                   //修改人

        /// <summary>
        /// The ForeignKey attribute tells Entity Framework that the Template_ID property above
        /// holds this navigation's key. Because the property is virtual, Entity Framework can
        /// lazy-load the template when proxies are enabled.
        /// </summary>
        [ForeignKey("Template_ID")]
        public virtual Auto_Template_Special Auto_Template_Special { get; set; }           //专题模板表

    }
}
