<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Config.aspx.cs" Inherits="goodHelper.Web.SysAdmin.Config" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站设置</title></head>
<body>
    <form id="form1" runat="server">
    <p>网站名称：<asp:TextBox ID="txt_webName" runat="server"></asp:TextBox></p>
    <p>网站地址：<asp:TextBox ID="txt_webSite" runat="server"></asp:TextBox></p>
    <p>关键字：<asp:TextBox ID="txt_keywords" runat="server"></asp:TextBox></p>
    <p>网站描述：<asp:TextBox ID="txt_description" runat="server"></asp:TextBox></p>
    <p>过滤字符：<asp:TextBox ID="txt_filter" runat="server"></asp:TextBox></p>
    <p>发帖奖励 经验：<asp:TextBox ID="txt_F_exp" runat="server"></asp:TextBox>
        积分：<asp:TextBox ID="txt_F_integral" runat="server"></asp:TextBox>
        金币：<asp:TextBox ID="txt_F_gold" runat="server"></asp:TextBox></p>
    <p>回帖奖励 经验：<asp:TextBox ID="txt_R_exp" runat="server"></asp:TextBox>
        积分：<asp:TextBox ID="txt_R_integral" runat="server"></asp:TextBox>
        金币：<asp:TextBox ID="txt_R_gold" runat="server"></asp:TextBox></p>
    <p>水印设置：<asp:RadioButtonList ID="WaterSet" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
            <asp:ListItem Value="0">不加水印</asp:ListItem>
            <asp:ListItem Value="1">文字水印</asp:ListItem>
        </asp:RadioButtonList></p>
    <p>水印文字：<asp:TextBox ID="txt_Water" runat="server"></asp:TextBox></p>
    <p><asp:Button ID="btn_Save" runat="server" Text="保存" OnClick="btn_Save_Click" /></p>
    </form>
</body>
</html>
