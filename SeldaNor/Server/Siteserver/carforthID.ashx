<%@ WebHandler Language="C#" Class="Siteserver.Car_Brand" %>
