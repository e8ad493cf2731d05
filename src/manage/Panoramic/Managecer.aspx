<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Managecer.aspx.cs" Inherits="manage_Panoramic_Managecer" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>授权管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>授权管理</h1>
        <p>域名：<input name="keyworld" value="<%: keyworldtxt %>" />
        <asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
        <a href="Addcer.aspx?menu=add">添加授权</a></p>
        <table border="1">
            <tr><th>序号</th><th>域名</th><th>添加时间</th><th>状态</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("id") %></td>
                        <td><%# Eval("domain") %></td>
                        <td><%# Eval("exp") %></td>
                        <td><%# getsatrt((string)Eval("start"), Eval("exp").ToString()) %></td>
                        <td><a href="?menu=inline&amp;file=<%# Server.UrlEncode((string)Eval("filename")) %>"><%# getbottonname((string)Eval("start")) %></a>
                            <a href="?menu=try&amp;file=<%# Server.UrlEncode((string)Eval("filename")) %>">试用</a>
                            <a href="Addcer.aspx?menu=edit&amp;file=<%# Server.UrlEncode((string)Eval("filename")) %>">修改</a>
                            <a href="?menu=delete&amp;file=<%# Server.UrlEncode((string)Eval("filename")) %>" onclick="return confirm('确定要删除吗？');">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p>共 <asp:Label ID="Allnum" runat="server" /> 条
        <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Uppage" runat="server" />
        <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
        第 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="Allpage" runat="server" /> 页
        每页 <asp:TextBox ID="txtPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" />
        条（现为 <asp:Label ID="pagesize" runat="server" /> 条）
        转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /> 页</p>
    </form>
</body>
</html>
