<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="$safeitemname$.aspx.cs" Inherits="$rootnamespace$.$safeitemname$" %>
<html>
<head><title>$safeitemname$</title></head>
<body>
  <form id="form1" runat="server">
  </form>
</body>
</html>
