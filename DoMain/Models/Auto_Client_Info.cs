/*
 * Holds one client record with Client_ID as the key through [Key]. Compay_ID, Car_ID and Sex are
 * stored as integers, while Area_ID and City_ID are kept as strings, and Create_Time records when
 * the record was created.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace DoMain.Models
{
    public class Auto_Client_Info
    {
        [Key]
        public int Client_ID { get; set; }
        public int Compay_ID { get; set; }
        public string Name { get; set; }
        public string Tel { get; set; }
        public string Area_ID { get; set; }
        public DateTime Create_Time { get; set; }
        public string QQ { get; set; }
        public string City_ID { get; set; }
        public int Car_ID { get; set; }
        public string Bei_Zhu { get; set; }
        public string Address { get; set; }
        public string Email { get; set; }
        public string Profession { get; set; }
        public int Sex { get; set; }
    }
}
