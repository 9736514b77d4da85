<%@ Page Title="Lista Maestra" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="SGCDigital._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Literal ID="LitMsg" runat="server" />
    <h2>Lista Maestra</h2>
    <asp:Literal ID="LitLista" runat="server" />
</asp:Content>
