<%@ Page Title="Ordenar Archivos" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="OrdenarElementos.aspx.cs" Inherits="SGCDigital.OrdenarElementos" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Literal ID="LitMsg" runat="server" />
    <h2>Ordenar Archivos</h2>
    <p><asp:DropDownList ID="DdlArea" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdlArea_SelectedIndexChanged" /></p>
    <p><asp:ListBox ID="ListArchivos" runat="server" Rows="10" /></p>
    <p>
        <asp:ImageButton ID="ImgBtSubir" runat="server" ImageUrl="~/Images/subir.svg" AlternateText="Subir" OnClick="MoveTop" />
        <asp:ImageButton ID="ImgBtBajar" runat="server" ImageUrl="~/Images/bajar.svg" AlternateText="Bajar" OnClick="MoveBottom" />
        <asp:ImageButton ID="ImgBtGuardar" runat="server" ImageUrl="~/Images/guardar.svg" AlternateText="Guardar" OnClick="Guardar" />
    </p>
</asp:Content>
