/*
 * Declares city lookups keyed by string IDs, returning a province ID, a city list, a single city,
 * or the string from Sele_City_Json.
 */
using System.Collections.Generic;
using DoMain.Models;

namespace DoMain.IRepository
{
    public interface IRep_Auto_City
    {
        string Sele_Province_ID(string city_id);
        List<Auto_City> Sele_City(string province_id);
        string Sele_City_Json(string province_id);
        Auto_City Sele_City_By_ID(string city_ID);
    }
}
