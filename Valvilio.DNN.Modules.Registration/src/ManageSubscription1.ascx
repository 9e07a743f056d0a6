<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageSubscription1, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<div>
	From <input type="text" id="txtFromDate" runat="server" /> To <input type="text" id="txtToDate" runat="server" />
	<asp:DropDownList ID="ddlPayStatus" runat="server">
		<asp:ListItem Value="-1" Text="All" /><asp:ListItem Value="1" Text="Paid" /><asp:ListItem Value="0" Text="Unpaid" />
	</asp:DropDownList>
	<asp:TextBox ID="txtSearch" runat="server" />
	<asp:LinkButton ID="btnFilter" runat="server" Text="Filter" OnClick="btnFilter_Click" />
	<asp:LinkButton ID="btnClearFilters" runat="server" Text="Clear Filters" OnClick="btnClearFilters_Click" />
</div>
<asp:Label ID="lblMessage" runat="server" Visible="false" />
<div>
	<asp:LinkButton ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" />
	<asp:LinkButton ID="btnDeleteSelected" runat="server" Text="Delete Selected" OnClick="btnDeleteSelected_Click" />
</div>
<asp:GridView ID="grdPayment" runat="server" AutoGenerateColumns="false" AllowSorting="true"
	OnRowCreated="grdPayment_RowCreated" OnRowDataBound="grdPayment_RowDataBound" OnSorting="grdPayment_Sorting">
	<Columns>
		<asp:TemplateField>
			<HeaderTemplate><asp:CheckBox ID="chkSelectAllPayment" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAllPayment_CheckedChanged" /></HeaderTemplate>
			<ItemTemplate><asp:CheckBox ID="chkSelectPayment" runat="server" /><asp:Label ID="lblCustomerID" runat="server" Visible="false" Text='<%# Eval("CustomerID") %>' /></ItemTemplate>
		</asp:TemplateField>
		<asp:TemplateField HeaderText="Order" SortExpression="PayHistID">
			<ItemTemplate><asp:LinkButton ID="btnEditOrder" runat="server" Text='<%# Eval("PayHistID") %>' OnClick="btnEditOrder_Click" /></ItemTemplate>
		</asp:TemplateField>
		<asp:TemplateField HeaderText="Invoice"><ItemTemplate><asp:Label ID="lblInvoiceNo" runat="server" Text='<%# Eval("InvoiceNo") %>' /></ItemTemplate></asp:TemplateField>
		<asp:TemplateField HeaderText="Date" SortExpression="PayDate"><ItemTemplate><%# loadDate(Eval("PayDate")) %></ItemTemplate></asp:TemplateField>
		<asp:BoundField DataField="FirstName" HeaderText="First Name" SortExpression="FirstName" />
		<asp:BoundField DataField="LastName" HeaderText="Last Name" SortExpression="LastName" />
		<asp:BoundField DataField="ProductName" HeaderText="Product" SortExpression="ProductName" />
		<asp:TemplateField HeaderText="Qty"><ItemTemplate><%# Quantity(Eval("Quantity")) %></ItemTemplate></asp:TemplateField>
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
	<asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem>
</asp:DropDownList>
