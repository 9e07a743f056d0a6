/*
 * Pages, sorts, filters and deletes billing customers in a GridView for a DNN module control.
 * Paging, sort and filter state lives in ViewState-backed properties, so it survives postbacks.
 * Each event handler updates that state and then calls BindGridCustomer, which fetches one page
 * through BillMgrRegistrationController according to the module's integration setting. During
 * DataBind, grdCustomer_RowCreated reads MoreRecords and TotalRecords from the data rows and sets
 * the result label and the First/Prev/Next/Last buttons. The edit handlers pass the chosen
 * customer to the AddCustomer control through session key sCustomerID, and the add handler clears
 * that key before redirecting.
 */
using System;
using System.Data;
using System.Linq;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Common;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Entities.Host;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DotNetNuke.Common.Utilities;
using Valvilio.DNN.Modules.BillingMgr;
using System.Web.Configuration;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    /// -----------------------------------------------------------------------------
    /// <summary>
    /// The ManageCustomers class lists and manages billing customers
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class ManageCustomers : PortalModuleBase
    {
        EventLogController
objEventLog = new EventLogController();
        /// <summary>
        /// Every customer listing and deletion in this control goes through this controller.
        /// </summary>
        Valvilio.DNN.Modules.BillingMgr.BillMgrRegistrationController rc = new BillMgrRegistrationController();
        /// <summary>
        /// from, iMore and to are plain fields, so they start again at 1, 0 and 0 on every request.
        /// Only the properties below persist across postbacks.
        /// </summary>
        private int from = 1;
        private int iMore;
        private int to;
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
        /// This is the page size, 10 until ddlRecords_SelectedIndexChanged stores the chosen value.
        /// lbLast_Click divides by it.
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
        /// Until grdCustomer_Sorting stores a column, the grid sorts by CustomerID with the DESC
        /// default below.
        /// </summary>
        public string SortField
        {
            get
            {
                object sf = ViewState["SortField"];
                if (sf == null)
                {
                    return "CustomerID";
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
        /// Handlers assign null to this property, and the getter then returns ALL.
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
        /// Convert.ToInt32 turns a missing entry into 0. The value is set from the row data in
        /// grdCustomer_RowCreated and read by lbLast_Click.
        /// </summary>
        public int TotalRecords
        {
            get { return Convert.ToInt32(ViewState["TotalRecords"]); }
            set { ViewState["TotalRecords"] = value; }
        }

        #region Event Handlers

        /// <summary>
        /// The admin menu is rendered and added on every request, postbacks included, because
        /// dynamically added controls are not recreated by ASP.NET. The grid binds only on the
        /// first load; after that, each handler rebinds it.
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
                BindGridCustomer();
            }
        }

        /// <summary>
        /// Bind customer rows
        /// </summary>
        private void BindGridCustomer()
        {
            DataSet ds = null;
            //1-1-1900
            DateTime fromDate = new DateTime(1900, 1, 1);
            DateTime toDate = System.DateTime.Now;
            // The date range applies only when both boxes are filled. With only one filled, the
            // range stays 1900-01-01 to now. An unparsable date shows a validation message instead.
            if (!String.IsNullOrEmpty(txtFromDate.Value))
            {
                if (!String.IsNullOrEmpty(txtToDate.Value))
                {
                    // If the from date fails, the second TryParse does not run. Either failure
                    // returns before any query, so the grid keeps the rows it already shows.
                    if (!DateTime.TryParse(txtFromDate.Value, out fromDate) || !DateTime.TryParse(txtToDate.Value, out toDate))
                    {
                        lblTopMessage.Text = "Please enter valid dates";
                        lblTopMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
                        lblTopMessage.Visible = true;
                        return;
                    }
                }

            }
            // Only the ValvilioRegPro branch receives fromDate and toDate. SelsaVan and Standalone
            // make the same call with the literal Standalone, so the date boxes do not affect
            // those listings.
            switch (GetIntegrationType())
            {
                case "SelsaVan":
                    ds = rc.BillMgrListCustomerByFilter(PageNum, Records, SortField, SortOrder, Filter, txtSearch.Text, "Standalone", TabModuleId, PortalId);
                    break;
                case "ValvilioRegPro":
                    // In this mode the delete column and the delete and add buttons are hidden
                    // before the registration listing is bound.
                    grdCustomer.Columns[0].Visible = false; //Delete column
                    btnDeleteSelected.Visible = false;
                    btnShowAddScreen.Visible = false;
                    ds = rc.RegListCustomerByFilter(PageNum, Records, SortField, SortOrder, Filter, txtSearch.Text, fromDate, toDate, TabModuleId, PortalId);
                    break;
                case "Standalone":
                    ds = rc.BillMgrListCustomerByFilter(PageNum, Records, SortField, SortOrder, Filter, txtSearch.Text, "Standalone", TabModuleId, PortalId);
                    break;
            }

            // An empty page sets the pager to 0-0 of 0 and disables all four buttons before the
            // bind.
            if (ds.Tables[0].Rows.Count == 0)
            {
                to = 0;
                from = 0;
                TotalRecords = 0;
                lblResult.Text = from + "-" + TotalRecords + " of " + TotalRecords;
                lbFirst.Enabled = false;
                lbPrev.Enabled = false;
                lbNext.Enabled = false;
                lbLast.Enabled = false;
            }
            // DataBind raises grdCustomer_RowCreated for each row, and that handler sets the pager
            // from the row data.
            grdCustomer.DataSource = ds;
            grdCustomer.DataBind();
        }

        /// <summary>
        /// This handler takes the customer ID from the button's own text, so that text must parse
        /// as an integer.
        /// </summary>
        protected void btnEditCustomer_Click(Object sender, EventArgs e)
        {
            //edit
            LinkButton btnEdit = (LinkButton)(sender);
            Session["sCustomerID"] = Convert.ToInt32(btnEdit.Text);
            Response.Redirect(EditUrl("AddCustomer"));
        }
        protected void lnkEditCustomer_Click(object sender, System.EventArgs e)
        {
            //edit
            LinkButton btnEdit = (LinkButton)sender;
            // A button inside a GridView row has that GridViewRow as its NamingContainer. Its
            // RowIndex selects the matching DataKeys entry.
            GridViewRow grdRow = (GridViewRow)btnEdit.NamingContainer;

            if ((grdCustomer.DataKeys[grdRow.RowIndex].Value != null))
            {
                // The ID travels in session key sCustomerID. The filter, show-all and add handlers
                // reset it to null.
                Session["sCustomerID"] = grdCustomer.DataKeys[grdRow.RowIndex].Value;
                Response.Redirect(EditUrl("AddCustomer"));
            }
        }

        /// <summary>
        /// This runs for every created row, header and footer included. While iMore is 0, the whole
        /// block runs again and later rows overwrite the label and buttons. Once a data row yields
        /// a nonzero MoreRecords, the block is skipped for the rest of the bind.
        /// </summary>
        protected void grdCustomer_RowCreated(object sender, GridViewRowEventArgs e)
        {
            //No record displays anything below the grid
            if (iMore == 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    object dMore = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
                    object tRec = DataBinder.Eval(e.Row.DataItem, "TotalRecords");
                    // If MoreRecords is null, iMore and TotalRecords keep their current values.
                    if (dMore != null)
                    {
                        iMore = System.Convert.ToInt32(dMore.ToString());
                        TotalRecords = System.Convert.ToInt32(tRec.ToString());
                    }
                }
                // This branch runs when rows exist beyond this page or when the page is past 1.
                // Otherwise everything fits on a single first page.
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
                        // For example, page 3 with 10 per page gives from = 21 and to = 30. The
                        // label reads 21-30 of 57 when more rows follow, or 21-27 of 27 on the
                        // final page. The page size here comes from ddlRecords, not from Records.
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
                // When to reaches the total, for example to = 30 of 30, Next and Last are disabled
                // even if MoreRecords suggested otherwise.
                if(TotalRecords <= to)
                {
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }
                
            }
        }

       
        /// <summary>
        /// The direction flips on every sort click, even when a different column is chosen. From
        /// the DESC default, the first click gives ASC. Sorting always returns to page 1.
        /// </summary>
        protected void grdCustomer_Sorting(object sender, GridViewSortEventArgs e)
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
            BindGridCustomer();
        }

        protected void btnDeleteSelected_Click(Object sender, EventArgs e)
        {
            // id ends up holding the last deleted ID. It stays empty only when no row was checked,
            // and that picks the message below.
            string id = "";
            foreach (GridViewRow row in grdCustomer.Rows)
            {
                if (((CheckBox)row.FindControl("chkSelect")).Checked)
                {
                    id = ((Label)row.FindControl("lblCustomerID")).Text;
                    // Each checked row is deleted individually, using the ID text in its
                    // lblCustomerID label.
                    rc.BillMgrDeleteCustomer(Convert.ToInt32(id));
                }
            }
            if (id == "")
            {
                lblTopMessage.Text = "Please select item(s)";
                lblTopMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
            }
            else
            {
                // The grid is rebound only after at least one deletion, so the removed rows
                // disappear.
                BindGridCustomer();
                lblTopMessage.Text = "Deleted successfully";
                lblTopMessage.CssClass = "dnnFormMessage dnnFormSuccess";
            }
            lblTopMessage.Visible = true;
        }

        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // The header checkbox state is copied to each row's chkSelect. This needs a header row
            // to exist.
            if (((CheckBox)grdCustomer.HeaderRow.FindControl("chkSelectAll")).Checked == true)
            {
                foreach (GridViewRow item in grdCustomer.Rows)
                {
                    ((CheckBox)item.FindControl("chkSelect")).Checked = true;
                }
            }
            else
            {
                foreach (GridViewRow item in grdCustomer.Rows)
                {
                    ((CheckBox)item.FindControl("chkSelect")).Checked = false;
                }
            }
        }

        protected void lbFirst_Click(System.Object sender, System.EventArgs e)
        {
            PageNum = 1;
            BindGridCustomer();
        }
        protected void lbPrev_Click(System.Object sender, System.EventArgs e)
        {
            lblTopMessage.Visible = false;
            // PageNum is not bounded here. Its range is kept by grdCustomer_RowCreated, which
            // disables Prev on page 1 and Next on the last page.
            PageNum -= 1;
            BindGridCustomer();
        }
        protected void lbNext_Click(System.Object sender, System.EventArgs e)
        {
            lblTopMessage.Visible = false;
            PageNum += 1;
            BindGridCustomer();
        }
        protected void lbLast_Click(System.Object sender, System.EventArgs e)
        {
            lblTopMessage.Visible = false;

            // This is a ceiling division. 57 records at 10 per page gives 57 % 10 = 7, so page 5 +
            // 1 = 6. 50 records gives exactly page 5.
            if (TotalRecords % Records == 0)
            {
                PageNum = TotalRecords / Records;
            }
            else
            {
                PageNum = (TotalRecords / Records) + 1;
            }

            BindGridCustomer();

            // These are disabled after the bind, so they override whatever grdCustomer_RowCreated
            // set.
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }

        protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new page size restarts at page 1. Filter takes the search text, or falls back to
            // ALL when the box is empty.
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
            BindGridCustomer();
        }

        protected void btnFilter_Click(Object sender, EventArgs e)
        {
            PageNum = 1;
            // Clearing sCustomerID drops any customer remembered by an edit handler.
            Session["sCustomerID"] = null;
            BindGridCustomer();
        }

        protected void btnShowAll_Click(Object sender, EventArgs e)
        {
            Session["sCustomerID"] = null;
            // The search box and Filter are cleared, but the date boxes keep their values.
            txtSearch.Text = "";
            Filter = null;
            PageNum = 1;
            BindGridCustomer();
        }
        protected void btnShowAddScreen_Click(Object sender, EventArgs e)
        {
            // Unlike the edit handlers, this one clears sCustomerID before opening AddCustomer.
            Session["sCustomerID"] = null;
            Response.Redirect(EditUrl("AddCustomer"));
        }

        #endregion

        #region Common Function
        /// <summary>
        /// This reads the BillingMgrIntegration module setting and uses Standalone when the setting
        /// is absent.
        /// </summary>
        private string GetIntegrationType()
        {
            string integration = "Standalone";
            //Get setting for Integration
            if (Settings["BillingMgrIntegration"] != null)
            {
                integration = Settings["BillingMgrIntegration"].ToString();
            }
            return integration;
        }

        /// <summary>
        /// The method returns Null.NullString when the parsed value equals Null.NullDate, when the
        /// text is Null.NullString itself, or when it is exactly 1/1/1753 12:00:00 AM. Any other
        /// value becomes a short date in the current culture.
        /// </summary>
        public string loadDate(object str)
        {
            DateTime _p = Null.NullDate;
            DateTime.TryParse(str.ToString(), out _p);
            if (_p == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
            {
                return Null.NullString;
            }
            else
            {
                return _p.ToShortDateString();
            }
        }
        #endregion
    }
}
