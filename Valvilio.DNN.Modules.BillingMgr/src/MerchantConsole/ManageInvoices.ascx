<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.ManageInvoices, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<div class="dnnForm">
    <table>
        <tr id="trOrderType" runat="server">
            <td><asp:RadioButtonList ID="rblOrderType" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="rblOrderType_SelectedIndexChanged">
                <asp:ListItem Value="Store" Selected="True">Store</asp:ListItem>
                <asp:ListItem Value="Auction">Auction</asp:ListItem>
            </asp:RadioButtonList></td>
            <td id="trAuctionFilter" runat="server" visible="false"><asp:Label ID="Label3" runat="server" Text="Auction:" />
                <asp:DropDownList ID="ddlAuctionSearch" runat="server"><asp:ListItem Value="0">All</asp:ListItem></asp:DropDownList></td>
        </tr>
        <tr>
            <td>From <input type="text" id="txtFromDate" runat="server" /> To <input type="text" id="txtToDate" runat="server" /></td>
            <td>Status <asp:DropDownList ID="ddlPayStatus" runat="server">
                    <asp:ListItem Value="All">All</asp:ListItem><asp:ListItem>Paid</asp:ListItem><asp:ListItem>Unpaid</asp:ListItem>
                </asp:DropDownList>
                Search <asp:TextBox ID="txtSearch" runat="server" />
                <asp:LinkButton ID="btnFilter" runat="server" Text="Filter" OnClick="btnFilter_Click" />
                <asp:LinkButton ID="btnClearFilters" runat="server" Text="Clear Filters" OnClick="btnClearFilters_Click" /></td>
        </tr>
    </table>
    <div id="trTopMessage" runat="server"><asp:Label ID="lblTopMessage" runat="server" /></div>
    <p>
        <asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Invoice" OnClick="btnShowAddScreen_Click" />
        <asp:LinkButton ID="btnSendEmailReminders" runat="server" Text="Send Email Reminders" OnClick="btnSendEmailReminders_Click" />
        <asp:LinkButton ID="btnDeleteSelected" runat="server" Text="Delete Selected" OnClick="btnDeleteSelected_Click" />
    </p>
    <asp:GridView ID="grdInvoice" runat="server" AutoGenerateColumns="false" DataKeyNames="InvoiceID" AllowSorting="true" CssClass="dnnGrid"
        OnRowCreated="grdInvoice_RowCreated" OnSorting="grdInvoice_Sorting" EmptyDataText="No invoices found">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /><asp:Label ID="lblInvoiceID" runat="server" Visible="false" Text='<%# Eval("InvoiceID") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Invoice #" SortExpression="InvoiceNo">
                <ItemTemplate><asp:LinkButton ID="lnkEditInvoice" runat="server" OnClick="lnkEditInvoice_Click" Text='<%# Eval("InvoiceNo") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Customer" SortExpression="LastName"><ItemTemplate><%# Eval("FirstName") + " " + Eval("LastName") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Date" SortExpression="InvoiceDate"><ItemTemplate><%# loadDate(Eval("InvoiceDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Due" SortExpression="DueDate"><ItemTemplate><%# loadDate(Eval("DueDate")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Total" SortExpression="GrandTotal"><ItemTemplate><%# FormatCurrency(Eval("GrandTotal")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Paid" SortExpression="AmountPaid"><ItemTemplate><%# FormatCurrency(Eval("AmountPaid")) %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Balance" SortExpression="BalanceDue"><ItemTemplate><%# FormatCurrency(Eval("BalanceDue")) %></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="Status" DataField="PayStatus" SortExpression="PayStatus" />
            <asp:BoundField HeaderText="Sent" DataField="Sent" SortExpression="Sent" />
        </Columns>
    </asp:GridView>
    <p>
        <asp:LinkButton ID="lbFirst" runat="server" Text="First" OnClick="lbFirst_Click" />
        <asp:LinkButton ID="lbPrev" runat="server" Text="Prev" OnClick="lbPrev_Click" />
        <asp:Label ID="lblResult" runat="server" />
        <asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click" />
        <asp:LinkButton ID="lbLast" runat="server" Text="Last" OnClick="lbLast_Click" />
        <asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem>
        </asp:DropDownList>
    </p>
</div>
