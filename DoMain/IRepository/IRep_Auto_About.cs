/*
 * Contract for Auto_About: read one by ID, or update one string chosen by type.
 */
using DoMain.Models;
namespace DoMain.IRepository
{
    public interface IRep_Auto_About
    {
        bool Update(string type,string str);
        Auto_About Sele_By_ID(int ID);
    }
}
