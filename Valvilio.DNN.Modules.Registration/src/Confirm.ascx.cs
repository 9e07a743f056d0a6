/*
 * Runs the last checkout step. It reads the cart, customer and billing account that Step1 and
 * Step2 left in session, takes the payment, stores its outcome and then completes the
 * registration. Pay writes a PENDING payment-history row and then either charges a direct gateway
 * at once or sends the buyer to a hosted gateway. When the buyer comes back, Page_Load finds
 * Session["PayHistID"] and passes the hosted answer to Finish. Finish is the one place that
 * records the result and, on approval, creates the user, subscription, roles, stock change and
 * mails. SetUp configures both kinds of gateway from the module settings.
 */
using System;
using System.Web;
using System.Web.Security;
using DotNetNuke.Common;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Localization;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway;

namespace Valvilio.DNN.Modules.Registration
{
    /// <summary>
    /// Checkout step after Step2: shows the order (RegCartConfirm), takes the payment Step2 chose (a direct gateway,
    /// a hosted gateway's page and its return with hosted=1, or check, cash and bill me later through the Manual
    /// gateway), records the customer, the payment and the subscription, gives the products' roles, sends the mails
    /// and goes to ConfirmStatus.
    /// </summary>
    public partial class Confirm : RegistrationModuleBase
    {
        /// <summary>
        /// The controllers are created with the control and are used only for the length of one
        /// request.
        /// </summary>
        private RegistrationController rc = new RegistrationController();
        private CheckoutController checkout = new CheckoutController();

        /// <summary>
        /// The cart copy used for confirmation; Page_Load takes it from Session["RegCart"] the
        /// first time, and Step1 clears it on each new submit.
        /// </summary>
        private RegProductsInfo RegCart => (RegProductsInfo)Session["RegCartConfirm"];

        private RegCustomerInfo Customer => (RegCustomerInfo)Session["RegCustomerInfo"];

        private RegBillingAccountInfo Account => (RegBillingAccountInfo)Session["RegBillingAccountInfo"];

        /// <summary>
        /// The charged total is the cart price plus any session surcharge, with a missing surcharge
        /// counted as 0. For example, a price of 100.00 and a surcharge of 3.50 give 103.50.
        /// </summary>
        private decimal Amount => RegCart.Price + Convert.ToDecimal(Session["SurchargeAmount"] ?? 0M);

