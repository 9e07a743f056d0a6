/*
 * Lists subscription history for administrators in a paged, sortable grid and lets them view a
 * subscription's payments, open a change dialog and cancel a subscription. Page, sort and filter
 * state live in ViewState, and page size lives in Session. Each handler updates that state and
 * then calls BindgrdViewSubscriptions, whose DataBind raises RowCreated and RowDataBound to set
 * the pager buttons, the result label and each row's links. Cancelling reads per-gateway
 * credentials from module settings and cancels either at the gateway or locally. On success it
 * stamps CancelDate, expires the product role and rebinds the grid.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Net.Security;
using System.Xml.Serialization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DotNetNuke;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Common;
using DotNetNuke.Entities.Users;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Security.Roles;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Web.Razor;

using Valvilio.DNN.Modules.BillingMgr;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway.ARB;

using Recaptcha;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class ViewSubscriptionHistory : PortalModuleBase
    {
        #region -Global Variables-

        RegistrationController registrationController = new RegistrationController();
        RegSubscription regSub = new RegSubscription();
        ProductsController pc = new ProductsController();
        MyRegToolBox regToolBox = new MyRegToolBox();
        public string myControl = "";
        /// <summary>
        /// from and to hold the first and last record numbers shown in lblResult. They, like iMore,
        /// start over on every request because the control instance is recreated each time.
        /// </summary>
        private int from = 1;

        /// <summary>
        /// Stays 0 until a data row reports a positive MoreRecords value; once it is positive,
        /// RowCreated skips its pager logic for the rest of that bind.
        /// </summary>
        private int iMore = 0;
        private int to = 0;

        #endregion

        #region -Properties-
        /// <summary>
        /// Get and Set Page Number
        /// </summary>
        public int PageNum
        {
            get
            {
                // Defaults to page 1 until a pager, sort, search or page-size handler stores a
                // value.
                if (ViewState["Page"] != null)
                    return Convert.ToInt32(ViewState["Page"]);
                return 1;
            }
            set
            {
                ViewState["Page"] = value;
            }
        }
        /// <summary>
        /// Set and get Records for selection
        /// </summary>
        public int Records
        {
            get
            {
                // Kept in Session rather than ViewState, so the chosen page size is shared by
                // every page in the same session; it falls back to 10 when unset.
                if (Session["Records"] != null)
                    return Convert.ToInt32(Session["Records"]);
                return 10;
            }
            set
            {
                Session["Records"] = value;
            }
        }
        /// <summary>
        /// Get and Set Default sort fieldname
        /// </summary>
        public string Sortfield
        {
            get
            {
                if (ViewState["SortField"] != null)
                    return Convert.ToString(ViewState["SortField"]);
                return ("CustomerID");
            }
            set
            {
                ViewState["SortField"] = value;
            }
        }
        /// <summary>
        /// Get and Set default sort order
        /// </summary>
        public string SortOrder
        {
            get
            {
                if (ViewState["SortOrder"] != null)
                {
                    return Convert.ToString(ViewState["SortOrder"]);
                }
                return ("ASC");
            }
            set
            {
                ViewState["SortOrder"] = value;
            }
        }

        /// <summary>
        /// Get and set filter
        /// </summary>
        public string Filter
        {
            get
            {
                if (ViewState["Filter"] != null)
                {
                    return Convert.ToString(ViewState["Filter"]);
                }
                return ("ALL");
            }
            set
            {
                ViewState["Filter"] = value;
            }
        }
        /// <summary>
        /// Get and Set total records
        /// </summary>
        public int TotalRecords
        {
            get
            {
                // Convert.ToInt32 turns a missing (null) entry into 0, so this reads 0 until
                // RowCreated or an empty bind stores a count.
                return Convert.ToInt32(ViewState["TotalRecords"]);
            }
            set
            {
                ViewState["TotalRecords"] = value;
            }
        }
        /// <summary>
        /// Gets and sets the index of the previously selected row. 
        /// </summary> 
        private int PrevOrderRowIndex
        {
            get
            {
                // Falls back to 0 when nothing is stored or when the stored text does not parse.
                int index = 0;
                if (ViewState["PrevOrderRowIndex"] != null)
                    int.TryParse(ViewState["PrevOrderRowIndex"].ToString(), out index);
                return index;
            }

            set
            {
                // StateBag.Add replaces any existing entry with the same key.
                ViewState.Add("PrevOrderRowIndex", value);
            }
        } 

        #endregion

        #region -Page Load & Page Events-
        protected void Page_Load(object sender, EventArgs e)
        {
            //Check whether the current user is allowed to access this view
            if (!UserInfo.IsInRole(this.PortalSettings.AdministratorRoleName) && !UserInfo.IsInRole("RegAdmin")
                    && !UserInfo.IsInRole("RegSubscriptions"))
                Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
            
            // Registers the __doPostBack script, so client code such as the change dialog can post
            // back with its own event target and argument.
            Page.ClientScript.GetPostBackEventReference(this, string.Empty);

            string eventTarget = (Request["__EVENTTARGET"] == null) ? string.Empty : Request["__EVENTTARGET"];
            string eventArg = (Request["__EVENTARGUMENT"] == null) ? string.Empty : Request["__EVENTARGUMENT"];

            myControl = eventTarget;
            // The change dialog posts back with target ChangeSubSubmit and passes the event
            // argument on. The subscription id comes from hdSubscriptionID, which must hold an
            // integer or Convert.ToInt32 throws.
            if (eventTarget == "ChangeSubSubmit")
            {
                int subscriptionId = Convert.ToInt32(this.hdSubscriptionID.Value);
                regSub.ChangeSubscription(eventArg, subscriptionId, this.UserInfo, "", this.TabId.ToString());
            }
            
            // The admin menu is rendered on every request, postbacks included, because a control
            // added at runtime is not rebuilt from ViewState. The Razor output is HTML-decoded
            // before it is added as a literal.
            RazorEngine adminMenu = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, this.LocalResourceFile);
            StringWriter textWriter = new StringWriter();
            adminMenu.Render(textWriter);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(textWriter.ToString())));

            if (!Page.IsPostBack)
            {                
                BindProductDropdown();
                
                // Page size is taken from the dropdown only on first load; after that it changes
                // only through ddlRecords_SelectedIndexChanged.
                Records = Convert.ToInt32(ddlRecords.SelectedValue);
                BindgrdViewSubscriptions();
            }
        }

        #endregion

        #region -List and Bind Controls-
        /// <summary>
        /// List Subscription history by Filter
        /// </summary>
        public void BindgrdViewSubscriptions()
        {
            // Page number, page size, sort and filter come from the properties above, so handlers
            // must set those before calling this.
            DataSet ds = this.registrationController.ListSubscriptionHistoryByFilter(
                this.PageNum,
                this.Records,
                this.Sortfield,
                this.SortOrder,
                this.Filter,
                txtSearch.Text,
                0,
                0,
                this.PortalId
                );

            // With no rows, RowCreated never sees a data row, so the label (0-0 of 0) and the
            // pager are reset here. When rows exist, they are set during the DataBind below.
            if (ds.Tables[0].Rows.Count == 0)
            {
                to = 0;
                from = 0;
                TotalRecords = 0;
                lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                lbFirst.Enabled = false;
                lbPrev.Enabled = false;
                lbNext.Enabled = false;
                lbLast.Enabled = false;
            }

            this.grdSubscriptions.DataSource = ds;
            // DataBind raises RowCreated and then RowDataBound for each row, which is where paging
            // and row links are set up.
            this.grdSubscriptions.DataBind();
        }

        /// <summary>
        /// Binds Product to Dropdown
        /// </summary>
        public void BindProductDropdown()
        {
            // Clears any earlier selection before rebinding; each item shows ProductNameAndPrice
            // and carries ProductID as its value.
            ddlProduct.ClearSelection();
            DataSet ds = pc.ListRegProductsDropdown(this.PortalId, this.TabModuleId);
            ddlProduct.DataSource = ds;
            ddlProduct.DataTextField = "ProductNameAndPrice";
            ddlProduct.DataValueField = "ProductID";
            ddlProduct.DataBind();
        }

        /// <summary>
        /// Shows the payment history of the clicked subscription row
        /// </summary>
        protected void btnViewPayments_Click(object sender, EventArgs e)
        {
            LinkButton lkPmtBtn = (LinkButton)sender;
            // The sender's NamingContainer is the grid row holding the clicked link, and that row
            // is highlighted below.
            GridViewRow grrow = (GridViewRow)lkPmtBtn.NamingContainer;
            // The link's own text is the transaction id whose payments are listed.
            BindPaymentHistoryDetails(lkPmtBtn.Text);
            lblPaymentHistory.Visible = true;
            grdPayHist.Visible = true;

            // PrevOrderRowIndex reads 0 when unset, so the first click gives row 0 the unselected
            // style. A stored index at or past the current row count, for example after paging to
            // a shorter page, is skipped.
            if (PrevOrderRowIndex >= 0)
            {
                //Restore the color of the previously selected item.
                GridViewRow row = PrevOrderRowIndex < grdSubscriptions.Rows.Count ? grdSubscriptions.Rows[PrevOrderRowIndex] : null;
                if (row != null)
                    row.CssClass = "UnSelectedRowStyle";

                //Mark the new selected item.
                grrow.CssClass = "SelectedRowStyle";
                PrevOrderRowIndex = grrow.RowIndex;
            }
        }
        private void BindPaymentHistoryDetails(string transID)
        {            
            grdPayHist.DataSource = registrationController.ListPayHistByTransID(transID);
            grdPayHist.DataBind();
        }

        #endregion

        #region -Row Events-
        protected void grdSubscriptions_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                DateTime cancelDate = new DateTime(1900, 01, 01);
                // TryParse overwrites cancelDate with DateTime.MinValue when the value does not
                // parse, so the 1900 start value never survives. Only a date after 1999 hides the
                // cancel link.
                DateTime.TryParse(DataBinder.Eval(e.Row.DataItem, "CancelDate").ToString(), out cancelDate);

                if (cancelDate > Convert.ToDateTime("01/01/1999 12:00:00 AM"))
                {
                    LinkButton lkCancel = (LinkButton)e.Row.FindControl("lkCancelSubscription1");
                    lkCancel.Visible = false;
                }

                Label subscriptionIdLabel = (e.Row.FindControl("lblSubscriptionID") as Label);
                Label productNameLabel = (e.Row.FindControl("lblProductName") as Label);

                // The change link gets a client handler only when both labels have text. The
                // appended return false stops the link from posting back, leaving the postback to
                // the dialog.
                if (subscriptionIdLabel != null && subscriptionIdLabel.Text != "" && productNameLabel != null && productNameLabel.Text != "")
                {
                    // Get a reference to the Change subscription LinkButton button in the Gridview
                    LinkButton lkChange = (LinkButton)e.Row.FindControl("lkChangeSubscription1");
                    string ScriptChange = string.Format("showDialog('{0}','{1}')",
                                                  subscriptionIdLabel.Text, productNameLabel.Text) + ";return false";
                    lkChange.OnClientClick = ScriptChange;
                }
            }
        }

        protected void grdSubscriptions_RowCreated(object sender, GridViewRowEventArgs e)
        {            
            // Header and other non-data rows also run the pager logic with the values known so
            // far; the first data row that sets iMore above 0 then fixes the label and buttons for
            // the rest of the bind.
            if (iMore == 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // MoreRecords and TotalRecords are read as columns of the data row;
                    // TotalRecords is stored only when MoreRecords is non-null.
                    object moreRecords = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
                    object totalRecords = DataBinder.Eval(e.Row.DataItem, "TotalRecords");

                    if (moreRecords != null)
                    {
                        iMore = Convert.ToInt32(moreRecords.ToString());
                        TotalRecords = Convert.ToInt32(totalRecords.ToString());
                    }
                }
                // Page 1 with more rows enables only Next and Last. A middle page enables all four
                // buttons. A last page beyond page 1 enables only First and Prev.
                if ((iMore > 0) || PageNum > 1)
                {
                    if (PageNum == 1)
                    {
                        lbFirst.Enabled = false;
                        lbPrev.Enabled = false;
                        lbNext.Enabled = true;
                        lbLast.Enabled = true;
                    }
                    else if ((iMore > 0) && (PageNum > 1))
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
                    //Get lowest record on the page
                    if (PageNum == 1)
                        from = 1;
                    else
                        from = ((PageNum - 1) * Convert.ToInt32(ddlRecords.SelectedItem.Value)) + 1;

                    //Get highest record
                    to = (PageNum * Convert.ToInt32(ddlRecords.SelectedItem.Value));
                    // This uses the dropdown's value, which equals Records after any page-size
                    // change. For page 3 at 10 per page, from is 21 and to is 30, giving 21-30 of
                    // 45. On the last page (iMore 0) the upper bound shown is TotalRecords
                    // instead, for example 21-25 of 25.
                    if (iMore == 0)
                    {
                        lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                    }
                    else
                    {
                        lblResult.Text = from.ToString() + "-" + to.ToString() + " of " + TotalRecords.ToString();
                    }
                }
                else
                {
                    // A single page of results keeps from at its initial 1, so a 7-row result
                    // reads 1-7 of 7.
                    lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                    lbFirst.Enabled = false;
                    lbPrev.Enabled = false;
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Fires when When user clicks on Header link to sort Grid
        /// </summary>
        protected void grdSubscriptions_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Any header click flips the direction, even when switching to another column, and
            // returns to page 1.
            this.Sortfield = e.SortExpression.ToString();
            if (this.SortOrder == "ASC")
                this.SortOrder = "DESC";
            else
                this.SortOrder = "ASC";
            this.PageNum = 1;
            BindgrdViewSubscriptions();
        }

        /// <summary>
        /// Fires when a cancel subscription button is clicked in a row
        /// </summary>
        protected void lkCancelSubscription_Click(object sender, EventArgs e)
        {
            LinkButton lkCancel = (LinkButton)sender;
            GridViewRow grrow = (GridViewRow)lkCancel.NamingContainer;
            int subscriptionID = Convert.ToInt32(((Label)grrow.FindControl("lblSubscriptionID")).Text);
            string payProfileId = ((LinkButton)grrow.FindControl("btnViewPayments")).Text;
           
            //check if the subscriptions is already cancelled
            SubscriptionInfo sub = registrationController.GetSubscription(subscriptionID);
            // A subscription counts as open when CancelDate is the DotNetNuke null date or the SQL
            // Server minimum datetime.
            if (sub.CancelDate == Null.NullDate || sub.CancelDate == Convert.ToDateTime("1/1/1753 12:00:00 AM"))
            {
                // The Gateway setting must exist, since calling ToString on a missing entry
                // throws.
                string gw = Settings["Gateway"].ToString();
                string url = "";
                // TestMode reads false when missing or unparseable, as GetSettingsValue returns.
                bool testMode = GetSettingsValue("TestMode");
                string loginName = "";
                string transactionKey = "";
                bool cancelAtGateway = false;
                //cancel subscription 
                switch (gw)
                {
                    // The next three cases only gather loginName, transactionKey and url from
                    // settings and set cancelAtGateway; the gateway call is made after the switch.
                    // The EWAY case reads the PxPay keys into transactionKey and url as written.
                    case "AUTHORIZE.NET":
                        loginName = (Settings["MerchantID"].ToString());
                        transactionKey = (Settings["RegKey"].ToString());
                        cancelAtGateway = true;
                        break;
                    case "PAYPALEXPRESS":
                        loginName = ((Settings["PxPayUserId"] as string));
                        transactionKey = ((Settings["PxPayKey"] as string));
                        url = Settings["NMIGatewayURL"].ToString();
                        cancelAtGateway = true;
                        break;
                    case "EWAY":
                        loginName = (Settings["MerchantID"].ToString());
                        transactionKey = (Settings["PxPayUserId"].ToString());
                        url = (Settings["PxPayKey"].ToString());
                        cancelAtGateway = true;
                        break;
                    case "COMMWEB":
                        object useGatewayRecurring = Settings["UseGatewayRecurring"];
                        // A missing UseGatewayRecurring setting counts as true and shows the
                        // warning; only an explicit false cancels locally.
                        bool useGatewayRecurringBool = Convert.ToBoolean(useGatewayRecurring?.ToString() ?? bool.TrueString);
                        if (useGatewayRecurringBool)
                        {
                            lblStatus.Text = "The gateway configured does not support cancel subscriptions!";
                            lblStatus.CssClass = "dnnFormMessage dnnFormWarning";
                            lblStatus.Visible = true;
                        }
                        else
                        {
                            // Local cancel: stamp CancelDate, save it, then expire the role for
                            // the product bought in the linked payment history.
                            sub.CancelDate = DateTime.Now;
                            registrationController.UpdateSubscription(sub);
                            //Need to expire child roles
                            RoleManager roleController = new RoleManager();
                            PaymentHistoryInfo pmtInfo = registrationController.GetPaymentHistory(sub.PayHistID);
                            roleController.ExpireUserRole(pmtInfo.ProductID, sub.CustomerID);
                            //Check if Valvilio BillingManager Integration is enabled.
                            if (Convert.ToBoolean((Settings["BillMgrIntegrated"]?.ToString() ?? bool.FalseString)))
                            {
                                //Cancel invoice in billing manager
                                var manager = new BillingInvoiceController();
                                var invInfo = manager.BillMgrGetInvoice(pmtInfo.InvoiceNo);
                                // The billing manager invoice is marked cancelled only in this
                                // local path, and only when BillMgrIntegrated is true; a missing
                                // setting counts as false.
                                invInfo.Approved = 2; //2 = cancelled
                                invInfo.DateApproved = DateTime.Now;
                                manager.BillMgrUpdateInvoice(invInfo);
                            }
                            BindgrdViewSubscriptions();
                            lblStatus.Text = "Subscription Cancelled Successfully";
                            lblStatus.CssClass = "dnnFormMessage dnnFormSuccess";
                            lblStatus.Visible = true;
                        }
                        break;
                    default:
                        lblStatus.Text = "The gateway configured does not support cancel subscriptions!";
                        lblStatus.CssClass = "dnnFormMessage dnnFormWarning";
                        lblStatus.Visible = true;
                        break;
                }

                // Set only by the AUTHORIZE.NET, PAYPALEXPRESS and EWAY cases. The btnViewPayments
                // text is passed as the payment profile id, along with the stored gateway customer
                // id.
                if (cancelAtGateway)
                {
                    ARBManager arb = new ARBManager(loginName, transactionKey, testMode);
                    PaymentStatus result = arb.CancelSubscription(subscriptionID, payProfileId, sub.GwCustID, gw, loginName, transactionKey, url, testMode);
                    // Status is compared case-insensitively with APPROVED. Any other status shows
                    // the gateway's Notes and leaves the local record unchanged.
                    if (result.Status.ToUpper() == "APPROVED")
                    {
                        sub.CancelDate = System.DateTime.Now;
                        registrationController.UpdateSubscription(sub);
                        //Need to expire child roles
                        RoleManager roleController = new RoleManager();
                        PaymentHistoryInfo pmtInfo = registrationController.GetPaymentHistory(sub.PayHistID);
                        roleController.ExpireUserRole(pmtInfo.ProductID, sub.CustomerID);
                        BindgrdViewSubscriptions();
                        lblStatus.Text = "Subscription Cancelled Successfully";
                        lblStatus.CssClass = "dnnFormMessage dnnFormSuccess";
                        lblStatus.Visible = true;
                    }
                    else
                    {
                        lblStatus.Text = result.Notes;
                        lblStatus.CssClass = "dnnFormMessage dnnFormValidationSummary";
                        lblStatus.Visible = true;
                    }
                }
            }
            else
            {
                lblStatus.Text = "Your Subscritpion is Already Cancelled";
                lblStatus.CssClass = "dnnFormMessage dnnFormWarning";
                lblStatus.Visible = true;
            }
        }

        #endregion

        #region -Search-
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // A null Filter reads back as ALL. The search text reaches the query through
            // txtSearch.Text in BindgrdViewSubscriptions.
            this.Filter = null;
            this.PageNum = 1;
            BindgrdViewSubscriptions();
        }
        protected void btnShowAll_Click(object sender, EventArgs e)
        {
            // Also clears the session customer id and the search box, so the list comes back
            // unfiltered.
            Session["sCustomerID"] = null;
            txtSearch.Text = "";
            this.Filter = null;
            this.PageNum = 1;
            BindgrdViewSubscriptions();
        }

        #endregion

        #region -Dropdown Change Events-

        protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the new page size in Session and restarts at page 1, so the old page number
            // cannot point past the new page count.
            Records = Convert.ToInt32(ddlRecords.SelectedValue);
            this.PageNum = 1;
            this.Filter = null;
            BindgrdViewSubscriptions();
        }

        #endregion

        #region -Page Buttons-

        protected void lbFirst_Click(object sender, EventArgs e)
        {
            this.PageNum = 1;
            BindgrdViewSubscriptions();
        }
        protected void lbPrev_Click(object sender, EventArgs e)
        {
            // Relies on RowCreated disabling lbPrev on page 1 to keep PageNum at 1 or above.
            this.PageNum = this.PageNum - 1;
            BindgrdViewSubscriptions();
        }
        protected void lbNext_Click(object sender, EventArgs e)
        {
            this.PageNum = this.PageNum + 1;
            BindgrdViewSubscriptions();
        }
        protected void lbLast_Click(object sender, EventArgs e)
        {
            // The last page is the ceiling of TotalRecords divided by Records. With 45 records at
            // 10 per page the remainder is 5, so the page is 4 + 1 = 5; with 40 records it is 4.
            if ((this.TotalRecords % this.Records) == 0)
                this.PageNum = this.TotalRecords / this.Records;
            else
                this.PageNum = (this.TotalRecords / this.Records) + 1;
            BindgrdViewSubscriptions();
            // These are set after the rebind so they override whatever RowCreated enabled during
            // DataBind.
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }
        #endregion

        #region -Misc-
        /// <summary>
        /// HELPER: Gets boolean settings value.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            // Returns false for an empty key, a missing setting, or text that bool.TryParse
            // rejects.
            bool result = false;
            if (!string.IsNullOrEmpty(key) && (Settings[key] != null))
                bool.TryParse(Settings[key].ToString(), out result);
            return result;
        }
        public string loadDate(Object str)
        {
            DateTime d = Null.NullDate;
            DateTime.TryParse(str.ToString(), out d);
            // Returns the empty null string for the DotNetNuke null date, the null string, or the
            // SQL Server minimum datetime text. Any other value comes back as a short date in the
            // current culture.
            if ((d == Null.NullDate) || (str.ToString() == Null.NullString) || (str.ToString() == "1/1/1753 12:00:00 AM"))
                return Null.NullString;
            return d.ToShortDateString();
        }
        /// <summary>
        /// HELPER: Masks acccount number to be displayed to the user.
        /// </summary>
        public string Account(string AccNo)
        {
            // Blank input is returned unchanged; otherwise the stored value is decrypted with a
            // key built from the EncryptionKeyPrefix app setting and then masked for display.
            if (string.IsNullOrWhiteSpace(AccNo))
                return AccNo;
            else
            {
                Encryption objSecurity = new Encryption();
                string key = System.Configuration.ConfigurationSettings.AppSettings["EncryptionKeyPrefix"] + "ENCRYPTION_KEY_PLACEHOLDER";
                return objSecurity.DecryptData(key, AccNo).MaskAccountNumber();
            }
        }
        /// <summary>
        /// HELPER: Returns number format information from the session's currency format.
        /// </summary>
        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            // Returns null when Session holds no format, and String.Format then falls back to the
            // current culture.
            return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
        }
        /// <summary>
        /// HELPER: Formats the currency as per defined
        /// </summary>
        public string FormatCurrency(Object str)
        {
            return String.Format(GetMyCurrency(), "{0:c}", str);
        }
        #endregion
    }
}
