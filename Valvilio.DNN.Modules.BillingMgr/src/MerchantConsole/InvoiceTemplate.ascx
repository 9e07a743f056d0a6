<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.InvoiceTemplate, Valvilio.DNN.Modules.BillingMgr" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<asp:Panel ID="pnlMainForm" runat="server">
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:Label ID="lblMessage" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
    <asp:View ID="viewEditTemplate" runat="server">
        <asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Template" OnClick="btnShowAddScreen_Click" />
        <asp:GridView ID="grdInvoiceTemplates" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField HeaderText="Name"><ItemTemplate><asp:Label ID="lblTemplateName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Language"><ItemTemplate><asp:Label ID="lblLanguage" runat="server" Text='<%# Eval("LanguageLocale") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:ImageButton ID="lkEdit" runat="server" AlternateText="Edit" ImageUrl="~/images/edit.gif" OnClick="lkEdit_Click" />
                        <asp:ImageButton ID="lkDelete" runat="server" AlternateText="Delete" ImageUrl="~/images/delete.gif" OnClick="lkDelete_Click" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </asp:View>
    <asp:View ID="viewAddTemplate" runat="server">
        <h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add Invoice Template" /></h3>
        <table>
            <tr><td>Name</td><td>
                <asp:DropDownList ID="ddlTemplateName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTemplateName_SelectedIndexChanged">
                    <asp:ListItem>Invoice Template</asp:ListItem><asp:ListItem>My Account Template</asp:ListItem>
                </asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="lblLanguage" runat="server" Text="Language" /></td><td><asp:DropDownList ID="ddlLanguage" runat="server" /></td></tr>
            <tr><td>Template</td><td><dnn:TextEditor ID="teTemplate" runat="server" /></td></tr>
        </table>
        <asp:HyperLink ID="lnkInvoiceTokenHelp" runat="server" Text="Tokens: [ORDERID] [ORDERDATE] [CUSTOMERCOMPANYNAME] [PRODUCTNAME] [QUANTITY] [UNITCOST] [LINETOTAL] [ORDERTOTAL] [BALANCE] [LOGO]" />
        <asp:LinkButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
        <asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    </asp:View>
</asp:MultiView>
</asp:Panel>
