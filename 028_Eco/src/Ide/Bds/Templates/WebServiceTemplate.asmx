<%@ WebService Language="C#" CodeBehind="$ClassName$.asmx.cs" Class="$NameSpace$.$ClassName$" %>
