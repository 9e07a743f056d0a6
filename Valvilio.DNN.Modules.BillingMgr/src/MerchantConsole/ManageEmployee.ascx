<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.ManageEmployee, Valvilio.DNN.Modules.BillingMgr" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:MultiView ID="mvMain" runat="server">
    <asp:View ID="viewEditEmployee" runat="server">
        <asp:TextBox ID="txtSearch" runat="server" />
        <asp:LinkButton ID="btnFilter" runat="server" Text="Search" CausesValidation="false" OnClick="btnFilter_Click" />
        <asp:LinkButton ID="btnShowAll" runat="server" Text="Show All" CausesValidation="false" OnClick="btnShowAll_Click" />
        <asp:Label ID="lblTopMessage" runat="server" Visible="false" Text="Saved successfully" CssClass="dnnFormMessage dnnFormSuccess" />
        <asp:LinkButton ID="btnShowAddScreen" runat="server" Text="Add Employee" CausesValidation="false" OnClick="btnShowAddScreen_Click" />
        <asp:LinkButton ID="btnDeleteSelected" runat="server" Text="Delete Selected" CausesValidation="false" OnClick="btnDeleteSelected_Click" />
        <asp:GridView ID="grdEmployee" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyNames="EmployeeID"
            OnRowCreated="grdEmployee_RowCreated" OnSorting="grdEmployee_Sorting">
            <Columns>
                <asp:TemplateField>
                    <HeaderTemplate><asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" /></HeaderTemplate>
                    <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="ID" SortExpression="EmployeeID">
                    <ItemTemplate><asp:Label ID="lblEmployeeID" runat="server" Text='<%# Eval("EmployeeID") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="FirstName" HeaderText="First Name" SortExpression="FirstName" />
                <asp:BoundField DataField="LastName" HeaderText="Last Name" SortExpression="LastName" />
                <asp:BoundField DataField="Email" HeaderText="Email" SortExpression="Email" />
                <asp:BoundField DataField="WorkPhone" HeaderText="Work Phone" SortExpression="WorkPhone" />
                <asp:TemplateField>
                    <ItemTemplate><asp:LinkButton ID="lnkEditEmployee" runat="server" Text="Edit" CausesValidation="false" OnClick="lnkEditEmployee_Click" /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:LinkButton ID="lbFirst" runat="server" Text="First" CausesValidation="false" OnClick="lbFirst_Click" />
        <asp:LinkButton ID="lbPrev" runat="server" Text="Prev" CausesValidation="false" OnClick="lbPrev_Click" />
        <asp:Label ID="lblResult" runat="server" />
        <asp:LinkButton ID="lbNext" runat="server" Text="Next" CausesValidation="false" OnClick="lbNext_Click" />
        <asp:LinkButton ID="lbLast" runat="server" Text="Last" CausesValidation="false" OnClick="lbLast_Click" />
        <asp:DropDownList ID="ddlRecords" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlRecords_SelectedIndexChanged">
            <asp:ListItem>10</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem>
        </asp:DropDownList>
        <h3>Staff Utilization</h3>
        From <input type="text" id="txtFromDate2" runat="server" /> To <input type="text" id="txtToDate2" runat="server" />
        <asp:DropDownList ID="ddlEmployee" runat="server" />
        <asp:LinkButton ID="btnFilterUtil" runat="server" Text="Show" CausesValidation="false" OnClick="btnFilterUtil_Click" />
        <asp:LinkButton ID="btnExportDetail" runat="server" Text="Export Detail" CausesValidation="false" OnClick="btnExportDetail_Click" />
        <asp:GridView ID="grdStaffUtil" runat="server" AutoGenerateColumns="true" />
    </asp:View>
    <asp:View ID="viewAddEmployee" runat="server">
        <h3><asp:Label ID="lblEditorTitle" runat="server" Text="Add Employee" /></h3>
        <table>
            <tr id="trCID" runat="server"><td>Employee ID</td><td><asp:Label ID="lblEmployeeID" runat="server" /></td></tr>
            <tr><td>First Name</td><td><asp:TextBox ID="txtFirstName" runat="server" /><asp:RequiredFieldValidator ID="rfvFirstName" runat="server" ControlToValidate="txtFirstName" ErrorMessage="Required" /></td></tr>
            <tr><td>Last Name</td><td><asp:TextBox ID="txtLastName" runat="server" /><asp:RequiredFieldValidator ID="rfvLastName" runat="server" ControlToValidate="txtLastName" ErrorMessage="Required" /></td></tr>
            <tr><td>Address</td><td><asp:TextBox ID="txtAddress" runat="server" /><asp:RequiredFieldValidator ID="rfvAddress" runat="server" ControlToValidate="txtAddress" ErrorMessage="Required" /></td></tr>
            <tr><td>Address 2</td><td><asp:TextBox ID="txtAddress2" runat="server" /></td></tr>
            <tr><td>City</td><td><asp:TextBox ID="txtCity" runat="server" /><asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtCity" ErrorMessage="Required" /></td></tr>
            <tr><td>Country</td><td>
                <asp:DropDownList ID="ddlCountry" runat="server" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlCountry_SelectedIndexChanged">
                    <asp:ListItem Value="US" Selected="True">United States</asp:ListItem><asp:ListItem Value="CA">Canada</asp:ListItem><asp:ListItem Value="GB">United Kingdom</asp:ListItem>
                </asp:DropDownList><asp:RequiredFieldValidator ID="rfvddlCountry" runat="server" ControlToValidate="ddlCountry" ErrorMessage="Required" /></td></tr>
            <tr><td>State</td><td>
                <asp:DropDownList ID="ddlState" runat="server">
                    <asp:ListItem Value="">Select</asp:ListItem><asp:ListItem Value="CA">California</asp:ListItem><asp:ListItem Value="FL">Florida</asp:ListItem><asp:ListItem Value="IL">Illinois</asp:ListItem><asp:ListItem Value="NY">New York</asp:ListItem><asp:ListItem Value="TX">Texas</asp:ListItem><asp:ListItem Value="WA">Washington</asp:ListItem>
                </asp:DropDownList><asp:RequiredFieldValidator ID="rfvState" runat="server" ControlToValidate="ddlState" ErrorMessage="Required" />
                <asp:TextBox ID="txtState" runat="server" Visible="false" /><asp:RequiredFieldValidator ID="rfvtxtState" runat="server" ControlToValidate="txtState" Enabled="false" ErrorMessage="Required" /></td></tr>
            <tr><td>Zip</td><td><asp:TextBox ID="txtZip" runat="server" /><asp:RequiredFieldValidator ID="rfvZip" runat="server" ControlToValidate="txtZip" ErrorMessage="Required" /></td></tr>
            <tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /><asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Required" />
                <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" ValidationExpression="[^@\s]+@[^@\s]+\.[^@\s]+" ErrorMessage="Invalid email" /></td></tr>
            <tr><td>Work Phone</td><td><asp:TextBox ID="txtWorkPhone" runat="server" /><asp:RequiredFieldValidator ID="rfvWorkPhone" runat="server" ControlToValidate="txtWorkPhone" ErrorMessage="Required" /></td></tr>
            <tr><td>Cell Phone</td><td><asp:TextBox ID="txtCellPhone" runat="server" /></td></tr>
            <tr><td>Home Phone</td><td><asp:TextBox ID="txtHomePhone" runat="server" /></td></tr>
            <tr><td>DNN Login</td><td><asp:TextBox ID="txtDNNLogin" runat="server" /></td></tr>
        </table>
        <asp:LinkButton ID="btnAddEmployee" runat="server" Text="Save" OnClick="btnAddEmployee_Click" />
        <asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" />
    </asp:View>
</asp:MultiView>
<asp:HiddenField ID="hdEmployeeID" runat="server" />
