<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="thread.aspx.cs" Inherits="goodHelper.Web.thread" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <div class="pages" id="PageTop" runat="server"></div>
    <div class="post">
        <div class="author"><asp:Localize ID="htm_fAuthor" runat="server"></asp:Localize></div>
        <div class="title"><asp:Localize ID="htm_fTitle" runat="server"></asp:Localize></div>
        <div class="content"><asp:Localize ID="htm_fContent" runat="server"></asp:Localize></div>
    </div>
    <asp:DataList ID="datalistR" runat="server" RepeatLayout="Flow">
        <ItemTemplate>
            <div class="post">
                <div class="author"><%# GetUserInfo((long)Eval("userid")) %></div>
                <div class="title"><span>发布时间：<%# Eval("addtime") %> <em>[<%# Eval("ranking") %>楼]</em></span><strong><%# Eval("title") %></strong></div>
                <div class="content"><%# FormatString(Eval("contents").ToString()) %></div>
            </div>
        </ItemTemplate>
    </asp:DataList>
    <div class="pages" id="PageDown" runat="server"></div>
</asp:Content>
