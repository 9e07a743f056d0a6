/*
 * Builds the settings page for a billing module on DotNetNuke. On the first request it fills the
 * gateway and currency lists from XML files, copies the stored tab-module settings into the form,
 * and shows only the input rows the chosen gateway uses. On save it writes the form back as
 * tab-module settings. The gateway code links the pieces: SetGateway uses it to pick the visible
 * rows and captions, and SaveGatewaySettings uses it to pick which box feeds each shared setting
 * key. LoadSettings then copies each shared key into every box that uses it. PEM uploads go
 * through GetPemFilePath, which checks the file name and target folder before anything is written.
 */
using System;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.UI.UserControls;
using DotNetNuke.Web.Razor;

namespace Valvilio.DNN.Modules.MerchantConsole
{

    /// <summary>
    /// Settings control for one module instance. Every value it writes goes through
    /// UpdateTabModuleSetting with this control's TabModuleId, so each placement of the module on a
    /// page keeps its own set.
    /// </summary>
    public class BillMgrSettings : PortalModuleBase
    {
        /// <summary>
        /// Receives the admin menu that Page_Load renders on every request.
        /// </summary>
        protected PlaceHolder phAdminMenu;
        protected LabelControl lblStoreCurrency;
        protected DropDownList ddlStoreCurrency;
        protected LabelControl lblPymtGtway;
        protected DropDownList ddlGateway;
        protected RequiredFieldValidator rfvddlGateway;
        /// <summary>
        /// Rows named tr... are shown or hidden by SetGateway. The boxes inside them are filled by
        /// LoadSettings from shared keys, so several boxes for different gateways can show the same
        /// stored value.
        /// </summary>
        protected HtmlTableRow trPayPalUserName;
        protected Label lblUserName;
        protected TextBox txtPayPalUserName;
        protected HtmlTableRow trPayPalPassword;
        protected Label lblPayPalPassword;
        protected TextBox txtPayPalPassword;
        protected HtmlTableRow trPayPalSignature;
        protected Label lblAPISignature;
        protected TextBox txtPayPalSignature;
        protected HtmlTableRow trStoreNumber;
        protected TextBox txtStoreNumber;
        protected HtmlTableRow trPemFile;
        protected Label lblPemFile;
        protected UpdatePanel UpdatePanel2;
        protected FileUpload fuPemFile;
        protected Button btnSavePemFile;
        protected Label lblPemMsg;
        protected HtmlTableRow trMerchantId;
        /// <summary>
        /// lbl1 and lbl2 caption txtMerchantID and txtRegKey. SetGateway rewrites their text for
        /// most gateways, and the text is kept in view state across postbacks until another case
        /// sets it again.
        /// </summary>
        protected Label lbl1;
        protected TextBox txtMerchantID;
        protected HtmlTableRow trRegKey;
        protected Label lbl2;
        protected TextBox txtRegKey;
        protected HtmlTableRow trNMIGatewayURL;
        /// <summary>
        /// lblNMIURL, lblAppID and lblAppLogin are relabeled by SetGateway in the same way, because
        /// txtNMIGatewayURL, txtAppID and txtApplicationName hold different values for different
        /// gateways.
        /// </summary>
        protected Label lblNMIURL;
        protected TextBox txtNMIGatewayURL;
        protected HtmlTableRow trAppID;
        protected Label lblAppID;
        protected TextBox txtAppID;
        protected HtmlTableRow trApplicationName;
        protected Label lblAppLogin;
        protected TextBox txtApplicationName;
        protected HtmlTableRow trConnectionTicket;
        protected TextBox txtConnectionTicket;
        protected HtmlTableRow trPPPMerchantLogin;
        protected TextBox txtPPPMerchantID;
        protected HtmlTableRow trPPPUser;
        protected TextBox txtPPPUser;
        protected HtmlTableRow trPPPPartner;
        protected TextBox txtPPPPartner;
        protected HtmlTableRow trPPPPassword;
        protected TextBox txtPPPPassword;
        protected HtmlTableRow trPPMerchantEmail;
        protected LabelControl lblMerchant;
        protected TextBox txtPPMerchantEmail;
        protected HtmlTableRow trPPLogoURL;
        protected LabelControl lblMerchantLogoURL;
        protected TextBox txtPPLogoURL;
        protected HtmlTableRow trAmazonMerchantId;
        protected Label lblAmazonMerchantId;
        protected TextBox txtAmazonMerchantId;
        protected HtmlTableRow trAmazonAccessKeyId;
        protected Label lblAmazonAccessKeyId;
        protected TextBox txtAmazonAccessKeyId;
        protected HtmlTableRow trAmazonSecretKey;
        protected Label lblAmazonSecretKey;
        protected TextBox txtAmazonSecretKey;
        protected HtmlTableRow trGoogleMerchantId;
        protected Label lblGoogleMerchantId;
        protected TextBox txtGoogleMerchantId;
        protected HtmlTableRow trGoogleMerchantKey;
        protected Label lblGoogleMerchantKey;
        protected TextBox txtGoogleMerchantKey;
        protected HtmlTableRow trElavonMerchantID;
        protected Label lblElavonMerchantID;
        protected TextBox txtElavonMerchantID;
        protected HtmlTableRow trElavonUserID;
        protected Label lblElavonUserID;
        protected TextBox txtElavonUserID;
        protected HtmlTableRow trElavonPin;
        protected Label lblElavonPin;
        protected TextBox txtElavonPin;
        protected HtmlTableRow trElavonGatewayID;
        protected Label lblElavonGatewayID;
        protected TextBox txtElavonGatewayID;
        protected HtmlTableRow trPxPayUserId;
        protected Label Label4;
        protected TextBox txtPxPayUserId;
        protected HtmlTableRow trPxPayKey;
        protected Label Label6;
        protected TextBox txtPxPayKey;
        protected HtmlTableRow trEway;
        protected Label Label10;
        protected TextBox txtEwayCustomerID;
        protected HtmlTableRow trFDRWSUid;
        protected Label Label12;
        protected TextBox txtFDRWSUid;
        protected HtmlTableRow trFDRWSPwd;
        protected Label Label13;
        protected TextBox txtFDRWSPwd;
        protected HtmlTableRow trPemFileWS;
        protected UpdatePanel UpdatePanel3;
        protected FileUpload fuPemFileWS;
        protected Button btnSavePemFileWS;
        protected Label lblPemMsgWS;
        protected HtmlTableRow trSageMID;
        protected Label Label14;
        protected TextBox txtSageMID;
        protected HtmlTableRow trSageKey;
        protected Label Label15;
        protected TextBox txtSageKey;
        protected HtmlTableRow trAuthNetHostedReceiptText;
        protected TextBox txtReceiptLinkText;
        protected LabelControl lblTestMode;
        protected CheckBox chkTestMode;
        protected LabelControl lblEmailDaysFrom;
        protected TextBox txtEmailDaysFrom;
        protected LabelControl lblEmailDaysTo;
        protected TextBox txtEmailDaysTo;
        protected LabelControl lblIntegrationType;
        /// <summary>
        /// The selected value is saved as "BillingMgrIntegration" and restored by LoadSettings. Its
        /// items are declared in markup as the three ListItem fields below.
        /// </summary>
        protected RadioButtonList rblIntegrationType;
        protected ListItem optStandalone;
        protected ListItem optValvilioRegPro;
        protected ListItem optSelsaVan;
        protected LabelControl lblEnbleZendesk;
        /// <summary>
        /// The checked state decides whether the three Zendesk rows below are shown. It is applied
        /// both in LoadSettings and in chkEnableZendesk_CheckedChanged.
        /// </summary>
        protected CheckBox chkEnableZendesk;
        protected HtmlTableRow trZendeskBaseUrl;
        protected LabelControl lblZendeskBaseUrl;
        protected TextBox txtZendeskBaseUrl;
        protected RequiredFieldValidator rfvZendeskBaseUrl;
        protected HtmlTableRow trZendeskUsername;
        protected LabelControl lblZendeskUsername;
        protected TextBox txtZendeskUsername;
        protected RequiredFieldValidator rfvZendeskUsername;
        protected HtmlTableRow trZendeskApiToken;
        protected LabelControl lblZendeskApiToken;
        protected TextBox txtZendeskApiToken;
        protected RequiredFieldValidator rfvZendeskApiToken;
        protected LinkButton btnSave;
        protected LinkButton btnCancel;
        protected Label lblMsg;

