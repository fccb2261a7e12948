<%@ WebHandler Language="C#" Class="Serverces.Sev_Dealer_Price" %>
