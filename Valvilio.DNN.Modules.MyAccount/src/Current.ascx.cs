/*
 * Renders a signed-in customer's account page inside a DotNetNuke module. It shows payment
 * history, a paged and sortable subscription grid, and tabs that host separately loaded user
 * controls for invoices, transactions, deposits, inventory, address book, wallet and stored
 * gateway payment profiles. Page_Load first completes any hosted PayPal return held in session,
 * then applies a subscription change posted by client script and reads the module settings. From
 * there it either shows only the wallet or binds the grids and calls ShowTabs. Paging, sort and
 * filter state live in ViewState, with page size in Session, and RowCreated reads MoreRecords and
 * TotalRecords from the data to set the pager links.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Globalization;

using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Host;
using DotNetNuke.Security;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Modules.Actions;
using DotNetNuke.Framework.JavaScriptLibraries;

using DotNetNuke.UI.Utilities;
using Valvilio.Modules.Gateway;
using DotNetNuke.Web.Client.ClientResourceManagement;
using Valvilio.Modules.Gateway.AuthCIM;
using DotNetNuke.Security.Roles;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class Current : PortalModuleBase
    {

        private EventLogController objEventLog = new EventLogController();
        /// <summary>
        /// Set true only on the wallet-only path in Page_Load; it is protected, so the .ascx
        /// markup, which derives from this class, can read it.
        /// </summary>
        protected bool _dontMakeDNNTabs;
        private RegistrationController regCon = new RegistrationController();
        private ProductsController pc = new ProductsController();
        private MyRegToolBox regToolBox = new MyRegToolBox();
        /// <summary>
        /// The child control references below stay null until their Bind method runs, so any
        /// property assignment on them must come after that call.
        /// </summary>
        private ManageWallet _manageWallet = null;
        private AuthCIM _authCIM = null;
        private ManageShipTo _manageShipTo = null;
        private ViewInvoice _viewInvoice = null;
        private MyTransactions _myTransactions = null;
        private MyInventory _myInventory = null;
        private MakeDeposit _makeDeposit = null;
        private RegSubscription regSub = new RegSubscription();
        private RoleController objRoleController = new RoleController();

        /// <summary>
        /// from and to are the first and last record numbers shown in lblResult; from keeps 1
        /// unless the grid code changes it.
        /// </summary>
        private int from = 1;
        /// <summary>
        /// iMore starts at 0 on each request and is latched by the first data row that
        /// grdSubscriptions_RowCreated sees.
        /// </summary>
        int iMore, to;

        #region Page Events

        /// <summary>
        /// Queues jQuery, the DNN plugins, the client API namespace and the table stylesheet and
        /// script during Init, so they are registered for this render.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Register Javascript to make this look like a DNN Control ( i.e. call this control "Control.ascx" )
            base.OnInit(e);
            JavaScript.RequestRegistration(CommonJs.jQuery);
            JavaScript.RequestRegistration(CommonJs.DnnPlugins);
            JavaScript.RegisterClientReference(Page, ClientAPI.ClientNamespaceReferences.dnn);
            ClientResourceManager.RegisterStyleSheet(Page, "DesktopModules/RennoNo/CSS/stacktable.css");
            ClientResourceManager.RegisterScript(Page, "DesktopModules/RennoNo/JS/stacktable.js");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs first on every request, postbacks included, so a pending hosted-gateway return
            // in session is applied before any grid is bound.
            HandlePayPalReturn();

            // Calling GetPostBackEventReference makes ASP.NET emit the __doPostBack function even
            // when no server control needs it, so client script can post the ChangeSubSubmit event
            // read below.
            Page.ClientScript.GetPostBackEventReference(this, string.Empty);
            string eventTarget = Request["__EVENTTARGET"] ?? string.Empty;
            string eventArgument = Request["__EVENTARGUMENT"] ?? string.Empty;

            //sample: __doPostBack('ChangeSubSubmit','25|9|SubDT1m|OneTime')
            if (eventTarget == "ChangeSubSubmit")
            {
                // hdSubscriptionID is filled on the client before the postback; an empty or
                // non-numeric value makes Convert.ToInt32 throw.
                int subID = Convert.ToInt32(hdSubscriptionID.Value);
                // The whole event argument (for example '25|9|SubDT1m|OneTime') goes to
                // ChangeSubscription, together with the stored payment ID from the hdnAutPayID
                // form field and the tab ID that hdRegTabID carried back from the previous render.
                var upgradeResult = regSub.ChangeSubscription(eventArgument, subID, UserInfo, Request["hdnAutPayID"], hdRegTabID.Value);
                if (upgradeResult.Success)
                {
                    lblStatus.Text = "Subscription Updated Successfully";
                    lblStatus.CssClass = "dnnFormMessage dnnFormSuccess";
                    lblStatus.Visible = true;
                    // Rebinds so the grid shows the changed product on this same response.
                    BindSubscriptionGrid();
                }
                else
                {
                    lblStatus.Text = upgradeResult.Notes;
                    lblStatus.CssClass = "dnnFormMessage dnnFormWarning";
                    lblStatus.Visible = true;
                }
            }

            // TryParse leaves 0 for a missing or non-numeric setting; the value is then stored in
            // hdRegTabID so postback handlers such as the cancel click can read it.
            int regTabID = 0;
            if (Settings["MyAccountRegPage"] != null)
                int.TryParse(Settings["MyAccountRegPage"].ToString(), out regTabID);
            hdRegTabID.Value = regTabID.ToString();
            // Without a registration tab no gateway or product settings can be read, so the page
            // stops with a warning and binds nothing.
            if (regTabID == 0)
            {
                lblMessagePayGrd.Text = "Please configure the Registration Page Name in the module settings";
                lblMessagePayGrd.CssClass = "dnnFormMessage dnnFormWarning";
                lblMessagePayGrd.Visible = true;
                return;
            }

            int billingMgrTabID = 0;
            if (Settings["MyAccountBillingMgrPage"] != null)
                int.TryParse(Settings["MyAccountBillingMgrPage"].ToString(), out billingMgrTabID);

            // GetSettingsValue returns false for a missing or unparsable setting, so ShowPayNow is
            // off unless it is set to a value bool.TryParse accepts as true.
            bool showPayNow = GetSettingsValue("ShowPayNow");

            string payMethods = "";
            if (Settings["MyAccountPayMethods"] != null)
                payMethods = Settings["MyAccountPayMethods"].ToString();

            // The session currency format is taken from the registration page's StoreCurrency
            // culture name (for example 'en-US'). This method sets it only while it is still null,
            // and FormatCurrency depends on it.
            if (Session["CurrencyFormat"] == null && regToolBox.GetRegSettingString(regTabID, "StoreCurrency") != null)
            {
                var currencyFormat = new CultureInfo(regToolBox.GetRegSettingString(regTabID, "StoreCurrency")).NumberFormat;
                Session["CurrencyFormat"] = currencyFormat;
            }

            // ?View=wallet, in any letter case, hides every other panel and returns before the
            // customer lookup, the grids and ShowTabs.
            string viewStr = Request.QueryString["View"];
            if (!string.IsNullOrEmpty(viewStr))
            {
                string sTmp = viewStr.ToLowerInvariant();
                if (sTmp == "wallet")
                {
                    OrderTab.Visible = false;
                    SubscriptionsTab.Visible = false;
                    Order.Visible = false;
                    Subscription.Visible = false;
                    Invoice.Visible = false;
                    Deposit.Visible = false;
                    Inventory.Visible = false;
                    Transaction.Visible = false;
                    AddressBook.Visible = false;
                    BindWallet();
                    // Assigned after BindWallet, because _manageWallet is null until that call
                    // creates it.
                    _manageWallet.regTabId = regTabID;
                    _dontMakeDNNTabs = true;
                    return;
                }

            }

            // The customer lookup runs only on the first load; on postbacks the IDs come back
            // through hdCustomerID and hdAuthCustomerID.
            if (!Page.IsPostBack)
            {
                BindProductDropdown(regTabID);

                RegCustomerInfo currCust = regCon.GetCustomer(UserInfo.Username);
                // With no customer record the method returns with the hidden fields empty, so
                // later BindSubscriptionGrid calls see custid 0 and skip.
                if (currCust == null || currCust.CustomerID < 1)
                    return;
                hdCustomerID.Value = currCust.CustomerID.ToString();
                hdAuthCustomerID.Value = currCust.AuthCustomerID;
            }
            // Anonymous visitors see only the sign-in link; the main panel is hidden and no tabs
            // are built.
            if (HttpContext.Current.User.Identity.IsAuthenticated)
            {
                //populate payments
                BindPayments();
                //populate subscriptions
                BindSubscriptionGrid();
                lbSignIn.Visible = false;
            }
            else
            {
                lblMessagePayGrd.Visible = false;
                lblPaySectionTitle.Visible = false;
                lbSignIn.Visible = true;
                pnlMainForm.Visible = false;
                return;
            }


            ShowTabs(regTabID, billingMgrTabID, showPayNow, payMethods);
        }

        /// <summary>
        /// Tab visibility follows boolean module settings. Payments and subscriptions show unless a
        /// Hide setting is true, while invoice, address and wallet show only when their Show
        /// setting is true. Child controls are loaded on every request, postbacks included, because
        /// dynamically added controls must be recreated each time for their view state and events
        /// to be restored.
        /// </summary>
        private void ShowTabs(int regTabID, int billingMgrTabID, bool showPayNow, string payMethods)
        {
            if (GetSettingsValue("HidePaymentTab"))
                OrderTab.Visible = false;
            if (GetSettingsValue("HideSubTab"))
                SubscriptionsTab.Visible = false;

            // The transactions, deposit and inventory tabs have no setting: they are always shown.
            BindTransactions();
            // Each Bind call loads a fresh control instance and adds it to its placeholder.
            BindDeposit();
            BindInventory();

            if (GetSettingsValue("ShowInvoiceTab"))
            {
                InvoiceTab.Visible = true;
                BindInvoice();
                // These properties can only be set after BindInvoice has created _viewInvoice.
                _viewInvoice.billingMgrTabId = billingMgrTabID;
                _viewInvoice.regTabId = regTabID;
                _viewInvoice.regModuleID = ModuleId;
                _viewInvoice.showPayNow = showPayNow;
                _viewInvoice.payMethods = payMethods;
            }

            if (GetSettingsValue("ShowAddressTab"))
            {
                AddressBookTab.Visible = true;
                BindAddressBook();
            }

            if (GetSettingsValue("ShowWalletTab"))
            {
                WalletTab.Visible = true;
                BindWallet();
                _manageWallet.regTabId = regTabID;
            }

            // The stored-payment tab needs the Authorize.Net gateway with CIM enabled and a
            // non-blank gateway customer ID. The gateway name comparison is exact and
            // case-sensitive.
            if (regToolBox.GetRegSettingString(regTabID, "Gateway") == "AUTHORIZE.NET"
                && regToolBox.GetRegSettingBool(regTabID, "AUTHORIZE.NET-CIM")
                && !string.IsNullOrWhiteSpace(hdAuthCustomerID.Value))
            {
                // Fills the payment-method radio list before the CIM control itself is loaded.
                BindAuthPayments(regTabID);
                AuthCIMTab.Visible = true;
                BindAuthCIM(regTabID, hdAuthCustomerID.Value);
            }
        }

        /// <summary>
        /// Embeds the shipping-address control, shares this module's resource file so its localized
        /// text resolves, and hides the control's own Back link.
        /// </summary>
        private void BindAddressBook()
        {
            _manageShipTo = (ManageShipTo)LoadControl("~/DesktopModules/ValvilioRegistration/ManageShipTo.ascx");
            _manageShipTo.LocalResourceFile = LocalResourceFile;
            phAddressBook.Controls.Add(_manageShipTo);
            var btnBack = (LinkButton)_manageShipTo.FindControl("btnBack");
            btnBack.Visible = false;
        }

        /// <summary>
        /// Same pattern as BindAddressBook; it is called from Page_Load's wallet-only path and from
        /// ShowTabs, and each call adds one new instance.
        /// </summary>
        private void BindWallet()
        {
            _manageWallet = (ManageWallet)LoadControl("~/DesktopModules/ValvilioRegistration/ManageWallet.ascx");
            _manageWallet.LocalResourceFile = LocalResourceFile;
            phWallet.Controls.Add(_manageWallet);
            var btnBack = (LinkButton)_manageWallet.FindControl("btnBack");
            btnBack.Visible = false;
        }

        /// <summary>
        /// Fetches the customer's stored payment profiles live from the gateway into rblPayMethods.
        /// The row stays hidden when the call fails or returns none. Clearing the items first keeps
        /// repeated calls, from Page_Load and from btnReloadPayMethods, from duplicating entries.
        /// </summary>
        private void BindAuthPayments(int regTabID)
        {
            trAuthCIMPayMethod.Visible = false;
            rblPayMethods.Items.Clear();

            var mid = regToolBox.GetRegSettingString(regTabID, "MerchantID");
            var key = regToolBox.GetRegSettingString(regTabID, "RegKey");
            var testMode = regToolBox.GetRegSettingBool(regTabID, "TestMode");

            // The customer is looked up again by username rather than through the hidden fields,
            // and is wrapped in RegCustomer for the gateway call.
            var objCustomer = regCon.GetCustomer(UserInfo.Username);
            var customer = new RegCustomer(objCustomer);

            var result = GetCustomerProfile.Run(mid, key, testMode, customer);
            if (result.Success && result.CustomerPayments.Count > 0)
            {
                trAuthCIMPayMethod.Visible = true;
                foreach (var payment in result.CustomerPayments)
                {
                    // Each item shows the gateway's display text, and its value is the payment
                    // profile ID.
                    rblPayMethods.Items.Add(new ListItem(payment.CustomerPaymentText, payment.CustomerPaymentID));
                }
            }
        }

        /// <summary>
        /// Passes the tab ID and gateway customer ID to the CIM control before adding it, so both
        /// are set when the control runs its own page events.
        /// </summary>
        private void BindAuthCIM(int regTabID, string authCustomerID)
        {
            _authCIM = (AuthCIM)LoadControl("~/DesktopModules/ValvilioRegistration/AuthCIM.ascx");
            _authCIM.RegTabID = regTabID;
            _authCIM.AuthCustomerID = authCustomerID;
            phAuthCIM.Controls.Add(_authCIM);
        }

        private void BindInvoice()
        {
            _viewInvoice = (ViewInvoice)LoadControl("~/DesktopModules/RennoNo/Controls/ViewInvoice.ascx");
            _viewInvoice.LocalResourceFile = LocalResourceFile;
            phInvoice.Controls.Add(_viewInvoice);
        }

        private void BindTransactions()
        {
            _myTransactions = (MyTransactions)LoadControl("~/DesktopModules/RennoNo/Controls/MyTransactions.ascx");
            phTrans.Controls.Add(_myTransactions);
        }

        private void BindDeposit()
        {
            _makeDeposit = (MakeDeposit)LoadControl("~/DesktopModules/RennoNo/Controls/MakeDeposit.ascx");
            phDeposit.Controls.Add(_makeDeposit);
        }

        private void BindInventory()
        {
            _myInventory = (MyInventory)LoadControl("~/DesktopModules/RennoNo/Controls/MyInventory.ascx");
            phInventory.Controls.Add(_myInventory);
        }

        /// <summary>
        /// Binds the logged-in user's payments as listed by ListCustPaymentsByLogin; it is called
        /// on every authenticated load and again when the page changes.
        /// </summary>
        private void BindPayments()
        {   //bind with latest history records
            grdPayments.DataSource = regCon.ListCustPaymentsByLogin(UserInfo.Username);
            grdPayments.DataBind();
        }

        /// <summary>
        /// The clicked button's NamingContainer is its grid row, and the payment-history ID is read
        /// from that row's lblPayHistID label. The message and detail panel are hidden first, so
        /// only the outcome of this lookup is shown.
        /// </summary>
        protected void lkViewSub_Click(object sender, EventArgs e)
        {
            lblMessagePayGrd.Visible = false;
            pnlSubDetail.Visible = false;
            LinkButton btn = (LinkButton)sender;
            GridViewRow gr = (GridViewRow)btn.NamingContainer;
            Label lbl = (Label)gr.FindControl("lblPayHistID");
            int payHistID = Convert.ToInt32(lbl.Text);
            BindgrdSubDetail(payHistID);
        }

        private void BindgrdSubDetail(int payHistID)
        {
            DataSet dsSubs = regCon.GetSubsciptionByPHID(payHistID);
            // Expects the DataSet to hold at least one table; an empty first table shows a warning
            // instead of the detail panel.
            if (dsSubs.Tables[0].Rows.Count > 0)
            {
                grdSubDetail.DataSource = dsSubs;
                grdSubDetail.DataBind();
                pnlSubDetail.Visible = true;
            }
            else
            {
                lblMessagePayGrd.Text = "No Subscriptions Found";
                lblMessagePayGrd.CssClass = "dnnFormMessage dnnFormWarning";
                lblMessagePayGrd.Visible = true;
            }
        }

        protected void grdPayments_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var orderItem = e.Row.DataItem;

            }
        }

        /// <summary>
        /// Shared PreRender handler that moves the header row into a thead section; GridView
        /// otherwise renders it as a plain tr in the body.
        /// </summary>
        protected void grd_PreRender(object sender, EventArgs e)
        {
            GridView g = (GridView)sender;
            if (g.HeaderRow != null)
                g.HeaderRow.TableSection = TableRowSection.TableHeader;
        }

        protected void grdPayments_PageIndexChanging(object sender, System.Web.UI.WebControls.GridViewPageEventArgs e)
        {
            // Reloads the list from the database, then binds again so the new PageIndex takes
            // effect on fresh data.
            BindPayments();
            grdPayments.PageIndex = e.NewPageIndex;
            grdPayments.DataBind();
        }

        //populate subscriptions
        public void BindSubscriptionGrid()
        {
            // custid is 0 when no customer was found on first load; the grid is then left unbound,
            // with no pager changes.
            int custid = 0;
            int.TryParse(hdCustomerID.Value, out custid);
            if (custid <= 0)
                return;

            // Sends page number, page size, sort field and order, filter, search text, customer
            // and portal to the query; the 0 argument is passed as is.
            DataSet objDS = regCon.ListSubscriptionHistoryByFilter(PageNum, Records, Sortfield, SortOrder, Filter, txtSearch.Text, custid, 0, PortalId);

            if (objDS.Tables[0].Rows.Count == 0)
            {
                // With no rows, RowCreated never sees a data row to read totals from, so the
                // counters and pager are reset here and the label reads '0-0 of 0'.
                to = 0;
                from = 0;
                TotalRecords = 0;
                lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                lbFirst.Enabled = false;
                lbPrev.Enabled = false;
                lbNext.Enabled = false;
                lbLast.Enabled = false;
            }
            grdSubscriptions.DataSource = objDS;
            grdSubscriptions.DataBind();

        }

        public void BindProductDropdown(int regTabID)
        {
            // Finds the registration module on the configured tab by its module name, then lists
            // products for that module instance's TabModuleID.
            int moduleId = regToolBox.GetModuleIdByName(regTabID, "ValvilioRegistration");
            ModuleController objModules = new ModuleController();
            ModuleInfo objModule = objModules.GetModule(moduleId);

            ddlProduct.ClearSelection();
            // bind Registration Configuration into dropdown
            ddlProduct.DataSource = pc.ListRegProductsDropdown(PortalId, objModule.TabModuleID);
            // Each item shows the combined name and price, and its value is the ProductID that the
            // change-subscription dialog posts back.
            ddlProduct.DataTextField = "ProductNameAndPrice";
            ddlProduct.DataValueField = "ProductID";
            ddlProduct.DataBind();
        }

        protected void btnViewPayments_Click(object sender, EventArgs e)
        {
            LinkButton lk = (LinkButton)sender;
            GridViewRow oItem = (GridViewRow)lk.NamingContainer;
            // The link's text is the transaction ID, which drives the payment-history lookup.
            BindPaymentHistoryDetails(lk.Text);
            lblPaymentHistory.Visible = true;
            grdPayHist.Visible = true;
            //identify previous and selected rows
            if (PrevOrderRowIndex >= 0)
            {
                //reset previous row color
                GridViewRow oPrevRow = PrevOrderRowIndex < grdSubscriptions.Rows.Count ? grdSubscriptions.Rows[PrevOrderRowIndex] : null;
                // PrevOrderRowIndex returns 0 when nothing is stored, so the highlight branch also
                // runs on the first click. The earlier row is looked up in grdSubscriptions and
                // restyled only while its index is still in range; then the clicked row gets the
                // selected style and its index is saved in ViewState.
                if (oPrevRow != null)
                {
                    oPrevRow.CssClass = "UnSelectedRowStyle";
                }
                //set currently selected row color
                oItem.CssClass = "SelectedRowStyle";
                PrevOrderRowIndex = oItem.RowIndex;
            }
        }

        private void BindPaymentHistoryDetails(string transID)
        {   //bind with latest history records
            grdPayHist.DataSource = regCon.ListPayHistByTransID(transID);
            grdPayHist.DataBind();
        }

        protected void lkCancelSubscription_Click(object sender, EventArgs e)
        {
            if (Request.IsAuthenticated)
            {
                LinkButton lk = (LinkButton)sender;
                GridViewRow gr = (GridViewRow)lk.NamingContainer;
                Label lbl = (Label)gr.FindControl("lblSubscriptionID");
                // The subscription ID comes from the clicked row's label; the subscription's
                // PayHistID then leads to the payment and its product.
                int SubscriptionID = Convert.ToInt32(lbl.Text);
                SubscriptionInfo objSub = regCon.GetSubscription(SubscriptionID);
                PaymentHistoryInfo objPayHist = regCon.GetPaymentHistory(objSub.PayHistID);
                RegProductsInfo objProd = pc.GetRegProducts(objPayHist.ProductID);
                // A subscription counts as active only when CancelDate is DNN's null date or SQL
                // Server's minimum datetime; any other value means it is already cancelled.
                if (objSub.CancelDate == Null.NullDate || objSub.CancelDate == System.Data.SqlTypes.SqlDateTime.MinValue.Value)
                {
                    int iRegTabID = 0;
                    // Page_Load has already stored the current setting in hdRegTabID before this
                    // click handler runs.
                    int.TryParse(hdRegTabID.Value, out iRegTabID);
                    //fetch credentials from reg, overwrite gateway and added paypal standard check
                    var gateway = regToolBox.GetRegSettingString(iRegTabID, "Gateway");
                    var mid = regToolBox.GetRegSettingString(iRegTabID, "MerchantID");
                    var key = regToolBox.GetRegSettingString(iRegTabID, "RegKey");
                    var nmiGatewayUrl = regToolBox.GetRegSettingString(iRegTabID, "NMIGatewayURL");
                    var testMode = regToolBox.GetRegSettingBool(iRegTabID, "TestMode");
                    // A subscription first paid through PayPal Standard is cancelled through
                    // PayPal Standard, even if the store's gateway setting has since changed.
                    if (objPayHist.PayType.ToUpper() == "PAYPALSTD"
                        && gateway.ToUpper() != "PAYPALSTD")
                    {
                        gateway = "PAYPALSTD";
                    }
                    // Both PayPal gateways use the PxPayUserId and PxPayKey settings in place of
                    // MerchantID and RegKey. This comparison is case-sensitive, unlike the
                    // upper-cased check above.
                    if (gateway == "PAYPALSTD" || gateway == "PAYPALEXPRESS")
                    {
                        mid = regToolBox.GetRegSettingString(iRegTabID, "PxPayUserId");
                        key = regToolBox.GetRegSettingString(iRegTabID, "PxPayKey");
                    }
                    // The same credentials go to the ARBManager constructor and to
                    // CancelSubscription; "0" is passed as is.
                    Valvilio.Modules.Common.PaymentStatus output = new Valvilio.Modules.Gateway.ARB.ARBManager(mid, key, testMode)
                        .CancelSubscription(SubscriptionID, objSub.TransID, "0", gateway, mid, key, nmiGatewayUrl, testMode);
                    // Only an APPROVED status, in any letter case, records the cancel; otherwise
                    // the gateway's Notes are shown and nothing is changed.
                    if (string.Equals(output.Status, "APPROVED", StringComparison.OrdinalIgnoreCase))
                    {
                        objSub.CancelDate = System.DateTime.Now;
                        regCon.UpdateSubscription(objSub);
                        // Role end dates default to the subscription start date. They move to
                        // GetNextRecurDate, applied to the newest successful payment for this
                        // transaction with the product's SubscriptionInterval, when such a payment
                        // exists.
                        DateTime subNextDate = objSub.SubStartDate.Date;
                        DataSet lastRecordDs = regCon.ListPayHistByTransID(objSub.TransID);
                        if (lastRecordDs != null)
                        {
                            // Only PayDate and Success are projected; Field<T> throws if either
                            // column holds DBNull.
                            var transactionRecords = from paymentHistoryInfo in lastRecordDs.Tables[0].AsEnumerable()
                                                     select new PaymentHistoryInfo
                                                     {
                                                         PayDate = paymentHistoryInfo.Field<DateTime>("PayDate"),
                                                         Success = paymentHistoryInfo.Field<bool>("Success")
                                                     };
                            // The ?. yields null when no payment succeeded, and the start date is
                            // then kept.
                            var lastPayDate = transactionRecords.Where(p => p.Success).OrderByDescending(p => p.PayDate).FirstOrDefault()?.PayDate;
                            if (lastPayDate != null)
                                subNextDate = ((DateTime)lastPayDate).GetNextRecurDate(objProd.SubscriptionInterval);
                        }

                        //if promotion assigns DNN role, assign again with new expire date
                        if (!string.IsNullOrEmpty(objProd.AddDNNRole))
                        {
                            // AddDNNRole is a comma-separated list of role IDs, and Remove drops
                            // its last character before Split; for example '3,7,' becomes
                            // ['3','7']. Entries that don't parse become role ID 0.
                            string[] roleIDs = objProd.AddDNNRole.Remove(objProd.AddDNNRole.Length - 1, 1).Split(',');
                            for (int i = 0; i < roleIDs.Length; i++)
                            {
                                int roleID = 0;
                                int.TryParse(roleIDs[i], out roleID);
                                var userRole = objRoleController.GetUserRole(PortalSettings.PortalId, this.UserInfo.UserID, roleID);
                                if (userRole != null)
                                {
                                    // Only current roles (no expiry, or expiry still in the
                                    // future) are re-added, keeping their effective date and
                                    // ending at subNextDate, so access runs to the paid-through
                                    // date.
                                    if (userRole.ExpiryDate == Null.NullDate || userRole.ExpiryDate > DateTime.Now)
                                        objRoleController.AddUserRole(PortalSettings.PortalId, this.UserInfo.UserID, roleID, RoleStatus.Approved, false, userRole.EffectiveDate, subNextDate);
                                }
                            }
                        }

                        // Clears DNN's whole data cache so the role and subscription changes show
                        // on the next read.
                        DataCache.ClearCache();

                        // Rebinding shows the new cancel date and lets RowDataBound hide this
                        // row's cancel link.
                        BindSubscriptionGrid();

                        lblStatus.Text = "Subscription Cancelled Successfully";
                        lblStatus.CssClass = "dnnFormMessage dnnFormSuccess";
                        lblStatus.Visible = true;
                        return;
                    }
                    else
                    {
                        lblStatus.Text = output.Notes;
                        lblStatus.CssClass = "dnnFormMessage dnnFormValidationSummary";
                        lblStatus.Visible = true;
                        return;
                    }
                }
                else
                {
                    lblStatus.Text = "Your Subscription is already Cancelled";
                    lblStatus.CssClass = "dnnFormMessage dnnFormWarning";
                    lblStatus.Visible = true;
                    return;
                }
            }
            // Reached only when the request isn't authenticated, because every authenticated path
            // returns above.
            BindPayments();
            BindSubscriptionGrid();

        }

        /// <summary>
        /// DataGrid item handler: it asks the client for confirmation on btnDelete. When the row
        /// has an ID and a first name, it also makes btnApproveCustomer open showDialog with the ID
        /// and full name, then return false so no postback happens.
        /// </summary>
        protected void grdSubscriptions_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Button delbtn = (Button)e.Item.FindControl("btnDelete");
                delbtn.Attributes.Add("onclick", "return confirmDelete();");

                Label lblID = e.Item.Controls[0].FindControl("lblCustomerID") as System.Web.UI.WebControls.Label;
                Label lblFirstName = e.Item.Controls[0].FindControl("lblFirstName") as System.Web.UI.WebControls.Label;
                Label lblLastName = e.Item.Controls[0].FindControl("lblLastName") as System.Web.UI.WebControls.Label;


                if (lblID != null && lblID.Text != "" && lblFirstName != null && lblFirstName.Text != "")
                {
                    Button btnApproveOrder = (Button)(e.Item.FindControl("btnApproveCustomer"));
                    string ID = lblID.Text;
                    string Name = lblFirstName.Text + " " + lblLastName.Text;
                    // For an ID of 12 the script reads showDialog('12','<first> <last>');return
                    // false. The name is inserted as it stands, inside single quotes.
                    string onClientClickCustomerApproval = String.Format("showDialog('{0}','{1}')", ID, Name);
                    onClientClickCustomerApproval += ";return false";
                    btnApproveOrder.OnClientClick = onClientClickCustomerApproval;

                }
            }
        }

        protected void grdSubscriptions_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // A CancelDate after 1/1/1999 counts as cancelled and hides the cancel link.
                // Earlier values, which is where the null and minimum dates fall, count as active;
                // CheckCancelDate uses the same cutoff.
                if (Convert.ToDateTime(DataBinder.Eval(e.Row.DataItem, "CancelDate")) > Convert.ToDateTime("1/1/1999 12:00:00 AM"))
                {
                    e.Row.FindControl("lkCancelSubscription1").Visible = false;
                }
                Label lblID = e.Row.FindControl("lblSubscriptionID") as System.Web.UI.WebControls.Label;
                Label lblProdID = e.Row.FindControl("lblProductID") as System.Web.UI.WebControls.Label;
                Label paytype = e.Row.FindControl("lblPayType") as System.Web.UI.WebControls.Label;
                Label prodName = e.Row.FindControl("lblProduct") as System.Web.UI.WebControls.Label;

                // The change link is wired only for rows with both a subscription ID and a product
                // name.
                if (lblID != null && lblID.Text != "" && prodName != null && prodName.Text != "")
                {
                    LinkButton btnChangeSub = (LinkButton)(e.Row.FindControl("lkChangeSubscription1"));
                    string subToChange = lblID.Text;
                    string prodId = lblProdID.Text;
                    string productName = prodName.Text;
                    string payType = paytype.Text;
                    // Produces, for example, showDialog('25','9','OneTime','<product>');return
                    // false, so the click opens the dialog on the client and does not post back.
                    string onClientClickSubChange = String.Format("showDialog('{0}','{1}','{2}','{3}')", subToChange, prodId, payType, productName);
                    onClientClickSubChange += ";return false";
                    btnChangeSub.OnClientClick = onClientClickSubChange;

                }
            }
        }

        /// <summary>
        /// RowCreated fires for every row, the header included. Until a data row sets iMore, the
        /// pager is computed with iMore 0, and later rows recompute it; once a data row reports
        /// more records, the pager is fixed for this request.
        /// </summary>
        protected void grdSubscriptions_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (iMore == 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    object moreRecords = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
                    object totalRecords = DataBinder.Eval(e.Row.DataItem, "TotalRecords");
                    // Rows without MoreRecords leave iMore and TotalRecords as they were.
                    if (moreRecords != null)
                    {
                        iMore = Convert.ToInt32(moreRecords.ToString());
                        TotalRecords = Convert.ToInt32(totalRecords.ToString());
                    }
                }

                // There are three pager states. The first page with more rows enables only Next
                // and Last; a middle page enables all four links; the last page after the first
                // enables only First and Prev.
                if (iMore > 0 || PageNum > 1)
                {
                    if (PageNum == 1)
                    {
                        lbFirst.Enabled = false;
                        lbPrev.Enabled = false;
                        lbNext.Enabled = true;
                        lbLast.Enabled = true;
                    }
                    else if (iMore > 0 && PageNum > 1)
                    {
                        lbFirst.Enabled = true;
                        lbPrev.Enabled = true;
                        lbNext.Enabled = true;
                        lbLast.Enabled = true;
                    }
                    else
                    {
                        lbFirst.Enabled = true;
                        lbPrev.Enabled = true;
                        lbNext.Enabled = false;
                        lbLast.Enabled = false;
                    }

                    // The page size is read from ddlRecords, not from Records. With 10 per page,
                    // page 3 gives from = (3-1)*10 = 20 and to = 30, shown as '20-30 of 57', or
                    // '20-57 of 57' when no more rows follow.
                    if (PageNum == 1)
                        from = 1;
                    else
                        from = (PageNum - 1) * Convert.ToInt32(ddlRecords.SelectedItem.Value);
                    to = PageNum * Convert.ToInt32(ddlRecords.SelectedItem.Value);

                    if (iMore == 0)
                        lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                    else
                        lblResult.Text = from.ToString() + "-" + to.ToString() + " of " + TotalRecords.ToString();
                }
                else
                {
                    // A single page disables all four links and shows from, which is still 1 here,
                    // through TotalRecords; 7 rows read '1-7 of 7'.
                    lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                    lbFirst.Enabled = false;
                    lbPrev.Enabled = false;
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }
            }
        }

        protected void grdSubscriptions_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Any header click flips the order, even when it switches to a different column, and
            // the grid returns to page 1.
            Sortfield = e.SortExpression;
            if (SortOrder == "ASC")
                SortOrder = "DESC";
            else
                SortOrder = "ASC";
            PageNum = 1;
            BindSubscriptionGrid();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Setting Filter to null makes its getter return 'ALL'; the search text reaches the
            // query through txtSearch.Text.
            Filter = null;
            PageNum = 1;
            BindSubscriptionGrid();
        }

        protected void btnShowAll_Click(object sender, EventArgs e)
        {
            txtSearch.Text = "";
            Filter = null;
            PageNum = 1;
            BindSubscriptionGrid();
        }

        protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The page size is kept in Session, so it carries over to later requests in the same
            // session.
            Records = Convert.ToInt32(ddlRecords.SelectedValue);
            PageNum = 1;
            Filter = null;
            BindSubscriptionGrid();
        }

        protected void lbFirst_Click(object sender, EventArgs e)
        {
            PageNum = 1;
            BindSubscriptionGrid();
        }

        protected void lbPrev_Click(object sender, EventArgs e)
        {
            // Relies on RowCreated disabling Prev on page 1, which keeps the page number from
            // going below 1.
            PageNum -= 1;
            BindSubscriptionGrid();
        }

        protected void lbNext_Click(object sender, EventArgs e)
        {
            PageNum += 1;
            BindSubscriptionGrid();
        }

        protected void lbLast_Click(object sender, EventArgs e)
        {
            // The last page is the ceiling of TotalRecords / Records: 57 records at 10 per page
            // gives 5 + 1 = 6, and 50 records give exactly 5. TotalRecords is the value RowCreated
            // saved in ViewState on the previous bind.
            if (TotalRecords % Records == 0)
                PageNum = TotalRecords / Records;
            else
                PageNum = TotalRecords / Records + 1;
            BindSubscriptionGrid();
            // Disabled again after the rebind, so the links stay off whatever RowCreated computed.
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }

        //paging stuff
        public int PageNum
        {
            get
            {
                object obj = ViewState["Page"];
                if (obj == null)
                {
                    return 1;
                }
                else
                {
                    return Convert.ToInt32(obj);
                }
            }
            set
            {
                ViewState["Page"] = value;
            }
        }

        /// <summary>
        /// Page size kept in Session rather than ViewState, so every instance of this control in
        /// the session shares it; the default is 10.
        /// </summary>
        public int Records
        {
            get
            {
                object obj = Session["Records"];
                if (obj == null)
                {
                    return 10;
                }
                else
                {
                    return Convert.ToInt32(obj);
                }
            }
            set
            {
                Session["Records"] = value;
            }
        }

        /// <summary>
        /// The sort column defaults to CustomerID until a header is clicked.
        /// </summary>
        public string Sortfield
        {
            get
            {
                object obj = ViewState["SortField"];
                if (obj == null)
                {
                    return "CustomerID";
                }
                else
                {
                    return Convert.ToString(obj);
                }
            }
            set
            {
                ViewState["SortField"] = value;
            }
        }

        public string SortOrder
        {
            get
            {
                object obj = ViewState["SortOrder"];
                if (obj == null)
                {
                    return "ASC";
                }
                else
                {
                    return Convert.ToString(obj);
                }
            }
            set
            {
                ViewState["SortOrder"] = value;
            }
        }

        /// <summary>
        /// A null or missing entry reads as 'ALL', which is the value the search, show-all and
        /// page-size handlers reset to by assigning null.
        /// </summary>
        public string Filter
        {
            get
            {
                object obj = ViewState["Filter"];
                if (obj == null)
                {
                    return "ALL";
                }
                else
                {
                    return Convert.ToString(obj);
                }
            }
            set
            {
                ViewState["Filter"] = value;
            }
        }


        /// <summary>
        /// Convert.ToInt32 of a missing entry gives 0, so TotalRecords reads 0 before the first
        /// data row is seen.
        /// </summary>
        public int TotalRecords
        {
            get
            {
                return Convert.ToInt32(ViewState["TotalRecords"]);
            }
            set
            {
                ViewState["TotalRecords"] = value;
            }
        }


        /// <summary>
        /// Index of the last highlighted row; an unparsable entry reads as 0, and ViewState.Add
        /// replaces any earlier value.
        /// </summary>
        private int PrevOrderRowIndex
        {
            get
            {
                int iPrevOrderRowIndex = 0;
                if (ViewState["PrevOrderRowIndex"] != null)
                {
                    int.TryParse(ViewState["PrevOrderRowIndex"].ToString(), out iPrevOrderRowIndex);
                }

                return iPrevOrderRowIndex;
            }
            set
            {
                ViewState.Add("PrevOrderRowIndex", value);
            }
        }

        protected void lbSignIn_Click(object sender, EventArgs e)
        {
            // A configured login URL longer than four characters always wins; otherwise the
            // redirect is built from the portal's tabs.
            if (Settings["RegMyAccountLoginURL"] != null && Settings["RegMyAccountLoginURL"].ToString().Length > 4)
            {
                Response.Redirect(Settings["RegMyAccountLoginURL"].ToString());
            }
            else
            {
                if (PortalSettings != null && Request.Url != null)
                {
                    int _tabId = PortalSettings.ActiveTab.TabID;
                    string strLoginText = "Login";
                    string strRURL = Request.RawUrl;
                    // Any existing ?returnurl= part is cut off before encoding, so the return URL
                    // doesn't nest another return URL.
                    if (strRURL.IndexOf("?returnurl=", StringComparison.OrdinalIgnoreCase) > -1)
                        strRURL = strRURL.Substring(0, strRURL.IndexOf("?returnurl=", StringComparison.OrdinalIgnoreCase));
                    strRURL = HttpUtility.UrlEncode(strRURL);

                    // The portal login tab is used, with no control key, unless ?override is
                    // present. Otherwise the 'Login' control key is opened on the home tab, or on
                    // the current tab when no home tab is set.
                    if (!Null.IsNull(PortalSettings.LoginTabId) && string.IsNullOrEmpty(Request.QueryString["override"]))
                    {
                        strLoginText = string.Empty;
                        _tabId = PortalSettings.LoginTabId;
                    }
                    else
                    {
                        if (!Null.IsNull(PortalSettings.HomeTabId))
                        {
                            _tabId = PortalSettings.HomeTabId;
                        }
                    }

                    Response.Redirect(Globals.NavigateURL(_tabId, strLoginText, "returnUrl=" + strRURL));
                }
            }
        }

        /// <summary>
        /// Returns the NumberFormatInfo cached by Page_Load; it is null when that step never ran,
        /// and string.Format then falls back to the current culture.
        /// </summary>
        public NumberFormatInfo GetMyCurrency()
        {
            return (NumberFormatInfo)Session["CurrencyFormat"];
        }

        /// <summary>
        /// Formats any value with the 'c' currency pattern of the cached culture.
        /// </summary>
        public string FormatCurrency(Object str)
        {
            string sValue = string.Format(GetMyCurrency(), "{0:c}", str);
            return sValue;
        }


        #region setting page script

        /// <summary>
        /// An empty key or missing setting yields false, and so does any text bool.TryParse
        /// rejects.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool output = false;
            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
                bool.TryParse(Settings[key].ToString(), out output);
            return output;
        }

        /// <summary>
        /// Returns the short date for anything DateTime.Parse accepts under the current culture,
        /// and Null.NullString otherwise.
        /// </summary>
        public string loadDate(object str)
        {
            if (IsDate(str.ToString()))
            {
                DateTime DateTime = Convert.ToDateTime(str.ToString());
                return DateTime.ToShortDateString();
            }
            else
            {
                return Null.NullString;
            }
        }

        /// <summary>
        /// Dates before 1/1/1999, which is where the null and minimum sentinels fall, display as
        /// 'Active'; later dates display as the short date of the cancel.
        /// </summary>
        public string CheckCancelDate(object str)
        {
            if (IsDate(str.ToString()))
            {
                DateTime DateTime = Convert.ToDateTime(str.ToString());
                if (DateTime < Convert.ToDateTime("1/1/1999 12:00:00 AM"))
                {
                    return "Active";
                }
                else
                {
                    return DateTime.ToShortDateString();
                }
            }
            else
            {
                return Null.NullString;
            }

        }

        /// <summary>
        /// Same cutoff as CheckCancelDate, but an unset end date displays as 'Ongoing'.
        /// </summary>
        public string CheckEndDate(object str)
        {
            if (IsDate(str.ToString()))
            {
                DateTime DateTime = Convert.ToDateTime(str.ToString());
                if (DateTime < Convert.ToDateTime("1/1/1999 12:00:00 AM"))
                {
                    return "Ongoing";
                }
                else
                {
                    return DateTime.ToShortDateString();
                }
            }
            else
            {
                return Null.NullString;
            }

        }

        /// <summary>
        /// Null and empty input return false without parsing; otherwise any exception from
        /// DateTime.Parse under the current culture means false.
        /// </summary>
        public static bool IsDate(String anyString)
        {
            if (anyString == null) anyString = "";
            if (anyString.Length > 0)
            {
                try
                {
                    DateTime.Parse(anyString);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Builds a small yellow-backed label holding HTML links and appends it to the end of this
        /// control's child controls.
        /// </summary>
        private void ShowTrialVersion()
        {
            Label l1 = new Label();
            l1.Style.Add("font-size", "small");
            l1.Visible = true;
            l1.CssClass = "";
            l1.BackColor = Color.Yellow;
            l1.ForeColor = Color.Blue;
            l1.Text = "To request a license key <a href=\"http://www.vendor-site.example/forums/licenserequest.aspx\" >click here</a>.  To purchase Valvilio Payment Registration Pro online visit <a href=\"https://www.vendor-site.example/buynow.aspx\" >vendor-site.example</a>. Thank you for using Valvilio Payment Registration Pro.";
            this.Controls.Add(l1);
        }
        #endregion


        /// <summary>
        /// Completes a subscription change returned from a hosted PayPal page, using the gateway
        /// object, next pay date and old and new products read from session. It returns at once
        /// when no gateway is stored. The old PayPal subscription is cancelled before the return is
        /// checked, whatever the outcome. On success the subscription and payment history take the
        /// new product and transaction ID, old roles are re-dated and new ones granted. The gateway
        /// entry is removed at the end on every path that gets that far, so a return is handled
        /// once.
        /// </summary>
        private void HandlePayPalReturn()
        {
            var pp = Session["MyAccountHostedGateway"] as ValvilioHostedGateway;
            if (pp == null)
                return;

            // The cart's OrderID serves both as the payment-history ID and as the key for finding
            // the subscription.
            PaymentHistoryInfo objPayHist = regCon.GetPaymentHistory(pp.ShoppingCart.OrderID);
            SubscriptionInfo objSub = regCon.GetSubscriptionByPayHistID(pp.ShoppingCart.OrderID);
            DateTime nextPayDate = (DateTime)Session["MyAccountNextPayDate"];
            RegProductsInfo oldProd = Session["MyAccountOldProductInfo"] as RegProductsInfo;
            RegProductsInfo newProd = Session["MyAccountNewProductInfo"] as RegProductsInfo;

            //cancel old paypal subscription, as we no longer need it
            new Valvilio.Modules.Gateway.ARB.ARBManager(pp.UserId, pp.Password, pp.TestMode).CancelPayPalSTDSub(objSub.SubscriptionID, objSub.TransID, pp.UserId, pp.Password, pp.GatewayKey);

            //process paypal standard return
            var paymentOut = pp.HandleHostedReturn();
            //payment ok?
            if (paymentOut.Success)
            {
                //update subscription
                objSub.ProductName = newProd.ProductName;
                // The subscription keeps its ID and dates; only the product name and transaction
                // ID change.
                objSub.TransID = paymentOut.TransID;
                regCon.UpdateSubscription(objSub);

                //update payment history
                objPayHist.ProductID = newProd.ProductID;
                objPayHist.TransID = paymentOut.TransID;
                objPayHist.AuthCode = paymentOut.AuthCode;
                // The payment history is repointed to the new product and gateway transaction.
                regCon.UpdatePaymentHistory(objPayHist, false);

                //remove old roles and add new ones with the same expire date
                if (!string.IsNullOrEmpty(oldProd.AddDNNRole))
                {
                    // Old product roles that are still current keep their effective date but now
                    // end at nextPayDate, the point where the new product takes over.
                    string[] roleIDs = oldProd.AddDNNRole.Remove(oldProd.AddDNNRole.Length - 1, 1).Split(',');
                    for (int i = 0; i < roleIDs.Length; i++)
                    {
                        int roleID = 0;
                        int.TryParse(roleIDs[i], out roleID);
                        var userRole = objRoleController.GetUserRole(PortalSettings.PortalId, this.UserInfo.UserID, roleID);
                        if (userRole != null)
                        {
                            if (userRole.ExpiryDate == Null.NullDate || userRole.ExpiryDate > DateTime.Now)
                                objRoleController.AddUserRole(PortalSettings.PortalId, this.UserInfo.UserID, roleID, RoleStatus.Approved, false, userRole.EffectiveDate, nextPayDate);
                        }
                    }
                }

                //new roles
                if (!string.IsNullOrEmpty(newProd.AddDNNRole))
                {
                    // Role IDs, RoleExpireDays and RoleEffectiveDays are parallel comma lists
                    // matched by position. For '4,5,' with expire days '30,', role 4 gets 30 days;
                    // role 5 reads '' at index 1, which parses to 0, and falls through to the
                    // open-ended branch.
                    string[] roleIDs = newProd.AddDNNRole.Remove(newProd.AddDNNRole.Length - 1, 1).Split(',');
                    string strRoleExpireDays = "";
                    if (!string.IsNullOrEmpty(newProd.RoleExpireDays))
                        strRoleExpireDays = newProd.RoleExpireDays;
                    string[] roleExpireDaysSplit = strRoleExpireDays.Split(',');
                    string strRoleEffectiveDays = "";
                    if (!string.IsNullOrEmpty(newProd.RoleEffectiveDays))
                        strRoleEffectiveDays = newProd.RoleEffectiveDays;
                    string[] roleEffectiveDaysSplit = strRoleEffectiveDays.Split(',');
                    // i always equals x; it indexes the day lists while x indexes the role IDs.
                    int i = 0;
                    for (int x = 0; x < roleIDs.Length; x++)
                    {
                        int roleExpireDays = 0;
                        int roleEffectiveDays = 0;
                        int roleID = 0;
                        // An index past the end of a list passes null, which TryParse turns into
                        // 0.
                        int.TryParse(i < roleExpireDaysSplit.Length ? roleExpireDaysSplit[i] : null, out roleExpireDays);
                        int.TryParse(i < roleEffectiveDaysSplit.Length ? roleEffectiveDaysSplit[i] : null, out roleEffectiveDays);
                        int.TryParse(roleIDs[x], out roleID);
                        // Expiring roles: a role still current keeps its effective date and has
                        // its expiry pushed out by the given days. Otherwise it starts at
                        // nextPayDate and ends that many days later; with 30 days, nextPayDate
                        // plus 30.
                        if (roleExpireDays > 0 && roleID > 0)
                        {
                            var userRole = objRoleController.GetUserRole(PortalSettings.PortalId, this.UserInfo.UserID, roleID);
                            var myStartDate = nextPayDate;
                            DateTime newApplyOnDate;
                            if (userRole != null && userRole.ExpiryDate > DateTime.Now)
                            {
                                myStartDate = userRole.EffectiveDate;
                                newApplyOnDate = userRole.ExpiryDate.AddDays(roleExpireDays);
                            }
                            else
                                newApplyOnDate = myStartDate.AddDays(roleExpireDays);
                            //assign role untill
                            objRoleController.AddUserRole(PortalSettings.PortalId, this.UserInfo.UserID, roleID, RoleStatus.Approved, false, myStartDate, newApplyOnDate);
                        }
                        else if (roleEffectiveDays > 0 && roleID > 0)
                        {
                            var userRole = objRoleController.GetUserRole(PortalSettings.PortalId, this.UserInfo.UserID, roleID);
                            var newApplyOnDate = nextPayDate.AddDays(roleEffectiveDays);
                            DateTime applyOnDate;
                            if (userRole != null && userRole.ExpiryDate > DateTime.Now)
                            {
                                if (userRole.EffectiveDate == Null.NullDate) //never assigned
                                    applyOnDate = Null.NullDate;
                                else
                                    applyOnDate = userRole.EffectiveDate < newApplyOnDate ? userRole.EffectiveDate : newApplyOnDate;
                            }
                            else
                                applyOnDate = newApplyOnDate;
                            //assign role now only
                            objRoleController.AddUserRole(PortalSettings.PortalId, this.UserInfo.UserID, roleID, RoleStatus.Approved, false, applyOnDate, Null.NullDate);
                        }
                        else if (roleID > 0)
                        {
                            //assign role until subscription end
                            objRoleController.AddUserRole(PortalSettings.PortalId, this.UserInfo.UserID, roleID, RoleStatus.Approved, false, nextPayDate, Null.NullDate);
                        }
                        i++;
                    }
                }
                // Clears DNN's data cache so the role and subscription updates show on the next
                // read.
                DataCache.ClearCache();
            }
            //clear gateway from session
            Session.Remove("MyAccountHostedGateway");
        }

        /// <summary>
        /// Re-reads the registration tab setting and reloads the stored payment methods without the
        /// gateway and CIM checks that ShowTabs applies; BindAuthPayments clears the list first, so
        /// the items from Page_Load are replaced, not doubled.
        /// </summary>
        protected void btnReloadPayMethods_Click(object sender, EventArgs e)
        {
            var regTabID = 0;
            if (Settings["MyAccountRegPage"] != null)
                int.TryParse(Settings["MyAccountRegPage"].ToString(), out regTabID);

            BindAuthPayments(regTabID);
        }
    }

    #endregion
}
