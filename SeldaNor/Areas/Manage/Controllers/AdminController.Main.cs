/*
 * Builds the data for the management home page. It loads the signed-in user and that user's role,
 * then fills ViewData with record counts for several kinds of content over five time windows, and
 * finally adds two values from a shared repository. Each repository is obtained the same way: an
 * interface-to-class mapping is registered on myContainer and resolved at once. Every block writes
 * a start and end DateTime into the shared locals t1 and t2 and passes them to a count method, so
 * each block must set both bounds before its call. ViewData keys use M_ for this month, W_ for
 * this week, T_ for yesterday, D_ for today and ALL_ for the wide range, followed by the content
 * name and _count.
 */
using DoMain.IRepository;
using DoMain.Models;
using DoMain.Repository;
using Unity;
using System;
using System.Web;
using System.Web.Mvc;

namespace SeldaNor.Areas.Manage.Controllers
{
    public partial class AdminController : Controller
    {

        /// <summary>
        /// The action takes no parameters. What it shows depends only on the session user id and
        /// the server clock at request time, and it returns the default Main view with ViewData as
        /// its only data.
        /// </summary>
        public ActionResult Main()
        {
            // Convert.ToInt32 turns a missing session entry (null) into 0, so a request without
            // User_ID reaches Get_Entity with id 0 rather than failing here.
            int login_id = Convert.ToInt32(Session["User_ID"]);
            // RegisterType runs on every request, and Unity replaces an earlier mapping for the
            // same interface, so repeated calls leave a single mapping. Resolve below then builds
            // a Rep_Auto_User instance.
            myContainer.RegisterType<IRep_Auto_User, Rep_Auto_User>();
            var urs = myContainer.Resolve<IRep_Auto_User>();
            // The user record feeds both the header values below and the role lookup, so it has to
            // be read before the role block.
            Auto_User user = urs.Get_Entity(login_id);
            ViewData["User_Name"] = user.User_Name;
            ViewData["Last_Time"] = user.Last_Time;
            ViewData["Last_IP"] = user.Last_IP;
            ViewData["Login_Count"] = user.Login_Count;

            myContainer.RegisterType<IRep_Auto_Role, Rep_Auto_Role>();
            var rrs = myContainer.Resolve<IRep_Auto_Role>();
            // Role_ID from the user record selects the role, and the view receives only its Name.
            Auto_Role role = rrs.Get_Entity(user.Role_ID);
            ViewData["Role_Name"] = role.Name;


            myContainer.RegisterType<IRep_Auto_News, Rep_Auto_News>();
            // One news repository serves the article, photo and video blocks. The first argument
            // of Get_News_Count picks which kind is counted, and each kind uses the same five
            // windows.
            var rns = myContainer.Resolve<IRep_Auto_News>();
            DateTime t1, t2;
            #region 文章数量
            //文章数量

            //本月文章数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            // Month window: t1 is the value GetFirstDayOfMonth returns for today. The end adds one
            // day and then subtracts one second, so a last day returned as the 30th at 00:00
            // becomes the 30th at 23:59:59, and the whole last day is counted.
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            ViewData["M_News_count"] = rns.Get_News_Count("article", t1, t2);

            //本周文章数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            // The week runs Sunday to Saturday because DayOfWeek counts Sunday as 0. On a Sunday,
            // t1 is today at 00:00 and t2 is today plus 7 days minus one second, the coming
            // Saturday at 23:59:59, so Sunday starts a new week rather than ending the old one.
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_News_count"] = rns.Get_News_Count("article", t1, t2);
            //昨日文章数量
            t1 = DateTime.Now.Date.AddDays(-1);
            // Yesterday's window is stored under the T_ keys. t1 is yesterday at 00:00 and t2 is
            // today at 00:00 minus one second, yesterday at 23:59:59, so nothing from today is
            // included.
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_News_count"] = rns.Get_News_Count("article", t1, t2);
            //今日文章数量
            t1 = DateTime.Now.Date;
            // Today's window, stored under the D_ keys, runs from midnight today through 23:59:59
            // today.
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_News_count"] = rns.Get_News_Count("article", t1, t2);
            //所有文章数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            // The ALL_ figures are bounded: they cover twenty years centred on the current moment,
            // so records dated more than ten years before or after now fall outside the count.
            ViewData["ALL_News_count"] = rns.Get_News_Count("article", t1, t2);
            #endregion

            #region 图片数量
            //本月图片数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            // The photo block repeats the article windows in the same order with the type argument
            // "photo". Only the kind and the _News_Photo part of the keys differ.
            ViewData["M_News_Photo_count"] = rns.Get_News_Count("photo", t1, t2);

            //本周图片数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            // As in the article week above, t1 is midnight of this week's Sunday. On
            // Wednesday 3, t2 is today plus 4 days less one second, Saturday at 23:59:59. Every later week
            // block computes the range the same way.
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_News_Photo_count"] = rns.Get_News_Count("photo", t1, t2);
            //昨日图片数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_News_Photo_count"] = rns.Get_News_Count("photo", t1, t2);
            //今日图片数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_News_Photo_count"] = rns.Get_News_Count("photo", t1, t2);
            //所有图片数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_News_Photo_count"] = rns.Get_News_Count("photo", t1, t2);
            #endregion

            #region 视频数量
            //本月视频数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            // Video counts follow the same five windows with "video" and are stored under keys
            // ending in _News_Video_count.
            ViewData["M_News_Video_count"] = rns.Get_News_Count("video", t1, t2);

            //本周视频数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_News_Video_count"] = rns.Get_News_Count("video", t1, t2);
            //昨日视频数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_News_Video_count"] = rns.Get_News_Count("video", t1, t2);
            //今日视频数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_News_Video_count"] = rns.Get_News_Count("video", t1, t2);
            //所有视频数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_News_Video_count"] = rns.Get_News_Count("video", t1, t2);
            #endregion

            // From here on, each section uses its own repository and a count method that takes
            // only the two bounds, with no type argument.
            myContainer.RegisterType<IRep_Auto_Login, Rep_Auto_Login>();
            var lrs = myContainer.Resolve<IRep_Auto_Login>();

            #region 登录数量
            //登录数量
            //本月登录数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            // Login counts for each window come from Get_Auto_Login_Count. The view receives
            // whatever number the repository returns for t1 to t2.
            ViewData["M_Login_count"] = lrs.Get_Auto_Login_Count(t1, t2);
            //本周登录数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_Login_count"] = lrs.Get_Auto_Login_Count(t1, t2);
            //昨日登录数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_Login_count"] = lrs.Get_Auto_Login_Count(t1, t2);
            //今日登录数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_Login_count"] = lrs.Get_Auto_Login_Count(t1, t2);
            //全部登录数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_Login_count"] = lrs.Get_Auto_Login_Count(t1, t2);
            #endregion

            myContainer.RegisterType<IRep_Auto_Can_Shu, Rep_Auto_Can_Shu>();
            var csrs = myContainer.Resolve<IRep_Auto_Can_Shu>();
            #region 参赛车手
            //参赛车手
            //本月参赛车手数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            // The same five windows are counted through Get_Car_Count on the Can_Shu repository,
            // but the results are stored under Can_Shu keys. A view reading these values must use
            // the Can_Shu spelling, not the method's name.
            ViewData["M_Can_Shu_count"] = csrs.Get_Car_Count(t1, t2);
            //本周参赛车手数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_Can_Shu_count"] = csrs.Get_Car_Count(t1, t2);
            //昨日参赛车手数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_Can_Shu_count"] = csrs.Get_Car_Count(t1, t2);
            //今日参赛车手数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_Can_Shu_count"] = csrs.Get_Car_Count(t1, t2);
            //全部参赛车手数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_Can_Shu_count"] = csrs.Get_Car_Count(t1, t2);
            #endregion 参赛车手

            myContainer.RegisterType<IRep_Auto_Photo, Rep_Auto_Photo>();
            var prs = myContainer.Resolve<IRep_Auto_Photo>();
            #region 家居照片
            //家居照片
            //本月家居照片数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            // Photo repository counts go to M_Photo_count and its siblings. These keys are
            // separate from the M_News_Photo_count keys filled from the news repository above.
            ViewData["M_Photo_count"] = prs.Get_Photo_Count(t1, t2);
            //本周家居照片数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_Photo_count"] = prs.Get_Photo_Count(t1, t2);
            //昨日家居照片数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_Photo_count"] = prs.Get_Photo_Count(t1, t2);
            //今日家居照片数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_Photo_count"] = prs.Get_Photo_Count(t1, t2);
            //全部家居照片数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_Photo_count"] = prs.Get_Photo_Count(t1, t2);
            #endregion  家居照片

            myContainer.RegisterType<IRep_Auto_2car, Rep_Auto_2car>();
            var c2rs = myContainer.Resolve<IRep_Auto_2car>();

            #region 买卖车辆
            //买卖车辆数量
            
            //本月买卖车辆数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            ViewData["M_2car_count"] = c2rs.Get_2Car_Count(t1, t2);
            //本周买卖车辆数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_2car_count"] = c2rs.Get_2Car_Count(t1, t2);
            //昨日买卖车辆数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_2car_count"] = c2rs.Get_2Car_Count(t1, t2);
            //今日买卖车辆数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_2car_count"] = c2rs.Get_2Car_Count(t1, t2);
            //全部买卖车辆数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_2car_count"] = c2rs.Get_2Car_Count(t1, t2);
            #endregion 买卖车辆


            myContainer.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            var cmrs = myContainer.Resolve<IRep_Auto_Company_Message>();

            #region 企业信息发布
            //企业信息发布数量
            
            //本月企业信息发布数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            ViewData["M_Company_Message_count"] = cmrs.Get_Company_Message_Count(t1, t2);
            //本周企业信息发布数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_Company_Message_count"] = cmrs.Get_Company_Message_Count(t1, t2);
            //昨日企业信息发布数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_Company_Message_count"] = cmrs.Get_Company_Message_Count(t1, t2);
            //今日企业信息发布数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_Company_Message_count"] = cmrs.Get_Company_Message_Count(t1, t2);
            //全部企业信息发布数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_Company_Message_count"] = cmrs.Get_Company_Message_Count(t1, t2);
            #endregion 企业信息发布

            myContainer.RegisterType<IRep_Auto_Order, Rep_Auto_Order>();
            var ors = myContainer.Resolve<IRep_Auto_Order>();

            #region 订单
            //订单数量
            
            //本月订单数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            ViewData["M_Order_count"] = ors.Get_Order_Count(t1, t2);
            //本周订单数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_Order_count"] = ors.Get_Order_Count(t1, t2);
            //昨日订单数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_Order_count"] = ors.Get_Order_Count(t1, t2);
            //今日订单数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_Order_count"] = ors.Get_Order_Count(t1, t2);
            //全部订单数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_Order_count"] = ors.Get_Order_Count(t1, t2);
            #endregion 订单

            myContainer.RegisterType<IRep_Auto_Driver, Rep_Auto_Driver>();
            var drs = myContainer.Resolve<IRep_Auto_Driver>();

            #region 司机
            //司机数量
            
            //本月司机数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            ViewData["M_Driver_count"] = drs.Get_Driver_Count(t1, t2);
            //本周司机数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_Driver_count"] = drs.Get_Driver_Count(t1, t2);
            //昨日司机数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_Driver_count"] = drs.Get_Driver_Count(t1, t2);
            //今日司机数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_Driver_count"] = drs.Get_Driver_Count(t1, t2);
            //全部司机数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_Driver_count"] = drs.Get_Driver_Count(t1, t2);
            #endregion 司机

            myContainer.RegisterType<IRep_Auto_I_Tg_BM, Rep_Auto_I_Tg_BM>();
            var ibtbrs = myContainer.Resolve<IRep_Auto_I_Tg_BM>();

            #region 车辆天罡
            //车辆天罡数量
            
            //本月车辆天罡数量
            t1 = GetFirstDayOfMonth((DateTime.Now).Date);
            t2 = GetLastDayOfMonth((DateTime.Now).Date).AddDays(1).AddSeconds(-1);
            // Keys here use Car_Tg while the repository is IRep_Auto_I_Tg_BM, so views must read
            // the Car_Tg keys.
            ViewData["M_Car_Tg_count"] = ibtbrs.Get_Auto_I_Tg_BM_Count(t1, t2);
            //本周车辆天罡数量
            t1 = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
            t2 = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek).AddSeconds(-1);
            ViewData["W_Car_Tg_count"] = ibtbrs.Get_Auto_I_Tg_BM_Count(t1, t2);
            //昨日车辆天罡数量
            t1 = DateTime.Now.Date.AddDays(-1);
            t2 = DateTime.Now.Date.AddSeconds(-1);
            ViewData["T_Car_Tg_count"] = ibtbrs.Get_Auto_I_Tg_BM_Count(t1, t2);
            //今日车辆天罡数量
            t1 = DateTime.Now.Date;
            t2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            ViewData["D_Car_Tg_count"] = ibtbrs.Get_Auto_I_Tg_BM_Count(t1, t2);
            //全部车辆天罡数量
            t1 = DateTime.Now.AddYears(-10); t2 = DateTime.Now.AddYears(+10);
            ViewData["ALL_Car_Tg_count"] = ibtbrs.Get_Auto_I_Tg_BM_Count(t1, t2);
            #endregion 车辆天罡

            #region 常规统计
            myContainer.RegisterType<IRep_Auto_Public, Rep_Auto_Public>();
            var prrs = myContainer.Resolve<IRep_Auto_Public>();
            // ver and ver_date from the public repository are passed to the view as returned,
            // outside any time window.
            ViewData["ver"] = prrs.ver();
            ViewData["ver_date"] = prrs.ver_date();
            #endregion 常规统计

            // Dispose runs only after every repository call has finished and ViewData is complete.
            // View() below only builds the result from that ViewData.
            Dispose();
            // No model object is passed, so the Main view reads every value from the ViewData keys
            // set above. Renaming a key here means changing the view too.
            return View();
        }


    }
}
