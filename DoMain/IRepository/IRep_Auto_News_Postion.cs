/*
 * Declares the news-to-position link store: batch add and update, a string lookup by news ID, and
 * deletes.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_News_Postion
    {
        bool Add(List<Auto_News_Postion> list);

        bool Update(List<Auto_News_Postion> list);

        string Get_position_ID(int news_ID);

        bool Dele_News_position(int news_ID);

        bool Dele_All(string[] list);
    }
}
