<%@ Application Inherits="$rootnamespace$.Global" %>
