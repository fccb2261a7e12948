<%@ WebHandler Language="C#" Class="Serverces.Sev_Auto_Template_Special" %>
