<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="reg.aspx.cs" Inherits="goodHelper.Web.Reg" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <h3>注册</h3>
    <p>账号：<asp:TextBox ID="txt_loginID" runat="server"></asp:TextBox></p>
    <p>昵称：<asp:TextBox ID="txt_userName" runat="server"></asp:TextBox></p>
    <p>密码：<asp:TextBox ID="txt_password" runat="server" TextMode="Password"></asp:TextBox></p>
    <p>确认密码：<asp:TextBox ID="txt_rePassword" runat="server" TextMode="Password"></asp:TextBox></p>
    <p>验证码：<asp:TextBox ID="txt_vali" runat="server" MaxLength="4" Width="60"></asp:TextBox>
        <img src="validatePage.aspx" alt="验证码" onclick="this.src='validatePage.aspx?'+Math.random()" /></p>
    <p><asp:Button ID="btn_Login" runat="server" Text="注册" OnClick="btn_Login_Click" />
        <asp:Label ID="lab_ErrMsg" runat="server" ForeColor="Red"></asp:Label></p>
</asp:Content>
