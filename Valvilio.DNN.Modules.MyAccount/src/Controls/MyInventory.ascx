<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.MyInventory, Valvilio.DNN.Modules.MyAccount" %>
<asp:MultiView ID="mvMain" runat="server">
    <asp:View ID="viewManageInventory" runat="server">
        <asp:Label ID="Label20" runat="server" Text="My Inventory" CssClass="SubHead" />
        <table>
            <tr id="trDateFilter" runat="server"><td>From <input id="txtFromDate" runat="server" type="text" /> to <input id="txtToDate" runat="server" type="text" />
                <asp:LinkButton ID="btnFilter" runat="server" Text="Filter" CausesValidation="false" OnClick="btnFilter_Click" />
                <asp:LinkButton ID="btnShowAll" runat="server" Text="Show All" CausesValidation="false" OnClick="btnShowAll_Click" /></td></tr>
        </table>
        <asp:Label ID="lblMessage" runat="server" Visible="false" />
        <asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
            OnItemCommand="DataGrid1_ItemCommand" OnPageIndexChanged="DataGrid1_PageIndexChanged" OnSortCommand="DataGrid1_SortCommand" OnItemDataBound="DataGrid1_ItemDataBound">
            <Columns>
                <asp:TemplateColumn HeaderText="Date" SortExpression="TransDate"><ItemTemplate><%# loadDate(Eval("TransDate")) %></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="Deposit">
                    <ItemTemplate><asp:Label ID="lblTHID" runat="server" Text='<%# Eval("TranHeaderID") %>' />
                        <asp:LinkButton ID="lkSelectDeposit" runat="server" Text="Withdraw" CommandName="selectDeposit" CausesValidation="false" /></ItemTemplate>
                </asp:TemplateColumn>
                <asp:TemplateColumn Visible="false"><HeaderTemplate><asp:Label ID="lblCatHeader1" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblCat1" runat="server" /></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn Visible="false"><HeaderTemplate><asp:Label ID="lblCatHeader2" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblCat2" runat="server" /></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn Visible="false"><HeaderTemplate><asp:Label ID="lblCatHeader3" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblCat3" runat="server" /></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn Visible="false"><HeaderTemplate><asp:Label ID="lblCatHeader4" runat="server" /></HeaderTemplate><ItemTemplate><asp:Label ID="lblCat4" runat="server" /></ItemTemplate></asp:TemplateColumn>
                <asp:TemplateColumn HeaderText="Total"><ItemTemplate><asp:Label ID="lblExtendedPrice" runat="server" /></ItemTemplate></asp:TemplateColumn>
            </Columns>
        </asp:DataGrid>
    </asp:View>
    <asp:View ID="viewWithdrawalStep1" runat="server">
        <asp:Label ID="Label6" runat="server" Text="Withdrawal" CssClass="SubHead" />
        <table id="tblStep1Msg" runat="server"><tr><td><asp:Label ID="Label3" runat="server" Text="Select at least one item and a quantity above zero." /></td></tr></table>
        <asp:Label ID="Label19" runat="server" Text="Deposit" /> <asp:Label ID="lblTranHeaderID" runat="server" />
        <asp:Label ID="Label21" runat="server" Text="of" /> <asp:Label ID="lblTranDate" runat="server" />
        <asp:GridView ID="grdWithdrawal" runat="server" AutoGenerateColumns="false" OnRowCreated="grdWithdrawal_RowCreated" OnRowDataBound="grdWithdrawal_RowDataBound">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" />
                        <asp:Label ID="lblTranDetailID" runat="server" Visible="false" Text='<%# Eval("TranDetailID") %>' />
                        <asp:Label ID="lblProductID" runat="server" Visible="false" Text='<%# Eval("ProductID") %>' />
                        <asp:Label ID="lblCategoryID" runat="server" Visible="false" Text='<%# Eval("CategoryID") %>' />
                        <asp:Label ID="lblAmountNoFormat" runat="server" Visible="false" Text='<%# Eval("Amount") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCategoryName" runat="server" Text='<%# Eval("CategoryName") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Item"><ItemTemplate><asp:Label ID="lblProductName" runat="server" Text='<%# Eval("ProductName") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                <asp:TemplateField HeaderText="Total"><ItemTemplate><asp:Label ID="lblLineTotalWD" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Withdraw"><ItemTemplate><asp:TextBox ID="txtWithdrawalQuantity" runat="server" /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="btnWithdrawalStep1Back" runat="server" Text="Back" CausesValidation="false" OnClick="btnWithdrawalStep1Back_Click" />
        <asp:LinkButton ID="btnWithdrawalStep1Next" runat="server" Text="Next" CausesValidation="false" OnClick="btnWithdrawalStep1Next_Click" />
    </asp:View>
    <asp:View ID="viewConfirmWithdrawal" runat="server">
        <asp:Label ID="lblConfirmTitle" runat="server" Text="Confirm Withdrawal" CssClass="SubHead" />
        <table id="tblConfirmMsg" runat="server"><tr><td><asp:Label ID="lblConfirmMsg" runat="server" Text="Your withdrawal has been recorded." /></td></tr></table>
        <table id="tblCustomerInfo" runat="server">
            <tr><td>Customer</td><td><asp:Label ID="lblCustomerID" runat="server" /> <asp:Label ID="lblFirstName" runat="server" /> <asp:Label ID="lblLastName" runat="server" />
                <asp:Label ID="lblCompanyName" runat="server" /> <asp:Label ID="lblOwnerType" runat="server" /></td></tr>
            <tr><td>Address</td><td><asp:Label ID="lblAddress" runat="server" /> <asp:Label ID="lblCity" runat="server" /> <asp:Label ID="lblState" runat="server" />
                <asp:Label ID="lblZip" runat="server" /> <asp:Label ID="lblCountry" runat="server" /></td></tr>
            <tr><td>Contact</td><td><asp:Label ID="lblWorkPhone" runat="server" /> <asp:Label ID="lblCellPhone" runat="server" /> <asp:Label ID="lblEmail" runat="server" />
                <asp:Label ID="lblDNNLogin" runat="server" /></td></tr>
        </table>
        <asp:GridView ID="grdWithdrawalConfirm" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="CategoryName" HeaderText="Category" />
                <asp:BoundField DataField="ProductName" HeaderText="Item" />
                <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
                <asp:BoundField DataField="Amount" HeaderText="Amount" />
            </Columns>
        </asp:GridView>
        <table id="tblNotes" runat="server"><tr><td><asp:Label ID="Label7" runat="server" Text="Notes" /></td><td><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" /></td></tr></table>
        <asp:Panel ID="pnlConfirmBtns" runat="server">
            <asp:LinkButton ID="btnWithdrawalConfirmBack" runat="server" Text="Back" CausesValidation="false" OnClick="btnWithdrawalConfirmBack_Click" />
            <asp:LinkButton ID="btnWithdrawalSubmit" runat="server" Text="Submit Withdrawal" CausesValidation="false" OnClick="btnWithdrawalSubmit_Click" />
        </asp:Panel>
        <asp:Panel ID="pnlConfirmStatusBtns" runat="server" Visible="false">
            <asp:LinkButton ID="btnConfirmStatusRedirect" runat="server" Text="Back to Inventory" CausesValidation="false" OnClick="btnConfirmStatusRedirect_Click" />
        </asp:Panel>
    </asp:View>
</asp:MultiView>
