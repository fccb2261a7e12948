<%@ WebHandler Language="C#" Class="UserServerce.Sev_Dealer_Price" %>
