<%@ WebHandler Language="C#" Class="Serverces.Sev_Tuan_Car_Tg" %>
