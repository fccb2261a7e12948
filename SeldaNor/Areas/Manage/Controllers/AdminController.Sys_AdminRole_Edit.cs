/*
 * Builds an HTML checklist of permissions for one role and hands it to a view along with the role
 * record. Sys_AdminRole_Edit looks up two records by the same ID: one through the
 * controller-action-role repository and one through the role repository. It then writes checkbox
 * inputs into a StringWriter through an HtmlTextWriter, grouped under dt headings with one dd per
 * box. A box comes out pre-ticked when Get_Is_Allowed returns true for a role ID and that box's
 * fixed integer key. The finished markup is stored in ViewData["quanxian"] and the role record
 * becomes the view model, so the view must write that string without re-encoding it or the tags
 * appear as text.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;
using Unity;
using System.IO;
using System.Web.UI;
using System.Data.SqlClient;

namespace SeldaNor.Areas.Manage.Controllers
{
    [Authorization.UserAuthorizeAttribute]
    public partial class AdminController: Controller
    {
        /// <summary>
        /// Takes the role key from the request and uses it for both Get_Entity lookups, so the two
        /// records are expected to share that key. The method itself makes no write call. It
        /// performs the two lookups, then one Get_Is_Allowed call per checkbox, 44 in all, each in
        /// page order. The ticked state it shows is whatever those calls return at render time.
        /// Most of the checks pass act_role.Role_ID, the role ID read from the first record.
        /// </summary>
        public ActionResult Sys_AdminRole_Edit(int ID)
        {
            // Maps the two repository interfaces to their classes on myContainer. The Resolve
            // calls below ask for the concrete classes, which Unity can construct directly. The
            // resulting objects are held through their interfaces, so only interface members are
            // used afterwards.
            myContainer.RegisterType<IRep_Auto_Controller_Action_Role, Rep_Auto_Controller_Action_Role>();
            myContainer.RegisterType<IRep_Auto_Role, Rep_Auto_Role>();

            // Only act_role_rep takes part in the permission checks. role serves the single
            // Get_Entity lookup that produces the view model.
            IRep_Auto_Role role = myContainer.Resolve<Rep_Auto_Role>();
            IRep_Auto_Controller_Action_Role act_role_rep = myContainer.Resolve<Rep_Auto_Controller_Action_Role>();


            // Loads the controller-action-role record for ID. Most checks below read
            // act_role.Role_ID, so if Get_Entity yields null here, the first such read throws a
            // NullReferenceException before any markup is built.
            Auto_Controller_Action_Role act_role = act_role_rep.Get_Entity(ID);
            // Loads the role record with the same ID. It becomes the model passed to View at the
            // end, so the page shows this role's own fields while the checklist arrives separately
            // through ViewData.
            Auto_Role ent_role = role.Get_Entity(ID);
            // The StringWriter collects all generated markup in memory. The using block disposes
            // it when the action leaves, after its text has already been copied into ViewData.
            using (var sw = new StringWriter())
            {
                // HtmlTextWriter keeps a stack of open tags and a queue of pending attributes.
                // AddAttribute only queues an attribute; the next RenderBeginTag writes the whole
                // queue onto that tag and empties it. That is why each checkbox's attributes are
                // queued after its dd is opened and right before RenderBeginTag(Input). Queuing
                // one before RenderBeginTag(Dd) would put it on the dd instead.
                var w = new HtmlTextWriter(sw);

                // Opens a group with a dt holding an encoded heading, closed at once. Every group
                // follows the same shape, one dt then one dd per permission, and the fragment
                // contains no enclosing dl element. This first group has three boxes.
                w.RenderBeginTag(HtmlTextWriterTag.Dt); w.WriteEncodedText("车库:"); w.RenderEndTag();
                // Each box gets its own dd, which stays open across the input. The label written
                // after the input therefore lands inside the same dd, and the RenderEndTag after
                // the label closes it.
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                // Every checkbox carries the shared name "quanxian", so a submitted form sends one
                // quanxian pair per ticked box, holding that box's value string; unticked boxes
                // send nothing. For example, with only the "pingpai" and "tuku" boxes ticked, the
                // body carries quanxian=pingpai&quanxian=tuku, and Request.Form["quanxian"] reads
                // "pingpai,tuku".
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "pingpai");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                // Get_Is_Allowed takes a role ID and a fixed integer key; when it returns true,
                // the checked attribute joins the queue and the box opens ticked. Each key must
                // stay paired with its box's value string. Swapping two keys would show one
                // permission's state on another permission's box.
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 92))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                // Emits the input with every queued attribute in the order added. When allowed
                // this gives <input type="checkbox" value="pingpai" name="quanxian"
                // class="radio_style" checked="checked" />, and otherwise the same without
                // checked. The RenderEndTag pops the input off the tag stack, so the next
                // RenderEndTag closes the dd.
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                // The label follows the input as encoded text inside the dd, so a character such
                // as < or & in a label is written as an entity rather than as markup.
                w.WriteEncodedText("品牌管理"); w.RenderEndTag();
                // Repeats the sequence of the box above: open dd, queue attributes, optionally
                // queue checked, emit input, write label, close dd. Only the value string, the
                // integer key and the label change from box to box.
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "chexing");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 45))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("车型管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "tuku");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 93))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("车型图库"); w.RenderEndTag();

                // Second group, six boxes. Its dt is opened and closed before the first dd, so a
                // heading never sits inside a box's dd.
                w.RenderBeginTag(HtmlTextWriterTag.Dt); w.WriteEncodedText("新闻："); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "xinwen");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 2))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("新闻管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "tuji");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 9))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("图集管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "shiping");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 18))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("视频管理"); w.RenderEndTag(); 
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "fenlei");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 5))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("新闻分类管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "zhuanti");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(ID, 16))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("新闻专题管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "tuijianwei");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 11))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("推荐位管理"); w.RenderEndTag();

                // Third group, nine boxes, the most of any group except the last. Its keys are not
                // in ascending order, so the order of boxes on the page follows the code, not the
                // keys.
                w.RenderBeginTag(HtmlTextWriterTag.Dt); w.WriteEncodedText("经销商："); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "companynews");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                // The value string and the key play separate parts. The string is what the form
                // posts back; the integer is only what Get_Is_Allowed is asked about to decide the
                // initial tick. Changing one without the other makes the ticked state and the
                // posted value describe different things.
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 113))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("经销商新闻管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "baojia");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 51))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("车型报价管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "xunjia");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 49))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("询价管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "shijia");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 48))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("试驾管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "wenda");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 55))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("商家问答管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "youhuiquan");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 54))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("优惠券管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "kehu");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 52))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("客户信息管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "zhaoping");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 122))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("招聘管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "dianhua");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 116))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("400电话管理"); w.RenderEndTag();

                // Fourth group, three boxes.
                w.RenderBeginTag(HtmlTextWriterTag.Dt); w.WriteEncodedText("会员："); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "qiye");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                // Traced for a false result: the queue holds type, value, name and class, no
                // checked is added, and the input renders as an empty box.
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 85))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("企业会员管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "jiaolian");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 91))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("教练管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "geren");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 90))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("个人会员管理"); w.RenderEndTag();
                // Fifth group heading, written straight after the previous group's last dd closes.
                // It has four boxes.
                w.RenderBeginTag(HtmlTextWriterTag.Dt); w.WriteEncodedText("信息："); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "cushou");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                // Each box's decision stands alone. A false result for one key leaves every other
                // box unaffected, and a role for which every call returns false gets a page of 44
                // empty boxes.
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 63))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
               
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("二手车出售管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "qiugou");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 57))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                 w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("二手车求购"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "pingu");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 59))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                 w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("二手车评估管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "pinggushi");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 61))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("评估师管理"); w.RenderEndTag();




                // Sixth group, four boxes, with keys 72, 73, 76 and 77 checked against
                // act_role.Role_ID.
                w.RenderBeginTag(HtmlTextWriterTag.Dt); w.WriteEncodedText("团购："); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "tghd");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 72))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("团购活动管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "tgbm");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 73))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("团购活动报名管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "yxtg");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 76))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("意向团购管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "yxbm");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 77))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("意向团购报名管理"); w.RenderEndTag();

                // Seventh group, two boxes.
                w.RenderBeginTag(HtmlTextWriterTag.Dt); w.WriteEncodedText("模板："); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "qyhymb");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                // The first template box produces markup shaped like every other box, so on the
                // page only the preceding dt sets this group apart.
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 88))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("企业会员模板管理"); w.RenderEndTag();
              
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "ztymb");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(ID, 104))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("专题页模板管理"); w.RenderEndTag(); 

                // Eighth group, three boxes.
                w.RenderBeginTag(HtmlTextWriterTag.Dt); w.WriteEncodedText("扩展："); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "duanxin");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                // The class radio_style is the same on every input, so any styling or script that
                // selects by that class reaches all 44 boxes together.
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 107))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("短信管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "zidian");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 37))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("字典管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "guanggao");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(ID, 117))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("广告管理"); w.RenderEndTag();

                // Last group, ten boxes, bringing the page to 44 checkboxes under nine dt
                // headings. Any new box must repeat the full sequence. Otherwise a queued
                // attribute left behind lands on whatever tag opens next.
                w.RenderBeginTag(HtmlTextWriterTag.Dt); w.WriteEncodedText("系统管理："); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "zdsz");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 44))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("站点设置管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "chengshishezhi");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 118))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("城市区县管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "weibo");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 43))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("微博|评论管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "danye");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 22))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("单页管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "guanliyuan");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(ID, 95))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("管理员管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "jiaose");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                // Because Get_Is_Allowed runs once per box, each added box adds one more call to
                // every render of this page.
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 35))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("角色管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "beifeng");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(ID, 119))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("数据备份管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "xinxifankui");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(ID, 120))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("网站信息反馈管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "youqing");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 41))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                w.WriteEncodedText("友情链接管理"); w.RenderEndTag();
                w.RenderBeginTag(HtmlTextWriterTag.Dd);
                w.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                w.AddAttribute(HtmlTextWriterAttribute.Value, "jingtai");
                w.AddAttribute(HtmlTextWriterAttribute.Name, "quanxian");
                w.AddAttribute(HtmlTextWriterAttribute.Class, "radio_style");
                if (act_role_rep.Get_Is_Allowed(act_role.Role_ID, 121))
                    w.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                w.RenderBeginTag(HtmlTextWriterTag.Input); w.RenderEndTag();
                // Closing this dd empties the tag stack: every dt, dd and input opened above has
                // been ended, so the markup read next is complete.
                w.WriteEncodedText("更新数据"); w.RenderEndTag();

                // InnerWriter is the StringWriter handed to the HtmlTextWriter, so ToString
                // returns the whole fragment built above. It is stored under "quanxian", the same
                // word used as the shared checkbox name, and the view can insert the checklist as
                // a single string.
                ViewData["quanxian"] = w.InnerWriter.ToString();
                Dispose();
                // Returns the default view for this action with the role record as its model. If
                // role.Get_Entity found no match, the model is whatever that call returned.
                return View(ent_role);
            }
        }
    }
}
