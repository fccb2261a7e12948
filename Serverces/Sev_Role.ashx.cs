/*
 * Serves one back-office endpoint for user accounts and roles. The request's type value picks an
 * operation, which builds an Auto_User or Auto_Role from request fields, calls the matching
 * repository and writes a small JSON reply with info and status fields. Each request creates its
 * own Unity container and resolves four repository objects, so nothing is shared between requests.
 * Adding or editing a role takes two stages: first the role row, then one call per permission
 * group that marks a fixed list of ids true or false depending on whether the quanxian string
 * contains that group's token. When type is absent, name and param drive a plain-text uniqueness
 * check for role names or user names.
 */
using System;
using System.Web;
using Unity;
using DoMain.Models;
using DoMain.IRepository;
using DoMain.Repository;

namespace Serverces
{
    /// <summary>
    /// Implements IHttpHandler directly, so ASP.NET calls ProcessRequest once per request with that
    /// request's context. The session-state marker interface makes the session available to the
    /// handler, although the shown code never reads it.
    /// </summary>
    public class Sev_Role : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Returning true lets ASP.NET keep one instance and hand it further requests. That works
        /// here because the class has no fields: every container, repository and model lives in
        /// locals of ProcessRequest.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reads type and runs the branch whose literal matches. The branches are separate if
        /// statements rather than an else chain, but one type string can equal only one literal, so
        /// at most one branch does work; only Sele_First and Sele_Admin_First return early. Values
        /// come from the HttpRequest indexer, which searches query string, form, cookies and server
        /// variables, so a field may arrive by GET or POST.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            //注入实体
            IUnityContainer Container_Add_Admin_Controller_Action_Role = new UnityContainer(); //创建 Unity 容器
            // The mappings tie each repository interface to its class. The Resolve calls below ask
            // for the concrete classes, which Unity can build without any mapping, so these
            // interface registrations matter only where a repository constructor asks for one of
            // the registered interfaces.
            Container_Add_Admin_Controller_Action_Role.RegisterType<IRep_Auto_Controller_Action_Role, Rep_Auto_Controller_Action_Role>(); //注册类型
            Container_Add_Admin_Controller_Action_Role.RegisterType<IRep_EncryptPassword, Rep_EncryptPassword>(); //加密密码
            Container_Add_Admin_Controller_Action_Role.RegisterType<IRep_Auto_User, Rep_Auto_User>();

            // Rep_admin_control serves the user rows: add, edit, delete, rank, user-name check,
            // and the count that the role Dele branch consults before removing a role.
            // Sec_password converts a plain password into the form stored in Pass_Word.
            IRep_Auto_User Rep_admin_control = Container_Add_Admin_Controller_Action_Role.Resolve<Rep_Auto_User>();
            IRep_EncryptPassword Sec_password = Container_Add_Admin_Controller_Action_Role.Resolve<Rep_EncryptPassword>();



