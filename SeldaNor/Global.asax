<%@ Application Codebehind="MvcApplication.cs" Inherits="SeldaNor.MvcApplication" Language="C#" %>
