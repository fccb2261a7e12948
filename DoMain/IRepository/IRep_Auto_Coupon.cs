/*
 * Declares add, delete, a paged admin string filtered by state and post flag, and a batch Post_All
 * over string IDs for Auto_Coupon records.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Coupon
    {
        bool Add(Auto_Coupon coupon);
        string Sele_Admin(int pageindex, int state, bool post);
        bool Post_All(string[] str_ID, bool post);
        bool Dele(int Coupon_ID);
    }
}
