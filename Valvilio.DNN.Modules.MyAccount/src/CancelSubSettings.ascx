<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.CancelSubSettings, Valvilio.DNN.Modules.MyAccount" %>
<table>
    <tr><td>Registration page</td><td><asp:DropDownList ID="ddlRegPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></td></tr>
    <tr><td>Billing Manager page</td><td><asp:DropDownList ID="ddlBillingMgrPage" runat="server" DataTextField="TabName" DataValueField="TabID" /></td></tr>
    <tr><td>Custom sign-in URL</td><td><asp:TextBox ID="txtCustomLoginURL" runat="server" /></td></tr>
    <tr><td>Show Pay Now</td><td><asp:CheckBox ID="chkShowPayNow" runat="server" /></td></tr>
    <tr><td>Show address book tab</td><td><asp:CheckBox ID="chkShowAddressTab" runat="server" /></td></tr>
    <tr><td>Show wallet tab</td><td><asp:CheckBox ID="chkShowWalletTab" runat="server" /></td></tr>
    <tr><td>Show invoice tab</td><td><asp:CheckBox ID="chkShowInvoiceTab" runat="server" /></td></tr>
    <tr><td>Hide payment tab</td><td><asp:CheckBox ID="chkHidePaymentTab" runat="server" /></td></tr>
    <tr><td>Hide subscription tab</td><td><asp:CheckBox ID="chkHideSubTab" runat="server" /></td></tr>
    <tr>
        <td><asp:Label ID="Label9" runat="server" Text="Payment methods" /><br />
            <asp:ListBox ID="lstFrom" runat="server" DataTextField="Text" DataValueField="Value" /></td>
        <td><asp:LinkButton ID="ButtonAdd" runat="server" Text="Add &gt;" OnClick="ButtonAdd_Click" /><br />
            <asp:LinkButton ID="ButtonRemove" runat="server" Text="&lt; Remove" OnClick="ButtonRemove_Click" /></td>
        <td><asp:Label ID="Label10" runat="server" Text="Offered for Pay Now, in order" /><br />
            <asp:ListBox ID="lstTo" runat="server" />
            <asp:ImageButton ID="imgBtnAsc" runat="server" AlternateText="Up" OnClick="imgBtnAsc_Click" />
            <asp:ImageButton ID="imgBtnDesc" runat="server" AlternateText="Down" OnClick="imgBtnDesc_Click" /></td>
    </tr>
</table>
<asp:XmlDataSource ID="payMethodListXmlDataSource" runat="server" DataFile="~/DesktopModules/RennoNo/xml/PayMethods.xml" XPath="PayMethods/PayMethod" />
