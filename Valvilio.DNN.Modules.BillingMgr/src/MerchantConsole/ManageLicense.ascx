<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.ManageLicense, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<div class="dnnForm">
    <asp:MultiView ID="mvMain" runat="server">
        <asp:View ID="viewEditLicense" runat="server">
            <asp:Label ID="lblMessage" runat="server" Visible="false" Text="Saved successfully" />
            <p><asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add License Key" OnClick="btnShowAddScreen_Click" /></p>
            <asp:GridView ID="grdLicense" runat="server" AutoGenerateColumns="false" DataKeyNames="LicenseKeyID" CssClass="dnnGrid"
                OnRowDeleting="grdLicense_RowDeleting" EmptyDataText="No license keys">
                <Columns>
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:Label ID="lblLicenseKeyID" runat="server" Visible="false" Text='<%# Eval("LicenseKeyID") %>' />
                            <asp:LinkButton ID="lnkEdit" runat="server" Text="Edit" OnClick="lkEditLicense" />
                            <asp:LinkButton ID="lnkDelete" runat="server" Text="Delete" CommandName="Delete" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField HeaderText="Host Name" DataField="Hostname" />
                    <asp:BoundField HeaderText="License Key" DataField="LicenseKey" />
                    <asp:BoundField HeaderText="Modules" DataField="Modules" />
                    <asp:TemplateField HeaderText="Created"><ItemTemplate><%# loadDate(Eval("CreateDate")) %></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
        </asp:View>
        <asp:View ID="viewAddLicense" runat="server">
            <h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add License Key" /></h3>
            <table>
                <tr><td>Host Name:</td><td><asp:TextBox ID="txtHostName" runat="server" /></td></tr>
                <tr><td>License Key:</td><td><asp:TextBox ID="txtLicenseKey" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /></td></tr>
            </table>
            <asp:HiddenField ID="hdLicenseID" runat="server" Value="0" />
            <asp:LinkButton ID="btnAddLicense" runat="server" Text="Add License Key" CssClass="dnnPrimaryAction" OnClick="btnAddLicense_Click" />
            <asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" CssClass="dnnSecondaryAction" OnClick="btnCancel_Click" />
        </asp:View>
    </asp:MultiView>
</div>