        protected void Page_Load(object sender, EventArgs e)
        {
            // Snapshots the cart only when no confirmation copy exists yet, so later loads of this
            // page keep the cart that was first confirmed.
            if (Session["RegCartConfirm"] == null)
            {
                Session["RegCartConfirm"] = Session["RegCart"];
            }
            // Without a cart, a customer and a billing account the payment cannot be built, so the
            // buyer is sent back to the start of checkout.
            if (RegCart == null || Customer == null || Account == null)
            {
                Response.Redirect(Globals.NavigateURL(string.Empty, "ctlname=Step1"));
                return;
            }
            // On postbacks the labels keep their values from view state, and the work is done by
            // the button handlers.
            if (Page.IsPostBack)
            {
                return;
            }
            lblItem.Text = HttpUtility.HtmlEncode(RegCart.ProductName);
            lblQuantity.Text = RegCart.Quantity.ToString();
            // The amount is formatted with the store currency format that Step1 puts in session.
            lblPrice.Text = Amount.ToString("C", (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"]);
            lblPaymentType.Text = HttpUtility.HtmlEncode(Account.PaymentType);
            lblCustomer.Text = HttpUtility.HtmlEncode(Customer.FirstName + " " + Customer.LastName + ", " + Customer.Address1 + ", " + Customer.City + " " + Customer.State + " " + Customer.Zip);
            lblDiscountDesc.Text = Convert.ToString(Session["DiscountDesc"]) + Convert.ToString(Session["PayInFullDesc"]);
            if (Convert.ToString(Settings["ConfirmPageTitle"]).Length > 2)
            {
                lblTitle.Text = Settings["ConfirmPageTitle"].ToString();
            }
            // A hosted gateway together with a PayHistID in session means the buyer has come back
            // from the gateway's page: the pending row that Pay wrote is loaded and completed with
            // the gateway's answer.
            if (IsHostedGateway && Session["PayHistID"] != null)
            {
                var gateway = CreateHostedGateway((int)Session["PayHistID"]);
                Finish(rc.GetPaymentHistory((int)Session["PayHistID"]), gateway.HandleHostedReturn());
            }
            else if (GetSettingsValue("HideConfirmPage"))
            {
                Pay();
            }
        }

        protected void btnConfirm_Click(object sender, EventArgs e)
        {
            Pay();
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect(Globals.NavigateURL(string.Empty, "ctlname=Step2"));
        }

        /// <summary>Saves the customer and a pending payment, then pays through the gateway of the payment type.</summary>
        private void Pay()
        {
            var customer = Customer;
            // The customer is saved first so that its id can go on the payment row; the updated
            // customer is then put back in session for Finish and for later pages.
            customer.CustomerID = checkout.SaveCustomer(customer, GetSettingsValue("UseSelsaVanCustomer"));
            Session["RegCustomerInfo"] = customer;

            var account = Account;
            // The row starts as PENDING with an empty account number and a 1900-01-01 clear date.
            // ExpRoute takes the card expiry date or, when that is null, the ACH routing number.
            var payhist = new PaymentHistoryInfo
            {
                CustomerID = customer.CustomerID, ProductID = RegCart.ProductID, ProductName = RegCart.ProductName,
                PayType = account.PaymentType, TransType = "Sale", PayDate = DateTime.Now, Amount = Amount,
                Quantity = Convert.ToInt32(RegCart.Quantity), AcctNo = "", ExpRoute = account.ExpireDate ?? account.ACHRoutingNumber,
                BillingName = account.NameOnAccount, BillingAddress = account.CardHolderAddress, BillingCity = account.CardHolderCity,
                BillingState = account.CardHolderState, BillingZip = account.CardHolderZip, BillingCountry = account.CardHolderCountry,
                Coupon = Convert.ToString(Session["CouponCode"]), Status = "PENDING", ClearDate = new DateTime(1900, 1, 1),
                IPAddress = Request.UserHostAddress, PortalID = PortalId
            };
            payhist.PayHistID = rc.AddPayHistAdmin(payhist);
            // Stored in session so that a hosted return can find this row in Page_Load.
            Session["PayHistID"] = payhist.PayHistID;
            // The gateway gets the amount in invariant culture with two decimals, for example
            // 103.5 becomes "103.50" whatever the store culture is.
            account.Amount = Amount.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
            account.ProcessDate = DateTime.Now.ToString();

            // Check, Cash and BillMeLater always go through the MANUAL gateway code; every other
            // payment type uses the configured gateway.
            string code = account.PaymentType == "Check" || account.PaymentType == "Cash" || account.PaymentType == "BillMeLater" ? "MANUAL" : GatewayCode;
            // A gateway that is not direct takes the buyer to its own page and the method stops
            // here; the payment is finished when the buyer returns to Page_Load.
            if (!CheckoutController.IsDirectGateway(code))
            {
                var hosted = CreateHostedGateway(payhist.PayHistID);
                hosted.HostedRedirect(new RegCustomer(customer));
                return;
            }
            var gateway = ValvilioDirectGateway.Create(code);
            SetUp(gateway, payhist.PayHistID);
            // The payment-history id is used as the invoice number, which ties the gateway's
            // transaction to this row.
            var billing = new RegAccount(account) { InvoiceNo = payhist.PayHistID.ToString(), TransType = "Sale" };
            // The account number is written to the row only when DoNotSaveCC is not set to true;
            // otherwise it stays empty.
            if (!GetSettingsValue("DoNotSaveCC"))
            {
                payhist.AcctNo = account.AccountNumber ?? "";
            }
            // Only the direct path asks UpdatePaymentHistory to encrypt the account number; on a
            // hosted return the row has no account number.
            Finish(payhist, gateway.Process(new RegCustomer(customer), billing), true);
        }

        /// <summary>Records the gateway's answer; an approved payment completes the registration and goes to ConfirmStatus.</summary>
        private void Finish(PaymentHistoryInfo payhist, PaymentStatus status, bool encryptAccNo = false)
        {
            payhist.Success = status.Success;
            // A gateway that gives no status text gets APPROVED or DECLINED from its Success flag.
            payhist.Status = status.Status ?? (status.Success ? "APPROVED" : "DECLINED");
            payhist.Notes = status.Notes;
            payhist.TransID = status.TransID;
            payhist.AuthCode = status.AuthCode;
            rc.UpdatePaymentHistory(payhist, encryptAccNo);
            // ConfirmStatus reads the result from this session object.
            Session["PaymentStatusInfo"] = new PaymentStatusInfo { PostedDate = DateTime.Now.ToString(), AuthCode = status.AuthCode, Status = payhist.Status, TransID = status.TransID, Notes = status.Notes, Amount = payhist.Amount.ToString() };
            if (!status.Success)
            {
                // On a decline the id is cleared, so a reload does not take the hosted-return
                // branch again and the next Confirm click writes a new pending row.
                Session["PayHistID"] = null;
                lblMessage.Text = HttpUtility.HtmlEncode(Localization.GetString("Declined.Text", LocalResourceFile) + " " + status.Notes);
                lblMessage.Visible = true;
                return;
            }

            var customer = Customer;
            var user = (UserInfo)Session["UserInfo"];
            // A UserInfo with a negative UserID is the account Step1 prepared for an anonymous
            // buyer; it is created and signed in only now, after the payment is approved.
            if (user != null && user.UserID < 0)
            {
                CheckoutController.CreateUser(user);
                FormsAuthentication.SetAuthCookie(user.Username, false);
            }
            // For a buyer who is already logged in, Step1 leaves Session["UserInfo"] null, so the
            // current portal user is used instead.
            user = user ?? UserInfo;
            if (RegCart.Recurring)
            {
                var sub = checkout.AddSubscription(customer, RegCart, payhist, status.GwCustID);
                Session["SubscriptionInfo"] = sub;
            }
            checkout.GiveRoles(PortalId, user.UserID, RegCart, Convert.ToString(Settings["Roles"]));
            if (GetSettingsValue("EnableInvMgmt"))
            {
                // With inventory management on, the stock of the product is changed by the
                // quantity bought.
                new ProductsController().UpdateProductQtyOnHand(RegCart.ProductID, Convert.ToInt32(RegCart.Quantity));
            }
            new RegMail().SendMail(customer, Account, customer.Email, user, ModuleId, payhist.PayHistID.ToString(), GetSettingsValue("BillMgrIntegrated"),
                Convert.ToString(Settings["Moderate"]), Convert.ToString(Settings["RegTypeSetup"]), Convert.ToString(Settings["MailFromEmailAddress"]),
                Convert.ToString(Settings["MailToEmailAddress"]), (RegFileUploads)Session[RegFileUploads.Key] ?? new RegFileUploads());
            RegProCRM.CallCRM(new RegCustomer(customer), new RegAccount(Account), new RegProduct(RegCart));
            // The redirect is the last step, so every record, role and mail above is done before
            // the buyer reaches ConfirmStatus.
            Response.Redirect(Globals.NavigateURL(string.Empty, "ctlname=ConfirmStatus"));
        }

        /// <summary>
        /// Gives a direct or hosted gateway the same merchant credentials, flags, store details,
        /// return and notification URLs, and a one-item cart. The cart's OrderID is the
        /// payment-history id.
        /// </summary>
        private void SetUp(ValvilioGateway gateway, int payHistId)
        {
            gateway.MerchantId = MerchantId;
            gateway.MerchantKey = MerchantKey;
            gateway.GatewayId = GatewayId;
            gateway.GatewayKey = GatewayKey;
            gateway.TestMode = GetSettingsValue("TestMode");
            gateway.AuthorizeOnly = GetSettingsValue("AuthOnly");
            gateway.StoreName = Convert.ToString(Settings["RegName"]);
            gateway.StoreCulture = Convert.ToString(Settings["StoreCurrency"]);
            gateway.CustomUrl = Convert.ToString(Settings["PPLogoURL"]);
            // The return and notification URLs are absolute and built from the host of this
            // request, so the gateway calls back the same site.
            gateway.HostedReturnUrl = Globals.AddHTTP(Request.Url.Authority) + ConfirmHostedUrl;
            gateway.NotificationUrl = Globals.AddHTTP(Request.Url.Authority) + EditUrl("Gateway", GatewayCode, "IPN");
            gateway.ShoppingCart = new BillingMgr.SelsaVan { new RegProduct(RegCart) };
            gateway.ShoppingCart.OrderID = payHistId;
        }

        private ValvilioHostedGateway CreateHostedGateway(int payHistId)
        {
            var gateway = ValvilioHostedGateway.Create(GatewayCode);
            SetUp(gateway, payHistId);
            return gateway;
        }

        /// <summary>
        /// Reads a module setting as a boolean. A setting that is missing or does not parse as true
        /// or false reads as false, and bool.TryParse ignores case, so "True" and "true" both
        /// count.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool value = false;
            if (Settings[key] != null)
            {
                bool.TryParse(Settings[key].ToString(), out value);
            }
            return value;
        }
    }
}
