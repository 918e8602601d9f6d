<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="List.aspx.cs" Inherits="goodHelper.Web.List" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <div class="pages" id="PageTopShow" runat="server"></div>
    <asp:DataList ID="datalistF" runat="server" RepeatLayout="Table" CssClass="threadlist">
        <ItemTemplate>
            <%# StateImg((int)Eval("hits"), (int)Eval("replays")) %>
            <span class="state"><%# GetState((bool)Eval("isAllTop"), (bool)Eval("isTop"), (bool)Eval("isWonderful")) %></span>
            <a href="thread.aspx?fid=<%# Eval("classid") %>&amp;pid=<%# Eval("fid") %>"><%# Eval("title") %></a>
            <span class="author"><%# Eval("username") %></span>
            <span class="num"><%# Eval("replays") %>/<%# Eval("hits") %></span>
            <span class="lastre"><%# Eval("lastReUser") %> <%# Eval("lastReTime") %></span>
        </ItemTemplate>
    </asp:DataList>
    <div class="pages" id="PageDownShow" runat="server"></div>
</asp:Content>
