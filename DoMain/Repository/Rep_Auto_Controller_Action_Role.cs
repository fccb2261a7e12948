/*
 * Reads and writes Auto_Controller_Action_Roles rows, each linking a Controller_Action_ID to a
 * Role_ID with an Is_Allowed flag, through one Soltato_DB context held for the life of the
 * repository. The write methods queue added, deleted or modified rows, then call SaveChanges once
 * and report true only when it wrote at least one row. Insert_Action_Role seeds role 1 with an
 * allowed row for every action, and Update_Role expects such rows to exist already.
 */
using System.Linq;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;

namespace DoMain.Repository
{
    public class Rep_Auto_Controller_Action_Role : IRep_Auto_Controller_Action_Role
    {
        /// <summary>
        /// Shared by every method, so entities loaded by one call stay tracked for later calls on
        /// the same instance.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();
        #region IRep_Auto_Controller_Action_Role 成员

        /// <summary>
        /// Writes one allowed or denied row per action ID under the role passed as User_ID; all
        /// rows go out in one SaveChanges, so an empty array writes nothing and returns false.
        /// </summary>
        public bool Add(int[] Action_ID, bool Is_Have_Role, int User_ID)
        {
            for (int i = 0; i < Action_ID.Length; i++)
            {
                Auto_Controller_Action_Role Role = new Auto_Controller_Action_Role();
                Role.Controller_Action_ID = Action_ID[i];
                Role.Is_Allowed = Is_Have_Role;
                Role.Role_ID = User_ID;
                objDB.Auto_Controller_Action_Roles.Add(Role);
                objDB.Entry<Auto_Controller_Action_Role>(Role).State = System.Data.Entity.EntityState.Added;
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IRep_Auto_Controller_Action_Role 成员

        /// <summary>
        /// Marks every row of the role as Deleted and saves; a role with no rows makes SaveChanges
        /// write nothing, so the method returns false.
        /// </summary>
        public bool Dele(int Role_ID)
        {
            var allrole = objDB.Auto_Controller_Action_Roles.Where(c => c.Role_ID == Role_ID);
            foreach (var role in allrole)
            {
                objDB.Auto_Controller_Action_Roles.Add(role);
                objDB.Entry<Auto_Controller_Action_Role>(role).State = System.Data.Entity.EntityState.Deleted;
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IRep_Auto_Controller_Action_Role 成员


        /// <summary>
        /// Note the pairing: user_ID is matched against Role_ID and role_ID against
        /// Controller_Action_ID. A missing row yields false, the same as a denied one.
        /// </summary>
        public bool Get_Is_Allowed(int user_ID, int role_ID)
        {
            var role = objDB.Auto_Controller_Action_Roles.FirstOrDefault(c => c.Controller_Action_ID == role_ID && c.Role_ID == user_ID);
            if (role != null)
            {
                if (role.Is_Allowed)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        #endregion

        #region IRep_Auto_Controller_Action_Role 成员


        /// <summary>
        /// First throws if any action has no row for this role, before anything is saved; the
        /// Modified state set after Add is what SaveChanges acts on.
        /// </summary>
        public bool Update_Role(int[] Action_ID, bool Is_Have_Role, int User_ID)
        {
            for (int i = 0; i < Action_ID.Length; i++)
            {
                int id = Action_ID[i];
                var Allrole = objDB.Auto_Controller_Action_Roles.First(c => c.Role_ID == User_ID && c.Controller_Action_ID == id);
                Allrole.Is_Allowed = Is_Have_Role;
                objDB.Auto_Controller_Action_Roles.Add(Allrole);
                objDB.Entry<Auto_Controller_Action_Role>(Allrole).State = System.Data.Entity.EntityState.Modified;
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IRep_Auto_Controller_Action_Role 成员


        /// <summary>
        /// Returns the first row found for the role, or null if it has none.
        /// </summary>
        public Auto_Controller_Action_Role Get_Entity(int ID)
        {
            var role = objDB.Auto_Controller_Action_Roles.FirstOrDefault(c => c.Role_ID == ID);
            return role;
        }

        #endregion

        #region IRep_Auto_Controller_Action_Role 成员


        /// <summary>
        /// Adds an allowed row for role 1 for each action read; each call adds fresh rows without
        /// checking for existing ones.
        /// </summary>
        public bool Insert_Action_Role()
        {
            var allcart = objDB.Auto_Controller_Actions.ToList();
            foreach (var cart in allcart)
            {
                Auto_Controller_Action_Role role = new Auto_Controller_Action_Role();
                role.Controller_Action_ID = cart.ID;
                role.Is_Allowed = true;
                role.Role_ID = 1;
                objDB.Auto_Controller_Action_Roles.Add(role);
                objDB.Entry<Auto_Controller_Action_Role>(role).State = System.Data.Entity.EntityState.Added;
            }
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

  
    }
}
