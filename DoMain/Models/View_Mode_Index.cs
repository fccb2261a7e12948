using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace DoMain.Models
{
    /// <summary>
    /// Wraps a single news item for the photo display view.
    /// </summary>
    public class View_Mode_Tupian_Show
    {
        public Auto_News list_Auto_News { get; set; }
        public View_Mode_Tupian_Show(Auto_News a)
        {
            this.list_Auto_News = a;
        }

    }
    /// <summary>
    /// Holds everything the homepage view renders, with one property per page section.
    /// </summary>
    public class View_Mode_Index
    {
        /// <summary>
        /// 链接
        /// </summary>
        public List<Auto_Friend_Link> list_Friend_Link { get; set; }
        /// <summary>
        /// 新闻改版
        /// </summary>
        public IList<Auto_News> Auto_News { get; set; }
        /// <summary>
        /// 系统设置
        /// </summary>
        public Auto_Sys_Config Auto_Sys_Config { get; set; }
        #region 汽车品牌接连抓取进口车
        /// <summary>
        /// The IQueryable properties are deferred queries. They run when the view enumerates them,
        /// so the context that produced them must still be open at that point.
        /// </summary>
        public IQueryable<Auto_Car_Brand> Auto_Car_Brand_jin_cou
        {
            get;
            set;
        }
        #endregion
        #region 汽车品牌接连抓取
        /// <summary>
        /// One brand query per vehicle class: small, mini, mid-size, large, luxury, SUV, MPV and
        /// sports car.
        /// </summary>
        public IQueryable<Auto_Car_Brand> Auto_Car_Brand_xiao_xing
        {
            get;
            set;
        }
        public IQueryable<Auto_Car_Brand> Auto_Car_Brand_wei_xing
        {
            get;
            set;
        }
        public IQueryable<Auto_Car_Brand> Auto_Car_Brand_zhong_xing
        {
            get;
            set;
        }
        public IQueryable<Auto_Car_Brand> Auto_Car_Brand_zhong_da_xing
        {
            get;
            set;
        }
        public IQueryable<Auto_Car_Brand> Auto_Car_Brand_hao_hua
        {
            get;
            set;
        }
        public IQueryable<Auto_Car_Brand> Auto_Car_Brand_suv
        {
            get;
            set;
        }
        public IQueryable<Auto_Car_Brand> Auto_Car_Brand_mpv
        {
            get;
            set;
        }
        public IQueryable<Auto_Car_Brand> Auto_Car_Brand_pao_che
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// 焦点图
        /// </summary>
        public List<Auto_News_Postion> Auto_News_jiao_dian { get; set; }
        /// <summary>
        /// 焦点第一条和第二条导航
        /// </summary>
        public List<Auto_News_Postion> Auto_News_First { get; set; }
        /// <summary>
        /// The second focus navigation list, paired with Auto_News_First.
        /// </summary>
        public List<Auto_News_Postion> Auto_News_Second { get; set; }
        /// <summary>
        /// 微博设置
        /// </summary>
        public Auto_Sys_Wei_Bo Auto_Sys_Wei_Bo { get; set; }
        /// <summary>
        /// 公司新闻
        /// </summary>
        public List<Auto_News_Company> Auto_News_Company_News { get; set; }
        /// <summary>
        /// 精彩活动
        /// </summary>
        public List<Auto_News> Auto_News_Huo_Dong { get; set; }
        /// <summary>
        /// 招聘
        /// </summary>
        public List<Auto_Company_HR> Auto_Company_HR { get; set; }
        /// <summary>
        /// 推荐车型
        /// </summary>
        public List<Auto_News> Auto_News_Tui_Jian_Che_Xing { get; set; }
        /// <summary>
        /// 向车美女
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Xiang_Che_Mei_Nv { get; set; }
        /// <summary>
        /// 自驾游
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Zi_Jia_You { get; set; }
        /// <summary>
        /// 视频推荐
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Shi_Ping_Tui_Jian { get; set; }
        /// <summary>
        /// 试驾评测列表
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Shi_Jia_Ping_Ce { get; set; }
        /// <summary>
        /// 新车资讯
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Xin_Che_Zi_Xun { get; set; }
        /// <summary>
        /// 选车到购
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Xuan_Che_Dao_Gou { get; set; }
        /// <summary>
        /// 经营放谈
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Jing_Ying_Fang_Tan { get; set; }
        /// <summary>
        /// 经营放谈第一条推荐
        /// </summary>
        public Auto_News Auto_News_Index_Jing_Ying_Fang_Tan_Tui_Jian { get; set; }
        /// <summary>
        /// 车谈资讯
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Che_Tan_Zi_Xun { get; set; }
        /// <summary>
        /// 头部经销商列表推荐
        /// </summary>
        public List<Auto_Company_Info> Auto_Company_Info_Good { get; set; }
        /// <summary>
        /// 首页金牌经销商直营员工
        /// </summary>
        public List<View_Model_Company_Entity> View_Model_Company_Entity { get; set; }
        /// <summary>
        /// 无置顶二手车
        /// </summary>
        public List<Auto_2car> List_Auto_2car_No_Top { get; set; }
        /// <summary>
        /// 有置顶二手车
        /// </summary>
        public List<Auto_2car> List_Auto_2car_Top { get; set; }
        /// <summary>
        /// 用车养车20条新闻
        /// </summary>
        public IQueryable<Auto_News> List_News_Yong_Che_Yang_Che { get; set; }
        /// <summary>
        /// 汽车改装20条新闻
        /// </summary>
        public IQueryable<Auto_News> List_News_Qi_Che_Gai_Zhuang { get; set; }
        /// <summary>
        /// 车主学堂20条新闻
        /// </summary>
        public IQueryable<Auto_News> List_News_Che_Zhu_Xue_Tang { get; set; }
        /// <summary>
        /// 理赔指南20条新闻
        /// </summary>
        public IQueryable<Auto_News> List_News_Li_Pei_Zhi_Nan { get; set; }
        /// <summary>
        /// 用车第一大推荐新闻
        /// </summary>
        public Auto_News_Postion List_News_Yong_Che_1 { get; set; }
        /// <summary>
        /// 用车第二大推荐新闻
        /// </summary>
        public Auto_News_Postion List_News_Yong_Che_2 { get; set; }
        /// <summary>
        /// 专题
        /// </summary>
        public List<Auto_Special> Auto_Special_Tui_Jian { get; set; }
        /// <summary>
        /// 专题
        /// </summary>
        public List<Auto_Special> Auto_Special_NO_Tui_Jian { get; set; }
        /// <summary>
        /// 首页全局推荐
        /// </summary>
        public List<Auto_News_Postion> Shou_Ye_Tui_Jian { get; set; }
        /// <summary>
        /// 车市
        /// </summary>

        public List<Auto_News> Auto_News_Che_Shi { get; set; }
        /// <summary>
        /// 行情1
        /// </summary>
        public List<Auto_News> Auto_News_Hang_Qing1 { get; set; }
        /// <summary>
        /// 行情3
        /// </summary>
        public List<Auto_News> Auto_News_Hang_Qing3 { get; set; }
        /// <summary>
        /// 行情2
        /// </summary>
        public List<Auto_News> Auto_News_Hang_Qing2 { get; set; }
        /// <summary>
        /// 团购
        /// </summary>
        public List<Auto_News> Auto_News_Tuan_Gou { get; set; }
        /// <summary>
        /// 导购
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Dao_Dian { get; set; }
        /// <summary>
        /// 试派
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Shi_Pai { get; set; }
        /// <summary>
        /// 周边
        /// </summary>
        public List<Auto_News> Auto_News_Zhou_Bian { get; set; }
        /// <summary>
        /// 行业
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Hang_Ye { get; set; }
        /// <summary>
        /// 厂商
        /// </summary>
        public List<Auto_News> Auto_News_Chang_Shang { get; set; }
        /// <summary>
        /// 新车1
        /// </summary>
        public List<Auto_News> Auto_News_Xin_Che1 { get; set; }
        /// <summary>
        /// 新车2
        /// </summary>
        public List<Auto_News> Auto_News_Xin_Che2 { get; set; }
        /// <summary>
        /// 试驾
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Shi_Jia { get; set; }
        /// <summary>
        /// 评测
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Ping_Ce { get; set; }
        /// <summary>
        /// 用车
        /// </summary>
        public List<Auto_News> Auto_News_Yong_Che { get; set; }
        /// <summary>
        /// 社区热帖
        /// </summary>
        public List<Auto_News> Auto_News_She_Qu { get; set; }
        /// <summary>
        /// 首页车型推荐
        /// </summary>
        public Auto_News_Postion Auto_News_Che_Xing_1 { get; set; }
        /// <summary>
        /// Further model recommendations that follow the single item in Auto_News_Che_Xing_1.
        /// </summary>
        public List<Auto_News_Postion> Auto_News_Che_Xing_2 { get; set; }
        /// <summary>
        /// 车友汇交点
        /// </summary>
        public Auto_News_Postion Auto_News_Che_You_Hui_Jiao_Dian { get; set; }
        /// <summary>
        /// 论坛热贴
        /// </summary>
        public IQueryable<Auto_News> Auto_News_Lun_Tan_Re_Tie { get; set; }
        /// <summary>
        /// 团购活动推荐
        /// </summary>
        public List<Auto_News_Postion> Auto_News_Huo_Dong_Tui_Jian { get; set; }
        /// <summary>
        /// 团购活动
        /// </summary>
        public List<Auto_News> Auto_News_Huo_Dong_List { get; set; }
        /// <summary>
        /// 试派活动推荐
        /// </summary>
        public List<Auto_News_Postion> Auto_News_Shi_Pai_Tui_Jian { get; set; }
        /// <summary>
        /// 试派活动
        /// </summary>
        public List<Auto_News> Auto_News_Shi_Pai_List { get; set; }
        /// <summary>
        /// 二手车入口
        /// </summary>
        public int count_2car { get; set; }
        /// <summary>
        /// 二手车入口近7天新增
        /// </summary>
        public int count_week_2car { get; set; }
        /// <summary>
        /// 论坛BBS
        /// </summary>
        public string bbs { get; set; }

        /// <summary>
        /// Area name shown on the homepage. Nothing here sets it.
        /// </summary>
        public string areaname { get; set; }


    }
}
