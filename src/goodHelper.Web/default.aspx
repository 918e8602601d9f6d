<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="_Default" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <div class="forum_list" id="ListForum" runat="server"></div>
</asp:Content>
