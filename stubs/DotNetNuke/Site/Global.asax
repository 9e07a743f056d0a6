<%@ Application Inherits="DotNetNuke.HostSite.HostApplication" Language="C#" %>
