/*
 * Declares lookups by month and year: two return strings, and two build MVC SelectListItem lists.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace DoMain.IRepository
{
    public interface IRep_News_Analyze
    {
        string Get_Days_By_Month(int month);
        string get_data(int month, int year);
        List<SelectListItem> get_month(int month);
        List<SelectListItem> get_year(int year);
    }
}
