<%@ WebHandler Language="C#" Class="Siteserver.News_server" %>
