using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace DoMain.Models
{
	 public partial class Auto_About
	 {
		   /// <summary>
		  /// 编号
		  /// </summary>
		  [Key]
          public int ID { get; set; }
		   /// <summary>
		  /// 公司简介
		  /// </summary>
		  public string Page_About { get; set; }
		   /// <summary>
		  /// 招聘广告
		  /// </summary>
		  public string Page_Advertising { get; set; }
		   /// <summary>
		  /// 联系我们
		  /// </summary>
		  public string Page_Contact { get; set; }
		   /// <summary>
		  /// 相关证书
		  /// </summary>
		  public string Page_Certificates { get; set; }
		   /// <summary>
		  /// 版权声明
		  /// </summary>
		  public string Page_Copyright { get; set; }
		   /// <summary>
		  /// 合作伙伴
		  /// </summary>
		  public string Page_Huoban { get; set; }
		   /// <summary>
		  /// 招贤纳士
		  /// </summary>
		  public string Page_Jobs { get; set; }
		   /// <summary>
		  /// 如何加盟
		  /// </summary>
		  public string Page_Joinus { get; set; }
		   /// <summary>
		  /// 付款银行
		  /// </summary>
		  public string Page_Payment { get; set; }
		   /// <summary>
		  /// 网站地图
		  /// </summary>
		  public string Page_SiteMaps{ get; set; }
		   /// <summary>
		  /// 使用条款
		  /// </summary>
		  public string Page_Terms { get; set; }
		   /// <summary>
		  /// 意见反馈
		  /// </summary>
		  public string Page_Service { get; set; }

        /// <summary>
        /// 信息报名_活动须知
        /// </summary>
          public string Page_BM_huodong { get; set; }
        /// <summary>
          /// 信息报名_温馨提示
        /// </summary>
          public string Page_BM_tishi { get; set; }
        /// <summary>
          /// 信息报名_常见问题
        /// </summary>
          public string Page_BM_wenti { get; set; }
	 }
}
