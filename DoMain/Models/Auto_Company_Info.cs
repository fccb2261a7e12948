using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// 商家表
    /// </summary>
    public class Auto_Company_Info
    {


        /// <summary>
        /// 公司商家编码
        /// </summary>
        [Key]
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.None)]
        public int User_ID { get; set; }
        /// <summary>
        /// 图片样本地址
        /// </summary>
        public string User_Pic_Path { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string Company_Name { get; set; }
        /// <summary>
        /// 公司简称
        /// </summary>
        public string Company_Short_Name { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 销售电话
        /// </summary>
        public string Xiao_Shou_Tel { get; set; }
        /// <summary>
        /// 售后电话
        /// </summary>
        public string Shou_Hou_Tel { get; set; }
        /// <summary>
        /// 商家简介
        /// </summary>
        public string Company_Memo { get; set; }
        /// <summary>
        /// 地图X坐标
        /// </summary>
        public string Map_x { get; set; }
        /// <summary>
        /// 地图y坐标
        /// </summary>
        public string Map_y { get; set; }
        /// <summary>
        /// 图片1路径
        /// </summary>
        public string Pic_Url1 { get; set; }
        /// <summary>
        /// 图片1路径地址
        /// </summary>
        public string Pic_Url1_Path { get; set; }
        /// <summary>
        /// 图片2路径
        /// </summary>
        public string Pic_Url2 { get; set; }
        /// <summary>
        /// 图片2路径地址
        /// </summary>
        public string Pic_Url2_Path { get; set; }
        /// <summary>
        /// 图片3路径
        /// </summary>
        public string Pic_Url3 { get; set; }
        /// <summary>
        /// 图片3路径地址
        /// </summary>
        public string Pic_Url3_Path { get; set; }
        /// <summary>
        /// 图片4路径
        /// </summary>
        public string Pic_Url4 { get; set; }
        /// <summary>
        /// 图片4路径地址
        /// </summary>
        public string Pic_Url4_Path { get; set; }
        /// <summary>
        /// 图片5路径
        /// </summary>
        public string Pic_Url5 { get; set; }
        /// <summary>
        /// 图片5路径地址
        /// </summary>
        public string Pic_Url5_Path { get; set; }
        /// <summary>
        /// 网页标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// META_Keywords
        /// </summary>
        public string META_Keywords { get; set; }
        /// <summary>
        /// META_Description
        /// </summary>
        public string META_Description { get; set; }
        /// <summary>
        /// 商家浏览量
        /// </summary>
        public int Views { get; set; }
        /// <summary>
        /// 会员开始时间
        /// </summary>
        public DateTime Vip_Begin_Time { get; set; }
        /// <summary>
        /// 会员服务结束时间
        /// </summary>
        public DateTime Vip_End_Time { get; set; }
        /// <summary>
        /// 模板编号
        /// </summary>
        public int Theme_ID { get; set; }
        /// <summary>
        /// 是否有400服务电话
        /// </summary>
        public bool If_400 { get; set; }
        /// <summary>
        /// 400固话
        /// </summary>
        public string Tel_400_1 { get; set; }
        /// <summary>
        /// 400手机
        /// </summary>
        public string Tel_400_2 { get; set; }
        /// <summary>
        /// 400企业编号
        /// </summary>
        public string EnterNO_400 { get; set; }
        /// <summary>
        /// 未读消息条数
        /// </summary>
        public int Message_Count { get; set; }
        /// <summary>
        /// 是否置顶会员
        /// </summary>
        public bool If_Top { get; set; }
        /// <summary>
        /// 置顶会员开始时间
        /// </summary>
        public DateTime Top_Begin_Time { get; set; }
        /// <summary>
        /// 置顶会员服务结束时间
        /// </summary>
        public DateTime Top_End_Time { get; set; }
        /// <summary>
        /// 商家是否认证
        /// </summary>
        public bool Company_Check { get; set; }
        /// <summary>
        /// 是否电话认证
        /// </summary>
        public bool Tel_Check { get; set; }
        /// <summary>
        /// 人事部电话
        /// </summary>
        public string Hr_Tel { get; set; }
        /// <summary>
        /// 人事部邮箱
        /// </summary>
        public string Hr_Email { get; set; }
        /// <summary>
        /// 人事部联系人
        /// </summary>
        public string Hr_Person { get; set; }
        /// <summary>
        /// 汽车数据网
        /// </summary>
        public string Car { get; set; }
        /// <summary>
        /// 营业执照注册号
        /// </summary>
        public string Icp { get; set; }
        /// <summary>
        /// 公司logo
        /// </summary>
        public string Logo { get; set; }
        /// <summary>
        /// 微博地址
        /// </summary>
        public string Wei_Bo { get; set; }
        /// <summary>
        /// 置顶城市二级域名
        /// </summary>
        public string Top_Dns { get; set; }
        /// <summary>
        /// 店面线二级域名
        /// </summary>
        public string Erji_Dns { get; set; }
        /// <summary>
        /// 是否开通广州址
        /// </summary>
        public bool If_Open { get; set; }
    }
}
