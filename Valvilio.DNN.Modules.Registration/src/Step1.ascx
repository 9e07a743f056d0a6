<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.Step1, Valvilio.DNN.Modules.Registration" %>
<%@ Register TagPrefix="reg" TagName="RegForm" Src="RegFormUC.ascx" %>
<div class="dnnForm">
<asp:Label ID="lblMessage" runat="server" CssClass="dnnFormMessage dnnFormWarning" EnableViewState="false" />
<h3>Products</h3>
<asp:RadioButtonList ID="rblProducts" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rblProducts_SelectedIndexChanged" />
<div id="trQuantity" runat="server" class="dnnFormItem"><label>Quantity</label> <asp:TextBox ID="txtQuantity" runat="server" Text="1" AutoPostBack="true" OnTextChanged="rblProducts_SelectedIndexChanged" /></div>
<div id="trCoupon" runat="server" class="dnnFormItem"><label>Coupon</label> <asp:TextBox ID="txtCoupon" runat="server" /> <asp:LinkButton ID="btnApplyCoupon" runat="server" Text="Apply" CausesValidation="false" OnClick="btnApplyCoupon_Click" /></div>
<div class="dnnFormItem"><label>Price</label> <asp:Label ID="lblPrice" runat="server" /> <asp:Label ID="lblDiscountDesc" runat="server" /></div>
<asp:HyperLink ID="hlShipTo" runat="server" Text="Ship-to addresses" />
<reg:RegForm ID="ucRegForm" runat="server" />
<asp:PlaceHolder ID="plhStep2" runat="server" />
</div>
