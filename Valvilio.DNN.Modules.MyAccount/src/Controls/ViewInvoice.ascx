<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ViewInvoice, Valvilio.DNN.Modules.MyAccount" %>
<asp:MultiView ID="mvMain" runat="server">
    <asp:View ID="viewInvoice" runat="server">
        <table>
            <tr id="trDateFilter" runat="server"><td>From <input id="txtFromDate" runat="server" type="text" /> to <input id="txtToDate" runat="server" type="text" />
                <asp:DropDownList ID="ddlPayStatusSearch" runat="server"><asp:ListItem>All</asp:ListItem><asp:ListItem>Unpaid</asp:ListItem><asp:ListItem>Paid</asp:ListItem></asp:DropDownList>
                <asp:LinkButton ID="btnFilter" runat="server" Text="Filter" CausesValidation="false" OnClick="btnFilter_Click" />
                <asp:LinkButton ID="btnShowAll" runat="server" Text="Show All" CausesValidation="false" OnClick="btnShowAll_Click" /></td></tr>
            <tr id="trMessage" runat="server" visible="false"><td><asp:Label ID="lblMessage" runat="server" /></td></tr>
        </table>
        <asp:GridView ID="grdInvoice" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdInvoice_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="Invoice">
                    <ItemTemplate><asp:Label ID="lblInvoiceNo" runat="server" Text='<%# Eval("InvoiceNo") %>' />
                        <asp:Label ID="lblInvoiceID" runat="server" Visible="false" Text='<%# Eval("InvoiceID") %>' />
                        <asp:Label ID="lblCustomerID" runat="server" Visible="false" Text='<%# Eval("CustomerID") %>' />
                        <asp:Label ID="lblFirstName" runat="server" Visible="false" Text='<%# Eval("FirstName") %>' />
                        <asp:Label ID="lblLastName" runat="server" Visible="false" Text='<%# Eval("LastName") %>' />
                        <asp:Label ID="lblAddress1" runat="server" Visible="false" Text='<%# Eval("Address1") %>' />
                        <asp:Label ID="lblCity" runat="server" Visible="false" Text='<%# Eval("City") %>' />
                        <asp:Label ID="lblState" runat="server" Visible="false" Text='<%# Eval("State") %>' />
                        <asp:Label ID="lblZip" runat="server" Visible="false" Text='<%# Eval("Zip") %>' />
                        <asp:Label ID="lblCountry" runat="server" Visible="false" Text='<%# Eval("Country") %>' />
                        <asp:LinkButton ID="lkViewSub" runat="server" Text="Select" CausesValidation="false" OnClick="lkViewSub_Click" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Pay">
                    <ItemTemplate><asp:LinkButton ID="lkBuy" runat="server" Text="Pay Now" CausesValidation="false" OnClick="lkBuy_Click" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Date"><ItemTemplate><%# loadDate(Eval("InvoiceDate")) %></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Total"><ItemTemplate><asp:Label ID="lblGrandTotal" runat="server" Text='<%# Eval("GrandTotal") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Status"><ItemTemplate><asp:Label ID="lblPayStatus" runat="server" Text='<%# Eval("PayStatus") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField><ItemTemplate><a href='<%# BuildPrintInvoiceLink(Eval("InvoiceID")) %>' target="_blank">Print</a></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </asp:View>
    <asp:View ID="viewPayForm" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Pay Invoice" CssClass="SubHead" />
        <table>
            <tr id="trInvoiceID" runat="server"><td>Invoice ID</td><td><asp:Label ID="lblInvoiceID" runat="server" /></td></tr>
            <tr id="trInvoiceNo" runat="server"><td>Invoice</td><td><asp:Label ID="lblInvoiceNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblAmountLabel" runat="server" Text="Amount" /></td><td><asp:Label ID="lblAmount" runat="server" /></td></tr>
            <tr id="trSurcharge" runat="server" visible="false"><td>Surcharge</td><td><asp:Label ID="lblSurchargeAmount" runat="server" /></td></tr>
            <tr id="trPayMethod" runat="server"><td><asp:Label ID="lblPayMethod" runat="server" Text="Pay by" /></td>
                <td><asp:DropDownList ID="ddlPaymentMethod" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlPaymentMethod_SelectedIndexChanged">
                    <asp:ListItem Text="Credit Card" Value="CreditCard" /></asp:DropDownList></td></tr>
            <tr id="trCreditCardNumber" runat="server"><td><asp:Label ID="lblAcctLabel" runat="server" Text="Card Number" /></td>
                <td><asp:TextBox ID="txtAccountNumber" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAccountNumber" ErrorMessage="Enter the account number" ValidationGroup="PayInvoice" />
                    <asp:Label ID="lblCardMsg" runat="server" /></td></tr>
            <tr id="trCreditCardMessage" runat="server"><td></td><td>Card details are sent to the payment gateway.</td></tr>
            <tr id="trExpirationDate" runat="server"><td>Expires</td>
                <td><asp:DropDownList ID="ddlExpireMonth" runat="server">
                    <asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem>
                    <asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem><asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem>
                    <asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList>
                    <asp:DropDownList ID="ddlExpireYear" runat="server" /></td></tr>
            <tr id="trSecurityCode" runat="server"><td>Security code</td>
                <td><asp:TextBox ID="txtCVV2" runat="server" /> <asp:LinkButton ID="lbCVV" runat="server" Text="?" CausesValidation="false" />
                    <asp:CompareValidator ID="cvCVV" runat="server" ControlToValidate="txtCVV2" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Digits only" ValidationGroup="PayInvoice" /></td></tr>
            <tr id="trACHAccountNumber" runat="server" visible="false"><td><asp:Label ID="lblACHAccountNumber" runat="server" /></td><td><asp:TextBox ID="txtACHAccountNumber" runat="server" /></td></tr>
            <tr id="trACHRountingNumber" runat="server" visible="false"><td><asp:Label ID="lblACHRoutingNumber" runat="server" /></td><td><asp:TextBox ID="txtRoutingNo" runat="server" /></td></tr>
            <tr id="trACHDescription" runat="server" visible="false"><td>Description</td><td><asp:TextBox ID="txtDescription" runat="server" /></td></tr>
            <tr id="trName" runat="server"><td>Name</td><td><asp:TextBox ID="txtName" runat="server" />
                <asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" ErrorMessage="Enter the name" ValidationGroup="PayInvoice" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" />
                <asp:RequiredFieldValidator ID="rfvStreetAddress" runat="server" ControlToValidate="txtAddress" ErrorMessage="Enter the address" ValidationGroup="PayInvoice" /></td></tr>
            <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" />
                <asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtCity" ErrorMessage="Enter the city" ValidationGroup="PayInvoice" /></td></tr>
            <tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged" />
                <asp:RequiredFieldValidator ID="rfvddlCountry" runat="server" ControlToValidate="ddlCountry" InitialValue="0" ErrorMessage="Select the country" ValidationGroup="PayInvoice" /></td></tr>
            <tr id="trtxtState" runat="server"><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" /><asp:TextBox ID="txtState" runat="server" />
                <asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlState" InitialValue="0" ErrorMessage="Select the state" ValidationGroup="PayInvoice" /></td></tr>
            <tr><td>Zip</td><td><asp:TextBox ID="txtZip" runat="server" />
                <asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtZip" ErrorMessage="Enter the zip code" ValidationGroup="PayInvoice" /></td></tr>
        </table>
        <asp:LinkButton ID="ibSubmitPayment" runat="server" Text="Submit Payment" ValidationGroup="PayInvoice" OnClick="ibSubmitPayment_Click" />
        <asp:LinkButton ID="ibCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="ibCancel_Click" />
        <asp:Label ID="lblPayMessage" runat="server" Visible="false" />
    </asp:View>
</asp:MultiView>
<asp:HiddenField ID="hdInvoiceID" runat="server" />
<asp:HiddenField ID="hdBillingMgrTabID" runat="server" />
<asp:HiddenField ID="hdRegTabID" runat="server" />
<asp:HiddenField ID="hdPayMethods" runat="server" />
<asp:HiddenField ID="hdBalance" runat="server" />
<asp:HiddenField ID="hdSubTotal" runat="server" />
<asp:HiddenField ID="hdCustomerID" runat="server" />
<asp:HiddenField ID="hdGateway" runat="server" />
<asp:HiddenField ID="hdValvilioTax" runat="server" />
