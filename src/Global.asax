<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="SGCDigital.Global" %>
