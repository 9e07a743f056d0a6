<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageOrderDetail, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:Label ID="lblMessage" runat="server" Visible="false" CssClass="dnnFormMessage dnnFormValidationSummary" />
<h3><asp:Label ID="lblCustomer" runat="server" /></h3>
<asp:GridView ID="grdOrders" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:TemplateField HeaderText="Order"><ItemTemplate><asp:LinkButton ID="btnOrder" runat="server" Text='<%# Eval("PayHistID") %>' OnClick="btnOrder_Click" /></ItemTemplate></asp:TemplateField>
		<asp:BoundField DataField="PayDate" HeaderText="Date" DataFormatString="{0:d}" />
		<asp:BoundField DataField="ProductName" HeaderText="Product" />
		<asp:BoundField DataField="Amount" HeaderText="Amount" DataFormatString="{0:0.00}" />
		<asp:BoundField DataField="Status" HeaderText="Status" />
	</Columns>
</asp:GridView>
<asp:DetailsView ID="dvOrder" runat="server" AutoGenerateRows="false">
	<Fields>
		<asp:BoundField DataField="PayHistID" HeaderText="Order" />
		<asp:BoundField DataField="InvoiceNo" HeaderText="Invoice" />
		<asp:BoundField DataField="PayDate" HeaderText="Date" />
		<asp:BoundField DataField="ProductName" HeaderText="Product" />
		<asp:BoundField DataField="Quantity" HeaderText="Quantity" />
		<asp:BoundField DataField="Amount" HeaderText="Amount" DataFormatString="{0:0.00}" />
		<asp:BoundField DataField="PayType" HeaderText="Pay Type" />
		<asp:BoundField DataField="MaskAcctNo" HeaderText="Account" />
		<asp:BoundField DataField="TransID" HeaderText="Transaction" />
		<asp:BoundField DataField="AuthCode" HeaderText="Auth Code" />
		<asp:BoundField DataField="Status" HeaderText="Status" />
		<asp:BoundField DataField="Coupon" HeaderText="Coupon" />
		<asp:BoundField DataField="Notes" HeaderText="Notes" />
	</Fields>
</asp:DetailsView>
<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
