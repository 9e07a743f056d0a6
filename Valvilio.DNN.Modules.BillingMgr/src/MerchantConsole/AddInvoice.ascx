<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.AddInvoice, Valvilio.DNN.Modules.BillingMgr" %>
<div class="dnnForm">
    <p>
        <asp:LinkButton ID="btnBack" runat="server" Text="Back" CausesValidation="false" OnClick="btnBack_Click" />
        <asp:LinkButton ID="btnPrintInvoice" runat="server" Text="Invoice PDF" CausesValidation="false" />
        <asp:LinkButton ID="btnEmailInvoice" runat="server" Text="Email Invoice" CausesValidation="false" OnClick="btnEmailInvoice_Click" />
        <asp:LinkButton ID="btnSubmit" runat="server" Text="Save Invoice" ValidationGroup="Invoice" CssClass="dnnPrimaryAction" OnClick="btnSubmit_Click" />
    </p>
    <asp:Label ID="lblMsg" runat="server" Visible="false" />
    <asp:Label ID="lblInvoiceID" runat="server" Visible="false" />
    <asp:Label ID="hdGrandTotal" runat="server" Visible="false" Text="0" />
    <asp:Label ID="hdPaymentCredit" runat="server" Visible="false" Text="0" />
    <asp:Label ID="lblLogoEmail" runat="server" Visible="false" />
    <asp:HiddenField ID="hdPayURL" runat="server" />
    <asp:HiddenField ID="hdPayHistID" runat="server" Value="0" />
    <table>
        <tr><td>Invoice #:</td><td><asp:TextBox ID="txtInvoiceNo" runat="server" /></td>
            <td>Created:</td><td><asp:Label ID="lblDateCreated" runat="server" /></td></tr>
        <tr><td>Invoice Type:</td><td><asp:DropDownList ID="ddlInvoiceType" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlInvoiceType_SelectedIndexChanged">
                <asp:ListItem Value="OneTime">One Time</asp:ListItem><asp:ListItem Value="Recurring">Recurring</asp:ListItem></asp:DropDownList></td>
            <td>Status:</td><td><asp:DropDownList ID="ddlPayStatus" runat="server"><asp:ListItem>Unpaid</asp:ListItem><asp:ListItem>Paid</asp:ListItem></asp:DropDownList>
                Sent: <asp:DropDownList ID="ddlSent" runat="server"><asp:ListItem>No</asp:ListItem><asp:ListItem>Yes</asp:ListItem></asp:DropDownList></td></tr>
        <tr id="trRecur3" runat="server" visible="false"><td colspan="4">Recurring billing</td></tr>
        <tr><td><asp:Label ID="lblInvoiceDateLabel" runat="server" Text="Invoice Date:" /></td><td><input type="text" id="txtInvoiceDate" runat="server" /></td>
            <td>Pay Type:</td><td><asp:DropDownList ID="ddlPayType" runat="server">
                <asp:ListItem Value="CreditCard">Credit Card</asp:ListItem><asp:ListItem Value="Check">Check</asp:ListItem><asp:ListItem Value="Checking">Checking</asp:ListItem>
                <asp:ListItem Value="CheckWithAccount">Check With Account</asp:ListItem><asp:ListItem Value="ACHChecking">ACH Checking</asp:ListItem><asp:ListItem Value="ACHSavings">ACH Savings</asp:ListItem>
                <asp:ListItem Value="InternetBanking">Internet Banking</asp:ListItem><asp:ListItem Value="BankWire">Bank Wire</asp:ListItem><asp:ListItem Value="Cash">Cash</asp:ListItem>
                <asp:ListItem Value="COD">COD</asp:ListItem><asp:ListItem Value="PO">Purchase Order</asp:ListItem><asp:ListItem Value="BillMeLater">Bill Me Later</asp:ListItem>
                <asp:ListItem Value="PAYPALSTD">PayPal</asp:ListItem><asp:ListItem Value="PAYPALEXPRESS">PayPal Express</asp:ListItem><asp:ListItem Value="Telephone">Telephone</asp:ListItem>
                <asp:ListItem Value="Transfer">Transfer</asp:ListItem></asp:DropDownList></td></tr>
        <tr id="trRecurringBilling1" runat="server" visible="false"><td>Interval:</td><td colspan="3"><asp:DropDownList ID="ddlRecurInterval" runat="server">
                <asp:ListItem>Daily</asp:ListItem><asp:ListItem>Weekly</asp:ListItem><asp:ListItem>2Weeks</asp:ListItem><asp:ListItem>Monthly</asp:ListItem><asp:ListItem>2Months</asp:ListItem><asp:ListItem>Quarterly</asp:ListItem><asp:ListItem>Semiannual</asp:ListItem><asp:ListItem>Yearly</asp:ListItem></asp:DropDownList></td></tr>
        <tr id="trRecurringBilling2" runat="server" visible="false"><td>Occurrences:</td><td colspan="3"><asp:TextBox ID="txtTotalOccurs" runat="server" /></td></tr>
        <tr><td>Terms:</td><td><asp:DropDownList ID="ddlTerms" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlTerms_SelectedIndexChanged">
                <asp:ListItem Value="">-Select-</asp:ListItem><asp:ListItem Value="Receipt">Due On Receipt</asp:ListItem><asp:ListItem Value="DateSpecified">Due On Date Specified</asp:ListItem>
                <asp:ListItem Value="Net10">Net 10</asp:ListItem><asp:ListItem Value="Net15">Net 15</asp:ListItem><asp:ListItem Value="Net30">Net 30</asp:ListItem>
                <asp:ListItem Value="Net45">Net 45</asp:ListItem><asp:ListItem Value="Net60">Net 60</asp:ListItem></asp:DropDownList>
                <asp:RequiredFieldValidator ID="rfvTerms" runat="server" ControlToValidate="ddlTerms" ValidationGroup="Invoice" ErrorMessage="Please select billing terms" CssClass="dnnFormMessage dnnFormError" /></td>
            <td colspan="2"></td></tr>
        <tr id="trOneBilling2" runat="server"><td>Due Date:</td><td colspan="3"><asp:Label ID="lblDueDate" runat="server" /></td></tr>
        <tr><td>Customer:</td><td colspan="3"><input type="text" id="lstCustomersTxt" runat="server" /><input type="hidden" id="lstCustomersID" runat="server" /></td></tr>
    </table>
    <table>
        <tr><td>
            <asp:Image ID="imgLogo" runat="server" AlternateText="" /><br />
            <asp:Label ID="lblCompanyName" runat="server" /><br /><asp:Label ID="lblCompanyAddress" runat="server" /><br />
            <asp:Label ID="lblCompanyCity" runat="server" /> <asp:Label ID="lblCompanyState" runat="server" /> <asp:Label ID="lblCompanyZip" runat="server" /><br />
            <asp:Label ID="lblCompanyPhone" runat="server" /> <asp:Label ID="lblCompanyEmail" runat="server" />
        </td><td>
            Bill To:<br /><asp:Label ID="lblCustBusiness" runat="server" /><br /><asp:Label ID="lblCustName" runat="server" /><br />
            <asp:Label ID="lblCustAddress" runat="server" /><br />
            <asp:Label ID="lblCustCity" runat="server" /> <asp:Label ID="lblCustState" runat="server" /> <asp:Label ID="lblCustZip" runat="server" /><br />
            <asp:Label ID="lblCustPhone" runat="server" /> <asp:Label ID="lblCustEmail" runat="server" />
        </td></tr>
    </table>
    <h3><asp:Label ID="lblOrderDetailTab" runat="server" Text="Invoice Detail (0)" /></h3>
    <asp:MultiView ID="mvMain" runat="server">
        <asp:View ID="viewDetailGrid" runat="server">
            <asp:Label ID="lblGridMsg" runat="server" Visible="false" />
            <table><tr>
                <td><asp:LinkButton ID="btnShowAddDetail" runat="server" Text="Add Line" CausesValidation="false" OnClick="btnShowAddDetail_Click" />
                    <asp:LinkButton ID="btnExportDetail" runat="server" Text="Export CSV" CausesValidation="false" OnClick="btnExportDetail_Click" /></td>
                <td id="trDeleteSelected" runat="server"><asp:LinkButton ID="btnDeleteSelected" runat="server" Text="Delete Selected" CausesValidation="false" OnClick="btnDeleteSelected_Click" /></td>
            </tr></table>
            <asp:GridView ID="dgOrderDetail" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" CssClass="dnnGrid"
                OnPageIndexChanging="dgOrderDetail_PageIndexChanging" EmptyDataText="No lines">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /><asp:Label ID="lblODID" runat="server" Visible="false" Text='<%# Eval("InvoiceDetailID") %>' />
                            <asp:ImageButton ID="btnEditDetail" runat="server" AlternateText="Edit" CausesValidation="false" OnClick="btnEditDetail_Click" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Date"><ItemTemplate><%# loadDate(Eval("DetailDate")) %></ItemTemplate></asp:TemplateField>
                    <asp:BoundField HeaderText="Employee" DataField="EmployeeName" />
                    <asp:BoundField HeaderText="Item" DataField="Description" />
                    <asp:BoundField HeaderText="Description" DataField="AdditionalInfo" />
                    <asp:BoundField HeaderText="Price" DataField="Price" DataFormatString="{0:f2}" />
                    <asp:BoundField HeaderText="Units" DataField="Units" />
                    <asp:BoundField HeaderText="Quantity" DataField="Quantity" DataFormatString="{0:0.##}" />
                    <asp:BoundField HeaderText="Line Total" DataField="ItemTotal" DataFormatString="{0:f2}" />
                </Columns>
            </asp:GridView>
            <table>
                <tr><td rowspan="8">Notes:<br /><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" Rows="5" /></td>
                    <td>Subtotal:</td><td><asp:Label ID="lblSubTotal" runat="server" /><asp:Label ID="lblTaxableTotal" runat="server" Visible="false" Text="0" /></td></tr>
                <tr><td>Discount:</td><td><asp:TextBox ID="txtDiscount" runat="server" /></td></tr>
                <tr><td><asp:Label ID="lblTaxLabel" runat="server" Text="Tax:" /></td><td><asp:Label ID="lblTax" runat="server" /></td></tr>
                <tr><td>Shipping:</td><td><asp:TextBox ID="txtShipTotal" runat="server" /></td></tr>
                <tr><td>Total:</td><td><asp:Label ID="lblGrandTotal" runat="server" /></td></tr>
                <tr id="trPaymentTotal" runat="server"><td>Payments:</td><td><asp:Label ID="lblPaymentTotal" runat="server" /></td></tr>
                <tr id="trCreditTotal" runat="server"><td>Credits:</td><td><asp:Label ID="lblCreditTotal" runat="server" /></td></tr>
                <tr id="trBalance" runat="server"><td>Balance:</td><td><asp:Label ID="lblBalance" runat="server" /></td></tr>
            </table>
            <asp:LinkButton ID="ibCalculate" runat="server" Text="Calculate" CausesValidation="false" OnClick="ibCalculate_Click" />
        </asp:View>
        <asp:View ID="viewDetailEdit" runat="server">
            <h3><asp:Label ID="lblODTitle" runat="server" /></h3>
            <asp:Label ID="lblODID" runat="server" Visible="false" Text="0" />
            <table>
                <tr><td><asp:Label ID="lblDetailDate" runat="server" Text="Date:" /></td><td><input type="text" id="txtDetailDate" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label5" runat="server" Text="Employee:" /></td><td><asp:DropDownList ID="ddlEmployee" runat="server" AppendDataBoundItems="true">
                    <asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList></td></tr>
                <tr><td><asp:Label ID="Label24" runat="server" Text="Product:" /></td><td><asp:DropDownList ID="ddlProduct" runat="server" DataTextField="Description" DataValueField="ProductID"
                        AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlProduct_SelectedIndexChanged" />
                    <asp:RequiredFieldValidator ID="rfvProductDD" runat="server" ControlToValidate="ddlProduct" InitialValue="0" ValidationGroup="Detail" ErrorMessage="Please select a product" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr><td><asp:Label ID="Label1" runat="server" Text="Description:" /></td><td><asp:TextBox ID="txtProductDesc" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label30" runat="server" Text="Units:" /></td><td><asp:DropDownList ID="ddlUnits" runat="server">
                        <asp:ListItem Value="0">-Select-</asp:ListItem><asp:ListItem>Each</asp:ListItem><asp:ListItem>Hours</asp:ListItem><asp:ListItem>Days</asp:ListItem>
                        <asp:ListItem>Months</asp:ListItem></asp:DropDownList>
                    <asp:RequiredFieldValidator ID="rfvUnits" runat="server" ControlToValidate="ddlUnits" InitialValue="0" ValidationGroup="Detail" ErrorMessage="Please select units" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr><td><asp:Label ID="Label25" runat="server" Text="Quantity:" /></td><td><asp:TextBox ID="txtQty" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvQty" runat="server" ControlToValidate="txtQty" ValidationGroup="Detail" ErrorMessage="Quantity is required" CssClass="dnnFormMessage dnnFormError" />
                    <asp:CompareValidator ID="cvQty" runat="server" ControlToValidate="txtQty" Operator="DataTypeCheck" Type="Double" ValidationGroup="Detail" ErrorMessage="Quantity must be a number" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr><td><asp:Label ID="Label27" runat="server" Text="Price:" /></td><td><asp:TextBox ID="txtUnitCost" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvPrice" runat="server" ControlToValidate="txtUnitCost" ValidationGroup="Detail" ErrorMessage="Price is required" CssClass="dnnFormMessage dnnFormError" />
                    <asp:CompareValidator ID="cvPrice" runat="server" ControlToValidate="txtUnitCost" Operator="DataTypeCheck" Type="Double" ValidationGroup="Detail" ErrorMessage="Price must be a number" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr><td><asp:Label ID="Label3" runat="server" Text="Taxable:" /></td><td><asp:CheckBox ID="chkTaxable" runat="server" />
                    <asp:Label ID="Label15" runat="server" Text="Fulfilled:" /><asp:CheckBox ID="chkFulfilled" runat="server" />
                    <asp:Label ID="Label16" runat="server" Text="Paid:" /><asp:CheckBox ID="chkPaid" runat="server" /></td></tr>
            </table>
            <asp:LinkButton ID="btnSaveDetail" runat="server" Text="Save Line" ValidationGroup="Detail" CssClass="dnnPrimaryAction" OnClick="btnSaveDetail_Click" />
            <asp:LinkButton ID="btnCancelDetail" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancelDetail_Click" />
        </asp:View>
    </asp:MultiView>
    <h3><asp:Label ID="lblPaymentTab" runat="server" Text="Payments (0)" /></h3>
    <asp:MultiView ID="mvPayment" runat="server">
        <asp:View ID="viewEditPayment" runat="server">
            <table><tr id="trPayMessage" runat="server"><td><asp:Label ID="lblPayMsgGrid" runat="server" /></td></tr></table>
            <p>
                <asp:LinkButton ID="btnShowAddPaymentScreen" runat="server" Text="Add Payment" CausesValidation="false" OnClick="btnShowAddPaymentScreen_Click" />
                <asp:LinkButton ID="btnDeleteSelectedPayment" runat="server" Text="Delete Selected" CausesValidation="false" OnClick="btnDeleteSelectedPayment_Click" />
            </p>
            <asp:GridView ID="grdPayment" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" CssClass="dnnGrid"
                OnRowDataBound="grdPayment_RowDataBound" OnPageIndexChanging="grdPayment_PageIndexChanging" EmptyDataText="No payments">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate><asp:CheckBox ID="chkSelectAllPayment" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAllPayment_CheckedChanged" /></HeaderTemplate>
                        <ItemTemplate><asp:CheckBox ID="chkSelectPayment" runat="server" /><asp:Label ID="lblPayHistID" runat="server" Visible="false" Text='<%# Eval("PayHistID") %>' />
                            <asp:ImageButton ID="btnEditPayment" runat="server" AlternateText="Edit" CausesValidation="false" OnClick="btnEditPayment_Click" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Date"><ItemTemplate><%# loadDate(Eval("PayDate")) %></ItemTemplate></asp:TemplateField>
                    <asp:BoundField HeaderText="Method" DataField="PayType" />
                    <asp:TemplateField HeaderText="Account"><ItemTemplate><asp:Label ID="lblAcctNo" runat="server" Text='<%# Eval("AcctNo") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:BoundField HeaderText="Type" DataField="TransType" />
                    <asp:TemplateField HeaderText="Amount"><ItemTemplate><%# FormatCurrency(Eval("Amount")) %></ItemTemplate></asp:TemplateField>
                    <asp:BoundField HeaderText="Status" DataField="Status" />
                    <asp:BoundField HeaderText="Transaction" DataField="TransID" />
                </Columns>
            </asp:GridView>
        </asp:View>
        <asp:View ID="viewAddPayment" runat="server">
            <h3><asp:Label ID="lblPayFormTitle" runat="server" Text="Add Payment" /></h3>
            <table id="tbCreditCard" runat="server">
                <tr><td>Process payment:</td><td><asp:CheckBox ID="chkProcessPayment" runat="server" /></td></tr>
                <tr id="trPaymentMethod" runat="server"><td>Payment Method:</td><td><asp:DropDownList ID="ddlPaymentMethod" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlPaymentMethod_SelectedIndexChanged">
                        <asp:ListItem Value="CreditCard">Credit Card</asp:ListItem><asp:ListItem Value="Check">Check</asp:ListItem><asp:ListItem Value="ACHChecking">ACH Checking</asp:ListItem>
                        <asp:ListItem Value="ACHSavings">ACH Savings</asp:ListItem><asp:ListItem Value="InternetBanking">Internet Banking</asp:ListItem><asp:ListItem Value="Cash">Cash</asp:ListItem>
                        <asp:ListItem Value="PO">Purchase Order</asp:ListItem><asp:ListItem Value="Transfer">Transfer</asp:ListItem></asp:DropDownList>
                    <asp:RequiredFieldValidator ID="rfvPaymentMethod" runat="server" ControlToValidate="ddlPaymentMethod" ValidationGroup="Payment" ErrorMessage="Please select a payment method" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr id="trTransType" runat="server"><td>Transaction Type:</td><td><asp:DropDownList ID="ddlTransType" runat="server">
                        <asp:ListItem Value="Sale">Sale</asp:ListItem><asp:ListItem Value="Credit">Credit</asp:ListItem><asp:ListItem Value="BlindCredit">Blind Credit</asp:ListItem></asp:DropDownList>
                    <asp:RequiredFieldValidator ID="rfvTransType" runat="server" ControlToValidate="ddlTransType" ValidationGroup="Payment" ErrorMessage="Please select a transaction type" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr id="trPayDate" runat="server"><td><asp:Label ID="Label33" runat="server" Text="Pay Date:" /></td><td><input type="text" id="txtPayDate" runat="server" /></td></tr>
                <tr id="trCreditCardNumber" runat="server"><td><asp:Label ID="lblAcctLabel" runat="server" Text="Account Number:" /></td><td><asp:TextBox ID="txtAccountNumber" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvAccountNo" runat="server" ControlToValidate="txtAccountNumber" ValidationGroup="Payment" ErrorMessage="Account number is required" CssClass="dnnFormMessage dnnFormError" />
                    <asp:Label ID="lblCardMsg" runat="server" /></td></tr>
                <tr id="trExpirationDate" runat="server"><td>Expires:</td><td><asp:DropDownList ID="ddlExpireMonth" runat="server">
                        <asp:ListItem>01</asp:ListItem><asp:ListItem>02</asp:ListItem><asp:ListItem>03</asp:ListItem><asp:ListItem>04</asp:ListItem><asp:ListItem>05</asp:ListItem><asp:ListItem>06</asp:ListItem>
                        <asp:ListItem>07</asp:ListItem><asp:ListItem>08</asp:ListItem><asp:ListItem>09</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList>
                    <asp:DropDownList ID="ddlExpireYear" runat="server" /></td></tr>
                <tr id="trSecurityCode" runat="server"><td>Security Code:</td><td><asp:TextBox ID="txtCVV2" runat="server" Columns="4" />
                    <asp:CompareValidator ID="cvSecurityCode" runat="server" ControlToValidate="txtCVV2" Operator="DataTypeCheck" Type="Integer" ValidationGroup="Payment" ErrorMessage="Security code must be a number" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr id="trACHAccountNumber" runat="server"><td><asp:Label ID="lblACHAccountNumber" runat="server" /></td><td><asp:TextBox ID="txtACHAccountNumber" runat="server" /></td></tr>
                <tr id="trACHRountingNumber" runat="server"><td><asp:Label ID="lblACHRoutingNumber" runat="server" /></td><td><asp:TextBox ID="txtRoutingNo" runat="server" /></td></tr>
                <tr id="trACHDescription" runat="server"><td>Description:</td><td><asp:TextBox ID="txtDescription" runat="server" /></td></tr>
                <tr><td>Amount:</td><td><asp:TextBox ID="txtAmount" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtAmount" ValidationGroup="Payment" ErrorMessage="Amount is required" CssClass="dnnFormMessage dnnFormError" />
                    <asp:CompareValidator ID="cvPrice2" runat="server" ControlToValidate="txtAmount" Operator="DataTypeCheck" Type="Double" ValidationGroup="Payment" ErrorMessage="Amount must be a number" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr id="trName" runat="server"><td>Name:</td><td><asp:TextBox ID="txtPayName" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvPayName" runat="server" ControlToValidate="txtPayName" ValidationGroup="Payment" ErrorMessage="Name is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr><td>Address:</td><td><asp:TextBox ID="txtPayAddress" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvPayAddress" runat="server" ControlToValidate="txtPayAddress" ValidationGroup="Payment" ErrorMessage="Address is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr><td>City:</td><td><asp:TextBox ID="txtPayCity" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvPayCity" runat="server" ControlToValidate="txtPayCity" ValidationGroup="Payment" ErrorMessage="City is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr><td>Country:</td><td><asp:DropDownList ID="ddlPayCountry" runat="server" DataTextField="Country" DataValueField="Code" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlPayCountry_SelectedIndexChanged" />
                    <asp:RequiredFieldValidator ID="rfvddlPayCountry" runat="server" ControlToValidate="ddlPayCountry" InitialValue="0" ValidationGroup="Payment" ErrorMessage="Country is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr id="trtxtState" runat="server"><td>State:</td><td><asp:DropDownList ID="ddlPayState" runat="server" /><asp:TextBox ID="txtPayState" runat="server" Visible="false" />
                    <asp:RequiredFieldValidator ID="rfvPayState" runat="server" ControlToValidate="ddlPayState" InitialValue="0" ValidationGroup="Payment" ErrorMessage="State is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr><td>Zip:</td><td><asp:TextBox ID="txtPayZip" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvPayZip" runat="server" ControlToValidate="txtPayZip" ValidationGroup="Payment" ErrorMessage="Zip is required" CssClass="dnnFormMessage dnnFormError" /></td></tr>
                <tr><td><asp:Label ID="Label34" runat="server" Text="Paid:" /></td><td><asp:CheckBox ID="chkPaymentPaid" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label36" runat="server" Text="Transaction ID:" /></td><td><asp:TextBox ID="txtTransID" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label45" runat="server" Text="Auth Code:" /></td><td><asp:TextBox ID="txtAuthCode" runat="server" /></td></tr>
                <tr><td><asp:Label ID="Label48" runat="server" Text="Message:" /></td><td><asp:TextBox ID="txtPayMsg" runat="server" /></td></tr>
                <tr><td>Admin Notes:</td><td><asp:TextBox ID="txtAdminNotes" runat="server" TextMode="MultiLine" /></td></tr>
                <tr><td><asp:Label ID="Label50" runat="server" Text="Clear Date:" /></td><td><input type="text" id="txtClearDate" runat="server" /></td></tr>
                <tr id="trModifiedBy" runat="server"><td><asp:Label ID="Label51" runat="server" Text="Modified By:" /></td><td><asp:Label ID="Label72" runat="server" /></td></tr>
                <tr id="trDateModified" runat="server"><td><asp:Label ID="Label74" runat="server" Text="Date Modified:" /></td><td><asp:Label ID="Label76" runat="server" /></td></tr>
            </table>
            <asp:LinkButton ID="btnAddPayment" runat="server" Text="Save Payment" ValidationGroup="Payment" CssClass="dnnPrimaryAction" OnClick="btnAddPayment_Click" />
            <asp:LinkButton ID="btnCancelPayment" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancelPayment_Click" />
            <asp:LinkButton ID="btnSendPayEmail" runat="server" Text="Email Receipt" CausesValidation="false" OnClick="btnSendPayEmail_Click" />
        </asp:View>
    </asp:MultiView>
    <asp:Label ID="lblPayMessage" runat="server" Visible="false" />
</div>
