<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.AddCustomer, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<div class="dnnForm">
    <asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="dnnFormMessage dnnFormSuccess" Text="Saved successfully" />
    <asp:Label ID="lblCustomerID" runat="server" Visible="false" />
    <table>
        <tr><td>Customer Type:</td><td>
            <asp:RadioButtonList ID="rblCustomerType" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="Individual" Selected="True">Individual</asp:ListItem>
                <asp:ListItem Value="Business">Business</asp:ListItem>
            </asp:RadioButtonList></td></tr>
        <tr><td>Business Name:</td><td><asp:TextBox ID="txtBusinessName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="First Name:" /></td><td><asp:TextBox ID="txtFirstName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtFirstName" ErrorMessage="First name is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Last Name:" /></td><td><asp:TextBox ID="txtLastName" runat="server" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtLastName" ErrorMessage="Last name is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="Address:" /></td><td><asp:TextBox ID="txtParentAddress" runat="server" />
            <asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtParentAddress" ErrorMessage="Address is required" CssClass="dnnFormMessage dnnFormError" /><br />
            <asp:TextBox ID="txtAddress1" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="City:" /></td><td><asp:TextBox ID="txtParentCity" runat="server" />
            <asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtParentCity" ErrorMessage="City is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="Country:" /></td><td>
            <asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged">
                <asp:ListItem Value="0">-Select-</asp:ListItem>
                <asp:ListItem Value="US">United States</asp:ListItem>
                <asp:ListItem Value="CA">Canada</asp:ListItem>
                <asp:ListItem Value="GB">United Kingdom</asp:ListItem>
            </asp:DropDownList>
            <asp:RequiredFieldValidator ID="rfvddlCountry" runat="server" ControlToValidate="ddlCountry" InitialValue="0" ErrorMessage="Country is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
        <tr><td><asp:Label ID="Label6" runat="server" Text="State:" /></td><td>
            <asp:DropDownList ID="ddlParentState" runat="server">
                <asp:ListItem Value="0">-Select-</asp:ListItem>
                <asp:ListItem>AL</asp:ListItem><asp:ListItem>AK</asp:ListItem><asp:ListItem>AZ</asp:ListItem><asp:ListItem>AR</asp:ListItem>
                <asp:ListItem>CA</asp:ListItem><asp:ListItem>CO</asp:ListItem><asp:ListItem>CT</asp:ListItem><asp:ListItem>DE</asp:ListItem>
                <asp:ListItem>DC</asp:ListItem><asp:ListItem>FL</asp:ListItem><asp:ListItem>GA</asp:ListItem><asp:ListItem>HI</asp:ListItem>
                <asp:ListItem>ID</asp:ListItem><asp:ListItem>IL</asp:ListItem><asp:ListItem>IN</asp:ListItem><asp:ListItem>IA</asp:ListItem>
                <asp:ListItem>KS</asp:ListItem><asp:ListItem>KY</asp:ListItem><asp:ListItem>LA</asp:ListItem><asp:ListItem>ME</asp:ListItem>
                <asp:ListItem>MD</asp:ListItem><asp:ListItem>MA</asp:ListItem><asp:ListItem>MI</asp:ListItem><asp:ListItem>MN</asp:ListItem>
                <asp:ListItem>MS</asp:ListItem><asp:ListItem>MO</asp:ListItem><asp:ListItem>MT</asp:ListItem><asp:ListItem>NE</asp:ListItem>
                <asp:ListItem>NV</asp:ListItem><asp:ListItem>NH</asp:ListItem><asp:ListItem>NJ</asp:ListItem><asp:ListItem>NM</asp:ListItem>
                <asp:ListItem>NY</asp:ListItem><asp:ListItem>NC</asp:ListItem><asp:ListItem>ND</asp:ListItem><asp:ListItem>OH</asp:ListItem>
                <asp:ListItem>OK</asp:ListItem><asp:ListItem>OR</asp:ListItem><asp:ListItem>PA</asp:ListItem><asp:ListItem>RI</asp:ListItem>
                <asp:ListItem>SC</asp:ListItem><asp:ListItem>SD</asp:ListItem><asp:ListItem>TN</asp:ListItem><asp:ListItem>TX</asp:ListItem>
                <asp:ListItem>UT</asp:ListItem><asp:ListItem>VT</asp:ListItem><asp:ListItem>VA</asp:ListItem><asp:ListItem>WA</asp:ListItem>
                <asp:ListItem>WV</asp:ListItem><asp:ListItem>WI</asp:ListItem><asp:ListItem>WY</asp:ListItem>
            </asp:DropDownList>
            <asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlParentState" InitialValue="0" ErrorMessage="State is required" CssClass="dnnFormMessage dnnFormError" />
            <asp:TextBox ID="txtState" runat="server" Visible="false" /></td></tr>
        <tr><td><asp:Label ID="Label7" runat="server" Text="Zip:" /></td><td><asp:TextBox ID="txtParentZip" runat="server" />
            <asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtParentZip" ErrorMessage="Zip is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" Text="Email:" /></td><td><asp:TextBox ID="txtParentEmail" runat="server" />
            <asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtParentEmail" ErrorMessage="Email is required" CssClass="dnnFormMessage dnnFormError" />
            <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtParentEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Invalid email" CssClass="dnnFormMessage dnnFormError" /></td></tr>
        <tr><td><asp:Label ID="Label9" runat="server" Text="Phone:" /></td><td><asp:TextBox ID="txtParentHomePhone" runat="server" />
            <asp:RequiredFieldValidator ID="rfvHomePhone" runat="server" ControlToValidate="txtParentHomePhone" ErrorMessage="Phone is required" CssClass="dnnFormMessage dnnFormError" />
            <asp:RegularExpressionValidator ID="revtxtParentHomePhone" runat="server" ControlToValidate="txtParentHomePhone" ValidationExpression="[0-9 ()+.-]{7,20}" ErrorMessage="Invalid phone" CssClass="dnnFormMessage dnnFormError" /></td></tr>
        <tr><td>Second Phone:</td><td><asp:TextBox ID="txtSecondPhone" runat="server" /></td></tr>
    </table>
    <asp:LinkButton ID="btnSubmit" runat="server" Text="Submit" CssClass="dnnPrimaryAction" OnClick="btnSubmit_Click" />
    <asp:LinkButton ID="btnBack" runat="server" Text="Back" CausesValidation="false" CssClass="dnnSecondaryAction" OnClick="btnBack_Click" />
</div>
