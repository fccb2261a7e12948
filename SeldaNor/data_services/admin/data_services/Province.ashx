<%@ WebHandler Language="C#" Class="data_services.admin.data_services.Province" %>
