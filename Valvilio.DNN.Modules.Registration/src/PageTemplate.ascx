<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.PageTemplate, Valvilio.DNN.Modules.Registration" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
	<asp:View ID="viewEditTemplate" runat="server">
		<asp:Label ID="lblMessage" runat="server" />
		<asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Page Template" OnClick="btnShowAddScreen_Click" />
		<asp:GridView ID="grdPageTemplates" runat="server" AutoGenerateColumns="false">
			<Columns>
				<asp:TemplateField HeaderText="Name"><ItemTemplate><asp:Label ID="lblTemplateName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
				<asp:TemplateField>
					<ItemTemplate>
						<asp:LinkButton ID="lkEdit" runat="server" Text="Edit" OnClick="lkEdit_Click" />
						<asp:LinkButton ID="lkDelete" runat="server" Text="Delete" OnClick="lkDelete_Click" />
					</ItemTemplate>
				</asp:TemplateField>
			</Columns>
		</asp:GridView>
	</asp:View>
	<asp:View ID="viewAddTemplate" runat="server">
		<h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add Page Template" /></h3>
		<asp:Label ID="lblSelectedTemplate" runat="server" Visible="false" />
		<asp:DropDownList ID="ddlTemplateName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTemplateName_SelectedIndexChanged">
			<asp:ListItem Value="ProductMultiColumn" Text="Products, several columns" />
			<asp:ListItem Value="ProductSingleColumn" Text="Products, one column" />
			<asp:ListItem Value="RegForm" Text="Registration form" />
		</asp:DropDownList>
		<div><asp:TextBox ID="teTemplate" runat="server" TextMode="MultiLine" Rows="20" Columns="80" /></div>
		<asp:LinkButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
		<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
	</asp:View>
</asp:MultiView>
