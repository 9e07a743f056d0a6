<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.EmailTemplate, Valvilio.DNN.Modules.Registration" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
	<asp:View ID="viewEditTemplate" runat="server">
		<asp:Label ID="lblStatus" runat="server" Visible="false" Text="Template saved." />
		<asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Email Template" OnClick="btnShowAddScreen_Click" />
		<asp:GridView ID="grdEmailTemplates" runat="server" AutoGenerateColumns="false">
			<Columns>
				<asp:TemplateField HeaderText="ID"><ItemTemplate><asp:Label ID="lblTemplateID" runat="server" Text='<%# Eval("TemplateID") %>' /></ItemTemplate></asp:TemplateField>
				<asp:BoundField DataField="Name" HeaderText="Name" />
				<asp:BoundField DataField="Subject" HeaderText="Subject" />
				<asp:TemplateField><ItemTemplate><asp:LinkButton ID="lkEdit" runat="server" Text="Edit" OnClick="lkEdit_Click" /> <asp:LinkButton ID="lkDelete" runat="server" Text="Delete" OnClick="lkDelete_Click" /></ItemTemplate></asp:TemplateField>
			</Columns>
		</asp:GridView>
	</asp:View>
	<asp:View ID="viewAddTemplate" runat="server">
		<h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add Email Template" /></h3>
		<table>
			<tr><td>Template</td><td><asp:DropDownList ID="ddlTemplateName" runat="server"><asp:ListItem>User Email Template</asp:ListItem><asp:ListItem>Admin Email Template</asp:ListItem></asp:DropDownList></td></tr>
			<tr><td>Subject</td><td><asp:TextBox ID="txtTemplateSubject" runat="server" Columns="60" /></td></tr>
			<tr><td>Body</td><td><dnn:TextEditor ID="teTemplate" runat="server" /></td></tr>
		</table>
		<asp:HyperLink ID="HLPrint" runat="server" Text="Print" NavigateUrl="javascript:window.print()" />
		<asp:LinkButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
		<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
	</asp:View>
</asp:MultiView>
