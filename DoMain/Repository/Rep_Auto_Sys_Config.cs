/*
 * Reads and updates the system configuration row returned by DbSessionFactory.Get_Config. Each
 * update copies chosen fields from the passed config onto that object. It then attaches the object
 * to a fresh Soltato_DB that is disposed at the end of the call, marks it Modified and saves. The
 * object from Get_Config is changed in place before SaveChanges runs, so those edits are made to
 * it even if saving fails.
 */
using System.Web;
using DoMain.IRepository;
using DoMain.Models;
using DoMain.DB_Context;

namespace DoMain.Repository
{
    public class Rep_Auto_Sys_Config : IRep_Auto_Sys_Config
    {
        /// <summary>
        /// Reads the cached row from DbSessionFactory; the Soltato_DB opened here is not queried for
        /// it.
        /// </summary>
        public string Sele_Area_Config()
        {
            using (Soltato_DB db = new Soltato_DB())
            {
                Auto_Sys_Config sys = DbSessionFactory.Get_Config();

                return sys.Area_ID;
            }
        }
        /// <summary>
        /// 检索系统配置表
        /// </summary>
        public Auto_Sys_Config Sele_Config()
        {
            using (Soltato_DB db = new Soltato_DB())
            {
                return DbSessionFactory.Get_Config();

            }


        }
        /// <summary>
        /// 更新系统参数
        /// </summary>
        public int Update_Sys_config(Auto_Sys_Config config)
        {
            // A new context is made on each call, so the object from Get_Config is not yet tracked
            // here and has to be attached before it can be saved.
            using (Soltato_DB db = new Soltato_DB())
            {


                // Only the fields listed below are copied. The SMS settings and Site_ershou_Brand
                // keep the values already on this object, so Update_Sms and
                // Update_Site_ershou_Brand can change them on their own.
                Auto_Sys_Config entity = DbSessionFactory.Get_Config();

                entity.Area_ID = config.Area_ID;
                entity.Business_Check = config.Business_Check;
                entity.Company_2car_Check = config.Company_2car_Check;
                entity.Email = config.Email;
                entity.Email_Name = config.Email_Name;
                entity.Email_Password = config.Email_Password;
                entity.Email_Port = config.Email_Port;
                entity.Email_Server = config.Email_Server;
                entity.Is_Shui_Yin = config.Is_Shui_Yin;
                entity.Map_x = config.Map_x;
                entity.Map_y = config.Map_y;
                entity.Person_2car_Check = config.Person_2car_Check;
                entity.Person_2car_NO = config.Person_2car_NO;
                entity.Pic_Size = config.Pic_Size;
                entity.If_Domain = config.If_Domain;
                entity.Shui_Yin_Text = config.Shui_Yin_Text;
                entity.Shui_Yin_Type_Wen = config.Shui_Yin_Type_Wen;
                entity.Site_Address = config.Site_Address;
                entity.Site_Bbs_tu_JS = config.Site_Bbs_tu_JS;
                entity.Site_Bbs_JS = config.Site_Bbs_JS;
                entity.Site_Bbs_Url = config.Site_Bbs_Url;
                entity.Site_Copy_Right = config.Site_Copy_Right;
                entity.Site_Description = config.Site_Description;
                entity.Site_Domain = config.Site_Domain;
                entity.Site_Key_Words = config.Site_Key_Words;
                entity.Site_Name = config.Site_Name;
                entity.Site_Phone = config.Site_Phone;
                entity.Site_QQ = config.Site_QQ;
                entity.Site_Stat = config.Site_Stat;
                entity.Site_Tel = config.Site_Tel;
                entity.Site_Title = config.Site_Title;
                entity.Tou_Min_Du = config.Tou_Min_Du;
                entity.Vister_2car_Check = config.Vister_2car_Check;
               
                entity.Is_400 = config.Is_400;
                entity.Site_400 = config.Site_400;
                entity.uid_400 = config.uid_400;
                entity.pwd_400 = config.pwd_400;


                entity.Site_Violate_Url = config.Site_Violate_Url;
                entity.Top15_2car = config.Top15_2car;
                entity.Top7_2car = config.Top7_2car;
                entity.Check_2car = config.Check_2car;

                entity.Site_ershou_Tel = config.Site_ershou_Tel;
                entity.Site_ershou_QQ = config.Site_ershou_QQ;
                entity.QQ_qun = config.QQ_qun;
                entity.QQ_cyh = config.QQ_cyh;
                entity.Auto_photo_Check = config.Auto_photo_Check;
                entity.WEBID_800 = config.WEBID_800;
                // Add marks the entity Added, and the next line overrides that with Modified, so
                // SaveChanges writes an UPDATE of every mapped column instead of inserting a copy.
                db.Auto_Sys_Configs.Add(entity);
                db.Entry<Auto_Sys_Config>(entity).State = System.Data.Entity.EntityState.Modified;

                // Returns the number of rows written, which is 0 when nothing was saved.
                return db.SaveChanges();
            }
        }


        public bool Update_Sms(Auto_Sys_Config config)
        {
            using (Soltato_DB db = new Soltato_DB())
            {
                // Only the four SMS fields change; every other column is written back with the
                // value the object already holds.
                Auto_Sys_Config entity = DbSessionFactory.Get_Config();

                entity.Is_SMS = config.Is_SMS;
                entity.SMS_pwd = config.SMS_pwd;
                entity.SMS_uid = config.SMS_uid;
                entity.SMS_Type = config.SMS_Type;

                db.Auto_Sys_Configs.Add(entity);
                db.Entry<Auto_Sys_Config>(entity).State = System.Data.Entity.EntityState.Modified;

                // True means at least one row was updated.
                if (db.SaveChanges() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public int Update_Site_ershou_Brand(Auto_Sys_Config config)
        {
            using (Soltato_DB db = new Soltato_DB())
            {
                Auto_Sys_Config sys = DbSessionFactory.Get_Config();
                // Only Site_ershou_Brand changes here. The rest of the row is saved as it stands,
                // and the row count is returned as in Update_Sys_config.
                sys.Site_ershou_Brand = config.Site_ershou_Brand;
                db.Auto_Sys_Configs.Add(sys);
                db.Entry<Auto_Sys_Config>(sys).State = System.Data.Entity.EntityState.Modified;
                return db.SaveChanges();
            }
        }


    }
}
