<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="validatePage.cs" Inherits="validatePage" %>
