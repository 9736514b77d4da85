<%@ Page Title="Cargar Archivos" Language="C#" MasterPageFile="~/SiteMaster.Master" AutoEventWireup="true" CodeBehind="CargaArchivos.aspx.cs" Inherits="SGCDigital.CargaArchivos" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Literal ID="LitMsg" runat="server" />
    <h2>Cargar Archivos</h2>
    <p><asp:DropDownList ID="DdlArea" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DdlArea_SelectedIndexChanged" /></p>
    <p><asp:TextBox ID="TxtRuta" runat="server" placeholder="Ruta (enlace del documento)" /></p>
    <p><asp:TextBox ID="TxtNombreArchivo" runat="server" placeholder="Nombre del archivo" /></p>
    <p><asp:DropDownList ID="DdlTipo" runat="server">
        <asp:ListItem>Consulta</asp:ListItem>
        <asp:ListItem>Descarga</asp:ListItem>
    </asp:DropDownList></p>
    <p>
        <asp:Button ID="BtnGuardar" runat="server" Text="Registrar" OnClick="BtnGuardar_Click" />
        <asp:Button ID="BtnActualizar" runat="server" Text="Guardar cambios" Enabled="false" OnClick="BtnActualizar_Click" />
    </p>
    <asp:GridView ID="GvArchivos" runat="server" AutoGenerateColumns="false" DataKeyNames="Id_Ruta" OnRowCommand="GvArchivos_RowCommand">
        <Columns>
            <asp:BoundField DataField="NombreArchivo" HeaderText="Archivo" />
            <asp:BoundField DataField="Ruta" HeaderText="Ruta" />
            <asp:BoundField DataField="Tipo" HeaderText="Tipo" />
            <asp:ButtonField CommandName="Editar" Text="Editar" />
            <asp:ButtonField CommandName="Eliminar" Text="Eliminar" />
        </Columns>
    </asp:GridView>
</asp:Content>
