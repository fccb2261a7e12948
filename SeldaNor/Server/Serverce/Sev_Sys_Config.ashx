<%@ WebHandler Language="C#" Class="Serverces.Sev_Sys_Config" %>
