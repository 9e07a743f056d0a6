<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.BillingMgr.PrintInvoice, Valvilio.DNN.Modules.BillingMgr" %>
<article id="PrintArticle" runat="server" class="invoice">
    <table style="width:100%">
        <tr><td>
            <asp:Image ID="imgLogo" runat="server" AlternateText="" /><br />
            <asp:Label ID="lblMerchantName" runat="server" /><br /><asp:Label ID="lblMerchAddress" runat="server" /><br />
            <asp:Label ID="lblMerchCityStateZip" runat="server" /><br /><asp:Label ID="lblMerchPhone" runat="server" /><br /><asp:Label ID="lblMerchEmail" runat="server" />
        </td><td>
            <asp:Label ID="Label1" runat="server" Text="INVOICE" Font-Bold="true" /><br />
            <asp:Label ID="l1" runat="server" Text="Invoice #: " /><asp:Label ID="lblInvoiceID" runat="server" /><br />
            <asp:Label ID="l2" runat="server" Text="Date: " /><asp:Label ID="lblInvoiceDate" runat="server" /><br />
            Terms: <asp:Label ID="lblTerms" runat="server" />
        </td></tr>
    </table>
    <table>
        <tr><td>Bill To:</td></tr>
        <tr id="trCompanyName" runat="server" visible="false"><td><asp:Label ID="lblCompanyName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblCustName" runat="server" /><br /><asp:Label ID="lblCustAddress1" runat="server" /><br /><asp:Label ID="lblCustAddress2" runat="server" /><br />
            <asp:Label ID="lblCustCityStateZip" runat="server" /><br /><asp:Label ID="lblCustPriPhone" runat="server" /><br /><asp:Label ID="lblCustEmail" runat="server" /></td></tr>
    </table>
    <asp:GridView ID="grdOrderDetails" runat="server" AutoGenerateColumns="false" CssClass="dnnGrid" OnRowDataBound="grdOrderDetails_RowDataBound">
        <Columns>
            <asp:BoundField HeaderText="Item" DataField="Description" />
            <asp:BoundField HeaderText="Description" DataField="AdditionalInfo" />
            <asp:BoundField HeaderText="Quantity" DataField="Quantity" DataFormatString="{0:0.##}" />
            <asp:BoundField HeaderText="Price" DataField="Price" DataFormatString="{0:c}" />
            <asp:BoundField HeaderText="Line Total" DataField="ItemTotal" DataFormatString="{0:c}" />
        </Columns>
    </asp:GridView>
    <table>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Subtotal:" /></td><td><asp:Label ID="lblSubTotal" runat="server" /></td></tr>
        <tr id="trDiscount" runat="server" visible="false"><td><asp:Label ID="Label6" runat="server" Text="Discount:" /></td><td><asp:Label ID="lblDiscount" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="Tax:" /></td><td><asp:Label ID="lblTax" runat="server" /></td></tr>
        <tr id="trShipping" runat="server" visible="false"><td><asp:Label ID="Label7" runat="server" Text="Shipping:" /></td><td><asp:Label ID="lblShipping" runat="server" /></td></tr>
        <tr id="Tr1" runat="server"><td><asp:Label ID="Label4" runat="server" Text="Amount Paid:" /></td><td><asp:Label ID="lblAmountPaid" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="Balance Due:" /></td><td><asp:Label ID="lblBalanceDue" runat="server" /></td></tr>
    </table>
</article>
<asp:Button ID="btnBack" runat="server" Text="Close" OnClick="btnBack_Click" />
<asp:Button ID="btnPrint" runat="server" Text="Print" OnClientClick="window.print();return false;" />
