<%@ WebHandler Language="C#" Class="Serverces.Sev_Auto_Special" %>
