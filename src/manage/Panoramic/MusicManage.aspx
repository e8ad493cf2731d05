<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MusicManage.aspx.cs" Inherits="manage_Panoramic_MusicManage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>背景音乐管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>背景音乐管理</h1>
        <table border="1">
            <tr><th>编号</th><th>标题</th><th>地址</th><th>添加时间</th><th>操作</th></tr>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("GroupID") %></td>
                        <td><%# Eval("Title") %></td>
                        <td><%# Eval("MusicUrl") %></td>
                        <td><%# Eval("AddTime") %></td>
                        <td><a href="?menu=delete&amp;id=<%# Eval("GroupID") %>" onclick="return confirm('确定要删除吗？');">删除</a></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <p>共 <asp:Label ID="Allnum" runat="server" /> 条
        <asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Uppage" runat="server" />
        <asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
        第 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="Allpage" runat="server" /> 页
        每页 <asp:TextBox ID="txtPage" runat="server" Columns="3" AutoPostBack="true" OnTextChanged="txtPage_TextChanged" /> 条
        转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" /> 页</p>
    </form>
</body>
</html>
