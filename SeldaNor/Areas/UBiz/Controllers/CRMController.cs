/*
 * Serves the company's online question-and-answer pages. OnlineQA shows how many messages the
 * signed-in company has. OnlineQAEdit loads one message by the request's Message_ID and returns
 * 404 unless the message's Company_ID is the session user. It then fills the view with the brand
 * name, the asker's name and a reply-status value.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using Authorization;
using DomainRoute;

namespace SeldaNor.Areas.UBiz.Controllers
{
    /// <summary>
    /// 此类用于网络营销，CRM客户管理等功能，期间关键字用目标客户代替。
    /// </summary>
    [BizAuthorize]
    [IException.ErrorAttribute]
    public class CRMController : Controller
    {
        private IUnityContainer myContainer = new UnityContainer();

        //此函数为跳转到在线问答回复页，并给出所需参数。
        public ActionResult OnlineQAEdit()
        {
            myContainer.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            myContainer.RegisterType<IRep_Auto_Position, Rep_Auto_Position>();
            myContainer.RegisterType<IRep_Auto_Person, Rep_Auto_Person>();

            IRep_Auto_Position bll1 = myContainer.Resolve<Rep_Auto_Position>();//要用到的岗位接口
            IRep_Auto_Person bll2 = myContainer.Resolve<Rep_Auto_Person>();//要用到的人员接口
            IRep_Auto_Car_Brand bll_Car = myContainer.Resolve<Rep_Auto_Car_Brand>();//要用到的品牌接口
            IRep_Auto_Company_Message bll = myContainer.Resolve<Rep_Auto_Company_Message>();//引用接口
            // A missing Message_ID converts to 0.
            int Msg_ID = Convert.ToInt32(Request["Message_ID"]);//从前一个界面取得ID参数
            Auto_Company_Message m = bll.Get_Entity(Msg_ID);//根据ID得到实体
            // Company_ID is compared with the session user ID, so a company can open only its own
            // messages and any other gets 404.
            if (m.Company_ID != Convert.ToInt32(Session["d_User_ID"])) return HttpNotFound();
            Auto_Car_Brand m_brand = bll_Car.Sele_Brand_byID(m.Brand_ID);
            // When the brand lookup returns null, the view shows an empty brand rather than
            // reading Brand_Name.
            if (m_brand == null)
            {
                ViewData["brand"] = "";
            }
            else
            {
                ViewData["brand"] = m_brand.Brand_Name;
            }
            // A stored User_Name is used first; otherwise the name comes from the person record
            // for m.User_ID.
            if (m.User_Name.Length > 0)
            {
                ViewData["Name"] = m.User_Name;
            }
            else
            {
                Auto_Person m_person = bll2.Sele_Person_By_ID(m.User_ID);
                ViewData["Name"] = m_person.Name;
            }

            // The position repository turns If_Ok into the reply-status value the view shows.
            ViewData["if_ok"] = bll1.Sele_Is_Reply(m.If_Ok);
            return View(m);
        }

        //此函数用于跳转到线上问答页。
        public ActionResult OnlineQA()
        {
            myContainer.RegisterType<IRep_Auto_Company_Message, Rep_Auto_Company_Message>();
            IRep_Auto_Company_Message bll = myContainer.Resolve<Rep_Auto_Company_Message>();//引用接口
            myContainer.RegisterType<IRep_Auto_Car_Brand, Rep_Auto_Car_Brand>();
            IRep_Auto_Car_Brand bll_Car = myContainer.Resolve<Rep_Auto_Car_Brand>();
            // The count is taken for the signed-in company's ID, which is 0 when the session value
            // is missing.
            ViewData["Count"] = bll.Get_Count_All(Convert.ToInt32(Session["d_User_ID"]));//根据登陆的企业ID取得该企业对应的总数
            return View();
        }
    }
}
