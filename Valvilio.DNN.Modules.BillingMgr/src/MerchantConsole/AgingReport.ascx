<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.AgingReport, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:TextBox ID="txtSearch" runat="server" />
<asp:LinkButton ID="btnFilter" runat="server" Text="Search" OnClick="btnFilter_Click" />
<asp:LinkButton ID="btnClearFilters" runat="server" Text="Clear" OnClick="btnClearFilters_Click" />
<asp:Label ID="lblMessage" runat="server" Visible="false" />
<asp:Label ID="lblCurrSortOrder" runat="server" Text="ASC" Visible="false" />
<asp:GridView ID="grdAccountStatement" runat="server" AutoGenerateColumns="false"
    OnRowDataBound="grdAccountStatement_RowDataBound" OnRowCommand="grdAccountStatement_RowCommand" OnPreRender="grdAccountStatement_PreRender">
    <Columns>
        <asp:TemplateField>
            <HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate>
            <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" OnCheckedChanged="chkSelectOne_CheckedChanged" /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField>
            <HeaderTemplate><asp:LinkButton runat="server" CommandName="Sort" CommandArgument="DNNLogin" Text="Login" /></HeaderTemplate>
            <ItemTemplate><asp:Label ID="lblDNNLogin" runat="server" Text='<%# Eval("DNNLogin") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Future"><ItemTemplate><asp:Label ID="lblFuture" runat="server" Text='<%# Eval("Future") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Current"><ItemTemplate><asp:Label ID="lblCurrent" runat="server" Text='<%# Eval("CurrentBill") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="1-30"><ItemTemplate><asp:Label ID="lblOneMonth" runat="server" Text='<%# Eval("OneMonth") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="31-60"><ItemTemplate><asp:Label ID="lblTwoMonths" runat="server" Text='<%# Eval("TwoMonths") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="61-90"><ItemTemplate><asp:Label ID="lblThreeMonths" runat="server" Text='<%# Eval("ThreeMonths") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="90+"><ItemTemplate><asp:Label ID="lblThreeMonthsPlus" runat="server" Text='<%# Eval("ThreeMonthsPlus") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField>
            <HeaderTemplate><asp:LinkButton runat="server" CommandName="Sort" CommandArgument="Overdue" Text="Overdue" /></HeaderTemplate>
            <ItemTemplate><asp:Label ID="lblOverdue" runat="server" Text='<%# Eval("Overdue") %>' /></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
<div class="totals">Totals: <%= futureTotal %> | <%= currentTotal %> | <%= oneMonthTotal %> | <%= twoMonthsTotal %> | <%= threeMonthsTotal %> | <%= threeMonthsPlusTotal %> | <%= overdueTotal %></div>
<input type="hidden" name="hdnCurrPageIndex" />
<a href="javascript:void(0)" onclick="document.getElementsByName('hdnCurrPageIndex')[0].value=<%= Math.Max(1, Convert.ToInt32(lblCurrPageIndex.Text) - 1) %>;__doPostBack('btnChangePagination','')">Prev</a>
Page <asp:Label ID="lblCurrPageIndex" runat="server" /> (<%= _invoicesCount %> accounts, <%= _pageSize %> a page)
<a href="javascript:void(0)" onclick="document.getElementsByName('hdnCurrPageIndex')[0].value=<%= Convert.ToInt32(lblCurrPageIndex.Text) + 1 %>;__doPostBack('btnChangePagination','')">Next</a>
Selected: <asp:Label ID="lblSelectedRecords" runat="server" Text="0" />
<asp:DropDownList ID="ddlAction" runat="server">
    <asp:ListItem Value="0">Select an action</asp:ListItem>
    <asp:ListItem>Standard Email</asp:ListItem><asp:ListItem>30 Day Email</asp:ListItem><asp:ListItem>60 Day Email</asp:ListItem><asp:ListItem>90 Day Email</asp:ListItem>
    <asp:ListItem>CSV</asp:ListItem><asp:ListItem>Zendesk</asp:ListItem>
</asp:DropDownList>
<asp:LinkButton ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
<asp:HiddenField ID="hdnTags" runat="server" /><asp:HiddenField ID="hdnNotes" runat="server" />
<asp:LinkButton ID="btnSubmitZendesk" runat="server" Text="Create Ticket" OnClick="btnSubmit_Click" />
