<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RecoveryPassword.aspx.cs" Inherits="SGCDigital.RecoveryPassword" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>SGC Digital - Recuperar contraseña</title>
</head>
<body>
    <asp:Literal ID="LitMsg" runat="server" />
    <form id="login" runat="server">
        <h2>Recuperar contraseña</h2>
        <p><asp:TextBox ID="TxtEmpleado" runat="server" placeholder="Número de empleado" /></p>
        <p><asp:Button ID="BtnGuardar" runat="server" Text="Enviar correo" OnClick="BtnGuardar_Click" /></p>
        <p><a href="Login.aspx">Iniciar sesión</a></p>
    </form>
</body>
</html>
