<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminIndexLeft.aspx.cs" Inherits="goodHelper.Web.SysAdmin.AdminIndexLeft" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title></title></head>
<body>
    <form id="form1" runat="server">
    <ul id="menu" runat="server"></ul>
    </form>
</body>
</html>
