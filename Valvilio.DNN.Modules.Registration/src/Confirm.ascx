<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.Confirm, Valvilio.DNN.Modules.Registration" %>
<div class="dnnForm">
<h3><asp:Label ID="lblTitle" runat="server" Text="Confirm your order" /></h3>
<asp:Label ID="lblMessage" runat="server" CssClass="dnnFormMessage dnnFormError" Visible="false" />
<table>
<tr><td>Item</td><td><asp:Label ID="lblItem" runat="server" /></td></tr>
<tr><td>Quantity</td><td><asp:Label ID="lblQuantity" runat="server" /></td></tr>
<tr><td>Discount</td><td><asp:Label ID="lblDiscountDesc" runat="server" /></td></tr>
<tr><td>Total</td><td><asp:Label ID="lblPrice" runat="server" /></td></tr>
<tr><td>Payment</td><td><asp:Label ID="lblPaymentType" runat="server" /></td></tr>
<tr><td>Customer</td><td><asp:Label ID="lblCustomer" runat="server" /></td></tr>
</table>
<ul class="dnnActions">
<li><asp:LinkButton ID="btnBack" runat="server" CssClass="dnnSecondaryAction" Text="Back" CausesValidation="false" OnClick="btnBack_Click" /></li>
<li><asp:LinkButton ID="btnConfirm" runat="server" CssClass="dnnPrimaryAction" Text="Place Order" CausesValidation="false" OnClick="btnConfirm_Click" /></li>
</ul>
</div>
