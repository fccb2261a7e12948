<%@ WebHandler Language="C#" Class="UserServerce.Sev_zulin_price" %>
