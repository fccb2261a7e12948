<%@ WebHandler Language="C#" Class="UserServerce.Sev_Teacher" %>
