<%@ WebHandler Language="C#" Class="Serverces.Car_Brand" %>
