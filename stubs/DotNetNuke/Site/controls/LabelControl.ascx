<%-- Stand-in for DotNetNuke: the host's field label control (~/controls/LabelControl.ascx); the stand-in's LabelControl renders it. --%>
<%@ Control Language="C#" AutoEventWireup="false" Inherits="DotNetNuke.UI.UserControls.LabelControl, DotNetNuke" %>
