<%@ WebService Language="C#" CodeBehind="$safeitemname$.asmx.cs" Class="$rootnamespace$.$safeitemname$" %>
