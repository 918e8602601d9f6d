<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminIndexTop.aspx.cs" Inherits="goodHelper.Web.SysAdmin.AdminIndexTop" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title></title></head>
<body>
    <form id="form1" runat="server">
    <a href="AdminIndexLeft.aspx?action=main" target="left">分类管理</a> |
    <a href="AdminIndexLeft.aspx?action=f" target="left">主题管理</a> |
    <a href="Config.aspx" target="main">网站设置</a> |
    <a href="../default.aspx" target="_blank">论坛首页</a> |
    <a href="Login.aspx?act=out" target="_top">退出</a>
    </form>
</body>
</html>
