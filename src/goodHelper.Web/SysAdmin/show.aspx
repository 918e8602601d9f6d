<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="show.aspx.cs" Inherits="goodHelper.Web.SysAdmin.show" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>查看主题</title></head>
<body>
    <h3><asp:Label ID="lab_title" runat="server"></asp:Label></h3>
    <p>作者：<asp:Label ID="lab_username" runat="server"></asp:Label>
        发布时间：<asp:Label ID="lab_addtime" runat="server"></asp:Label></p>
    <div><asp:Localize ID="htm_contents" runat="server"></asp:Localize></div>
    <p><a href="F_Manage.aspx">返回</a></p>
</body>
</html>
