<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.MerchantConsole.BillMgrSettings, Valvilio.DNN.Modules.BillingMgr" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<table>
    <tr><td><dnn:LabelControl ID="lblIntegrationType" runat="server" ResourceKey="lblIntegrationType" /></td><td>
        <asp:RadioButtonList ID="rblIntegrationType" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Value="Standalone" Selected="True">Standalone</asp:ListItem><asp:ListItem Value="ValvilioRegPro">Registration</asp:ListItem><asp:ListItem Value="SelsaVan">SelsaVan</asp:ListItem>
        </asp:RadioButtonList></td></tr>
    <tr><td><dnn:LabelControl ID="lblStoreCurrency" runat="server" ResourceKey="lblStoreCurrency" /></td><td><asp:DropDownList ID="ddlStoreCurrency" runat="server" DataTextField="Text" DataValueField="Value" /></td></tr>
    <tr><td><dnn:LabelControl ID="lblPymtGtway" runat="server" ResourceKey="lblPymtGtway" /></td><td>
        <asp:DropDownList ID="ddlGateway" runat="server" DataTextField="Text" DataValueField="Value" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlGateway_SelectedIndexChanged" />
        <asp:RequiredFieldValidator ID="rfvddlGateway" runat="server" ControlToValidate="ddlGateway" ErrorMessage="Required" /></td></tr>
    <tr id="trPayPalUserName" runat="server"><td><asp:Label ID="lblUserName" runat="server" Text="API User Name:" /></td><td><asp:TextBox ID="txtPayPalUserName" runat="server" /></td></tr>
    <tr id="trPayPalPassword" runat="server"><td><asp:Label ID="lblPayPalPassword" runat="server" Text="API Password:" /></td><td><asp:TextBox ID="txtPayPalPassword" runat="server" /></td></tr>
    <tr id="trPayPalSignature" runat="server"><td><asp:Label ID="lblAPISignature" runat="server" Text="API Signature:" /></td><td><asp:TextBox ID="txtPayPalSignature" runat="server" /></td></tr>
    <tr id="trStoreNumber" runat="server"><td>Store Number:</td><td><asp:TextBox ID="txtStoreNumber" runat="server" /></td></tr>
    <tr id="trPemFile" runat="server"><td><asp:Label ID="lblPemFile" runat="server" Text="PEM File:" /></td><td><asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate><asp:FileUpload ID="fuPemFile" runat="server" /><asp:Button ID="btnSavePemFile" runat="server" Text="Save PEM File" CausesValidation="false" OnClick="btnSavePemFile_Click" /><asp:Label ID="lblPemMsg" runat="server" /></ContentTemplate><Triggers><asp:PostBackTrigger ControlID="btnSavePemFile" /></Triggers></asp:UpdatePanel></td></tr>
    <tr id="trMerchantId" runat="server"><td><asp:Label ID="lbl1" runat="server" Text="Merchant ID:" /></td><td><asp:TextBox ID="txtMerchantID" runat="server" /></td></tr>
    <tr id="trRegKey" runat="server"><td><asp:Label ID="lbl2" runat="server" Text="RegKey:" /></td><td><asp:TextBox ID="txtRegKey" runat="server" /></td></tr>
    <tr id="trNMIGatewayURL" runat="server"><td><asp:Label ID="lblNMIURL" runat="server" Text="Gateway URL:" /></td><td><asp:TextBox ID="txtNMIGatewayURL" runat="server" /></td></tr>
    <tr id="trAppID" runat="server"><td><asp:Label ID="lblAppID" runat="server" Text="Application ID:" /></td><td><asp:TextBox ID="txtAppID" runat="server" /></td></tr>
    <tr id="trApplicationName" runat="server"><td><asp:Label ID="lblAppLogin" runat="server" Text="Application Name:" /></td><td><asp:TextBox ID="txtApplicationName" runat="server" /></td></tr>
    <tr id="trConnectionTicket" runat="server"><td>Connection Ticket:</td><td><asp:TextBox ID="txtConnectionTicket" runat="server" /></td></tr>
    <tr id="trPPPMerchantLogin" runat="server"><td>Merchant Login:</td><td><asp:TextBox ID="txtPPPMerchantID" runat="server" /></td></tr>
    <tr id="trPPPUser" runat="server"><td>User:</td><td><asp:TextBox ID="txtPPPUser" runat="server" /></td></tr>
    <tr id="trPPPPartner" runat="server"><td>Partner:</td><td><asp:TextBox ID="txtPPPPartner" runat="server" /></td></tr>
    <tr id="trPPPPassword" runat="server"><td>Password:</td><td><asp:TextBox ID="txtPPPPassword" runat="server" /></td></tr>
    <tr id="trPPMerchantEmail" runat="server"><td><dnn:LabelControl ID="lblMerchant" runat="server" ResourceKey="lblMerchant" /></td><td><asp:TextBox ID="txtPPMerchantEmail" runat="server" /></td></tr>
    <tr id="trPPLogoURL" runat="server"><td><dnn:LabelControl ID="lblMerchantLogoURL" runat="server" ResourceKey="lblMerchantLogoURL" /></td><td><asp:TextBox ID="txtPPLogoURL" runat="server" /></td></tr>
    <tr id="trAmazonMerchantId" runat="server"><td><asp:Label ID="lblAmazonMerchantId" runat="server" Text="Amazon Merchant ID:" /></td><td><asp:TextBox ID="txtAmazonMerchantId" runat="server" /></td></tr>
    <tr id="trAmazonAccessKeyId" runat="server"><td><asp:Label ID="lblAmazonAccessKeyId" runat="server" Text="Amazon Access Key ID:" /></td><td><asp:TextBox ID="txtAmazonAccessKeyId" runat="server" /></td></tr>
    <tr id="trAmazonSecretKey" runat="server"><td><asp:Label ID="lblAmazonSecretKey" runat="server" Text="Amazon Secret Key:" /></td><td><asp:TextBox ID="txtAmazonSecretKey" runat="server" /></td></tr>
    <tr id="trGoogleMerchantId" runat="server"><td><asp:Label ID="lblGoogleMerchantId" runat="server" Text="Google Merchant ID:" /></td><td><asp:TextBox ID="txtGoogleMerchantId" runat="server" /></td></tr>
    <tr id="trGoogleMerchantKey" runat="server"><td><asp:Label ID="lblGoogleMerchantKey" runat="server" Text="Google Merchant Key:" /></td><td><asp:TextBox ID="txtGoogleMerchantKey" runat="server" /></td></tr>
    <tr id="trElavonMerchantID" runat="server"><td><asp:Label ID="lblElavonMerchantID" runat="server" Text="Merchant ID:" /></td><td><asp:TextBox ID="txtElavonMerchantID" runat="server" /></td></tr>
    <tr id="trElavonUserID" runat="server"><td><asp:Label ID="lblElavonUserID" runat="server" Text="User ID:" /></td><td><asp:TextBox ID="txtElavonUserID" runat="server" /></td></tr>
    <tr id="trElavonPin" runat="server"><td><asp:Label ID="lblElavonPin" runat="server" Text="PIN:" /></td><td><asp:TextBox ID="txtElavonPin" runat="server" /></td></tr>
    <tr id="trElavonGatewayID" runat="server"><td><asp:Label ID="lblElavonGatewayID" runat="server" Text="Gateway ID:" /></td><td><asp:TextBox ID="txtElavonGatewayID" runat="server" /></td></tr>
    <tr id="trPxPayUserId" runat="server"><td><asp:Label ID="Label4" runat="server" Text="PxPay User ID:" /></td><td><asp:TextBox ID="txtPxPayUserId" runat="server" /></td></tr>
    <tr id="trPxPayKey" runat="server"><td><asp:Label ID="Label6" runat="server" Text="PxPay Key:" /></td><td><asp:TextBox ID="txtPxPayKey" runat="server" /></td></tr>
    <tr id="trEway" runat="server"><td><asp:Label ID="Label10" runat="server" Text="Customer ID:" /></td><td><asp:TextBox ID="txtEwayCustomerID" runat="server" /></td></tr>
    <tr id="trFDRWSUid" runat="server"><td><asp:Label ID="Label12" runat="server" Text="User ID:" /></td><td><asp:TextBox ID="txtFDRWSUid" runat="server" /></td></tr>
    <tr id="trFDRWSPwd" runat="server"><td><asp:Label ID="Label13" runat="server" Text="Password:" /></td><td><asp:TextBox ID="txtFDRWSPwd" runat="server" /></td></tr>
    <tr id="trPemFileWS" runat="server"><td>PEM File:</td><td><asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate><asp:FileUpload ID="fuPemFileWS" runat="server" /><asp:Button ID="btnSavePemFileWS" runat="server" Text="Save PEM File" CausesValidation="false" OnClick="btnSavePemFileWS_Click" /><asp:Label ID="lblPemMsgWS" runat="server" /></ContentTemplate><Triggers><asp:PostBackTrigger ControlID="btnSavePemFileWS" /></Triggers></asp:UpdatePanel></td></tr>
    <tr id="trSageMID" runat="server"><td><asp:Label ID="Label14" runat="server" Text="Merchant ID:" /></td><td><asp:TextBox ID="txtSageMID" runat="server" /></td></tr>
    <tr id="trSageKey" runat="server"><td><asp:Label ID="Label15" runat="server" Text="Key:" /></td><td><asp:TextBox ID="txtSageKey" runat="server" /></td></tr>
    <tr id="trAuthNetHostedReceiptText" runat="server"><td>Receipt Link Text:</td><td><asp:TextBox ID="txtReceiptLinkText" runat="server" /></td></tr>
    <tr><td><dnn:LabelControl ID="lblTestMode" runat="server" ResourceKey="lblTestMode" /></td><td><asp:CheckBox ID="chkTestMode" runat="server" /></td></tr>
    <tr><td><dnn:LabelControl ID="lblEmailDaysFrom" runat="server" ResourceKey="lblEmailDaysFrom" /></td><td><asp:TextBox ID="txtEmailDaysFrom" runat="server" /></td></tr>
    <tr><td><dnn:LabelControl ID="lblEmailDaysTo" runat="server" ResourceKey="lblEmailDaysTo" /></td><td><asp:TextBox ID="txtEmailDaysTo" runat="server" /></td></tr>
    <tr><td><dnn:LabelControl ID="lblEnbleZendesk" runat="server" ResourceKey="lblEnbleZendesk" /></td><td><asp:CheckBox ID="chkEnableZendesk" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkEnableZendesk_CheckedChanged" /></td></tr>
    <tr id="trZendeskBaseUrl" runat="server"><td><dnn:LabelControl ID="lblZendeskBaseUrl" runat="server" ResourceKey="lblZendeskBaseUrl" /></td><td><asp:TextBox ID="txtZendeskBaseUrl" runat="server" /><asp:RequiredFieldValidator ID="rfvZendeskBaseUrl" runat="server" ControlToValidate="txtZendeskBaseUrl" ErrorMessage="Required" /></td></tr>
    <tr id="trZendeskUsername" runat="server"><td><dnn:LabelControl ID="lblZendeskUsername" runat="server" ResourceKey="lblZendeskUsername" /></td><td><asp:TextBox ID="txtZendeskUsername" runat="server" /><asp:RequiredFieldValidator ID="rfvZendeskUsername" runat="server" ControlToValidate="txtZendeskUsername" ErrorMessage="Required" /></td></tr>
    <tr id="trZendeskApiToken" runat="server"><td><dnn:LabelControl ID="lblZendeskApiToken" runat="server" ResourceKey="lblZendeskApiToken" /></td><td><asp:TextBox ID="txtZendeskApiToken" runat="server" /><asp:RequiredFieldValidator ID="rfvZendeskApiToken" runat="server" ControlToValidate="txtZendeskApiToken" ErrorMessage="Required" /></td></tr>
</table>
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" />
<asp:Label ID="lblMsg" runat="server" Visible="false" Text="Settings saved" CssClass="dnnFormMessage dnnFormSuccess" />
