<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ManageCategory, Valvilio.DNN.Modules.Registration" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
	<asp:View ID="viewEditCategory" runat="server">
		<asp:Label ID="lblStatus" runat="server" Visible="false" Text="Category saved." />
		<asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Category" OnClick="btnShowAddScreen_Click" CausesValidation="false" />
		<asp:GridView ID="grdCategories" runat="server" AutoGenerateColumns="false" DataKeyNames="CategoryID" OnRowDeleting="grdCategories_RowDeleting">
			<Columns>
				<asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblCategoryID" runat="server" Text='<%# Eval("CategoryID") %>' /></ItemTemplate></asp:TemplateField>
				<asp:BoundField DataField="CategoryName" HeaderText="Category" />
				<asp:BoundField DataField="SortOrder" HeaderText="Sort Order" />
				<asp:TemplateField>
					<ItemTemplate>
						<asp:LinkButton ID="btnEditCategory" runat="server" Text="Edit" OnClick="btnEditCategory_Click" CausesValidation="false" />
						<asp:LinkButton ID="btnDeleteCategory" runat="server" Text="Delete" CommandName="Delete" CausesValidation="false" />
					</ItemTemplate>
				</asp:TemplateField>
			</Columns>
		</asp:GridView>
	</asp:View>
	<asp:View ID="viewAddCategory" runat="server">
		<asp:Label ID="lblEditorTitle" runat="server" Text="Add/Edit Category" />
		<div><dnn:LabelControl ID="lblSortOrder" runat="server" ResourceKey="lblSortOrder" ControlName="txtSortOrder" /><asp:TextBox ID="txtSortOrder" runat="server" /></div>
		<div><dnn:LabelControl ID="lblParentCat" runat="server" ResourceKey="lblParentCat" ControlName="ddlParentCategory" /><asp:DropDownList ID="ddlParentCategory" runat="server" /></div>
		<div><dnn:LabelControl ID="lblCategoryName" runat="server" ResourceKey="lblCategoryName" ControlName="txtCategory" /><asp:TextBox ID="txtCategory" runat="server" /></div>
		<div><dnn:LabelControl ID="lblStartDate" runat="server" ResourceKey="lblStartDate" ControlName="txtStartDate" /><input type="text" id="txtStartDate" runat="server" /></div>
		<div><dnn:LabelControl ID="lblEndDate" runat="server" ResourceKey="lblEndDate" ControlName="txtEndDate" /><input type="text" id="txtEndDate" runat="server" /></div>
		<div><dnn:LabelControl ID="lblDesc" runat="server" ResourceKey="lblDesc" ControlName="teDescription" /><dnn:TextEditor ID="teDescription" runat="server" /></div>
		<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
		<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
	</asp:View>
</asp:MultiView>
