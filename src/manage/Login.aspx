<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Login.aspx.cs" Inherits="manage_Login" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>管理员登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>管理员登录</h1>
        <p>用户名：<asp:TextBox ID="username" runat="server" /></p>
        <p>密　码：<asp:TextBox ID="password" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" />
        <asp:Label ID="msg" runat="server" ForeColor="Red" /></p>
    </form>
</body>
</html>
