<%@ Page Language="C#" AutoEventWireup="true" CodeFile="CreateView.aspx.cs" Inherits="manage_Panoramic_CreateView" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>创建全景</title>
</head>
<body>
    <h1>创建全景</h1>
    <p>准备好全景图片和背景音乐，按步骤制作新的全景。</p>
    <p>制作完成的全景在<a href="PanoramicManage.aspx">全景管理</a>中查看。</p>
    <p><a href="PanoramicGuide.aspx">返回向导</a></p>
</body>
</html>
