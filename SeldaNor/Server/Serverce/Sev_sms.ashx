<%@ WebHandler Language="C#" Class="Serverces.Sev_sms" %>
