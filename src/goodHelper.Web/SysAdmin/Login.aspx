<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="goodHelper.Web.SysAdmin.Login" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台登录</title></head>
<body>
    <form id="form1" runat="server">
    <p>账号：<input type="text" id="txtLoginID" runat="server" /></p>
    <p>密码：<input type="password" id="txtPwd" runat="server" /></p>
    <p>验证码：<input type="text" id="txtVali" runat="server" maxlength="4" size="6" />
        <img src="../validatePage.aspx" alt="验证码" onclick="this.src='../validatePage.aspx?'+Math.random()" /></p>
    <p><asp:ImageButton ID="but_Submit" runat="server" AlternateText="登录" OnClick="but_Submit_Click" />
        <asp:Label ID="labErrMsg" runat="server" ForeColor="Red"></asp:Label></p>
    </form>
</body>
</html>
