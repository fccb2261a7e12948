<%@ WebHandler Language="C#" Class="UserServerce.Sev_Auto_Company_HR" %>
