<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ClassDel.aspx.cs" Inherits="goodHelper.Web.SysAdmin.ClassDel" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title></title></head>
<body>
    <form id="form1" runat="server"></form>
</body>
</html>
