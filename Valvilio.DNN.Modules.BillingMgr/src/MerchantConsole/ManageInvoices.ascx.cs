/*
 * Lists, pages, sorts, filters and deletes billing invoices in a GridView for a DNN module
 * control, and sends invoice reminder emails. Paging and sort state lives in ViewState-backed
 * properties. Every handler adjusts that state or the filter controls and then calls BindInvoice,
 * which reads all filters fresh and fetches one page through BillingInvoiceController. During
 * DataBind, grdInvoice_RowCreated sets the result label and pager buttons from the MoreRecords and
 * TotalRecords values in the rows. On the first load the page also performs the license check, and
 * editing passes the chosen invoice to AddInvoice through session key sInvoiceID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Common;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Entities.Host;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DotNetNuke.Common.Utilities;
using Valvilio.Modules.Common;
using Valvilio.DNN.Modules.BillingMgr;
using System.Globalization;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// The ManageInvoices class lists and manages billing invoices
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class ManageInvoices : ValvilioModuleBase
    {
        /// <summary>
        /// from, iMore and to are reset on each request. Only the properties below survive
        /// postbacks, through ViewState.
        /// </summary>
        private int from = 1;
        private int iMore;
        private int to;
        /// <summary>
        /// The invoice listing, deletion and reminder date lookups all go through this controller.
        /// </summary>
        private BillingInvoiceController ic = new BillingInvoiceController();
        protected string strOrderBy;
        /// <summary>
        /// This is a 1-based page index. It is 1 until a handler stores a value.
        /// </summary>
        public int PageNum
        {
            get
            {
                object pg = ViewState["Page"];
                if (pg == null)
                {
                    return 1;
                }
                return Convert.ToInt32(pg);
            }
            set { ViewState["Page"] = value; }
        }
        /// <summary>
        /// This is the page size, 10 until ddlRecords changes it. lbLast_Click divides by it.
        /// </summary>
        public int Records
        {
            get
            {
                object rc = ViewState["Records"];
                if (rc == null)
                {
                    return 10;
                }
                return Convert.ToInt32(rc);
            }
            set { ViewState["Records"] = value; }
        }
        /// <summary>
        /// The default sort is InvoiceID, paired with the DESC default below.
        /// </summary>
        public string SortField
        {
            get
            {
                object sf = ViewState["SortField"];
                if (sf == null)
                {
                    return "InvoiceID";
                }
                return Convert.ToString(sf);
            }
            set { ViewState["SortField"] = value; }
        }
        public string SortOrder
        {
            get
            {
                object so = ViewState["SortOrder"];
                if (so == null)
                {
                    return "DESC";
                }
                return Convert.ToString(so);
            }
            set { ViewState["SortOrder"] = value; }
        }
        /// <summary>
        /// Assigning null makes the getter return ALL.
        /// </summary>
        public string Filter
        {
            get
            {
                object ft = ViewState["Filter"];
                if (ft == null)
                {
                    return "ALL";
                }
                return Convert.ToString(ft);
            }
            set { ViewState["Filter"] = value; }
        }
        /// <summary>
        /// A missing entry reads as 0. BindInvoice resets the value, and grdInvoice_RowCreated
        /// fills it from the row data.
        /// </summary>
        public int TotalRecords
        {
            get { return Convert.ToInt32(ViewState["TotalRecords"]); }
            set { ViewState["TotalRecords"] = value; }
        }

        #region Event Handlers

        /// <summary>
        /// The admin menu is rebuilt on every request because added controls are not recreated on
        /// postback. The sort reset, bind and license check run only on the first load.
        /// </summary>
        protected void Page_Load(System.Object sender, EventArgs e)
        {
            //Create Admin Menu control using razor
            var oRazorEngine = new DotNetNuke.Web.Razor.RazorEngine(this.ControlPath + "Views/AdminMenu.cshtml", this.ModuleContext, this.LocalResourceFile);
            var sw = new System.IO.StringWriter();
            oRazorEngine.Render(sw);
            phAdminMenu.Controls.Add(new LiteralControl(this.Server.HtmlDecode(sw.ToString())));

            if (!Page.IsPostBack)
            {
                // Setting both to null makes their getters return InvoiceID and DESC.
                SortField = null;
                SortOrder = null;
                BindInvoice();

                //use license -- check the database to validate number of licenses being used
                UseLicense();
            }
        }

        /// <summary>
        /// Bind and populate records from DB.
        /// </summary>
        private void BindInvoice()
        {
            int auctionID = 0;
            // auctionID stays 0 when no numeric auction is selected.
            int.TryParse(ddlAuctionSearch.SelectedValue, out auctionID);

            //1-1-1900
            DateTime fromDate = new DateTime(1900, 1, 1);
            // Both dates are needed. Without both, the range stays 1900-01-01 to 2299-01-01, so
            // every invoice matches. An unparsable date shows a message instead.
            DateTime toDate = new DateTime(2299, 1, 1);
            if (!String.IsNullOrEmpty(txtFromDate.Value))
            {
                if (!String.IsNullOrEmpty(txtToDate.Value))
                {
                    // Because of short-circuiting, a bad from date skips parsing the to date.
                    // Either failure returns before the query, so the grid keeps its current rows.
                    if (!DateTime.TryParse(txtFromDate.Value, out fromDate) || !DateTime.TryParse(txtToDate.Value, out toDate))
                    {
                        lblTopMessage.Text = "Please enter valid dates";
                        lblTopMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
                        lblTopMessage.Visible = true;
                        return;
                    }
                }

            }
            //1 - store 2 - auction
            int orderType = 1;
            if (rblOrderType.SelectedValue == "Auction")
            {
                orderType = 2;
            }
            string integrationType = "Standalone";
            // The integration type comes from the module setting and falls back to Standalone when
            // it is missing.
            if (Settings["BillingMgrIntegration"] != null)
            {
                integrationType = Settings["BillingMgrIntegration"].ToString();
            }
            // Because of DataBind, grdInvoice_RowCreated runs for each row and sets the pager.
            // The pager is reset first so that an empty result leaves no values behind.
            TotalRecords = 0;
            lblResult.Text = "";
            lbFirst.Enabled = false;
            lbPrev.Enabled = false;
            lbNext.Enabled = false;
            lbLast.Enabled = false;
            // Page, size, sort, integration type, pay status, order type, search text, auction and
            // dates are all passed on each bind. Because of this, changing a filter control takes
            // effect on whichever bind happens next.
            grdInvoice.DataSource = ic.BillMgrListInvoiceByFilter(PageNum, Records, SortField, SortOrder, integrationType, ddlPayStatus.SelectedValue, orderType, txtSearch.Text, auctionID, fromDate, toDate, TabModuleId, PortalId);
            grdInvoice.DataBind();
        }

        protected void lnkEditInvoice_Click(object sender, System.EventArgs e)
        {
            //edit
            LinkButton btnEdit = (LinkButton)sender;
            // The row is found through the button's NamingContainer, and its RowIndex selects the
            // invoice's DataKeys value.
            GridViewRow grdRow = (GridViewRow)btnEdit.NamingContainer;

            if ((grdInvoice.DataKeys[grdRow.RowIndex].Value != null))
            {
                // The invoice ID is handed to AddInvoice through session key sInvoiceID.
                Session["sInvoiceID"] = grdInvoice.DataKeys[grdRow.RowIndex].Value;
                Response.Redirect(EditUrl("AddInvoice"));
            }
        }



        /// <summary>
        /// This runs for every created row, header and footer included. While iMore is 0, the block
        /// repeats and later rows overwrite earlier settings. After a data row gives a nonzero
        /// MoreRecords, the block is skipped for the rest of the bind.
        /// </summary>
        protected void grdInvoice_RowCreated(object sender, GridViewRowEventArgs e)
        {
            //No record displays anything below the grid
            if (iMore == 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    object dMore = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
                    object tRec = DataBinder.Eval(e.Row.DataItem, "TotalRecords");
                    if (dMore != null)
                    {
                        iMore = System.Convert.ToInt32(dMore.ToString());
                        TotalRecords = System.Convert.ToInt32(tRec.ToString());
                    }
                }
                // The pager branch runs when more rows follow or the page is past 1. Otherwise, a
                // single page holds every result.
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

                    if (PageNum == 1)
                    {
                        from = 1;
                    }
                    else
                    {
                        // For example, page 2 at 25 per page gives from = 26 and to = 50. The
                        // label reads 26-50 of 80 while more rows follow, or 26-40 of 40 on the
                        // final page.
                        from = ((PageNum - 1) * Convert.ToInt32(ddlRecords.SelectedItem.Value)) + 1;
                    }
                    to = (PageNum * Convert.ToInt32(ddlRecords.SelectedItem.Value));
                    if (iMore == 0)
                    {
                        lblResult.Text = from + "-" + TotalRecords + " of " + TotalRecords;
                    }
                    else
                    {
                        lblResult.Text = from + "-" + to + " of " + TotalRecords;
                    }
                }
                else
                {
                    lblResult.Text = from + "-" + TotalRecords + " of " + TotalRecords;
                    lbFirst.Enabled = false;
                    lbPrev.Enabled = false;
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }
                // Once to reaches TotalRecords, for example 50 of 50, Next and Last are disabled
                // whatever MoreRecords said.
                if (TotalRecords <= to)
                {
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }

            }
        }

        /// <summary>
        /// The direction flips on every click, even for a new column, starting with ASC from the
        /// DESC default. The view then returns to page 1.
        /// </summary>
        protected void grdInvoice_Sorting(object sender, GridViewSortEventArgs e)
        {
            SortField = e.SortExpression.ToString();
            if (SortOrder == "ASC")
            {
                SortOrder = "DESC";
            }
            else
            {
                SortOrder = "ASC";
            }
            PageNum = 1;
            BindInvoice();
        }

        protected void btnDeleteSelected_Click(Object sender, EventArgs e)
        {
            //have to use this method to get the key value because DNN resets the group HiddenField in this case
            string id = "";
            foreach (GridViewRow row in grdInvoice.Rows)
            {
                if (((CheckBox)row.FindControl("chkSelect")).Checked)
                {
                    // Each checked row is deleted separately by the number in its lblInvoiceID
                    // label. id keeps the last one and stays empty if nothing was checked.
                    id = ((Label)row.FindControl("lblInvoiceID")).Text;
                    ic.BillMgrDeleteInvoice(Convert.ToInt32(id));
                }
            }
            if (id == "")
            {
                lblTopMessage.Text = "Please select item(s)";
                lblTopMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
            }
            else
            {
                // The grid is rebound only when something was deleted.
                BindInvoice();
                lblTopMessage.Text = "Deleted successfully";
                lblTopMessage.CssClass = "dnnFormMessage dnnFormSuccess";
            }
            lblTopMessage.Visible = true;
        }

        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // The header checkbox state is copied to each row's chkSelect. This needs the grid to
            // have a header row.
            if (((CheckBox)grdInvoice.HeaderRow.FindControl("chkSelectAll")).Checked == true)
            {
                foreach (GridViewRow item in grdInvoice.Rows)
                {
                    ((CheckBox)item.FindControl("chkSelect")).Checked = true;
                }
            }
            else
            {
                foreach (GridViewRow item in grdInvoice.Rows)
                {
                    ((CheckBox)item.FindControl("chkSelect")).Checked = false;
                }
            }
        }



        protected void lbFirst_Click(System.Object sender, System.EventArgs e)
        {
            PageNum = 1;
            BindInvoice();
        }
        protected void lbPrev_Click(System.Object sender, System.EventArgs e)
        {
            lblTopMessage.Visible = false;
            // PageNum moves by one without a bound here. grdInvoice_RowCreated keeps it in range
            // by disabling Prev on page 1 and Next on the last page.
            PageNum -= 1;
            BindInvoice();
        }
        protected void lbNext_Click(System.Object sender, System.EventArgs e)
        {
            lblTopMessage.Visible = false;
            PageNum += 1;
            BindInvoice();
        }
        protected void lbLast_Click(System.Object sender, System.EventArgs e)
        {
            lblTopMessage.Visible = false;

            // This is a ceiling division. 41 invoices at 10 per page gives 41 % 10 = 1, so page 4
            // + 1 = 5. 40 invoices gives exactly page 4.
            if (TotalRecords % Records == 0)
            {
                PageNum = TotalRecords / Records;
            }
            else
            {
                PageNum = (TotalRecords / Records) + 1;
            }

            BindInvoice();

            // Setting these after BindInvoice overrides what grdInvoice_RowCreated set during the
            // bind.
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }

        protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new page size starts again at page 1.
            Records = Convert.ToInt32(ddlRecords.SelectedValue);
            PageNum = 1;
            if (txtSearch.Text != "")
            {
                Filter = txtSearch.Text;
            }
            else
            {
                Filter = null;
            }
            BindInvoice();
        }

        protected void btnFilter_Click(Object sender, EventArgs e)
        {
            PageNum = 1;
            BindInvoice();
        }

        protected void btnClearFilters_Click(Object sender, EventArgs e)
        {
            txtSearch.Text = "";
            // SelectedValue throws if no item has the value 0 or All, so both lists must contain
            // those items.
            ddlAuctionSearch.SelectedValue = "0";
            ddlPayStatus.SelectedValue = "All";
            txtFromDate.Value = "";
            txtToDate.Value = "";
            // After every filter control is restored, the view returns to page 1.
            Filter = null;
            PageNum = 1;
            BindInvoice();
        }

        protected void rblOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowAuctionFilters();
        }

        /// <summary>
        /// Changing the order type rebinds at once, starting again from page 1.
        /// </summary>
        private void ShowAuctionFilters()
        {
            // The auction filter cell is shown only for the Auction order type. BindInvoice then
            // passes orderType 2 for that type.
            if (rblOrderType.SelectedValue == "Auction")
            {
                trAuctionFilter.Visible = true;
            }
            else
            {
                trAuctionFilter.Visible = false;
            }
            PageNum = 1;
            BindInvoice();
        }

        /// <summary>
        /// This checks every day from EmailDaysFrom to EmailDaysTo after today and emails each
        /// invoice dated on that day. It shows a success message if any invoice was found,
        /// otherwise a warning.
        /// </summary>
        protected void btnSendEmailReminders_Click(object sender, System.EventArgs e)
        {
            PortalSettings ps = PortalController.GetCurrentPortalSettings();
            string smtpServer = Host.SMTPServer;
            string smtpLogin = Host.SMTPUsername;
            string smtpPassword = Host.SMTPPassword;
            string smtpAuthentication = Host.SMTPAuthentication;
            bool boolOverdue = false;
            int intDaysFrom = 15;
            int intDaysTo = 30;
            if (Settings["EmailDaysFrom"] != null)
            {
                // int.TryParse writes 0 when parsing fails, so an unparsable setting becomes 0
                // rather than keeping the default.
                int.TryParse(Settings["EmailDaysFrom"].ToString(), out intDaysFrom);
            }
            if (Settings["EmailDaysTo"] != null)
            {
                int.TryParse(Settings["EmailDaysTo"].ToString(), out intDaysTo);
            }
            // The range is inclusive. The defaults 15 to 30 query 16 days, each being now plus i
            // days, formatted as MM/dd/yyyy.
            for (int i = intDaysFrom; i <= intDaysTo; i++)
            {
                DateTime dtInvoiceDate = DateTime.Now.AddDays(i);
                //get invoices dated on this day
                DataSet ds = ic.BillMgrListInvoiceByInvoiceDate(dtInvoiceDate.ToString("MM/dd/yyyy"));
                if (ds.Tables[0].Rows.Count > 0)
                {
                    boolOverdue = true;
                    foreach (DataRow drOrder in ds.Tables[0].Rows)
                    {
                        //assemble the reminder message
                        string strBody = System.IO.File.ReadAllText(Server.MapPath("~/DesktopModules/BelvoRa/InvoiceEmailReminder.htm"));
                        string strLogoFilePath = ps.HomeDirectory + "//" + ps.LogoFile;
                        // The template is read again for each invoice row, and its bracketed
                        // placeholders are replaced with that row's values.
                        strBody = strBody.Replace("[FIRSTNAME]", drOrder["FirstName"].ToString());
                        strBody = strBody.Replace("[LASTNAME]", drOrder["LastName"].ToString());
                        strBody = strBody.Replace("[INVOICENUMBER]", drOrder["InvoiceID"].ToString());
                        strBody = strBody.Replace("[INVOICEDATE]", drOrder["InvoiceDate"].ToString());
                        strBody = strBody.Replace("[LOGO]", strLogoFilePath);
                        // send email
                        DotNetNuke.Services.Mail.Mail.SendMail(ps.Email, drOrder["Email"].ToString(), "", "Invoice Reminder", strBody, "", "html", smtpServer, smtpAuthentication, smtpLogin, smtpPassword);
                    }
                }
            }
            // boolOverdue only records that some day returned rows. The success text does not
            // depend on the SendMail results.
            if (boolOverdue)
            {
                lblTopMessage.Text = "Email sent successfully";
                lblTopMessage.CssClass = "dnnFormMessage dnnFormSuccess";
            }
            else
            {
                lblTopMessage.Text = "No invoices due.  Email not sent";
                lblTopMessage.CssClass = "dnnFormMessage dnnFormWarning";
            }
            // The message row and the label are both shown.
            trTopMessage.Visible = true;
            lblTopMessage.Visible = true;
        }



        protected void btnShowAddScreen_Click(Object sender, EventArgs e)
        {
            Session["sInvoiceID"] = null;
            Response.Redirect(EditUrl("AddInvoice"));
        }
        #endregion

        #region Common Function

        public string loadDate(object str)
        {
            DateTime _p = Null.NullDate;
            DateTime.TryParse(str.ToString(), out _p);
            // The method returns Null.NullString when the parsed value equals Null.NullDate, when
            // the text is Null.NullString, or when it is exactly 1/1/1753 12:00:00 AM. Otherwise
            // it returns a short date in the current culture.
            if (_p == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
            {
                return Null.NullString;
            }
            else
            {
                return _p.ToShortDateString();
            }
        }

        public NumberFormatInfo GetMyCurrency()
        {
            // The cast yields null when session key CurrencyFormat is absent.
            return (NumberFormatInfo)Session["CurrencyFormat"];
        }
        public string FormatCurrency(object str)
        {
            NumberFormatInfo n = GetMyCurrency();

            // The c format applies the session's currency symbol and decimals. A null provider
            // makes string.Format use the current culture.
            return string.Format(n, "{0:c}", str);
        }
        /// <summary>
        /// This looks up the licensed domains for the request host and this portal. It then passes
        /// them, with the install date, to the two-argument UseLicense overload.
        /// </summary>
        private void UseLicense()
        {
            string domain = Request.Url.Host;
            DateTime date = BillMgrRegistrationController.GetInstallDate();

            //get list of licensed domains
            IEnumerable<string> domains = BillMgrRegistrationController.ListLicense(domain, PortalId);

            UseLicense(domains, date);

        }



        protected void btnBack_Click(Object sender, EventArgs e)
        {
            // This returns to the active tab's default view.
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }
        #endregion
    }
}
