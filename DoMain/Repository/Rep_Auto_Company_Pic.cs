/*
 * Reads and writes each member's Auto_Company_Pic row, looked up by User_ID rather than by its
 * key, through one shared Soltato_DB context. Add inserts the row, Update copies the picture
 * fields onto the stored row, and Get_Entity fetches it.
 */
using System.Linq;
using System.Web;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;

namespace DoMain.Repository
{
    public class Rep_Auto_Company_Pic : IRep_Auto_Company_Pic
    {
        Soltato_DB objDB = new Soltato_DB();
        #region 修改图排序
        public bool Update(Auto_Company_Pic pic)
        {
            // First throws if the member has no row yet, so Add must have run for this User_ID
            // before Update.
            Auto_Company_Pic model = objDB.Auto_Company_Pics.First(C => C.User_ID == pic.User_ID);
            model.Pic_Che_Xing = pic.Pic_Che_Xing;
            model.Pic_Contect = pic.Pic_Contect;
            model.Pic_About = pic.Pic_About;
            model.Pic_Driver = pic.Pic_Driver;
            model.Pic_Message = pic.Pic_Message;
            model.Pic_Zi_Xun = pic.Pic_Zi_Xun;
            model.Pic_Zi_Xun_X_I = pic.Pic_Zi_Xun_X_I;
            model.Pic_Xun_Jia = pic.Pic_Xun_Jia;
            model.Pic_Zhao_Pin = pic.Pic_Zhao_Pin;
            objDB.Auto_Company_Pics.Add(model);
            objDB.Entry(model).State = System.Data.Entity.EntityState.Modified;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 添加图排序
        public bool Add(Auto_Company_Pic pic)
        {
            objDB.Auto_Company_Pics.Add(pic);
            objDB.Entry(pic).State = System.Data.Entity.EntityState.Added;
            if (objDB.SaveChanges() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 根据会员ID查询图片排序
        public Auto_Company_Pic Get_Entity(int Company_ID)
        {
            // The parameter is compared with User_ID; FirstOrDefault returns null when the member
            // has no row, so callers must check before using the result.
            var model = objDB.Auto_Company_Pics.FirstOrDefault(c => c.User_ID == Company_ID);
            return model;
        }
        #endregion
    }
}
