<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminIndex.aspx.cs" Inherits="goodHelper.Web.SysAdmin.AdminIndex" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>好帮手论坛后台管理</title></head>
<frameset rows="50,*">
    <frame name="top" src="AdminIndexTop.aspx" />
    <frameset cols="180,*">
        <frame name="left" src="AdminIndexLeft.aspx?action=main" />
        <frame name="main" src="AdminIndexMain.aspx" />
    </frameset>
</frameset>
</html>
