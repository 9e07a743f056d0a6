<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.Current, Valvilio.DNN.Modules.MyAccount" %>
<script type="text/javascript">
    function showDialog(subID, prodID, payType, productName) {
        document.getElementById('hdSubscriptionID').value = subID;
        document.getElementById('lblPopopTitleSubFrom').innerHTML = productName;
        document.getElementById('changeSubDialog').style.display = 'block';
    }
</script>
<div id="changeSubDialog" style="display:none">
    <asp:Label ID="lblPopupTitle" runat="server" Text="Change subscription from" /> <asp:Label ID="lblPopopTitleSubFrom" runat="server" ClientIDMode="Static" />
    <table>
        <tr><td>New product</td><td><asp:DropDownList ID="ddlProduct" runat="server" ClientIDMode="Static" />
            <asp:RequiredFieldValidator ID="rfvProduct" runat="server" ControlToValidate="ddlProduct" ErrorMessage="Select a product" ValidationGroup="ChangeSub" /></td></tr>
        <tr id="trAuthCIMPayMethod" runat="server" visible="false"><td>Pay with</td><td><asp:RadioButtonList ID="rblPayMethods" runat="server" />
            <asp:HiddenField ID="hdnAuthPayMethod" runat="server" />
            <asp:LinkButton ID="btnReloadPayMethods" runat="server" Text="Reload" CausesValidation="false" OnClick="btnReloadPayMethods_Click" /></td></tr>
    </table>
    <asp:Button ID="btnChangeMembership" runat="server" Text="Change" ValidationGroup="ChangeSub"
        OnClientClick="__doPostBack('ChangeSubSubmit', document.getElementById('ddlProduct').value); return false;" />
