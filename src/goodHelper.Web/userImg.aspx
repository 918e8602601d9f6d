<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="userImg.aspx.cs" Inherits="goodHelper.Web.userImg" %>
<asp:Content ContentPlaceHolderID="main" runat="server">
    <p><img id="userimg" runat="server" alt="头像" width="100" height="100" /></p>
    <p><asp:FileUpload ID="upload_Img" runat="server" />
        <asp:Button ID="btn_upload" runat="server" Text="上传" OnClick="btn_upload_Click" />
        <asp:Label ID="lab_errMsg" runat="server" ForeColor="Red"></asp:Label></p>
</asp:Content>
