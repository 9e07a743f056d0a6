<%@ Control Language="C#" AutoEventWireup="true" Inherits="Valvilio.DNN.Modules.Registration.RegProSettings, Valvilio.DNN.Modules.Registration" %>
<%@ Register TagPrefix="dnn" Namespace="DotNetNuke.UI.UserControls" Assembly="DotNetNuke" %>
<asp:PlaceHolder ID="phAdminMenu" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<table class="settings">
<tr><td><dnn:LabelControl ID="lblRegName" runat="server" ResourceKey="lblRegName" /></td><td>
<asp:TextBox ID="txtRegName" runat="server" />
<asp:RequiredFieldValidator ID="rfvRegName" runat="server" ControlToValidate="txtRegName" ErrorMessage="Required" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblStoreCurrency" runat="server" ResourceKey="lblStoreCurrency" /></td><td>
<asp:DropDownList ID="ddlStoreCurrency" runat="server" DataTextField="Text" DataValueField="Value"></asp:DropDownList>
<asp:FileUpload ID="FileUpload1" runat="server" />
<asp:Image ID="ImgLogo" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblProfileSetup" runat="server" ResourceKey="lblProfileSetup" /></td><td>
<asp:RadioButtonList ID="rblUserRegSetup" runat="server" RepeatDirection="Horizontal"><asp:ListItem ID="optUseEmail" runat="server" Value="UseEmail" Text="Use Email" Selected="true" /><asp:ListItem ID="optShowUserName" runat="server" Value="ShowUserName" Text="Show User Name" /><asp:ListItem ID="optHideUserNamePassword" runat="server" Value="HideUserNamePassword" Text="Hide User Name Password" /></asp:RadioButtonList>
</td></tr>
<tr><td><dnn:LabelControl ID="lblRegType" runat="server" ResourceKey="lblRegType" /></td><td>
<asp:RadioButtonList ID="rblRegType" runat="server" RepeatDirection="Horizontal"><asp:ListItem ID="optPublic" runat="server" Value="Public" Text="Public" Selected="true" /><asp:ListItem ID="optPrivate" runat="server" Value="Private" Text="Private" /><asp:ListItem ID="optVerified" runat="server" Value="Verified" Text="Verified" /></asp:RadioButtonList>
</td></tr>
<tr><td><dnn:LabelControl ID="lblSinglePageCheckout" runat="server" ResourceKey="lblSinglePageCheckout" /></td><td>
<asp:CheckBox ID="chkSinglePageCheckout" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkSinglePageCheckout_CheckedChanged" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblValvilioIntegration" runat="server" ResourceKey="lblValvilioIntegration" /></td><td>
<dnn:LabelControl ID="lblSelsaVanCustomer" runat="server" ResourceKey="lblSelsaVanCustomer" />
<asp:CheckBox ID="chkUseSelsaVanCustomer" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblBillMgrIntegrated" runat="server" ResourceKey="lblBillMgrIntegrated" /></td><td>
<asp:CheckBox ID="chkBillMgrIntegrated" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblShowInvoice" runat="server" ResourceKey="lblShowInvoice" /></td><td>
<asp:CheckBox ID="chkShowInvoiceNo" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblEnableInvMgmt" runat="server" ResourceKey="lblEnableInvMgmt" /></td><td>
<asp:CheckBox ID="chkEnableInvMgmt" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblShowCaptcha" runat="server" ResourceKey="lblShowCaptcha" /></td><td>
<asp:CheckBox ID="chkShowCaptcha" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblCaptchaPublicKey" runat="server" ResourceKey="lblCaptchaPublicKey" /></td><td>
<asp:TextBox ID="txtCaptchaPublicKey" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblCaptchaPrivateKey" runat="server" ResourceKey="lblCaptchaPrivateKey" /></td><td>
<asp:TextBox ID="txtCaptchaPrivateKey" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblRedirectLoggedInUsers" runat="server" ResourceKey="lblRedirectLoggedInUsers" /></td><td>
<asp:CheckBox ID="chkRedirectLoggedInUsers" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblUserProfileURL" runat="server" ResourceKey="lblUserProfileURL" /></td><td>
<asp:TextBox ID="txtUserProfileURL" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblUseDNNUser" runat="server" ResourceKey="lblUseDNNUser" /></td><td>
<asp:CheckBox ID="chkUseDNNUser" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblAccountStatementPage" runat="server" ResourceKey="lblAccountStatementPage" /></td><td>
<asp:DropDownList ID="ddlAccountStatementPage" runat="server" DataTextField="TabName" DataValueField="TabID"></asp:DropDownList>
</td></tr>
<tr><td><dnn:LabelControl ID="lblMailToAddress" runat="server" ResourceKey="lblMailToAddress" /></td><td>
<asp:TextBox ID="txtMailToEmailAddress" runat="server" />
<asp:RequiredFieldValidator ID="rfvMailTo" runat="server" ControlToValidate="txtMailToEmailAddress" ErrorMessage="Required" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblMailFrmAddress" runat="server" ResourceKey="lblMailFrmAddress" /></td><td>
<asp:TextBox ID="txtMailFromEmailAddress" runat="server" />
<asp:RequiredFieldValidator ID="rfvMailFrom" runat="server" ControlToValidate="txtMailFromEmailAddress" ErrorMessage="Required" />
<asp:LinkButton ID="lbManageEmailTempltes" runat="server" Text="Email Templates" OnClick="lbManageEmailTempltes_Click" CausesValidation="false" />
</td></tr>
</table>
<div id="ProductLayout" runat="server">
<table class="settings">
<tr><td>
<asp:RadioButtonList ID="rblProductLayout" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="rblProductLayout_SelectedIndexChanged"><asp:ListItem ID="optSingleProduct" runat="server" Value="SingleProduct" Text="Single Product" Selected="true" /><asp:ListItem ID="optMultiProductDropdown" runat="server" Value="MultiProductDropdown" Text="Multi Product Dropdown" /><asp:ListItem ID="optRadioButton" runat="server" Value="RadioButton" Text="Radio Button" /><asp:ListItem ID="opMultiProductGrid" runat="server" Value="MultiProductGrid" Text="Multi Product Grid" /><asp:ListItem ID="optHideProduct" runat="server" Value="HideProduct" Text="Hide Product" /></asp:RadioButtonList>
</td></tr>
</table>
</div>
<asp:Panel ID="pnlMultiTableSettings" runat="server">
<table class="settings">
<tr id="trProductCols" runat="server"><td>
<dnn:LabelControl ID="lblProductCatalogColumns" runat="server" ResourceKey="lblProductCatalogColumns" /></td><td>
<asp:DropDownList ID="ddlProductCatalogColumns" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem></asp:DropDownList>
</td></tr>
<tr id="trProductDir" runat="server"><td>
<dnn:LabelControl ID="lblProductListDirection" runat="server" ResourceKey="lblProductListDirection" /></td><td>
<asp:DropDownList ID="ddlProductListDirection" runat="server"><asp:ListItem>Horizontal</asp:ListItem><asp:ListItem>Vertical</asp:ListItem></asp:DropDownList>
</td></tr>
</table>
</asp:Panel>
<table class="settings">
<tr><td><dnn:LabelControl ID="lblShowCategory" runat="server" ResourceKey="lblShowCategory" /></td><td>
<asp:CheckBox ID="chkShowCategory" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblShowContactUsLink" runat="server" ResourceKey="lblShowContactUsLink" /></td><td>
<asp:CheckBox ID="chkShowContactUsLink" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblContactUsURL" runat="server" ResourceKey="lblContactUsURL" /></td><td>
<asp:TextBox ID="txtContactUsURL" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblPymtGtway" runat="server" ResourceKey="lblPymtGtway" /></td><td>
<asp:DropDownList ID="ddlGateway" runat="server" DataTextField="Text" DataValueField="Value" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="ddlGateway_SelectedIndexChanged"></asp:DropDownList>
<asp:RequiredFieldValidator ID="rfvddlGateway" runat="server" ControlToValidate="ddlGateway" ErrorMessage="Required" />
</td></tr>
<tr id="trPayPalUserName" runat="server"><td>
<asp:Label ID="lblUserName" runat="server" Text="User Name" /></td><td>
<asp:TextBox ID="txtPayPalUserName" runat="server" />
</td></tr>
<tr id="trPayPalPassword" runat="server"><td>
<asp:Label ID="lblPayPalPassword" runat="server" Text="Pay Pal Password" /></td><td>
<asp:TextBox ID="txtPayPalPassword" runat="server" />
</td></tr>
<tr id="trPayPalSignature" runat="server"><td>
<asp:Label ID="lblAPISignature" runat="server" Text="APISignature" /></td><td>
<asp:TextBox ID="txtPayPalSignature" runat="server" />
</td></tr>
<tr id="trStoreNumber" runat="server"><td>
Store Number</td><td>
<asp:TextBox ID="txtStoreNumber" runat="server" />
</td></tr>
<tr id="trPemFile" runat="server"><td>
<asp:Label ID="lblPemFile" runat="server" Text="Pem File" /></td><td>
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
<asp:FileUpload ID="fuPemFile" runat="server" />
<asp:Button ID="btnSavePemFile" runat="server" Text="Save PEM File" OnClick="btnSavePemFile_Click" CausesValidation="false" />
<asp:Label ID="lblPemMsg" runat="server" Text="" />
</ContentTemplate></asp:UpdatePanel>
</td></tr>
<tr id="trMerchantId" runat="server"><td>
<asp:Label ID="lbl1" runat="server" Text="Merchant ID:" /></td><td>
<asp:TextBox ID="txtMerchantID" runat="server" />
</td></tr>
<tr id="trRegKey" runat="server"><td>
<asp:Label ID="lbl2" runat="server" Text="RegKey:" /></td><td>
<asp:TextBox ID="txtRegKey" runat="server" />
</td></tr>
<tr id="trNMIGatewayURL" runat="server"><td>
<asp:Label ID="lblNMIURL" runat="server" Text="NMIURL" /></td><td>
<asp:TextBox ID="txtNMIGatewayURL" runat="server" />
</td></tr>
<tr id="trAppID" runat="server"><td>
<asp:Label ID="lblAppID" runat="server" Text="App ID" /></td><td>
<asp:TextBox ID="txtAppID" runat="server" />
</td></tr>
<tr id="trApplicationName" runat="server"><td>
<asp:Label ID="lblAppLogin" runat="server" Text="App Login" /></td><td>
<asp:TextBox ID="txtApplicationName" runat="server" />
</td></tr>
<tr id="trConnectionTicket" runat="server"><td>
Connection Ticket</td><td>
<asp:TextBox ID="txtConnectionTicket" runat="server" />
</td></tr>
<tr id="trPPPMerchantLogin" runat="server"><td>
PPPMerchant Login</td><td>
<asp:TextBox ID="txtPPPMerchantID" runat="server" />
</td></tr>
<tr id="trPPPUser" runat="server"><td>
PPPUser</td><td>
<asp:TextBox ID="txtPPPUser" runat="server" />
</td></tr>
<tr id="trPPPPartner" runat="server"><td>
PPPPartner</td><td>
<asp:TextBox ID="txtPPPPartner" runat="server" />
</td></tr>
<tr id="trPPPPassword" runat="server"><td>
PPPPassword</td><td>
<asp:TextBox ID="txtPPPPassword" runat="server" />
</td></tr>
<tr id="trPPMerchantEmail" runat="server"><td>
<dnn:LabelControl ID="lblMerchant" runat="server" ResourceKey="lblMerchant" /></td><td>
<asp:TextBox ID="txtPPMerchantEmail" runat="server" />
</td></tr>
<tr id="trPPLogoURL" runat="server"><td>
<dnn:LabelControl ID="lblMerchantLogoURL" runat="server" ResourceKey="lblMerchantLogoURL" /></td><td>
<asp:TextBox ID="txtPPLogoURL" runat="server" />
</td></tr>
<tr id="trIPN" runat="server"><td>
IPN</td><td>
<asp:Label ID="lblNotificationURL" runat="server" Text="" />
</td></tr>
<tr id="trAmazonMerchantId" runat="server"><td>
<asp:Label ID="lblAmazonMerchantId" runat="server" Text="Amazon Merchant Id" /></td><td>
<asp:TextBox ID="txtAmazonMerchantId" runat="server" />
</td></tr>
<tr id="trAmazonAccessKeyId" runat="server"><td>
<asp:Label ID="lblAmazonAccessKeyId" runat="server" Text="Amazon Access Key Id" /></td><td>
<asp:TextBox ID="txtAmazonAccessKeyId" runat="server" />
</td></tr>
<tr id="trAmazonSecretKey" runat="server"><td>
<asp:Label ID="lblAmazonSecretKey" runat="server" Text="Amazon Secret Key" /></td><td>
<asp:TextBox ID="txtAmazonSecretKey" runat="server" />
</td></tr>
<tr id="trGoogleMerchantId" runat="server"><td>
<asp:Label ID="lblGoogleMerchantId" runat="server" Text="Google Merchant Id" /></td><td>
<asp:TextBox ID="txtGoogleMerchantId" runat="server" />
</td></tr>
<tr id="trGoogleMerchantKey" runat="server"><td>
<asp:Label ID="lblGoogleMerchantKey" runat="server" Text="Google Merchant Key" /></td><td>
<asp:TextBox ID="txtGoogleMerchantKey" runat="server" />
</td></tr>
<tr id="trElavonMerchantID" runat="server"><td>
<asp:Label ID="lblElavonMerchantID" runat="server" Text="Elavon Merchant ID" /></td><td>
<asp:TextBox ID="txtElavonMerchantID" runat="server" />
</td></tr>
<tr id="trElavonUserID" runat="server"><td>
<asp:Label ID="lblElavonUserID" runat="server" Text="Elavon User ID" /></td><td>
<asp:TextBox ID="txtElavonUserID" runat="server" />
</td></tr>
<tr id="trElavonPin" runat="server"><td>
<asp:Label ID="lblElavonPin" runat="server" Text="Elavon Pin" /></td><td>
<asp:TextBox ID="txtElavonPin" runat="server" />
</td></tr>
<tr id="trElavonGatewayID" runat="server"><td>
<asp:Label ID="lblElavonGatewayID" runat="server" Text="Elavon Gateway ID" /></td><td>
<asp:TextBox ID="txtElavonGatewayID" runat="server" />
</td></tr>
<tr id="trPxPayUserId" runat="server"><td>
<asp:Label ID="Label4" runat="server" Text="Label4" /></td><td>
<asp:TextBox ID="txtPxPayUserId" runat="server" />
</td></tr>
<tr id="trPxPayKey" runat="server"><td>
<asp:Label ID="Label6" runat="server" Text="Label6" /></td><td>
<asp:TextBox ID="txtPxPayKey" runat="server" />
</td></tr>
<tr id="trEway" runat="server"><td>
<asp:Label ID="Label10" runat="server" Text="Label10" /></td><td>
<asp:TextBox ID="txtEwayCustomerID" runat="server" />
</td></tr>
<tr id="trFDRWSUid" runat="server"><td>
<asp:Label ID="Label12" runat="server" Text="Label12" /></td><td>
<asp:TextBox ID="txtFDRWSUid" runat="server" />
</td></tr>
<tr id="trFDRWSPwd" runat="server"><td>
<asp:Label ID="Label13" runat="server" Text="Label13" /></td><td>
<asp:TextBox ID="txtFDRWSPwd" runat="server" />
</td></tr>
<tr id="trPemFileWS" runat="server"><td>
<asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
Pem File WS</td><td>
<asp:FileUpload ID="fuPemFileWS" runat="server" />
<asp:Button ID="btnSavePemFileWS" runat="server" Text="Save PEM File" OnClick="btnSavePemFileWS_Click" CausesValidation="false" />
<asp:Label ID="lblPemMsgWS" runat="server" Text="" />
</ContentTemplate></asp:UpdatePanel>
</td></tr>
<tr id="trSageMID" runat="server"><td>
<asp:Label ID="Label14" runat="server" Text="Label14" /></td><td>
<asp:TextBox ID="txtSageMID" runat="server" />
</td></tr>
<tr id="trSageKey" runat="server"><td>
<asp:Label ID="Label15" runat="server" Text="Label15" /></td><td>
<asp:TextBox ID="txtSageKey" runat="server" />
</td></tr>
<tr id="trAuthNetHostedReceiptText" runat="server"><td>
Auth Net Hosted Receipt Text</td><td>
<asp:TextBox ID="txtReceiptLinkText" runat="server" />
</td></tr>
<tr id="trAuthCIM1" runat="server"><td>
<dnn:LabelControl ID="lblAuthCIM" runat="server" ResourceKey="lblAuthCIM" /></td><td>
<asp:CheckBox ID="chkAuthCIM" runat="server" />
</td></tr>
<tr id="trAuthCIM2" runat="server"><td>
<dnn:LabelControl ID="lblAuthCIMBGColor" runat="server" ResourceKey="lblAuthCIMBGColor" /></td><td>
<asp:TextBox ID="txtAuthCIMBGColor" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblTestMode" runat="server" ResourceKey="lblTestMode" /></td><td>
<asp:CheckBox ID="chkTestMode" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblAuthorizeOnly" runat="server" ResourceKey="lblAuthorizeOnly" /></td><td>
<asp:CheckBox ID="chkAuthOnly" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblDoNotSaveCreditCard" runat="server" ResourceKey="lblDoNotSaveCreditCard" /></td><td>
<asp:CheckBox ID="chkDoNotSaveCC" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkDoNotSaveCC_CheckedChanged" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblUseGatewayRecurring" runat="server" ResourceKey="lblUseGatewayRecurring" /></td><td>
<asp:CheckBox ID="chkUseGatewayRecurring" runat="server" />
</td></tr>
</table>
<table id="tblPayPalCheckoutOption" runat="server">
<tr runat="server"><td><dnn:LabelControl ID="lblShwPyPlChkOptn" runat="server" ResourceKey="lblShwPyPlChkOptn" /></td><td>
<asp:CheckBox ID="chkShowPPCheckout" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkShowPPCheckout_CheckedChanged" />
</td></tr>
<tr id="trHidePyPlBilling" runat="server"><td>
<dnn:LabelControl ID="lblHidePyPlBilling" runat="server" ResourceKey="lblHidePyPlBilling" /></td><td>
<asp:CheckBox ID="chkHidePyPlBilling" runat="server" />
</td></tr>
<tr id="trShowPPMerchantEmail" runat="server"><td>
Show PPMerchant Email</td><td>
<asp:TextBox ID="txtShowPPMerchantEmail" runat="server" />
</td></tr>
<tr id="trShowPPLogoURL" runat="server"><td>
Show PPLogo URL</td><td>
<asp:TextBox ID="txtShowPPLogoURL" runat="server" />
</td></tr>
<tr id="trShowPPUsername" runat="server"><td>
Show PPUsername</td><td>
<asp:TextBox ID="txtShowPPUsername" runat="server" />
</td></tr>
<tr id="trShowPPPassword" runat="server"><td>
Show PPPassword</td><td>
<asp:TextBox ID="txtShowPPPassword" runat="server" />
</td></tr>
<tr id="trShowPPSignature" runat="server"><td>
Show PPSignature</td><td>
<asp:TextBox ID="txtShowPPSignature" runat="server" />
</td></tr>
<tr id="trShowPPNotificationUrl" runat="server"><td>
Show PPNotification Url</td><td>
<asp:Label ID="lblShowPPNotificationUrl" runat="server" Text="" />
</td></tr>
</table>
<table class="settings">
<tr><td><dnn:LabelControl ID="lblShowBillingOption" runat="server" ResourceKey="lblShowBillingOption" /></td><td>
<asp:CheckBox ID="chkShowBillingOption" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkShowBillingOption_CheckedChanged" />
</td></tr>
<tr id="trPayInFullNow" runat="server"><td>
<dnn:LabelControl ID="lblPayInFullNow" runat="server" ResourceKey="lblPayInFullNow" /></td><td>
<asp:CheckBox ID="chkPayInFullNow" runat="server" />
</td></tr>
<tr id="trPayInFullDiscPct" runat="server"><td>
<dnn:LabelControl ID="lblPayInFullDiscPct" runat="server" ResourceKey="lblPayInFullDiscPct" /></td><td>
<asp:TextBox ID="txtPayInFullDiscPct" runat="server" />
</td></tr>
<tr id="trPayInFullDiscDeadline" runat="server"><td>
<dnn:LabelControl ID="lblPayInFullDiscDeadline" runat="server" ResourceKey="lblPayInFullDiscDeadline" /></td><td>
<asp:TextBox ID="txtPayInFullDiscDeadline" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblShowWallet" runat="server" ResourceKey="lblShowWallet" /></td><td>
<asp:CheckBox ID="chkShowWallet" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblNoCheckout" runat="server" ResourceKey="lblNoCheckout" /></td><td>
<asp:CheckBox ID="chkNoCheckout" runat="server" />
<asp:CheckBox ID="chkCreditCard" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblCrdtCrd" runat="server" ResourceKey="lblCrdtCrd" /></td><td>
<asp:TextBox ID="txtCreditCardSurcharge" runat="server" />
<asp:CompareValidator ID="cvCCSurcharge" runat="server" ControlToValidate="txtCreditCardSurcharge" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" />
<asp:CheckBoxList ID="cblAcceptedCreditCards" runat="server" RepeatDirection="Horizontal"><asp:ListItem>Visa</asp:ListItem><asp:ListItem>MasterCard</asp:ListItem><asp:ListItem>Amex</asp:ListItem><asp:ListItem>Discover</asp:ListItem></asp:CheckBoxList>
<asp:CustomValidator ID="cvAcceptedCreditCards" runat="server" ErrorMessage="Choose at least one card" />
<asp:CheckBox ID="chkACHChecking" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblEchk" runat="server" ResourceKey="lblEchk" /></td><td>
<asp:TextBox ID="txtACHCheckingSurcharge" runat="server" />
<asp:CompareValidator ID="cvCheckingSurcharge" runat="server" ControlToValidate="txtACHCheckingSurcharge" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" />
<asp:CheckBox ID="chkACHSaving" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblACH" runat="server" ResourceKey="lblACH" /></td><td>
<asp:TextBox ID="txtACHSavingsSurcharge" runat="server" />
<asp:CompareValidator ID="cvSavingsSurcharge" runat="server" ControlToValidate="txtACHSavingsSurcharge" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" />
<asp:CheckBox ID="chkCheck" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblCheck" runat="server" ResourceKey="lblCheck" /></td><td>
<asp:TextBox ID="txtCheckSurcharge" runat="server" />
<asp:CompareValidator ID="cvCheckSurcharge" runat="server" ControlToValidate="txtCheckSurcharge" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" />
<asp:CheckBox ID="chkCash" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblCash" runat="server" ResourceKey="lblCash" /></td><td>
<asp:TextBox ID="txtCashSurcharge" runat="server" />
<asp:CompareValidator ID="cvCashSurcharge" runat="server" ControlToValidate="txtCashSurcharge" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" />
<asp:CheckBox ID="chkBillMeLater" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblBillMeLater" runat="server" ResourceKey="lblBillMeLater" /></td><td>
<asp:TextBox ID="txtBillMeLaterSurcharge" runat="server" />
<asp:CompareValidator ID="cvBillMeLaterSurcharge" runat="server" ControlToValidate="txtBillMeLaterSurcharge" Operator="DataTypeCheck" Type="Double" ErrorMessage="Enter a number" />
<asp:RadioButtonList ID="rblSurchargeType" runat="server" RepeatDirection="Horizontal"><asp:ListItem ID="optNoSurcharge" runat="server" Value="NoSurcharge" Text="No Surcharge" Selected="true" /><asp:ListItem ID="optShowSurchargeAmount" runat="server" Value="ShowSurchargeAmount" Text="Show Surcharge Amount" /><asp:ListItem ID="optShowSurchargePercent" runat="server" Value="ShowSurchargePercent" Text="Show Surcharge Percent" /></asp:RadioButtonList>
</td></tr>
</table>
<table id="tblCoupon" runat="server">
<tr runat="server"><td><dnn:LabelControl ID="lblShowCoupon" runat="server" ResourceKey="lblShowCoupon" /></td><td>
<asp:CheckBox ID="chkCoupon" runat="server" />
</td></tr>
<tr runat="server"><td><dnn:LabelControl ID="lblShowPromotions" runat="server" ResourceKey="lblShowPromotions" /></td><td>
<asp:CheckBox ID="chkShowPromos" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkShowPromos_CheckedChanged" />
</td></tr>
<tr id="trPromoText" runat="server"><td>
<dnn:LabelControl ID="lblPromotionsText" runat="server" ResourceKey="lblPromotionsText" /></td><td>
<asp:TextBox ID="txtPromoText" runat="server" />
</td></tr>
<tr id="trClub" runat="server"><td>
<dnn:LabelControl ID="lblShowClubCode" runat="server" ResourceKey="lblShowClubCode" /></td><td>
<asp:CheckBox ID="chkShowClubCode" runat="server" />
</td></tr>
<tr id="trClub1" runat="server"><td>
<dnn:LabelControl ID="lblClubProfileField" runat="server" ResourceKey="lblClubProfileField" /></td><td>
<asp:DropDownList ID="ddlClubProfileField" runat="server"><asp:ListItem Value="0">None</asp:ListItem></asp:DropDownList>
</td></tr>
</table>
<table class="settings">
<tr><td><dnn:LabelControl ID="lblShwBillTrms" runat="server" ResourceKey="lblShwBillTrms" /></td><td>
<asp:CheckBox ID="chkShowBillingTerms" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkShowBillingTerms_CheckedChanged" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblBillTrms" runat="server" ResourceKey="lblBillTrms" /></td><td>
</td></tr>
<tr id="trBillingTerms" runat="server"><td>
Billing Terms</td><td>
<dnn:TextEditor ID="txtBillingTerms" runat="server" />
</td></tr>
</table>
<div id="CustomListBoxes" runat="server">
<table class="settings">
<tr><td><dnn:LabelControl ID="lblShwLstBx" runat="server" ResourceKey="lblShwLstBx" /></td><td>
<asp:CheckBox ID="chkShowPDLB" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblLstBxLbl" runat="server" ResourceKey="lblLstBxLbl" /></td><td>
<asp:TextBox ID="txtPDLBLabel" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblLstBxTxt" runat="server" ResourceKey="lblLstBxTxt" /></td><td>
<asp:TextBox ID="txtPDLBText" runat="server" />
</td></tr>
</table>
</div>
<table class="settings">
<tr id="trShowCustomFields" runat="server"><td>
<dnn:LabelControl ID="lblShowCustomFieldsOnCheckout" runat="server" ResourceKey="lblShowCustomFieldsOnCheckout" /></td><td>
<asp:CheckBox ID="chkShowCustomFieldsCheckout" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblHideConfirmPage" runat="server" ResourceKey="lblHideConfirmPage" /></td><td>
<asp:CheckBox ID="chkHideConfirmPage" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblConfirmPageTitle" runat="server" ResourceKey="lblConfirmPageTitle" /></td><td>
<asp:TextBox ID="txtConfirmPageTitle" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblAdditionalInfoTitle" runat="server" ResourceKey="lblAdditionalInfoTitle" /></td><td>
<asp:TextBox ID="txtAdditionalInfoTitle" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblShwLstbx2" runat="server" ResourceKey="lblShwLstbx2" /></td><td>
<asp:CheckBox ID="chkShowConfLB" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblLstBxLbl2" runat="server" ResourceKey="lblLstBxLbl2" /></td><td>
<asp:TextBox ID="txtConfLBLabel" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblLstBxTxt2" runat="server" ResourceKey="lblLstBxTxt2" /></td><td>
<asp:TextBox ID="txtConfLBText" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblShwChkBx2" runat="server" ResourceKey="lblShwChkBx2" /></td><td>
<asp:CheckBox ID="chkShowConfCB" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblChkBxLbl2" runat="server" ResourceKey="lblChkBxLbl2" /></td><td>
<asp:TextBox ID="txtConfCBLabel" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblChkBxRqrd" runat="server" ResourceKey="lblChkBxRqrd" /></td><td>
<asp:CheckBox ID="chkConfCBRequired" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblConfirmStatusPageTitle" runat="server" ResourceKey="lblConfirmStatusPageTitle" /></td><td>
<asp:TextBox ID="txtConfirmStatusPageTitle" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblConfirmStatusAddlInfoTitle" runat="server" ResourceKey="lblConfirmStatusAddlInfoTitle" /></td><td>
<asp:TextBox ID="txtConfirmStatusAddlInfoTitle" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblSubmitMessage" runat="server" ResourceKey="lblSubmitMessage" /></td><td>
<asp:TextBox ID="txtSubmitMessage" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblRoleRedirect" runat="server" ResourceKey="lblRoleRedirect" /></td><td>
<asp:DropDownList ID="ddlRoleRedirect" runat="server"></asp:DropDownList>
</td></tr>
<tr><td><dnn:LabelControl ID="lblRoleRedirectURL" runat="server" ResourceKey="lblRoleRedirectURL" /></td><td>
<asp:TextBox ID="txtRoleRedirectURL" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblSuccessRedirectURL" runat="server" ResourceKey="lblSuccessRedirectURL" /></td><td>
<asp:TextBox ID="txtSuccessRedirectURL" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblProfilePropDD1" runat="server" ResourceKey="lblProfilePropDD1" /></td><td>
<asp:DropDownList ID="ddlProfileProp1" runat="server" DataTextField="PropertyName" DataValueField="PropertyDefinitionID" AppendDataBoundItems="true"><asp:ListItem Value="0">None</asp:ListItem></asp:DropDownList>
</td></tr>
<tr><td><dnn:LabelControl ID="lblProfileProp1" runat="server" ResourceKey="lblProfileProp1" /></td><td>
<asp:TextBox ID="txtProfileProp1" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblProfilePropDD2" runat="server" ResourceKey="lblProfilePropDD2" /></td><td>
<asp:DropDownList ID="ddlProfileProp2" runat="server" DataTextField="PropertyName" DataValueField="PropertyDefinitionID" AppendDataBoundItems="true"><asp:ListItem Value="0">None</asp:ListItem></asp:DropDownList>
</td></tr>
<tr><td><dnn:LabelControl ID="lblProfileProp2" runat="server" ResourceKey="lblProfileProp2" /></td><td>
<asp:TextBox ID="txtProfileProp2" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblProfilePropDD3" runat="server" ResourceKey="lblProfilePropDD3" /></td><td>
<asp:DropDownList ID="ddlProfileProp3" runat="server" DataTextField="PropertyName" DataValueField="PropertyDefinitionID" AppendDataBoundItems="true"><asp:ListItem Value="0">None</asp:ListItem></asp:DropDownList>
</td></tr>
<tr><td><dnn:LabelControl ID="lblProfileProp3" runat="server" ResourceKey="lblProfileProp3" /></td><td>
<asp:TextBox ID="txtProfileProp3" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblProfilePropDD4" runat="server" ResourceKey="lblProfilePropDD4" /></td><td>
<asp:DropDownList ID="ddlProfileProp4" runat="server" DataTextField="PropertyName" DataValueField="PropertyDefinitionID" AppendDataBoundItems="true"><asp:ListItem Value="0">None</asp:ListItem></asp:DropDownList>
</td></tr>
<tr><td><dnn:LabelControl ID="lblProfileProp4" runat="server" ResourceKey="lblProfileProp4" /></td><td>
<asp:TextBox ID="txtProfileProp4" runat="server" />
<asp:RadioButtonList ID="rblModerate" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" CausesValidation="false" OnSelectedIndexChanged="rblModerate_SelectedIndexChanged"><asp:ListItem ID="optNoModeration" runat="server" Value="NoModeration" Text="No Moderation" Selected="true" /><asp:ListItem ID="optModerateReg" runat="server" Value="ModerateReg" Text="Moderate Reg" /><asp:ListItem ID="optModerateInvoices" runat="server" Value="ModerateInvoices" Text="Moderate Invoices" /><asp:ListItem ID="optModerateSN" runat="server" Value="ModerateSN" Text="Moderate SN" /><asp:ListItem ID="optModerateRegAndSN" runat="server" Value="ModerateRegAndSN" Text="Moderate Reg And SN" /></asp:RadioButtonList>
</td></tr>
<tr><td><dnn:LabelControl ID="lblModerateSproc" runat="server" ResourceKey="lblModerateSproc" /></td><td>
<asp:TextBox ID="txtModerateSproc" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblModerateSprocUpdate" runat="server" ResourceKey="lblModerateSprocUpdate" /></td><td>
<asp:TextBox ID="txtModerateSprocUpdate" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblEnblGftCrd" runat="server" ResourceKey="lblEnblGftCrd" /></td><td>
<asp:CheckBox ID="chkEnableGava" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkEnableGava_CheckedChanged" />
</td></tr>
<tr id="trGavaToken" runat="server"><td>
<dnn:LabelControl ID="lblToken" runat="server" ResourceKey="lblToken" /></td><td>
<asp:TextBox ID="txtGavaToken" runat="server" />
</td></tr>
<tr id="trMembershipLength" runat="server"><td>
<dnn:LabelControl ID="lblMembershipLength" runat="server" ResourceKey="lblMembershipLength" /></td><td>
<asp:TextBox ID="txtMembershipLen" runat="server" />
</td></tr>
<tr><td><dnn:LabelControl ID="lblEnbleZendesk" runat="server" ResourceKey="lblEnbleZendesk" /></td><td>
<asp:CheckBox ID="chkEnableZendesk" runat="server" AutoPostBack="true" CausesValidation="false" OnCheckedChanged="chkEnableZendesk_CheckedChanged" />
</td></tr>
<tr id="trZendeskBaseUrl" runat="server"><td>
<dnn:LabelControl ID="lblZendeskBaseUrl" runat="server" ResourceKey="lblZendeskBaseUrl" /></td><td>
<asp:TextBox ID="txtZendeskBaseUrl" runat="server" />
<asp:RequiredFieldValidator ID="rfvZendeskBaseUrl" runat="server" ControlToValidate="txtZendeskBaseUrl" ErrorMessage="Required" />
</td></tr>
<tr id="trZendeskUsername" runat="server"><td>
<dnn:LabelControl ID="lblZendeskUsername" runat="server" ResourceKey="lblZendeskUsername" /></td><td>
<asp:TextBox ID="txtZendeskUsername" runat="server" />
<asp:RequiredFieldValidator ID="rfvZendeskUsername" runat="server" ControlToValidate="txtZendeskUsername" ErrorMessage="Required" />
</td></tr>
<tr id="trZendeskApiToken" runat="server"><td>
<dnn:LabelControl ID="lblZendeskApiToken" runat="server" ResourceKey="lblZendeskApiToken" /></td><td>
<asp:TextBox ID="txtZendeskApiToken" runat="server" />
<asp:RequiredFieldValidator ID="rfvZendeskApiToken" runat="server" ControlToValidate="txtZendeskApiToken" ErrorMessage="Required" />
</td></tr>
</table>
<table id="tblOnCheckoutComplete" runat="server">
</table>
<asp:LinkButton ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
<asp:Label ID="lblMsg" runat="server" Visible="false" Text="Settings saved." />
