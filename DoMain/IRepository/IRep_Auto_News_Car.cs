/*
 * Declares batch add and update of Auto_News_Car lists, a string lookup by news ID, and deletion
 * by one news ID or an ID array.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_News_Car
    {
        bool Add(List<Auto_News_Car> list);

        bool update(List<Auto_News_Car> list);

        string Get_Car_ID(int news_ID);

        bool Dele_News_Car(int news_ID);

        bool Dele_All(string[] list);
    }
}
