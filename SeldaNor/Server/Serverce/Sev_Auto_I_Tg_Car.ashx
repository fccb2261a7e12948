<%@ WebHandler Language="C#" Class="Serverces.Sev_Auto_I_Tg_Car" %>
