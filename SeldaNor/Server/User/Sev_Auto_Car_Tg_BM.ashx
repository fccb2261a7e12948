<%@ WebHandler Language="C#" Class="UserServerce.Sev_Auto_Car_Tg_BM" %>
