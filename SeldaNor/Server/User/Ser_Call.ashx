<%@ WebHandler Language="C#" Class="SeldaNor.Server.User.Ser_Call" %>
