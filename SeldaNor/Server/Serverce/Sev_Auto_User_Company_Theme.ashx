<%@ WebHandler Language="C#" Class="Serverces.Sev_Auto_User_Company_Theme" %>
