<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ViewSubscriptionHistory, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<div>
	<asp:TextBox ID="txtSearch" runat="server" />
	<asp:LinkButton ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" CausesValidation="false" />
	<asp:LinkButton ID="btnShowAll" runat="server" Text="Show All" OnClick="btnShowAll_Click" CausesValidation="false" />
</div>
<asp:Label ID="lblStatus" runat="server" Visible="false" />
<asp:GridView ID="grdSubscriptions" runat="server" AutoGenerateColumns="false" AllowSorting="true"
	OnRowCreated="grdSubscriptions_RowCreated" OnRowDataBound="grdSubscriptions_RowDataBound" OnSorting="grdSubscriptions_Sorting">
	<Columns>
		<asp:TemplateField HeaderText="ID" SortExpression="SubscriptionID"><ItemTemplate><asp:Label ID="lblSubscriptionID" runat="server" Text='<%# Eval("SubscriptionID") %>' /></ItemTemplate></asp:TemplateField>
		<asp:BoundField DataField="FirstName" HeaderText="First Name" SortExpression="FirstName" />
		<asp:BoundField DataField="LastName" HeaderText="Last Name" SortExpression="LastName" />
		<asp:TemplateField HeaderText="Product" SortExpression="ProductName"><ItemTemplate><asp:Label ID="lblProductName" runat="server" Text='<%# Eval("ProductName") %>' /></ItemTemplate></asp:TemplateField>
		<asp:TemplateField HeaderText="Start"><ItemTemplate><%# loadDate(Eval("SubStartDate")) %></ItemTemplate></asp:TemplateField>
		<asp:TemplateField HeaderText="Cancelled"><ItemTemplate><%# loadDate(Eval("CancelDate")) %></ItemTemplate></asp:TemplateField>
		<asp:TemplateField HeaderText="Payments"><ItemTemplate><asp:LinkButton ID="btnViewPayments" runat="server" Text='<%# Eval("TransID") %>' OnClick="btnViewPayments_Click" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
		<asp:TemplateField>
			<ItemTemplate>
				<asp:LinkButton ID="lkCancelSubscription1" runat="server" Text="Cancel" OnClick="lkCancelSubscription_Click" CausesValidation="false" />
				<asp:LinkButton ID="lkChangeSubscription1" runat="server" Text="Change" CausesValidation="false" />
			</ItemTemplate>
		</asp:TemplateField>
	</Columns>
</asp:GridView>
<asp:LinkButton ID="lbFirst" runat="server" Text="First" OnClick="lbFirst_Click" CausesValidation="false" />
<asp:LinkButton ID="lbPrev" runat="server" Text="Prev" OnClick="lbPrev_Click" CausesValidation="false" />
<asp:Label ID="lblResult" runat="server" />
<asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click" CausesValidation="false" />
<asp:LinkButton ID="lbLast" runat="server" Text="Last" OnClick="lbLast_Click" CausesValidation="false" />
<asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
	<asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem>
</asp:DropDownList>
<asp:Label ID="lblPaymentHistory" runat="server" Visible="false" Text="Payments" />
<asp:GridView ID="grdPayHist" runat="server" Visible="false" AutoGenerateColumns="false">
	<Columns>
		<asp:BoundField DataField="PayHistID" HeaderText="Order" />
		<asp:TemplateField HeaderText="Date"><ItemTemplate><%# loadDate(Eval("PayDate")) %></ItemTemplate></asp:TemplateField>
		<asp:BoundField DataField="ProductName" HeaderText="Product" />
		<asp:TemplateField HeaderText="Amount"><ItemTemplate><%# FormatCurrency(Eval("Amount")) %></ItemTemplate></asp:TemplateField>
		<asp:BoundField DataField="Status" HeaderText="Status" />
	</Columns>
</asp:GridView>
<div id="changeSubscription" style="display:none">
	<asp:Label ID="lblPopupTitle" runat="server" Text="Change subscription" /> <asp:Label ID="lblPopopTitleSubFrom" runat="server" />
	<table>
		<tr id="tr1" runat="server">
			<td><asp:Label ID="Label2" runat="server" Text="New product" /></td>
			<td><asp:DropDownList ID="ddlProduct" runat="server" /><asp:RequiredFieldValidator ID="rfvProduct" runat="server" ControlToValidate="ddlProduct" ValidationGroup="Change" ErrorMessage="Required" /></td>
		</tr>
	</table>
	<asp:LinkButton ID="btnChangeMembership" runat="server" Text="Change" ValidationGroup="Change"
		OnClientClick="changeSubscription(); return false;" />
	<asp:HiddenField ID="hdRegTabID" runat="server" />
	<asp:HiddenField ID="hdSubscriptionID" runat="server" />
</div>
<script type="text/javascript">
	function showDialog(subscriptionId, productName) {
		document.getElementById('<%= hdSubscriptionID.ClientID %>').value = subscriptionId;
		document.getElementById('<%= lblPopopTitleSubFrom.ClientID %>').innerText = productName;
		document.getElementById('changeSubscription').style.display = 'block';
	}
	function changeSubscription() {
		__doPostBack('ChangeSubSubmit', document.getElementById('<%= ddlProduct.ClientID %>').value);
	}
</script>
