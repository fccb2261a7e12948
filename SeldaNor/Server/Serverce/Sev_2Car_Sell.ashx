<%@ WebHandler Language="C#" Class="Serverces.Sev_2Car_Sell" %>
