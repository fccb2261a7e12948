<%@ WebHandler Language="C#" Class="Serverces.Sev_Auto_Client_Info" %>
