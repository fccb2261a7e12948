/*
 * Declares a paged string listing of feedback plus add and delete by ID.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Sys_Feedback
    {
        string Sele_Admin(int pageindex);

        bool Dele(int fbID);

        bool Add(Auto_Sys_Feedback entity);
    }
}
