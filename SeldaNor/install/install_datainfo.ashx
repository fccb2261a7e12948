<%@ WebHandler Language="C#" Class="SeldaNor.install.install_datainfo" %>