            // This registration comes after the first two Resolve calls but before both
            // resolutions below, so the container can supply IRep_Auto_Role to anything it builds
            // from here on.
            Container_Add_Admin_Controller_Action_Role.RegisterType<IRep_Auto_Role, Rep_Auto_Role>();
            // Rep_Admin_Controller_Action handles the per-role permission entries. Add writes them
            // for a new role, Update_Role writes them for an existing role, and Dele is called
            // with a role id both when a role is deleted and when a failed role add is rolled
            // back.
            IRep_Auto_Controller_Action_Role Rep_Admin_Controller_Action = Container_Add_Admin_Controller_Action_Role.Resolve<Rep_Auto_Controller_Action_Role>();
            // Rep_Admin_Role handles the Auto_Role rows themselves: listing, add, update, delete,
            // rank ordering and the role-name existence check.
            IRep_Auto_Role Rep_Admin_Role = Container_Add_Admin_Controller_Action_Role.Resolve<Rep_Auto_Role>();
            // A present type selects one of the operations below. A missing type falls through to
            // the validation branch at the end, which reads name instead.
            if (context.Request["type"] != null)
            {
                // Sele_First writes whatever Rep_Admin_Role.Sele_Admin returns straight into the
                // response and stops, so the reply format is set entirely by that repository
                // method.
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    context.Response.Write(Rep_Admin_Role.Sele_Admin());
                    return;
                }
                // Add_Admin creates a user from the posted fields. A missing role or Rank becomes
                // 0, because Convert.ToInt32 on a null string returns 0, while non-numeric text
                // throws FormatException. A missing User_Name or Pass_Word throws
                // NullReferenceException at ToString before anything is saved.
                if (context.Request["type"].ToString() == "Add_Admin")
                {
                    #region 添加管理员

                    Auto_User model = new Auto_User();
                    model.Last_IP = "0.0.0.0";
                    model.If_Dele = true;
                    // DateTime.Now already has Local kind, so ToLocalTime returns the same value;
                    // the field holds the server's local clock at creation.
                    model.Last_Time = DateTime.Now.ToLocalTime();
                    model.Login_Count = 0;
                    // role is an Auto_Role id. The role Dele branch passes a role id to
                    // Rep_admin_control.Get_Count and refuses to delete while that count is above
                    // zero.
                    model.Role_ID = Convert.ToInt32(context.Request["role"]);
                    model.Rank = Convert.ToInt32(context.Request["Rank"]);
                    model.User_Name = context.Request["User_Name"].ToString();
                    // Only the converted form of the password is stored. Edit_Admin later compares
                    // an incoming password with this stored value to decide whether to convert
                    // again, so both paths must use the same EncryptPassword call and the same
                    // format name.
                    model.Pass_Word = Sec_password.EncryptPassword(context.Request["Pass_Word"].ToString(), "MD5");

                    // Add reports success as a bool. The reply is a JSON object with an info
                    // message and status y or n, the same shape every write branch in this handler
                    // uses.
                    if (Rep_admin_control.Add(model))
                    {
                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }

                    #endregion

                }
                // Sele_Admin_First mirrors Sele_First for users: the user repository's Sele_Admin
                // output is written verbatim and the method returns.
                if (context.Request["type"].ToString() == "Sele_Admin_First")
                {
                    context.Response.Write(Rep_admin_control.Sele_Admin());
                    return;

                }
                // update_User_rank takes ID as a comma-separated list and passes the pieces on as
                // strings. For example, ID=7,3,5 becomes {"7","3","5"}. No parsing or trimming
                // happens here, so a value like 7, 3 reaches Update_Rank with the space still in
                // it. A missing ID throws at ToString.
                if (context.Request["type"].ToString() == "update_User_rank")
                {
                    if (Rep_admin_control.Update_Rank(context.Request["ID"].ToString().Split(',')))
                    {
                        context.Response.Write("{\"info\":\"更新成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"更新失败\",\"status\":\"n\"}");
                    }
                }
                // Edit_Admin rewrites an existing user's name, role, password and Rank. It loads
                // the current row first, and uses it only for the password comparison.
                if (context.Request["type"].ToString() == "Edit_Admin")
                {
                    #region 修改
                    Auto_User model = new Auto_User();
                    model.User_Name = context.Request["User_Name"].ToString();
                    // User_ID picks the row, and a missing value becomes 0. If Get_Entity returns
                    // null for that id, the comparison below throws NullReferenceException before
                    // any update.
                    model.User_ID = Convert.ToInt32(context.Request["User_ID"]);
                    model.Role_ID = Convert.ToInt32(context.Request["role"]);
                    Auto_User par = Rep_admin_control.Get_Entity(model.User_ID);
                    // The password field is taken either as the stored value sent back unchanged
                    // or as a new plain password. Example: the edit form is filled with the stored
                    // string X. If the user leaves it, Pass_Word equals par.Pass_Word and X is
                    // saved again as is. If they type abc, it differs from X and is converted
                    // before saving.
                    if (context.Request["Pass_Word"].ToString() == par.Pass_Word)
                    {
                        model.Pass_Word = context.Request["Pass_Word"];
                    }
                    else
                    {
                        // A missing Pass_Word never reaches this line, because the ToString in the
                        // comparison above has already thrown.
                        model.Pass_Word = Sec_password.EncryptPassword(context.Request["Pass_Word"], "MD5");
                    }
                    // Rank is read after the password step. With no Rank value it becomes 0
                    // through Convert.ToInt32, just as in Add_Admin.
                    model.Rank = Convert.ToInt32(context.Request["Rank"]);
                    // Update receives a model holding only the fields set above. Which stored
                    // columns it changes is decided by the repository.
                    if (Rep_admin_control.Update(model))
                    {
                        context.Response.Write("{\"info\":\"更新成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"更新失败\",\"status\":\"n\"}");
                    }
                    #endregion
                }
                // Dele_Admin removes one user by the integer ID. A missing ID becomes 0 and is
                // passed to Dele as is; the reply's status follows Dele's bool result.
                if (context.Request["type"].ToString() == "Dele_Admin")
                {
                    if (Rep_admin_control.Dele(Convert.ToInt32(context.Request["ID"])))
                    {
                        context.Response.Write("{\"info\":\"更新成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"更新失败\",\"status\":\"n\"}");
                    }
                }
                //删除角色
                if (context.Request["type"].ToString() == "Dele")
                {
                    // Here ID is a role id. The user repository's Get_Count is asked first, and
                    // any count above zero (for example two users still on role 5) stops the
                    // request with status n before any row is deleted. So this branch never
                    // removes a role that the count reports as in use.
                    if (Rep_admin_control.Get_Count(Convert.ToInt32(context.Request["ID"])) > 0)
                    {
                        // Only the refusal is written; neither repository's Dele is called on this
                        // path.
                        context.Response.Write("{\"info\":\"请先删除继承该角色的用户\",\"status\":\"n\"}");
                    }
                    else
                    {
                        // Permission entries are removed only after the role row delete reports
                        // success. If the role delete returns false, the permission repository is
                        // not called at all.
                        if (Rep_Admin_Role.Dele(Convert.ToInt32(context.Request["ID"])))
                        {
                            // The same role id goes to the permission repository's Dele, which is
                            // also the call the Add rollback uses to clear the entries of a
                            // half-written role.
                            if (Rep_Admin_Controller_Action.Dele(Convert.ToInt32(context.Request["ID"])))
                            {
                                context.Response.Write("{\"info\":\"删除成功\",\"status\":\"y\"}");
                            }
                            else
                            {
                                context.Response.Write("{\"info\":\"删除失败\",\"status\":\"y\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"删除失败\",\"status\":\"n\"}");
                        }
                    }
                }

                // Add creates a role and then its full permission matrix: first the Auto_Role row,
                // then one repository call per permission group, each with a fixed int array and a
                // flag. Every listed group is submitted for the new role, whether granted or not.
                if (context.Request["type"].ToString() == "Add")
                {

                    // quanxian carries the selected permission tokens as one string. When it is
                    // absent, b stays empty, no token can match, and every group below is
                    // submitted with false.
                    string b = "";
                    if (context.Request["quanxian"] != null) b = context.Request["quanxian"].ToString();
                    //主动管理范围
                    Auto_Role model = new Auto_Role();
                    // Only Name, Rank and the If_Dele flag are set. Uniqueness of Name is checked
                    // only by the separate name=Name request below, not by this branch.
                    model.Name = context.Request["Name"].ToString();
                    model.Rank = Convert.ToInt32(context.Request["Rank"]);
                    model.If_Dele = true;
                    // If Add returns false, nothing is written to the response, so the caller
                    // receives an empty body rather than a status n object.
                    if (Rep_Admin_Role.Add(model))
                    {
                        // model.ID is read after Add, so the permission entries are keyed by
                        // whatever ID Add leaves on the model. The try covers every group write:
                        // an exception from any of them jumps to the catch, which calls Dele on
                        // both repositories with that ID before replying n.
                        try
                        {

                            //后台首页权限
                            Rep_Admin_Controller_Action.Add(new int[] { 1, 20 }, true, model.ID);

                            // Ids 1 and 20 were just submitted with true unconditionally, so every
                            // new role gets them regardless of quanxian. From here each group
                            // follows one pattern: b.Contains(token) picks true or false, and the
                            // same array is submitted either way. Contains is an ordinal,
                            // case-sensitive substring test with no splitting, so xinwen,tuku and
                            // xinwentuku both switch on those two groups, while XinWen switches on
                            // neither.
                            if (b.Contains("pingpai"))
                            {
                                // pingpai covers ids 47 and 92. The else branch submits the
                                // identical array with false, so any change to a group's ids has
                                // to be made in both branches here and in the matching Edit block.
                                int[] arr_1 = new int[] { 47, 92 };
                                Rep_Admin_Controller_Action.Add(arr_1, true, model.ID);
                            }
                            else
                            {
                                int[] arr_1 = new int[] { 47, 92 };
                                Rep_Admin_Controller_Action.Add(arr_1, false, model.ID);
                            }
                            //车型库
                            if (b.Contains("chexing"))
                            {
                                // chexing covers 45 and 46. The Edit branch repeats this array,
                                // and the two lists must stay equal or an edited role would end up
                                // with different entries from a newly added one.
                                int[] arr_2 = new int[] { 45, 46 };
                                Rep_Admin_Controller_Action.Add(arr_2, true, model.ID);
                            }
                            else
                            {
                                int[] arr_2 = new int[] { 45, 46 };
                                Rep_Admin_Controller_Action.Add(arr_2, false, model.ID);
                            }
                            //图库管理
                            if (b.Contains("tuku"))
                            {
                                // tuku covers 93 and 94, submitted with true only when that token
                                // appears in b.
                                int[] arr_3 = new int[] { 93, 94 };
                                Rep_Admin_Controller_Action.Add(arr_3, true, model.ID);
                            }
                            else
                            {
                                int[] arr_3 = new int[] { 93, 94 };
                                Rep_Admin_Controller_Action.Add(arr_3, false, model.ID);
                            }
                            //公司新闻
                            if (b.Contains("xinwen"))
                            {
                                // 98 is the only id shared between groups: it also appears in the
                                // tuji, shiping and zhuanti arrays. So it is submitted four times
                                // per role, possibly with different flags. For example,
                                // quanxian=xinwen gives true here and then false from the other
                                // three, and the result depends on how Add handles a repeated id.
                                int[] arr_4 = new int[] { 2, 3, 7, 98 };
                                Rep_Admin_Controller_Action.Add(arr_4, true, model.ID);
                            }
                            else
                            {
                                int[] arr_4 = new int[] { 2, 3, 7, 98 };
                                Rep_Admin_Controller_Action.Add(arr_4, false, model.ID);
                            }
                            //团购管理
                            if (b.Contains("tuji"))
                            {
                                // tuji covers 8, 9 and 10 plus the shared 98; this is the second
                                // write of 98 in the sequence.
                                int[] arr_5 = new int[] { 8, 9, 10, 98 };
                                Rep_Admin_Controller_Action.Add(arr_5, true, model.ID);
                            }
                            else
                            {
                                int[] arr_5 = new int[] { 8, 9, 10, 98 };
                                Rep_Admin_Controller_Action.Add(arr_5, false, model.ID);
                            }
                            //试驾管理
                            if (b.Contains("shiping"))
                            {
                                // shiping covers 17, 18 and 19 and again 98, the third write of
                                // that id. The token shares its first letters with shijia, but
                                // neither token contains the other, so each flag is decided on its
                                // own.
                                int[] arr_6 = new int[] { 17, 18, 19, 98 };
                                Rep_Admin_Controller_Action.Add(arr_6, true, model.ID);
                            }
                            else
                            {
                                int[] arr_6 = new int[] { 17, 18, 19, 98 };
                                Rep_Admin_Controller_Action.Add(arr_6, false, model.ID);
                            }
                            //新闻分类
                            if (b.Contains("fenlei"))
                            {
                                // fenlei covers 4, 5 and 6. None of these appears in any other
                                // group, so only this token affects them.
                                int[] arr_7 = new int[] { 4, 5, 6 };
                                Rep_Admin_Controller_Action.Add(arr_7, true, model.ID);
                            }
                            else
                            {
                                int[] arr_7 = new int[] { 4, 5, 6 };
                                Rep_Admin_Controller_Action.Add(arr_7, false, model.ID);
                            }
                            //专题管理
                            if (b.Contains("zhuanti"))
                            {
                                // zhuanti has the longest list, eight ids. 98 is its fourth and
                                // last write, after xinwen, tuji and shiping; 99 to 103 appear in
                                // no other group.
                                int[] arr_8 = new int[] { 15, 16, 98, 99, 100, 101, 102, 103 };
                                Rep_Admin_Controller_Action.Add(arr_8, true, model.ID);
                            }
                            else
                            {
                                int[] arr_8 = new int[] { 15, 16, 98, 99, 100, 101, 102, 103 };
                                Rep_Admin_Controller_Action.Add(arr_8, false, model.ID);
                            }
                            //推荐位
                            if (b.Contains("tuijianwei"))
                            {
                                // tuijianwei covers 11 through 14. The token does not contain tuji
                                // as a substring, so choosing it alone leaves tuji's group false.
                                int[] arr_9 = new int[] { 11, 12, 13, 14 };
                                Rep_Admin_Controller_Action.Add(arr_9, true, model.ID);
                            }
                            else
                            {
                                int[] arr_9 = new int[] { 11, 12, 13, 14 };
                                Rep_Admin_Controller_Action.Add(arr_9, false, model.ID);
                            }
                            //公司新闻（汽车）
                            if (b.Contains("companynews"))
                            {
                                // companynews covers 113, 114 and 115. The local name arr_9
                                // repeats the one above, but each declaration is scoped to its own
                                // branch and carries nothing over.
                                int[] arr_9 = new int[] { 113, 114, 115 };
                                Rep_Admin_Controller_Action.Add(arr_9, true, model.ID);
                            }
                            else
                            {
                                int[] arr_9 = new int[] { 113, 114, 115 };
                                Rep_Admin_Controller_Action.Add(arr_9, false, model.ID);
                            }
                            //报价管理
                            if (b.Contains("baojia"))
                            {
                                // baojia covers 51 and 50, listed in that order. Add receives the
                                // array exactly as written, so any ordering effect is the
                                // repository's.
                                int[] arr_10 = new int[] { 51, 50 };
                                Rep_Admin_Controller_Action.Add(arr_10, true, model.ID);
                            }
                            else
                            {
                                int[] arr_10 = new int[] { 51, 50 };
                                Rep_Admin_Controller_Action.Add(arr_10, false, model.ID);
                            }
                            //询价管理
                            if (b.Contains("xunjia"))
                            {
                                // xunjia covers the single id 49.
                                int[] arr_11 = new int[] { 49 };
                                Rep_Admin_Controller_Action.Add(arr_11, true, model.ID);
                            }
                            else
                            {
                                int[] arr_11 = new int[] { 49 };
                                Rep_Admin_Controller_Action.Add(arr_11, false, model.ID);
                            }
                            //试价管理
                            if (b.Contains("shijia"))
                            {
                                // shijia covers the single id 48.
                                int[] arr_12 = new int[] { 48 };
                                Rep_Admin_Controller_Action.Add(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 48 };
                                Rep_Admin_Controller_Action.Add(arr_12, false, model.ID);
                            }

                            //问答管理
                            if (b.Contains("wenda"))
                            {
                                // wenda covers 55. From here several blocks reuse the name arr_12;
                                // each is a fresh array in its own branch scope.
                                int[] arr_12 = new int[] { 55 };
                                Rep_Admin_Controller_Action.Add(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 55 };
                                Rep_Admin_Controller_Action.Add(arr_12, false, model.ID);
                            }
                            //优惠券管理
                            if (b.Contains("youhuiquan"))
                            {
                                // youhuiquan covers 53 and 54.
                                int[] arr_12 = new int[] { 53, 54 };
                                Rep_Admin_Controller_Action.Add(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 53, 54 };
                                Rep_Admin_Controller_Action.Add(arr_12, false, model.ID);
                            }
                            //客户管理
                            if (b.Contains("kehu"))
                            {
                                // kehu covers the single id 52.
                                int[] arr_12 = new int[] { 52 };
                                Rep_Admin_Controller_Action.Add(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 52 };
                                Rep_Admin_Controller_Action.Add(arr_12, false, model.ID);
                            }
                            //招聘
                            if (b.Contains("zhaoping"))
                            {
                                // zhaoping covers 122.
                                int[] arr_12 = new int[] { 122 };
                                Rep_Admin_Controller_Action.Add(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 122 };
                                Rep_Admin_Controller_Action.Add(arr_12, false, model.ID);
                            }
                            //电话400
                            if (b.Contains("dianhua"))
                            {
                                // dianhua covers 116.
                                int[] arr_12 = new int[] { 116 };
                                Rep_Admin_Controller_Action.Add(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 116 };
                                Rep_Admin_Controller_Action.Add(arr_12, false, model.ID);
                            }
                            //企业管理
                            if (b.Contains("qiye"))
                            {
                                // qiye covers 84, 85 and 86, with 80 listed last. Only this group
                                // names 80.
                                int[] arr_12 = new int[] { 84, 85, 86, 80 };
                                Rep_Admin_Controller_Action.Add(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 84, 85, 86, 80 };
                                Rep_Admin_Controller_Action.Add(arr_12, false, model.ID);
                            }
                            //教练管理
                            if (b.Contains("jiaolian"))
                            {
                                // jiaolian covers 91.
                                int[] arr_13 = new int[] {91};
                                Rep_Admin_Controller_Action.Add(arr_13, true, model.ID);

                            }
                            else
                            {
                                int[] arr_13 = new int[] {91};
                                Rep_Admin_Controller_Action.Add(arr_13, false, model.ID);
                            }
                            //个人认证
                            if (b.Contains("geren"))
                            {
                                // geren covers 90.
                                int[] arr_14 = new int[] {90};
                                Rep_Admin_Controller_Action.Add(arr_14, true, model.ID);

                            }
                            else
                            {
                                int[] arr_14 = new int[] {90};
                                Rep_Admin_Controller_Action.Add(arr_14, false, model.ID);
                            }
                            //促销
                            if (b.Contains("cushou"))
                            {
                                // cushou covers 63.
                                int[] arr_16 = new int[] { 63 };
                                Rep_Admin_Controller_Action.Add(arr_16, true, model.ID);
                            }
                            else
                            {
                                int[] arr_16 = new int[] { 63 };
                                Rep_Admin_Controller_Action.Add(arr_16, false, model.ID);
                            }
                            //求购管理
                            if (b.Contains("qiugou"))
                            {
                                // qiugou covers 56, 57 and 58.
                                int[] arr_emp_sk = new int[] { 56, 57, 58 };
                                Rep_Admin_Controller_Action.Add(arr_emp_sk, true, model.ID);
                            }
                            else
                            {
                                int[] arr_emp_sk = new int[] { 56, 57, 58 };
                                Rep_Admin_Controller_Action.Add(arr_emp_sk, false, model.ID);
                            }
                            //品商管理
                            if (b.Contains("pingu"))
                            {
                                // pingu covers 59 and 65. The token pinggushi in the next block
                                // does not contain pingu as a substring, so choosing pinggushi
                                // alone leaves this group false.
                                int[] arr_busin = new int[] { 59, 65 };
                                Rep_Admin_Controller_Action.Add(arr_busin, true, model.ID);
                            }
                            else
                            {
                                int[] arr_busin = new int[] { 59, 65 };
                                Rep_Admin_Controller_Action.Add(arr_busin, false, model.ID);
                            }
                            //评估师管理
                            if (b.Contains("pinggushi"))
                            {
                                // pinggushi covers 60, 61 and 62.
                                int[] arr_pinggushi = new int[] { 60, 61, 62 };
                                Rep_Admin_Controller_Action.Add(arr_pinggushi, true, model.ID);
                            }
                            else
                            {
                                int[] arr_pinggushi = new int[] { 60, 61, 62 };
                                Rep_Admin_Controller_Action.Add(arr_pinggushi, false, model.ID);
                            }
                            //体验活动管理
                            if (b.Contains("tghd"))
                            {
                                // tghd covers 71, 72 and 74. 73, which sits between them, belongs
                                // to the tgbm group below.
                                int[] arr_tghd = new int[] { 71, 72, 74 };
                                Rep_Admin_Controller_Action.Add(arr_tghd, true, model.ID);
                            }
                            else
                            {
                                int[] arr_tghd = new int[] { 71, 72, 74 };
                                Rep_Admin_Controller_Action.Add(arr_tghd, false, model.ID);
                            }
                            //体验活动报名管理
                            if (b.Contains("tgbm"))
                            {
                                // tgbm covers 73 alone, so it can be granted without the rest of
                                // the tghd group.
                                int[] arr_tgbm = new int[] { 73 };
                                Rep_Admin_Controller_Action.Add(arr_tgbm, true, model.ID);
                            }
                            else
                            {
                                int[] arr_tgbm = new int[] { 73 };
                                Rep_Admin_Controller_Action.Add(arr_tgbm, false, model.ID);
                            }
                            //友谊活动管理
                            if (b.Contains("yxtg"))
                            {
                                // yxtg covers 75, 76 and 78, while 77 is left to the yxbm group
                                // that follows.
                                int[] arr_yxtg = new int[] { 75, 76, 78 };
                                Rep_Admin_Controller_Action.Add(arr_yxtg, true, model.ID);
                            }
                            else
                            {
                                int[] arr_yxtg = new int[] { 75, 76, 78 };
                                Rep_Admin_Controller_Action.Add(arr_yxtg, false, model.ID);
                            }
                            //友谊活动报名管理
                            if (b.Contains("yxbm"))
                            {
                                // yxbm covers 77 alone. It reuses the local name arr_yxtg in a
                                // separate scope.
                                int[] arr_yxtg = new int[] { 77 };
                                Rep_Admin_Controller_Action.Add(arr_yxtg, true, model.ID);
                            }
                            else
                            {
                                int[] arr_yxtg = new int[] { 77 };
                                Rep_Admin_Controller_Action.Add(arr_yxtg, false, model.ID);
                            }
                            //企业活动管理
                            if (b.Contains("qyhymb"))
                            {
                                // qyhymb covers 87, 88 and 89.
                                int[] arr_emp_downind_manage = new int[] {87,88,89 };
                                Rep_Admin_Controller_Action.Add(arr_emp_downind_manage, true, model.ID);
                            }
                            else
                            {
                                int[] arr_emp_downind_manage = new int[] {87,88,89 };
                                Rep_Admin_Controller_Action.Add(arr_emp_downind_manage, false, model.ID);
                            }
                            //专题约买报名
                            if (b.Contains("ztymb"))
                            {
                                // ztymb covers 104, 105 and 106. The token is distinct from
                                // zhuanti, so the two groups switch independently.
                                int[] arr_emp_downind_manage = new int[] { 104, 105, 106 };
                                Rep_Admin_Controller_Action.Add(arr_emp_downind_manage, true, model.ID);
                            }
                            else
                            {
                                int[] arr_emp_downind_manage = new int[] { 104, 105, 106 };
                                Rep_Admin_Controller_Action.Add(arr_emp_downind_manage, false, model.ID);
                            }

                            //短信服务
                            if (b.Contains("duanxin"))
                            {
                                // duanxin covers five ids, 107, 108, 109, 70 and 123, listed in
                                // that order.
                                int[] arr_DuanXin = new int[] {107,108,109,70,123};
                                Rep_Admin_Controller_Action.Add(arr_DuanXin, true, model.ID);
                            }
                            else
                            {
                                int[] arr_DuanXin = new int[] {107,108,109,70,123 };
                                Rep_Admin_Controller_Action.Add(arr_DuanXin, false, model.ID);
                            }
                            //角色权限
                            if (b.Contains("zdsz"))
                            {
                                // zdsz covers 44.
                                int[] arr_role = new int[] { 44 };
                                Rep_Admin_Controller_Action.Add(arr_role, true, model.ID);
                            }
                            else
                            {
                                int[] arr_role = new int[] { 44 };
                                Rep_Admin_Controller_Action.Add(arr_role, false, model.ID);
                            }

                            //城市设置
                            if (b.Contains("chengshishezhi"))
                            {
                                // chengshishezhi covers 118.
                                int[] arr_chengshishezhi = new int[] { 118 };
                                Rep_Admin_Controller_Action.Add(arr_chengshishezhi, true, model.ID);
                            }
                            else
                            {
                                int[] arr_chengshishezhi = new int[] { 118 };
                                Rep_Admin_Controller_Action.Add(arr_chengshishezhi, false, model.ID);
                            }
                            //微博配置
                            if (b.Contains("weibo"))
                            {
                                // weibo covers 43.
                                int[] arr_weibo = new int[] { 43 };
                                Rep_Admin_Controller_Action.Add(arr_weibo, true, model.ID);
                            }
                            else
                            {
                                int[] arr_weibo = new int[] { 43 };
                                Rep_Admin_Controller_Action.Add(arr_weibo, false, model.ID);
                            }
                            //单页管理
                            if (b.Contains("danye"))
                            {
                                // danye covers the eleven consecutive ids 22 through 32, the
                                // largest contiguous range in any group.
                                int[] arr_role = new int[] { 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 };
                                Rep_Admin_Controller_Action.Add(arr_role, true, model.ID);
                            }
                            else
                            {
                                int[] arr_role = new int[] { 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 };
                                Rep_Admin_Controller_Action.Add(arr_role, false, model.ID);
                            }
                            //管理员管理
                            if (b.Contains("guanliyuan"))
                            {
                                // guanliyuan covers 95, 96 and 97.
                                int[] arr_admin = new int[] { 95, 96, 97 };
                                Rep_Admin_Controller_Action.Add(arr_admin, true, model.ID);
                            }
                            else
                            {
                                int[] arr_admin = new int[] { 95, 96, 97 };
                                Rep_Admin_Controller_Action.Add(arr_admin, false, model.ID);
                            }
                            //角色管理
                            if (b.Contains("jiaose"))
                            {
                                // jiaose covers 33, 34 and 35.
                                int[] arr_admin_controller_action = new int[] { 33, 34, 35 };
                                Rep_Admin_Controller_Action.Add(arr_admin_controller_action, true, model.ID);
                            }
                            else
                            {
                                int[] arr_admin_controller_action = new int[] { 33, 34, 35 };
                                Rep_Admin_Controller_Action.Add(arr_admin_controller_action, false, model.ID);
                            }

                            //字典管理
                            if (b.Contains("zidian"))
                            {
                                // zidian covers 36 through 39.
                                int[] arr_admin_controller_action = new int[] { 36, 37, 38, 39 };
                                Rep_Admin_Controller_Action.Add(arr_admin_controller_action, true, model.ID);
                            }
                            else
                            {
                                int[] arr_admin_controller_action = new int[] { 36, 37, 38, 39 };
                                Rep_Admin_Controller_Action.Add(arr_admin_controller_action, false, model.ID);
                            }
                            //广告位管理
                            if (b.Contains("guanggao"))
                            {
                                // guanggao covers 117.
                                int[] arr_emp_downind_manage = new int[] { 117 };
                                Rep_Admin_Controller_Action.Add(arr_emp_downind_manage, true, model.ID);
                            }
                            else
                            {
                                int[] arr_emp_downind_manage = new int[] { 117 };
                                Rep_Admin_Controller_Action.Add(arr_emp_downind_manage, false, model.ID);
                            }
                            //北风合作
                            if (b.Contains("beifeng"))
                            {
                                // beifeng covers 119.
                                int[] arr_beifeng = new int[] { 119 };
                                Rep_Admin_Controller_Action.Add(arr_beifeng, true, model.ID);
                            }
                            else
                            {
                                int[] arr_beifeng = new int[] { 119 };
                                Rep_Admin_Controller_Action.Add(arr_beifeng, false, model.ID);
                            }
                            //新媒平台反馈
                            if (b.Contains("xinxifankui"))
                            {
                                // xinxifankui covers 120. The token does not contain xinwen, so
                                // the two are chosen separately.
                                int[] arr_xinxifankui = new int[] { 120 };
                                Rep_Admin_Controller_Action.Add(arr_xinxifankui, true, model.ID);
                            }
                            else
                            {
                                int[] arr_xinxifankui = new int[] { 120 };
                                Rep_Admin_Controller_Action.Add(arr_xinxifankui, false, model.ID);
                            }
                            //静态页管理
                            if (b.Contains("jingtai"))
                            {
                                // jingtai covers 121.
                                int[] arr_jingtai = new int[] { 121 };
                                Rep_Admin_Controller_Action.Add(arr_jingtai, true, model.ID);
                            }
                            else
                            {
                                int[] arr_jingtai = new int[] { 121 };
                                Rep_Admin_Controller_Action.Add(arr_jingtai, false, model.ID);
                            }
                            //友情链接管理
                            if (b.Contains("youqing"))
                            {
                                // youqing covers 40, 41 and 42. This is the last token-driven
                                // group in Add.
                                int[] arr_role = new int[] { 40, 41, 42 };
                                Rep_Admin_Controller_Action.Add(arr_role, true, model.ID);
                            }
                            else
                            {
                                int[] arr_role = new int[] { 40, 41, 42 };
                                Rep_Admin_Controller_Action.Add(arr_role, false, model.ID);
                            }

                            //新媒体账号管理
                            int[] arr_xm = new int[] { 124 };
                            // Id 124 is submitted with false for every new role and has no token,
                            // so no quanxian value can grant it through this branch, and the Edit
                            // branch never names it.
                            Rep_Admin_Controller_Action.Add(arr_xm, false, model.ID);
                            // Success is reported once every group call has returned without
                            // throwing. The bool results of the individual Add calls are not
                            // checked, so a call that returns false without throwing still ends in
                            // status y.
                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                        catch (Exception)
                        {
                            // The rollback runs in reverse order of creation, permission entries
                            // first and then the role, both by model.ID. If either Dele throws,
                            // the exception leaves the handler and no JSON reply is written.
                            Rep_Admin_Controller_Action.Dele(model.ID);
                            Rep_Admin_Role.Dele(model.ID);
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                }
                // Edit updates the role named by ID and then resubmits the groups through
                // Update_Role. Unlike Add, it sends no call for ids 1, 20 or 124; no call in this
                // branch names them.
                if (context.Request["type"].ToString() == "Edit")
                {
                    // As in Add, an absent quanxian leaves b empty, and every group below is sent
                    // to Update_Role with false for this role.
                    string b = "";
                    if (context.Request["quanxian"] != null) b = context.Request["quanxian"].ToString();
                    //主动管理范围
                    Auto_Role model = new Auto_Role();
                    // ID decides which role is updated. A missing value becomes 0 through
                    // Convert.ToInt32, and Update decides what happens for an id with no row.
                    model.ID = Convert.ToInt32(context.Request["ID"]);
                    model.Name = context.Request["Name"].ToString();
                    model.Rank = Convert.ToInt32(context.Request["Rank"]);
                    model.If_Dele = true;
                    // When Update returns false, nothing is written and the response body is
                    // empty. Permission entries are touched only after the role update succeeds.
                    if (Rep_Admin_Role.Update(model))
                    {
                        // This catch does no rollback. The role update and any Update_Role calls
                        // that ran before the exception stay in place, and only a status n reply
                        // is written.
                        try
                        {
                          
                            //品牌车型
                            if (b.Contains("pingpai"))
                            {
                                int[] arr_1 = new int[] { 47, 92 };
                                // Same token and same array as the pingpai block in Add, but sent
                                // to Update_Role with the existing role's ID instead of Add.
                                Rep_Admin_Controller_Action.Update_Role(arr_1, true, model.ID);
                            }
                            else
                            {
                                int[] arr_1 = new int[] { 47, 92 };
                                Rep_Admin_Controller_Action.Update_Role(arr_1, false, model.ID);
                            }
                            //车型库
                            if (b.Contains("chexing"))
                            {
                                int[] arr_2 = new int[] { 45, 46 };
                                Rep_Admin_Controller_Action.Update_Role(arr_2, true, model.ID);
                            }
                            else
                            {
                                int[] arr_2 = new int[] { 45, 46 };
                                Rep_Admin_Controller_Action.Update_Role(arr_2, false, model.ID);
                            }
                            //图库管理
                            if (b.Contains("tuku"))
                            {
                                int[] arr_3 = new int[] { 93, 94 };
                                Rep_Admin_Controller_Action.Update_Role(arr_3, true, model.ID);
                            }
                            else
                            {
                                int[] arr_3 = new int[] { 93, 94 };
                                Rep_Admin_Controller_Action.Update_Role(arr_3, false, model.ID);
                            }
                            //公司新闻
                            if (b.Contains("xinwen"))
                            {
                                // Apart from spacing these are the same four ids as in Add, 98
                                // included, so the shared-id sequence repeats here: xinwen, tuji,
                                // shiping and zhuanti each send 98, in that order.
                                int[] arr_4 = new int[] { 2, 3, 7,98 };
                                Rep_Admin_Controller_Action.Update_Role(arr_4, true, model.ID);
                            }
                            else
                            {
                                int[] arr_4 = new int[] { 2, 3, 7,98 };
                                Rep_Admin_Controller_Action.Update_Role(arr_4, false, model.ID);
                            }
                            //团购管理
                            if (b.Contains("tuji"))
                            {
                                int[] arr_5 = new int[] { 8, 9, 10,98 };
                                Rep_Admin_Controller_Action.Update_Role(arr_5, true, model.ID);
                            }
                            else
                            {
                                int[] arr_5 = new int[] { 8, 9, 10,98 };
                                Rep_Admin_Controller_Action.Update_Role(arr_5, false, model.ID);
                            }
                            //试驾管理
                            if (b.Contains("shiping"))
                            {
                                int[] arr_6 = new int[] { 17, 18, 19,98 };
                                Rep_Admin_Controller_Action.Update_Role(arr_6, true, model.ID);
                            }
                            else
                            {
                                int[] arr_6 = new int[] { 17, 18, 19,98 };
                                Rep_Admin_Controller_Action.Update_Role(arr_6, false, model.ID);
                            }
                            //新闻分类
                            if (b.Contains("fenlei"))
                            {
                                int[] arr_7 = new int[] { 4, 5, 6 };
                                Rep_Admin_Controller_Action.Update_Role(arr_7, true, model.ID);
                            }
                            else
                            {
                                int[] arr_7 = new int[] { 4, 5, 6 };
                                Rep_Admin_Controller_Action.Update_Role(arr_7, false, model.ID);
                            }
                            //专题管理
                            if (b.Contains("zhuanti"))
                            {
                                // The true and false arrays differ only in spacing. Both hold 15,
                                // 16, 98 and 99 through 103, matching Add.
                                int[] arr_8 = new int[] { 15, 16,98,99,100,101,102,103 };
                                Rep_Admin_Controller_Action.Update_Role(arr_8, true, model.ID);
                            }
                            else
                            {
                                int[] arr_8 = new int[] { 15, 16,98, 99, 100, 101, 102, 103 };
                                Rep_Admin_Controller_Action.Update_Role(arr_8, false, model.ID);
                            }
                            //推荐位
                            if (b.Contains("tuijianwei"))
                            {
                                int[] arr_9 = new int[] { 11, 12, 13 ,14};
                                Rep_Admin_Controller_Action.Update_Role(arr_9, true, model.ID);
                            }
                            else
                            {
                                int[] arr_9 = new int[] { 11, 12, 13, 14 };
                                Rep_Admin_Controller_Action.Update_Role(arr_9, false, model.ID);
                            }
                            //公司新闻（汽车）
                            if (b.Contains("companynews"))
                            {
                                // companynews, 113 to 115, is sent here just as in Add, so roles
                                // created before or after this group existed get the same
                                // treatment on edit.
                                int[] arr_9 = new int[] { 113, 114, 115 };
                                Rep_Admin_Controller_Action.Update_Role(arr_9, true, model.ID);
                            }
                            else
                            {
                                int[] arr_9 = new int[] { 113, 114, 115 };
                                Rep_Admin_Controller_Action.Update_Role(arr_9, false, model.ID);
                            }

                            //报价管理
                            if (b.Contains("baojia"))
                            {
                                int[] arr_10 = new int[] { 51, 50 };
                                Rep_Admin_Controller_Action.Update_Role(arr_10, true, model.ID);
                            }
                            else
                            {
                                int[] arr_10 = new int[] { 51, 50 };
                                Rep_Admin_Controller_Action.Update_Role(arr_10, false, model.ID);
                            }
                            //询价管理
                            if (b.Contains("xunjia"))
                            {
                                int[] arr_11 = new int[] { 49 };
                                Rep_Admin_Controller_Action.Update_Role(arr_11, true, model.ID);
                            }
                            else
                            {
                                int[] arr_11 = new int[] { 49 };
                                Rep_Admin_Controller_Action.Update_Role(arr_11, false, model.ID);
                            }
                            //试价管理
                            if (b.Contains("shijia"))
                            {
                                int[] arr_12 = new int[] { 48 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 48 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, false, model.ID);
                            }

                            //问答管理
                            if (b.Contains("wenda"))
                            {
                                int[] arr_12 = new int[] { 55 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 55 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, false, model.ID);
                            }
                            //优惠券管理
                            if (b.Contains("youhuiquan"))
                            {
                                int[] arr_12 = new int[] { 53, 54 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 53, 54 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, false, model.ID);
                            }
                            //客户管理
                            if (b.Contains("kehu"))
                            {
                                int[] arr_12 = new int[] { 52 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 52 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, false, model.ID);
                            }
                            //招聘
                            if (b.Contains("zhaoping"))
                            {
                                int[] arr_12 = new int[] { 122 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 122 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, false, model.ID);
                            }
                            //电话400
                            if (b.Contains("dianhua"))
                            {
                                int[] arr_12 = new int[] { 116 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 116 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, false, model.ID);
                            }
                            //企业管理
                            if (b.Contains("qiye"))
                            {
                                // The qiye array keeps 80 at the end, the same order as in Add.
                                int[] arr_12 = new int[] { 84, 85, 86 ,80};
                                Rep_Admin_Controller_Action.Update_Role(arr_12, true, model.ID);
                            }
                            else
                            {
                                int[] arr_12 = new int[] { 84, 85, 86,80 };
                                Rep_Admin_Controller_Action.Update_Role(arr_12, false, model.ID);
                            }
                            //教练管理
                            if (b.Contains("jiaolian"))
                            {
                                int[] arr_13 = new int[] { 91 };
                                Rep_Admin_Controller_Action.Update_Role(arr_13, true, model.ID);
                            }
                            else
                            {
                                int[] arr_13 = new int[] { 91 };
                                Rep_Admin_Controller_Action.Update_Role(arr_13, false, model.ID);
                            }
                            //个人管理
                            if (b.Contains("geren"))
                            {
                                int[] arr_14 = new int[] { 90 };
                                Rep_Admin_Controller_Action.Update_Role(arr_14, true, model.ID);
                            }
                            else
                            {
                                int[] arr_14 = new int[] { 90 };
                                Rep_Admin_Controller_Action.Update_Role(arr_14, false, model.ID);
                            }
                            //促销
                            if (b.Contains("cushou"))
                            {
                                int[] arr_16 = new int[] { 63 };
                                Rep_Admin_Controller_Action.Update_Role(arr_16, true, model.ID);
                            }
                            else
                            {
                                int[] arr_16 = new int[] { 63 };
                                Rep_Admin_Controller_Action.Update_Role(arr_16, false, model.ID);
                            }
                            //求购管理
                            if (b.Contains("qiugou"))
                            {
                                int[] arr_emp_sk = new int[] { 56, 57, 58 };
                                Rep_Admin_Controller_Action.Update_Role(arr_emp_sk, true, model.ID);
                            }
                            else
                            {
                                int[] arr_emp_sk = new int[] { 56, 57, 58 };
                                Rep_Admin_Controller_Action.Update_Role(arr_emp_sk, false, model.ID);
                            }
                            //品商管理
                            if (b.Contains("pingu"))
                            {
                                int[] arr_busin = new int[] { 59, 65 };
                                Rep_Admin_Controller_Action.Update_Role(arr_busin, true, model.ID);
                            }
                            else
                            {
                                int[] arr_busin = new int[] { 59, 65 };
                                Rep_Admin_Controller_Action.Update_Role(arr_busin, false, model.ID);
                            }
                            //评估师管理
                            if (b.Contains("pinggushi"))
                            {
                                int[] arr_pinggushi = new int[] { 60, 61, 62 };
                                Rep_Admin_Controller_Action.Update_Role(arr_pinggushi, true, model.ID);
                            }
                            else
                            {
                                int[] arr_pinggushi = new int[] { 60, 61, 62 };
                                Rep_Admin_Controller_Action.Update_Role(arr_pinggushi, false, model.ID);
                            }
                            //体验活动管理
                            if (b.Contains("tghd"))
                            {
                                int[] arr_tghd = new int[] { 71, 72, 74 };
                                Rep_Admin_Controller_Action.Update_Role(arr_tghd, true, model.ID);
                            }
                            else
                            {
                                int[] arr_tghd = new int[] { 71, 72, 74 };
                                Rep_Admin_Controller_Action.Update_Role(arr_tghd, false, model.ID);
                            }
                            //体验活动报名管理
                            if (b.Contains("tgbm"))
                            {
                                int[] arr_tgbm = new int[] { 73 };
                                Rep_Admin_Controller_Action.Update_Role(arr_tgbm, true, model.ID);
                            }
                            else
                            {
                                int[] arr_tgbm = new int[] { 73 };
                                Rep_Admin_Controller_Action.Update_Role(arr_tgbm, false, model.ID);
                            }
                            //友谊活动管理
                            if (b.Contains("yxtg"))
                            {
                                int[] arr_yxtg = new int[] { 75, 76, 78 };
                                Rep_Admin_Controller_Action.Update_Role(arr_yxtg, true, model.ID);
                            }
                            else
                            {
                                int[] arr_yxtg = new int[] { 75, 76, 78 };
                                Rep_Admin_Controller_Action.Update_Role(arr_yxtg, false, model.ID);
                            }
                            //友谊活动报名管理
                            if (b.Contains("yxbm"))
                            {
                                int[] arr_yxtg = new int[] { 77 };
                                Rep_Admin_Controller_Action.Update_Role(arr_yxtg, true, model.ID);
                            }
                            else
                            {
                                int[] arr_yxtg = new int[] { 77 };
                                Rep_Admin_Controller_Action.Update_Role(arr_yxtg, false, model.ID);
                            }
                            //企业活动管理
                            if (b.Contains("qyhymb"))
                            {
                                int[] arr_emp_downind_manage = new int[] { 87, 88, 89 };
                                Rep_Admin_Controller_Action.Update_Role(arr_emp_downind_manage, true, model.ID);
                            }
                            else
                            {
                                int[] arr_emp_downind_manage = new int[] { 87, 88, 89 };
                                Rep_Admin_Controller_Action.Update_Role(arr_emp_downind_manage, false, model.ID);
                            }
                            //专题约买报名
                            if (b.Contains("ztymb"))
                            {
                                int[] arr_emp_downind_manage = new int[] { 104, 105, 106 };
                                Rep_Admin_Controller_Action.Update_Role(arr_emp_downind_manage, true, model.ID);
                            }
                            else
                            {
                                int[] arr_emp_downind_manage = new int[] { 104, 105, 106 };
                                Rep_Admin_Controller_Action.Update_Role(arr_emp_downind_manage, false, model.ID);
                            }

                            //短信服务
                            if (b.Contains("duanxin"))
                            {
                                // duanxin sends the same five ids as Add, with 70 and 123 after
                                // the three consecutive ones.
                                int[] arr_DuanXin = new int[] { 107,108,109,70,123 };
                                Rep_Admin_Controller_Action.Update_Role(arr_DuanXin, true, model.ID);
                            }
                            else
                            {
                                int[] arr_DuanXin = new int[] { 107,108,109,70,123 };
                                Rep_Admin_Controller_Action.Update_Role(arr_DuanXin, false, model.ID);
                            }

                            //广告位管理
                            if (b.Contains("guanggao"))
                            {
                                // In Edit, the guanggao block comes right after duanxin, while in
                                // Add it comes after zidian. Since 117 belongs to no other group,
                                // this ordering difference does not change any shared id.
                                int[] arr_emp_downind_manage = new int[] { 117 };
                                Rep_Admin_Controller_Action.Update_Role(arr_emp_downind_manage, true, model.ID);
                            }
                            else
                            {
                                int[] arr_emp_downind_manage = new int[] { 117 };
                                Rep_Admin_Controller_Action.Update_Role(arr_emp_downind_manage, false, model.ID);
                            }


                            //角色权限
                            if (b.Contains("zdsz"))
                            {
                                int[] arr_role = new int[] { 44 };
                                Rep_Admin_Controller_Action.Update_Role(arr_role, true, model.ID);
                            }
                            else
                            {
                                int[] arr_role = new int[] { 44 };
                                Rep_Admin_Controller_Action.Update_Role(arr_role, false, model.ID);
                            }
                            //城市设置
                            if (b.Contains("chengshishezhi"))
                            {
                                int[] arr_chengshishezhi = new int[] { 118 };
                                Rep_Admin_Controller_Action.Update_Role(arr_chengshishezhi, true, model.ID);
                            }
                            else
                            {
                                int[] arr_chengshishezhi = new int[] { 118 };
                                Rep_Admin_Controller_Action.Update_Role(arr_chengshishezhi, false, model.ID);
                            }
                            //微博配置
                            if (b.Contains("weibo"))
                            {
                                int[] arr_weibo = new int[] { 43 };
                                Rep_Admin_Controller_Action.Update_Role(arr_weibo, true, model.ID);
                            }
                            else
                            {
                                int[] arr_weibo = new int[] { 43 };
                                Rep_Admin_Controller_Action.Update_Role(arr_weibo, false, model.ID);
                            }
                            //单页管理
                            if (b.Contains("danye"))
                            {
                                // danye sends the same eleven ids, 22 through 32, as in Add.
                                int[] arr_role = new int[] { 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 };
                                Rep_Admin_Controller_Action.Update_Role(arr_role, true, model.ID);
                            }
                            else
                            {
                                int[] arr_role = new int[] { 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 };
                                Rep_Admin_Controller_Action.Update_Role(arr_role, false, model.ID);
                            }
                            //管理员管理
                            if (b.Contains("guanliyuan"))
                            {
                                // guanliyuan, 95 to 97, is decided by the same token as in Add.
                                int[] arr_admin = new int[] { 95, 96, 97 };
                                Rep_Admin_Controller_Action.Update_Role(arr_admin, true, model.ID);
                            }
                            else
                            {
                                int[] arr_admin = new int[] { 95, 96, 97 };
                                Rep_Admin_Controller_Action.Update_Role(arr_admin, false, model.ID);
                            }
                            //角色管理
                            if (b.Contains("jiaose"))
                            {
                                // jiaose sends 33, 34 and 35 to Update_Role, matching Add.
                                int[] arr_admin_controller_action = new int[] { 33, 34, 35 };
                                Rep_Admin_Controller_Action.Update_Role(arr_admin_controller_action, true, model.ID);
                            }
                            else
                            {
                                int[] arr_admin_controller_action = new int[] { 33, 34, 35 };
                                Rep_Admin_Controller_Action.Update_Role(arr_admin_controller_action, false, model.ID);
                            }
                            //字典管理
                            if (b.Contains("zidian"))
                            {
                                int[] arr_admin_controller_action = new int[] { 36, 37, 38, 39 };
                                Rep_Admin_Controller_Action.Update_Role(arr_admin_controller_action, true, model.ID);
                            }
                            else
                            {
                                int[] arr_admin_controller_action = new int[] { 36, 37, 38, 39 };
                                Rep_Admin_Controller_Action.Update_Role(arr_admin_controller_action, false, model.ID);
                            }
                            if (b.Contains("zidian"))
                            {
                                int[] arr_admin_controller_action = new int[] { 36, 37, 38, 39 };
                                Rep_Admin_Controller_Action.Update_Role(arr_admin_controller_action, true, model.ID);
                            }
                            else
                            {
                                int[] arr_admin_controller_action = new int[] { 36, 37, 38, 39 };
                                Rep_Admin_Controller_Action.Update_Role(arr_admin_controller_action, false, model.ID);
                            }
                            //北风合作
                            if (b.Contains("beifeng"))
                            {
                                // beifeng, 119, follows the zidian blocks here, the same position
                                // relative to its neighbours as in Add.
                                int[] arr_beifeng = new int[] { 119 };
                                Rep_Admin_Controller_Action.Update_Role(arr_beifeng, true, model.ID);
                            }
                            else
                            {
                                int[] arr_beifeng = new int[] { 119 };
                                Rep_Admin_Controller_Action.Update_Role(arr_beifeng, false, model.ID);
                            }
                            //新媒平台反馈
                            if (b.Contains("xinxifankui"))
                            {
                                int[] arr_xinxifankui = new int[] { 120 };
                                Rep_Admin_Controller_Action.Update_Role(arr_xinxifankui, true, model.ID);
                            }
                            else
                            {
                                int[] arr_xinxifankui = new int[] { 120 };
                                Rep_Admin_Controller_Action.Update_Role(arr_xinxifankui, false, model.ID);
                            }
                            //静态页管理
                            if (b.Contains("jingtai"))
                            {
                                int[] arr_jingtai = new int[] { 121 };
                                Rep_Admin_Controller_Action.Update_Role(arr_jingtai, true, model.ID);
                            }
                            else
                            {
                                int[] arr_jingtai = new int[] { 121 };
                                Rep_Admin_Controller_Action.Update_Role(arr_jingtai, false, model.ID);
                            }
                            //友情链接管理
                            if (b.Contains("youqing"))
                            {
                                // youqing is the last group sent in Edit; no fixed-flag call
                                // follows it, unlike the 124 call that ends Add.
                                int[] arr_role = new int[] { 40, 41, 42 };
                                Rep_Admin_Controller_Action.Update_Role(arr_role, true, model.ID);
                            }
                            else
                            {
                                int[] arr_role = new int[] { 40, 41, 42 };
                                Rep_Admin_Controller_Action.Update_Role(arr_role, false, model.ID);
                            }

                            // The reply is sent once all Update_Role calls have returned without
                            // throwing; as in Add, their return values are not inspected.
                            context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                        }
                        catch (Exception)
                        {
                            context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                        }
                    }
                }
                // Role ranks use the same comma-split convention as update_User_rank but go to the
                // role repository. For example, ID=4,2 sends {"4","2"} to
                // Rep_Admin_Role.Update_Rank.
                if (context.Request["type"].ToString() == "update_rank")
                {
                    if (Rep_Admin_Role.Update_Rank(context.Request["ID"].ToString().Split(',')))
                    {
                        context.Response.Write("{\"info\":\"更新成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"更新失败\",\"status\":\"n\"}");
                    }
                }
            }

            else
            {
                // Without type, the handler checks a single field. name says which field, and
                // param carries the value to check. The reply is plain text, y when the value is
                // free and a message otherwise, not the JSON used above. If name matches neither
                // literal, the response stays empty.
                if (context.Request["name"] != null)
                {
                    if (context.Request["name"].ToString() == "Name")
                    {
                        // tel holds the value to check, here a role name; a missing param throws
                        // at ToString.
                        string tel = context.Request["param"].ToString();
                        // Check_Name returning true means the name is already taken, so true maps
                        // to the message and false to y.
                        if (Rep_Admin_Role.Check_Name(tel))
                        {
                            context.Response.Write("该角色名称已经存在！！");

                        }
                        else
                        {
                            context.Response.Write("y");

                        }
                    }
                    // The same convention applies to user names: Check_User_Name returning true
                    // means the name is taken. Add_Admin itself never calls this check.
                    if (context.Request["name"].ToString() == "User_Name")
                    {
                        string tel = context.Request["param"].ToString();
                        if (Rep_admin_control.Check_User_Name(tel))
                        {
                            context.Response.Write("该用户名已经存在！！");

                        }
                        else
                        {
                            context.Response.Write("y");

                        }
                    }
                }

            }
        }
    }
}
