/*
 * Shows the signed-in user's invoices in a grid and lets them pay an unpaid one through a second
 * view holding a payment form. Page_Load copies the host-set tab ids and payment methods into
 * hidden fields and view state, then BindInvoice loads the user's invoices into session and binds
 * them. The filter buttons rebuild a DataView from that session copy and store the filter string
 * in session, so a later rebind applies it again. lkBuy_Click fills the payment form from one grid
 * row, and ibSubmitPayment_Click reloads that invoice, adds any surcharge, sends it through a
 * gateway and passes the result to ProcessStatus, which records history and marks the invoice paid
 * on success.
 */
namespace Valvilio.DNN.Modules.Registration
{
    using DotNetNuke.Common;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Entities.Tabs;
    using DotNetNuke.Services.Exceptions;
    using DotNetNuke.Services.Localization;
    using DotNetNuke.Services.Log.EventLog;
    using Valvilio.DNN.Modules.BillingMgr;
    using Valvilio.Modules.Common;
    using Valvilio.Modules.Gateway;
    using System;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class ViewInvoice : PortalModuleBase
    {
        /// <summary>
        /// One-product cart built in LoadGatewaySettings and handed to the gateway before Process
        /// is called.
        /// </summary>
        IShoppingCart cart;
        private EventLogController objEventLog = new EventLogController();
        private RegistrationController regCon = new RegistrationController();
        private BillingInvoiceController ic = new BillingInvoiceController();
        private MyRegToolBox regToolBox = new MyRegToolBox();

        /// <summary>
        /// Plain field, so it holds only what was set during the current request; Page_Load copies
        /// it into view state, and GetRegTabID reads that copy on postbacks.
        /// </summary>
        private int _regTabId;
        public int regTabId
        {
            get
            {
                return _regTabId;
            }
            set
            {
                this._regTabId = value;
            }
        }

        private int _regModuleID;
        public int regModuleID
        {
            get
            {
                return _regModuleID;
            }
            set
            {
                this._regModuleID = value;
            }
        }

        private int _billingMgrTabId;
        public int billingMgrTabId
        {
            get
            {
                return _billingMgrTabId;
            }
            set
            {
                this._billingMgrTabId = value;
            }
        }

        /// <summary>
        /// Decides in Page_Load whether grid column 1 is shown.
        /// </summary>
        private bool _showPayNow = false;
        public bool showPayNow
        {
            get
            {
                return _showPayNow;
            }
            set
            {
                this._showPayNow = value;
            }
        }

        /// <summary>
        /// Semicolon-separated entries, each "text,value", parsed into the payment method list in
        /// lkBuy_Click; for example "Card,CreditCard;Check,Check" gives two items, and each entry
        /// must contain a comma or arr2[1] is out of range.
        /// </summary>
        private string _payMethods = "";
        public string payMethods
        {
            get
            {
                return this._payMethods;
            }
            set
            {
                this._payMethods = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // BindInvoice casts this session value as the row filter, so it has to be set
                // before the first bind; the empty string means no filter.
                Session["sInvoiceFilter"] = "";
                Session["sInvoiceSort"] = "";

                hdBillingMgrTabID.Value = billingMgrTabId.ToString();
                hdRegTabID.Value = regTabId.ToString();
                // Kept here because postbacks read the tab id through GetRegTabID, not through the
                // property.
                ViewState["RegTabID"] = regTabId;

                hdPayMethods.Value = payMethods;

                // Index 1 depends on the column order in the grid markup; moving that column
                // changes which column this toggles.
                if (this.showPayNow)
                    this.grdInvoice.Columns[1].Visible = true;
                else
                    this.grdInvoice.Columns[1].Visible = false;

                BindInvoice();

                mvMain.SetActiveView(viewInvoice);
            }
        }

        private void BindInvoice()
        {
            // The result is kept in session so btnFilter_Click and btnShowAll_Click can filter it
            // again without another query.
            DataSet ds = ic.BillMgrListInvoicesByLoginReg(this.UserInfo.Username);
            Session["dsInvoice"] = ds;

            DataView dv = new DataView(ds.Tables[0]);
            // After a payment this applies the filter that was in place again, so the user keeps
            // their current view of the grid.
            dv.RowFilter = (string)Session["sInvoiceFilter"];
            grdInvoice.DataSource = dv;
            grdInvoice.DataBind();
        }

        /// <summary>
        /// Builds a URL to the current tab with the "Invoice" control key, passing regModuleID as
        /// mid and the invoice id as OrderID.
        /// </summary>
        protected string BuildPrintInvoiceLink(Object invoiceID)
        {
            return Globals.NavigateURL(this.PortalSettings.ActiveTab.TabID, "Invoice", new string[] { "mid", regModuleID.ToString(), "OrderID", invoiceID.ToString() });
        }

        /// <summary>
        /// Shows the pay link only on data rows whose pay status label reads exactly "Unpaid"; the
        /// comparison is case-sensitive, so any other text hides the link.
        /// </summary>
        protected void grdInvoice_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                if (e.Row.DataItem != null)
                {
                    Control lkBuy = (Control)e.Row.FindControl("lkBuy");
                    Label lblPayStatus = (Label)e.Row.FindControl("lblPayStatus") as Label;

                    if (lblPayStatus.Text == "Unpaid")
                        lkBuy.Visible = true;
                    else
                        lkBuy.Visible = false;
                }
            }
        }

        /// <summary>
        /// Stores the clicked row's invoice id in a hidden field; Convert.ToInt32 throws if the
        /// label text is not a whole number.
        /// </summary>
        protected void lkViewSub_Click(object sender, EventArgs e)
        {
            trMessage.Visible = false;
            LinkButton itemDetails = (LinkButton)sender;
            GridViewRow gvr = (GridViewRow)itemDetails.NamingContainer;

            Label lblInvoiceID = gvr.FindControl("lblInvoiceID") as Label;
            int invoiceID = Convert.ToInt32(lblInvoiceID.Text);
            hdInvoiceID.Value = invoiceID.ToString();
        }

        /// <summary>
        /// Copies the clicked row's customer, invoice, balance and address into the payment form,
        /// rebuilds the payment method and address lists, and switches to the payment view. The row
        /// is found through the link button's NamingContainer, so each FindControl name must match
        /// a control in the grid template.
        /// </summary>
        protected void lkBuy_Click(object sender, EventArgs e)
        {
            lblPayMessage.Visible = false;
            trMessage.Visible = false;
            LinkButton invoiceDetails = (LinkButton)sender;
            GridViewRow gvr = (GridViewRow)invoiceDetails.NamingContainer;

            Label lblCustomerID = gvr.FindControl("lblCustomerID") as Label;
            hdCustomerID.Value = lblCustomerID.Text;

            Label lblInvoiceID = gvr.FindControl("lblInvoiceID") as Label;
            Label lblInvoiceNo = gvr.FindControl("lblInvoiceNo") as Label;

            this.lblInvoiceID.Text = lblInvoiceID.Text;
            this.lblInvoiceNo.Text = lblInvoiceNo.Text;

            Label lblGrandTotal = gvr.FindControl("lblGrandTotal") as Label;
            hdBalance.Value = lblGrandTotal.Text;

            int regTabID = GetRegTabID();

            // Without a tab id the gateway and surcharge settings cannot be read, so the method
            // returns before switching views and the grid stays visible.
            if (regTabID <= 0)
                return;

            String gatewayID = regToolBox.GetRegSettingString(regTabID, "Gateway");
            this.hdGateway.Value = gatewayID;

            decimal total = 0;
            // TryParse leaves total at 0 when the balance text does not parse.
            decimal.TryParse(hdBalance.Value, out total);

            // When the Gateway setting equals PAYPALSTD the card number, expiry and security code
            // rows are hidden.
            if (gatewayID == "PAYPALSTD")
            {
                trCreditCardNumber.Visible = false;
                trCreditCardMessage.Visible = false;
                trExpirationDate.Visible = false;
                trSecurityCode.Visible = false;
            }

            // Create payment methods list
            if (!string.IsNullOrEmpty(hdPayMethods.Value))
            {
                char[] delimiter = {';'};
                if (hdPayMethods.Value.Length > 1)
                {
                    // Cleared first so clicking pay on several invoices does not repeat the items.
                    ddlPaymentMethod.Items.Clear();
                    string[] arr = this.hdPayMethods.Value.Split(delimiter);
                    foreach (string buf in arr)
                    {
                        string[] arr2 = new string[2];
                        arr2 = buf.Split(new char[] {','});
                        ddlPaymentMethod.Items.Add(new ListItem(arr2[0], arr2[1]));
                    }   
                }
            }

            // Calculate surcharge
            decimal surcharge = GetSurcharge(regTabId, total);
            // The surcharge uses the list's selected value; after the rebuild above, with no
            // explicit selection, that is the first item. The surcharge row is only shown here,
            // never hidden.
            if (surcharge > 0)
            {
                this.trSurcharge.Visible = true;
                this.lblSurchargeAmount.Text = surcharge.ToString("C", GetMyCurrency());
            }
            
            Label lblFirstName = gvr.FindControl("lblFirstName") as Label;
            Label lblLastName  = gvr.FindControl("lblLastName") as Label;
            Label lblAddress1  = gvr.FindControl("lblAddress1") as Label;
            Label lblCity      = gvr.FindControl("lblCity") as Label;
            Label lblZip       = gvr.FindControl("lblZip") as Label;
            Label lblCountry   = gvr.FindControl("lblCountry") as Label;
            
            txtName.Text = lblFirstName.Text + " " + lblLastName.Text;
            txtAddress.Text = lblAddress1.Text;
            txtCity.Text = lblCity.Text;
            txtZip.Text = lblZip.Text;

            BindCountry();
            string country = lblCountry.Text;

            ddlCountry.ClearSelection();
            // If the row's country code is not in the list, no country stays selected and
            // BindState falls back to its default country.
            if (ddlCountry.Items.FindByValue(country) != null)
            {
                ddlCountry.Items.FindByValue(country).Selected = true;
            }
            // state, year, currency
            BindState();
            SetYear();
            Label lblState = gvr.FindControl("lblState") as Label;
            string state   = lblState.Text;

            ddlState.ClearSelection();
            if (ddlState.Items.FindByValue(state) != null)
            {
                ddlState.Items.FindByValue(state).Selected = true;
            }

            // Also written to the text box so countries without a state list still show the stored
            // state.
            txtState.Text = state;
            
            // Formats with the NumberFormatInfo kept in session; if that entry is missing the
            // provider is null and the current culture's currency format is used.
            this.lblAmount.Text = string.Format(GetMyCurrency(), "{0:c}", total);

            mvMain.SetActiveView(viewPayForm);     
        }

        /// <summary>
        /// Picks the surcharge setting key from the selected payment method and lets
        /// regToolBox.GetSurcharge compute the amount from the surcharge type, that setting and the
        /// balance. Checking and Savings share ACHCheckingSurcharge; a type of "NoSurcharge" or any
        /// method not listed returns 0.
        /// </summary>
        private decimal GetSurcharge(int regTabID, decimal balance)
        {
            String surchargeType = regToolBox.GetRegSettingString(regTabID, "SurchargeType");
            if (surchargeType != "NoSurcharge")
            {
                switch (this.ddlPaymentMethod.SelectedValue)
                {
                    case "CreditCard":
                        return regToolBox.GetSurcharge(surchargeType, 
                                                        regToolBox.GetRegSettingString(regTabID, "CreditCardSurcharge"), 
                                                        balance);
                    case "Checking":
                    case "Savings":
                        return regToolBox.GetSurcharge(surchargeType, 
                                                        regToolBox.GetRegSettingString(regTabID, "ACHCheckingSurcharge"), 
                                                        balance);

                    case "Check":
                        return regToolBox.GetSurcharge(surchargeType, 
                                                        regToolBox.GetRegSettingString(regTabID, "CheckSurcharge"), 
                                                        balance);

                    case "Cash":
                        return regToolBox.GetSurcharge(surchargeType, 
                                                        regToolBox.GetRegSettingString(regTabID, "CashSurcharge"), 
                                                        balance);

                    case "BillMeLater":
                        return regToolBox.GetSurcharge(surchargeType, 
                                                        regToolBox.GetRegSettingString(regTabID, "BillMeLaterSurcharge"), 
                                                        balance);

                }
            }

            return 0;
        }

        /// <summary>
        /// A chosen pay status takes precedence over the date range, and the date range applies
        /// only when both dates are given. Single quotes in the dates are doubled so they stay
        /// inside the quoted filter value, for example O'B becomes O''B.
        /// </summary>
        protected void btnFilter_Click(object sender, EventArgs e)
        {
            trMessage.Visible = false;
            if (Session["dsInvoice"] == null)
                return;

            DataView dv = new DataView(((DataSet)Session["dsInvoice"]).Tables[0]);

            // Reset first so "All" with an empty date range shows every row and clears the stored
            // filter.
            dv.RowFilter ="";
            Session["sInvoiceFilter"] = "";

            if (ddlPayStatusSearch.SelectedValue != "All")
            {
                dv.RowFilter = "PayStatus ='" + ddlPayStatusSearch.SelectedValue + "'";
                Session["sInvoiceFilter"] = "PayStatus ='" + ddlPayStatusSearch.SelectedValue + "'";
            }
            else
                if (!string.IsNullOrEmpty(txtFromDate.Value) && !string.IsNullOrEmpty(txtToDate.Value))
                {
                    dv.RowFilter = "InvoiceDate >='" + txtFromDate.Value.Replace("'", "''") + "' and InvoiceDate <='" + txtToDate.Value.Replace("'", "''") + "'";
                    Session["sInvoiceFilter"] = "InvoiceDate >='" + txtFromDate.Value.Replace("'", "''") + "' and InvoiceDate <='" + txtToDate.Value.Replace("'", "''") + "'";
                }

            grdInvoice.DataSource = dv;
            grdInvoice.DataBind();

        }

        /// <summary>
        /// Drops any filter and binds every row from the session copy; nothing happens if the
        /// session no longer holds the invoices.
        /// </summary>
        protected void btnShowAll_Click(object sender, EventArgs e)
        {
            if(Session["dsInvoice"] != null)
            {
                DataView dv = new DataView(((DataSet)Session["dsInvoice"]).Tables[0]);

                dv.RowFilter = "";
                Session["sInvoiceFilter"] = "";

                grdInvoice.DataSource = dv;
                grdInvoice.DataBind();
            }
        }

        /// <summary>
        /// Builds the customer and account from the form, reloads the invoice by the id in
        /// lblInvoiceID and prices a single cart line as the invoice's subtotal, tax and shipping
        /// plus any surcharge. For example 100 + 8 + 5 with a surcharge of 3 gives a price of 116,
        /// while the account Amount keeps the balance text from the grid.
        /// </summary>
        protected void ibSubmitPayment_Click(object sender, EventArgs e)
        {
            int customerID = Convert.ToInt32(this.hdCustomerID.Value);
            PaymentStatus status = new PaymentStatus()
                                   {
                                       Success = false,
                                       Status = "PENDING",
                                       Notes = "Awaiting payment"
                                   }; ;
            ICustomer customer = new RegCustomer(regCon.GetCustomer(this.UserInfo.Username));
            if (customer == null)
                return;
            RegBillingAccountInfo billingAccount = new RegBillingAccountInfo();
            billingAccount.Amount = this.hdBalance.Value;
            billingAccount.NameOnAccount = this.txtName.Text;
            billingAccount.CardHolderAddress = this.txtAddress.Text;
            billingAccount.CardHolderCity = this.txtCity.Text;
            billingAccount.CardHolderCountry = this.ddlCountry.SelectedItem.Text;
            billingAccount.CardHolderState = this.ddlState.SelectedItem.Text;
            billingAccount.CardHolderZip = this.txtZip.Text;
            billingAccount.CVV2 = this.txtCVV2.Text;
            billingAccount.AccountNumber = this.txtAccountNumber.Text;
            // The month value is followed by the year item's two-digit value, so month value 07
            // and year value 27 give 0727.
            billingAccount.ExpireDate = this.ddlExpireMonth.SelectedValue + this.ddlExpireYear.Text;
            billingAccount.PaymentType = this.ddlPaymentMethod.SelectedValue;

            // For bank accounts the ACH account number replaces the card number, and the routing
            // number and description are filled in.
            if (billingAccount.PaymentType == "Checking" || billingAccount.PaymentType == "Savings")
            {
                billingAccount.ACHRoutingNumber = this.txtRoutingNo.Text;
                billingAccount.AccountNumber = this.txtACHAccountNumber.Text;
                billingAccount.ACHDescription = "Web Store Purchase";
                billingAccount.ACHDescriptionDate = DateTime.Now.ToShortDateString();
            }

            IAccount account = new RegAccount(billingAccount);

            int invoiceID = 0;
            // The label was set in lkBuy_Click; text that does not parse leaves the id at 0.
            int.TryParse(this.lblInvoiceID.Text, out invoiceID);

            BillMgrInvoiceInfo billMgrinvoice = this.ic.BillMgrGetInvoice(invoiceID);

            RegProductsInfo RegCart = new RegProductsInfo();
            RegCart.Description = billMgrinvoice.InvoiceNo;
            RegCart.PortalID = this.PortalId;
            
            // Calculate surcharge
            decimal surcharge = GetSurcharge(this.regTabId, billMgrinvoice.SubTotal + billMgrinvoice.TaxTotal + billMgrinvoice.ShippingTotal);

            RegCart.Price = billMgrinvoice.SubTotal + billMgrinvoice.TaxTotal + billMgrinvoice.ShippingTotal + surcharge;
            RegCart.ProductName = billMgrinvoice.InvoiceNo;
            RegCart.Quantity = 1;

            // Only CreditCard and Checking go through the gateway and on to ProcessStatus; for
            // other methods the method ends after this switch.
            switch (this.ddlPaymentMethod.SelectedValue)
            {
                case "CreditCard":
                case "Checking":
                    ValvilioDirectGateway gateway = ValvilioDirectGateway.Create(regToolBox.GetRegSettingString(GetRegTabID(), "Gateway"));
                    // Settings, including the cart, must be loaded before Process is called.
                    LoadGatewaySettings(gateway, RegCart); 
                    status = gateway.Process(customer, account);
                    this.ProcessStatus(status, status.Success, customer, account, RegCart);
                    break;

                case "Check":
                      status.Notes = Localization.GetString("CheckLabel.Text", this.LocalResourceFile);
                    break;
            }     
        }

        /// <summary>
        /// Writes a payment history row for both outcomes. A PaymentType of "Credit Card" stores
        /// the expiry date and gateway notes, and any other type stores the routing number and ACH
        /// description in those places. On success the invoice header is marked Paid by number and
        /// its detail rows by id, the form is cleared, the grid is bound again with the stored
        /// filter and shown with a message. On failure the form stays open with a localized message
        /// built from the status and notes.
        /// </summary>
        private void ProcessStatus(PaymentStatus status, bool success, ICustomer customer, IAccount account, RegProductsInfo regCart)
        {
            if (success)
            {
                if (account.PaymentType == "Credit Card")
                {
                    regCon.AddPaymentHistory(customer.CustomerID, regCart.ProductName, account.PaymentType, regCart.Price, 1, account.AccountNumber, account.ExpireDate, status.TransID, account.CardHolderAddress, account.CardHolderZip, status.Notes, status.Status, status.AuthCode, lblInvoiceNo.Text, (string)Session["CouponCode"]);
                }
                else
                    regCon.AddPaymentHistory(customer.CustomerID, regCart.ProductName, account.PaymentType, regCart.Price, 1, account.AccountNumber, account.ACHRoutingNumber, status.TransID, account.CardHolderAddress, account.CardHolderZip, account.ACHDescription, status.Status, status.AuthCode, lblInvoiceNo.Text, (string)Session["CouponCode"]);

                this.ic.BillMgrUpdateInvoicePayStatus(this.lblInvoiceNo.Text, "Paid");
                
                this.ic.BillMgrUpdateInvoiceDetailPayStatus(Convert.ToInt32(this.lblInvoiceID.Text), true);

                this.ClearPaymentForm();

                BindInvoice();

                mvMain.SetActiveView(viewInvoice);
                trMessage.Visible = true;
                lblMessage.Text = "Payment Processed Successfully";
            }
            else
            {
                if (account.PaymentType == "Credit Card")
                {
                    regCon.AddPaymentHistory(customer.CustomerID, regCart.ProductName, account.PaymentType, regCart.Price, 1, account.AccountNumber, account.ExpireDate, status.TransID, account.CardHolderAddress, account.CardHolderZip, status.Notes, status.Status, status.AuthCode, lblInvoiceNo.Text, (string)Session["CouponCode"]);
                }
                else
                    regCon.AddPaymentHistory(customer.CustomerID, regCart.ProductName, account.PaymentType, regCart.Price, 1, account.AccountNumber, account.ACHRoutingNumber, status.TransID, account.CardHolderAddress, account.CardHolderZip, account.ACHDescription, status.Status, status.AuthCode, lblInvoiceNo.Text, (string)Session["CouponCode"]);
                
                this.lblPayMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
                this.lblPayMessage.Text = string.Format(Localization.GetString("CouldNotProcessPayment.Text", this.LocalResourceFile), (object) status.Status, (object) status.Notes);
                this.lblPayMessage.Visible = true;
            }
        }

        /// <summary>
        /// Returns 0 when view state holds no int under this key, and callers treat a value of 0 or
        /// less as "no tab".
        /// </summary>
        private int GetRegTabID()
        {
            object value = ViewState["RegTabID"];
            return value is int ? (int)value : 0;
        }

        /// <summary>
        /// Wraps the cart line in a one-product cart and copies the registration tab's gateway
        /// settings and this module's settings onto the gateway. With no tab id it returns before
        /// setting anything, so the gateway keeps its defaults.
        /// </summary>
        protected virtual void LoadGatewaySettings(ValvilioGateway gateway, RegProductsInfo regCart)
        {
            int regTabID = GetRegTabID();
            if (regTabID <= 0)
                return;
            IProduct product = new RegProduct(regCart);

            SelsaVan selsaVan = new SelsaVan();
            selsaVan.Add(product);
            cart = selsaVan;
            gateway.ShoppingCart = this.cart;
            gateway.HostedReturnUrl = regToolBox.GetRegSettingString(regTabID, "Gateway");
            gateway.NotificationUrl = regToolBox.GetRegSettingString(regTabID, "NotificationUrl");
            gateway.MerchantId = regToolBox.GetRegSettingString(regTabID, "MerchantID");
            gateway.MerchantKey = regToolBox.GetRegSettingString(regTabID, "MerchantKey");
            gateway.GatewayId = regToolBox.GetRegSettingString(regTabID, "GatewayId");
            gateway.GatewayKey = regToolBox.GetRegSettingString(regTabID, "GatewayKey");
            gateway.TestMode = regToolBox.GetRegSettingBool(regTabID, "TestMode");
            gateway.AuthorizeOnly = regToolBox.GetRegSettingBool(regTabID, "AuthOnly");
            gateway.StoreName = regToolBox.GetRegSettingString(regTabID, "StoreName");
            gateway.StoreNumber = regToolBox.GetRegSettingString(regTabID, "StoreNumber");
            gateway.StoreCulture = regToolBox.GetRegSettingString(regTabID, "StoreCurrency");
            gateway.DefaultCountry = this.Settings["DefaultCountry"] as string;
            gateway.CustomText = this.Settings["ReceiptLinkText"] as string;
            gateway.CustomUrl = this.Settings["PPLogoURL"] as string;
            gateway.CustomEmail = this.Settings["SendToEmail"] as string;
        }

        protected void ibCancel_Click(object sender, EventArgs e)
        {
            // Returns to the grid without clearing the form, so reopening keeps what was typed
            // until lkBuy_Click fills it again.
            mvMain.SetActiveView(viewInvoice);
        }

        /// <summary>
        /// Setting SelectedValue to "0" needs both lists to hold an item with that value, or the
        /// list control throws; BindState inserts one for states.
        /// </summary>
        public void ClearPaymentForm()
        {
            this.txtAccountNumber.Text = "";
            this.txtAddress.Text = "";
            this.txtCity.Text = "";
            this.txtCVV2.Text = "";
            this.txtName.Text = "";
            this.txtState.Text = "";
            this.txtZip.Text = "";
            this.ddlCountry.SelectedValue = "0";
            this.ddlState.SelectedValue = "0";
        }

        /// <summary>
        /// Reshows the fields for the new method and recalculates the surcharge from the balance
        /// stored in the hidden field.
        /// </summary>
        protected void ddlPaymentMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            string index = this.ddlPaymentMethod.SelectedValue;

            SetDisplayForPaymentType(index);

            decimal total = 0;
            decimal.TryParse(hdBalance.Value, out total);

            // Calculate surcharge
            decimal surcharge = GetSurcharge(regTabId, total);
            if (surcharge > 0)
            {
                this.trSurcharge.Visible = true;
                this.lblSurchargeAmount.Text = surcharge.ToString("C", GetMyCurrency());
            }
        }

        /// <summary>
        /// Starts with the ACH rows hidden, then each case shows the rows its method needs.
        /// InternetBanking shows the merchant bank name and account from module settings in
        /// read-only fields; PO uses the card number row for the order number; Cash, COD and
        /// Telephone hide both groups; any other value is treated as a card.
        /// </summary>
        private void SetDisplayForPaymentType(string selectedItemVale)
        {
            HideACHFields();
            switch (selectedItemVale)
            {
                case "CreditCard":
                    HideACHFields();
                    ShowCreditCardFields();
                    this.lblAcctLabel.Text = Localization.GetString("txtAccount_Number.Text", this.LocalResourceFile);
                    break;
                case "Checking":
                case "Savings":
                case "Check":
                case "CheckWithAccount":
                    ShowACHFields();
                    HideCreditCardFields();
                    this.lblACHAccountNumber.Text = Localization.GetString("txtAccount_Number.Text", this.LocalResourceFile);
                    this.lblACHRoutingNumber.Text = Localization.GetString("txtBank_Routing_No.Text", this.LocalResourceFile);
                    break;
                case "InternetBanking":
                    ShowACHFields();
                    HideCreditCardFields();
                    this.lblACHAccountNumber.Text = Localization.GetString("lblMerchantBankAccountNumber.Text", this.LocalResourceFile);
                    this.lblACHRoutingNumber.Text = Localization.GetString("lblMerchantBankName.Text", this.LocalResourceFile);
                    this.txtRoutingNo.ReadOnly = true;
                    this.txtRoutingNo.CssClass = "noborder";
                    this.txtACHAccountNumber.ReadOnly = true;
                    this.txtACHAccountNumber.CssClass = "noborder";

                    if (this.Settings["IBMerchantBankName"] != null)
                        this.txtRoutingNo.Text = this.Settings["IBMerchantBankName"].ToString();

                    if (this.Settings["IBMerchantAccountNumber"] != null)
                        this.txtACHAccountNumber.Text = this.Settings["IBMerchantAccountNumber"].ToString();

                    break;
                case "PO":
                    this.lblAcctLabel.Text = Localization.GetString("Purchase_Order.Text", this.LocalResourceFile);
                    HideACHFields();
                    this.trCreditCardNumber.Visible = true;
                    this.trExpirationDate.Visible = false;
                    this.trSecurityCode.Visible = false;
                    break;
                case "Cash":
                case "COD":
                case "Telephone":
                    HideCreditCardFields();
                    HideACHFields();
                    break;
                default:
                    ShowCreditCardFields();
                    HideACHFields();
                    this.lblAcctLabel.Text = Localization.GetString("txtAccount_Number.Text", this.LocalResourceFile);
                    break;
            }

        }

        private void ShowACHFields()
        {
            this.trACHAccountNumber.Visible = true;
            this.trACHRountingNumber.Visible = true;
            this.trACHDescription.Visible = true;
        }

        private void HideACHFields()
        {
            this.trACHAccountNumber.Visible = false;
            this.trACHRountingNumber.Visible = false;
            this.trACHDescription.Visible = false;
        }

        private void ShowCreditCardFields()
        {
            this.trCreditCardNumber.Visible = true;
            this.trExpirationDate.Visible = true;
            this.trSecurityCode.Visible = true;
        }

        private void HideCreditCardFields()
        {
            this.trCreditCardNumber.Visible = false;
            this.trExpirationDate.Visible = false;
            this.trSecurityCode.Visible = false;
        }

        /// <summary>
        /// True when GetStates returns at least one row for the selected country; with no selection
        /// the country code is the empty string.
        /// </summary>
        private bool HasStates()
        {
            // Determine if a state exists for this country
            string countryCode = string.Empty;
            // this bit is needed in order to disallow selecting the default prompt from being bound to a postback
            if (ddlCountry.SelectedItem != null)
                countryCode = ddlCountry.SelectedItem.Value;
            DataSet countryState = regCon.GetStates(countryCode);
            if (countryState != null && countryState.Tables.Count > 0 && countryState.Tables[0].Rows.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Binds Country as the visible text and Code as the value that lkBuy_Click matches against
        /// the row's country.
        /// </summary>
        private void BindCountry()
        {
            this.ddlCountry.ClearSelection();
            DataSet dr = regCon.GetCountry();
            if (dr != null)
            {
                this.ddlCountry.DataSource = dr;
                this.ddlCountry.DataTextField = "Country";
                this.ddlCountry.DataValueField = "Code";
                this.ddlCountry.DataBind();
            }
        }

        /// <summary>
        /// Falls back to "US" when no country is selected or the "0" prompt is selected. When
        /// states exist, a prompt row with code "0" is put first, and the drop-down and the
        /// required state and zip validators are turned on; otherwise free-text state entry is
        /// shown and those validators are turned off.
        /// </summary>
        private void BindState()
        {
            string countryCode = "US";
            // this bit is needed in order to disallow selecting the default prompt from being bound to a postback
            if (ddlCountry.SelectedItem != null && ddlCountry.SelectedItem.Value != "0")
            {
                countryCode = ddlCountry.SelectedItem.Value;
            }

            DataSet dr = regCon.GetStates(countryCode);
            if (dr != null && dr.Tables.Count > 0 && dr.Tables[0].Rows.Count > 0)
            {
                DataTable dt = dr.Tables[0];
                DataRow rows = dt.NewRow();
                rows["State"] = Localization.GetString("Select_State.Text", LocalResourceFile);
                rows["StateCode"] = "0";

                // Putting the prompt at index 0 makes it the default choice and gives
                // ClearPaymentForm the "0" value it selects.
                dt.Rows.InsertAt(rows, 0);

                this.ddlState.DataSource = dr;
                this.ddlState.DataTextField = "State";
                this.ddlState.DataValueField = "StateCode";
                this.ddlState.DataBind();

                this.ddlState.Visible = true;
                this.rfvState.Enabled = true;
                this.rfvState.Visible = true;
                this.txtState.Visible = false;
                this.rfvZip.Visible = true;
                this.rfvZip.Enabled = true;
                this.ddlState.Focus();
            }
            else
            {
                this.ddlState.Visible = false;
                this.rfvState.Enabled = false;
                this.rfvState.Visible = false;
                this.txtState.Visible = true;
                this.rfvZip.Visible = false;
                this.rfvZip.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the state list for the newly chosen country.
        /// </summary>
        protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindState();
            this.txtState.Focus();
        }

        /// <summary>
        /// Returns the first module on the tab whose module name matches case-insensitively and is
        /// not deleted, and throws ApplicationException when none matches.
        /// </summary>
        public int GetModuleIdByName(int tabId, string moduleName)
        {
            ModuleController mc = new ModuleController();

            var moduleHash = mc.GetTabModules(tabId);
            foreach (ModuleInfo module in moduleHash.Values)
            {
                if ((string.Compare(module.DesktopModule.ModuleName, moduleName, true) == 0) && (module.IsDeleted == false))
                {
                    return module.ModuleID;
                }
            }
            // exception is thrown
            throw new ApplicationException(string.Format("Can't get ModuleId for given module name '{0}'", moduleName));
        }

        /// <summary>
        /// Throws ApplicationException instead of returning a default when the portal has no tab
        /// with that name.
        /// </summary>
        public int GetTabIdByTabName(int portalId, string tabName)
        {
            TabController tc = new TabController();
            TabInfo page = tc.GetTabByName(tabName, portalId);
            if (page != null)
            {
                return page.TabID;
            }
            // exception is thrown
            throw new ApplicationException(string.Format("Can't get TabId for given Portalid={0} and TabName='{1}'", portalId, tabName));
        }

        /// <summary>
        /// Returns an empty string for the null-date sentinels and otherwise the short date;
        /// Convert.ToDateTime throws when the text is not a date, and a null argument throws before
        /// any check.
        /// </summary>
        public string loadDate(object str)
        {
            DateTime temp = Convert.ToDateTime(str.ToString());
            if (temp == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
                return Null.NullString;
            else
                return (temp.ToShortDateString());
        }

        /// <summary>
        /// Returns true only for non-empty text that DateTime.Parse accepts under the current
        /// culture; null and empty text return false.
        /// </summary>
        public static bool IsDate(string anyString)
        {
            if (anyString == null) anyString = "";
            if (anyString.Length > 0)
            {
                try
                {
                    DateTime dt = DateTime.Parse(anyString);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds 16 items, from the current year through 15 years ahead, each showing four digits
        /// and carrying the two-digit year as its value.
        /// </summary>
        private void SetYear()
        {
            this.ddlExpireYear.Items.Clear();
            DateTime date = DateTime.Now;
            for (int i = 0; i <= 15; i++)
            {
                date = DateTime.Now.AddYears(i);

                this.ddlExpireYear.Items.Add(new ListItem(date.ToString("yyyy"), date.ToString("yy")));
            }
        }

        /// <summary>
        /// Returns false when the key is empty, missing, or its text is not accepted by
        /// bool.TryParse.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool value = false;
            if (!string.IsNullOrEmpty(key) && this.Settings[key] != null)
                bool.TryParse(this.Settings[key].ToString(), out value);
            return value;
        }

        /// <summary>
        /// Returns null when the session has no entry; another type stored under this key makes the
        /// cast throw.
        /// </summary>
        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            return ((System.Globalization.NumberFormatInfo)Session["CurrencyFormat"]);
        }
    }
}
