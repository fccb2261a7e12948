/*
 * Declares static delegate fields on part of the repository class, each mapping an Auto_2car to a
 * bool, double or DateTime; none is assigned here, and invoking one still null throws
 * NullReferenceException.
 */
using DoMain.IRepository;
using DoMain.Models;
using System;
using System.Web.Mvc;

namespace DoMain.Repository
{
    public partial class Rep_Auto_2car : IRep_Auto_2car
    {
        /// <summary>
        /// Being static, each delegate is shared by every repository instance.
        /// </summary>
        private static Func<Auto_2car, bool> Is租金暂停1;
        private static Func<Auto_2car, double> Kzj1;
        private static Func<Auto_2car, double> cztm1;
        private static Func<Auto_2car, double> jyqzj1;
        private static Func<Auto_2car, DateTime> rq_czf1;
        private static Func<Auto_2car, DateTime> sj_qzf1;
        private static Func<Auto_2car, bool> Iszyrscswl1;
        private static Func<Auto_2car, DateTime> sj_wljszzdzr111;
        private static Func<Auto_2car, double> zyd1;
        private static Func<Auto_2car, double> zyj1;
        private static Func<Auto_2car, DateTime> sj_ywsk1;
        private static Func<Auto_2car, DateTime> sj_jz1;
    }
}
