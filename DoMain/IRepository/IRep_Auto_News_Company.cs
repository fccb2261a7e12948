/*
 * Declares the news-to-company link store: batch add, update and delete of Auto_News_Company
 * lists, a string lookup by news ID, and deletes by news ID, ID array or company.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_News_Company
    {
        bool Add(List<Auto_News_Company> list);

        bool Update(List<Auto_News_Company> list);

        string Get_Company_ID(int news_ID);

        bool Dele_News_Company(int news_ID);


        Auto_News_Company Get_Entity(int new_ID);

        bool Dele(List<Auto_News_Company> list);

        bool Dele_All(string[] list);

        bool Dele_All_Company(int company_ID);
    }
}
