<%@ WebHandler Language="C#" Class="DotNetNuke.HostSite.RunScheduleHandler" %>
