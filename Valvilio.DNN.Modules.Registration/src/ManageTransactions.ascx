<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageTransactions, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<script type="text/javascript">function confirmDelete() { return confirm('Delete this transaction?'); }</script>
<asp:MultiView ID="mvMain" runat="server">
	<asp:View ID="viewEditCustomer" runat="server">
		<div>
			From <input type="text" id="txtFromDate" runat="server" /> To <input type="text" id="txtToDate" runat="server" />
			<asp:LinkButton ID="btnFilter" runat="server" Text="Filter" OnClick="btnFilter_Click" CausesValidation="false" />
			<asp:LinkButton ID="btnShowAll" runat="server" Text="Show All" OnClick="btnShowAll_Click" CausesValidation="false" />
		</div>
		<asp:Label ID="lblMessage" runat="server" Visible="false" Text="Transaction saved." />
		<asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Transaction" OnClick="btnShowAddScreen_Click" CausesValidation="false" />
		<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="25"
			OnItemCommand="DataGrid1_ItemCommand" OnPageIndexChanged="DataGrid1_PageIndexChanged" OnSortCommand="DataGrid1_SortCommand" OnItemDataBound="DataGrid1_ItemDataBound">
			<Columns>
				<asp:TemplateColumn HeaderText="Date" SortExpression="TransDate">
					<HeaderTemplate><asp:LinkButton ID="btnFilterCustomers" runat="server" Text="Filter" CommandName="filterCustomers" CausesValidation="false" /></HeaderTemplate>
					<ItemTemplate><asp:Label ID="lblCID" runat="server" Visible="false" Text='<%# Eval("CustomerID") %>' /><asp:Label ID="lblTID" runat="server" Visible="false" Text='<%# Eval("TranDetailID") %>' /><%# loadDate(Eval("TransDate")) %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<HeaderTemplate>First Name<br /><asp:TextBox ID="TextBoxSearchFirstName" runat="server" /></HeaderTemplate>
					<ItemTemplate><%# Eval("FirstName") %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<HeaderTemplate>Last Name<br /><asp:TextBox ID="TextBoxSearchLastName" runat="server" /></HeaderTemplate>
					<ItemTemplate><%# Eval("LastName") %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<HeaderTemplate>Company<br /><asp:TextBox ID="TextBoxSearchCompanyName" runat="server" /></HeaderTemplate>
					<ItemTemplate><%# Eval("CompanyName") %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<HeaderTemplate>Type<br /><asp:DropDownList ID="ddlGridTranType" runat="server" DataSource='<%# GetTranType() %>' DataTextField="TranType" DataValueField="TranTypeID" /></HeaderTemplate>
					<ItemTemplate><%# Eval("TranType") %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<HeaderTemplate>Category<br /><asp:DropDownList ID="ddlGridCategoryName" runat="server" DataSource='<%# GetCategories() %>' DataTextField="CategoryName" DataValueField="CategoryID" /></HeaderTemplate>
					<ItemTemplate><%# Eval("CategoryName") %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<HeaderTemplate>Product<br /><asp:DropDownList ID="ddlGridProductName" runat="server" DataSource='<%# GetProducts() %>' DataTextField="ProductName" DataValueField="ProductID" /></HeaderTemplate>
					<ItemTemplate><%# Eval("ProductName") %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<HeaderTemplate>Qty<br /><asp:TextBox ID="TextBoxSearchQuantity" runat="server" Columns="4" /></HeaderTemplate>
					<ItemTemplate><%# Eval("Quantity") %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<HeaderTemplate>Amount<br /><asp:TextBox ID="TextBoxSearchAmount" runat="server" Columns="6" /></HeaderTemplate>
					<ItemTemplate><%# FormatCurrency(Eval("Amount")) %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<HeaderTemplate>Login<br /><asp:TextBox ID="TextBoxSearchDNNLogin" runat="server" /></HeaderTemplate>
					<ItemTemplate><%# Eval("DNNLogin") %></ItemTemplate>
				</asp:TemplateColumn>
				<asp:TemplateColumn>
					<ItemTemplate>
						<asp:LinkButton ID="btnAddTrans" runat="server" Text="Add" CommandName="addTrans" CausesValidation="false" />
						<asp:LinkButton ID="btnEdit" runat="server" Text="Edit" CommandName="editCustomer" CausesValidation="false" />
						<asp:LinkButton ID="btnDelete" runat="server" Text="Delete" CommandName="deleteCustomer" CausesValidation="false" />
					</ItemTemplate>
				</asp:TemplateColumn>
			</Columns>
		</asp:DataGrid>
	</asp:View>
	<asp:View ID="viewAddCustomer" runat="server">
		<h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add Transaction" /></h3>
		<table id="tblCustomerInfo" runat="server">
			<tr><td>Customer</td><td><asp:Label ID="lblCustomerID" runat="server" Text="0" /> <asp:Label ID="lblFirstName" runat="server" /> <asp:Label ID="lblLastName" runat="server" /> <asp:Label ID="lblCompanyName" runat="server" /> <asp:Label ID="lblOwnerType" runat="server" /></td></tr>
			<tr><td>Address</td><td><asp:Label ID="lblAddress" runat="server" />, <asp:Label ID="lblCity" runat="server" /> <asp:Label ID="lblState" runat="server" /> <asp:Label ID="lblZip" runat="server" /> <asp:Label ID="lblCountry" runat="server" /></td></tr>
			<tr><td>Phone / Email</td><td><asp:Label ID="lblWorkPhone" runat="server" /> <asp:Label ID="lblCellPhone" runat="server" /> <asp:Label ID="lblEmail" runat="server" /> <asp:Label ID="lblDNNLogin" runat="server" /></td></tr>
		</table>
		<table>
			<tr id="trCustSpacer" runat="server"><td colspan="2"></td></tr>
			<tr id="trTransID" runat="server"><td><asp:Label ID="Label6" runat="server" Text="Transaction" /></td><td><asp:Label ID="lblTransID" runat="server" Text="0" /></td></tr>
			<tr id="trCustomer" runat="server">
				<td><asp:Label ID="Label5" runat="server" Text="Customer" /></td>
				<td><asp:DropDownList ID="ddlCustomer" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCustomer_SelectedIndexChanged" AppendDataBoundItems="true"><asp:ListItem Value="0" Text="-Select-" /></asp:DropDownList>
					<asp:Label ID="lblAddCustomerMsg" runat="server" Visible="false" Text="Please select a customer" /></td>
			</tr>
			<tr><td><asp:Label ID="Label3" runat="server" Text="Type" /></td><td><asp:DropDownList ID="ddlTranType" runat="server" /><asp:RequiredFieldValidator ID="rfvTranType" runat="server" ControlToValidate="ddlTranType" InitialValue="0" ErrorMessage="Required" /></td></tr>
			<tr><td><asp:Label ID="Label4" runat="server" Text="Date" /></td><td><input type="text" id="txtTransDate" runat="server" /><asp:RequiredFieldValidator ID="rfvTransDate" runat="server" ControlToValidate="txtTransDate" ErrorMessage="Required" /></td></tr>
			<tr><td><asp:Label ID="lblCategory" runat="server" Text="Category" /></td><td><asp:DropDownList ID="ddlCategory" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCategory_SelectedIndexChanged" /><asp:RequiredFieldValidator ID="rfvCategory" runat="server" ControlToValidate="ddlCategory" InitialValue="0" ErrorMessage="Required" /></td></tr>
			<tr><td><asp:Label ID="lblItemLabel" runat="server" Text="Product" /></td><td><asp:DropDownList ID="ddlProducts" runat="server" /><asp:RequiredFieldValidator ID="rfvProducts" runat="server" ControlToValidate="ddlProducts" InitialValue="0" ErrorMessage="Required" /></td></tr>
			<tr><td><asp:Label ID="lblQuantity" runat="server" Text="Quantity" /></td><td><asp:TextBox ID="txtQuantity" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtQuantity" runat="server" ControlToValidate="txtQuantity" ErrorMessage="Required" /><asp:CompareValidator ID="CVtxtQuantity" runat="server" ControlToValidate="txtQuantity" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a whole number" /></td></tr>
			<tr><td><asp:Label ID="lblAmount" runat="server" Text="Amount" /></td><td><asp:TextBox ID="txtAmount" runat="server" /><asp:RequiredFieldValidator ID="rfvtxtAmount" runat="server" ControlToValidate="txtAmount" ErrorMessage="Required" /><asp:CompareValidator ID="CVtxtAmount" runat="server" ControlToValidate="txtAmount" Operator="DataTypeCheck" Type="Currency" ErrorMessage="Enter an amount" /></td></tr>
			<tr><td><asp:Label ID="Label7" runat="server" Text="Notes" /></td><td><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" /></td></tr>
		</table>
		<asp:LinkButton ID="btnAddTransaction" runat="server" Text="Save" OnClick="btnAddTransaction_Click" />
		<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
	</asp:View>
</asp:MultiView>
