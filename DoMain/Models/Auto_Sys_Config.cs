using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DoMain.Models
{
    /// <summary>
    /// Single settings record for the site, covering SEO text, contact details, mail, SMS,
    /// watermark and used-car review rules.
    /// </summary>
    public class Auto_Sys_Config
    {
        [Key]
        public int ID { get; set; }
        public string Site_Domain { get; set; }
        /// <summary>
        /// 手机版域名
        /// </summary>
        public string mSite_Domain { get; set; }
        public string Site_Name { get; set; }
        public string Site_Title { get; set; }
        public string Site_Key_Words { get; set; }
        public string Site_Description { get; set; }
        public string Site_Copy_Right { get; set; }
        public string Site_Address { get; set; }
        public string Site_QQ { get; set; }
        public string Site_Tel { get; set; }
        public string Site_Bbs_Url { get; set; }
        public string Site_Stat { get; set; }
        /// <summary>
        /// The map coordinates are kept as strings, so any parsing happens in the caller.
        /// </summary>
        public string Map_x { get; set; }
        public string Map_y { get; set; }
        public string Area_ID { get; set; }
        public string Site_Phone { get; set; }
        /// <summary>
        /// The flags and counts below are read as options, not enforced by this class.
        /// </summary>
        public bool Business_Check { get; set; }

        /// <summary>
        /// 个人前多少名二手车审核
        /// </summary>
        public int Person_2car_NO { get; set; }
        /// <summary>
        /// 游客二手车审核
        /// </summary>
        public bool Vister_2car_Check { get; set; }
        /// <summary>
        /// 个人二手车审核
        /// </summary>
        public bool Person_2car_Check { get; set; }
        /// <summary>
        /// 4S店二手车审核
        /// </summary>
        public bool Company_2car_Check { get; set; }

        /// <summary>
        /// 邮件服务密码
        /// </summary>
        public string Email_Password { get; set; }
        /// <summary>
        /// 是否独立域名独立设计
        /// </summary>
        public bool If_Domain { get; set; }
        /// <summary>
        /// 邮件服务器
        /// </summary>
        public string Email_Server { get; set; }
        /// <summary>
        /// 邮件端口
        /// </summary>
        public string Email_Port { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 邮箱发送姓名
        /// </summary>
        public string Email_Name { get; set; }
        /// <summary>
        /// 水印的最大值
        /// </summary>
        public int Pic_Size { get; set; }
        
            /// <summary>
            /// 是否添加水印
            /// </summary>
        public bool Is_Shui_Yin { get; set; }
        /// <summary>
            /// 是否使用文字水印
            /// </summary>
        public bool Shui_Yin_Type_Wen { get; set; }
        /// <summary>
            /// 水印的文字
            /// </summary>
        public string Shui_Yin_Text { get; set; }
        /// <summary>
            /// 透明度
            /// </summary>
        public int Tou_Min_Du { get; set; }
        /// <summary>
        /// 图片空间发车调用代码
        /// </summary>
        public string Site_Bbs_tu_JS { get; set; }
        /// <summary>
        /// bbs JS 接口
        /// </summary>
        public string Site_Bbs_JS { get; set; }
        /// <summary>
        /// 是否开通短信服务
        /// </summary>
        public bool Is_SMS { get; set; }
        /// <summary>
        /// 短信服务提供商
        /// </summary>
        public string SMS_Type { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string SMS_uid { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string SMS_pwd { get; set; }

        /// <summary>
        /// 是否开启400服务
        /// </summary>
        public bool Is_400 { get; set; }
        /// <summary>
        /// 400电话
        /// </summary>
        public string Site_400 { get; set; }
        /// <summary>
        /// 400服务uid
        /// </summary>
        public string uid_400 { get; set; }
        /// <summary>
        /// 400服务密码
        /// </summary>
        public string pwd_400 { get; set; }

        /// <summary>
        /// 违章查询
        /// </summary>
        public string Site_Violate_Url { get; set; }
        /// <summary>
        /// 7、10 天0元享受TOP服务（0为不发布，不为0是发布的数量）
        /// </summary>
        public int Top7_2car { get; set; }
        /// <summary>
        /// 15天0元享受TOP服务（0为不发布，不为0是发布的数量）
        /// </summary>
        public int Top15_2car { get; set; }
        /// <summary>
        /// 审核选项（0全部审核后才能成功。1个人审核。2个人和4s店审核，3后台不审核直接发布）
        /// </summary>
        public int Check_2car { get; set; }
        /// <summary>
        /// The Site_ershou fields hold the used-car section's own contact numbers and featured
        /// brand.
        /// </summary>
        public string Site_ershou_QQ { get; set; }
        public string Site_ershou_Tel { get; set; }
        public string Site_ershou_Brand { get; set; }
        /// <summary>
        /// The brand ID is a string, not an int like Auto_Car_Brand.Brand_ID, so it has to be
        /// converted before comparing.
        /// </summary>
        public string Site_ershou_Brand_ID { get; set; }
        public string QQ_qun { get; set; }
        public string QQ_cyh { get; set; }
        /// <summary>
        /// Photo review switch, with the same true/false meaning pattern as the other Check flags.
        /// </summary>
        public bool Auto_photo_Check { get; set; }
        public string WEBID_800 { get; set; }
    }
}
