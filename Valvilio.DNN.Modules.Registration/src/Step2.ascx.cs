/*
 * Runs the second checkout step of a registration purchase. It shows the cart summary and billing
 * choices, a billing address form and a list of payment methods, then turns the posted choice into
 * billing data in session. From there it moves on to the Confirm control or to a WorldPay 3-D
 * Secure bank page. Page_Load binds everything on the first request and, on later postbacks,
 * rebinds only what the triggering control needs. The chosen payment method is kept in ViewState
 * and fed back into BindPaymentMethods, which calls SetPayMethodBoxes to show the matching input
 * panels. Data passes between steps through session keys such as RegCart, RegCustomerInfo,
 * RegCartConfirm and RegBillingAccountInfo.
 */
using System;
using System.Collections.Generic;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Services.Localization;
using System.Globalization;
using System.Net;
using System.IO;
using System.Text;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valvilio.DNN.Modules.BillingMgr;
using Valvilio.Modules.Common;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class Step2 : RegistrationModuleBase
    {
        DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
        /// <summary>
        /// Shared data-access object; it supplies registration settings, customers, wallets,
        /// countries and states to the binding methods below.
        /// </summary>
        RegistrationController rc = new RegistrationController();
        private MyRegToolBox regToolBox = new MyRegToolBox();
        /// <summary>
        /// Used for currency-code mapping in the WorldPay lookup and for decrypting stored wallet
        /// account numbers.
        /// </summary>
        private BillingMgr.GatewayHelper gwHelper = new BillingMgr.GatewayHelper();
        private string myState;

        /// <summary>
        /// When set, Page_Load performs the full first-load binding even on a postback.
        /// </summary>
        public bool PopulateData { get; set; }

        /// <summary>
        /// When true, Page_Load hides both payment-info tables.
        /// </summary>
        protected bool SinglePageCheckout => GetSettingsValue("SinglePageCheckout");

        /// <summary>
        /// A missing ProductLayout setting counts as SingleProduct, so the back button is hidden
        /// whenever single-page checkout is on and the layout is anything other than
        /// MultiProductGrid.
        /// </summary>
        protected bool NoBackButton =>
            SinglePageCheckout && Convert.ToString(Settings["ProductLayout"] ?? "SingleProduct") != "MultiProductGrid";

        protected string AuthCIMLoadingGif => ResolveUrl("~/DesktopModules/EvvaRio/Images/loading.gif");

        /// <summary>
        /// Set only by ShowAuthCIMIFrame, and only after the gateway returns a non-blank
        /// hosted-form token.
        /// </summary>
        protected string AuthCIMToken { get; set; }

        /// <summary>
        /// Built by ShowAuthCIMIFrame from the test-mode flag and the add-or-edit action, so it
        /// points at either the test or the live Authorize.Net host.
        /// </summary>
        protected string AuthCIMUrl { get; set; }

        /// <summary>
        /// Holds the stored payment id that ShowAuthCIMIFrame takes from the text after the last
        /// dash of an edit value, for example "AuthCIM-CreditCard-123" gives "123".
        /// </summary>
        protected string AuthCIMPayID { get; set; }

        /// <summary>
        /// Kept in ViewState so the selected payment-method value survives postbacks. An absent
        /// entry reads as an empty string, which lets BindPaymentMethods fall back to the first
        /// available method.
        /// </summary>
        protected string RebindPaymentMethods
        {
            get => Convert.ToString(ViewState["RebindPaymentMethods"] ?? "");
            set => ViewState["RebindPaymentMethods"] = value;
        }

        /// <summary>
        /// The bank-account form gets the taller frame: both "AuthCIM-eCheck" and
        /// "AuthCIM-eCheck-55" give 510, and every other value, including an empty one, gives 480.
        /// </summary>
        protected int AuthCIMIFrameHeight => RebindPaymentMethods.StartsWith("AuthCIM-eCheck") ? 510 : 480;

        protected CreditCardType[] AcceptedCreditCards
        {
            // Rebuilt on every read. BindPaymentMethods reads it once for each card logo, and the
            // card-number check in SubmitPayment reads it too.
            get
            {
                // Used as-is when the AcceptedCreditCards setting is absent.
                var cards = new[] {CreditCardType.Visa, CreditCardType.MasterCard, CreditCardType.Amex, CreditCardType.Discover};
                if (Settings["AcceptedCreditCards"] != null)
                {
                    // The setting is a comma-separated list of enum names, such as "Visa,Amex".
                    // Any entry that is not a CreditCardType name, including an empty entry, makes
                    // Enum.Parse throw.
                    cards = Settings["AcceptedCreditCards"].ToString().Split(',')
                        .Select(c => (CreditCardType) Enum.Parse(typeof(CreditCardType), c))
                        .ToArray();
                }
                return cards;
            }
        }

        /// <summary>
        /// Joins the accepted card names back into a comma-separated string, for example
        /// "Visa,MasterCard".
        /// </summary>
        protected string AcceptedCreditCardsString => string.Join(",", AcceptedCreditCards.Select(c => c.ToString()));

        protected void Page_Init(object sender, EventArgs e)
        {
            // Registers the dialog script at one step above the default priority, so it is ordered
            // after scripts registered at the default priority.
            DotNetNuke.Web.Client.ClientResourceManagement.ClientResourceManager.RegisterScript(Page, "DesktopModules/ValvilioCommon/js/scDialog.js", DotNetNuke.Web.Client.FileOrder.Js.DefaultPriority + 1);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Subscribed on every request, so LoadCompleted fires once per request after the whole
            // page has loaded.
            Page.LoadComplete += Page_LoadComplete;

            // If using UpdatePanels, don't prevent button from causing a PostBack
            ScriptManager sm = ScriptManager.GetCurrent(this.Page);
            // GetCurrent returns null when the page has no ScriptManager; registration is skipped
            // in that case.
            if (sm != null)
            {
                sm.RegisterPostBackControl(this.btnSubmit);
            }

            // WorldPayDirect3DSecureLookup sets this flag before posting the shopper to the card
            // issuer. When the bank posts back to this control, the flag tells Page_Load to
            // consume the result.
            if (Session["BankHosted_Redirect"] != null)
            {
                switch (Session["BankHosted_Redirect"].ToString())
                {
                     // The SagePay flag is only cleared here; no return data is read.
                     case "SagePayDirect3DSecure":
                        Session.Remove("BankHosted_Redirect");
                        break;
                         case "WorldPayDirect3DSecure":
                             Session.Remove("BankHosted_Redirect");
                             // Removing the flag first means a later request to this page does not
                             // replay the WorldPay return. The handler then redirects to Confirm.
                             HandleWorldPay3DSecureReturn();
                             break;
                 }
            }

            // The order matters: BindCountry must fill ddlCountry before BindUserInfo selects a
            // country in it and calls BindState. BindData redirects to Step1 when no cart is in
            // session, so nothing after it runs in that case.
            if (!Page.IsPostBack || PopulateData)
            {
                BindData();
                BindCountry();
                BindYear();
                DisplayWallet();

                BindUserInfo();
                // Uses the value stored in ViewState. On a first load this is empty, so the first
                // available method becomes selected.
                BindPaymentMethods(RebindPaymentMethods);
                if (GetSettingsValue("ShowBillingTerms"))
                {
                    dvBillingTerms.Visible = true;
                    // Only the billing-terms text is taken from the module's registration
                    // settings; if none exist, the label keeps its markup text.
                    RegSettingsInfo sinfo = rc.GetRegSettings(TabModuleId, PortalId);
                    if (sinfo != null)
                        lblBillingTerms2.Text = sinfo.BillingTerms;
                }
                if (SinglePageCheckout)
                {
                    tblPaymentInfo1.Visible = tblPaymentInfo2.Visible = false;
                }

                if (NoBackButton)
                {
                    liCancel.Style.Add(HtmlTextWriterStyle.Display, "none");
                }
            }
            else
            {
                // Cleared on each postback so the no-payment warning shows only when the current
                // submit sets it again.
                trNoPaymentSelected.Visible = false;  
                // __EVENTTARGET holds the name of the control that raised the postback. It is
                // compared by exact string to decide which parts need rebinding.
                string eventTarget = Request.Form["__EVENTTARGET"] ?? string.Empty;
                // Changing the product or applying a coupon changes the cart's price, so the price
                // labels are rebuilt.
                if (Array.Find(new[] { "ddlProducts", "rblProducts", "btnApplyCoupon" }, x => x == eventTarget) != null)
                {
                    BindData();
                }
                else if (eventTarget == "rblPaymentMethods")
                {
                    // The radio list passes the chosen method's value, such as "CreditCard" or
                    // "AuthCIM-eCheck-42", as the event argument. It is stored so that the rebind
                    // below and later postbacks keep the choice.
                    RebindPaymentMethods = Request.Form["__EVENTARGUMENT"];
                }
                // The payment-method repeater is rebuilt on every postback from the stored choice,
                // which also reapplies the matching panel visibility.
                BindPaymentMethods(RebindPaymentMethods);
            }
        }

        /// <summary>
        /// Starts with an empty delegate, so raising the event needs no null check even when there
        /// are no subscribers.
        /// </summary>
        public event Action LoadCompleted = delegate { };

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            LoadCompleted();
        }

        /// <summary>
        /// Fills the billing address form. An address already entered in this session takes
        /// priority, then the saved customer record for the logged-in username, then an empty
        /// record.
        /// </summary>
        public void BindUserInfo()
        {
            RegCustomerInfo tInfo = (RegCustomerInfo)Session["RegCustomerInfo"];
            
            if (tInfo == null)
            {
                tInfo = rc.GetCustomer(this.UserInfo.Username);
                if (tInfo == null)
                {
                    tInfo = new RegCustomerInfo();
                }
            }

            // With an empty record, the name box gets a single space.
            txtName.Text = tInfo.FirstName + " " + tInfo.LastName;
            txtAddress1.Text = tInfo.Address1;
            txtAddress2.Text = tInfo.Address2;
            txtCity.Text = tInfo.City;
            txtZip.Text = tInfo.Zip;
            // Defaults to US when the customer has no country. If the country code is missing from
            // the list, nothing is selected and BindState falls back to the US states.
            string country = "US";
            if (!string.IsNullOrEmpty(tInfo.Country))
            {
                country = tInfo.Country;
            }
            ddlCountry.ClearSelection();
            if (ddlCountry.Items.FindByValue(country) != null)
            {
                ddlCountry.Items.FindByValue(country).Selected = true;
            }
            // The state list must be rebuilt for the newly selected country before the customer's
            // state can be found in it.
            BindState();
            // Only US and CA take the state from the dropdown. Every other country uses the
            // free-text box, matching how SubmitPayment reads the state back.
            if (country == "US" || country == "CA")
            {
                ddlState.ClearSelection();
                if (ddlState.Items.FindByValue(tInfo.State) != null)
                {
                    ddlState.Items.FindByValue(tInfo.State).Selected = true;
                }
            }
            else
            {
                txtState.Text = tInfo.State;
            }
        }

        #region Helper
        /// <summary>
        /// Fills the price, item, recurring-schedule, deposit and discount labels from the session
        /// cart. It also sets the cart's Price to its Step2Price, which later steps use.
        /// </summary>
        private void BindData()
        {
            RegProductsInfo regCart = (RegProductsInfo)Session["RegCart"];
            if (regCart == null)
            {
                // Response.Redirect ends the response by default, so the null cart is never
                // dereferenced below.
                Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(string.Empty, "ctlname=Step1"));
            }

            bool siteDisplayBillOption = false;
            // A missing or unparsable ShowBillingOption setting leaves the pay-in-full or
            // recurring choice hidden.
            if (this.Settings["ShowBillingOption"] != null)
                bool.TryParse(Settings["ShowBillingOption"].ToString(), out siteDisplayBillOption);

            trBillingOption.Visible = siteDisplayBillOption;
            

            // Writes Step2Price into the session cart's Price, so StripeCheckout's Amount and the
            // confirm step see the step-2 price.
            decimal pricing = regCart.Price = regCart.Step2Price;

            //// POPULATE PAY IN FULL DISCOUNT PRICE
            decimal payInFullPrice = pricing;
            // An invoice amount in session overrides every discount. If it does not parse,
            // TryParse sets the price to zero. The string "NotSet" means no invoice amount is
            // present.
            if (Session["InvoiceAmount"] != null && Session["InvoiceAmount"].ToString() != "NotSet")
            {
                Decimal.TryParse(Session["InvoiceAmount"].ToString(), out payInFullPrice);
            }
            else if (trBillingOption.Visible)
            {
                // The discount is only worked out when the billing-option row is shown. Otherwise
                // the displayed price stays at Step2Price.
                PayInFullInfo payInFullInfo = GetPayInFullDiscountDesc(regCart);

                payInFullPrice = payInFullInfo.PayInFullPrice;
                if (!string.IsNullOrEmpty(payInFullInfo.PayInFullDesc))
                {
                    lblPayInFullDesc.Visible = true;
                    lblPayInFullDesc.Text = payInFullInfo.PayInFullDesc;
                }
            }

            // Both labels get the pay-in-full price. rblBillingOption_SelectedIndexChanged later
            // copies lblPrice2 back into lblPrice when PayNow is chosen, or replaces lblPrice with
            // the undiscounted Step2Price for the recurring choice.
            lblPrice.Text = lblPrice2.Text = payInFullPrice.ToString("C", GetMyCurrency());
            lblQuantity.Text = regCart.Quantity.ToString();
            lblItem.Text = regCart.ProductName;

            // When a category name exists, it is prefixed to the product name, for example
            // category "Adult" and product "Season Pass" show as "Adult Season Pass".
            if (GetSettingsValue("ShowCategory"))
            {
                var catController = new CategoryController();
                var work = catController.GetCategory(regCart.CategoryID);
                if (work != null && !string.IsNullOrEmpty(work.CategoryName))
                {
                    lblItem.Text = work.CategoryName + " " + regCart.ProductName;
                }
            }

            // Used as the default first-billing date, and as the base from which GetLastRecurDate
            // works out the final payment date.
            DateTime recurDate = DateTime.Now;
            if (regCart.Recurring)
            {
                if (regCart.RecurAmount > 0)
                {
                    // StartXDays adds the cart's RecurringStartDate as a count of business days.
                    // PreDefined takes a fixed date from the cart and stores its year in session.
                    // Any other setup keeps today.
                    switch (regCart.RecurStartDateSetup)
                    {
                        case "StartNow":
                            recurDate = DateTime.Now;
                            break;
                        case "StartXDays":
                            recurDate = Valvilio.Modules.Common.ValvilioSubscription.AddBusinessDays(DateTime.Now,
                                Convert.ToInt32(regCart.RecurringStartDate));
                            break;
                        case "PreDefined":
                            recurDate = regCart.GetRecurStartDate();
                            Session["RecurStartYear"] = recurDate.Year;
                            break;
                    }

                    // Under moderated invoices, no concrete date is shown; a localized
                    // pending-date text is used instead.
                    if (Convert.ToString(Settings["Moderate"]) == "ModerateInvoices")
                        lblRecurDate1.Text = Localization.GetString("lblPendingDate.Text", LocalResourceFile);
                    else
                        lblRecurDate1.Text = recurDate.ToShortDateString();
                    lblRecurAmt1.Text = regCart.RecurAmount.ToString("C", GetMyCurrency());
                    // The first recurring row only appears here when the cart is not a
                    // pay-in-full-now product.
                    if (!regCart.PayInFullNow)
                    {
                        trRecur1.Visible = true;
                    }

                    //// Renewal
                    if (regCart.RecurringOccurances == 9999)
                    {
                        trPrice.Visible = false;
                        trRecur1.Visible = true;
                        lblDueLabel.Text = Localization.GetString("FirstPaymentDueOn.Text", LocalResourceFile);
                    }
                }

                // The second recurring row and the interval text are only filled when more than
                // one payment is scheduled. For example, a monthly interval with 12 occurrences
                // shows "Monthly (12 times)".
                if (regCart.RecurringOccurances > 1)
                {
                    lblRecurAmt2.Text = lblRecurAmt1.Text;
                    if (Convert.ToString(Settings["Moderate"]) == "ModerateInvoices")
                        lblRecurDate2.Text = Localization.GetString("lblPendingDate.Text", LocalResourceFile);
                    else
                        lblRecurDate2.Text = regCart.GetLastRecurDate(recurDate).ToShortDateString();

                    lblRecurInterval.Text = regCart.SubscriptionInterval + " (" + regCart.RecurringOccurances + " times)";
                    // The localized rdbLater text takes the occurrence count as its {0} argument.
                    optRecur.Text = string.Format(Localization.GetString("rdbLater.Text", LocalResourceFile), regCart.RecurringOccurances);
                }

                //// Recurring deposit amount
                if (regCart.RecurDepositAmount > 0)
                {
                    lblDeposit.Text = regCart.RecurDepositAmount.ToString("C", GetMyCurrency());
                    lblDepositLabel.Text = Localization.GetString("Deposit.Text", LocalResourceFile);
                    // The deposit row starts visible only when the recurring choice is already
                    // selected. The billing-option handler toggles it later.
                    if (rblBillingOption.SelectedValue == "optRecur")
                    {
                        trDeposit.Visible = true;
                    }
                    if (regCart.RecurringOccurances == 9999)
                    {
                        trDeposit.Visible = true;
                        if (!string.IsNullOrEmpty(regCart.RecurMsg))
                        {
                            // For the 9999-occurrence case, the cart's own message, followed by a
                            // colon, replaces the standard deposit label.
                            lblDepositLabel.Text = regCart.RecurMsg + ":";
                        }
                    }
                }

            }

            // A description of one character or less is treated as absent.
            if (Session["DiscountDesc"] != null && Session["DiscountDesc"].ToString().Length > 1)
            {
                trDiscountDesc.Visible = true;
                lblDiscountDesc.Text = Session["DiscountDesc"].ToString();
            }

        }
        #endregion

        /// <summary>
        /// Switches the summary between paying the whole amount now and the recurring schedule. The
        /// PayNow side relies on lblPrice2 holding the pay-in-full price set by BindData. It
        /// requires RegCart in session.
        /// </summary>
        protected void rblBillingOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            var regCart = (RegProductsInfo)Session["RegCart"];
            if (rblBillingOption.SelectedValue == "PayNow")
            {
                lblPrice.Text = lblPrice2.Text;  //// Full Payment Amount
                lblPayInFullDesc.Visible = true;
                // Pay-in-full-now products show no further payment row. Other products keep the
                // first recurring row, relabelled as a plain due date.
                if (regCart.PayInFullNow)
                {
                    trRecur1.Visible = false;
                }
                else
                {
                    trRecur1.Visible = true;
                    lblDueLabel.Text = Localization.GetString("DueOn.Text", LocalResourceFile);

                }

                trRecur2.Visible = false;
                trDeposit.Visible = false;
                trRecurInterval.Visible = false;
                lblRecurAmt1.Visible = false;    //// Recurring amount
                lblPrice2.Visible = true;        //// PayNow prices
            }
            else
            {
                // For the recurring choice, the deposit row shows only when the cart defines a
                // deposit, and the price reverts to the undiscounted Step2Price.
                if (regCart.RecurDepositAmount > 0)
                {
                    trDeposit.Visible = true;
                }
                lblPayInFullDesc.Visible = false;
                lblPrice.Text = regCart.Step2Price.ToString("C", GetMyCurrency());
                lblDueLabel.Text = Localization.GetString("FirstPaymentDueOn.Text", LocalResourceFile);
                lblRecurAmt1.Visible = true;
                lblPrice2.Visible = false;
                trRecur1.Visible = true;
                trRecur2.Visible = true;
                trRecurInterval.Visible = true;
            }

        }

        /// <summary>
        /// Shows the saved-wallet dropdown only for signed-in users when ShowWallet is true. A
        /// CompanyRole in session lists the role's wallets instead of the user's own.
        /// </summary>
        public void DisplayWallet()
        {
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                if (GetSettingsValue("ShowWallet"))
                {
                    trWallet.Visible = true;
                    System.Data.DataSet ds;
                    if (Session["CompanyRole"] != null)
                        ds = rc.ListWalletByRole(Session["CompanyRole"].ToString(), PortalId);
                    else
                        ds = rc.ListWallet(UserInfo.Username, PortalId);

                    // Items show WalletName and carry the wallet ID, which
                    // ddlWalletOptions_SelectedIndexChanged converts to an int to load the wallet.
                    ddlWalletOptions.DataSource = ds;
                    ddlWalletOptions.DataTextField = "WalletName";
                    ddlWalletOptions.DataValueField = "ID";
                    ddlWalletOptions.DataBind();
                }
            }
        }

        /// <summary>
        /// PublishableKey through CustomerEmail are assigned only in the StripeCheckout branch of
        /// BindPaymentMethods; otherwise they keep their defaults.
        /// </summary>
        protected string PublishableKey { get; set; }

        protected string LocaleName { get; set; }

        protected string StoreName { get; set; }

        protected string ProductName { get; set; }

        protected decimal Amount { get; set; }

        protected string ISOCurrencySymbol { get; set; }

        protected string CustomerEmail { get; set; }

        /// <summary>
        /// Builds the payment-method radio list for the configured gateway and marks the entry
        /// whose Value equals payMethod as selected. If none matches, the first entry is selected.
        /// The chosen value is saved to ViewState and passed to SetPayMethodBoxes. Values are plain
        /// method names or, for Authorize.Net CIM, "AuthCIM-CreditCard" or "AuthCIM-eCheck" with an
        /// optional "-&lt;stored id&gt;" suffix that SubmitPayment and SetPayMethodBoxes parse.
        /// </summary>
        public void BindPaymentMethods(string payMethod = "")
        {
            var payMethods = new List<PayMethodInfo>();
            var payGateway = Convert.ToString(this.Settings["Gateway"]);
            var stripeCheckout = payGateway == "STRIPECHECKOUT";

            // Convert.ToBoolean returns false for a missing setting, so CIM mode needs both the
            // gateway name and an explicit true flag.
            if (payGateway == "AUTHORIZE.NET" && Convert.ToBoolean(Settings["AUTHORIZE.NET-CIM"]))
            {
                // With CIM, card and bank details are entered in the gateway's hosted frame, so
                // the local entry panels stay hidden.
                pnACH.Visible = pnCreditCard.Visible = false;
                var useTestMode = Convert.ToBoolean(Settings["TestMode"]);
                var gatewayLoginID = Convert.ToString(Settings["MerchantID"]);
                var gatewayTransactionKey = Convert.ToString(Settings["RegKey"]);
                // Requires a customer record in session; its Email is read below. The record is
                // written back to session after the profile lookup.
                var regCustomerInfo = (RegCustomerInfo)Session["RegCustomerInfo"];
                var custProfile = GatewayHelper.PopulateCustomerProfile(gatewayLoginID, gatewayTransactionKey,
                    useTestMode, regCustomerInfo, false);
                Session["RegCustomerInfo"] = regCustomerInfo;
                // Without an email, no CIM entries are added at all, and only the
                // gateway-independent methods further down can appear.
                if (!string.IsNullOrWhiteSpace(regCustomerInfo.Email))
                {
                    bool showCreditCard = Convert.ToBoolean(Settings["CreditCard"]);
                    bool showBankAcct = Convert.ToBoolean(Settings["ACHChecking"]) || Convert.ToBoolean(Settings["ACHSavings"]);
                    if (showCreditCard)
                    {
                        if (custProfile.Success)
                        {
                            // Each stored card becomes its own entry, valued
                            // "AuthCIM-CreditCard-<payment id>", ahead of the generic add-a-card
                            // entry.
                            foreach (var p in custProfile.CustomerPayments.Where(p => p.CustomerPaymentType == Valvilio.Modules.Gateway.Auth.AuthCIMPayType.CreditCard))
                            {
                                payMethods.Add(new PayMethodInfo
                                {
                                    ID = "rbAuthCIM_" + p.CustomerPaymentID,
                                    Value = "AuthCIM-CreditCard-" + p.CustomerPaymentID,
                                    Text = p.CustomerPaymentText,
                                    Selected = payMethod == "AuthCIM-CreditCard-" + p.CustomerPaymentID
                                });
                            }
                        }
                        payMethods.Add(new PayMethodInfo
                        {
                            ID = "rbAuthCIM_CreditCard",
                            Value = "AuthCIM-CreditCard",
                            Text = "Credit Card",
                            Selected = payMethod == "AuthCIM-CreditCard"
                        });
                    }
                    if (showBankAcct)
                    {
                        if (custProfile.Success)
                        {
                            // Every stored payment that is not a credit card is listed as a bank
                            // account.
                            foreach (var p in custProfile.CustomerPayments.Where(p => p.CustomerPaymentType != Valvilio.Modules.Gateway.Auth.AuthCIMPayType.CreditCard))
                            {
                                payMethods.Add(new PayMethodInfo
                                {
                                    ID = "rbAuthCIM_" + p.CustomerPaymentID,
                                    Value = "AuthCIM-eCheck-" + p.CustomerPaymentID,
                                    Text = p.CustomerPaymentText,
                                    Selected = payMethod == "AuthCIM-eCheck-" + p.CustomerPaymentID
                                });
                            }
                        }
                        payMethods.Add(new PayMethodInfo
                        {
                            ID = "rbAuthCIM_eCheck",
                            Value = "AuthCIM-eCheck",
                            Text = "Bank Account",
                            Selected = payMethod == "AuthCIM-eCheck"
                        });
                    }
                }

            }
            else if (stripeCheckout)
            {
                // The culture name both localizes Stripe and gives the ISO currency. RegionInfo
                // needs a specific culture such as "en-US"; a neutral name such as "en" throws.
                var storeCurrency = Convert.ToString(Settings["StoreCurrency"] ?? "en-US");
                var currency = new CultureInfo(storeCurrency);
                var region = new RegionInfo(storeCurrency);              
                var regCart = (RegProductsInfo)Session["RegCart"];
                var regCustomer = (RegCustomerInfo)Session["RegCustomerInfo"];
                PublishableKey = Convert.ToString(Settings["MerchantID"]);
                // Keeps only the language part, for example "en-US" becomes "en".
                LocaleName = currency.Name.Substring(0, 2);
                StoreName = Convert.ToString(Settings["RegName"]);
                ProductName = regCart.ProductName;
                // Converts the price to the currency's smallest unit. For example, 12.34 with 2
                // currency decimal digits gives 1234, and a currency with 0 digits leaves the
                // price unchanged.
                Amount = regCart.Price * (decimal)(Math.Pow(10.0, currency.NumberFormat.CurrencyDecimalDigits));
                ISOCurrencySymbol = region.ISOCurrencySymbol;
                // Requires RegCustomerInfo and RegCart in session; otherwise these reads throw.
                CustomerEmail = regCustomer.Email;
                pnlStripeCheckout.Visible = true;
                payMethods.Add(new PayMethodInfo
                {
                    ID = "rbStripeCheckout",
                    Value = "StripeCheckout",
                    Text = "Credit Card",
                    Selected = payMethod == "StripeCheckout"
                });
            }
            else
            {
                if (Convert.ToBoolean(Settings["CreditCard"]))
                {
                    payMethods.Add(new PayMethodInfo
                    {
                        ID = "rbCreditCard",
                        Value = "CreditCard",
                        Text = "Credit Card",
                        Selected = payMethod == "CreditCard"
                    });
                    // The card-number validator only accepts number patterns for the configured
                    // card types, and each logo is shown only for an accepted type.
                    revtxtAccountNumber.ValidationExpression = CreditCardHelper.GetCreditCardTypesRegex(AcceptedCreditCards);
                    imgVisa.Visible = AcceptedCreditCards.Contains(CreditCardType.Visa);
                    imgMasterCard.Visible = AcceptedCreditCards.Contains(CreditCardType.MasterCard);
                    imgAmex.Visible = AcceptedCreditCards.Contains(CreditCardType.Amex);
                    imgDiscover.Visible = AcceptedCreditCards.Contains(CreditCardType.Discover);
                    imgDinnersClub.Visible = AcceptedCreditCards.Contains(CreditCardType.DinnersClub);
                    imgJCB.Visible = AcceptedCreditCards.Contains(CreditCardType.JCB);
                    imgUnionPay.Visible = AcceptedCreditCards.Contains(CreditCardType.UnionPay);
                    imgEnRoute.Visible = AcceptedCreditCards.Contains(CreditCardType.enRoute);
                }
                if (Convert.ToBoolean(Settings["ACHChecking"]))
                {
                    payMethods.Add(new PayMethodInfo
                    {
                        ID = "rbChecking",
                        Value = "Checking",
                        Text = "ACH Checking",
                        Selected = payMethod == "Checking"
                    });
                }
                if (Convert.ToBoolean(Settings["ACHSavings"]))
                {
                    payMethods.Add(new PayMethodInfo
                    {
                        ID = "rbSavings",
                        Value = "Savings",
                        Text = "ACH Savings",
                        Selected = payMethod == "Savings"
                    });
                }
            }
            // PayPal, check, cash and pay-later entries are added after the gateway-specific ones,
            // whichever branch ran above.
            if (Convert.ToBoolean(Settings["ShowPPCheckout"]))
            {
                payMethods.Add(new PayMethodInfo
                {
                    ID = "rbPayPal",
                    Value = "PAYPALSTD",
                    Text = Localization.GetString("txtPayPal.Text", LocalResourceFile),
                    Selected = payMethod == "PAYPALSTD"
                });
            }
            if (Convert.ToBoolean(Settings["Check"]))
            {
                payMethods.Add(new PayMethodInfo
                {
                    ID = "rbCheck",
                    Value = "Check",
                    Text = "Check",
                    Selected = payMethod == "Check"
                });
            }
            if (Convert.ToBoolean(Settings["Cash"]))
            {
                payMethods.Add(new PayMethodInfo
                {
                    ID = "rbCash",
                    Value = "Cash",
                    Text = "Cash",
                    Selected = payMethod == "Cash"
                });
            }
            if (Convert.ToBoolean(Settings["BillMeLater"]))
            {
                payMethods.Add(new PayMethodInfo
                {
                    ID = "rbBillMeLater",
                    Value = "BillMeLater",
                    Text = "Pay Online Later",
                    Selected = payMethod == "BillMeLater"
                });
            }
            
            // An entry matching the requested value wins. Otherwise the first entry is selected
            // and that value is saved, so the next postback remembers it. With no entries,
            // payMethod stays as passed in.
            var preselected = payMethods.FirstOrDefault(p => p.Selected);
            if (preselected != null)
            {
                RebindPaymentMethods = payMethod = preselected.Value;
            }
            else if (payMethods.Count > 0)
            {
                preselected = payMethods.First();
                preselected.Selected = true;
                RebindPaymentMethods = payMethod = preselected.Value;
            }
            
            rptPaymentMethods.DataSource = payMethods;
            rptPaymentMethods.DataBind();
            // Runs after the repeater is bound, so the input panels match the selected radio.
            SetPayMethodBoxes(payMethod);
        }

        /// <summary>
        /// Lists the current year and the next nine. Each item shows the four-digit year but
        /// carries only its last two digits as the value, which becomes the two-digit year in the
        /// expiry strings built elsewhere.
        /// </summary>
        private void BindYear()
        {
            int startYear = DateTime.Now.Year;
            for (int i = 0; i < 10; i++)
            {
                ddlExpireYear.Items.Add(new ListItem((startYear + i).ToString(), (startYear + i).ToString().Substring(2)));
            }
        }

        /// <summary>
        /// Validates the form and turns the posted payment method into a RegBillingAccountInfo and
        /// a confirm copy of the cart. Both are stored in session, and the method then leaves
        /// through a redirect to Confirm or Hosted, or through the WorldPay 3-D Secure post. An
        /// invalid card, a missing method or an unresolved CIM payment returns early with a message
        /// shown.
        /// </summary>
        public void SubmitPayment()
        {
            Page.Validate("Step2Validation");
            if (Page.IsValid)
            {
                // Read from the raw form field because the radios come from a repeater rather than
                // a server list control.
                string payMethod = Request.Form["rblPaymentMethods"];
                if (string.IsNullOrWhiteSpace(payMethod))
                {
                    trNoPaymentSelected.Visible = true;
                    return;
                }
                RegBillingAccountInfo regBilling = new RegBillingAccountInfo();
                regBilling.PaymentType = payMethod;
                regBilling.NameOnAccount = txtName.Text;
                regBilling.CardHolderAddress = txtAddress1.Text;
                regBilling.CardHolderCity = txtCity.Text;
                regBilling.CardHolderZip = txtZip.Text;
                // US and CA take the state from the dropdown; every other country uses the text
                // box, matching BindState's toggling.
                regBilling.CardHolderCountry = ddlCountry.SelectedItem.Value;
                if (ddlCountry.SelectedItem.Value == "US" || ddlCountry.SelectedItem.Value == "CA")
                {
                    regBilling.CardHolderState = ddlState.SelectedValue;
                }
                else
                {
                    regBilling.CardHolderState = txtState.Text;
                }

                // Recorded for every submit, so later steps can tell a PayPal checkout from the
                // others.
                Session.Add("PaypalCheckout", payMethod == "PAYPALSTD");

                if (payMethod == "PAYPALSTD")
                {
                    this.MerchantId = Settings["PPMerchantEmail"] as string;
                    this.GatewayCode = "PAYPALSTD";
                    regBilling.PaymentType = "PAYPALSTD";
                    Session["RegBillingAccountInfo"] = regBilling;
                    Session.Add("PayMethodID", -1);
                    // The redirect ends the response, so PayPal skips the cart copy and surcharge
                    // code below and continues on the hosted Confirm control.
                    Response.Redirect(this.EditUrl("hosted", "1", "Confirm"));
                }
                else
                {
                    // ACH echeck / credit card
                    this.MerchantId = Settings["MerchantID"] as string;
                    this.GatewayCode = Settings["Gateway"] as string;
                }

                RegProductsInfo regCart = (RegProductsInfo)Session["RegCart"];
                System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Serializing and deserializing gives a separate object. Price changes made for
                // confirmation do not alter the session cart that BindData reads.
                RegProductsInfo regCartConfirm = jss.Deserialize<RegProductsInfo>(jss.Serialize(regCart));
                bool showBillingOption = trBillingOption.Visible;
                bool payInFullNow;
                // Paying in full collapses the schedule to one payment of Step2Price. For
                // pay-in-full-now products, the discounted price from GetPayInFullDiscountDesc is
                // used instead.
                if (showBillingOption && rblBillingOption.SelectedValue == "PayNow")
                {
                    Session["PayNow"] = "true";
                    regCartConfirm.RecurringOccurances = 1;
                    regCartConfirm.RecurAmount = regCartConfirm.Step2Price;
                    payInFullNow = regCartConfirm.PayInFullNow;
                    if (payInFullNow)
                    {
                        var payInFullInfo = GetPayInFullDiscountDesc(regCartConfirm);
                        Session["PayInFullDesc"] = payInFullInfo.PayInFullDesc;
                        regCartConfirm.Price = payInFullInfo.PayInFullPrice;
                        regCartConfirm.RecurAmount = regCartConfirm.Price;
                        // Outside moderated invoices, the pay-in-full-now cart is marked
                        // non-recurring, per the inline comment.
                        if (Convert.ToString(Settings["Moderate"]) != "ModerateInvoices")
                            regCartConfirm.Recurring = false; //we want this to be a one time pay now transaction
                    }

                    Session["RegCartConfirm"] = regCartConfirm;
                }
                else
                {
                    // Clears any discount text from an earlier pay-now submit in the same session.
                    Session["PayInFullDesc"] = null;
                    Session["PayNow"] = "false";
                }

                // Same test as in BindPaymentMethods; it decides whether AuthCIM values are
                // resolved and how RecurringDate is set.
                var authCimGateway = Convert.ToString(Settings["Gateway"]) == "AUTHORIZE.NET" && Convert.ToBoolean(Settings["AUTHORIZE.NET-CIM"]);

                switch (regBilling.PaymentType)
                {
                    case "CreditCard":
                        regBilling.AccountNumber = txtAccountNumber.Text;
                        regBilling.CVV2 = txtCVV2.Text;
                        // The month value followed by the two-digit year from BindYear.
                        regBilling.ExpireDate = ddlExpireMonth.SelectedValue + ddlExpireYear.SelectedValue;

                        if (Settings["SurchargeType"] != null && Settings["CreditCardSurcharge"] != null)
                        {
                            regToolBox.GetSurcharge(Settings["SurchargeType"].ToString(), Settings["CreditCardSurcharge"].ToString(), regCartConfirm.Price);
                        }
                        // The number is checked against the accepted card types. On failure the
                        // method returns before billing data reaches session.
                        if (!CreditCardHelper.IsValidCreditCard(txtAccountNumber.Text, AcceptedCreditCards))
                        {
                            lblCardMsg.Text = Localization.GetString("InvalidCreditCard.Text", LocalResourceFile);
                            return;
                        }
                        break;
                    case "Checking":
                    case "Savings":
                        regBilling.AccountNumber = txtACHAccountNumber.Text;
                        regBilling.ACHRoutingNumber = txtRoutingNo.Text;
                        regBilling.ACHDescription = txtDescription.Text;
                        if (Settings["SurchargeType"] != null && Settings["ACHCheckingSurcharge"] != null)
                        {
                            regToolBox.GetSurcharge(Settings["SurchargeType"].ToString(), Settings["ACHCheckingSurcharge"].ToString(), regCartConfirm.Price);
                        }
                        break;
                    case "PAYPALSTD":
                        regBilling.NameOnAccount = txtName.Text;
                        regBilling.CardHolderAddress = txtAddress1.Text;
                        if (Settings["SurchargeType"] != null && Settings["CreditCardSurcharge"] != null)
                        {
                            regToolBox.GetSurcharge(Settings["SurchargeType"].ToString(), Settings["CreditCardSurcharge"].ToString(), regCartConfirm.Price);
                        }
                        break;
                    case "StripeCheckout":
                        // The hidden field carries a URL-encoded JSON token. The expiry is
                        // formatted as two-digit month plus the last two digits of the year, for
                        // example month 7 gives "07" followed by the year's last two digits.
                        var strToken = Newtonsoft.Json.JsonConvert.DeserializeObject<Valvilio.Modules.Gateway.Stripe.StripeToken>(
                            HttpUtility.UrlDecode(Request.Form["hdnStripeCheckoutToken"]));
                        regBilling.ExpireDate = strToken.CreditCard.ExpMonth.ToString("00")
                                                + strToken.CreditCard.ExpYear.ToString().Substring(2);
                        if (Settings["SurchargeType"] != null && Settings["CreditCardSurcharge"] != null)
                        {
                            regToolBox.GetSurcharge(Settings["SurchargeType"].ToString(), Settings["CreditCardSurcharge"].ToString(), regCartConfirm.Price);
                        }
                        // Kept in session for the later charge, along with the billing data stored
                        // below.
                        Session["StripeCheckoutToken"] = strToken;
                        break;
                    case "Check":
                        if (Settings["SurchargeType"] != null && Settings["CheckSurcharge"] != null)
                        {
                            regToolBox.GetSurcharge(Settings["SurchargeType"].ToString(), Settings["CheckSurcharge"].ToString(), regCartConfirm.Price);
                        }
                        break;
                    case "Cash":
                        if (Settings["SurchargeType"] != null && Settings["CashSurcharge"] != null)
                        {
                            regToolBox.GetSurcharge(Settings["SurchargeType"].ToString(), Settings["CashSurcharge"].ToString(), regCartConfirm.Price);
                        }
                        break;
                    case "BillMeLater":
                        if (Settings["SurchargeType"] != null && Settings["BillMeLaterSurcharge"] != null)
                        {
                            regToolBox.GetSurcharge(Settings["SurchargeType"].ToString(), Settings["BillMeLaterSurcharge"].ToString(), regCartConfirm.Price);
                        }
                        break;
                    default:
                        // Values that match no case and are not AuthCIM values pass through
                        // unchanged.
                        if (authCimGateway && regBilling.PaymentType.StartsWith("AuthCIM-"))
                        {
                            var profile = (Valvilio.Modules.Gateway.Auth.AuthCIMResponse)null;
                            Valvilio.Modules.Gateway.Auth.AuthCIMPayment cimPayment = null;
                            var useTestMode = Convert.ToBoolean(Settings["TestMode"]);
                            var gatewayLoginID = Convert.ToString(Settings["MerchantID"]);
                            var gatewayTransactionKey = Convert.ToString(Settings["RegKey"]);
                            var regCustomerInfo = (RegCustomerInfo)Session["RegCustomerInfo"];
                            var creditCard = regBilling.PaymentType == "AuthCIM-CreditCard";
                            var bankAcct = regBilling.PaymentType == "AuthCIM-eCheck";
                            // A bare "add new" value has no stored id. The whole customer profile
                            // is fetched and, among payments of the matching kind, the one with
                            // the highest numeric id is taken. For example, ids "901" and "1203"
                            // give 1203.
                            if (creditCard || bankAcct)
                            {
                                profile = Valvilio.Modules.Gateway.AuthCIM.GetCustomerProfile.Run(gatewayLoginID, gatewayTransactionKey, useTestMode, new RegCustomer(regCustomerInfo));
                                if (profile.Success && profile.CustomerPayments.Count > 0)
                                {
                                    cimPayment = profile.CustomerPayments
                                        .Where(p =>
                                            (creditCard && p.CustomerPaymentType == Valvilio.Modules.Gateway.Auth.AuthCIMPayType.CreditCard)
                                         || (bankAcct && p.CustomerPaymentType != Valvilio.Modules.Gateway.Auth.AuthCIMPayType.CreditCard))
                                        .OrderByDescending(p => Convert.ToInt64(p.CustomerPaymentID))
                                        .FirstOrDefault();
                                }
                            }
                            else
                            {
                                // A value with a suffix names one stored payment, for example
                                // "AuthCIM-eCheck-77" gives "77", which is fetched directly.
                                string tempPayID = regBilling.PaymentType.Substring(regBilling.PaymentType.LastIndexOf('-') + 1);
                                if (!string.IsNullOrWhiteSpace(tempPayID))
                                {
                                    profile = Valvilio.Modules.Gateway.AuthCIM.GetCustomerPaymentProfile.Run(gatewayLoginID, gatewayTransactionKey, useTestMode, regCustomerInfo.AuthCustomerID, tempPayID);
                                    if (profile.Success && profile.CustomerPayments.Count > 0)
                                    {
                                        cimPayment = profile.CustomerPayments.FirstOrDefault();
                                    }
                                }
                            }
                            if (cimPayment != null)
                            {
                                regBilling.AuthCustomerPayID = cimPayment.CustomerPaymentID;
                                // From here on, PaymentType holds the stored payment's display
                                // text rather than the AuthCIM value, and the address comes from
                                // the gateway profile instead of the form.
                                regBilling.PaymentType = cimPayment.CustomerPaymentText;
                                regBilling.NameOnAccount = !string.IsNullOrWhiteSpace(cimPayment.PaymentAddress.NameOnAccount) ? cimPayment.PaymentAddress.NameOnAccount : cimPayment.PaymentAddress.FirstName + " " + cimPayment.PaymentAddress.LastName;
                                regBilling.CardHolderAddress = cimPayment.PaymentAddress.Address;
                                regBilling.CardHolderCity = cimPayment.PaymentAddress.City;
                                regBilling.CardHolderState = cimPayment.PaymentAddress.State;
                                regBilling.CardHolderZip = cimPayment.PaymentAddress.Zip;
                                regBilling.CardHolderCountry = cimPayment.PaymentAddress.Country;
                                regBilling.CardHolderCountryText = cimPayment.PaymentAddress.Country;
                            }
                            else
                            {
                                // No resolvable stored payment means nothing is saved and the
                                // no-payment warning is shown.
                                trNoPaymentSelected.Visible = true;
                                return;
                            }
                        }
                        break;
                }

                // The RecurringDate codes: "0" for CIM carts that start now, "1" for any setup
                // other than PromptUser, and otherwise the day the shopper picked in
                // ddlRecurringBillingStartDate.
                if (authCimGateway && regCartConfirm.RecurStartDateSetup == "StartNow")
                {
                    regBilling.RecurringDate = "0";
                }
                else if (regCartConfirm.RecurStartDateSetup != "PromptUser")
                {
                    regBilling.RecurringDate = "1";
                }
                else
                {
                    regBilling.RecurringDate = ddlRecurringBillingStartDate.SelectedValue;
                }

                if (trBillingOption.Visible && (rblBillingOption.SelectedValue == "PayNow"))
                {
                    //// Do NOT set the regCart here - it has been set in the if..then above.
                }
                else
                {
                    //// Recurring deposit amount
                    if (regCartConfirm.RecurDepositAmount > 0)
                    {
                        regCartConfirm.Price =(Decimal)regCartConfirm.RecurDepositAmount;    //// Deposit Amount
                        Session["RegCartConfirm"] = regCartConfirm;
                    }
                }
                Session["RegBillingAccountInfo"] = regBilling;

                // A missing Gateway setting counts as Manual, which goes straight to Confirm.
                string payGateway = "Manual";
                if (Settings["Gateway"] != null)
                {
                    payGateway = Settings["Gateway"].ToString();
                }

                switch (payGateway)
                {
                    case "WORLDPAYDIRECT":
                        // WorldPay Direct first runs the 3-D Secure lookup. That either posts the
                        // shopper to the card issuer or shows the gateway's error in lblCardMsg.
                        WorldPayDirect3DSecureLookup();
                        break;
                    default:
                        Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(string.Empty, "ctlname=Confirm"));
                        break;
                }
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            SubmitPayment();
        }

        /// <summary>
        /// Previews the first billing date for the chosen day of the month. Value "0" shows a
        /// required-field message instead. A day at or after today's day is found by stepping
        /// forward from now. An earlier day is found by stepping back to it in the current month
        /// and adding 30 days.
        /// </summary>
        protected void ddlRecurringBillingStartDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string termDay = ddlRecurringBillingStartDate.SelectedItem.Value;
            if (termDay == "0")
            {
                lblRecurStartDate.Text = Localization.GetString("RecurStartDateMsg.Text", LocalResourceFile);
                lblRecurStartDate.CssClass = "ValvilioRequiredText";
            }
            else
            {
                DateTime today = DateTime.Today;
                string returnDate = "";
                int todaysDay = Convert.ToInt32(today.Day);
                int SelectedDay = Convert.ToInt32(termDay);

                // Example: today is day 10 and the pick is 15, so the result is the 15th of this
                // month. If the pick is 31 and the month is shorter, stepping continues into a
                // later month that has a 31st.
                if (SelectedDay >= todaysDay)
                {
                    DateTime dtResult = DateTime.Now;
                    while (dtResult.Day != SelectedDay)
                    {
                        dtResult = dtResult.Add(new TimeSpan(1, 0, 0, 0));
                    }
                    returnDate = dtResult.ToString("d");
                }
                else
                {
                    // Example: today is day 20 and the pick is 5, so the walk reaches the 5th of
                    // this month and 30 days are added. The selected value must be a day between 1
                    // and 31, or the loop never reaches it.
                    DateTime dtResult = DateTime.Now;
                    while (dtResult.Day != SelectedDay)
                    {
                        dtResult = dtResult.Subtract(new TimeSpan(1, 0, 0, 0));
                    }
                    dtResult = dtResult.Add(new TimeSpan(30, 0, 0, 0));
                    returnDate = dtResult.ToString("d");
                }

                lblRecurStartDate.Text = returnDate;
                lblRecurStartDate.CssClass = "ValvilioBold";
            }
        }

        /// <summary>
        /// Resets the CIM frame, the action buttons and the recurring start-date picker, then shows
        /// only the input panel that fits the chosen method. It is called at the end of every
        /// BindPaymentMethods.
        /// </summary>
        public void SetPayMethodBoxes(string payMethod = "")
        {
            pnlAuthCIM.Visible = false;
            ulActionButtons.Style.Remove("display");

            ddlRecurringBillingStartDate.SelectedIndex = 0;
            lblRecurStartDate.Text = "";
            lblRecurStartDate.CssClass = "";
            switch (payMethod)
            {
                case "CreditCard":
                    pnCreditCard.Visible = true;
                    trCreditCardNumber.Visible = true;
                    trCreditCardMessage.Visible = true;
                    trExpirationDate.Visible = true;
                    trSecurityCode.Visible = true;
                    trRecurringDate.Visible = true;    
                    pnACH.Visible = false;
                    // Requires RegCart in session. The start-day row shows only for carts whose
                    // start date is chosen by the shopper.
                    string recurStartDateSetup = ((RegProductsInfo)Session["RegCart"]).RecurStartDateSetup;
                    if (recurStartDateSetup == "PromptUser")
                    { 
                        trRecurringDate.Visible = true;
                    }
                    else
                    {
                        trRecurringDate.Visible = false;
                    }
                    break;
                case "Checking":
                case "Savings":
                    // Switching between checking and savings empties the bank fields.
                    ClearACHTextBoxes();
                    pnACH.Visible = true;
                    pnCreditCard.Visible = false;
                    break;
                default:
                    pnACH.Visible = false;
                    pnCreditCard.Visible = false;
                    trCreditCardNumber.Visible = false;
                    trCreditCardMessage.Visible = false;
                    trExpirationDate.Visible = false;
                    trSecurityCode.Visible = false;
                    trRecurringDate.Visible = false;
                    if (payMethod.StartsWith("AuthCIM-"))
                    {
                        if (payMethod.StartsWith("AuthCIM-"))
                        {
                            var mode = "Edit";
                            // The bare "AuthCIM-CreditCard" and "AuthCIM-eCheck" values open the
                            // hosted add form. Values with a stored-payment suffix open the edit
                            // form for that payment.
                            if (payMethod == "AuthCIM-CreditCard" || payMethod == "AuthCIM-eCheck")
                                mode = "Add";
                            ShowAuthCIMIFrame(mode, payMethod);
                        }
                    }
                    else if (payMethod != "PAYPALSTD" || !Convert.ToBoolean(Settings["HidePPBilling"]))
                    {
                        pnCreditCard.Visible = true;
                    }
                    else
                    {
                        pnCreditCard.Visible = false;
                    }
                    break;

            }
        }

        /// <summary>
        /// Prepares the Authorize.Net hosted payment frame. It refreshes the customer profile,
        /// requests a form token for the card or bank form and, on success, sets the token and URL,
        /// shows the frame and hides the action buttons. On any failure the frame stays hidden from
        /// the reset in SetPayMethodBoxes.
        /// </summary>
        private void ShowAuthCIMIFrame(string mode, string payMethod)
        {
            var action = "addPayment";
            if (mode == "Edit")
            {
                action = "editPayment";
                AuthCIMPayID = payMethod.Substring(payMethod.LastIndexOf('-') + 1);
            }
            var useTestMode = Convert.ToBoolean(Settings["TestMode"]);
            var gatewayLoginID = Convert.ToString(Settings["MerchantID"]);
            var gatewayTransactionKey = Convert.ToString(Settings["RegKey"]);
            var btnColor = Convert.ToString(Settings["Auth-CIM-BGColor"]);
            var regCustomerInfo = (RegCustomerInfo)Session["RegCustomerInfo"];
            // Called with true here, where BindPaymentMethods passes false. The session customer
            // record is stored back afterwards.
            var custProfile = GatewayHelper.PopulateCustomerProfile(gatewayLoginID, gatewayTransactionKey, useTestMode, regCustomerInfo, true);
            Session["RegCustomerInfo"] = regCustomerInfo;
            if (custProfile.Success)
            {
                // The two flags tell the gateway which hosted form is wanted. Both are false for
                // edit values that carry a stored id.
                var token = GatewayHelper.GetCustomerToken(gatewayLoginID, gatewayTransactionKey, useTestMode, regCustomerInfo.AuthCustomerID,
                    payMethod == "AuthCIM-CreditCard", payMethod == "AuthCIM-eCheck", btnColor);
                if (!string.IsNullOrWhiteSpace(token))
                {
                    AuthCIMToken = token;
                    AuthCIMUrl = $"https://{(useTestMode ? "test" : "accept")}.authorize.net/customer/{action}";
                    pnlAuthCIM.Visible = true;
                    ulActionButtons.Style.Add("display", "none");
                }
            }
        }

        /// <summary>
        /// Sends a card-enrolment lookup to WorldPay's XML service for the 3-D Secure flow. If the
        /// reply names an issuer URL, it replaces the page with a self-submitting form that posts
        /// PaReq and a TermUrl back to Step2, and ends the response. Otherwise it shows the
        /// gateway's error text. Page_Load picks up the bank's return through the
        /// BankHosted_Redirect flag.
        /// </summary>
        private void WorldPayDirect3DSecureLookup()
        {
            var payStatus = new PaymentStatusInfo();

            string xmlString = string.Empty; // This is returned from WorldPay

            if (Session["RegCustomerInfo"] != null)
            {
                var regCustomer = (RegCustomerInfo)Session["RegCustomerInfo"];
            }

            string siteName = Localization.GetString("SiteName.Text", LocalResourceFile);

            var tmpCurrency = "en-US";

            if (Settings["StoreCurrency"] != null)
            {
                tmpCurrency = Settings["StoreCurrency"].ToString();
            }

            // The store culture, en-US by default, is mapped to the currency code sent in the
            // amount element.
            tmpCurrency = gwHelper.GetCurrency(tmpCurrency);

            string[] nameArray = new string[10];
            nameArray = txtName.Text.Split(' ');

            string firstName = "";

            for (int i = 1; i < nameArray.Length; i++)
            {
                if (nameArray[i] != "")
                {
                    firstName += nameArray[i].TrimEnd();
                }
            }

            if (firstName == "")
            {
                firstName = nameArray[0].TrimEnd();
            }

            //// XML String Inputs
            var cimRng = new Random();
            // Random.Next gives a non-negative int. It serves as the order code and is kept in
            // session for the follow-up request.
            int orderCode = cimRng.Next();

            // Reads the confirm cart's price, so RegCartConfirm must be in session. The amount is
            // sent in minor units with exponent 2, for example 12.34 becomes 1234.
            int orderAmount = Convert.ToInt32(Math.Round(((RegProductsInfo)Session["RegCartConfirm"]).Price, 2) * 100);

            string postUrl = "";

            //if true use their test server otherwise use the live one
            bool testMode = true;
            // A missing TestMode setting sends the request to the test server.
            if (Settings["TestMode"] != null)
            {
                testMode = Convert.ToBoolean(Settings["TestMode"]);
            }

            if (testMode) // Use their test server
            {
                postUrl = "https://secure-test.worldpay.com/jsp/merchant/xml/paymentService.jsp";
            }
            else // Use their live server
            {
                postUrl = "https://secure.worldpay.com/jsp/merchant/xml/paymentService.jsp";
            }

            // These three settings must all be present, or ToString throws. MerchantID is the
            // installation id, RegKey is the merchant code, and the value under NMIGatewayURL is
            // the password half of the Basic credentials.
            var installationId = Settings["MerchantID"].ToString();
            var merchantCode = Settings["RegKey"].ToString();
            var xmlPassword = Settings["NMIGatewayURL"].ToString();

            var sb = new StringBuilder();

            sb.Append("<?xml version='1.0' encoding='UTF-8'?>");
            sb.Append(
                "<!DOCTYPE paymentService PUBLIC '-//WorldPay/DTD WorldPay PaymentService v1//EN' 'http://dtd.worldpay.com/paymentService_v1.dtd'>");
            sb.Append("<paymentService merchantCode='" + merchantCode + "' version='1.4'>");
            sb.Append("<submit>");
            sb.Append("<order orderCode='" + orderCode + "' installationId='" + installationId + "'>");
            AddXmlElement("description", siteName, sb);
            sb.Append("<amount currencyCode='" + tmpCurrency + "' exponent='2' value='" + orderAmount + "'/>");
            AddXmlElement("orderContent", "Order Content", sb);
            sb.Append("<paymentDetails>");
            sb.Append("<VISA-SSL>");
            AddXmlElement("cardNumber", txtAccountNumber.Text, sb);
            sb.Append("<expiryDate>");
            // The expiry year is rebuilt as four digits by prefixing "20" to the two-digit value
            // from BindYear.
            sb.Append("<date month='" + ddlExpireMonth.SelectedValue + "' year='" + "20" + ddlExpireYear.SelectedValue + "'/>");
            sb.Append("</expiryDate>");
            AddXmlElement("cardHolderName", "3D", sb);
            sb.Append("</VISA-SSL>");
            sb.Append("<session shopperIPAddress='" + Request.UserHostAddress + "' id='112233'/>");
            sb.Append("</paymentDetails>");
            sb.Append("<shopper>");
            sb.Append("<browser>");
            AddXmlElement("acceptHeader", "text/html", sb);
            AddXmlElement("userAgentHeader", "Mozilla/5.0...", sb);
            sb.Append("</browser>");
            sb.Append("</shopper>");
            sb.Append("</order>");
            sb.Append("</submit>");
            sb.Append("</paymentService>");

            var xmlData = sb.ToString();

            var request = (HttpWebRequest)WebRequest.Create(postUrl);
            request.Method = "POST";
            request.ContentLength = Encoding.UTF8.GetByteCount(xmlData);
            request.ContentType = "application/x-www-form-urlencoded";

            // Encode username and password.
            var encoding = new UTF8Encoding();
            // HTTP Basic authorization is the Base64 of "merchantCode:password" in UTF-8.
            var credentials = merchantCode + ":" + xmlPassword;
            byte[] credentialBuffer = encoding.GetBytes(credentials);
            // Encode the username and password for the Authorization header
            request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(credentialBuffer);

            // The request body must be written and closed before GetResponse is called.
            var stOut = new StreamWriter(request.GetRequestStream());
            stOut.Write(xmlData);
            stOut.Close();

            // Do the request to get the response
            var stIn = new StreamReader((((HttpWebResponse)request.GetResponse()).GetResponseStream()));

            xmlString = stIn.ReadToEnd();
            stIn.Close();

            // paRequest and echoData are read as plain elements, while issuerURL is wrapped in
            // CDATA, so each uses its matching parser.
            var md = getNodeValue(xmlString, "paRequest");

            var acsurl = getCDATAValue(xmlString, "issuerURL");

            Session["worldPayEchoData"] = getNodeValue(xmlString, "echoData");
            Session["worldPayOrderCode"] = orderCode;

            //// Insert code to direct to new ACS if it exists. 
            if (!string.IsNullOrEmpty(acsurl) && acsurl.Contains("http"))
            {
                Session["BankHosted_Redirect"] = "WorldPayDirect3DSecure";
                var termURL = this.EditUrl("Step2");
                if (!termURL.Contains("http"))
                {
                    termURL = "https://" + this.EditUrl("Step2");
                }

                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Write("<html><head>");
                HttpContext.Current.Response.Write("</head><body onload='document.form1.submit()'>");
                HttpContext.Current.Response.Write("<form action='" + acsurl + "' name='form1' method='post'>");
                HttpContext.Current.Response.Write("<input type='hidden' name='PaReq' value='" + md + "'>");
                HttpContext.Current.Response.Write("<input type='hidden' name='TermUrl' value='" + termURL + "'>");
                HttpContext.Current.Response.Write("</form>");
                HttpContext.Current.Response.Write("</body></html>");
                // Response.End stops the page here, so the written auto-post form is all the
                // browser receives.
                HttpContext.Current.Response.End();
            }
            else
            {
                lblCardMsg.Text = getErrorMsg(xmlString);
            }
        }

        /// <summary>
        /// Returns the text between the first "&lt;name&gt;" and the first "&lt;/name&gt;", for
        /// example "&lt;x&gt;&lt;echoData&gt;AB&lt;/echoData&gt;" gives "AB". Tags with attributes
        /// are not matched. A missing tag, or one found at position 0, gives an empty string.
        /// </summary>
        private string getNodeValue(string xmlString, string nodeName)
        {
            var returnVal = "";

            var beginNodeName = "<" + nodeName + ">";
            var endNodeName = "</" + nodeName + ">";

            var nodeStart = xmlString.IndexOf(beginNodeName);
            var nodeEnd = xmlString.IndexOf(endNodeName);

            if ((nodeStart > 0) && (nodeEnd > 0))
            {
                returnVal = xmlString.Substring((nodeStart + beginNodeName.Length), (nodeEnd - nodeStart - beginNodeName.Length));
            }
            return returnVal;
        }

        /// <summary>
        /// Like getNodeValue, but the element's content must be wrapped exactly as
        /// "&lt;name&gt;&lt;![CDATA[...]]&gt;&lt;/name&gt;".
        /// </summary>
        private string getCDATAValue(string xmlString, string nodeName)
        {
            var returnVal = "";

            var beginNodeName = "<" + nodeName + "><![CDATA[";
            var endNodeName = "]]></" + nodeName + ">";

            var nodeStart = xmlString.IndexOf(beginNodeName);
            var nodeEnd = xmlString.IndexOf(endNodeName);

            if ((nodeStart > 0) && (nodeEnd > 0))
            {
                returnVal = xmlString.Substring((nodeStart + beginNodeName.Length), (nodeEnd - nodeStart - beginNodeName.Length));
            }
            return returnVal;
        }

        /// <summary>
        /// Takes the first CDATA block in the reply and ends it at the "]]&gt;&lt;/error&gt;"
        /// marker. A reply without that marker gives an empty message.
        /// </summary>
        private string getErrorMsg(string xmlString)
        {
            var returnVal = "";

            var beginNodeName = "<![CDATA[";
            var endNodeName = "]]></error>";

            var nodeStart = xmlString.IndexOf(beginNodeName);
            var nodeEnd = xmlString.IndexOf(endNodeName);

            if ((nodeStart > 0) && (nodeEnd > 0))
            {
                returnVal = xmlString.Substring((nodeStart + beginNodeName.Length), (nodeEnd - nodeStart - beginNodeName.Length));
            }
            return returnVal;
        }

        /// <summary>
        /// Appends an element with no attributes, for example ("description", "Shop", sb) adds
        /// "&lt;description&gt;Shop&lt;/description&gt;". The value is written as given.
        /// </summary>
        protected static void AddXmlElement(string name, string elementValue, StringBuilder xmlString)
        {
            xmlString.Append("<");
            xmlString.Append(name);
            xmlString.Append(">");
            xmlString.Append(elementValue);
            xmlString.Append("</");
            xmlString.Append(name);
            xmlString.Append(">");
        }

        /// <summary>
        /// Runs when the card issuer posts back after 3-D Secure. MD and PaRes are copied into
        /// session for the confirm step, which this method redirects to.
        /// </summary>
        public void HandleWorldPay3DSecureReturn()
        {
            Session["MD"] = Request.Form["MD"];
            Session["PARes"] = Request.Form["PaRes"];
            Response.Redirect(EditUrl("Confirm"));
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(string.Empty, "ctlname=Step1"));

        }

        public void ClearACHTextBoxes()
        {
            txtACHAccountNumber.Text = "";
            txtACHName.Text = "";
            txtDescription.Text = "";
            txtRoutingNo.Text = "";
        }

        /// <summary>
        /// Reads a module setting as a bool. A missing key, an empty key or text that bool.TryParse
        /// rejects all give false, while "true" in any letter case gives true.
        /// </summary>
        protected bool GetSettingsValue(string key)
        {
            bool val = false;
            if (!string.IsNullOrEmpty(key) && this.Settings[key] != null)
                bool.TryParse(Settings[key].ToString(), out val);
            return val;
        }

        /// <summary>
        /// Returns whatever format is stored under CurrencyFormat in session.
        /// GetPayInFullDiscountDesc reads CurrencyDecimalDigits from it, so that path needs the
        /// session value set.
        /// </summary>
        public NumberFormatInfo GetMyCurrency()
        {
            return (NumberFormatInfo)Session["CurrencyFormat"];
        }

        /// <summary>
        /// Works out the pay-in-full price and its description from Step2Price and the
        /// PayInFullDiscPct and PayInFullDiscDeadline settings. Example: Step2Price 200 and a
        /// percentage of "10" with no deadline give 180 and the description
        /// "-10&amp;#37;&amp;nbsp;Pay In Full Discount".
        /// </summary>
        private PayInFullInfo GetPayInFullDiscountDesc(RegProductsInfo regCart)
        {
            PayInFullInfo payInFullInfo = new PayInFullInfo();
            payInFullInfo.PayInFullPrice = regCart.Step2Price;
            payInFullInfo.PayInFullDesc = string.Empty;

            string value = Convert.ToString(this.Settings["PayInFullDiscPct"] ?? string.Empty);
            if (value != string.Empty)
            {
                decimal percentOff = 0.0M;
                // An unparsable percentage becomes 0, so the price is unchanged but the
                // description still reads "-0".
                decimal.TryParse(value, out percentOff);
                payInFullInfo.PayInFullDesc = payInFullInfo.PayInFullDesc + string.Format("-{0}&#37;&nbsp;Pay In Full Discount", percentOff);

                value = Convert.ToString(this.Settings["PayInFullDiscDeadline"] ?? string.Empty);
                if (value != string.Empty)
                {
                    // The deadline is compared with today for pay-in-full-now carts, and with the
                    // recurring start date otherwise. An unparsable deadline makes
                    // Convert.ToDateTime throw.
                    DateTime deadline = Convert.ToDateTime(value);
                    DateTime date = regCart.PayInFullNow ? DateTime.Now : regCart.GetRecurStartDate();
                    if (deadline > date)
                    {
                        // Before the deadline, the discount applies and " Before <deadline text>"
                        // is appended to the description.
                        payInFullInfo.PayInFullPrice -= payInFullInfo.PayInFullPrice * (percentOff / 100);
                        payInFullInfo.PayInFullDesc = payInFullInfo.PayInFullDesc + " Before " + value;
                    }
                    else
                    {
                        // On or after the deadline, no discount applies and the description is
                        // cleared.
                        payInFullInfo.PayInFullDesc = string.Empty;
                    }
                }
                else
                {
                    payInFullInfo.PayInFullPrice -= payInFullInfo.PayInFullPrice * (percentOff / 100);
                }
            }
            // Rounds to the session currency's decimal digits with midpoints away from zero, for
            // example 199.995 with 2 digits becomes 200.00.
            payInFullInfo.PayInFullPrice = Math.Round(payInFullInfo.PayInFullPrice, GetMyCurrency().CurrencyDecimalDigits, MidpointRounding.AwayFromZero);

            return payInFullInfo;
        }

        /// <summary>
        /// Fills the country list with Country text and Code values. A null data set leaves the
        /// list unbound.
        /// </summary>
        private void BindCountry()
        {
            ddlCountry.ClearSelection();
            System.Data.DataSet ds = rc.GetCountry();
            if (ds != null)
            {
                ddlCountry.DataSource = ds;
                ddlCountry.DataTextField = "Country";
                ddlCountry.DataValueField = "Code";
                ddlCountry.DataBind();
            }

        }

        protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindState();
        }

        /// <summary>
        /// Rebuilds the state choices for the selected country, using US when nothing or the "0"
        /// item is selected. Countries with states get a dropdown headed by a "0" placeholder row,
        /// with required validators on for state and zip. Countries without states get a free-text
        /// box with both validators off.
        /// </summary>
        private void BindState()
        {
            string defaultCountry = "US";
            if (ddlCountry.SelectedItem != null && ddlCountry.SelectedItem.Value != "0")
            {
                defaultCountry = ddlCountry.SelectedItem.Value;
            }

            System.Data.DataSet ds = rc.GetStates(defaultCountry);

            // Expects at least one table in the returned data set.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                System.Data.DataRow row = ds.Tables[0].NewRow();
                row["StateCode"] = "0";
                row["State"] = Localization.GetString("Select_State.Text", LocalResourceFile); ;
                ds.Tables[0].Rows.InsertAt(row, 0);


                ddlState.DataSource = ds;
                ddlState.DataTextField = "State";
                ddlState.DataValueField = "StateCode";
                ddlState.DataBind();
                ddlState.Visible = true;
                txtState.Visible = false;
                rfvState.Enabled = true;
                rfvState.Visible = true;
                rfvZip.Visible = true;
                rfvZip.Enabled = true;

                ddlState.Focus(); // WI5256 setting the focus on the State.

            }
            else
            {
                ddlState.Visible = false;
                txtState.Visible = true;
                rfvState.Enabled = false;
                rfvState.Visible = false;
                rfvZip.Visible = false;
                rfvZip.Enabled = false;

                txtState.Focus(); // WI5256 setting the focus on the State.

            }
        }

        /// <summary>
        /// Selects the item whose value equals myState and stops at the first match. Without a
        /// match, the selection is left as it was.
        /// </summary>
        protected void SetDropDownIndex(object sender, EventArgs e)
        {
            DropDownList myDdl = (DropDownList)sender;

            for (int i = 0; i <= myDdl.Items.Count - 1; i++)
            {
                if (myDdl.Items[i].Value == myState)
                {
                    myDdl.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Loads the chosen saved wallet and copies its address, country, state and account details
        /// into the form. It then rebinds the payment methods so the wallet's pay type becomes the
        /// selected method. An unknown wallet id leaves the form untouched.
        /// </summary>
        protected void ddlWalletOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tInfo = rc.GetWallet(Convert.ToInt32(ddlWalletOptions.SelectedValue));
            if (tInfo == null) return;

            txtName.Text = tInfo.BillingName;
            txtAddress1.Text = tInfo.Address1;
            txtAddress2.Text = tInfo.Address2;
            txtCity.Text = tInfo.City;
            txtZip.Text = tInfo.Zip;

            string country = tInfo.Country;
            string state = tInfo.State;

            // Countries and states are rebound only when the wallet's country differs from the one
            // already selected. A wallet country that is "0" or not in the list falls back to US.
            if (country != ddlCountry.SelectedValue)
            {
                ddlCountry.ClearSelection();
                if (ddlCountry.Items.FindByValue(country) != null && country != "0")
                {
                    ddlCountry.Items.FindByValue(country).Selected = true;
                }
                else
                {
                    country = "US";
                    if (ddlCountry.Items.FindByValue(country) != null)
                    {
                        ddlCountry.Items.FindByValue(country).Selected = true;
                    }
                }
                BindState();
            }

            ddlState.ClearSelection();
            if (ddlState.Items.FindByValue(state) != null)
            {
                ddlState.Items.FindByValue(state).Selected = true;
            }
            // The state goes into both the dropdown and the text box, so whichever one BindState
            // left visible shows it.
            txtState.Text = state;

            var payType = tInfo.PayType;
            var pmt = payType;

            // Bind the payment methods so that AuthCIM ones get bound other instances match on payType
            BindPaymentMethods(pmt);

            // Card-like pay types decrypt the card number and split ExpRoute into a two-character
            // month and a two-character year, for example "0731" gives "07" and "31". This matches
            // the values of ddlExpireYear.
            if (payType != "Checking" && payType != "Saving" && payType != "Savings" && payType != "CheckWithAccount" && payType != "PO")
            {
                txtAccountNumber.Text = gwHelper.DecryptMyData(tInfo.AcctNo);
                ddlExpireMonth.SelectedValue = tInfo.ExpRoute.Substring(0, 2);
                ddlExpireYear.SelectedValue = tInfo.ExpRoute.Substring(2, 2);
            }
            else if (payType == "Checking" || payType == "Saving" || payType == "Savings" || payType == "CheckWithAccount")
            {
                // For bank pay types, ExpRoute holds the routing number instead of an expiry.
                txtACHAccountNumber.Text = gwHelper.DecryptMyData(tInfo.AcctNo);
                txtRoutingNo.Text = tInfo.ExpRoute;
            }
            else if (payType == "PO")
            {
                txtAccountNumber.Text = gwHelper.DecryptMyData(tInfo.AcctNo);
            }

            txtName.Focus();
        }

        protected void btnManageWallet_Click(object sender, EventArgs e)
        {
            // Navigates to the ManageWallet control of this tab, passing this module's id as mid.
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(this.TabId, "ManageWallet", "mid=" + this.ModuleId));
        }
    }
}
