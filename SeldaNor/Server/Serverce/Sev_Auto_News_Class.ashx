<%@ WebHandler Language="C#" Class="Serverces.Sev_Auto_News_Class" %>
