<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.ManagePayhist, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
From <input type="text" id="txtFromDate" runat="server" /> To <input type="text" id="txtToDate" runat="server" />
<asp:DropDownList ID="ddlPayStatus" runat="server">
    <asp:ListItem Value="-1">All</asp:ListItem><asp:ListItem Value="1">Paid</asp:ListItem><asp:ListItem Value="0">Unpaid</asp:ListItem>
</asp:DropDownList>
<asp:TextBox ID="txtSearch" runat="server" />
<asp:LinkButton ID="btnFilter" runat="server" Text="Search" OnClick="btnFilter_Click" />
<asp:LinkButton ID="btnClearFilters" runat="server" Text="Clear" OnClick="btnClearFilters_Click" />
<asp:Label ID="lblMessage" runat="server" />
<asp:GridView ID="grdPayment" runat="server" AutoGenerateColumns="false" AllowSorting="true"
    OnRowCreated="grdPayment_RowCreated" OnSorting="grdPayment_Sorting" OnRowDataBound="grdPayment_RowDataBound">
    <Columns>
        <asp:TemplateField HeaderText="Invoice" SortExpression="InvoiceNo">
            <ItemTemplate><asp:LinkButton ID="btnEditOrder" runat="server" Text='<%# Eval("InvoiceNo") %>' OnClick="btnEditOrder_Click" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="BillingName" HeaderText="Name" SortExpression="BillingName" />
        <asp:BoundField DataField="Name" HeaderText="Item" SortExpression="Name" />
        <asp:TemplateField HeaderText="Date" SortExpression="PayDate"><ItemTemplate><%# loadDate(Eval("PayDate")) %></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="PayType" HeaderText="Type" SortExpression="PayType" />
        <asp:TemplateField HeaderText="Quantity"><ItemTemplate><%# Quantity(Eval("Quantity")) %></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Amount" SortExpression="Amount"><ItemTemplate><%# FormatCurrency(Eval("Amount")) %></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Status"><ItemTemplate><asp:Label ID="lblSuccess" runat="server" /></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:LinkButton ID="lbFirst" runat="server" Text="First" OnClick="lbFirst_Click" />
<asp:LinkButton ID="lbPrev" runat="server" Text="Prev" OnClick="lbPrev_Click" />
<asp:Label ID="lblResult" runat="server" />
<asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click" />
<asp:LinkButton ID="lbLast" runat="server" Text="Last" OnClick="lbLast_Click" />
<asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem>
</asp:DropDownList>
