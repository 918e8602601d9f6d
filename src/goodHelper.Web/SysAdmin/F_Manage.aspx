<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="F_Manage.aspx.cs" Inherits="goodHelper.Web.SysAdmin.F_Manage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>主题管理</title></head>
<body>
    <form id="form1" runat="server">
    <p>标题：<asp:TextBox ID="txt_Search" runat="server"></asp:TextBox>
        <asp:Button ID="btn_Search" runat="server" Text="搜索" OnClick="btn_Search_Click" />
        <asp:HiddenField ID="hidden_SearchTxt" runat="server" /></p>
    <asp:DataList ID="datalistF" runat="server" OnItemCommand="datalistF_ItemCommand">
        <ItemTemplate>
            <%# Eval("title") %>
            <span class="state"><%# (bool)Eval("isAllTop") ? "[总置顶]" : "" %><%# (bool)Eval("isTop") ? "[置顶]" : "" %><%# (bool)Eval("isWonderful") ? "[精华]" : "" %></span>
            <%# Eval("username") %> <%# Eval("addtime") %>
            <asp:LinkButton runat="server" CommandName="show" CommandArgument='<%# Eval("fid") %>'>查看</asp:LinkButton>
            <asp:LinkButton runat="server" CommandName="update" CommandArgument='<%# Eval("fid") %>'>修改</asp:LinkButton>
            <asp:LinkButton runat="server" CommandName="delete" CommandArgument='<%# Eval("fid") %>' OnClientClick="return confirm('确定删除吗？');">删除</asp:LinkButton>
        </ItemTemplate>
    </asp:DataList>
    <div id="downHtml" runat="server">
        共<asp:Label ID="lab_DataCount" runat="server"></asp:Label>条
        第<asp:Label ID="lab_PageIndex" runat="server"></asp:Label>/<asp:Label ID="lab_PageCount" runat="server"></asp:Label>页
        <asp:LinkButton ID="btn_UpperPage" runat="server" OnClick="btn_UpperPage_Click">上一页</asp:LinkButton>
        <asp:LinkButton ID="btn_LowerPage" runat="server" OnClick="btn_LowerPage_Click">下一页</asp:LinkButton>
        <asp:TextBox ID="txt_JumpPage" runat="server" Width="30"></asp:TextBox>
        <asp:Button ID="btn_JumpPage" runat="server" Text="GO" OnClick="btn_JumpPage_Click" />
    </div>
    </form>
</body>
</html>
