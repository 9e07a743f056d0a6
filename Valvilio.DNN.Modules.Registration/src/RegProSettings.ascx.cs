/*
 * Edits the per-module settings of a registration and checkout module in DNN. Only administrators
 * get past Page_Load. On a first load it binds the tab, gateway, currency, role and profile-field
 * lists, then copies each stored tab-module setting into its control, and the Save button writes
 * the controls back one key at a time. Gateway credentials live in a few generic keys such as
 * MerchantID, RegKey and PxPayUserId: SetGateway decides which gateway rows are visible,
 * LoadSettings copies each key into every textbox that aliases it, and SaveGatewaySettings reads
 * back the textbox belonging to the selected gateway. A separate RegSettings record, read and
 * written through RegistrationController, holds test mode, the gift-card token and list-box texts.
 * Checkout-complete hooks come from description XML files and are rebuilt as a table of checkboxes
 * in Init on every request, so the Save loop can read them back by row index.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using DotNetNuke.Security.Roles;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Web.Razor;
using Valvilio.DNN.Modules.BillingMgr;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class RegProSettings : PortalModuleBase
    {
        private EventLogController objEventLog = new EventLogController();
        /// <summary>
        /// Supplies the portal's roles for the role-redirect list that LoadSettings binds and then
        /// selects by RoleID.
        /// </summary>
        private RoleController objRoleController = new RoleController();
        private DotNetNuke.Entities.Users.UserController objUserCon = new DotNetNuke.Entities.Users.UserController();
        /// <summary>
        /// Reads the DNN profile fields for the club and profile-property lists. It also reads,
        /// adds or updates the RegSettings record keyed by TabModuleId and PortalId.
        /// </summary>
        RegistrationController rc = new RegistrationController();

        /// <summary>
        /// Empty until LoadSettings finds a stored RegName or UpdateSettings assigns one. So on a
        /// module that never had a name, any non-empty name typed before saving counts as a rename
        /// and triggers the template renaming pass.
        /// </summary>
        private string RegistrationName
        {
            // The name is kept in view state across postbacks so UpdateSettings can detect a
            // rename against the name shown on load.
            get { return this.ViewState["RegName"] != null ? this.ViewState["RegName"].ToString() : string.Empty; }
            // StateBag.Add replaces any value already held under the key, so repeated saves keep
            // only the latest name.
            set { this.ViewState.Add("RegName", value); }
        }

        /// <summary>
        /// Checkout-complete rows are built here, in Init, on every request, including postbacks.
        /// Built this early, the dynamically created checkboxes exist before posted data and view
        /// state are applied. If row building moved to Load, the checkboxes would be missing when
        /// the Save handler reads them.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            BindOnCheckoutComplete();
        }

        /// <summary>
        /// Runs after Page_Init, so the checkout-complete rows already exist here. On a first load
        /// the lists are bound before LoadSettings runs, because LoadSettings selects stored values
        /// by looking them up in those lists.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Non-administrators are sent back to the page view. Response.Redirect ends the
            // request, so nothing below runs for them.
            if (!RoleManager.IsAdministrator())
            {
                Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
            }

            // Lists and values are bound only on the first load. Postbacks rely on view state, so
            // rebinding here would wipe unsaved edits.
            if (!Page.IsPostBack)
            {
                // The admin menu view is rendered with this module's context and resource file
                // into a string, then added to the placeholder as a literal control.
                var razor = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
                var writer = new System.IO.StringWriter();
                razor.Render(writer);
                // The rendered menu is HTML-decoded before output, so it is emitted as markup
                // rather than escaped text.
                phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(writer.ToString())));

                // Bound before LoadSettings so that the stored AccountStatementTabID can be found
                // and selected by value.
                ddlAccountStatementPage.DataSource = TabController.GetPortalTabs(PortalId, 0, false, true);
                ddlAccountStatementPage.DataBind();

                DataSet ds = new DataSet();
                // Each XML file is read into a fresh DataSet, and the list binds to its first
                // table.
                ds.ReadXml(MapPath("~/DesktopModules/EvvaRio/xml/PaymentGateways.xml"));
                ddlGateway.DataSource = ds;
                ddlGateway.DataBind();

                // A fresh DataSet keeps the currency tables apart from the gateway tables, since
                // binding a DataSet uses its first table.
                ds = new DataSet();
                ds.ReadXml(MapPath("~/DesktopModules/EvvaRio/xml/Currency.xml"));
                ddlStoreCurrency.DataSource = ds;
                ddlStoreCurrency.DataBind();

                // Called last, so every list it selects from is already bound.
                LoadSettings();
            }
        }
        /// <summary>
        /// Copies each stored tab-module setting into its control and leaves the markup default
        /// wherever a key is absent. It also reads the RegSettings record and the portal's roles
        /// and profile fields. One try block covers everything, so the first failing line, such as
        /// a malformed bool or a list value that no longer exists, skips every setting after it
        /// while the earlier ones stay applied.
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                // The name goes to both the textbox and view state. UpdateSettings compares the
                // edited text against the view-state copy to detect a rename.
                if (Settings["RegName"] != null)
                {
                    string registrationName = Settings["RegName"].ToString();
                    RegistrationName = registrationName;
                    txtRegName.Text = registrationName;
                }

                // Reused below as scratch space for the catalog-column and list-direction lookups.
                string strValue = string.Empty;
                if (Settings["RegLogo"] != null)
                {
                    // Only the file name is stored, so the URL is rebuilt from the portal home
                    // directory and the same ValvilioRegPro/Images/ folder that FUpload writes to.
                    ImgLogo.ImageUrl = PortalSettings.HomeDirectory + "ValvilioRegPro/Images/" + Settings["RegLogo"];
                }

                if (Settings["SinglePageCheckout"] != null)
                {
                    // Checkboxes are stored as bool.ToString(), that is "True" or "False".
                    // Convert.ToBoolean accepts those in any letter case. Any other text throws
                    // and ends the load through the catch at the bottom, and the same holds for
                    // every Convert.ToBoolean on a string in this method.
                    chkSinglePageCheckout.Checked = Convert.ToBoolean(Settings["SinglePageCheckout"].ToString());
                }

                if (Settings["EnableInvMgmt"] != null)
                {
                    chkEnableInvMgmt.Checked = Convert.ToBoolean(Settings["EnableInvMgmt"].ToString());
                }

                if (Settings["ShowCaptcha"] != null)
                {
                    // Only the checkbox is restored here. The two key textboxes below are filled
                    // whether or not the checkbox is on.
                    chkShowCaptcha.Checked = Convert.ToBoolean(Settings["ShowCaptcha"].ToString());
                }

                if (Settings["CaptchaPrivateKey"] != null)
                {
                    txtCaptchaPrivateKey.Text = Settings["CaptchaPrivateKey"].ToString();
                }

                if (Settings["CaptchaPublicKey"] != null)
                {
                    txtCaptchaPublicKey.Text = Settings["CaptchaPublicKey"].ToString();
                }

                #region Hide Confirm Page
                if (Settings["HideConfirmPage"] != null)
                {
                    // Stored separately from NoCheckout and single-page checkout. Nothing in this
                    // block ties it to either.
                    chkHideConfirmPage.Checked = Convert.ToBoolean(Settings["HideConfirmPage"].ToString());
                }
                #endregion

                #region No Checkout
                if (Settings["NoCheckout"] != null)
                {
                    // The stored value is loaded first. The handler call that follows can still
                    // clear it.
                    chkNoCheckout.Checked = Convert.ToBoolean(Settings["NoCheckout"].ToString());
                }
                // Runs after NoCheckout is loaded, so a stored NoCheckout=true is cleared on
                // display when single-page checkout is also stored.
                chkSinglePageCheckout_CheckedChanged(this, EventArgs.Empty);
                #endregion

                if (Settings["RedirectLoggedInUsers"] != null)
                {
                    // RedirectLoggedInUsers and UserProfileURL load independently. Neither depends
                    // on the other here.
                    chkRedirectLoggedInUsers.Checked = Convert.ToBoolean(Settings["RedirectLoggedInUsers"].ToString());
                }

                if (Settings["UserProfileURL"] != null)
                {
                    txtUserProfileURL.Text = Settings["UserProfileURL"].ToString();
                }

                if (Settings["UseDNNUser"] != null)
                {
                    chkUseDNNUser.Checked = Convert.ToBoolean(Settings["UseDNNUser"].ToString());
                }

                // The lookup runs twice: once to guard against a stored tab that is no longer in
                // the bound list, then again to select it. A missing tab leaves the list on its
                // default item.
                if (Settings["AccountStatementTabID"] != null && ddlAccountStatementPage.Items.FindByValue(Settings["AccountStatementTabID"].ToString()) != null)
                {
                    ddlAccountStatementPage.Items.FindByValue(Settings["AccountStatementTabID"].ToString()).Selected = true;
                }

                if (Settings["UseSelsaVanCustomer"] != null)
                {
                    chkUseSelsaVanCustomer.Checked = Convert.ToBoolean(Settings["UseSelsaVanCustomer"].ToString());
                }

                chkUseSelsaVanCustomer.Checked = false;

                if (Settings["BillMgrIntegrated"] != null)
                {
                    chkBillMgrIntegrated.Checked = Convert.ToBoolean(Settings["BillMgrIntegrated"].ToString());
                }

                if (Settings["ShowContactUsLink"] != null)
                {
                    chkShowContactUsLink.Checked = Convert.ToBoolean(Settings["ShowContactUsLink"].ToString());
                }

                if (Settings["ShowCategory"] != null)
                {
                    chkShowCategory.Checked = Convert.ToBoolean(Settings["ShowCategory"].ToString());
                }

                if (Settings["ContactUsURL"] != null)
                {
                    txtContactUsURL.Text = Settings["ContactUsURL"].ToString();
                }

                if (Settings["ShowInvoiceNo"] != null)
                {
                    chkShowInvoiceNo.Checked = Convert.ToBoolean(Settings["ShowInvoiceNo"].ToString());
                }

                chkShowInvoiceNo.Checked = false;

                if (Settings["ShowBillingTerms"] != null)
                {
                    // Only the checkbox is restored. The billing-terms text comes from the
                    // RegSettings record further down, and trBillingTerms visibility is not
                    // recomputed in this method.
                    chkShowBillingTerms.Checked = Convert.ToBoolean(Settings["ShowBillingTerms"].ToString());
                }

                if (Settings["ShowPromos"] != null)
                {
                    chkShowPromos.Checked = Convert.ToBoolean(Settings["ShowPromos"].ToString());
                }
                // Called after ShowPromos is restored, so trPromoText matches the loaded checkbox.
                // The promo text is filled after it whether or not the row is visible.
                ShowPromoText();

                if (Settings["PromoText"] != null)
                {
                    txtPromoText.Text = Settings["PromoText"].ToString();
                }

                // Used when no StoreCurrency is stored. A stored value replaces it before the
                // lookup.
                string strTemp = "en-US";
                if (Settings["StoreCurrency"] != null)
                {
                    strTemp = Settings["StoreCurrency"].ToString();
                }

                // Currency defaults to the "en-US" value. It is selected only if Currency.xml
                // lists that value, otherwise the list's first item stays.
                if (ddlStoreCurrency.Items.FindByValue(strTemp) != null)
                {
                    ddlStoreCurrency.Items.FindByValue(strTemp).Selected = true;
                }

                if (Settings["SurchargeType"] != null)
                {
                    // Setting SelectedValue to text that is not one of the list's items throws,
                    // and the catch then skips every later setting. The same applies to each
                    // SelectedValue assignment in this method that is not preceded by a
                    // FindByValue check.
                    rblSurchargeType.SelectedValue = Settings["SurchargeType"].ToString();
                }

                if (Settings["CreditCardSurcharge"] != null)
                {
                    // Surcharge amounts are copied as text. Nothing here checks that they are
                    // numbers.
                    txtCreditCardSurcharge.Text = Settings["CreditCardSurcharge"].ToString();
                }

                if (Settings["ACHSavingsSurcharge"] != null)
                {
                    txtACHSavingsSurcharge.Text = Settings["ACHSavingsSurcharge"].ToString();
                }

                if (Settings["ACHCheckingSurcharge"] != null)
                {
                    txtACHCheckingSurcharge.Text = Settings["ACHCheckingSurcharge"].ToString();
                }

                if (Settings["CheckSurcharge"] != null)
                {
                    txtCheckSurcharge.Text = Settings["CheckSurcharge"].ToString();
                }

                if (Settings["CashSurcharge"] != null)
                {
                    txtCashSurcharge.Text = Settings["CashSurcharge"].ToString();
                }

                if (Settings["BillMeLaterSurcharge"] != null)
                {
                    txtBillMeLaterSurcharge.Text = Settings["BillMeLaterSurcharge"].ToString();
                }

                if (Settings["UserRegSetup"] != null)
                {
                    rblUserRegSetup.SelectedValue = Settings["UserRegSetup"].ToString();
                }

                if (Settings["RegTypeSetup"] != null)
                {
                    rblRegType.SelectedValue = Settings["RegTypeSetup"].ToString();
                }

                if (Settings["ProductLayout"] != null)
                {
                    rblProductLayout.SelectedValue = Settings["ProductLayout"].ToString();
                }
                // Shows the multi-table settings panel only when the loaded layout is
                // MultiProductGrid. It must follow the layout assignment above.
                SetProductLayoutFields();

                if (Settings["ProductCatalogColumns"] != null)
                {
                    strValue = Settings["ProductCatalogColumns"].ToString();
                    // Unlike a plain SelectedValue assignment, this FindByValue guard lets an
                    // unknown column count fall back to the list's default instead of ending the
                    // load.
                    if (ddlProductCatalogColumns.Items.FindByValue(strValue) != null)
                    {
                        ddlProductCatalogColumns.Items.FindByValue(strValue).Selected = true;
                    }
                }

                if (Settings["ProductListDirection"] != null)
                {
                    strValue = Settings["ProductListDirection"].ToString();
                    if (ddlProductListDirection.Items.FindByValue(strValue) != null)
                    {
                        ddlProductListDirection.Items.FindByValue(strValue).Selected = true;
                    }
                }

                if (Settings["TestMode"] != null)
                {
                    // This value can be replaced further down by the RegSettings record's TestMode
                    // when that record exists.
                    chkTestMode.Checked = Convert.ToBoolean(Settings["TestMode"].ToString());
                }

                //Start of GateWay Section
                string gateway = "";
                if (Settings["Gateway"] != null)
                {
                    // The selection is cleared first so a stored value missing from
                    // PaymentGateways.xml leaves no item selected, rather than keeping the list's
                    // first item.
                    ddlGateway.ClearSelection();

                    gateway = Settings["Gateway"].ToString();
                    if (ddlGateway.Items.FindByValue(gateway) != null)
                    {
                        // Set only after the FindByValue check, so an unknown gateway code does
                        // not throw here. SetGateway below still receives the stored code and, if
                        // no case matches it, shows its default layout.
                        ddlGateway.SelectedValue = gateway;
                    }
                }
                // SetGateway runs even when no gateway is saved. The empty string falls to the
                // default case, so the generic Merchant ID and RegKey rows show.
                SetGateway(gateway);

                // GetSettingsValue is used here, so a malformed AuthOnly or DoNotSaveCC value
                // reads as false instead of ending the load.
                chkAuthOnly.Checked = GetSettingsValue("AuthOnly");
                chkDoNotSaveCC.Checked = GetSettingsValue("DoNotSaveCC");
                // Must follow DoNotSaveCC, because ToggleGatewayRecurring reads chkDoNotSaveCC to
                // decide whether to lock and force the recurring box.
                ToggleGatewayRecurring();

                // SetGateway has already run, so any notification URL it built used the TestMode
                // module setting, not the record value applied below. The checkout-option URL
                // built further down uses the final checkbox state.
                RegSettingsInfo _rsi = rc.GetRegSettings(this.TabModuleId, this.PortalId);
                if (_rsi != null)
                {
                    // EnableGava and GavaToken come from the record here, although UpdateSettings
                    // also writes both as module settings.
                    chkEnableGava.Checked = _rsi.EnableGava;
                    txtGavaToken.Text = _rsi.GavaToken;

                    // TestMode from the RegSettings record replaces the module setting loaded
                    // earlier when the record exists.
                    chkTestMode.Checked = _rsi.TestMode;
                    // These three texts come only from the record. Without a record they keep
                    // their markup values.
                    txtPDLBText.Text = _rsi.Step1ListBox;
                    txtConfLBText.Text = _rsi.ConfListBox;
                    txtBillingTerms.Text = _rsi.BillingTerms;
                }

                // The EnableGava module setting, when present, overrides the value from the
                // RegSettings record above.
                if (Settings["EnableGava"] != null) { chkEnableGava.Checked = Convert.ToBoolean(Settings["EnableGava"].ToString()); }
                trGavaToken.Visible = chkEnableGava.Checked;

                // One stored MerchantID is copied into every textbox that aliases it for some
                // gateway. Whichever gateway panel is visible, the saved credential is shown
                // there. SaveGatewaySettings reverses this by reading the textbox that belongs to
                // the selected gateway.
                if (Settings["MerchantID"] != null) { txtMerchantID.Text = (string)(Settings["MerchantID"]); txtPPPMerchantID.Text = txtMerchantID.Text; txtElavonMerchantID.Text = txtEwayCustomerID.Text = txtSageMID.Text = (string)(Settings["MerchantID"]); }
                // RegKey is likewise copied into every textbox that stands in for it on some
                // gateway, so the visible panel always shows the stored key.
                if (Settings["RegKey"] != null) { txtRegKey.Text = (string)(Settings["RegKey"]); txtPPPPartner.Text = txtRegKey.Text; txtConnectionTicket.Text = txtSageKey.Text = (string)(Settings["RegKey"]); }

                // Both branches load AppID. The non-QUICKBOOK branch additionally loads
                // ElavonGatewayID.
                if (gateway == "QUICKBOOK")
                {
                    if (Settings["AppID"] != null) { txtAppID.Text = Settings["AppID"].ToString(); }
                }
                else {
                    if (Settings["AppID"] != null) { txtAppID.Text = Settings["AppID"].ToString(); }
                    if (Settings["ElavonGatewayID"] != null) { txtElavonGatewayID.Text = Settings["ElavonGatewayID"].ToString(); }
                }

                // NMIGatewayURL also backs the application name and the PayPal signature boxes.
                // Which one is meaningful depends on the gateway.
                if (Settings["NMIGatewayURL"] != null) { txtNMIGatewayURL.Text = (string)(Settings["NMIGatewayURL"]); txtApplicationName.Text = txtPayPalSignature.Text = (string)(Settings["NMIGatewayURL"]); }
                // PxPayUserId and PxPayKey back the user and password fields of several gateways,
                // PayPal and Elavon among them.
                if (Settings["PxPayUserId"] != null) { txtPxPayUserId.Text = (string)(Settings["PxPayUserId"]); txtPayPalUserName.Text = txtPPPUser.Text = txtFDRWSUid.Text = txtElavonUserID.Text = (string)(Settings["PxPayUserId"]); }
                if (Settings["PxPayKey"] != null) { txtPxPayKey.Text = (string)(Settings["PxPayKey"]); txtPayPalPassword.Text = txtPPPPassword.Text = txtFDRWSPwd.Text = txtElavonPin.Text = (string)(Settings["PxPayKey"]); }

                // These two have dedicated keys and no aliased textboxes.
                if (Settings["StoreNumber"] != null) { txtStoreNumber.Text = (string)(Settings["StoreNumber"]); }
                if (Settings["ReceiptLinkText"] != null) { txtReceiptLinkText.Text = (string)(Settings["ReceiptLinkText"]); }

                //assign for show paypal checkout page values
                txtShowPPMerchantEmail.Text = txtPPMerchantEmail.Text = Settings["PPMerchantEmail"] as string;
                // The as-cast yields null for a missing key, and a TextBox given null text reads
                // back as an empty string, so no null check is needed.
                txtShowPPLogoURL.Text = txtPPLogoURL.Text = Settings["PPLogoURL"] as string;
                // The checkout-option credential boxes read the same generic keys as the gateway
                // boxes. The two sets show identical values until one of them is edited.
                txtShowPPUsername.Text = Settings["PxPayUserId"] as string;
                txtShowPPPassword.Text = Settings["PxPayKey"] as string;
                txtShowPPSignature.Text = Settings["NMIGatewayURL"] as string;

                // The PayPal checkout-option URL is always built for PAYPALSTD, whatever gateway
                // is selected.
                lblShowPPNotificationUrl.Text = GetNotificationUrl("PAYPALSTD", chkTestMode.Checked);

                // Convert.ToBoolean on a null object returns false, so a missing setting leaves
                // the box unchecked.
                chkShowPPCheckout.Checked = Convert.ToBoolean(Settings["ShowPPCheckout"]);
                // Same null-to-false behaviour as ShowPPCheckout above.
                chkHidePyPlBilling.Checked = Convert.ToBoolean(Settings["HidePPBilling"]);
                // Called after the checkbox is restored, so the checkout-option rows match it.
                ShowPPCheckout();
                //assign for show paypal checkout page values

                //Billing Options
                chkShowBillingOption.Checked = GetSettingsValue("ShowBillingOption");
                chkPayInFullNow.Checked = GetSettingsValue("PayInFullNow");
                // Kept as text. The discount percentage is not parsed here.
                txtPayInFullDiscPct.Text = Settings["PayInFullDiscPct"] as string;
                if (Settings["PayInFullDiscDeadline"] != null) { txtPayInFullDiscDeadline.Text = Settings["PayInFullDiscDeadline"].ToString(); }
                // Shows or hides the three pay-in-full rows to match the loaded checkbox.
                ShowBillingOptions();

                // ShowWallet has no dependent rows in this control, so its order relative to
                // ShowBillingOptions does not matter.
                chkShowWallet.Checked = Convert.ToBoolean(Settings["ShowWallet"]);
                //End Billing Options

                if (Settings["MembershipLength"] != null)
                {
                    // The membership-length row's visibility is not set here. Only
                    // chkEnableGava_CheckedChanged toggles it.
                    txtMembershipLen.Text = Settings["MembershipLength"].ToString();
                }

                if (Settings["CreditCard"] != null)
                {
                    // The credit-card flag is restored first, because the card list below is only
                    // touched while it is checked.
                    chkCreditCard.Checked = Convert.ToBoolean(Settings["CreditCard"].ToString());
                }
                // Card choices load only while credit card is enabled. Otherwise the list keeps
                // its markup defaults.
                if (chkCreditCard.Checked)
                {
                    if (Settings["AcceptedCreditCards"] != null)
                    {
                        // Each stored card value must exist in cblAcceptedCreditCards, since the
                        // result of FindByValue is used directly.
                        foreach (string creditCard in Settings["AcceptedCreditCards"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            cblAcceptedCreditCards.Items.FindByValue(creditCard).Selected = true;
                        }
                    }
                    else
                    {
                        //Default to all cards accepted
                        cblAcceptedCreditCards.Items.FindByValue("Visa").Selected = true;
                        // These four default values must exist in cblAcceptedCreditCards, since
                        // FindByValue's result is used without a check.
                        cblAcceptedCreditCards.Items.FindByValue("MasterCard").Selected = true;
                        cblAcceptedCreditCards.Items.FindByValue("Amex").Selected = true;
                        cblAcceptedCreditCards.Items.FindByValue("Discover").Selected = true;
                    }
                }

                if (Settings["ACHChecking"] != null)
                {
                    chkACHChecking.Checked = Convert.ToBoolean(Settings["ACHChecking"].ToString());
                }

                if (Settings["ACHSavings"] != null)
                {
                    chkACHSaving.Checked = Convert.ToBoolean(Settings["ACHSavings"].ToString());
                }

                if (Settings["Check"] != null)
                {
                    chkCheck.Checked = Convert.ToBoolean(Settings["Check"].ToString());
                }

                if (Settings["Cash"] != null)
                {
                    chkCash.Checked = Convert.ToBoolean(Settings["Cash"].ToString());
                }

                if (Settings["BillMeLater"] != null)
                {
                    chkBillMeLater.Checked = Convert.ToBoolean(Settings["BillMeLater"].ToString());
                }

                if (Settings["ShowCoupon"] != null)
                {
                    // Convert.ToBoolean on the object form converts the stored "True" or "False"
                    // string the same way as the string form used elsewhere.
                    chkCoupon.Checked = Convert.ToBoolean(Settings["ShowCoupon"]);
                }

                //Club Code Section
                if (Settings["ShowClubCode"] != null)
                {
                    chkShowClubCode.Checked = Convert.ToBoolean(Settings["ShowClubCode"]);
                }

                // The list shows PropertyName and uses PropertyDefinitionID as the value. Both
                // fields are set before binding.
                ddlClubProfileField.DataTextField = "PropertyName";
                ddlClubProfileField.DataValueField = "PropertyDefinitionID";
                // This one DataSet is bound to all five profile lists below, so the profile fields
                // are queried once.
                DataSet dsFields = rc.ListDNNProfileFields(PortalId);
                // AppendDataBoundItems keeps any items declared in markup ahead of the bound
                // profile fields.
                ddlClubProfileField.AppendDataBoundItems = true;
                ddlClubProfileField.DataSource = dsFields;
                ddlClubProfileField.DataBind();
                // Profile fields are matched by display text, not by ID, because the saved value
                // is SelectedItem.Text. Renaming a profile property breaks the match.
                if (Settings["ClubProfileField"] != null && ddlClubProfileField.Items.FindByText(Settings["ClubProfileField"].ToString()) != null)
                {
                    ddlClubProfileField.Items.FindByText(Settings["ClubProfileField"].ToString()).Selected = true;
                }
                // The four ProfilePropertyValue texts pair with the four ProfileProperty lists
                // bound next. UpdateSettings saves each pair together.
                if (Settings["ProfilePropertyValue1"] != null) { txtProfileProp1.Text = Settings["ProfilePropertyValue1"].ToString(); }
                if (Settings["ProfilePropertyValue2"] != null) { txtProfileProp2.Text = Settings["ProfilePropertyValue2"].ToString(); }
                if (Settings["ProfilePropertyValue3"] != null) { txtProfileProp3.Text = Settings["ProfilePropertyValue3"].ToString(); }
                if (Settings["ProfilePropertyValue4"] != null) { txtProfileProp4.Text = Settings["ProfilePropertyValue4"].ToString(); }

                ddlProfileProp1.DataSource = dsFields;
                ddlProfileProp1.DataBind();

                ddlProfileProp2.DataSource = dsFields;
                ddlProfileProp2.DataBind();

                ddlProfileProp3.DataSource = dsFields;
                ddlProfileProp3.DataBind();

                ddlProfileProp4.DataSource = dsFields;
                ddlProfileProp4.DataBind();

                // ClearSelection comes first because a DropDownList cannot have two selected
                // items. The ClubProfileField block above does not clear it.
                if (Settings["ProfileProperty1"] != null && ddlProfileProp1.Items.FindByText(Settings["ProfileProperty1"].ToString()) != null)
                {
                    ddlProfileProp1.ClearSelection();
                    ddlProfileProp1.Items.FindByText(Settings["ProfileProperty1"].ToString()).Selected = true;
                }
                if (Settings["ProfileProperty2"] != null && ddlProfileProp2.Items.FindByText(Settings["ProfileProperty2"].ToString()) != null)
                {
                    ddlProfileProp2.ClearSelection();
                    ddlProfileProp2.Items.FindByText(Settings["ProfileProperty2"].ToString()).Selected = true;
                }
                if (Settings["ProfileProperty3"] != null && ddlProfileProp3.Items.FindByText(Settings["ProfileProperty3"].ToString()) != null)
                {
                    ddlProfileProp3.ClearSelection();
                    ddlProfileProp3.Items.FindByText(Settings["ProfileProperty3"].ToString()).Selected = true;
                }
                if (Settings["ProfileProperty4"] != null && ddlProfileProp4.Items.FindByText(Settings["ProfileProperty4"].ToString()) != null)
                {
                    ddlProfileProp4.ClearSelection();
                    ddlProfileProp4.Items.FindByText(Settings["ProfileProperty4"].ToString()).Selected = true;
                }
                //End of Custom Fields

                if (Settings["ShowCustomFieldsCheckout"] != null)
                {
                    chkShowCustomFieldsCheckout.Checked = GetSettingsValue("ShowCustomFieldsCheckout");
                }

                //Custom Yes/No Checkbox
                if (Settings["ShowPDLB"] != null)
                {
                    chkShowPDLB.Checked = Convert.ToBoolean(Settings["ShowPDLB"].ToString());
                }
                if (Settings["PDLBLabel"] != null)
                {
                    txtPDLBLabel.Text = Settings["PDLBLabel"].ToString();
                }
                if (Settings["ConfirmPageTitle"] != null)
                {
                    txtConfirmPageTitle.Text = Settings["ConfirmPageTitle"].ToString();
                }
                if (Settings["AdditionalInfoTitle"] != null)
                {
                    txtAdditionalInfoTitle.Text = Settings["AdditionalInfoTitle"].ToString();
                }
                if (Settings["ShowConfLB"] != null)
                {
                    chkShowConfLB.Checked = Convert.ToBoolean(Settings["ShowConfLB"].ToString());
                }
                if (Settings["ConfLBLabel"] != null)
                {
                    txtConfLBLabel.Text = Settings["ConfLBLabel"].ToString();
                }
                if (Settings["ShowConfCB"] != null)
                {
                    chkShowConfCB.Checked = Convert.ToBoolean(Settings["ShowConfCB"].ToString());
                }
                if (Settings["ConfCBLabel"] != null)
                {
                    txtConfCBLabel.Text = Settings["ConfCBLabel"].ToString();
                }
                if (Settings["ConfCBRequired"] != null)
                {
                    chkConfCBRequired.Checked = Convert.ToBoolean(Settings["ConfCBRequired"].ToString());
                }

                if (Settings["ConfirmStatusPageTitle"] != null)
                {
                    txtConfirmStatusPageTitle.Text = Settings["ConfirmStatusPageTitle"].ToString();
                }
                if (Settings["ConfirmStatusAddlInfoTitle"] != null)
                {
                    txtConfirmStatusAddlInfoTitle.Text = Settings["ConfirmStatusAddlInfoTitle"].ToString();
                }
                if (Settings["SubmitMessage"] != null)
                {
                    txtSubmitMessage.Text = Settings["SubmitMessage"].ToString();
                }

                // Roles are bound on the first load only. The stored redirect value below selects
                // among them by RoleID.
                var roles = objRoleController.GetPortalRoles(PortalId);
                ddlRoleRedirect.DataSource = roles;
                ddlRoleRedirect.DataTextField = "RoleName";
                ddlRoleRedirect.DataValueField = "RoleID";
                ddlRoleRedirect.DataBind();

                // Convert.ToString turns a missing setting into an empty string, which skips the
                // block.
                string roleRedirectUrl = Convert.ToString(Settings["RoleRedirectURL"]);
                if (!string.IsNullOrEmpty(roleRedirectUrl))
                {
                    // The split is at the first underscore, so underscores inside the URL survive.
                    // "12_/a_b" yields role 12 and "/a_b". A stored value must contain an
                    // underscore.
                    var split = roleRedirectUrl.IndexOf('_');
                    // Selecting by value throws if the stored role no longer exists, which ends
                    // the load through the catch.
                    ddlRoleRedirect.SelectedValue = roleRedirectUrl.Substring(0, split);
                    var redirectUrl = roleRedirectUrl.Substring(split + 1).Trim();
                    // A URL part of one character or less is treated as empty and the textbox is
                    // left blank.
                    if (redirectUrl.Length > 1)
                    {
                        txtRoleRedirectURL.Text = redirectUrl;
                    }
                }

                if (Settings["SuccessRedirectURL"] != null)
                {
                    txtSuccessRedirectURL.Text = Settings["SuccessRedirectURL"].ToString();
                }

                // The visibility switch below repeats rblModerate_SelectedIndexChanged, so both
                // need the same cases.
                if (Settings["Moderate"] != null)
                {
                    rblModerate.SelectedValue = Settings["Moderate"].ToString();

                    // Only ModerateInvoices shows the stored-procedure fields. Any other value
                    // leaves their visibility as set in markup.
                    switch (rblModerate.SelectedItem.Value)
                    {
                        case "NoModeration":
                        case "ModerateReg":
                        case "ModerateSN":
                        case "ModerateRegAndSN":
                            lblModerateSproc.Visible = false;
                            txtModerateSproc.Visible = false;
                            lblModerateSprocUpdate.Visible = false;
                            txtModerateSprocUpdate.Visible = false;
                            break;
                        case "ModerateInvoices":
                            lblModerateSproc.Visible = true;
                            txtModerateSproc.Visible = true;
                            lblModerateSprocUpdate.Visible = true;
                            txtModerateSprocUpdate.Visible = true;
                            break;
                    }
                }

                // The stored-procedure names load even while their fields are hidden, so switching
                // to ModerateInvoices later shows the saved values.
                if (Settings["ModerateSproc"] != null)
                {
                    txtModerateSproc.Text = Settings["ModerateSproc"].ToString();
                }

                if (Settings["ModerateSprocUpdate"] != null)
                {
                    txtModerateSprocUpdate.Text = Settings["ModerateSprocUpdate"].ToString();
                }

                if (Settings["MailFromEmailAddress"] != null)
                {
                    txtMailFromEmailAddress.Text = Settings["MailFromEmailAddress"].ToString();
                }

                if (Settings["MailToEmailAddress"] != null)
                {
                    txtMailToEmailAddress.Text = Settings["MailToEmailAddress"].ToString();
                }

                if (Settings["EnableZendesk"] != null)
                {
                    chkEnableZendesk.Checked = Convert.ToBoolean(Settings["EnableZendesk"].ToString());
                }
                // The three service rows follow the loaded checkbox.
                // chkEnableZendesk_CheckedChanged makes the same assignment.
                trZendeskBaseUrl.Visible =
                trZendeskUsername.Visible =
                trZendeskApiToken.Visible = chkEnableZendesk.Checked;

                if (Settings["ZendeskBaseUrl"] != null)
                {
                    // The URL, user name and token load whether or not their rows are visible.
                    txtZendeskBaseUrl.Text = Settings["ZendeskBaseUrl"].ToString();
                }

                if (Settings["ZendeskUsername"] != null)
                {
                    txtZendeskUsername.Text = Settings["ZendeskUsername"].ToString();
                }

                if (Settings["ZendeskApiToken"] != null)
                {
                    txtZendeskApiToken.Text = Settings["ZendeskApiToken"].ToString();
                }
            }
            catch (Exception exc) //Module failed to load
            {
                // Errors are reported through the platform's module exception handler. Controls
                // already filled keep their values.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        //Save button event handler
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Any error in the save is caught inside UpdateSettings, so this handler itself does
            // not throw.
            UpdateSettings();
        }

        /// <summary>
        /// Writes every control back as a tab-module setting in a fixed order: name and template
        /// renaming, logo, general options, gateway keys through SaveGatewaySettings, the
        /// RegSettings record, payment methods and cards, page texts, redirects, profile fields,
        /// and checkout-complete hooks. An exception at any point stops the later writes, while
        /// earlier ones stay saved. lblMsg is only shown when everything succeeded.
        /// </summary>
        private void UpdateSettings()
        {
            try
            {
                // One ModuleController serves every write in this method. SaveGatewaySettings
                // creates its own.
                var objModules = new ModuleController();

                // The old name comes from ViewState, captured when settings were loaded, so the
                // comparison is against the name shown on the first load.
                var oldValue = RegistrationName;
                // Spaces are stripped from the new name before comparing. "My Event" is saved as
                // "MyEvent", so retyping the same name with spaces does not count as a rename.
                var value = txtRegName.Text.Replace(" ", string.Empty);
                if (value != oldValue)
                {
                    RegistrationName = value;
                    // Invoice templates are kept under the portal home directory, in a folder
                    // named after the Invoice template type with a Templates subfolder.
                    var folder = HttpContext.Current.Server.MapPath(PortalSettings.HomeDirectory + FormBuilder.API.TemplateTypes.Invoice + "/Templates/");
                    if (Directory.Exists(folder))
                    {
                        // GetFiles lists only the top level of the folder, so files in subfolders
                        // are not renamed.
                        foreach (var file in Directory.GetFiles(folder))
                        {
                            var fileName = Path.GetFileName(file);

                            // Only template files whose names start with this TabModuleId are
                            // renamed. Another module's templates in the same folder are left
                            // alone.
                            if (fileName.StartsWith(this.TabModuleId.ToString()))
                            {
                                // Among this module's files, only those whose name contains the
                                // Invoice type name are renamed.
                                if (fileName.Contains(FormBuilder.API.TemplateTypes.Invoice.ToString()))
                                {
                                    // With no previous name, the "{id}_" prefix becomes
                                    // "{id}_{name}_". For example, id 57 and name Gala turn
                                    // "57_Invoice.html" into "57_Gala_Invoice.html". With a
                                    // previous name, every occurrence of it in the full path is
                                    // replaced.
                                    var newFilePath = string.IsNullOrEmpty(oldValue) ? file.Replace(this.TabModuleId + "_" + oldValue, this.TabModuleId + "_" + value + "_") : file.Replace(oldValue, value);
                                    // Copying then deleting acts as a rename. Copy throws if the
                                    // target already exists, and the catch below reports the
                                    // error.
                                    File.Copy(file, newFilePath);
                                    File.SetAttributes(newFilePath, File.GetAttributes(file));
                                    // The original is made Normal before deletion so a read-only
                                    // template can still be removed. The copy keeps the original
                                    // attributes.
                                    File.SetAttributes(file, FileAttributes.Normal);
                                    File.Delete(file);
                                }
                            }
                        }
                    }

                    // RegName is written only when it changed, after the template files were
                    // renamed.
                    objModules.UpdateTabModuleSetting(TabModuleId, "RegName", value);
                }

                // The logo key changes only for an image upload. Any other file type keeps the
                // previous logo setting.
                if (FileUpload1.HasFile && IsImageFile(FileUpload1.FileName))
                {
                    // Only the bare file name is stored. The logo URL is rebuilt from the portal
                    // home directory plus ValvilioRegPro/Images/.
                    objModules.UpdateTabModuleSetting(TabModuleId, "RegLogo", Path.GetFileName(FileUpload1.FileName));
                }

                // FUpload repeats the image check before saving the file, so the stored name and
                // the saved file stay in step.
                FUpload();
                // The preview URL is rebuilt from Settings the same way LoadSettings builds it.
                ImgLogo.ImageUrl = PortalSettings.HomeDirectory + "ValvilioRegPro/Images/" + Settings["RegLogo"];

                // Every checkbox below is saved as bool.ToString(), giving "True" or "False",
                // which is the form LoadSettings reads back with Convert.ToBoolean.
                objModules.UpdateTabModuleSetting(TabModuleId, "StoreCurrency", ddlStoreCurrency.SelectedValue);
                objModules.UpdateTabModuleSetting(TabModuleId, "SinglePageCheckout", chkSinglePageCheckout.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "EnableInvMgmt", chkEnableInvMgmt.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowCaptcha", chkShowCaptcha.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "CaptchaPrivateKey", txtCaptchaPrivateKey.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "CaptchaPublicKey", txtCaptchaPublicKey.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "HideConfirmPage", chkHideConfirmPage.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "NoCheckout", chkNoCheckout.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "RedirectLoggedInUsers", chkRedirectLoggedInUsers.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "UserProfileURL", txtUserProfileURL.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "UseDNNUser", chkUseDNNUser.Checked.ToString());
                // SelectedValue is the TabID of the chosen page. LoadSettings matches it by value
                // when settings load.
                objModules.UpdateTabModuleSetting(TabModuleId, "AccountStatementTabID", ddlAccountStatementPage.SelectedValue);
                objModules.UpdateTabModuleSetting(TabModuleId, "UseSelsaVanCustomer", chkUseSelsaVanCustomer.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "BillMgrIntegrated", chkBillMgrIntegrated.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowBillingTerms", chkShowBillingTerms.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowPromos", chkShowPromos.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "PromoText", txtPromoText.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowContactUsLink", chkShowContactUsLink.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowCategory", chkShowCategory.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ContactUsURL", txtContactUsURL.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowInvoiceNo", chkShowInvoiceNo.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "SurchargeType", rblSurchargeType.SelectedValue);
                // Surcharges are saved as typed, without parsing or trimming.
                objModules.UpdateTabModuleSetting(TabModuleId, "CreditCardSurcharge", txtCreditCardSurcharge.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ACHCheckingSurcharge", txtACHCheckingSurcharge.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ACHSavingsSurcharge", txtACHSavingsSurcharge.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "CheckSurcharge", txtCheckSurcharge.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "CashSurcharge", txtCashSurcharge.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "BillMeLaterSurcharge", txtBillMeLaterSurcharge.Text);

                objModules.UpdateTabModuleSetting(TabModuleId, "UserRegSetup", rblUserRegSetup.SelectedValue);
                objModules.UpdateTabModuleSetting(TabModuleId, "RegTypeSetup", rblRegType.SelectedValue);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProductLayout", rblProductLayout.SelectedValue);
                // Columns and direction are saved even while the multi-table panel is hidden.
                objModules.UpdateTabModuleSetting(TabModuleId, "ProductCatalogColumns", ddlProductCatalogColumns.SelectedValue);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProductListDirection", ddlProductListDirection.SelectedValue);

                // Gateway keys are written here, before the RegSettings record. A failure inside
                // SaveGatewaySettings therefore also skips that record and everything after it.
                SaveGatewaySettings();

                // These module settings repeat the EnableGava and GavaToken values passed to the
                // RegSettings record below. On load, the EnableGava module setting wins over the
                // record.
                objModules.UpdateTabModuleSetting(TabModuleId, "EnableGava", chkEnableGava.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "GavaToken", txtGavaToken.Text);

                // Empty textboxes are passed as empty strings, never null.
                string token = "", step1 = "", confirm = "", billingTerms = "";
                if (!string.IsNullOrEmpty(txtGavaToken.Text)) { token = txtGavaToken.Text; }
                if (!string.IsNullOrEmpty(txtPDLBText.Text)) { step1 = txtPDLBText.Text; }
                if (!string.IsNullOrEmpty(txtConfLBText.Text)) { confirm = txtConfLBText.Text; }
                if (!string.IsNullOrEmpty(txtBillingTerms.Text)) { billingTerms = txtBillingTerms.Text; }

                // One RegSettings record per tab module and portal: it is created on the first
                // save and updated afterwards.
                if (rc.GetRegSettings(this.TabModuleId, this.PortalId) == null)
                {
                    // TestMode and EnableGava go into the record as well as into module settings,
                    // which is why LoadSettings can read either.
                    rc.AddRegSettings(chkEnableGava.Checked, token, chkTestMode.Checked, step1, confirm, billingTerms, this.TabModuleId, this.PortalId);
                }
                else
                {
                    rc.UpdateRegSettings(chkEnableGava.Checked, token, chkTestMode.Checked, step1, confirm, billingTerms);
                }

                //END Gava and PDLB Section

                objModules.UpdateTabModuleSetting(TabModuleId, "MembershipLength", txtMembershipLen.Text);
                // Written before the no-payment-method check, which may overwrite it with True.
                objModules.UpdateTabModuleSetting(TabModuleId, "CreditCard", chkCreditCard.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ACHChecking", chkACHChecking.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ACHSavings", chkACHSaving.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "Check", chkCheck.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "Cash", chkCash.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "BillMeLater", chkBillMeLater.Checked.ToString());
                // If no payment method is chosen, PayPal checkout included, credit card is forced
                // on and saved. A configuration with no way to pay is never stored.
                if (!chkCreditCard.Checked
                    && !chkACHChecking.Checked
                    && !chkACHSaving.Checked
                    && !chkCash.Checked
                    && !chkCheck.Checked
                    && !chkBillMeLater.Checked
&& !chkShowPPCheckout.Checked)
                {
                    chkCreditCard.Checked = true; //Default to offering Credit Card only if no other options are chosen.
                    objModules.UpdateTabModuleSetting(TabModuleId, "CreditCard", true.ToString());
                }

                // Accepted cards are stored comma-joined, in list order, for example "Visa,Amex".
                // With credit card off, an empty string is stored.
                if (chkCreditCard.Checked)
                {
                    // Only selected items are kept. If credit card is on but no card is ticked, an
                    // empty string is stored; LoadSettings then sees a present but empty value and
                    // selects no card, rather than the four defaults.
                    objModules.UpdateTabModuleSetting(
                        TabModuleId,
                        "AcceptedCreditCards",
                        string.Join(",", cblAcceptedCreditCards.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value)));
                }
                else
                {
                    objModules.UpdateTabModuleSetting(TabModuleId, "AcceptedCreditCards", "");
                }

                objModules.UpdateTabModuleSetting(TabModuleId, "ShowCustomFieldsCheckout", chkShowCustomFieldsCheckout.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowPDLB", chkShowPDLB.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "PDLBLabel", txtPDLBLabel.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ConfirmPageTitle", txtConfirmPageTitle.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "AdditionalInfoTitle", txtAdditionalInfoTitle.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowConfLB", chkShowConfLB.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ConfLBLabel", txtConfLBLabel.Text);
                // ConfLBText is saved as a module setting as well as in the RegSettings record.
                // LoadSettings fills txtConfLBText from the record.
                objModules.UpdateTabModuleSetting(TabModuleId, "ConfLBText", txtConfLBText.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowConfCB", chkShowConfCB.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ConfCBLabel", txtConfCBLabel.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ConfCBRequired", chkConfCBRequired.Checked.ToString());
                // Saved as the radio value. LoadSettings assigns it back through SelectedValue.
                objModules.UpdateTabModuleSetting(TabModuleId, "Moderate", rblModerate.SelectedValue);
                objModules.UpdateTabModuleSetting(TabModuleId, "ModerateSproc", txtModerateSproc.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ModerateSprocUpdate", txtModerateSprocUpdate.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "MailFromEmailAddress", txtMailFromEmailAddress.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "MailToEmailAddress", txtMailToEmailAddress.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ConfirmStatusPageTitle", txtConfirmStatusPageTitle.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ConfirmStatusAddlInfoTitle", txtConfirmStatusAddlInfoTitle.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "SubmitMessage", txtSubmitMessage.Text);
                // RoleRedirectURL is stored as RoleID, an underscore, then the URL. For example,
                // role 12 with "/welcome" gives "12_/welcome", and role 12 with an empty URL gives
                // "12_".
                objModules.UpdateTabModuleSetting(TabModuleId, "RoleRedirectURL", ddlRoleRedirect.SelectedValue + "_" + txtRoleRedirectURL.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "SuccessRedirectURL", txtSuccessRedirectURL.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowCoupon", chkCoupon.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ShowClubCode", chkShowClubCode.Checked.ToString());
                // Profile fields are saved by display text and matched with FindByText when
                // settings load.
                objModules.UpdateTabModuleSetting(TabModuleId, "ClubProfileField", ddlClubProfileField.SelectedItem.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProfilePropertyValue1", txtProfileProp1.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProfileProperty1", ddlProfileProp1.SelectedItem.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProfilePropertyValue2", txtProfileProp2.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProfileProperty2", ddlProfileProp2.SelectedItem.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProfilePropertyValue3", txtProfileProp3.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProfileProperty3", ddlProfileProp3.SelectedItem.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProfilePropertyValue4", txtProfileProp4.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ProfileProperty4", ddlProfileProp4.SelectedItem.Text);

                // The service credentials are saved whether or not the service is enabled.
                objModules.UpdateTabModuleSetting(TabModuleId, "EnableZendesk", chkEnableZendesk.Checked.ToString());
                objModules.UpdateTabModuleSetting(TabModuleId, "ZendeskBaseUrl", txtZendeskBaseUrl.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ZendeskUsername", txtZendeskUsername.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "ZendeskApiToken", txtZendeskApiToken.Text);

                var typeNames = new List<string>();
                for (var index = 0; index < tblOnCheckoutComplete.Rows.Count; index++)
                {
                    // Row i is looked up by the ID suffix i. This only works because
                    // AddOnCheckoutCompleteRow numbers IDs by row count and nothing else adds rows
                    // to this table.
                    var cb = (CheckBox)tblOnCheckoutComplete.Rows[index].FindControl($"chkOnCheckoutComplete_{index}");
                    if (cb.Checked)
                    {
                        // Checked hooks are stored by TypeName, not by position, so reordering
                        // folders does not change which hooks are enabled after a reload.
                        typeNames.Add(cb.Attributes["data-type-name"]);
                    }
                }
                // The names are joined with "~", the separator BindOnCheckoutComplete splits on. A
                // TypeName containing "~" would split into two names on the next load. With no
                // boxes checked, an empty string is saved.
                objModules.UpdateTabModuleSetting(TabModuleId, "OnCheckoutCompleteTypeNames", string.Join("~", typeNames));

                // Reached only if every write above succeeded.
                lblMsg.Visible = true;
            }
            catch (Exception exc)
            {
                // Save errors go through the same module-load exception handler used for loading.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Saves the uploaded logo into the ValvilioRegPro Images folder under the portal home
        /// directory, creating the folder first. HttpPostedFile.SaveAs replaces a file of the same
        /// name, so a new logo uploaded under an old name overwrites it.
        /// </summary>
        private void FUpload()
        {
            // Skipped when nothing was uploaded or the name lacks an image extension.
            // UpdateSettings applies the same check before storing the name.
            if (FileUpload1.FileName != null && FileUpload1.FileName != "" && IsImageFile(FileUpload1.FileName))
            {
                if (!System.IO.Directory.Exists(Server.MapPath(PortalSettings.HomeDirectory + "ValvilioRegPro" + "//" + "Images" + "//")))
                {
                    System.IO.Directory.CreateDirectory(Server.MapPath(PortalSettings.HomeDirectory + "ValvilioRegPro" + "//" + "Images" + "//"));
                }
                string imagePath = PortalSettings.HomeDirectory + "ValvilioRegPro" + "//" + "Images" + "//";
                // Path.GetFileName drops any client-side path sent with the upload, so the file
                // lands directly in the Images folder.
                string fileUrl = imagePath + Path.GetFileName(FileUpload1.FileName);

                if (!System.IO.Directory.Exists(Server.MapPath(imagePath)))
                {
                    System.IO.Directory.CreateDirectory(Server.MapPath(imagePath));
                }

                string filePath = Server.MapPath(fileUrl);
                FileUpload1.PostedFile.SaveAs(filePath);
            }
        }

        /// <summary>
        /// Globals.glbImageFileTypes is split on commas and compared exactly, so its entries must
        /// be lower case with no spaces to match.
        /// </summary>
        private static bool IsImageFile(string fileName)
        {
            // The extension is compared without its dot, in lower case, against the comma list in
            // glbImageFileTypes. "Logo.PNG" becomes "png". A name without an extension or a null
            // name gives false.
            var extension = Path.GetExtension(fileName ?? string.Empty).TrimStart('.').ToLowerInvariant();
            return extension.Length > 0 && Globals.glbImageFileTypes.Split(',').Contains(extension);
        }

        /// <summary>
        /// Used by both PEM upload buttons so that only .pem files are saved.
        /// </summary>
        private static bool IsPemFile(string fileName)
        {
            // A .pem extension matches in any letter case. Null counts as no extension.
            return string.Equals(Path.GetExtension(fileName ?? string.Empty), ".pem", StringComparison.OrdinalIgnoreCase);
        }

        //Payment Gateway (Authorize) specific settings updated
        private void SaveGatewaySettings()
        {
            //global settings
            var objModules = new ModuleController();
            // The loaded config is passed to Config.AddAppSetting so that the Test entry reflects
            // the test-mode checkbox.
            var config = Config.Load();

            // The test-mode flag feeds both the Test application setting and the TestMode module
            // setting further down.
            bool blnValue = chkTestMode.Checked;
            // The selected code drives the credential switch and is also stored under the Gateway
            // key.
            var gateway = ddlGateway.SelectedValue;

            string strTest = string.Empty;
            // The stored text depends only on the test-mode checkbox: "This is test data" when
            // checked, "This is live data" otherwise.
            if (blnValue) { strTest = "This is test data"; }
            else { strTest = "This is live data"; }
            // Config.AddAppSetting adds or updates the Test entry in the loaded configuration
            // document.
            Config.AddAppSetting(config, "Test", strTest);
            // Each generic key starts from its generic textbox. The switch replaces only the keys
            // for which the selected gateway shows its own boxes.
            string merchantID = txtMerchantID.Text;
            string regKey = txtRegKey.Text; //API Login ID
            string appID = txtAppID.Text;
            string nmiURL = txtNMIGatewayURL.Text;
            string pxPayUserID = txtPxPayUserId.Text;
            string pxPayKey = txtPxPayKey.Text;

            // Gateways not listed here store the generic MerchantID, RegKey, AppID, NMIGatewayURL,
            // PxPayUserId and PxPayKey textboxes unchanged.
            switch (gateway)
            {
                // ANZHOSTED shares the Elavon fields. SetGateway only relabels them for it.
                case "ANZHOSTED":
                case "ELAVON":
                    {
                        // With ELAVON selected, MerchantID, PxPayUserId and PxPayKey come from the
                        // three Elavon boxes, while RegKey and NMIGatewayURL keep the generic
                        // values.
                        merchantID = txtElavonMerchantID.Text;
                        pxPayUserID = txtElavonUserID.Text;
                        pxPayKey = txtElavonPin.Text;
                        break;
                    }
                // These codes read the customer ID box plus the FDRWS user and password boxes, the
                // same rows SetGateway shows for them.
                case "EWAY":
                case "EWAYRAPID":
                    {
                        merchantID = txtEwayCustomerID.Text;
                        pxPayUserID = txtFDRWSUid.Text;
                        pxPayKey = txtFDRWSPwd.Text;
                        break;
                    }
                case "GOOGLECHECKOUT":
                    {
                        merchantID = txtGoogleMerchantId.Text;
                        regKey = txtGoogleMerchantKey.Text;
                        break;
                    }
                // FIRSTDATAWS keeps the generic MerchantID and RegKey and takes only the user and
                // password from its own rows.
                case "FIRSTDATAWS":
                    {
                        pxPayUserID = txtFDRWSUid.Text;
                        pxPayKey = txtFDRWSPwd.Text;
                        break;
                    }
                case "FIRSTDATAE4WEBSERVICE":
                    {
                        appID = txtElavonGatewayID.Text;
                        break;
                    }
                case "INTERNETSECURE":
                case "MYGATEENTERPRISE":
                case "MYGATEENTERPRISE3DSECURE":
                    {
                        appID = txtElavonGatewayID.Text;
                        break;
                    }
                // These map user name, password and signature onto PxPayUserId, PxPayKey and
                // NMIGatewayURL.
                case "PAYPALADAPTIVE":
                case "PAYPALEXPRESS":
                    {
                        pxPayUserID = txtPayPalUserName.Text;
                        pxPayKey = txtPayPalPassword.Text;
                        nmiURL = txtPayPalSignature.Text;
                        break;
                    }
                // PAYPAL uses the same mapping as the two cases above.
                case "PAYPAL":
                    {
                        pxPayUserID = txtPayPalUserName.Text;
                        pxPayKey = txtPayPalPassword.Text;
                        nmiURL = txtPayPalSignature.Text;
                        break;
                    }
                // PAYPALPRO is the only case that fills all four of MerchantID, RegKey,
                // PxPayUserId and PxPayKey from its own boxes.
                case "PAYPALPRO":
                    {
                        merchantID = txtPPPMerchantID.Text;
                        regKey = txtPPPPartner.Text;
                        pxPayUserID = txtPPPUser.Text;
                        pxPayKey = txtPPPPassword.Text;
                        break;
                    }
                // These two read the application-name box into NMIGatewayURL, matching the row
                // SetGateway shows for them.
                case "SPANISHCONFEDERATION":
                case "PAYWAYHOSTED":
                    {
                        nmiURL = txtApplicationName.Text;
                        break;
                    }
                // QUICKBOOK takes RegKey from the connection ticket and NMIGatewayURL from the
                // application name. Its appID line gives the same value as the default.
                case "QUICKBOOK":
                    {
                        regKey = txtConnectionTicket.Text;
                        nmiURL = txtApplicationName.Text;
                        appID = txtAppID.Text;
                        break;
                    }
            }

            // A few generic keys hold the credentials for whichever gateway is selected. The
            // switch above picks which gateway-specific textbox feeds each key, and the other keys
            // keep the generic textbox values.
            objModules.UpdateTabModuleSetting(TabModuleId, "MerchantID", merchantID);
            objModules.UpdateTabModuleSetting(TabModuleId, "RegKey", regKey);
            // MerchantKey always receives the same value as RegKey.
            objModules.UpdateTabModuleSetting(TabModuleId, "MerchantKey", regKey);
            // Holds whatever the selected gateway's mapped box contains, such as the signature for
            // PAYPAL.
            objModules.UpdateTabModuleSetting(TabModuleId, "NMIGatewayURL", nmiURL);
            // AppID is written again further down from txtAppID, so that later value is what
            // remains stored. The appID chosen by the switch is replaced.
            objModules.UpdateTabModuleSetting(TabModuleId, "AppID", appID);
            objModules.UpdateTabModuleSetting(TabModuleId, "PxPayUserId", pxPayUserID);
            objModules.UpdateTabModuleSetting(TabModuleId, "PxPayKey", pxPayKey);
            // LoadSettings reads this key to pick the gateway and its visible rows.
            objModules.UpdateTabModuleSetting(TabModuleId, "Gateway", ddlGateway.SelectedValue);

            // SetGateway clears chkAuthCIM and the colour box for every gateway except
            // AUTHORIZE.NET. With any other gateway these keys are saved as False and an empty
            // string.
            objModules.UpdateTabModuleSetting(TabModuleId, "AUTHORIZE.NET-CIM", chkAuthCIM.Checked.ToString());
            objModules.UpdateTabModuleSetting(TabModuleId, "Auth-CIM-BGColor", txtAuthCIMBGColor.Text);

            //Gateway Independent Settings
            objModules.UpdateTabModuleSetting(TabModuleId, "TestMode", blnValue.ToString());

            objModules.UpdateTabModuleSetting(TabModuleId, "StoreNumber", txtStoreNumber.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ReceiptLinkText", txtReceiptLinkText.Text);
            // WebServiceURL is taken from txtNMIGatewayURL directly, not from the nmiURL chosen by
            // the switch. For PayPal gateways the two can differ.
            objModules.UpdateTabModuleSetting(TabModuleId, "WebServiceURL", txtNMIGatewayURL.Text);
            // ApplicationName and ConnectionTicket are saved from their boxes directly, alongside
            // the mapped values above.
            objModules.UpdateTabModuleSetting(TabModuleId, "ApplicationName", txtApplicationName.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ConnectionTicket", txtConnectionTicket.Text);

            //Gateways
            objModules.UpdateTabModuleSetting(TabModuleId, "PayPalUserName", txtPayPalUserName.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PayPalPassword", txtPayPalPassword.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PayPalSignature", txtPayPalSignature.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PPPMerchantID", txtPPPMerchantID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PPPPartner", txtPPPPartner.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PPPPassword", txtPPPPassword.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PPPUser", txtPPPUser.Text);

            // Each gateway-specific box is also saved under its own key, whichever gateway is
            // selected.
            objModules.UpdateTabModuleSetting(TabModuleId, "ElavonMerchantID", txtElavonMerchantID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ElavonUserID", txtElavonUserID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ElavonPin", txtElavonPin.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ElavonGatewayID", txtElavonGatewayID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "AppID", txtAppID.Text);

            objModules.UpdateTabModuleSetting(TabModuleId, "EwayCustomerID", txtEwayCustomerID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "FDRWSUid", txtFDRWSUid.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "FDRWSPwd", txtFDRWSPwd.Text);

            // These keys are saved here, but LoadSettings fills txtSageMID and txtSageKey from
            // MerchantID and RegKey, not from them.
            objModules.UpdateTabModuleSetting(TabModuleId, "SageMID", txtSageMID.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "SageKey", txtSageKey.Text);

            #region setting for show checkout page
            // The PayPal checkout-option textboxes win only when that option is checked. Otherwise
            // the PayPal gateway textboxes supply the merchant email and logo keys, and the
            // gateway block above keeps the credential keys.
            bool showPPCheckout = chkShowPPCheckout.Checked;
            var ppMechantEmail = showPPCheckout ? txtShowPPMerchantEmail.Text : txtPPMerchantEmail.Text;
            var ppLogoURL = showPPCheckout ? txtShowPPLogoURL.Text : txtPPLogoURL.Text;
            objModules.UpdateTabModuleSetting(TabModuleId, "PPMerchantEmail", ppMechantEmail);
            objModules.UpdateTabModuleSetting(TabModuleId, "PPLogoURL", ppLogoURL);
            // When the PayPal checkout option is checked, PxPayUserId, PxPayKey and NMIGatewayURL
            // are written a second time here, after the gateway block above. This later value is
            // what remains stored. Moving this block above the gateway block would let the
            // gateway-specific values win instead.
            if (showPPCheckout)
            {
                objModules.UpdateTabModuleSetting(TabModuleId, "PxPayUserId", txtShowPPUsername.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "PxPayKey", txtShowPPPassword.Text);
                objModules.UpdateTabModuleSetting(TabModuleId, "NMIGatewayURL", txtShowPPSignature.Text);
            }
            objModules.UpdateTabModuleSetting(TabModuleId, "ShowPPCheckout", showPPCheckout.ToString());
            objModules.UpdateTabModuleSetting(TabModuleId, "HidePPBilling", chkHidePyPlBilling.Checked.ToString());
            #endregion

            //Billing Options
            objModules.UpdateTabModuleSetting(TabModuleId, "ShowBillingOption", chkShowBillingOption.Checked.ToString());
            // Pay-in-full settings are saved even while the billing-option rows are hidden.
            objModules.UpdateTabModuleSetting(TabModuleId, "PayInFullNow", chkPayInFullNow.Checked.ToString());
            objModules.UpdateTabModuleSetting(TabModuleId, "PayInFullDiscPct", txtPayInFullDiscPct.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "PayInFullDiscDeadline", txtPayInFullDiscDeadline.Text);
            objModules.UpdateTabModuleSetting(TabModuleId, "ShowWallet", chkShowWallet.Checked.ToString());

            objModules.UpdateTabModuleSetting(TabModuleId, "AuthOnly", chkAuthOnly.Checked.ToString());
            objModules.UpdateTabModuleSetting(TabModuleId, "DoNotSaveCC", chkDoNotSaveCC.Checked.ToString());
            // Saves whatever state ToggleGatewayRecurring left the box in. ToggleGatewayRecurring
            // checks it whenever it sees DoNotSaveCC checked.
            objModules.UpdateTabModuleSetting(TabModuleId, "UseGatewayRecurring", chkUseGatewayRecurring.Checked.ToString());
        }

        //Toggle ProductLayout Fields
        protected void rblProductLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetProductLayoutFields();
        }

        /// <summary>
        /// Called both from LoadSettings and when the layout changes, so the panel always follows
        /// the current radio value.
        /// </summary>
        private void SetProductLayoutFields()
        {
            //If layout is "MultiProductGrid", then show table directional fields
            if (rblProductLayout.SelectedValue == "MultiProductGrid")
            {
                pnlMultiTableSettings.Visible = true;
            }
            else
            {
                pnlMultiTableSettings.Visible = false;
            }
        }

        protected void chkShowPromos_CheckedChanged(object sender, EventArgs e)
        {
            ShowPromoText();
        }

        /// <summary>
        /// Runs the same visibility switch as LoadSettings, so a new moderation option must be
        /// added to both.
        /// </summary>
        protected void rblModerate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A value outside these five cases leaves the fields as they were.
            switch (rblModerate.SelectedItem.Value)
            {
                case "NoModeration":
                case "ModerateReg":
                case "ModerateSN":
                case "ModerateRegAndSN":
                    lblModerateSproc.Visible = false;
                    txtModerateSproc.Visible = false;
                    lblModerateSprocUpdate.Visible = false;
                    txtModerateSprocUpdate.Visible = false;
                    break;
                case "ModerateInvoices":
                    lblModerateSproc.Visible = true;
                    txtModerateSproc.Visible = true;
                    lblModerateSprocUpdate.Visible = true;
                    txtModerateSprocUpdate.Visible = true;
                    break;
            }
        }

        private void ShowPromoText()
        {
            // Called on load and from chkShowPromos_CheckedChanged.
            trPromoText.Visible = chkShowPromos.Checked;
        }

        //set selected gatewat
        protected void ddlGateway_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the gateway changes only which rows are visible and how they are labelled.
            // The textbox values stay, and SaveGatewaySettings reads the boxes that belong to the
            // new gateway.
            string gateway = ddlGateway.SelectedValue;
            SetGateway(gateway);
        }

        /// <summary>
        /// Hides every gateway row, resets the CIM inputs, then shows and relabels the rows that
        /// the given code needs. Labels are not reset at the start, so a branch that shows a row
        /// without setting its label keeps the label's last text, which view state carries across
        /// postbacks.
        /// </summary>
        private void SetGateway(string gateway)
        {
            //clear all extra input items
            trAuthCIM1.Visible = trAuthCIM2.Visible = false;
            // CIM values are cleared for every gateway and reloaded only in the AUTHORIZE.NET
            // branch.
            chkAuthCIM.Checked = false;
            txtAuthCIMBGColor.Text = "";
            // Shown again at the end for the five gateways that get a notification URL.
            trIPN.Visible = false;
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
            // The PayPal checkout option is shown by default and hidden only for AMAZONCHECKOUT,
            // GOOGLECHECKOUT and PAYPALSTD.
            tblPayPalCheckoutOption.Visible = true;

            // BEANSTREAM, for instance, shows the MerchantID, RegKey and NMIGatewayURL rows,
            // relabelled as API user name, API password and merchant ID.
            switch (gateway)
            {
                // This code shows its three access rows and hides the checkout option table.
                case "AMAZONCHECKOUT":
                    trAmazonAccessKeyId.Visible = true;
                    trAmazonMerchantId.Visible = true;
                    trAmazonSecretKey.Visible = true;
                    tblPayPalCheckoutOption.Visible = false;
                    break;
                // ANZHOSTED relabels the shared Elavon rows. The ELAVON branch does not set these
                // labels back.
                case "ANZHOSTED":
                    trElavonMerchantID.Visible = true;
                    trElavonUserID.Visible = true;
                    lblElavonUserID.Text = "Access Code:";
                    trElavonPin.Visible = true;
                    lblElavonPin.Text = "Secure Hash Secret:";
                    break;
                case "AUTHORIZE.NET":
                    {
                        // lbl1 and lbl2 relabel the shared MerchantID and RegKey rows per gateway.
                        // The stored keys stay MerchantID and RegKey whatever the label says.
                        lbl1.Text = "API Login:";
                        lbl2.Text = "TransactionKey:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        trAuthCIM1.Visible = trAuthCIM2.Visible = true;
                        // CIM settings are reloaded from saved settings only for AUTHORIZE.NET,
                        // because the reset at the top clears them for every gateway.
                        chkAuthCIM.Checked = Convert.ToBoolean(Settings["AUTHORIZE.NET-CIM"]);
                        txtAuthCIMBGColor.Text = Convert.ToString(Settings["Auth-CIM-BGColor"]);
                        break;
                    }
                // Adds the hosted receipt-text row to the API login and transaction key rows.
                case "AUTHNETHOSTED":
                    {
                        lbl1.Text = "API Login:";
                        lbl2.Text = "TransactionKey:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        trAuthNetHostedReceiptText.Visible = true;
                        break;
                    }
                // These four codes share one layout, which adds the gateway URL row.
                case "AUTHNET-AIM-EMULATOR":
                case "EPROCESSING":
                case "PAYJUNCTION":
                case "REDFIN":
                    {
                        lbl1.Text = "API Login:";
                        lbl2.Text = "TransactionKey:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        lblNMIURL.Text = "Payment Gateway URL:";
                        trNMIGatewayURL.Visible = true;
                        break;
                    }
                case "BARCLAYCARDHOSTED":
                    {
                        lbl1.Text = "Client ID:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "BEANSTREAM":
                    {
                        lbl1.Text = "API Username:";
                        lbl2.Text = "API Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        lblNMIURL.Text = "Merchant ID:";
                        trNMIGatewayURL.Visible = true;
                        break;
                    }
                case "BLUEPAY":
                    {
                        lbl1.Text = "Account ID:";
                        lbl2.Text = "Secret Key:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                // CBOSSHOSTED shows no RegKey row, so lbl2 is left as it was.
                case "CBOSSHOSTED":
                    {
                        lbl1.Text = "Originator ID:";
                        trMerchantId.Visible = true;
                        lblNMIURL.Text = "Payment Page URL:";
                        trNMIGatewayURL.Visible = true;
                        lblAppID.Text = "Tokenization Service URL:";
                        trAppID.Visible = true;
                        break;
                    }
                case "COMMWEB":
                    {
                        lbl1.Text = "Merchant ID:";
                        lbl2.Text = "Access Code:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        lblAppID.Text = "Secure Hash:";
                        trAppID.Visible = true;
                        break;
                    }
                case "Cybersource":
                    {
                        lbl1.Text = "Merchant ID:";
                        lbl2.Text = "Transaction Key:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "DIBSHOSTED":
                    {
                        lbl1.Text = "MerchantID:";
                        trMerchantId.Visible = true;
                        break;
                    }
                // DPSHosted is the only case that shows the PxPay rows directly.
                case "DPSHosted":
                    {
                        trPxPayUserId.Visible = true;
                        trPxPayKey.Visible = true;
                        break;
                    }
                case "EXACT":
                    {
                        lbl1.Text = "ExactID (GatewayID):";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "ELAVON":
                    {
                        trElavonMerchantID.Visible = true;
                        trElavonUserID.Visible = true;
                        trElavonPin.Visible = true;
                        break;
                    }
                case "EWAY":
                case "EWAYRAPID":
                    {
                        trEway.Visible = true;
                        trFDRWSUid.Visible = true;
                        trFDRWSPwd.Visible = true;
                        break;
                    }
                case "FIRSTDATAE4WEBSERVICE":
                    {
                        lbl1.Text = "Gateway ID:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        lblElavonGatewayID.Text = "Key ID:";
                        trElavonGatewayID.Visible = true;
                        lblNMIURL.Text = "Hmac Key:";
                        trNMIGatewayURL.Visible = true;
                        // Only FIRSTDATAE4WEBSERVICE sets this box writable here. No other branch
                        // changes ReadOnly.
                        txtNMIGatewayURL.ReadOnly = false;
                        break;
                    }
                // FIRSTDATA shows the store number and the PEM upload row handled by
                // btnSavePemFile_Click.
                case "FIRSTDATA":
                    {
                        trStoreNumber.Visible = true;
                        trPemFile.Visible = true;
                        break;
                    }
                case "FIRSTDATAPAYPLUS":
                    {
                        trStoreNumber.Visible = true;
                        break;
                    }
                // FIRSTDATAWS shows its own user and password rows plus the PEM upload handled by
                // btnSavePemFileWS_Click.
                case "FIRSTDATAWS":
                    {
                        trFDRWSUid.Visible = true;
                        trFDRWSPwd.Visible = true;
                        trPemFileWS.Visible = true;
                        break;
                    }
                case "GOOGLECHECKOUT":
                    {
                        trGoogleMerchantId.Visible = true;
                        trGoogleMerchantKey.Visible = true;
                        tblPayPalCheckoutOption.Visible = false;
                        break;
                    }
                // INTERNETSECURE shows only the gateway ID row, whose value SaveGatewaySettings
                // maps to AppID.
                case "INTERNETSECURE":
                    {
                        trElavonGatewayID.Visible = true;
                        break;
                    }
                case "INNOVATIVE":
                    {
                        lbl1.Text = "UserName:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "MANUAL":
                    {
                        // MANUAL shows no credential rows. These lines repeat the reset done
                        // above.
                        trMerchantId.Visible = false;
                        trRegKey.Visible = false;
                        break;
                    }
                case "MERCHANTESOLUTIONS":
                    {
                        lbl1.Text = "Profile ID:";
                        lbl2.Text = "Profile Key:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "MONERISDIRECT":
                    {
                        lbl1.Text = "Host:";
                        lbl2.Text = "Store ID:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        trNMIGatewayURL.Visible = true;
                        lblNMIURL.Text = "API Token:";
                        break;
                    }
                case "MONERISHOSTED":
                    {
                        lbl1.Text = "Store ID:";
                        lbl2.Text = "HPP Key:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "MYGATE":
                case "MYGATEVIRTUAL":
                    {
                        lbl1.Text = "MerchantID:";
                        lbl2.Text = "ApplicationID:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                // These add the gateway ID row to the MYGATE layout. SaveGatewaySettings maps that
                // row to AppID.
                case "MYGATEENTERPRISE":
                case "MYGATEENTERPRISE3DSECURE":
                    {
                        lbl1.Text = "MerchantID:";
                        lbl2.Text = "ApplicationID:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        trElavonGatewayID.Visible = true;
                        break;
                    }
                case "NETAXEPTHOSTED":
                    {
                        lbl1.Text = "MerchantID:";
                        lbl2.Text = "Token:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "NMI":
                    {
                        lbl1.Text = "Merchant ID:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        trNMIGatewayURL.Visible = true;
                        break;
                    }
                case "NPPHOSTED":
                    {
                        lbl1.Text = "NPP UserID:";
                        lbl2.Text = "NPP Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        trNMIGatewayURL.Visible = true;
                        lblNMIURL.Text = "NPP URL:";
                        break;
                    }
                case "PAYFAST":
                    {
                        lbl1.Text = "Merchant ID:";
                        lbl2.Text = "Merchant Key:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "PAYMEX":
                    {
                        lbl1.Text = "Business ID:";
                        trMerchantId.Visible = true;
                        break;
                    }
                // PAYPALADAPTIVE shows the three credential rows plus the shared MerchantID and
                // RegKey rows, relabelled.
                case "PAYPALADAPTIVE":
                    {
                        trPayPalUserName.Visible = true;
                        trPayPalPassword.Visible = true;
                        trPayPalSignature.Visible = true;
                        trMerchantId.Visible = true;
                        lbl1.Text = "ApplicationID:";
                        trRegKey.Visible = true;
                        lbl2.Text = "PayPal Email:";
                        break;
                    }
                case "PAYPALEXPRESS":
                case "PAYPAL":
                    {
                        trPayPalUserName.Visible = true;
                        trPayPalPassword.Visible = true;
                        trPayPalSignature.Visible = true;
                        break;
                    }
                case "PAYPALPRO":
                    {
                        trPPPMerchantLogin.Visible = true;
                        trPPPPartner.Visible = true;
                        trPPPPassword.Visible = true;
                        trPPPUser.Visible = true;
                        break;
                    }
                // PAYPALSTD hides the checkout option table and shows the merchant ID and logo URL
                // rows.
                case "PAYPALSTD":
                    {
                        lbl1.Text = "Merchant ID:";
                        trMerchantId.Visible = true;
                        trPPLogoURL.Visible = true;
                        tblPayPalCheckoutOption.Visible = false;
                        break;
                    }
                case "PAYTRACE":
                    {
                        lbl1.Text = "UserName:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                // PAYWAYHOSTED uses five shared rows: MerchantID, RegKey, NMIGatewayURL, AppID and
                // application name.
                case "PAYWAYHOSTED":
                    {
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
                    }
                // QUICKBOOK shows neither the MerchantID nor the RegKey row. Its connection ticket
                // is saved under RegKey.
                case "QUICKBOOK":
                    {
                        trAppID.Visible = true;
                        trApplicationName.Visible = true;
                        trConnectionTicket.Visible = true;
                        break;
                    }
                case "REALTORHOSTED":
                    {
                        lbl1.Text = "UserID:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        lblNMIURL.Text = "AssociationID:";
                        trNMIGatewayURL.Visible = true;
                        lblAppID.Text = "MemberID:";
                        trAppID.Visible = true;
                        break;
                    }
                case "SAGE":
                    {
                        lbl1.Text = "Merchant ID:";
                        lbl2.Text = "Key:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "SAGEPAYHOSTED":
                    {
                        lbl1.Text = "Vendor:";
                        lbl2.Text = "EncryptionKey:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "SAGEPAYDIRECT":
                case "SAGEPAYDIRECT3DSECURE":
                    {
                        lbl1.Text = "Vendor:";
                        trMerchantId.Visible = true;
                        break;
                    }
                case "SECUREPAYAUSTRALIA":
                    {
                        lbl1.Text = "Merchant ID:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "SETCOMHOSTED":
                    {
                        lbl1.Text = "CO_ID:";
                        lbl2.Text = "OUTLET:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        trNMIGatewayURL.Visible = true;
                        lblNMIURL.Text = "Consistent Key:";
                        break;
                    }
                case "SKIPJACK":
                case "SKIPJACKAP":
                    {
                        lbl1.Text = "HTML Serial Number:";
                        lbl2.Text = "Developer Serial Number:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "SPANISHCONFEDERATION":
                    {
                        lbl1.Text = "Merchant ID:";
                        trMerchantId.Visible = true;
                        lbl2.Text = "Acquirer BIN:";
                        trRegKey.Visible = true;
                        lblAppID.Text = "Terminal ID:";
                        trAppID.Visible = true;
                        lblAppLogin.Text = "Encryption Key:";
                        trApplicationName.Visible = true;
                        break;
                    }
                case "SQUAREHOSTED":
                    {
                        lbl1.Text = "Merchant Email:";
                        trMerchantId.Visible = true;
                        lbl2.Text = "Access Token:";
                        trRegKey.Visible = true;
                        lblAppID.Text = "Location ID (Recommended - If not provided 1st ID will be used):";
                        trAppID.Visible = true;
                        break;
                    }
                case "STRIPECHECKOUT":
                    {
                        lbl1.Text = "Publishable Key:";
                        lbl2.Text = "Secret Key:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "USAEPAY":
                    {
                        lbl1.Text = "Source Key:";
                        lbl2.Text = "Pin:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "UGSPAY":
                    {
                        lbl1.Text = "Website ID:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
                case "WEBSERVICE":
                case "CUSTOMHOSTEDGATEWAY":
                    {
                        lbl1.Text = "Merchant ID:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        trNMIGatewayURL.Visible = true;
                        lblNMIURL.Text = "URL:";
                        break;
                    }
                case "WORLDPAYHOSTED":
                    {
                        lbl1.Text = "Install ID:";
                        lbl2.Text = "Password:";
                        trMerchantId.Visible = true;
                        break;
                    }
                case "WORLDPAYDIRECT":
                    {
                        lbl1.Text = "Install ID:";
                        trMerchantId.Visible = true;
                        lbl2.Text = "Username:";
                        trRegKey.Visible = true;
                        lblNMIURL.Text = "XML password:";
                        trNMIGatewayURL.Visible = true;
                        break;
                    }
                // Unknown or empty gateway values fall back to the generic Merchant ID and RegKey
                // layout.
                default:
                    {
                        lbl1.Text = "Merchant ID:";
                        lbl2.Text = "RegKey:";
                        trMerchantId.Visible = true;
                        trRegKey.Visible = true;
                        break;
                    }
            }

            // A notification URL is shown only for these five gateways. Its query string carries
            // the gateway code and follows the test-mode checkbox at the moment SetGateway runs.
            if (
                gateway == "AUTHORIZE.NET" ||
                gateway == "AUTHNETHOSTED" ||
                gateway == "GOOGLECHECKOUT" ||
                gateway == "PAYPALSTD" ||
                gateway == "BARCLAYCARDHOSTED")
            {
                trIPN.Visible = true;
                // The label shows the URL the gateway must be given for notifications back to this
                // module.
                lblNotificationURL.Text = GetNotificationUrl(gateway, chkTestMode.Checked);
            }
        }

        //toggle BillingTerms
        protected void chkShowBillingTerms_CheckedChanged(object sender, EventArgs e)
        {
            ShowBillingTerms();
        }

        private void ShowBillingTerms()
        {
            // Only the checkbox handler calls this. On a first load the row's visibility is
            // whatever the markup gives it.
            trBillingTerms.Visible = chkShowBillingTerms.Checked;
        }

        //toggle PayPalCheckout
        protected void chkShowPPCheckout_CheckedChanged(object sender, EventArgs e)
        {
            ShowPPCheckout();
        }
        private void ShowPPCheckout()
        {
            // All seven checkout-option rows, notification URL included, follow the one checkbox.
            trHidePyPlBilling.Visible =
            trShowPPMerchantEmail.Visible =
            trShowPPLogoURL.Visible =
            trShowPPUsername.Visible =
            trShowPPPassword.Visible =
            trShowPPSignature.Visible =
            trShowPPNotificationUrl.Visible = chkShowPPCheckout.Checked;
        }

        //toggle Billing Options
        protected void chkShowBillingOption_CheckedChanged(object sender, EventArgs e)
        {
            ShowBillingOptions();
        }

        private void ShowBillingOptions()
        {
            // All three pay-in-full rows follow the billing-option checkbox.
            trPayInFullDiscPct.Visible = chkShowBillingOption.Checked;
            trPayInFullDiscDeadline.Visible = chkShowBillingOption.Checked;
            trPayInFullNow.Visible = chkShowBillingOption.Checked;
        }

        //Uploads PEM file to server. This is needed for the 1st data gateway besides Payment Gateways
        protected void btnSavePemFile_Click(object sender, EventArgs e)
        {
            // Does nothing unless a file was posted and its name ends in .pem.
            if (fuPemFile.HasFile && IsPemFile(fuPemFile.FileName))
            {
                // Server.MapPath("./") resolves relative to the current request path, so the file
                // lands in that physical folder.
                string startPath = Server.MapPath("./");
                // Only the file name part is kept, and the file is saved in the folder that "./"
                // maps to for this control. The PemFile setting records that name.
                string pemFileName = Path.GetFileName(fuPemFile.FileName);
                // FileUpload.SaveAs replaces a file of the same name.
                fuPemFile.SaveAs(startPath + pemFileName);
                new ModuleController().UpdateTabModuleSetting(TabModuleId, "PemFile", pemFileName);
                lblPemMsg.Text = "PEM File Saved";
            }
        }

        protected void btnSavePemFileWS_Click(object sender, EventArgs e)
        {
            if (fuPemFileWS.HasFile && IsPemFile(fuPemFileWS.FileName))
            {
                string startPath = Server.MapPath("./");
                // Same as the FIRSTDATA upload, stored under the PemFileWS key.
                string pemFileName = Path.GetFileName(fuPemFileWS.FileName);
                fuPemFileWS.SaveAs(startPath + pemFileName);
                new ModuleController().UpdateTabModuleSetting(TabModuleId, "PemFileWS", pemFileName);
                lblPemMsgWS.Text = "PEM File Saved";
            }
        }

        //Gava Gift Card checkbox listener
        protected void chkEnableGava_CheckedChanged(object sender, EventArgs e)
        {
            trGavaToken.Visible = chkEnableGava.Checked;
            // The Gava checkbox toggles both the token and membership-length rows. On load only
            // the token row follows it.
            trMembershipLength.Visible = chkEnableGava.Checked;
        }

        /// <summary>
        /// Returns EditUrl for the control key. If the result has no "http" anywhere in it, it is
        /// made absolute with the http scheme plus SERVER_NAME and SERVER_PORT from the request.
        /// The port is always written, even when it is the default.
        /// </summary>
        private string GetAbsoluteUrl(string controlKey)
        {
            string url = EditUrl(controlKey);

            if (!url.Contains("http"))
            {
                return String.Format("http://{0}:{1}{2}", Request["SERVER_NAME"], Request["SERVER_PORT"], url);
            }
            else
                return url;
        }
        /// <summary>
        /// Builds the notification URL from the IPN control key, with the gateway code as the
        /// Gateway query value.
        /// </summary>
        private string GetNotificationUrl(string gateway, bool testMode)
        {
            if (testMode)
            {
                // In test mode the URL gains "&test=1". For example, PAYPALSTD gives
                // "…?Gateway=PAYPALSTD&test=1".
                return GetAbsoluteUrl("IPN") + "?Gateway=" + gateway + "&test=1";
            }
            return GetAbsoluteUrl("IPN") + "?Gateway=" + gateway;
        }

        //cancel button
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves without saving, so nothing edited on the page is written.
            Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }

        #region hyper links
        protected void btnManageEmailTemplates_Click(object sender, EventArgs e)
        {
            // Goes to the email template editor without saving. lbManageEmailTempltes_Click saves
            // first.
            Response.Redirect(base.EditUrl("EmailTemplate"));
        }
        protected void btnManageProducts_Click(object sender, EventArgs e)
        {
            // Goes to the product manager without saving.
            Response.Redirect(base.EditUrl("ManageProducts"));
        }
        /// <summary>
        /// Settings are saved before leaving for the email templates, so edits on this page are not
        /// lost.
        /// </summary>
        protected void lbManageEmailTempltes_Click(object sender, EventArgs e)
        {
            // UpdateSettings catches its own exceptions, so the redirect happens even when the
            // save failed.
            UpdateSettings();
            Response.Redirect(base.EditUrl("EmailTemplate"));
        }
        #endregion

        /// <summary>
        /// Returns false for a missing key, a null value or any text bool.TryParse rejects, so a
        /// malformed setting reads as unchecked rather than throwing.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool value = false;
            // An empty key skips the lookup and returns false.
            if (!string.IsNullOrEmpty(key))
            {
                if (Settings[key] != null)
                {
                    bool.TryParse(Settings[key].ToString(), out value);
                }
            }

            return value;
        }

        protected void chkEnableZendesk_CheckedChanged(object sender, EventArgs e)
        {
            trZendeskBaseUrl.Visible =
            trZendeskUsername.Visible =
            trZendeskApiToken.Visible = chkEnableZendesk.Checked;
        }

        /// <summary>
        /// Not saving cards forces gateway recurring on and locks the box. Otherwise the saved
        /// value applies, and the default with nothing saved is checked.
        /// </summary>
        private void ToggleGatewayRecurring()
        {
            if (chkDoNotSaveCC.Checked)
            {
                chkUseGatewayRecurring.Enabled = false;
                chkUseGatewayRecurring.Checked = true;
                return;
            }
            chkUseGatewayRecurring.Enabled = true;
            // A saved value other than "True" or "False" throws here. During LoadSettings, that
            // ends the load through its catch.
            if (Settings["UseGatewayRecurring"] != null)
            {
                chkUseGatewayRecurring.Checked = Convert.ToBoolean(Settings["UseGatewayRecurring"].ToString());
                return;
            }

            //return default checkbox value (Checked)
            chkUseGatewayRecurring.Checked = true;
        }

        protected void chkDoNotSaveCC_CheckedChanged(object sender, EventArgs e)
        {
            // Re-evaluates the recurring box each time the do-not-save option changes. Unticking
            // DoNotSaveCC restores the saved value, or the checked default when none is saved.
            ToggleGatewayRecurring();
        }

        /// <summary>
        /// Appends one row with a label and a checkbox for a checkout-complete hook. The checkbox
        /// ID uses the row count before this row is added, so rows are numbered 0, 1, 2 in the
        /// order BindOnCheckoutComplete adds them.
        /// </summary>
        private void AddOnCheckoutCompleteRow(FormBuilder.API.CustomControl customControl)
        {
            //Create checkbox
            var cb = new CheckBox
            {
                ID = $"chkOnCheckoutComplete_{tblOnCheckoutComplete.Rows.Count}",
                ClientIDMode = ClientIDMode.Static,
                Checked = customControl.Enabled
            };
            // The TypeName travels on the checkbox as an attribute so the Save loop can recover it
            // without re-reading the description files.
            cb.Attributes.Add("data-type-name", customControl.TypeName);

            //Create the label
            var label = (DotNetNuke.UI.UserControls.LabelControl)LoadControl("~/controls/LabelControl.ascx");
            // The label gets the same index suffix as its checkbox.
            label.ID = $"lblOnCheckoutComplete_{tblOnCheckoutComplete.Rows.Count}";
            label.ClientIDMode = ClientIDMode.Static;
            // ControlTitle supplies both the label text and its help text.
            label.Text = customControl.ControlTitle;
            label.HelpText = $"Enable OnCheckoutComplete event for \"{customControl.ControlTitle}\"";

            //Create the container for the label
            var cell = new HtmlTableCell();
            // The label cell takes a fifth of the row width, with padding before the checkbox
            // cell.
            cell.Width = "20%";
            cell.Style["padding-right"] = "15px";
            cell.Controls.Add(label);

            //Create the container for the checkbox
            var innerCell = new HtmlTableCell();
            innerCell.Controls.Add(cb);

            //Create the row
            var row = new HtmlTableRow();

            //Add the cells to the row
            row.Cells.Add(cell);
            row.Cells.Add(innerCell);

            //Add the row to the table
            tblOnCheckoutComplete.Rows.Add(row);
        }

        /// <summary>
        /// Rebuilds the checkout-complete table from the description files under
        /// ~/Controls/ValvilioRegPro/CustomControls/. When that folder does not exist, the table
        /// gets no rows and a save stores an empty hook list.
        /// </summary>
        private void BindOnCheckoutComplete()
        {
            var directory = HttpContext.Current.Server.MapPath("~/Controls/ValvilioRegPro/CustomControls/");
            if (Directory.Exists(directory))
            {
                // An absent setting becomes an empty string, and RemoveEmptyEntries turns it into
                // an empty array, so no control starts enabled. Stray "~" separators such as
                // "A~~B" produce no blank names.
                var listOfTypeNames = Convert.ToString(Settings["OnCheckoutCompleteTypeNames"])
                    .Split(new[] { "~" }, StringSplitOptions.RemoveEmptyEntries);
                
                //Deserializer
                var descriptionSerializer = new XmlSerializer(typeof(List<FormBuilder.API.CustomControl>), new XmlRootAttribute("CustomControls"));

                // Rows follow the order in which subfolders are enumerated, then the order of
                // controls within each description file. The Save loop and the posted-form lookup
                // both rely on that order staying the same between requests.
                foreach (var newDirectory in Directory.EnumerateDirectories(directory))
                {
                    var directoryName = new DirectoryInfo(newDirectory).Name;
                    // Each subfolder under CustomControls may hold Xml\Description.xml, whose root
                    // element must be CustomControls. Folders without that file are ignored.
                    var descriptionXml = newDirectory + "\\Xml\\Description.xml";
                    if (File.Exists(descriptionXml))
                    {
                        // The file is opened read-only and closed by the using block after
                        // deserialization.
                        using (var fileStream = new FileStream(descriptionXml, FileMode.Open, FileAccess.Read))
                        {
                            // Each file deserializes to a list of controls, so one folder can add
                            // several rows.
                            var customControls = (List<FormBuilder.API.CustomControl>)descriptionSerializer.Deserialize(fileStream);
                            foreach (var customControl in customControls)
                            {
                                // Only active controls without a RazorFilePath are offered as
                                // checkout-complete hooks. Razor-based controls are skipped
                                // entirely.
                                if (customControl.Active && string.IsNullOrEmpty(customControl.RazorFilePath))
                                {
                                    // DirectoryName is set on the object. The row built below uses
                                    // only Enabled, TypeName and ControlTitle.
                                    customControl.DirectoryName = directoryName;
                                    if(!Page.IsPostBack)
                                    {
                                        // On a first load, a control counts as enabled when its
                                        // TypeName appears in the saved "~"-separated list. For
                                        // example, "A~B" enables only controls whose TypeName is A
                                        // or B.
                                        customControl.Enabled = Array.IndexOf(listOfTypeNames, customControl.TypeName) > -1;
                                    }
                                    else
                                    {
                                        // On a postback the checked state is taken straight from
                                        // the posted form, under the ID this row is about to get.
                                        // That ID is chkOnCheckoutComplete_ plus the current row
                                        // count. It only finds the right value if directories and
                                        // controls are enumerated in the same order as on the
                                        // request that rendered the page.
                                        customControl.Enabled = Convert.ToBoolean(Request.Form[$"chkOnCheckoutComplete_{tblOnCheckoutComplete.Rows.Count}"]);
                                    }
                                    // The row index is taken at this call, so the posted-value
                                    // lookup above and the new checkbox ID use the same number.
                                    AddOnCheckoutCompleteRow(customControl);
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Single-page checkout and no-checkout exclude each other. Turning single page on clears
        /// and disables no-checkout.
        /// </summary>
        protected void chkSinglePageCheckout_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled is the inverse of single-page checkout, so turning single page off enables
            // no-checkout again but leaves it unchecked.
            chkNoCheckout.Enabled = !chkSinglePageCheckout.Checked;
            if (chkSinglePageCheckout.Checked)
            {
                chkNoCheckout.Checked = false;
            }
        }
    }
}
