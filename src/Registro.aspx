<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Registro.aspx.cs" Inherits="SGCDigital.Registro" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>SGC Digital - Registro</title>
</head>
<body>
    <asp:Literal ID="LitMsg" runat="server" />
    <form id="login" runat="server">
        <h2>Registro</h2>
        <p><asp:TextBox ID="TxtEmpleado" runat="server" placeholder="Número de empleado" /></p>
        <p><asp:TextBox ID="TxtEmail" runat="server" placeholder="Correo empresarial" /></p>
        <p><asp:TextBox ID="TxtPass" runat="server" TextMode="Password" placeholder="Contraseña" /></p>
        <p><asp:TextBox ID="TxtRPass" runat="server" TextMode="Password" placeholder="Repite la contraseña" /></p>
        <p><asp:DropDownList ID="DdlArea" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="DdlArea" InitialValue="-- Seleccione--" ErrorMessage="Selecciona tu área" /></p>
        <p><asp:Button ID="BtnGuardar" runat="server" Text="Registrarme" OnClick="BtnGuardar_Click" /></p>
        <p><a href="Login.aspx">Iniciar sesión</a></p>
    </form>
</body>
</html>
