<%@ WebHandler Language="C#" Class="Siteserver.Auto_Company_Server" %>
