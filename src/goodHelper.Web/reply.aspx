<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="reply.aspx.cs" Inherits="goodHelper.Web.reply" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <asp:HiddenField ID="hidden_fid" runat="server" />
    <asp:HiddenField ID="hidden_classid" runat="server" />
    <p>标题：<asp:TextBox ID="txt_title" runat="server" Width="500"></asp:TextBox></p>
    <p>内容：<textarea id="editorContent" runat="server" cols="80" rows="12"></textarea></p>
    <p>验证码：<asp:TextBox ID="txt_vali" runat="server" MaxLength="4" Width="60"></asp:TextBox>
        <img src="validatePage.aspx" alt="验证码" onclick="this.src='validatePage.aspx?'+Math.random()" /></p>
    <p><asp:Button ID="btn_Save" runat="server" Text="回复" OnClick="btn_Save_Click" />
        <asp:Button ID="btn_Back" runat="server" Text="返回" OnClientClick="history.back();return false;" /></p>
</asp:Content>
