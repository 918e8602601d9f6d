<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ClassAdd.aspx.cs" Inherits="goodHelper.Web.SysAdmin.ClassAdd" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>论坛版块</title></head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="labPageTitle" runat="server" Text="添加论坛版块"></asp:Label></h3>
    <p>上级分类：<asp:Label ID="labParentName" runat="server"></asp:Label>
        <asp:HiddenField ID="hiddenParentID" runat="server" /></p>
    <p>版块名称：<asp:TextBox ID="txtClassName" runat="server"></asp:TextBox>
        <asp:Label ID="labClassNameErrMsg" runat="server"></asp:Label></p>
    <p>版块图片：<asp:FileUpload ID="upfile" runat="server" />
        <asp:Button ID="btn_UpLoad" runat="server" Text="上传" OnClick="btn_UpLoad_Click" />
        <asp:HiddenField ID="hiddenImgUrl" runat="server" />
        <img id="imgPreview" runat="server" alt="" />
        <asp:Label ID="labUpImgErrMsg" runat="server" ForeColor="Red"></asp:Label></p>
    <p>版块描述：<asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="5" Columns="60"></asp:TextBox>
        <asp:Label ID="labDescriptionErrMsg" runat="server"></asp:Label></p>
    <asp:HiddenField ID="hiddenAction" runat="server" />
    <asp:HiddenField ID="hiddenClassID" runat="server" />
    <p><asp:Button ID="btn_Save" runat="server" Text="添加" OnClick="btn_Save_Click" /></p>
    </form>
</body>
</html>
