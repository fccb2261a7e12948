<%@ WebHandler Language="C#" Class="Serverces.Sev_Car_2Buy" %>
