/*
 * Manages user accounts through the Soltato_DB context held in objDB, which every method here
 * reads and writes. Login and password checks fetch the stored user and compare Pass_Word with the
 * supplied text. Writes load the entity, change its fields, set its EntityState and call
 * SaveChanges, returning true when at least one row was written. Sele_Admin builds its JSON array
 * by string concatenation rather than with a serializer, and Update_Rank applies a batch of rank
 * changes in a single SaveChanges.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;

using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;
namespace DoMain.Repository
{
    public class Rep_Auto_User : IRep_Auto_User
    {
        Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// 检验用户
        /// </summary>
        /// <param name="user">传进来的user</param>
        /// <returns></returns>
        public bool Check_User(Auto_User user)
        {
            // Returns false both when the name is unknown and when the password differs, so
            // callers cannot tell the two cases apart.
            Auto_User entity = objDB.Auto_Users.FirstOrDefault(c => c.User_Name == user.User_Name);
            if (entity == null)
            {
                return false;
            }
            else
            {
                if (entity.Pass_Word == user.Pass_Word)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 查询user
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public  Auto_User Get_Entity(int user_ID)
        {
            // Returns null when no user has this ID.
            Auto_User entity = objDB.Auto_Users.FirstOrDefault(c => c.User_ID == user_ID);
            return entity;
        }
        /// <summary>
        /// 新增User
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool Add(Auto_User user)
        {
            objDB.Auto_Users.Add(user);
            // Marking the entry Added makes SaveChanges issue an insert; a result above zero means
            // the row was stored.
            objDB.Entry(user).State = EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 查询用户
        /// </summary>
        /// <returns></returns>
        public string Sele_Admin()
        {
            string str = "";
            IQueryable<Auto_User>
          Auto_Use = objDB.Auto_Users.Where(c => c.If_Dele==true);
            Auto_Use = Auto_Use.OrderBy(C => C.Rank);
            // The count is taken once and written into every object as pagecount, so with three
            // users each entry carries pagecount 3.
            int a = Auto_Use.Count();
            if (a > 0)
            {
                str = "[";
                foreach (Auto_User item in Auto_Use)
                {
                    // The role is looked up for each user so that its Name can be put into the
                    // row.
                    Auto_Role aAuto_Role = objDB.Auto_Roles.FirstOrDefault(k => k.ID == item.Role_ID);
                    str+="{\"ID\":\"" + item.User_ID + "\",\"Role_Name\":\"" +
                        aAuto_Role.Name + "\",\"Name\":\"" + item.User_Name + "\",\"Last_IP\":\"" + item.Last_IP + "\",\"Last_Time\":\"" + item.Last_Time + "\",\"Rank\":\"" + item.Rank + "\",\"pagecount\":\"" + a + "\"},";
                }
                // Drops the trailing comma left after the last object before the array is closed.
                str = str.Substring(0, str.Length - 1);
                str += "]";
            }
            else
            {
                // With no users, the method returns a one-element array reporting pagecount 0
                // instead of an empty array.
                str = "[{\"pagecount\":\"0\"}]";
            }
            return str;
        }
        /// <summary>
        /// 更新排序
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Update_Rank(string[] id)
        {
            // Each element has the form rank|userID; for 4|17, user 17 gets rank 4.
            for (int i = 0; i < id.Length; i++)
            {
                string[] str=id[i].ToString().Split('|');
                int user_ID = Convert.ToInt32(str[1]);
                int rank = Convert.ToInt32(str[0]);
                    Auto_User User = objDB.Auto_Users.FirstOrDefault(c => c.User_ID == user_ID);
                    User.Rank = rank;
                    objDB.Auto_Users.Add(User);
                    objDB.Entry(User).State = EntityState.Modified;
                
            }
            // All rank changes are saved together after the loop, so the result is true if any row
            // changed.
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 编辑user
        /// </summary>
        /// <param name="u"></param>
        /// <returns></returns>
        public bool Update(Auto_User u)
        {
            // Only Pass_Word, Rank, Role_ID and User_Name are copied from the argument; the other
            // stored fields keep their values.
            Auto_User User = objDB.Auto_Users.FirstOrDefault(c => c.User_ID == u.User_ID);
            User.Pass_Word = u.Pass_Word;
            User.Rank = u.Rank;
            User.Role_ID = u.Role_ID;
            User.User_Name = u.User_Name;
            objDB.Auto_Users.Add(User);
            objDB.Entry(User).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false
                    ;
            }
        }
        public bool Dele(int user_ID)
        {
            Auto_User User = objDB.Auto_Users.FirstOrDefault(c => c.User_ID == user_ID);
            objDB.Auto_Users.Add(User);
            // Setting the state to Deleted makes SaveChanges remove the row.
            objDB.Entry(User).State = EntityState.Deleted;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 查询该角色的人数
        /// </summary>
        /// <returns></returns>
        public  int Get_Count(int role_ID)
        {
            // Counts the users assigned to the given role; a role with no users gives 0.
            IQueryable<Auto_User>
       Auto_Use= objDB.Auto_Users.Where(c => c.Role_ID == role_ID);
            int m = Auto_Use.Count();
            return m;
        }
        /// <summary>
        /// 验证密码
        /// </summary>
        /// <param name="user_ID"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool Check_Password(int user_ID, string password)
        {
            Auto_User Auto_Use = objDB.Auto_Users.FirstOrDefault(c => c.User_ID == user_ID);
            if (Auto_Use.Pass_Word == password)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 根据用户名查找用户
        /// </summary>
        /// <param name="user_name"></param>
        /// <returns></returns>
        public int Get_User_ID(string user_name)
        {
            // Returns 0 when no user has this name.
            Auto_User Auto_Use = objDB.Auto_Users.Where(c => c.User_Name == user_name).FirstOrDefault();
            if (Auto_Use != null)
            {
                return Auto_Use.User_ID;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="user_ID"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool Change_Password(int user_ID, string password)
        {
            Auto_User Auto_Use = objDB.Auto_Users.FirstOrDefault(c => c.User_ID == user_ID);
            // Only the password is changed, and it is stored exactly as passed in.
            Auto_Use.Pass_Word = password;
            objDB.Auto_Users.Add(Auto_Use);
            objDB.Entry(Auto_Use).State = EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 检查用户名
        /// </summary>
        /// <param name="user_name"></param>
        /// <returns></returns>
        public bool Check_User_Name(string user_name)
        {
            // Returns true when a user with this name already exists.
            Auto_User Auto_Use = objDB.Auto_Users.FirstOrDefault(c => c.User_Name == user_name);
            if (Auto_Use!=null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
