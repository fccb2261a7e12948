/*
 * Serves a teacher's account requests, branching on "type". It can list, search and post teacher
 * entries, edit the profile, password and avatar, manage course price entries and manage enrolment
 * records. Each request builds a new Unity container, resolves four repositories, and reads the
 * session "d_User_ID" once. That id serves as the teacher id for profile changes and as the owner
 * id checked against stored Teacher_ID values for course and enrolment changes. A post also pushes
 * the teacher's If_Post flag into their course entries through Update_If_Post, and changing school
 * clears it. With no "type" but name=txtoldpassword, the request is a password check that replies
 * "y" or a message.
 */
using System;
using System.Web;
using System.Web.SessionState;
using DoMain.Models;
using DoMain.IRepository;

using DoMain.Repository;
using Unity;


namespace UserServerce
{
    /// <summary>
    /// Sev_Teacher 的摘要说明
    /// </summary>
    public class Sev_Teacher : IHttpHandler, IRequiresSessionState
    {

        /// <summary>
        /// Returning true allows instance reuse; all request state lives in locals.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterType<IRep_Auto_Teacher, Rep_Auto_Teacher>();
            container.RegisterType<IRep_EncryptPassword, Rep_EncryptPassword>();
            container.RegisterType<IRep_Auto_Xue_Che_Price, Rep_Auto_Xue_Che_Price>();
            container.RegisterType<IRep_Auto_Xue_Che_BM, Rep_Auto_Xue_Che_BM>();
            IRep_Auto_Xue_Che_BM _iBM = container.Resolve<Rep_Auto_Xue_Che_BM>();

            IRep_Auto_Xue_Che_Price _iPrice = container.Resolve<Rep_Auto_Xue_Che_Price>();
            IRep_EncryptPassword _iEncryptPassword = container.Resolve<Rep_EncryptPassword>();

            IRep_Auto_Teacher theRepository = container.Resolve<Rep_Auto_Teacher>();

