<%@ WebHandler Language="C#" Class="Serverces.Sev_Xue_Che_Price" %>
