<%@ Page Language="C#" AutoEventWireup="true" Inherits="DotNetNuke.HostSite.DefaultPage" %>
<%-- Stand-in for DotNetNuke: the page that shows a tab's modules. --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Valvilio</title>
    <link rel="stylesheet" type="text/css" href="<%= ResolveUrl("~/css/site.css") %>" />
</head>
<body>
    <form id="Form" runat="server">
        <asp:ScriptManager ID="ScriptManager" runat="server" />
        <asp:PlaceHolder ID="Menu" runat="server" />
        <div id="dnn_ContentPane"><asp:PlaceHolder ID="ContentPane" runat="server" /></div>
    </form>
</body>
</html>