        /// <summary>
        /// Renders the admin menu, then on the first request binds both drop-down lists and loads
        /// the stored settings into the form.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The menu is rendered on every request, postbacks included. A control added in code
            // is not kept in view state, so it must be added again each time or it vanishes after
            // a postback.
            var admMenuRazorObj = new RazorEngine(ControlPath + @"Views/AdminMenu.cshtml",
                ModuleContext, LocalResourceFile);
            var sb = new StringWriter();
            admMenuRazorObj.Render(sb);
            // The rendered text is HTML-decoded before it is wrapped in a LiteralControl, so any
            // entity-encoded markup in the Razor output is emitted as raw HTML.
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sb.ToString())));

            // Lists are bound and settings copied in only on the first request. On a postback the
            // controls keep the user's edits from view state, and rebinding would reset the
            // selections.
            if (!Page.IsPostBack)
            {
                var ds = new DataSet();

                // A DataSet bound without a DataMember supplies its first table, so the first
                // table read from this file becomes the gateway list.
                ds.ReadXml(MapPath("~/DesktopModules/BelvoRa/xml/PaymentGateways.xml"));
                ddlGateway.DataSource = ds;
                ddlGateway.DataBind();

                // A fresh DataSet is used so the tables read from the currency file don't mix with
                // the gateway tables read above.
                ds = new DataSet();
                ds.ReadXml(MapPath("~/DesktopModules/BelvoRa/xml/Currency.xml"));
                ddlStoreCurrency.DataSource = ds;
                ddlStoreCurrency.DataBind();

                // LoadSettings must run after both DataBind calls. It selects items with
                // FindByValue and SelectedValue, and these only match items that already exist.
                LoadSettings();
            }
        }

        /// <summary>
        ///     Loads the module settings into the web controls
        /// </summary>
        private void LoadSettings()
        {
            // An exception anywhere in this block skips every later field and goes to the
            // DotNetNuke module-load handler. One example is a TestMode value that
            // Convert.ToBoolean cannot parse.
            try
            {
                if (!Page.IsPostBack)
                {
                    // Setting SelectedValue to a value that is not one of the declared items
                    // throws. That lands in the catch below and stops the rest of the load.
                    if (Settings["BillingMgrIntegration"] != null)
                        rblIntegrationType.SelectedValue = Settings["BillingMgrIntegration"].ToString();

                    if (Settings["EmailDaysFrom"] != null)
                        txtEmailDaysFrom.Text = Settings["EmailDaysFrom"].ToString();

                    if (Settings["EmailDaysTo"] != null)
                        txtEmailDaysTo.Text = Settings["EmailDaysTo"].ToString();

                    // "en-US" is used when no currency was saved. If the value is not in the bound
                    // list, this code selects nothing and the list keeps its default selection.
                    var storeCurrency = "en-US";
                    if (Settings["StoreCurrency"] != null)
                        storeCurrency = Settings["StoreCurrency"].ToString();

                    if (ddlStoreCurrency.Items.FindByValue(storeCurrency) != null)
                        ddlStoreCurrency.Items.FindByValue(storeCurrency).Selected = true;

                    // gateway stays empty when nothing is stored. SetGateway then falls to its
                    // default branch, which shows only the Merchant ID and RegKey rows.
                    var gateway = "";
                    if (Settings["Gateway"] != null)
                    {
                        // ClearSelection runs before the lookup. A stored code that is missing
                        // from the list therefore leaves nothing explicitly selected, yet
                        // SetGateway below still receives that stored code.
                        ddlGateway.ClearSelection();
                        gateway = Settings["Gateway"].ToString();
                        if (ddlGateway.Items.FindByValue(gateway) != null)
                            ddlGateway.SelectedValue = gateway;
                    }

                    // Rows are laid out before the values are filled in. Hidden boxes still
                    // receive values, which is how a shared key reaches every gateway's boxes.
                    SetGateway(gateway);

                    // Convert.ToBoolean accepts "True" or "False" in any letter case.
                    // UpdateSettings writes bool.ToString(), which produces one of these.
                    if (Settings["TestMode"] != null)
                        chkTestMode.Checked = Convert.ToBoolean(Settings["TestMode"].ToString());
                    // One stored "MerchantID" fills seven boxes, so the box of whichever gateway
                    // is selected shows it. Example: after a save with "EWAY" selected and
                    // customer ID 123 typed, the next load shows 123 in txtEwayCustomerID, in
                    // txtMerchantID and in the other five boxes.
                    if (Settings["MerchantID"] != null)
                        txtMerchantID.Text = txtPPPMerchantID.Text =
                            txtSageMID.Text = txtElavonMerchantID.Text = txtEwayCustomerID.Text =
                                txtGoogleMerchantId.Text = txtAmazonMerchantId.Text = (string) Settings["MerchantID"];
                    // "RegKey" feeds five boxes. SaveGatewaySettings decides which one of them the
                    // stored value came from.
                    if (Settings["RegKey"] != null)
                        txtRegKey.Text = txtPPPPartner.Text = txtSageKey.Text = txtConnectionTicket.Text =
                            txtGoogleMerchantKey.Text = (string) Settings["RegKey"];
                    // QuickBooks keeps its own value under "AppID". Other gateways fill the
                    // gateway ID box from "ElavonGatewayID" and the App ID and Amazon access key
                    // boxes from "AppID".
                    if (gateway == "QUICKBOOK")
                    {
                        if (Settings["AppID"] != null)
                            txtAppID.Text = Settings["AppID"].ToString();
                    }
                    else
                    {
                        if (Settings["AppID"] != null)
                            txtAppID.Text = txtAmazonAccessKeyId.Text = Settings["AppID"].ToString();
                        if (Settings["ElavonGatewayID"] != null)
                            txtElavonGatewayID.Text = Settings["ElavonGatewayID"].ToString();
                    }

                    // "NMIGatewayURL" is also the slot for the PayPal signature, the application
                    // name and the Amazon secret key, so all four boxes show the same stored text.
                    if (Settings["NMIGatewayURL"] != null)
                        txtNMIGatewayURL.Text = txtApplicationName.Text = txtPayPalSignature.Text =
                            txtAmazonSecretKey.Text = (string) Settings["NMIGatewayURL"];
                    // "PxPayUserId" carries the user name or user ID for several layouts, so all
                    // five user boxes show the same text.
                    if (Settings["PxPayUserId"] != null)
                        txtPxPayUserId.Text = txtPayPalUserName.Text = txtPPPUser.Text = txtFDRWSUid.Text =
                            txtElavonUserID.Text = (string) Settings["PxPayUserId"];
                    // "PxPayKey" is the matching password or PIN slot and fills the five
                    // password-style boxes.
                    if (Settings["PxPayKey"] != null)
                        txtPxPayKey.Text = txtPayPalPassword.Text = txtPPPPassword.Text = txtFDRWSPwd.Text =
                            txtElavonPin.Text = (string) Settings["PxPayKey"];
                    if (Settings["StoreNumber"] != null)
                        txtStoreNumber.Text = (string) Settings["StoreNumber"];
                    if (Settings["ReceiptLinkText"] != null)
                        txtReceiptLinkText.Text = (string) Settings["ReceiptLinkText"];

                    // A missing key gives null through "as string", and a TextBox given null reads
                    // back as empty, so no null check is needed here.
                    txtPPMerchantEmail.Text = Settings["PPMerchantEmail"] as string;
                    txtPPLogoURL.Text = Settings["PPLogoURL"] as string;

                    // The stored flag is read first and the rows are then shown or hidden from the
                    // checkbox, so on first render the rows match the saved state.
                    if (Settings["EnableZendesk"] != null)
                        chkEnableZendesk.Checked = Convert.ToBoolean(Settings["EnableZendesk"].ToString());
                    trZendeskBaseUrl.Visible = trZendeskUsername.Visible = trZendeskApiToken.Visible = chkEnableZendesk.Checked;
                    if (Settings["ZendeskBaseUrl"] != null)
                        txtZendeskBaseUrl.Text = Settings["ZendeskBaseUrl"].ToString();
                    if (Settings["ZendeskUsername"] != null)
                        txtZendeskUsername.Text = Settings["ZendeskUsername"].ToString();
                    if (Settings["ZendeskApiToken"] != null)
                        txtZendeskApiToken.Text = Settings["ZendeskApiToken"].ToString();
                }

            }
            catch (Exception exc) //Module failed to load
            {
                // Errors are passed to the DotNetNuke module-load exception handler instead of
                // failing the page.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }
        /// <summary>
        /// Saves every setting, then shows the confirmation label.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            UpdateSettings();
            // UpdateSettings handles its own exceptions, so this line runs whether or not every
            // write succeeded.
            lblMsg.Visible = true;
        }
        /// <summary>
        ///     Saves the modified settings from the control back to a Hashtable
        /// </summary>
        private void UpdateSettings()
        {
            try
            {
                var objModules = new ModuleController();

                objModules.UpdateTabModuleSetting(TabModuleId, "BillingMgrIntegration", rblIntegrationType.SelectedValue);
                objModules.UpdateTabModuleSetting(TabModuleId, "StoreCurrency", ddlStoreCurrency.SelectedValue);

                objModules.UpdateTabModuleSetting(TabModuleId, "EmailDaysFrom", txtEmailDaysFrom.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "EmailDaysTo", txtEmailDaysTo.Text);
                // TestMode is written here and again, with the same value, inside
                // SaveGatewaySettings.
                objModules.UpdateTabModuleSetting(TabModuleId, "TestMode", chkTestMode.Checked.ToString());
                // Runs between the general keys and the Zendesk keys. An exception inside it skips
                // the Zendesk writes and lands in the catch below.
                SaveGatewaySettings();
                objModules.UpdateTabModuleSetting(TabModuleId, "EnableZendesk", chkEnableZendesk.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ZendeskBaseUrl", txtZendeskBaseUrl.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ZendeskUsername", txtZendeskUsername.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ZendeskApiToken", txtZendeskApiToken.Text);
            }

            catch (Exception exc) //Module failed to load
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Writes the gateway credentials in two passes. First it writes the generic keys that
        /// LoadSettings reads back, whose source box depends on the gateway. Then it writes a set
        /// of keys named after individual boxes, copied straight from those boxes.
        /// </summary>
        private void SaveGatewaySettings()
        {
            var objModules = new ModuleController();
            var xmlConfig = DotNetNuke.Common.Utilities.Config.Load();


            var testMode = chkTestMode.Checked;
            // The gateway code drives the switch below, and string switch labels match with exact,
            // case-sensitive comparison.
            var gateway = ddlGateway.SelectedValue;

            string message;
            if (testMode)
                message = "This is test data";
            else
                message = "This is live data";

            DotNetNuke.Common.Utilities.Config.AddAppSetting(xmlConfig, "Test", message);

            // The defaults come from the generic boxes. The switch replaces only the values a
            // gateway collects in its own boxes. A code that is not listed, such as
            // "AUTHORIZE.NET" or "SAGE", saves the generic boxes unchanged.
            var merchantId = txtMerchantID.Text;
            var regKey = txtRegKey.Text;
            var appId = txtAppID.Text;
            var gatewayUrl = txtNMIGatewayURL.Text;
            var payPalUserName = txtPxPayUserId.Text;
            var payPalPassword = txtPxPayKey.Text;


            // Example: for "PAYPALPRO", MerchantID, RegKey, PxPayUserId and PxPayKey come from
            // txtPPPMerchantID, txtPPPPartner, txtPPPUser and txtPPPPassword. AppID and
            // NMIGatewayURL keep the generic txtAppID and txtNMIGatewayURL.
            switch (gateway)
            {
                case "AMAZONCHECKOUT":
                    merchantId = txtAmazonMerchantId.Text;
                    appId = txtAmazonAccessKeyId.Text;
                    gatewayUrl = txtAmazonSecretKey.Text;
                    break;
                case "ANZHOSTED":
                    merchantId = txtElavonMerchantID.Text;
                    payPalUserName = txtElavonUserID.Text;
                    payPalPassword = txtElavonPin.Text;
                    break;
                case "ELAVON":
                    merchantId = txtElavonMerchantID.Text;
                    payPalUserName = txtElavonUserID.Text;
                    payPalPassword = txtElavonPin.Text;
                    break;
                // Both eWAY codes reuse the FDRWS user and password boxes, matching SetGateway,
                // which shows trFDRWSUid and trFDRWSPwd for these codes.
                case "EWAY":
                case "EWAYRAPID":
                    merchantId = txtEwayCustomerID.Text;
                    payPalUserName = txtFDRWSUid.Text;
                    payPalPassword = txtFDRWSPwd.Text;
                    break;
                case "GOOGLECHECKOUT":
                    merchantId = txtGoogleMerchantId.Text;
                    regKey = txtGoogleMerchantKey.Text;
                    break;
                case "FIRSTDATAWS":
                    payPalUserName = txtFDRWSUid.Text;
                    payPalPassword = txtFDRWSPwd.Text;
                    break;
                // For this gateway SetGateway labels the gateway ID row "Key ID:", and its value
                // is stored in the "AppID" slot.
                case "FIRSTDATAE4WEBSERVICE":
                    appId = txtElavonGatewayID.Text;
                    break;
                case "INTERNETSECURE":
                case "MYGATEENTERPRISE":
                case "MYGATEENTERPRISE3DSECURE":
                    appId = txtElavonGatewayID.Text;
                    break;
                // The signature box becomes gatewayUrl, so it is stored under "NMIGatewayURL".
                // LoadSettings then shows that text back in txtPayPalSignature.
                case "PAYPALADAPTIVE":
                case "PAYPALEXPRESS":
                    payPalUserName = txtPayPalUserName.Text;
                    payPalPassword = txtPayPalPassword.Text;
                    gatewayUrl = txtPayPalSignature.Text;
                    break;
                case "PAYPAL":
                    payPalUserName = txtPayPalUserName.Text;
                    payPalPassword = txtPayPalPassword.Text;
                    gatewayUrl = txtPayPalSignature.Text;
                    break;
                case "PAYPALPRO":
                    merchantId = txtPPPMerchantID.Text;
                    regKey = txtPPPPartner.Text;
                    payPalUserName = txtPPPUser.Text;
                    payPalPassword = txtPPPPassword.Text;
                    break;
                case "SPANISHCONFEDERATION":
                case "PAYWAYHOSTED":
                    gatewayUrl = txtApplicationName.Text;
                    break;
                // appId is set to the same txtAppID value it already held. The connection ticket
                // travels in "RegKey" and the application name in "NMIGatewayURL".
                case "QUICKBOOK":
                    regKey = txtConnectionTicket.Text;
                    gatewayUrl = txtApplicationName.Text;
                    appId = txtAppID.Text;
                    break;
            }

            // These generic keys are the ones LoadSettings reads, so they decide what reappears in
            // the form on the next visit.
            objModules.UpdateTabModuleSetting(TabModuleId, "MerchantID", merchantId);
            objModules.UpdateTabModuleSetting(TabModuleId, "RegKey", regKey);
            // "MerchantKey" always gets the same value as "RegKey".
            objModules.UpdateTabModuleSetting(TabModuleId, "MerchantKey", regKey);
            objModules.UpdateTabModuleSetting(TabModuleId, "NMIGatewayURL", gatewayUrl);
            objModules.UpdateTabModuleSetting(TabModuleId, "AppID", appId);
            objModules.UpdateTabModuleSetting(TabModuleId, "PxPayUserId", payPalUserName);
            objModules.UpdateTabModuleSetting(TabModuleId, "PxPayKey", payPalPassword);
            // The saved gateway code chooses the visible rows on the next load and whether
            // LoadSettings takes its "QUICKBOOK" branch for "AppID".
            objModules.UpdateTabModuleSetting(TabModuleId, "Gateway", ddlGateway.SelectedValue);
            objModules.UpdateTabModuleSetting(TabModuleId, "TestMode", testMode.ToString());

            objModules.UpdateTabModuleSetting(TabModuleId, "StoreNumber", txtStoreNumber.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ReceiptLinkText", txtReceiptLinkText.Text);

            // From here each key is copied straight from one box, whatever the gateway, and hidden
            // boxes are included. Of these keys, LoadSettings in this class reads back only
            // "ElavonGatewayID".
            objModules.UpdateTabModuleSetting(TabModuleId, "WebServiceURL", txtNMIGatewayURL.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ApplicationName", txtApplicationName.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ConnectionTicket", txtConnectionTicket.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PayPalUserName", txtPayPalUserName.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PayPalPassword", txtPayPalPassword.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PayPalSignature", txtPayPalSignature.Text);

            objModules.UpdateTabModuleSetting(TabModuleId, "PPPMerchantID", txtPPPMerchantID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PPPPartner", txtPPPPartner.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PPPPassword", txtPPPPassword.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PPPUser", txtPPPUser.Text);

            objModules.UpdateTabModuleSetting(TabModuleId, "ElavonMerchantID", txtElavonMerchantID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ElavonUserID", txtElavonUserID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ElavonPin", txtElavonPin.Text);
            // LoadSettings reads "ElavonGatewayID" back for every gateway except "QUICKBOOK".
            objModules.UpdateTabModuleSetting(TabModuleId, "ElavonGatewayID", txtElavonGatewayID.Text);
            // "AppID" is written again here with the value chosen in the switch above, so the
            // later write keeps that value.
            objModules.UpdateTabModuleSetting(TabModuleId, "AppID", appId);

            objModules.UpdateTabModuleSetting(TabModuleId, "EwayCustomerID", txtEwayCustomerID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "FDRWSUid", txtFDRWSUid.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "FDRWSPwd", txtFDRWSPwd.Text);

            objModules.UpdateTabModuleSetting(TabModuleId, "SageMID", txtSageMID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "SageKey", txtSageKey.Text);

            // The merchant email and logo URL are saved as typed. LoadSettings restores both
            // through "as string", so missing keys load as empty boxes.
            var paypalMerchantEmail = txtPPMerchantEmail.Text;
            var paypalLogoURL = txtPPLogoURL.Text;

            objModules.UpdateTabModuleSetting(TabModuleId, "PPMerchantEmail", paypalMerchantEmail);
            objModules.UpdateTabModuleSetting(TabModuleId, "PPLogoURL", paypalLogoURL);
        }

        /// <summary>
        /// Runs on a postback from the checkbox and only shows or hides the three Zendesk rows.
        /// Text already in their boxes is kept.
        /// </summary>
        protected void chkEnableZendesk_CheckedChanged(object sender, EventArgs e)
        {
            trZendeskBaseUrl.Visible = trZendeskUsername.Visible = trZendeskApiToken.Visible = chkEnableZendesk.Checked;
        }

        /// <summary>
        /// Lays the rows out again for the newly chosen gateway. Box values are not reloaded, so
        /// text already loaded or typed stays in both the shown and the hidden boxes.
        /// </summary>
        protected void ddlGateway_SelectedIndexChanged(object sender, EventArgs e)
        {
            var gateway = ddlGateway.SelectedValue;
            SetGateway(gateway);
        }

        /// <summary>
        /// Shows the input rows and sets the captions for one gateway code. It is called from
        /// LoadSettings with the stored code and from ddlGateway_SelectedIndexChanged with the
        /// selected one.
        /// </summary>
        private void SetGateway(string gateway)
        {
            // Every gateway row is hidden first, so rows from the previously chosen gateway never
            // remain. Only visibility is reset here; captions set in a case stay in view state
            // until another case sets them.
            trStoreNumber.Visible = false;
            trPemFile.Visible = false;
            trMerchantId.Visible = false;
            trRegKey.Visible = false;
            trAppID.Visible = false;
            trApplicationName.Visible = false;
            trConnectionTicket.Visible = false;
            trPayPalPassword.Visible = false;
            trPayPalSignature.Visible = false;
            trPayPalUserName.Visible = false;
            trNMIGatewayURL.Visible = false;
            trPPPMerchantLogin.Visible = false;
            trPPPPartner.Visible = false;
            trPPPPassword.Visible = false;
            trPPPUser.Visible = false;
            trPPMerchantEmail.Visible = false;
            trPPLogoURL.Visible = false;
            trAmazonAccessKeyId.Visible = false;
            trAmazonMerchantId.Visible = false;
            trAmazonSecretKey.Visible = false;
            trGoogleMerchantId.Visible = false;
            trGoogleMerchantKey.Visible = false;
            trElavonMerchantID.Visible = false;
            trElavonUserID.Visible = false;
            trElavonPin.Visible = false;
            trElavonGatewayID.Visible = false;
            trFDRWSUid.Visible = false;
            trFDRWSPwd.Visible = false;
            trPemFileWS.Visible = false;
            trEway.Visible = false;
            trPxPayUserId.Visible = false;
            trPxPayKey.Visible = false;
            trSageMID.Visible = false;
            trSageKey.Visible = false;
            trAuthNetHostedReceiptText.Visible = false;

            // Matching is exact and case-sensitive, so mixed-case codes such as "Cybersource" and
            // "DPSHosted" must appear in the gateway list exactly as written here.
            switch (gateway)
            {
                case "AMAZONCHECKOUT":
                    trAmazonAccessKeyId.Visible = true;
                    trAmazonMerchantId.Visible = true;
                    trAmazonSecretKey.Visible = true;
                    break;
                case "ANZHOSTED":
                    trElavonMerchantID.Visible = true;
                    trElavonUserID.Visible = true;
                    // This case reuses the Elavon rows and gives them its own captions, while the
                    // values still travel in "PxPayUserId" and "PxPayKey".
                    lblElavonUserID.Text = "Access Code:";
                    trElavonPin.Visible = true;
                    lblElavonPin.Text = "Secure Hash Secret:";
                    break;
                case "AUTHORIZE.NET":
                    lbl1.Text = "API Login:";
                    lbl2.Text = "TransactionKey:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "AUTHNETHOSTED":
                    lbl1.Text = "API Login:";
                    lbl2.Text = "TransactionKey:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    trAuthNetHostedReceiptText.Visible = true;
                    break;
                // These four codes share one layout, which adds the gateway URL row to the login
                // and key rows.
                case "AUTHNET-AIM-EMULATOR":
                case "EPROCESSING":
                case "PAYJUNCTION":
                case "REDFIN":
                    lbl1.Text = "API Login:";
                    lbl2.Text = "TransactionKey:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    lblNMIURL.Text = "Payment Gateway URL:";
                    trNMIGatewayURL.Visible = true;
                    break;
                case "BARCLAYCARDHOSTED":
                    lbl1.Text = "Client ID:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "BEANSTREAM":
                    lbl1.Text = "API Username:";
                    lbl2.Text = "API Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    // Here the URL row holds a merchant ID, so its value is stored in the
                    // "NMIGatewayURL" slot like any other.
                    lblNMIURL.Text = "Merchant ID:";
                    trNMIGatewayURL.Visible = true;
                    break;
                case "BLUEPAY":
                    lbl1.Text = "Account ID:";
                    lbl2.Text = "Secret Key:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "CBOSSHOSTED":
                    lbl1.Text = "Originator ID:";
                    trMerchantId.Visible = true;
                    lblNMIURL.Text = "Payment Page URL:";
                    trNMIGatewayURL.Visible = true;
                    lblAppID.Text = "Tokenization Service URL:";
                    trAppID.Visible = true;
                    break;
                case "Cybersource":
                    lbl1.Text = "Merchant ID:";
                    lbl2.Text = "Transaction Key:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "DIBSHOSTED":
                    lbl1.Text = "MerchantID:";
                    trMerchantId.Visible = true;
                    break;
                case "DPSHosted":
                    trPxPayUserId.Visible = true;
                    trPxPayKey.Visible = true;
                    break;
                case "EXACT":
                    lbl1.Text = "ExactID (GatewayID):";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "ELAVON":
                    trElavonMerchantID.Visible = true;
                    trElavonUserID.Visible = true;
                    trElavonPin.Visible = true;
                    break;
                case "EWAY":
                case "EWAYRAPID":
                    trEway.Visible = true;
                    trFDRWSUid.Visible = true;
                    trFDRWSPwd.Visible = true;
                    break;
                case "FIRSTDATAE4WEBSERVICE":
                    lbl1.Text = "Gateway ID:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    lblElavonGatewayID.Text = "Key ID:";
                    trElavonGatewayID.Visible = true;
                    lblNMIURL.Text = "Hmac Key:";
                    trNMIGatewayURL.Visible = true;
                    // This is the only place in this class that sets ReadOnly on txtNMIGatewayURL.
                    txtNMIGatewayURL.ReadOnly = false;
                    break;
                // Shows the first PEM upload row, whose button stores the file name under
                // "PemFile".
                case "FIRSTDATA":
                    trStoreNumber.Visible = true;
                    trPemFile.Visible = true;
                    break;
                case "FIRSTDATAPAYPLUS":
                    trStoreNumber.Visible = true;
                    break;
                // Shows the second PEM upload row, whose button stores the file name under
                // "PemFileWS".
                case "FIRSTDATAWS":
                    trFDRWSUid.Visible = true;
                    trFDRWSPwd.Visible = true;
                    trPemFileWS.Visible = true;
                    break;
                case "GOOGLECHECKOUT":
                    trGoogleMerchantId.Visible = true;
                    trGoogleMerchantKey.Visible = true;
                    break;
                case "INTERNETSECURE":
                    trElavonGatewayID.Visible = true;
                    break;
                case "INNOVATIVE":
                    lbl1.Text = "UserName:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                // Ends with every gateway row hidden, since both rows set here were already hidden
                // above.
                case "MANUAL":
                    trMerchantId.Visible = false;
                    trRegKey.Visible = false;
                    break;
                case "MERCHANTESOLUTIONS":
                    lbl1.Text = "Profile ID:";
                    lbl2.Text = "Profile Key:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "MONERISDIRECT":
                    lbl1.Text = "Host:";
                    lbl2.Text = "Store ID:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    trNMIGatewayURL.Visible = true;
                    lblNMIURL.Text = "API Token:";
                    break;
                case "MONERISHOSTED":
                    lbl1.Text = "Store ID:";
                    lbl2.Text = "HPP Key:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "MYGATE":
                case "MYGATEVIRTUAL":
                    lbl1.Text = "MerchantID:";
                    lbl2.Text = "ApplicationID:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "MYGATEENTERPRISE":
                case "MYGATEENTERPRISE3DSECURE":
                    lbl1.Text = "MerchantID:";
                    lbl2.Text = "ApplicationID:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    trElavonGatewayID.Visible = true;
                    break;
                case "NETAXEPTHOSTED":
                    lbl1.Text = "MerchantID:";
                    lbl2.Text = "Token:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "NMI":
                    lbl1.Text = "Merchant ID:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    trNMIGatewayURL.Visible = true;
                    break;
                case "NPPHOSTED":
                    lbl1.Text = "NPP UserID:";
                    lbl2.Text = "NPP Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    trNMIGatewayURL.Visible = true;
                    lblNMIURL.Text = "NPP URL:";
                    break;
                case "PAYMEX":
                    lbl1.Text = "Business ID:";
                    trMerchantId.Visible = true;
                    break;
                case "PAYPALADAPTIVE":
                    trPayPalUserName.Visible = true;
                    trPayPalPassword.Visible = true;
                    trPayPalSignature.Visible = true;
                    trMerchantId.Visible = true;
                    lbl1.Text = "ApplicationID:";
                    trRegKey.Visible = true;
                    lbl2.Text = "PayPal Email:";
                    break;
                case "PAYPALEXPRESS":
                case "PAYPAL":
                    trPayPalUserName.Visible = true;
                    trPayPalPassword.Visible = true;
                    trPayPalSignature.Visible = true;
                    break;
                case "PAYPALPRO":
                    trPPPMerchantLogin.Visible = true;
                    trPPPPartner.Visible = true;
                    trPPPPassword.Visible = true;
                    trPPPUser.Visible = true;
                    break;
                case "PAYPALSTD":
                    trMerchantId.Visible = true;
                    trPPLogoURL.Visible = true;
                    break;
                case "PAYTRACE":
                    lbl1.Text = "UserName:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "PAYWAYHOSTED":
                    lbl1.Text = "User Name:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    lblNMIURL.Text = "Biller code:";
                    trNMIGatewayURL.Visible = true;

                    lblAppID.Text = "MerchantID:";
                    trAppID.Visible = true;
                    lblAppLogin.Text = "Encryption Key:";
                    trApplicationName.Visible = true;
                    break;
                // Shows the app ID, application name and connection ticket rows.
                // SaveGatewaySettings stores them under "AppID", "NMIGatewayURL" and "RegKey".
                case "QUICKBOOK":
                    trAppID.Visible = true;
                    trApplicationName.Visible = true;
                    trConnectionTicket.Visible = true;
                    break;
                case "REALTORHOSTED":
                    lbl1.Text = "UserID:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    lblNMIURL.Text = "AssociationID:";
                    trNMIGatewayURL.Visible = true;
                    lblAppID.Text = "MemberID:";
                    trAppID.Visible = true;
                    break;
                case "SAGE":
                    lbl1.Text = "Merchant ID:";
                    lbl2.Text = "Key:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "SAGEPAYHOSTED":
                    lbl1.Text = "Vendor:";
                    lbl2.Text = "EncryptionKey:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "SAGEPAYDIRECT":
                case "SAGEPAYDIRECT3DSECURE":
                    lbl1.Text = "Vendor:";
                    trMerchantId.Visible = true;
                    break;
                case "SECUREPAYAUSTRALIA":
                    lbl1.Text = "Merchant ID:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "SETCOMHOSTED":
                    lbl1.Text = "CO_ID:";
                    lbl2.Text = "OUTLET:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    trNMIGatewayURL.Visible = true;
                    lblNMIURL.Text = "Consistent Key:";
                    break;
                case "SKIPJACK":
                case "SKIPJACKAP":
                    lbl1.Text = "HTML Serial Number:";
                    lbl2.Text = "Developer Serial Number:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "SPANISHCONFEDERATION":
                    lbl1.Text = "Merchant ID:";
                    trMerchantId.Visible = true;
                    lbl2.Text = "Acquirer BIN:";
                    trRegKey.Visible = true;
                    lblAppID.Text = "Terminal ID:";
                    trAppID.Visible = true;
                    lblAppLogin.Text = "Encryption Key:";
                    trApplicationName.Visible = true;
                    break;
                case "USAEPAY":
                    lbl1.Text = "Source Key:";
                    lbl2.Text = "Pin:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "UGSPAY":
                    lbl1.Text = "Website ID:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
                case "WEBSERVICE":
                case "CUSTOMHOSTEDGATEWAY":
                    lbl1.Text = "Merchant ID:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    trNMIGatewayURL.Visible = true;
                    lblNMIURL.Text = "URL:";
                    break;
                case "WORLDPAYHOSTED":
                    lbl1.Text = "Install ID:";
                    lbl2.Text = "Password:";
                    trMerchantId.Visible = true;
                    break;
                case "WORLDPAYDIRECT":
                    lbl1.Text = "Install ID:";
                    trMerchantId.Visible = true;
                    lbl2.Text = "Username:";
                    trRegKey.Visible = true;
                    lblNMIURL.Text = "XML password:";
                    trNMIGatewayURL.Visible = true;
                    break;
                // Catches the empty code that LoadSettings passes when no gateway is stored, as
                // well as any code not listed above.
                default:
                    lbl1.Text = "Merchant ID:";
                    lbl2.Text = "RegKey:";
                    trMerchantId.Visible = true;
                    trRegKey.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Saves an uploaded PEM file next to the page and records its name. Nothing happens when
        /// no file was posted.
        /// </summary>
        protected void btnSavePemFile_Click(object sender, EventArgs e)
        {
            if (fuPemFile.HasFile)
            {
                // A null path means the name failed the checks. The handler returns quietly and
                // lblPemMsg keeps its previous text.
                var pemPath = GetPemFilePath(fuPemFile.FileName);
                if (pemPath == null)
                    return;
                // The file is written as a PEM file into the folder GetPemFilePath resolved, and a
                // file with the same name there is replaced.
                fuPemFile.SaveAs(pemPath);
                var objModules = new ModuleController();
                // Only the bare file name is stored, not the folder.
                objModules.UpdateTabModuleSetting(TabModuleId, "PemFile", Path.GetFileName(pemPath));
                lblPemMsg.Text = "PEM File Saved";
            }
        }

        /// <summary>
        /// Same flow as btnSavePemFile_Click, for the second upload row. It targets the same
        /// folder, so uploading a file with a name already used by the other row replaces that
        /// file.
        /// </summary>
        protected void btnSavePemFileWS_Click(object sender, EventArgs e)
        {
            if (fuPemFileWS.HasFile)
            {
                var pemPath = GetPemFilePath(fuPemFileWS.FileName);
                if (pemPath == null)
                    return;
                fuPemFileWS.SaveAs(pemPath);
                var objModules = new ModuleController();
                objModules.UpdateTabModuleSetting(TabModuleId, "PemFileWS", Path.GetFileName(pemPath));
                lblPemMsgWS.Text = "PEM File Saved";
            }
        }

        /// <summary>
        /// Returns the full path to write a PEM upload to, or null when the name is rejected.
        /// </summary>
        private string GetPemFilePath(string fileName)
        {
            // GetFileName drops any directory part of the client name, so "..\keys\a.pem" becomes
            // "a.pem". A name ending in a separator gives an empty string and is rejected. The
            // extension test ignores case, so "A.PEM" passes and "a.pem.txt" fails.
            var name = Path.GetFileName(fileName);
            if (string.IsNullOrEmpty(name) ||
                !string.Equals(Path.GetExtension(name), ".pem", StringComparison.OrdinalIgnoreCase))
                return null;

            // The base folder is the physical folder that "./" maps to for the current request.
            var baseFolder = Path.GetFullPath(Server.MapPath("./"));
            // The trailing separator stops the prefix test below from accepting a sibling folder
            // that shares the name's start, for example base "C:\site" against "C:\site2\a.pem".
            if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFolder += Path.DirectorySeparatorChar;

            // GetFullPath resolves any relative segments, and the prefix test then requires the
            // result to lie inside the base folder. For "a.pem" the result is the base folder
            // followed by "a.pem".
            var fullPath = Path.GetFullPath(Path.Combine(baseFolder, name));
            if (!fullPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                return null;

            return fullPath;
        }

        /// <summary>
        /// Reads a stored setting as a bool. It returns false for a null or empty key, a missing
        /// setting or text that does not parse.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            var result = false;
            if (!string.IsNullOrEmpty(key))
            {
                if (Settings[key] != null)
                    bool.TryParse(Settings[key].ToString(), out result);
            }
            return result;
        }

        /// <summary>
        /// Leaves the settings page without saving and returns to the current page.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Response.Redirect with one argument ends the response, so nothing after it on this
            // request runs.
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }
    }
}
