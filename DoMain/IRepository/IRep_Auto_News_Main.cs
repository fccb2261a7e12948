/*
 * Declares storage for the Auto_News_Main part of a news item, keyed by news ID, with string
 * lookups for its content and picture path.
 */
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_News_Main
    {

        bool Add(Auto_News_Main main);

        bool Update(Auto_News_Main main);

        bool Dele(int news_ID);

        Auto_News_Main Get_Entity(int news_ID);

        string Get_Str(int news_ID);

        /// <summary>
        /// 获取新闻左侧图片路径
        /// </summary>
        /// <param name="News_ID"></param>
        /// <returns></returns>
        string Pic_list(int News_ID);

        bool Dele_All(string[] list);
    }
}
