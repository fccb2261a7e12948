/*
 * Declares the contract for person records: CRUD by entity or ID, counts for several states, and
 * batch flag changes. Each flag has a set and cancel method taking user IDs as strings.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
	public interface IRep_Auto_Person
	{
		bool Add(Auto_Person entity);

		bool Dele(int id);

		bool Update(Auto_Person entity);

        int Sele_Disable_NO();

        int Sele_Post();

        int Sele_Allcount();

        int Sele_Nocheck_NO();

        /// <summary>
        /// The ID parameters of these batch methods are string arrays, not ints.
        /// </summary>
        bool Cancel_Disable(string[] user_ID);

        bool Com_Disable(string[] User_ID);

        bool Check(string[] User_ID);

        bool Cancel_Check(string[] User_ID);

        bool Cancel_Post(string[] User_ID);

        bool Post(string[] User_ID);
    
        /// <summary>
        /// 员工头像上传 取得
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        Auto_Person Sele_Person_By_ID(int user_ID);

        bool Update_Contect(Auto_Person person);

        bool Update_Tel(int user_ID, string tel);

        /// <summary>
        /// Takes a user ID like Sele_Person_By_ID and also returns a single Auto_Person.
        /// </summary>
        Auto_Person Gete_Entity(int user_ID);
    }
}
