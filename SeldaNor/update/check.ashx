<%@ WebHandler Language="C#" Class="SeldaNor.update.check" %>
