<%@ WebHandler Language="C#" Class="Serverces.Sev_Auto_Company_Message" %>
