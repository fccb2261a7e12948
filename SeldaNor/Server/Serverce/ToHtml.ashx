<%@ WebHandler Language="C#" Class="Serverces.Sev_ToHtml" %>
