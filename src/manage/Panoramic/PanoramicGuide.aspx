<%@ Page Language="C#" AutoEventWireup="true" CodeFile="PanoramicGuide.aspx.cs" Inherits="manage_Panoramic_PanoramicGuide" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>全景管理向导</title>
</head>
<body>
    <h1>全景管理向导</h1>
    <ul>
        <li><a href="PanoramicManage.aspx">全景管理</a>：查看、删除已发布的全景</li>
        <li><a href="MusicManage.aspx">背景音乐管理</a>：查看、删除全景的背景音乐</li>
        <li><a href="Managecer.aspx">授权管理</a>：客户域名的授权证书</li>
        <li><a href="CreateView.aspx">创建全景</a>：制作新的全景</li>
    </ul>
</body>
</html>