</div>
<asp:LinkButton ID="lbSignIn" runat="server" Text="Sign in to see your account" CausesValidation="false" OnClick="lbSignIn_Click" />
<asp:Panel ID="pnlMainForm" runat="server">
    <ul class="dnnAdminTabNav">
        <li id="OrderTab" runat="server"><a href="#Order">Payments</a></li>
        <li id="SubscriptionsTab" runat="server"><a href="#Subscription">Subscriptions</a></li>
        <li id="InvoiceTab" runat="server" visible="false"><a href="#Invoice">Invoices</a></li>
        <li id="TransactionTab" runat="server"><a href="#Transaction">Transactions</a></li>
        <li id="DepositTab" runat="server"><a href="#Deposit">Deposit</a></li>
        <li id="InventoryTab" runat="server"><a href="#Inventory">Inventory</a></li>
        <li id="AddressBookTab" runat="server" visible="false"><a href="#AddressBook">Address Book</a></li>
        <li id="WalletTab" runat="server" visible="false"><a href="#Wallet">Wallet</a></li>
        <li id="AuthCIMTab" runat="server" visible="false"><a href="#AuthCIM">Payment Profiles</a></li>
    </ul>
    <div id="Order" runat="server">
        <asp:Label ID="lblPaySectionTitle" runat="server" Text="Payments" CssClass="SubHead" />
        <asp:Label ID="lblMessagePayGrd" runat="server" Visible="false" />
        <asp:GridView ID="grdPayments" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10"
            OnRowDataBound="grdPayments_RowDataBound" OnPageIndexChanging="grdPayments_PageIndexChanging" OnPreRender="grd_PreRender">
            <Columns>
                <asp:TemplateField HeaderText="Order">
                    <ItemTemplate><asp:Label ID="lblPayHistID" runat="server" Text='<%# Eval("PayHistID") %>' />
                        <asp:LinkButton ID="lkViewSub" runat="server" Text="Subscriptions" CausesValidation="false" OnClick="lkViewSub_Click" /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="PayDate" HeaderText="Date" />
                <asp:BoundField DataField="ProductName" HeaderText="Product" />
                <asp:BoundField DataField="Amount" HeaderText="Amount" />
                <asp:BoundField DataField="Status" HeaderText="Status" />
            </Columns>
        </asp:GridView>
        <asp:Panel ID="pnlSubDetail" runat="server" Visible="false">
            <asp:Label ID="lblSubscriptionDetail" runat="server" Text="Subscriptions of the order" />
            <asp:GridView ID="grdSubDetail" runat="server" AutoGenerateColumns="true" OnPreRender="grd_PreRender" />
        </asp:Panel>
    </div>
    <div id="Subscription" runat="server">
        <asp:Label ID="lblSubscriptionTitle" runat="server" Text="Subscriptions" CssClass="SubHead" />
        <asp:TextBox ID="txtSearch" runat="server" />
        <asp:LinkButton ID="btnSearch" runat="server" Text="Search" CausesValidation="false" OnClick="btnSearch_Click" />
        <asp:LinkButton ID="btnShowAll" runat="server" Text="Show All" CausesValidation="false" OnClick="btnShowAll_Click" />
        <asp:Label ID="lblStatus" runat="server" Visible="false" />
        <asp:GridView ID="grdSubscriptions" runat="server" AutoGenerateColumns="false" AllowSorting="true"
            OnRowDataBound="grdSubscriptions_RowDataBound" OnRowCreated="grdSubscriptions_RowCreated" OnSorting="grdSubscriptions_Sorting" OnPreRender="grd_PreRender">
            <Columns>
                <asp:TemplateField HeaderText="ID" SortExpression="SubscriptionID">
                    <ItemTemplate><asp:Label ID="lblSubscriptionID" runat="server" Text='<%# Eval("SubscriptionID") %>' />
                        <asp:Label ID="lblProductID" runat="server" Visible="false" Text='<%# Eval("ProductID") %>' />
                        <asp:Label ID="lblPayType" runat="server" Visible="false" Text='<%# Eval("PayType") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Product" SortExpression="ProductName">
                    <ItemTemplate><asp:Label ID="lblProduct" runat="server" Text='<%# Eval("ProductName") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Transaction">
                    <ItemTemplate><asp:LinkButton ID="btnViewPayments" runat="server" Text='<%# Eval("TransID") %>' CausesValidation="false" OnClick="btnViewPayments_Click" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Start">
                    <ItemTemplate><%# loadDate(Eval("SubStartDate")) %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Cancelled">
                    <ItemTemplate><%# CheckCancelDate(Eval("CancelDate")) %></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:LinkButton ID="lkChangeSubscription1" runat="server" Text="Change" CausesValidation="false" />
                        <asp:LinkButton ID="lkCancelSubscription1" runat="server" Text="Cancel" CausesValidation="false" OnClick="lkCancelSubscription_Click" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="lbFirst" runat="server" Text="First" CausesValidation="false" OnClick="lbFirst_Click" />
        <asp:LinkButton ID="lbPrev" runat="server" Text="Previous" CausesValidation="false" OnClick="lbPrev_Click" />
        <asp:Label ID="lblResult" runat="server" />
        <asp:LinkButton ID="lbNext" runat="server" Text="Next" CausesValidation="false" OnClick="lbNext_Click" />
        <asp:LinkButton ID="lbLast" runat="server" Text="Last" CausesValidation="false" OnClick="lbLast_Click" />
        <asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem>
        </asp:DropDownList>
        <asp:Label ID="lblPaymentHistory" runat="server" Text="Payments of the subscription" Visible="false" />
        <asp:GridView ID="grdPayHist" runat="server" AutoGenerateColumns="true" Visible="false" OnPreRender="grd_PreRender" />
    </div>
    <div id="Invoice" runat="server"><asp:PlaceHolder ID="phInvoice" runat="server" /></div>
    <div id="Transaction" runat="server"><asp:PlaceHolder ID="phTrans" runat="server" /></div>
    <div id="Deposit" runat="server"><asp:PlaceHolder ID="phDeposit" runat="server" /></div>
    <div id="Inventory" runat="server"><asp:PlaceHolder ID="phInventory" runat="server" /></div>
    <div id="AddressBook" runat="server"><asp:PlaceHolder ID="phAddressBook" runat="server" /></div>
    <div id="Wallet" runat="server"><asp:PlaceHolder ID="phWallet" runat="server" /></div>
    <div id="AuthCIM" runat="server"><asp:PlaceHolder ID="phAuthCIM" runat="server" /></div>
</asp:Panel>
<asp:HiddenField ID="hdRegTabID" runat="server" />
<asp:HiddenField ID="hdSubscriptionID" runat="server" ClientIDMode="Static" />
<asp:HiddenField ID="hdCustomerID" runat="server" />
<asp:HiddenField ID="hdAuthCustomerID" runat="server" />
