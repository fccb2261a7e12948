<%@ WebHandler Language="C#" Class="Serverces.Sev_User_Company" %>
