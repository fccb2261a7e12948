<%@ WebHandler Language="C#" Class="UserServerce.Sev_Auto_Client_Info" %>
