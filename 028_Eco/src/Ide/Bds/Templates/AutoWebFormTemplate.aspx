<%@ Page Language="C#" Codebehind="$ClassName$.aspx.cs" Inherits="$NameSpace$.$ClassName$" %>
<html><body><form runat="server"></form></body></html>
