<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="Search.aspx.cs" Inherits="goodHelper.Web.Search" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <asp:DataList ID="datalistF" runat="server" RepeatLayout="Table" CssClass="threadlist">
        <ItemTemplate>
            [<a href="List.aspx?fid=<%# Eval("classid") %>"><%# GetClassName(Eval("classid")) %></a>]
            <a href="thread.aspx?fid=<%# Eval("classid") %>&amp;pid=<%# Eval("fid") %>"><%# Eval("title") %></a>
            <span class="author"><%# Eval("username") %></span>
            <span class="time"><%# Eval("addtime") %></span>
        </ItemTemplate>
    </asp:DataList>
    <div class="pages">
        共<asp:Label ID="lab_DataCount" runat="server"></asp:Label>条
        第<asp:Label ID="lab_PageIndex" runat="server"></asp:Label>/<asp:Label ID="lab_PageCount" runat="server"></asp:Label>页
        <asp:LinkButton ID="btn_UpperPage" runat="server" OnClick="btn_UpperPage_Click">上一页</asp:LinkButton>
        <asp:LinkButton ID="btn_LowerPage" runat="server" OnClick="btn_LowerPage_Click">下一页</asp:LinkButton>
        <asp:TextBox ID="txt_JumpPage" runat="server" Width="30"></asp:TextBox>
        <asp:Button ID="btn_JumpPage" runat="server" Text="GO" OnClick="btn_JumpPage_Click" />
    </div>
</asp:Content>
