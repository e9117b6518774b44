<%@ Application Codebehind="Global.asax.cs" Inherits="Plataforma.MvcApplication" Language="C#" %>
