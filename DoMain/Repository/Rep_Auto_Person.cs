/*
 * Manages Auto_Person profile rows and flag columns of Auto_Login rows through one Soltato_DB
 * context kept for the life of the repository. Person methods look rows up by User_ID, copy
 * selected fields onto the tracked entity, force its state and save once. The bulk methods take
 * user IDs as strings, set one flag per login and save each user on its own, so a failure midway
 * leaves earlier users changed. The count methods total logins whose User_Type lies between 5 and
 * 13 inclusive, some filtered by one flag.
 */
using System;
using System.Linq;
using DoMain.IRepository;
using System.Data;
using DoMain.Models;
using DoMain.DB_Context;
using System.Web.Mvc;
using System.Data.Entity;

namespace DoMain.Repository
{
    public class Rep_Auto_Person : IRep_Auto_Person
    {
        /// <summary>
        /// One context for all methods, so entities stay tracked across calls on the same instance.
        /// </summary>
        Soltato_DB objDB = new Soltato_DB();

        #region IRep_Auto_Person 成员

        /// <summary>
        /// Returns true when SaveChanges reports at least one written row; database exceptions are
        /// not caught here.
        /// </summary>
        public bool Add(Auto_Person entity)
        {
            objDB.Auto_Persons.Add(entity);//添加
            objDB.Entry<Auto_Person>(entity).State = System.Data.Entity.EntityState.Added; //插入
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when no person has this User_ID.
        /// </summary>
        public Auto_Person Gete_Entity(int user_ID)
        {
            var person = objDB.Auto_Persons.FirstOrDefault(c => c.User_ID == user_ID);
            return person;
        }

        /// <summary>
        /// A missing person counts as success and returns true without touching the database; only
        /// a found person is deleted and saved.
        /// </summary>
        public bool Dele(int id)
        {
            var person = objDB.Auto_Persons.FirstOrDefault(ID => ID.User_ID == id);
            if (person != null)
            {
                objDB.Auto_Persons.Add(person);//添加
                objDB.Entry<Auto_Person>(person).State = System.Data.Entity.EntityState.Deleted;
                if (objDB.SaveChanges() > 0)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only Email is copied from the argument onto the stored row; every other field of entity
        /// is ignored.
        /// </summary>
        public bool Update(Auto_Person entity)
        {
            var person = objDB.Auto_Persons.FirstOrDefault(ID => ID.User_ID == entity.User_ID);
            person.Email = entity.Email;

            // The explicit Modified state set after Add is what SaveChanges acts on, and it marks
            // every column as changed, so an update is sent even if Email did not change.
            objDB.Auto_Persons.Add(person);//添加
            objDB.Entry<Auto_Person>(person).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Selecting User_ID does not change the count; both bounds of the User_Type range are
        /// inclusive, so types 5 and 13 are counted.
        /// </summary>
        public int Sele_Allcount()
        {
            var ides = objDB.Auto_Logins.Where(c => c.User_Type >= 5 && c.User_Type <= 13).Select(c => c.User_ID);
            var count = ides.Count();
            return count;
        }

        /// <summary>
        /// Same range as Sele_Allcount, limited to logins with If_Post set.
        /// </summary>
        public int Sele_Post()
        {
            var ides = objDB.Auto_Logins.Where(c => c.If_Post == true && c.User_Type >= 5&&c.User_Type<=13).Select(c => c.User_ID);
            var count = ides.Count();
            return count;
        }

        /// <summary>
        /// Counts disabled logins in the same User_Type range.
        /// </summary>
        public int Sele_Disable_NO()
        {
            var ides = objDB.Auto_Logins.Where(c => c.If_Disable == true && c.User_Type >= 5 && c.User_Type <= 13).Select(c => c.User_ID);
            var count = ides.Count();
            return count;
        }

        /// <summary>
        /// Counts logins in the range whose If_Check is false.
        /// </summary>
        public int Sele_Nocheck_NO()
        {
            var ides = objDB.Auto_Logins.Where(c => c.If_Check == false && c.User_Type >= 5 && c.User_Type <= 13).Select(c => c.User_ID);
            var count = ides.Count();
            return count;
        }

        /// <summary>
        /// Entries equal to an empty string or "on" are skipped; any other entry must parse as an
        /// int or Convert.ToInt32 throws. Example: {"on","7","12"} skips the first entry, then
        /// clears If_Disable for users 7 and 12, each saved separately.
        /// </summary>
        public bool Cancel_Disable(string[] user_ID)
        {
            for (int i = 0; i < user_ID.Length; i++)
            {
                if (user_ID[i] != "" && user_ID[i] != "on")
                {
                    int userid = Convert.ToInt32(user_ID[i]);
                    Auto_Login login = objDB.Auto_Logins.FirstOrDefault(ID => ID.User_ID == userid);
                    login.If_Disable = false;
                    objDB.Auto_Logins.Add(login);//添加
                    objDB.Entry<Auto_Login>(login).State = System.Data.Entity.EntityState.Modified;
                    // Saves per user and stops at the first save that writes nothing, returning
                    // false; users before it stay changed because each was committed already.
                    if (objDB.SaveChanges() <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same walk as Cancel_Disable, but sets If_Disable to true.
        /// </summary>
        public bool Com_Disable(string[] User_ID)
        {
            for (int i = 0; i < User_ID.Length; i++)
            {
                if (User_ID[i] != "" && User_ID[i] != "on")
                {
                    int userid = Convert.ToInt32(User_ID[i]);
                    Auto_Login login = objDB.Auto_Logins.FirstOrDefault(ID => ID.User_ID == userid);
                    login.If_Disable = true;
                    objDB.Auto_Logins.Add(login);//添加
                    objDB.Entry<Auto_Login>(login).State = System.Data.Entity.EntityState.Modified;
                    if (objDB.SaveChanges() <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same per-user loop, setting If_Check to true.
        /// </summary>
        public bool Check(string[] User_ID)
        {
            for (int i = 0; i < User_ID.Length; i++)
            {
                if (User_ID[i] != "" && User_ID[i] != "on")
                {
                    int userid = Convert.ToInt32(User_ID[i]);
                    Auto_Login login = objDB.Auto_Logins.FirstOrDefault(ID => ID.User_ID == userid);
                    login.If_Check = true;
                    objDB.Auto_Logins.Add(login);//添加
                    objDB.Entry<Auto_Login>(login).State = System.Data.Entity.EntityState.Modified;
                    if (objDB.SaveChanges() <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same loop, clearing If_Check.
        /// </summary>
        public bool Cancel_Check(string[] User_ID)
        {
            for (int i = 0; i < User_ID.Length; i++)
            {
                if (User_ID[i] != "" && User_ID[i] != "on")
                {
                    int userid = Convert.ToInt32(User_ID[i]);
                    Auto_Login login = objDB.Auto_Logins.FirstOrDefault(ID => ID.User_ID == userid);
                    login.If_Check = false;
                    objDB.Auto_Logins.Add(login);//添加
                    objDB.Entry<Auto_Login>(login).State = System.Data.Entity.EntityState.Modified;
                    if (objDB.SaveChanges() <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same loop, clearing If_Post.
        /// </summary>
        public bool Cancel_Post(string[] User_ID)
        {
            for (int i = 0; i < User_ID.Length; i++)
            {
                if (User_ID[i] != "" && User_ID[i] != "on")
                {
                    int userid = Convert.ToInt32(User_ID[i]);
                    Auto_Login login = objDB.Auto_Logins.FirstOrDefault(ID => ID.User_ID == userid);
                    login.If_Post = false;
                    objDB.Auto_Logins.Add(login);//添加
                    objDB.Entry<Auto_Login>(login).State = System.Data.Entity.EntityState.Modified;
                    if (objDB.SaveChanges() <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same loop, setting If_Post.
        /// </summary>
        public bool Post(string[] User_ID)
        {
            for (int i = 0; i < User_ID.Length; i++)
            {
                if (User_ID[i] != "" && User_ID[i] != "on")
                {
                    int userid = Convert.ToInt32(User_ID[i]);
                    Auto_Login login = objDB.Auto_Logins.FirstOrDefault(ID => ID.User_ID == userid);
                    login.If_Post = true;
                    objDB.Auto_Logins.Add(login);//添加
                    objDB.Entry<Auto_Login>(login).State = System.Data.Entity.EntityState.Modified;
                    if (objDB.SaveChanges() <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region IRep_Auto_Person 成员


        /// <summary>
        /// Same lookup as Gete_Entity: the first person with this User_ID, or null.
        /// </summary>
        public Auto_Person Sele_Person_By_ID(int user_ID)
        {
            var person = objDB.Auto_Persons.FirstOrDefault(ID => ID.User_ID == user_ID);
            return person;
        }

        #endregion

        #region IRep_Auto_Person 成员


        /// <summary>
        /// First throws InvalidOperationException when no person has this User_ID; otherwise only
        /// Email and Name are copied onto the stored row.
        /// </summary>
        public bool Update_Contect(Auto_Person person)
        {
            var persons = objDB.Auto_Persons.First(C => C.User_ID == person.User_ID);
            persons.Email = person.Email;
            persons.Name = person.Name;
            objDB.Auto_Persons.Add(persons);//添加
            objDB.Entry<Auto_Person>(persons).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IRep_Auto_Person 成员


        /// <summary>
        /// Replaces only Tel on the person found by user_ID; First throws if there is none, before
        /// anything is saved.
        /// </summary>
        public bool Update_Tel(int user_ID, string tel)
        {
            var persons = objDB.Auto_Persons.First(C => C.User_ID == user_ID);
            persons.Tel = tel;
            objDB.Auto_Persons.Add(persons);//添加
            objDB.Entry<Auto_Person>(persons).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

    }
}
