<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.ConfirmStatus, Valvilio.DNN.Modules.Registration" %>
<div class="dnnForm">
<h3><asp:Label ID="lblHead" runat="server" Text="Thank you for your order" /></h3>
<asp:Label ID="lblStatus" runat="server" CssClass="dnnFormMessage dnnFormSuccess" />
<img id="imgMerchantLogo" runat="server" alt="" />
<div><asp:Label ID="lblCustomerCompanyName" runat="server" /> <asp:Label ID="lblCustomerFullName" runat="server" /><br /><asp:Label ID="lblCustomerAddress" runat="server" /><br /><asp:Label ID="lblCustomerRegionInfo" runat="server" /></div>
<h4><asp:Label ID="lblOrderDetailLabel" runat="server" Text="Order details" /></h4>
<table>
<tr><td>Item</td><td><asp:Label ID="lblItem" runat="server" /></td></tr>
<tr id="trQuantity" runat="server" visible="false"><td>Quantity</td><td><asp:Label ID="lblQuantity" runat="server" /></td></tr>
<tr id="trDiscountDesc" runat="server" visible="false"><td>Discount</td><td><asp:Label ID="lblDiscountDesc" runat="server" /></td></tr>
<tr id="trPrice" runat="server"><td>Price</td><td><asp:Label ID="lblPrice" runat="server" /></td></tr>
<tr id="trDeposit" runat="server" visible="false"><td><asp:Label ID="lblDepositLabel" runat="server" /></td><td><asp:Label ID="lblDeposit" runat="server" /></td></tr>
<tr id="trRecur1" runat="server" visible="false"><td><asp:Label ID="lblDueLabel" runat="server" Text="First payment due on" /> <asp:Label ID="lblRecurDate1" runat="server" /></td><td><asp:Label ID="lblPrice2" runat="server" Visible="false" /><asp:Label ID="lblRecurAmt1" runat="server" /></td></tr>
<tr id="trRecurInterval" runat="server" visible="false"><td>Interval</td><td><asp:Label ID="lblRecurInterval" runat="server" /></td></tr>
<tr id="trRecur2" runat="server" visible="false"><td>Last payment due on <asp:Label ID="lblRecurDate2" runat="server" /></td><td><asp:Label ID="lblRecurAmt2" runat="server" /></td></tr>
<tr id="trSurcharge" runat="server" visible="false"><td>Surcharge</td><td><asp:Label ID="lblSurcharge" runat="server" /></td></tr>
<tr id="trInvoiceNo" runat="server" visible="false"><td>Invoice</td><td><asp:Label ID="lblInvoiceNo" runat="server" /></td></tr>
<tr id="trPaymentType" runat="server"><td>Payment</td><td><asp:Label ID="lblPaymentType" runat="server" /></td></tr>
</table>
<h4><asp:Label ID="lblCustInfoTitle" runat="server" Text="Your details" /></h4>
<table>
<tr id="trCompanyName" runat="server" visible="false"><td>Company</td><td><asp:Label ID="lblCompanyName" runat="server" /></td></tr>
<tr><td>Name</td><td><asp:Label ID="lblParentFirstName" runat="server" /> <asp:Label ID="lblParentLastName" runat="server" /></td></tr>
<tr id="trUserName" runat="server" visible="false"><td>User name</td><td><asp:Label ID="lblUserName" runat="server" /></td></tr>
<tr><td>Email</td><td><asp:Label ID="lblParentEmail" runat="server" /></td></tr>
<tr><td>Address</td><td><asp:Label ID="lblParentAddress" runat="server" /></td></tr>
<tr id="trCity" runat="server" visible="false"><td>City</td><td><asp:Label ID="lblParentCity" runat="server" /></td></tr>
<tr><td>State / Country / Zip</td><td><asp:Label ID="lblParentState" runat="server" /> <asp:Label ID="lblCountry" runat="server" /> <asp:Label ID="lblParentZip" runat="server" /></td></tr>
<tr id="trWorkPhone" runat="server" visible="false"><td>Phone</td><td><asp:Label ID="lblWorkPhone" runat="server" /></td></tr>
<tr id="trCellPhone" runat="server" visible="false"><td>Cell phone</td><td><asp:Label ID="lblCellPhone" runat="server" /></td></tr>
<tr id="trHomePhone" runat="server" visible="false"><td>Home phone</td><td><asp:Label ID="lblHomePhone" runat="server" /></td></tr>
</table>
<table id="tblCustomFields" runat="server" visible="false">
<tr id="trCustomFieldsTitle" runat="server" visible="false"><td colspan="2"><asp:Label ID="lblCustomFieldsTitle" runat="server" /></td></tr>
</table>
<table>
<tr id="trNote" runat="server" visible="false"><td><asp:Label ID="lblEmailUserName" runat="server" /></td></tr>
</table>
<asp:LinkButton ID="btnSubmit" runat="server" CssClass="dnnPrimaryAction" Text="Continue" OnClick="btnSubmit_Click" />
</div>
