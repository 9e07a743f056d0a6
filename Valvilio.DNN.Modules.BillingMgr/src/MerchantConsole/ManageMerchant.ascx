<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.ManageMerchant, Valvilio.DNN.Modules.BillingMgr" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<table>
    <tr><td>Merchant ID</td><td><asp:Label ID="lblMerchantID" runat="server" /></td></tr>
    <tr><td>Name</td><td><asp:TextBox ID="txtMerchantName" runat="server" /><asp:RequiredFieldValidator ID="rfvMerchantName" runat="server" ControlToValidate="txtMerchantName" ErrorMessage="Required" /></td></tr>
    <tr><td>Logo</td><td><asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Image ID="ImgLogo" runat="server" /></td></tr>
    <tr><td>Address</td><td><asp:TextBox ID="txtParentAddress" runat="server" /><asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtParentAddress" ErrorMessage="Required" /></td></tr>
    <tr><td>Address 2</td><td><asp:TextBox ID="txtAddress1" runat="server" /></td></tr>
    <tr><td>City</td><td><asp:TextBox ID="txtParentCity" runat="server" /><asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtParentCity" ErrorMessage="Required" /></td></tr>
    <tr><td>Country</td><td>
        <asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged">
            <asp:ListItem Value="US" Selected="True">United States</asp:ListItem><asp:ListItem Value="CA">Canada</asp:ListItem><asp:ListItem Value="GB">United Kingdom</asp:ListItem>
        </asp:DropDownList><asp:RequiredFieldValidator ID="rfvddlCountry" runat="server" ControlToValidate="ddlCountry" ErrorMessage="Required" /></td></tr>
    <tr><td>State</td><td>
        <asp:DropDownList ID="ddlParentState" runat="server">
            <asp:ListItem Value="">Select</asp:ListItem><asp:ListItem Value="CA">California</asp:ListItem><asp:ListItem Value="FL">Florida</asp:ListItem><asp:ListItem Value="IL">Illinois</asp:ListItem><asp:ListItem Value="NY">New York</asp:ListItem><asp:ListItem Value="TX">Texas</asp:ListItem><asp:ListItem Value="WA">Washington</asp:ListItem>
        </asp:DropDownList><asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlParentState" ErrorMessage="Required" />
        <asp:TextBox ID="txtState" runat="server" Visible="false" /><asp:RequiredFieldValidator ID="rfvtxtState" runat="server" ControlToValidate="txtState" Enabled="false" ErrorMessage="Required" /></td></tr>
    <tr><td>Zip</td><td><asp:TextBox ID="txtParentZip" runat="server" /><asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtParentZip" ErrorMessage="Required" /></td></tr>
    <tr><td>Email</td><td><asp:TextBox ID="txtParentEmail" runat="server" /><asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtParentEmail" ErrorMessage="Required" />
        <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtParentEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[^@\s]+" ErrorMessage="Invalid email" /></td></tr>
    <tr><td>Phone</td><td><asp:TextBox ID="txtParentHomePhone" runat="server" /><asp:RequiredFieldValidator ID="rfvHomePhone" runat="server" ControlToValidate="txtParentHomePhone" ErrorMessage="Required" />
        <asp:RegularExpressionValidator ID="revtxtParentHomePhone" runat="server" ControlToValidate="txtParentHomePhone" ValidationExpression="[0-9()+\-. ]{7,20}" ErrorMessage="Invalid phone" /></td></tr>
    <tr><td>Fax</td><td><asp:TextBox ID="txtFax" runat="server" /></td></tr>
    <tr><td>Website</td><td><asp:TextBox ID="txtWebsite" runat="server" /></td></tr>
    <tr><td>Pay URL</td><td><asp:TextBox ID="txtPayURL" runat="server" /></td></tr>
    <tr><td>Tax Rate</td><td><asp:TextBox ID="txtTaxRate" runat="server" /></td></tr>
    <tr id="trInvoiceSeed" runat="server"><td><dnn:LabelControl ID="lblInvoiceSeed" runat="server" ResourceKey="lblInvoiceSeed" ControlName="txtInvoiceSeed" /></td>
        <td><asp:TextBox ID="txtInvoiceSeed" runat="server" /><asp:CompareValidator ID="cvInvoiceSeed" runat="server" ControlToValidate="txtInvoiceSeed" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a whole number" /></td></tr>
</table>
<asp:LinkButton ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
<asp:LinkButton ID="btnBack" runat="server" Text="Back" CausesValidation="false" OnClick="btnBack_Click" />
<asp:Label ID="lblMsg" runat="server" Visible="false" />
