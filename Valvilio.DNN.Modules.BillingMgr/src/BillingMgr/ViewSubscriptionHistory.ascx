<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.BillingMgr.ViewSubscriptionHistory, Valvilio.DNN.Modules.BillingMgr" %>
<asp:DropDownList ID="ddlSearch" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlSearch_SelectedIndexChanged">
    <asp:ListItem Value="DNNLogin">Login</asp:ListItem><asp:ListItem Value="ProductName">Product</asp:ListItem><asp:ListItem Value="TransID">Transaction ID</asp:ListItem>
</asp:DropDownList>
<asp:TextBox ID="txtSearch" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
<asp:Label ID="Label1" runat="server" Text="Records per page" />
<asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
    <asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem>
</asp:DropDownList>
<asp:GridView ID="grdViewSubscriptions" runat="server" AutoGenerateColumns="false" AllowSorting="true"
    OnRowCreated="grdViewSubscriptions_RowCreated" OnSorting="grdViewSubscriptions_Sorting">
    <Columns>
        <asp:BoundField DataField="SubscriptionID" HeaderText="ID" SortExpression="SubscriptionID" />
        <asp:BoundField DataField="CustomerID" HeaderText="Customer" SortExpression="CustomerID" />
        <asp:BoundField DataField="DNNLogin" HeaderText="Login" SortExpression="DNNLogin" />
        <asp:BoundField DataField="ProductName" HeaderText="Product" SortExpression="ProductName" />
        <asp:BoundField DataField="TransID" HeaderText="Transaction" SortExpression="TransID" />
        <asp:TemplateField HeaderText="Created" SortExpression="CreateDate"><ItemTemplate><%# loadDate(Eval("CreateDate")) %></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Start" SortExpression="SubStartDate"><ItemTemplate><%# loadDate(Eval("SubStartDate")) %></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="End" SortExpression="SubEndDate"><ItemTemplate><%# loadDate(Eval("SubEndDate")) %></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Cancelled" SortExpression="CancelDate"><ItemTemplate><%# loadDate(Eval("CancelDate")) %></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:LinkButton ID="lbFirst" runat="server" Text="First" OnClick="lbFirst_Click" />
<asp:LinkButton ID="lbPrev" runat="server" Text="Prev" OnClick="lbPrev_Click" />
<asp:Label ID="lblResult" runat="server" />
<asp:LinkButton ID="lbNext" runat="server" Text="Next" OnClick="lbNext_Click" />
<asp:LinkButton ID="lbLast" runat="server" Text="Last" OnClick="lbLast_Click" />
