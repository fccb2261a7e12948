<%@ WebHandler Language="C#" Class="Siteserver.Order_server" %>
