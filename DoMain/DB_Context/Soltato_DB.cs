/*
 * Defines the Entity Framework 6 context that the program uses to read and write its data.
 * Constructing it binds to the store named by "EFCTP", and each DbSet property exposes one entity
 * type for LINQ queries, Add and Remove. Changes made through any set are tracked by that one
 * context instance and are written together when SaveChanges is called on it. DbContext is
 * IDisposable, so each instance is a separate unit of work, released with Dispose or a using
 * block.
 */
using System.Data.Entity;
using DoMain.Models;

namespace DoMain.DB_Context
{
    public class Soltato_DB : DbContext
    {
        /// <summary>
        /// EF6 treats "EFCTP" as a connection-string name when the application configuration has
        /// one by that name, and otherwise as a database name under its default connection factory.
        /// Renaming that entry therefore breaks the connection or points at a different database.
        /// </summary>
        public Soltato_DB()
            : base("EFCTP")
        { }

        #region 用户部分
        /// <summary>
        /// DbContext finds these public DbSet properties by reflection when an instance is built
        /// and assigns each one a set, so they are non-null without code here. An entity type
        /// enters the model only if it is listed here or is reachable through navigation properties
        /// of a listed type.
        /// </summary>
        public DbSet<Auto_Special> Auto_Specials { get; set; }
        public DbSet<Auto_Template_Special> Auto_Template_Specials { get; set; }
        public DbSet<Auto_Role> Auto_Roles { get; set; }
        public DbSet<Auto_User_Role> Auto_User_Roles { get; set; }
        public DbSet<Auto_Controller_Action_Role> Auto_Controller_Action_Roles { get; set; }
        public DbSet<Auto_Controller_Action> Auto_Controller_Actions { get; set; }
        public DbSet<Auto_User> Auto_Users { get; set; }
        public DbSet<Auto_Dian_Dong_Ji> Auto_Dian_Dong_Ji { get; set; }
        public DbSet<Auto_Valuer> Auto_Valuers { get; set; }
        public DbSet<Auto_Company_View> Auto_Company_Views { get; set; }
        public DbSet<Auto_Company_Pic> Auto_Company_Pics { get; set; }
        public DbSet<Auto_Send> Auto_Sends { get; set; }
        public DbSet<Auto_Company_Worker> Auto_Company_Workers{ get; set; }
        public DbSet<Auto_Company_HR> Auto_Company_HRs { get; set; }
      
        #endregion
        /// <summary>
        /// Sets outside the region are mapped the same way, because the region only groups lines in
        /// the editor and has no effect on the model.
        /// </summary>
        public DbSet<Auto_Sys_Wei_Bo> Auto_Sys_Wei_Bos { get; set; }
        public DbSet<Auto_Company_Message> Auto_Company_Messages { get; set; }//公司留言

        public DbSet<Auto_Xue_Che_Price> Auto_Xue_Che_Prices{ get; set; }
        public DbSet<Auto_Xue_Che_BM> Auto_Xue_Che_BMs { get; set; }
        public DbSet<Auto_Teacher> Auto_Teachers { get; set; }
        public DbSet<Auto_2car_Buy> Auto_2car_Buys { get; set; }
        public DbSet<Auto_Coupon> Auto_Coupons { get; set; }
        public DbSet<Auto_Client_Info> Auto_Client_Infos { get; set; }

