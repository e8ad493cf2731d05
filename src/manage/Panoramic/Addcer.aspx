<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Addcer.aspx.cs" Inherits="manage_Panoramic_Addcer" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>授权</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1><asp:Label ID="TitleLabel" runat="server" /></h1>
        <p>域名：<asp:TextBox ID="domain" runat="server" /></p>
        <p>状态：<asp:DropDownList ID="carstart" runat="server">
            <asp:ListItem Value="true">通过</asp:ListItem>
            <asp:ListItem Value="false">未通过</asp:ListItem>
            <asp:ListItem Value="none">试用</asp:ListItem>
        </asp:DropDownList></p>
        <p><asp:Button ID="Button1" runat="server" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="返回" OnClick="Button2_Click" /></p>
    </form>
</body>
</html>
