/*
 * Decides, per controller action, whether the session's account may run it. OnAuthorization looks
 * up f_user_name and f_pass_word in Auto_Users and falls back to the row named Guest when they
 * match nothing. It then hands that user and the route's controller and action names to
 * Is_Checked. Is_Checked picks a rule from Auto_Controller_Actions and applies its flags and role
 * entries. A false result writes a plain-text denial and ends the response, while a session
 * without a user name is redirected to ~/Manage/login.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DoMain.DB_Context;
using DoMain.Models;

namespace Authorization
{
    /// <summary>
    /// 仅针对运营后台发布过Action做权限判断（新菜单）
    /// </summary>
    public class UserAuthorizeAttribute : AuthorizeAttribute
    {
        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            Auto_User model = new Auto_User();
            if (filterContext.HttpContext.Session["f_user_name"] != null)
            {
                var username = filterContext.RequestContext.HttpContext.Session["f_user_name"].ToString();
                var password = filterContext.RequestContext.HttpContext.Session["f_pass_word"].ToString();
                //验证用户名密码是否正确
                var objDB = new Soltato_DB();
                model = objDB.Auto_Users.FirstOrDefault(c => c.User_Name == username && c.Pass_Word == password);
                if (model == null)
                {
                    // Wrong credentials are not redirected; they are judged with the Guest
                    // account's roles instead.
                    model = objDB.Auto_Users.FirstOrDefault(c => c.User_Name == "Guest");
                }

                var controller = filterContext.RouteData.Values["controller"].ToString();
                var action = filterContext.RouteData.Values["action"].ToString();

                var isChecked = Is_Checked(model, controller, action);

                if (!isChecked)
                {
                    filterContext.RequestContext.HttpContext.Response.Write("无权访问");
                    // Ending the response here stops the request, so the action never runs; Result
                    // is not set on this path.
                    filterContext.RequestContext.HttpContext.Response.End();
                    return;
                }
            }
            else
            {
                base.OnAuthorization(filterContext);
                filterContext.Result = new RedirectResult("~/Manage/login"); // RedirectResult跳转到根目录下的登录页面
            }

        }

        public bool Is_Checked(Auto_User user, string controller, string action)
        {
            using (var context = new Soltato_DB())
            {
                //当前方法是否可以执行
                var controller_action = context.Auto_Controller_Actions.FirstOrDefault(c => c.Is_Controller == false && c.Name == action && c.Controller_Name == controller);

                // No action-level row matched, meaning none had Is_Controller false with both the
                // action and controller names equal, so a controller-wide row is tried next.
                if (controller_action == null)
                {
                    controller_action = context.Auto_Controller_Actions.FirstOrDefault(c => c.Is_Controller == true && c.Controller_Name == controller);
                }

                if (controller_action == null)
                {
                    // Actions with no rule at either level are open to every request.
                    return true;
                }

                if (controller_action.Is_Allowed_None_Roles == true)
                {
                    return true;
                }

                if (controller_action.Is_Allowed_All_Roles == true)
                {
                    // This only checks that the user's ID has a row in Auto_Users, so any existing
                    // account passes, a Guest row included.
                    var user_list = context.Auto_Users.Where(c => c.User_ID == user.User_ID).ToList();
                    if (user_list.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                //拥有这个权限的Role
                var controller_action_role_list = context.Auto_Controller_Action_Roles.Where(c => c.Controller_Action_ID == controller_action.ID).ToList();
                // A rule with no role entries is open to everyone.
                if (controller_action_role_list.Count == 0)
                {
                    return true;
                }

                //// 当前用户User加入的RoleID
                var user_role_id_list = context.Auto_Users.Where(c => c.User_ID == user.User_ID).Select(c => c.Role_ID).ToList();

                //不允许的Role
                var deny_role_id_list = controller_action_role_list.Where(c => c.Is_Allowed == false).Select(c => c.Role_ID).ToList();

                // The user's roles are the Role_ID of every Auto_Users row sharing the User_ID.
                // Deny entries are checked before allow entries, so a user holding denied role 3
                // and allowed role 5 gets false.
                if (deny_role_id_list.Count > 0)
                {
                    foreach (var deny_role_id in deny_role_id_list)
                    {
                        if (user_role_id_list.Contains(deny_role_id))
                        {
                            return false;
                        }
                    }
                }

                //允许的Role
                var allowed_role_id_list = controller_action_role_list.Where(c => c.Is_Allowed == true).Select(c => c.Role_ID).ToList();

                if (allowed_role_id_list.Count > 0)
                {
                    foreach (var allowed_role_id in allowed_role_id_list)
                    {
                        if (user_role_id_list.Contains(allowed_role_id))
                        {
                            return true;
                        }
                    }
                }

                // Reached when role entries exist but none of the user's roles is allowed,
                // including rules made up only of unmatched deny entries.
                return false;


            }

        }
    }
}