        /// <summary>
        /// Under EF's default conventions, table names come from the entity type names, not from
        /// these property names. Renaming a property changes only the code that uses it, while
        /// renaming a type can change the mapped table.
        /// </summary>
        public DbSet<Auto_About> Auto_Abouts { get; set; }
        public DbSet<Auto_I_Tg_BM> Auto_I_Tg_BMs { get; set; }
        public DbSet<Auto_I_Tg_Car> Auto_I_Tg_Cars { get; set; }
        public DbSet<Auto_Driver> Auto_Drivers { get; set; }
        public DbSet<Auto_Order> Auto_Orders { get; set; }
        public DbSet<Auto_Car_Tg_BM> Auto_Car_Tg_BMs { get; set; }
        public DbSet<Auto_Login> Auto_Logins { get; set; }
        public DbSet<Auto_User_Company_Theme> Auto_User_Company_Themes { get; set; }
        public DbSet<Auto_News_Class> Auto_News_Classs { get; set; }
        public DbSet<Auto_Position> Auto_Positions { get; set; }
        public DbSet<Auto_Class> Auto_Classs { get; set; }
        public DbSet<Auto_Person> Auto_Persons { get; set; }
        public DbSet<Auto_Sys_Config> Auto_Sys_Configs { get; set; }
        public DbSet<Auto_An_Quan> Auto_AnQuans { get; set; }
        public DbSet<Auto_Bian_Su_Xiang> Auto_BianSuXiangs { get; set; }
        public DbSet<Auto_Can_Shu> Auto_CanShus { get; set; }
        public DbSet<Auto_Bo_Li> Auto_BoLis { get; set; }
        public DbSet<Auto_Cao_Kong> Auto_CaoKongs { get; set; }
        public DbSet<Auto_Che_Lun> Auto_CheLuns { get; set; }
        public DbSet<Auto_Che_Sheng> Auto_CheShengs { get; set; }
        public DbSet<Auto_Deng_Guang> Auto_DengGuangs { get; set; }
        public DbSet<Auto_Di_Pan> Auto_DiPans { get; set; }
        public DbSet<Auto_Duo_Mei_Ti> Auto_DuoMeiTis { get; set; }
        public DbSet<Auto_Fa_Dong_Ji> Auto_FaDongJis { get; set; }
        public DbSet<Auto_Gao_Ke_Ji> Auto_GaoKeJis { get; set; }
        public DbSet<Auto_Kong_Tiao> Auto_KongTiaos { get; set; }
        public DbSet<Auto_Nei_Pei_Zhi> Auto_NeiPeiZhis { get; set; }
        public DbSet<Auto_Wai_Pei_Zhi> Auto_WaiPeiZhis { get; set; }
        public DbSet<Auto_Zuo_Yi> Auto_ZuoYis { get; set; }
        public DbSet<Auto_2car> Auto_2cars { get; set; }
        public DbSet<Auto_Car_Brand> Auto_Car_Brands { get; set; }
        public DbSet<Auto_Car_Price> Auto_Car_Prices { get; set; }
        public DbSet<Auto_Company_Info> Auto_Company_Infos { get; set; }
        public DbSet<Auto_Area> Auto_Areas { get; set; }
        public DbSet<Auto_City> Auto_Citys { get; set; }
        public DbSet<Auto_Province> Auto_Provinces { get; set; }
        public DbSet<Auto_Friend_Link> Auto_Friend_Links { get; set; }
        public DbSet<Auto_Photo> Auto_Photos { get; set; }
        public DbSet<Auto_Photo_Brand> Auto_Photo_Brands { get; set; }
        public DbSet<Auto_Car_Tg> Auto_Car_Tgs { get; set; }
        public DbSet<Auto_News> Auto_Newss { get; set; }
        public DbSet<Auto_Sys_Feedback> Auto_Sys_Feedback { get; set; }
        public DbSet<Auto_Advertising> Auto_Advertising { get; set; }
        /// <summary>
        /// These types lack the Auto_ prefix, but EF gives prefixes no meaning and maps them like
        /// the rest.
        /// </summary>
        public DbSet<Cai_Ji_Brand> Cai_Ji_Brands { get; set; }
        public DbSet<Cai_Ji_Car> Cai_Ji_Cars { get; set; }
        public DbSet<Cai_Ji_Photo> Cai_Ji_Photos { get; set; }
        public DbSet<Auto_News_Postion> Auto_News_Postions { get; set; }
        public DbSet<Auto_News_Car> Auto_News_Cars { get; set; }
        public DbSet<Auto_News_Company> Auto_News_Companys { get; set; }
        public DbSet<Auto_News_Main> Auto_News_Mains { get; set; }
        public DbSet<Auto_zulin_price> Auto_zulin_prices { get; set; }
        /// <summary>
        /// The lower-case name is only the C# member, used as context.auto_ips, while the mapping
        /// still follows the Auto_ip type.
        /// </summary>
        public DbSet<Auto_ip> auto_ips { get; set; }
    }
}
