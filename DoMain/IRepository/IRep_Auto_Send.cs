/*
 * Declares a single insert of an Auto_Send record returning success.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_Send
    {
        bool Add(Auto_Send send);
    }
}
