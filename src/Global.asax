<%@ Application Codebehind="Global.asax.cs" Inherits="Corn.MvcApplication" Language="C#" %>
