<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.ManageProducts, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
    <asp:View ID="viewEditProduct" runat="server">
        <asp:Label ID="lblMessage" runat="server" Visible="false" CssClass="dnnFormMessage dnnFormSuccess" />
        <asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Product" CausesValidation="false" OnClick="btnShowAddScreen_Click" />
        <asp:GridView ID="grdProduct" runat="server" AutoGenerateColumns="false" OnRowEditing="grdProduct_RowEditing" OnRowUpdating="grdProduct_RowUpdating"
            OnRowCancelingEdit="grdProduct_RowCancelingEdit" OnRowDeleting="grdProduct_RowDeleting" OnRowDataBound="grdProduct_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="ID">
                    <ItemTemplate><asp:Label ID="lblProductID" runat="server" Text='<%# Eval("ProductID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Description">
                    <ItemTemplate><%# Eval("Description") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtDescription" runat="server" Text='<%# Eval("Description") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Units">
                    <ItemTemplate><%# Eval("Units") %></ItemTemplate>
                    <EditItemTemplate>
                        <asp:DropDownList ID="ddlUnits" runat="server">
                            <asp:ListItem>Each</asp:ListItem><asp:ListItem>Hours</asp:ListItem><asp:ListItem>Days</asp:ListItem><asp:ListItem>Months</asp:ListItem>
                        </asp:DropDownList>
                    </EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Price">
                    <ItemTemplate><%# Eval("Price") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtPrice" runat="server" Text='<%# Eval("Price") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Taxable">
                    <ItemTemplate><%# Eval("Taxable") %></ItemTemplate>
                    <EditItemTemplate><asp:CheckBox ID="chkTaxable" runat="server" Checked='<%# Convert.ToBoolean(Eval("Taxable")) %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Sort Order">
                    <ItemTemplate><%# Eval("SortOrder") %></ItemTemplate>
                    <EditItemTemplate><asp:TextBox ID="txtSortOrder" runat="server" Text='<%# Eval("SortOrder") %>' /></EditItemTemplate>
                </asp:TemplateField>
                <asp:CommandField ShowEditButton="true" ShowDeleteButton="true" CausesValidation="false" />
            </Columns>
        </asp:GridView>
    </asp:View>
    <asp:View ID="viewAddProduct" runat="server">
        <table>
            <tr><td>Sort Order</td><td><asp:TextBox ID="txtSortOrder" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label9" runat="server" Text="Description" /></td><td><asp:TextBox ID="txtDescription" runat="server" />
                <asp:RequiredFieldValidator ID="rfvDesc" runat="server" ControlToValidate="txtDescription" ErrorMessage="Required" /></td></tr>
            <tr><td><asp:Label ID="Label1" runat="server" Text="Units" /></td><td>
                <asp:DropDownList ID="ddlUnits" runat="server">
                    <asp:ListItem>Each</asp:ListItem><asp:ListItem>Hours</asp:ListItem><asp:ListItem>Days</asp:ListItem><asp:ListItem>Months</asp:ListItem>
                </asp:DropDownList><asp:RequiredFieldValidator ID="rfvddlUnits" runat="server" ControlToValidate="ddlUnits" ErrorMessage="Required" /></td></tr>
            <tr><td><asp:Label ID="Label2" runat="server" Text="Price" /></td><td><asp:TextBox ID="txtPrice" runat="server" />
                <asp:RequiredFieldValidator ID="RrfvPrice" runat="server" ControlToValidate="txtPrice" ErrorMessage="Required" />
                <asp:CompareValidator ID="cvFreeShipDollars" runat="server" ControlToValidate="txtPrice" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" /></td></tr>
            <tr><td>Taxable</td><td><asp:CheckBox ID="chkTaxable" runat="server" /></td></tr>
        </table>
        <asp:LinkButton ID="btnAddProduct" runat="server" Text="Save" OnClick="btnAddProduct_Click" />
        <asp:LinkButton ID="btnBack" runat="server" Text="Back" CausesValidation="false" OnClick="btnBack_Click" />
        <asp:Label ID="lblMsg" runat="server" />
    </asp:View>
</asp:MultiView>
