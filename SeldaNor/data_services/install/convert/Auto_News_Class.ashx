<%@ WebHandler Language="C#" Class="data_services.install.convert.Auto_News_Class" %>
