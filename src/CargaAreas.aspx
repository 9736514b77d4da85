<%@ Page Title="Nueva Area" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="CargaAreas.aspx.cs" Inherits="SGCDigital.CargaAreas" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Literal ID="LitMsg" runat="server" />
    <h2>Nueva Area</h2>
    <p><asp:DropDownList ID="DdlArea" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdlArea_SelectedIndexChanged" /></p>
    <p><asp:TextBox ID="TxtNombre" runat="server" placeholder="Nombre del grupo" /></p>
    <p><asp:TextBox ID="TxtRuta" runat="server" placeholder="Ruta" /></p>
    <p>
        <asp:Button ID="BtnGuardar" runat="server" Text="Registrar" OnClick="BtnGuardar_Click" />
        <asp:Button ID="BtnActualizar" runat="server" Text="Guardar cambios" OnClick="BtnActualizar_Click" />
    </p>
</asp:Content>
