<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageWallet, Valvilio.DNN.Modules.Registration" %>
<asp:MultiView ID="mvMain" runat="server">
    <asp:View ID="viewWallet" runat="server">
        <asp:Label ID="lblMessage" runat="server" Text="Your wallet has been saved." Visible="false" CssClass="dnnFormMessage dnnFormSuccess" />
        <asp:GridView ID="grdWallet" runat="server" AutoGenerateColumns="false" OnRowDeleting="grdWallet_RowDeleting" EmptyDataText="No saved payment methods.">
            <Columns>
                <asp:TemplateField HeaderText="Name">
                    <ItemTemplate><asp:Label ID="lblWalletID" runat="server" Visible="false" Text='<%# Eval("ID") %>' /><%# Eval("WalletName") %></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="PayType" HeaderText="Type" />
                <asp:TemplateField HeaderText="Account"><ItemTemplate><%# MaskAcctNo(Eval("AcctNo")) %></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="ExpRoute" HeaderText="Expires / Routing" />
                <asp:TemplateField>
                    <ItemTemplate><asp:LinkButton ID="lkEditWallet" runat="server" Text="Edit" CausesValidation="false" OnClick="lkEditWallet_Click" />
                        <asp:LinkButton ID="lkDeleteWallet" runat="server" Text="Delete" CommandName="Delete" CausesValidation="false" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="btnShowAddWallet" runat="server" Text="Add Payment Method" CausesValidation="false" OnClick="btnShowAddWallet_Click" />
        <asp:LinkButton ID="btnBack" runat="server" Text="Back" CausesValidation="false" OnClick="btnBack_Click" />
    </asp:View>
    <asp:View ID="viewEditWallet" runat="server">
        <table>
            <tr><td>Name</td><td><asp:TextBox ID="txtWalletName" runat="server" /></td></tr>
            <tr><td>Type</td><td><asp:DropDownList ID="ddlPayType" runat="server">
                <asp:ListItem Text="Credit Card" Value="CreditCard" /><asp:ListItem Text="Checking" Value="Checking" /><asp:ListItem Text="Saving" Value="Saving" /></asp:DropDownList></td></tr>
            <tr><td>Account number</td><td><asp:TextBox ID="txtAcctNo" runat="server" />
                <asp:RequiredFieldValidator ID="rfvAcctNo" runat="server" ControlToValidate="txtAcctNo" ErrorMessage="Enter the account number" ValidationGroup="Wallet" /></td></tr>
            <tr><td>Expires (MMYY) / routing number</td><td><asp:TextBox ID="txtExpRoute" runat="server" /></td></tr>
            <tr><td>Name on account</td><td><asp:TextBox ID="txtBillingName" runat="server" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txtAddress1" runat="server" /></td></tr>
            <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /></td></tr>
            <tr><td>State</td><td><asp:TextBox ID="txtState" runat="server" /></td></tr>
            <tr><td>Zip</td><td><asp:TextBox ID="txtZip" runat="server" /></td></tr>
            <tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" /></td></tr>
        </table>
        <asp:LinkButton ID="btnSaveWallet" runat="server" Text="Save" ValidationGroup="Wallet" OnClick="btnSaveWallet_Click" />
        <asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" />
    </asp:View>
</asp:MultiView>
