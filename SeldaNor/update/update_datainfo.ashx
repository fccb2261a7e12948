<%@ WebHandler Language="C#" Class="SeldaNor.update.update_datainfo" %>
