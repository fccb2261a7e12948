<%@ WebHandler Language="C#" Class="Siteserver.Sev_2car" %>
