<%@ WebHandler Language="C#" Class="SeldaNor.Server.Serverce.Tosql" %>
