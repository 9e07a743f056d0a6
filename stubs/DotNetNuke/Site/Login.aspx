<%@ Page Language="C#" AutoEventWireup="true" Inherits="DotNetNuke.HostSite.LoginPage" %>
<%-- Stand-in for DotNetNuke: the login page. --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Login</title>
    <link rel="stylesheet" type="text/css" href="<%= ResolveUrl("~/css/site.css") %>" />
</head>
<body>
    <form id="Form" runat="server">
        <div class="login">
            <label for="Username">User name</label> <asp:TextBox ID="Username" runat="server" />
            <label for="Password">Password</label> <asp:TextBox ID="Password" runat="server" TextMode="Password" />
            <asp:Button ID="LoginButton" runat="server" Text="Login" />
            <asp:Label ID="Message" runat="server" CssClass="dnnFormError" />
        </div>
    </form>
</body>
</html>
