<%@ WebHandler Language="C#" Class="Serverces.Sev_Auto_Xue_Che_BM" %>