            // Read once and shared by every branch; with no session value it converts to 0.
            int user_id = Convert.ToInt32(HttpContext.Current.Session["d_User_ID"]);
            if (context.Request["type"] != null)
            {
                //查询企业列表
                if (context.Request["type"].ToString() == "Sele_First")
                {
                    // Always page 1 with state 0.
                    context.Response.Write(theRepository.Sele_Admin_Dealer(1, 0, user_id));
                }
                else if (context.Request["type"].ToString() == "Search")
                {
                    string name = context.Request["name"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    // Search also always asks for page 1; a missing state converts to 0.
                    context.Response.Write(theRepository.Sele_Admin_Dealer_Search(1, state, user_id, name));
                }
                    //审核企业
                else if (context.Request["type"].ToString() == "Post")
                {
                    string name = context.Request["name"].ToString();
                    int state = Convert.ToInt32(context.Request["state"]);
                    int teacher_ID = Convert.ToInt32(context.Request["teacher_ID"]);
                    // name and state are used only to rebuild the list after posting.
                    if (theRepository.Post_teacher(teacher_ID))
                    {
                        //改变旗下课程审核状态
                        Auto_Teacher model_teacher = theRepository.Get_Entity(teacher_ID);
                        if (_iPrice.Update_If_Post(model_teacher.If_Post, teacher_ID, model_teacher.Company_ID))
                        {
                            context.Response.Write(theRepository.Sele_Admin_Dealer_Search(1, state, user_id, name));
                        }
                    }
                }
                    //修改个人信息
                else if (context.Request["type"].ToString() == "Myinfo")
                {
                    Auto_Teacher model = new Auto_Teacher();
                    // The row to edit is chosen by the session id, never by a form value.
                    model.Teacher_ID = user_id;
                    model.Tel = context.Request["Tel"].ToString();
                    model.Name = context.Request["Name"].ToString();
                    model.Email = context.Request["Email"].ToString();
                    model.Company_ID = Convert.ToInt32(context.Request["Company"].ToString());
                    model.Area_ID = context.Request["Area"].ToString();
                    model.Year = Convert.ToInt32(context.Request["Year"]);
                    // The stored row is loaded only to compare Company_ID, which decides between
                    // the two update paths.
                    Auto_Teacher model_old = theRepository.Get_Entity(model.Teacher_ID);
                    //如果还在原来的驾校是不变的
                    if (model.Company_ID == model_old.Company_ID)
                    {
                        if (theRepository.Update(model))
                        {
                            context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        //修改个人信息，如果改变了驾校，原旗下课程全部取消审核
                        if (theRepository.Update(model))
                        {
                            // After a school change, NO_Post_teacher clears the teacher's posted
                            // state, and Update_If_Post(false, ...) clears the state of their
                            // courses under the new Company_ID. If the profile update succeeds but
                            // either of these fails, no response is written.
                            if (theRepository.NO_Post_teacher(user_id) && _iPrice.Update_If_Post(false, user_id, model.Company_ID))
                            {
                                context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                            }
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                        }

                    }
                }

                else if (context.Request["type"].ToString() == "ChangePassword")
                {
                    // Both passwords go through EncryptPassword with "MD5". The && makes
                    // Update_Password run only when the old hash matches, so a wrong old password
                    // leaves the stored value unchanged.
                    string passWord = _iEncryptPassword.EncryptPassword(context.Request["txtNewPassword"].ToString(), "MD5");
                    if (theRepository.Check_PassWord(_iEncryptPassword.EncryptPassword(context.Request["txtoldpassword"].ToString(), "MD5"), user_id) && theRepository.Update_Password(passWord, user_id))
                    {

                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }
                else if (context.Request["type"].ToString() == "Avatar")
                {


                    // Read from Request.Form only, so a query-string img_path is not accepted.
                    string img_path = context.Request.Form["img_path"].ToString();

                    if (theRepository.Updatea_Path(img_path, user_id))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }
                }




                #region   课程
                else if (context.Request["type"].ToString() == "KechengAdd")
                {
                    Auto_Xue_Che_Price model = new Auto_Xue_Che_Price();
                    // The new course copies Area_ID, Company_ID and If_Post from the teacher's
                    // stored row, so it starts with the teacher's posted state. Views and Count
                    // start at 0, If_Top is false, and both VIP times are set to now.
                    Auto_Teacher model_teacher = theRepository.Get_Entity(user_id);
                    model.Title = context.Request["Title"].ToString();
                    model.Area_ID = model_teacher.Area_ID;
                    model.Company_ID = model_teacher.Company_ID;
                    model.Count = 0;
                    model.Create_Time = DateTime.Now.ToLocalTime();
                    model.End_Time = Convert.ToDateTime(context.Request["End_Time"]);
                    model.If_Post = model_teacher.If_Post;
                    model.If_Top = false;
                    model.Memo = context.Request["editorValue"].ToString();
                    model.Price = Convert.ToInt32(context.Request["Price"]);
                    model.Teacher_ID = user_id;
                    // The form field "lession" supplies Class_ID; a non-numeric value throws
                    // FormatException.
                    model.Class_ID = Convert.ToInt32(context.Request["lession"].ToString());
                    model.Views = 0;
                    model.Vip_Begin_Time = DateTime.Now.ToLocalTime();
                    model.Vip_End_Time = DateTime.Now.ToLocalTime();
                    if (_iPrice.Add(model))
                    {

                        context.Response.Write("{\"info\":\"添加成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"添加失败\",\"status\":\"n\"}");
                    }

                }
                else if (context.Request["type"].ToString() == "Sele_Lession_First")
                {
                    // Always page 1.
                    context.Response.Write(_iPrice.Sele_Lession_Admin(1, user_id));
                }

                else if (context.Request["type"].ToString() == "Update_All")
                {
                    // Keeps ids that are non-empty, are not "on", and name a course whose stored
                    // Teacher_ID is the session user. For example, "on,12,15" keeps only the owned
                    // entries among 12 and 15.
                    string[] Str_IDs = Array.FindAll(context.Request["str_ID"].ToString().Split(','), id => id != "" && id != "on" && _iPrice.Get_Entity(Convert.ToInt32(id)).Teacher_ID == user_id);
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);


                    // The page is written only if Update_All_Time succeeds.
                    if (_iPrice.Update_All_Time(Str_IDs))
                    {
                        context.Response.Write(_iPrice.Sele_Lession_Admin(pageindex, user_id));
                    }
                }
                else if (context.Request["type"].ToString() == "Dele")
                {
                    // The same filter as Update_All, applied to the Price_ID list.
                    string[] Str_IDs = Array.FindAll(context.Request["Price_ID"].ToString().Split(','), id => id != "" && id != "on" && _iPrice.Get_Entity(Convert.ToInt32(id)).Teacher_ID == user_id);
                    //判断当前课程是否在学车报名单里有相关数据
                    if (_iBM.Check_Is_Have(user_id) == false)
                    {
                        if (_iPrice.Dele(Str_IDs))
                        {
                            context.Response.Write("{\"info\":\"删除成功\",\"status\":\"y\"}");
                        }
                        else
                        {
                            context.Response.Write("{\"info\":\"删除失败\",\"status\":\"n\"}");
                        }
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"学车报名单里该课程相关数据，请先清空！！\",\"status\":\"n\"}");
                    }


                }
                else if (context.Request["type"].ToString() == "KechengEdit")
                {

                    // Only the title, price, times, memo and class are set. Area_ID, Company_ID
                    // and If_Post are left at their defaults on this model.
                    Auto_Xue_Che_Price model = new Auto_Xue_Che_Price();

                    Auto_Teacher model_teacher = theRepository.Get_Entity(user_id);
                    model.Title = context.Request["Title"].ToString();
                    model.Price_ID = Convert.ToInt32(context.Request["Price_ID"]);
                    model.Create_Time = DateTime.Now.ToLocalTime();
                    model.End_Time = Convert.ToDateTime(context.Request["End_Time"]);
                    model.Memo = context.Request["editorValue"].ToString();
                    model.Price = Convert.ToInt32(context.Request["Price"]);
                    model.Class_ID = Convert.ToInt32(context.Request["lession"].ToString());
                    // The stored course's Teacher_ID must match the session user before Update
                    // runs.
                    if (_iPrice.Get_Entity(model.Price_ID).Teacher_ID == user_id && _iPrice.Update(model))
                    {

                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }

                }
                #endregion


                #region  处理报名
                else if (context.Request["type"].ToString() == "Sele_Bao_Ming_First")
                {
                    context.Response.Write(_iBM.Sele_Admin_Dealer(1, user_id));
                }

                else if (context.Request["type"].ToString() == "BaoMin_Edit")
                {
                    Auto_Xue_Che_BM model = new Auto_Xue_Che_BM();
                    model.Bao_Min_ID = Convert.ToInt32(context.Request["Bao_Min_ID"]);
                    model.State = Convert.ToInt32(context.Request["state"]);
                    model.Remake = context.Request["Remake"].ToString();
                    // Ownership is traced through two lookups, from enrolment to its Price_ID to
                    // that course's Teacher_ID. Set_State runs only when the chain ends at the
                    // session user.
                    if (_iPrice.Get_Entity(_iBM.Get_Entity(model.Bao_Min_ID).Price_ID).Teacher_ID == user_id && _iBM.Set_State(model))
                    {
                        context.Response.Write("{\"info\":\"修改成功\",\"status\":\"y\"}");
                    }
                    else
                    {
                        context.Response.Write("{\"info\":\"修改失败\",\"status\":\"n\"}");
                    }

                }

                else if (context.Request["type"].ToString() == "Bao_Min_Dele")
                {
                    int str_ID = Convert.ToInt32(context.Request["str_ID"].ToString());
                    int pageindex = Convert.ToInt32(context.Request["pageindex"]);
                    // The enrolment is loaded before deletion so that its Price_ID is still known
                    // for Update_Count afterwards.
                    Auto_Xue_Che_BM model_BM = _iBM.Get_Entity(str_ID);
                    if (_iPrice.Get_Entity(model_BM.Price_ID).Teacher_ID == user_id && _iBM.Dele(str_ID))
                    {
                        // The list page is written only if both the delete and Update_Count
                        // succeed.
                        if (_iPrice.Update_Count((int)model_BM.Price_ID))
                        {
                            context.Response.Write(_iBM.Sele_Admin_Dealer(pageindex, user_id));
                        }
                    }
                }

                #endregion
            }
            else if (context.Request["name"] != null && context.Request["name"].ToString() == "txtoldpassword")
            {
                // param carries the typed old password and is hashed the same way as in
                // ChangePassword. The plain "y" reply, or the message text, is the whole response.
                string param = context.Request["param"].ToString();
                string password = _iEncryptPassword.EncryptPassword(param, "MD5");
                if (theRepository.Check_PassWord(password, user_id))
                {
                    context.Response.Write("y");
                }
                else
                {
                    context.Response.Write("密码不正确！！");
                }
            }
        }

    }
}
