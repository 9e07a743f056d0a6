<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.MakeDeposit, Valvilio.DNN.Modules.MyAccount" %>
<asp:MultiView ID="mvMain" runat="server">
    <asp:View ID="viewDepositStep1" runat="server">
        <asp:Label ID="Label6" runat="server" Text="Make a Deposit" CssClass="SubHead" />
        <table id="tblStep1Msg" runat="server"><tr><td><asp:Label ID="Label2" runat="server" Text="Add at least one item to the deposit." /></td></tr></table>
        <table>
            <tr id="trTransType" runat="server"><td><asp:Label ID="Label3" runat="server" Text="Type" /></td><td><asp:DropDownList ID="ddlTranType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblCategory" runat="server" Text="Category" /></td>
                <td><asp:DropDownList ID="ddlCategory" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCategory_SelectedIndexChanged" />
                    <asp:RequiredFieldValidator ID="rfvCategory" runat="server" ControlToValidate="ddlCategory" ErrorMessage="Select a category" ValidationGroup="Deposit" /></td></tr>
            <tr><td><asp:Label ID="lblItemLabel" runat="server" Text="Item" /></td>
                <td><asp:DropDownList ID="ddlProducts" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlProducts_SelectedIndexChanged" />
                    <asp:RequiredFieldValidator ID="rfvProducts" runat="server" ControlToValidate="ddlProducts" InitialValue="0" ErrorMessage="Select an item" ValidationGroup="Deposit" /></td></tr>
            <tr><td><asp:Label ID="lblQuantity" runat="server" Text="Quantity" /></td>
                <td><asp:TextBox ID="txtQuantity" runat="server" />
                    <asp:CompareValidator ID="CVtxtQuantity" runat="server" ControlToValidate="txtQuantity" Operator="DataTypeCheck" Type="Integer" ErrorMessage="Enter a whole number" ValidationGroup="Deposit" /></td></tr>
            <tr id="trOtherProduct" runat="server" visible="false"><td><asp:Label ID="lblOtherProductName" runat="server" Text="Other item" /></td>
                <td><asp:TextBox ID="txtOtherProduct" runat="server" />
                    <asp:RequiredFieldValidator ID="rfvOtherProduct" runat="server" ControlToValidate="txtOtherProduct" ErrorMessage="Name the item" ValidationGroup="Deposit" /></td></tr>
        </table>
        <asp:LinkButton ID="btnAddDeposit" runat="server" Text="Add Item" ValidationGroup="Deposit" OnClick="btnAddDeposit_Click" />
        <asp:GridView ID="grdDeposit" runat="server" AutoGenerateColumns="false" OnRowCreated="grdDeposit_RowCreated" OnRowDataBound="grdDeposit_RowDataBound" OnRowDeleting="grdDeposit_RowDeleting">
            <Columns>
                <asp:BoundField DataField="CategoryName" HeaderText="Category" />
                <asp:BoundField DataField="ProductName" HeaderText="Item" />
                <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                <asp:BoundField DataField="Amount" HeaderText="Amount" />
                <asp:TemplateField HeaderText="Total"><ItemTemplate><asp:Label ID="lblLineTotal" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:CommandField ShowDeleteButton="true" />
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="btnDepositStep1Next" runat="server" Text="Next" CausesValidation="false" OnClick="btnDepositStep1Next_Click" />
    </asp:View>
    <asp:View ID="viewConfirmDeposit" runat="server">
        <asp:Label ID="lblConfirmTitle" runat="server" Text="Confirm Deposit" CssClass="SubHead" />
        <table id="tblConfirmDepositMsg" runat="server"><tr><td><asp:Label ID="lblConfirmDepositMsg" runat="server" Text="Your deposit has been recorded." /></td></tr></table>
        <table id="tblCustomerInfo" runat="server">
            <tr><td>Customer</td><td><asp:Label ID="lblCustomerID" runat="server" /> <asp:Label ID="lblFirstName" runat="server" /> <asp:Label ID="lblLastName" runat="server" />
                <asp:Label ID="lblCompanyName" runat="server" /> <asp:Label ID="lblOwnerType" runat="server" /></td></tr>
            <tr><td>Address</td><td><asp:Label ID="lblAddress" runat="server" /> <asp:Label ID="lblCity" runat="server" /> <asp:Label ID="lblState" runat="server" />
                <asp:Label ID="lblZip" runat="server" /> <asp:Label ID="lblCountry" runat="server" /></td></tr>
            <tr><td>Contact</td><td><asp:Label ID="lblWorkPhone" runat="server" /> <asp:Label ID="lblCellPhone" runat="server" /> <asp:Label ID="lblEmail" runat="server" />
                <asp:Label ID="lblDNNLogin" runat="server" /></td></tr>
        </table>
        <asp:GridView ID="grdDepositConfirm" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdDepositConfirm_RowDataBound">
            <Columns>
                <asp:BoundField DataField="CategoryName" HeaderText="Category" />
                <asp:BoundField DataField="ProductName" HeaderText="Item" />
                <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                <asp:BoundField DataField="Amount" HeaderText="Amount" />
                <asp:TemplateField HeaderText="Total"><ItemTemplate><asp:Label ID="lblLineTotal" runat="server" /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <table id="tblNotes" runat="server"><tr><td><asp:Label ID="Label7" runat="server" Text="Notes" /></td><td><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" /></td></tr></table>
        <asp:Panel ID="pnlConfirmBtns" runat="server">
            <asp:LinkButton ID="btnDepositConfirmBack" runat="server" Text="Back" CausesValidation="false" OnClick="btnDepositConfirmBack_Click" />
            <asp:LinkButton ID="btnDepositSubmit" runat="server" Text="Submit Deposit" CausesValidation="false" OnClick="btnDepositSubmit_Click" />
        </asp:Panel>
        <asp:Panel ID="pnlConfirmStatusBtns" runat="server" Visible="false">
            <asp:LinkButton ID="btnConfirmStatusRedirect" runat="server" Text="New Deposit" CausesValidation="false" OnClick="btnConfirmStatusRedirect_Click" />
        </asp:Panel>
    </asp:View>
</asp:MultiView>
