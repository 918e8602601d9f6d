<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Post.aspx.cs" Inherits="goodHelper.Web.Post" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <h3>发表新主题：<asp:Label ID="lab_className" runat="server"></asp:Label></h3>
    <asp:HiddenField ID="hidden_classid" runat="server" />
    <p>标题：<asp:TextBox ID="txt_title" runat="server" MaxLength="100" Width="500"></asp:TextBox></p>
    <p>内容：<textarea id="editorContent" runat="server" cols="80" rows="12"></textarea></p>
    <p>验证码：<asp:TextBox ID="txt_vali" runat="server" MaxLength="4" Width="60"></asp:TextBox>
        <img src="validatePage.aspx" alt="验证码" onclick="this.src='validatePage.aspx?'+Math.random()" /></p>
    <p><asp:Button ID="btn_Save" runat="server" Text="发表" OnClick="btn_Save_Click" /></p>
</asp:Content>
