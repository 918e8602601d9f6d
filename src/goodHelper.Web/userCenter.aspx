<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="userCenter.aspx.cs" Inherits="goodHelper.Web.userCenter" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <p><img id="userimg" runat="server" alt="头像" width="100" height="100" />
        <span id="lab_EditImg" runat="server"><a href="userImg.aspx">修改头像</a></span>
        <a href="userforum.aspx">我的主题</a></p>
    <dl>
        <dt>昵称：</dt><dd><asp:Label ID="lab_userName" runat="server"></asp:Label></dd>
        <dt>经验：</dt><dd><asp:Label ID="lab_exp" runat="server"></asp:Label></dd>
        <dt>积分：</dt><dd><asp:Label ID="lab_integral" runat="server"></asp:Label></dd>
        <dt>金币：</dt><dd><asp:Label ID="lab_gold" runat="server"></asp:Label></dd>
        <dt>主题：</dt><dd><asp:Label ID="lab_themeCount" runat="server"></asp:Label></dd>
        <dt>回复：</dt><dd><asp:Label ID="lab_replyCount" runat="server"></asp:Label></dd>
        <dt>注册时间：</dt><dd><asp:Label ID="lab_regDate" runat="server"></asp:Label></dd>
        <dt>最后登录：</dt><dd><asp:Label ID="lab_lastDate" runat="server"></asp:Label></dd>
    </dl>
</asp:Content>
