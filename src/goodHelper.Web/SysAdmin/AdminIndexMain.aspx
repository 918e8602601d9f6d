<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminIndexMain.aspx.cs" Inherits="goodHelper.Web.SysAdmin.AdminIndexMain" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title></title></head>
<body>
    <p>欢迎使用好帮手论坛后台管理。</p>
</body>
</html>
