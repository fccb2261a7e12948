<%@ WebHandler Language="C#" Class="Serverces.Di_Qu" %>
