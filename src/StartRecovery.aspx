<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StartRecovery.aspx.cs" Inherits="SGCDigital.StartRecovery" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>SGC Digital - Nueva contraseña</title>
</head>
<body>
    <asp:Literal ID="LitMsg" runat="server" />
    <form id="login" runat="server">
        <h2>Nueva contraseña</h2>
        <p><asp:TextBox ID="TxtPassword" runat="server" TextMode="Password" placeholder="Nueva contraseña" /></p>
        <p><asp:TextBox ID="TxtPassword2" runat="server" TextMode="Password" placeholder="Repite la contraseña" /></p>
        <p><asp:Button ID="BtnGuardar" runat="server" Text="Guardar" OnClick="BtnGuardar_Click" /></p>
    </form>
</body>
</html>
