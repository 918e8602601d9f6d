<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ClassManage.aspx.cs" Inherits="goodHelper.Web.SysAdmin.ClassManage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>分类管理</title></head>
<body>
    <form id="form1" runat="server">
    <p><a href="ClassAdd.aspx">添加顶级分类</a></p>
    <table>
        <tr><th>分类名称</th><th>描述</th><th>操作</th></tr>
        <asp:Localize ID="ClassList" runat="server"></asp:Localize>
    </table>
    </form>
</body>
</html>
