<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageShipTo, Valvilio.DNN.Modules.Registration" %>
<asp:HiddenField ID="hdReturnPage" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
	<asp:View ID="viewEditAddress" runat="server">
		<asp:Label ID="lblMessage" runat="server" Visible="false" Text="Address saved." />
		<asp:LinkButton ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
		<asp:LinkButton ID="btnShowAddShipToScreen" runat="server" Text="Add Address" OnClick="btnShowAddShipToScreen_Click" CausesValidation="false" />
		<asp:GridView ID="grdShipTo" runat="server" AutoGenerateColumns="false" OnRowDeleting="grdShipTo_RowDeleting">
			<Columns>
				<asp:TemplateField HeaderText="Name"><ItemTemplate><asp:Label ID="lblShipToID" runat="server" Visible="false" Text='<%# Eval("ShipToID") %>' /><%# Eval("FirstName") %> <%# Eval("LastName") %></ItemTemplate></asp:TemplateField>
				<asp:BoundField DataField="Address1" HeaderText="Address" />
				<asp:BoundField DataField="City" HeaderText="City" />
				<asp:BoundField DataField="State" HeaderText="State" />
				<asp:BoundField DataField="Zip" HeaderText="Zip" />
				<asp:BoundField DataField="Country" HeaderText="Country" />
				<asp:TemplateField>
					<ItemTemplate>
						<asp:LinkButton ID="lkUpdate" runat="server" Text="Edit" OnClick="lkUpdate_Edit" CausesValidation="false" />
						<asp:LinkButton ID="lkDelete" runat="server" Text="Delete" CommandName="Delete" CausesValidation="false" />
					</ItemTemplate>
				</asp:TemplateField>
			</Columns>
		</asp:GridView>
	</asp:View>
	<asp:View ID="viewAddAddress" runat="server">
		<h3><asp:Label ID="lblAddShipTo" runat="server" Text="Add Ship To Address" /></h3>
		<table>
			<tr><td>First Name</td><td><asp:TextBox ID="txtFirstName" runat="server" /><asp:RequiredFieldValidator ID="rfvFirstName" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Required" /></td></tr>
			<tr><td>Last Name</td><td><asp:TextBox ID="txtLastName" runat="server" /><asp:RequiredFieldValidator ID="rfvLastName" runat="server" ControlToValidate="txtLastName" ErrorMessage="Required" /></td></tr>
			<tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /><asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtAddress" ErrorMessage="Required" /></td></tr>
			<tr><td>Address 2</td><td><asp:TextBox ID="txtAddress2" runat="server" /></td></tr>
			<tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /><asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtCity" ErrorMessage="Required" /></td></tr>
			<tr><td>Country</td><td><asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged" /><asp:RequiredFieldValidator ID="rfvddlCountry" runat="server" ControlToValidate="ddlCountry" InitialValue="0" ErrorMessage="Required" /></td></tr>
			<tr><td>State</td><td><asp:DropDownList ID="ddlState" runat="server" /><asp:TextBox ID="txtState" runat="server" /><asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlState" InitialValue="0" ErrorMessage="Required" /></td></tr>
			<tr><td>Zip</td><td><asp:TextBox ID="txtZip" runat="server" /><asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtZip" ErrorMessage="Required" /></td></tr>
			<tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Required" /><asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Enter a valid email" /></td></tr>
			<tr><td>Phone</td><td><asp:TextBox ID="txtPriPhone" runat="server" /><asp:RequiredFieldValidator ID="rfvPriPhone" runat="server" ControlToValidate="txtPriPhone" ErrorMessage="Required" /></td></tr>
			<tr><td>Other Phone</td><td><asp:TextBox ID="txtSecPhone" runat="server" /></td></tr>
			<tr><td>Ship Method</td><td><asp:TextBox ID="txtShipMethod" runat="server" /></td></tr>
		</table>
		<asp:LinkButton ID="btnAddShipTo" runat="server" Text="Add Address" OnClick="btnAddShipTo_Click" />
		<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
	</asp:View>
</asp:MultiView>
