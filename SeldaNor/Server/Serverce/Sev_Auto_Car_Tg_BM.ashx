<%@ WebHandler Language="C#" Class="Serverces.Sev_Auto_Car_Tg_BM" %>
