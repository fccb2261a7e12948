/*
 * View model that bundles a company's info, person, login and site config with an Auto_2car list,
 * all supplied through its only constructor.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web.Mvc;
namespace DoMain.Models
{
    public class View_Mode_Ershou_Company_about
    {
        public Auto_Company_Info Auto_Company_Info { get; set; }
        public Auto_Person Auto_Person { get; set; }
        public Auto_Login Auto_Login { get; set; }
        public Auto_Sys_Config Auto_Sys_Config { get; set; }
        public List<Auto_2car> Auto_2car_gd { get; set; }

        /// <summary>
        /// With no parameterless constructor, MVC's default model binder cannot create this type,
        /// so it is built in code. Each argument is stored by reference as given, nulls included,
        /// and the Auto_2car list lands in Auto_2car_gd.
        /// </summary>
        public View_Mode_Ershou_Company_about(Auto_Company_Info Auto_Company_Info, Auto_Person Auto_Person,
            Auto_Login Auto_Login, Auto_Sys_Config Auto_Sys_Config, List<Auto_2car> Auto_2car)
        {
            this.Auto_Company_Info = Auto_Company_Info;
            this.Auto_Person = Auto_Person;
            this.Auto_Login = Auto_Login;
            this.Auto_Sys_Config = Auto_Sys_Config;
            this.Auto_2car_gd = Auto_2car;
        }
    }
}
