<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.ManageCustomers, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<div class="dnnForm">
    <p>
        From <input type="text" id="txtFromDate" runat="server" /> To <input type="text" id="txtToDate" runat="server" />
        Search <asp:TextBox ID="txtSearch" runat="server" />
        <asp:LinkButton ID="btnFilter" runat="server" Text="Search" OnClick="btnFilter_Click" />
        <asp:LinkButton ID="btnShowAll" runat="server" Text="Show All" OnClick="btnShowAll_Click" />
    </p>
    <asp:Label ID="lblTopMessage" runat="server" Visible="false" />
    <p>
        <asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Customer" OnClick="btnShowAddScreen_Click" />
        <asp:LinkButton ID="btnDeleteSelected" runat="server" Text="Delete Selected" OnClick="btnDeleteSelected_Click" />
    </p>
    <asp:GridView ID="grdCustomer" runat="server" AutoGenerateColumns="false" DataKeyNames="CustomerID" AllowSorting="true" CssClass="dnnGrid"
        OnRowCreated="grdCustomer_RowCreated" OnSorting="grdCustomer_Sorting" EmptyDataText="No customers found">
        <Columns>
            <asp:TemplateField>
                <HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate>
                <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /><asp:Label ID="lblCustomerID" runat="server" Visible="false" Text='<%# Eval("CustomerID") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Name" SortExpression="LastName">
                <ItemTemplate><asp:LinkButton ID="lnkEditCustomer" runat="server" OnClick="lnkEditCustomer_Click" Text='<%# Eval("FirstName") + " " + Eval("LastName") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="Company" DataField="CompanyName" SortExpression="CompanyName" />
            <asp:BoundField HeaderText="Email" DataField="Email" SortExpression="Email" />
            <asp:BoundField HeaderText="City" DataField="City" SortExpression="City" />
            <asp:BoundField HeaderText="Phone" DataField="HomePhone" />
        </Columns>
    </asp:GridView>
    <p>
        <asp:LinkButton ID="lbFirst" runat="server" Text="First" OnClick="lbFirst_Click" />
        <asp:LinkButton ID="lbPrev" runat="server" Text="Prev" OnClick="lbPrev_Click" />
        <asp:Label ID="lblResult" runat="server" />
        <asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click" />
        <asp:LinkButton ID="lbLast" runat="server" Text="Last" OnClick="lbLast_Click" />
        <asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem>
        </asp:DropDownList>
    </p>
</div>
