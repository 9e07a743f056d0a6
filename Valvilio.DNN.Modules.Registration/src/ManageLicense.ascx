<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageLicense, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
	<asp:View ID="viewEditLicense" runat="server">
		<asp:Label ID="lblMessage" runat="server" Visible="false" Text="License key saved." />
		<asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add License Key" OnClick="btnShowAddScreen_Click" />
		<asp:GridView ID="grdLicense" runat="server" AutoGenerateColumns="false" DataKeyNames="LicenseKeyID" OnRowDeleting="grdLicense_RowDeleting">
			<Columns>
				<asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblLicenseKeyID" runat="server" Text='<%# Eval("LicenseKeyID") %>' /></ItemTemplate></asp:TemplateField>
				<asp:BoundField DataField="Hostname" HeaderText="Host" />
				<asp:BoundField DataField="LicenseKey" HeaderText="License Key" />
				<asp:BoundField DataField="Products" HeaderText="Products" />
				<asp:BoundField DataField="Status" HeaderText="Status" />
				<asp:TemplateField HeaderText="Created"><ItemTemplate><%# loadDate(Eval("CreateDate")) %></ItemTemplate></asp:TemplateField>
				<asp:TemplateField>
					<ItemTemplate>
						<asp:LinkButton ID="lkEdit" runat="server" Text="Edit" OnClick="lkEditLicense" />
						<asp:LinkButton ID="lkDelete" runat="server" Text="Delete" CommandName="Delete" />
					</ItemTemplate>
				</asp:TemplateField>
			</Columns>
		</asp:GridView>
	</asp:View>
	<asp:View ID="viewAddLicense" runat="server">
		<h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add License Key" /></h3>
		<asp:HiddenField ID="hdLicenseID" runat="server" />
		<table>
			<tr><td>Host Name</td><td><asp:TextBox ID="txtHostName" runat="server" /></td></tr>
			<tr><td>License Key</td><td><asp:TextBox ID="txtLicenseKey" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
		</table>
		<asp:LinkButton ID="btnAddLicense" runat="server" Text="Add License Key" OnClick="btnAddLicense_Click" />
		<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
	</asp:View>
</asp:MultiView>
