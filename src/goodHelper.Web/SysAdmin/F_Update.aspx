<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="F_Update.aspx.cs" Inherits="goodHelper.Web.SysAdmin.F_Update" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改主题</title></head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="hidden_fid" runat="server" />
    <p>标题：<asp:TextBox ID="txtTitle" runat="server" Width="500"></asp:TextBox></p>
    <p><asp:CheckBox ID="chk_IsAllTop" runat="server" Text="总置顶" />
        <asp:CheckBox ID="chk_IsTop" runat="server" Text="置顶" />
        <asp:CheckBox ID="chk_IsWonderful" runat="server" Text="精华" /></p>
    <p>内容：<textarea id="editorContent" runat="server" cols="80" rows="12"></textarea></p>
    <p><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /></p>
    </form>
</body>
</html>
