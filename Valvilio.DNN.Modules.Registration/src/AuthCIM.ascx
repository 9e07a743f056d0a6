<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.AuthCIM, Valvilio.DNN.Modules.Registration" %>
<asp:Label ID="lblMessage" runat="server" Visible="false" CssClass="dnnFormMessage dnnFormWarning" />
<asp:GridView ID="grdPaymentProfiles" runat="server" AutoGenerateColumns="false" EmptyDataText="No saved payment profiles.">
    <Columns>
        <asp:BoundField DataField="CustomerPaymentText" HeaderText="Payment method" />
        <asp:BoundField DataField="CustomerPaymentType" HeaderText="Type" />
        <asp:TemplateField HeaderText="Billing address"><ItemTemplate><%# Eval("PaymentAddress.FirstName") %> <%# Eval("PaymentAddress.LastName") %>, <%# Eval("PaymentAddress.Address") %>, <%# Eval("PaymentAddress.City") %></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
