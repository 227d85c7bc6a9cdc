<%@ WebService Class="$rootnamespace$.$safeitemname$" %>
