<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageCustomer, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:Label ID="lblMessage" runat="server" Visible="false" Text="Customer saved." />
<asp:MultiView ID="mvMain" runat="server">
	<asp:View ID="viewEditCustomer" runat="server">
		<div>
			<asp:TextBox ID="txtSearch" runat="server" />
			From <input type="text" id="txtFromDate" runat="server" /> To <input type="text" id="txtToDate" runat="server" />
			<asp:LinkButton ID="btnFilter" runat="server" Text="Filter" OnClick="btnFilter_Click" CausesValidation="false" />
			<asp:LinkButton ID="btnShowAll" runat="server" Text="Show All" OnClick="btnShowAll_Click" CausesValidation="false" />
			<asp:LinkButton ID="btnExport" runat="server" Text="Export" OnClick="btnExport_Click" CausesValidation="false" />
		</div>
		<div>
			<asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Customer" OnClick="btnShowAddScreen_Click" CausesValidation="false" />
			<asp:LinkButton ID="btnDeleteSelected" runat="server" Text="Delete Selected" OnClick="btnDeleteSelected_Click" CausesValidation="false" />
			<asp:LinkButton ID="btnPayments" runat="server" Text="Payments" OnClick="btnPayments_Click" CausesValidation="false" />
			<asp:LinkButton ID="btnSubscriptions" runat="server" Text="Subscriptions" OnClick="btnSubscriptions_Click" CausesValidation="false" />
		</div>
		<asp:GridView ID="grdCustomer" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyNames="CustomerID"
			OnRowCreated="grdCustomer_RowCreated" OnSorting="grdCustomer_Sorting">
			<Columns>
				<asp:TemplateField>
					<HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate>
					<ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /><asp:Label ID="lblCustomerID" runat="server" Visible="false" Text='<%# Eval("CustomerID") %>' /></ItemTemplate>
				</asp:TemplateField>
				<asp:TemplateField HeaderText="ID" SortExpression="CustomerID">
					<ItemTemplate><asp:LinkButton ID="btnEditCustomer" runat="server" Text='<%# Eval("CustomerID") %>' OnClick="btnEditCustomer_Click" CausesValidation="false" /></ItemTemplate>
				</asp:TemplateField>
				<asp:BoundField DataField="FirstName" HeaderText="First Name" SortExpression="FirstName" />
				<asp:BoundField DataField="LastName" HeaderText="Last Name" SortExpression="LastName" />
				<asp:BoundField DataField="Email" HeaderText="Email" SortExpression="Email" />
				<asp:TemplateField HeaderText="Created"><ItemTemplate><%# loadDate(Eval("DateCreated")) %></ItemTemplate></asp:TemplateField>
				<asp:TemplateField>
					<ItemTemplate><asp:LinkButton ID="lnkEditCustomer" runat="server" Text="Edit" OnClick="lnkEditCustomer_Click" CausesValidation="false" /></ItemTemplate>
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
	</asp:View>
	<asp:View ID="viewAddCustomer" runat="server">
		<h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add Customer" /></h3>
		<asp:HiddenField ID="hdCustomerID" runat="server" />
		<table>
			<tr id="trCID" runat="server"><td>Customer ID</td><td><asp:Label ID="lblCustomerID" runat="server" /></td></tr>
			<tr><td>First Name</td><td><asp:TextBox ID="txtFirstName" runat="server" /><asp:RequiredFieldValidator ID="rfvFirstName" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Required" /></td></tr>
			<tr><td>Last Name</td><td><asp:TextBox ID="txtLastName" runat="server" /><asp:RequiredFieldValidator ID="rfvLastName" runat="server" ControlToValidate="txtLastName" ErrorMessage="Required" /></td></tr>
			<tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /><asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtAddress" ErrorMessage="Required" /></td></tr>
			<tr><td>Address 2</td><td><asp:TextBox ID="txtAddress2" runat="server" /></td></tr>
			<tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /><asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtCity" ErrorMessage="Required" /></td></tr>
			<tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged" /><asp:RequiredFieldValidator ID="rfvddlCountry" runat="server" ControlToValidate="ddlCountry" InitialValue="0" ErrorMessage="Required" /></td></tr>
			<tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" /><asp:TextBox ID="txtState" runat="server" /><asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlState" InitialValue="0" ErrorMessage="Required" /></td></tr>
			<tr><td>Zip</td><td><asp:TextBox ID="txtZip" runat="server" /><asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtZip" ErrorMessage="Required" /></td></tr>
			<tr><td>Work Phone</td><td><asp:TextBox ID="txtWorkPhone" runat="server" /><asp:RequiredFieldValidator ID="rfvWorkPhone" runat="server" ControlToValidate="txtWorkPhone" ErrorMessage="Required" /></td></tr>
			<tr><td>Cell Phone</td><td><asp:TextBox ID="txtCellPhone" runat="server" /></td></tr>
			<tr><td>Home Phone</td><td><asp:TextBox ID="txtHomePhone" runat="server" /></td></tr>
			<tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Required" /><asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Enter a valid email" /></td></tr>
			<tr><td>DNN Login</td><td><asp:TextBox ID="txtDNNLogin" runat="server" /></td></tr>
		</table>
		<asp:LinkButton ID="btnAddCustomer" runat="server" Text="Save" OnClick="btnAddCustomer_Click" />
		<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
	</asp:View>
</asp:MultiView>
