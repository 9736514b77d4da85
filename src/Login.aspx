<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="SGCDigital.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>SGC Digital - Iniciar sesión</title>
</head>
<body>
    <form id="login" runat="server">
        <h2>SGC Digital</h2>
        <p><asp:Label ID="LitErro" runat="server" /></p>
        <p><asp:TextBox ID="user" runat="server" placeholder="Número de empleado" /></p>
        <p><asp:TextBox ID="pass" runat="server" TextMode="Password" placeholder="Contraseña" /></p>
        <p><asp:Button ID="do_login" runat="server" Text="Entrar" OnClick="do_login_Click" /></p>
        <p><a href="Registro.aspx">Registrarse</a> | <a href="RecoveryPassword.aspx">¿Olvidaste tu contraseña?</a></p>
    </form>
</body>
</html>
