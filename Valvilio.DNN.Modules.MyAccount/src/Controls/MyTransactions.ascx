<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.MyTransactions, Valvilio.DNN.Modules.MyAccount" %>
<asp:Label ID="Label20" runat="server" Text="My Transactions" CssClass="SubHead" />
<table>
    <tr id="trDateFilter" runat="server"><td>From <input id="txtFromDate" runat="server" type="text" /> to <input id="txtToDate" runat="server" type="text" />
        <asp:LinkButton ID="btnFilter" runat="server" Text="Filter" CausesValidation="false" OnClick="btnFilter_Click" />
        <asp:LinkButton ID="btnShowAll" runat="server" Text="Show All" CausesValidation="false" OnClick="btnShowAll_Click" /></td></tr>
</table>
<asp:Label ID="lblMessage" runat="server" Visible="false" />
<asp:DataGrid ID="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" AllowSorting="true"
    OnItemCommand="DataGrid1_ItemCommand" OnPageIndexChanged="DataGrid1_PageIndexChanged" OnSortCommand="DataGrid1_SortCommand" OnItemDataBound="DataGrid1_ItemDataBound">
    <Columns>
        <asp:TemplateColumn HeaderText="Date" SortExpression="TransDate">
            <ItemTemplate><asp:Label ID="lblTID" runat="server" Visible="false" Text='<%# Eval("TranDetailID") %>' /><%# loadDate(Eval("TransDate")) %></ItemTemplate>
        </asp:TemplateColumn>
        <asp:BoundColumn DataField="TranType" HeaderText="Type" SortExpression="TranType" />
        <asp:BoundColumn DataField="CategoryName" HeaderText="Category" SortExpression="CategoryName" />
        <asp:BoundColumn DataField="ProductName" HeaderText="Product" SortExpression="ProductName" />
        <asp:BoundColumn DataField="Quantity" HeaderText="Quantity" SortExpression="Quantity" />
        <asp:TemplateColumn HeaderText="Amount" SortExpression="Amount">
            <ItemTemplate><%# FormatCurrency(Eval("Amount")) %></ItemTemplate>
        </asp:TemplateColumn>
        <asp:TemplateColumn HeaderText="Total">
            <ItemTemplate><asp:Label ID="lblExtendedPrice" runat="server" /></ItemTemplate>
        </asp:TemplateColumn>
    </Columns>
</asp:DataGrid>
<asp:Label ID="Label3" runat="server" Text="Total:" /> <asp:Label ID="lblTotal" runat="server" />
