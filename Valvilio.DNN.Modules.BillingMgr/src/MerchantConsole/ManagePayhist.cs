/*
 * Lists payment history in a paged, sortable and filterable grid. Page number, page size, sort and
 * total count are kept in ViewState through the properties, so each postback handler changes one
 * of them and then calls BindData, which runs the query with the current values and binds the
 * grid. While the grid creates its rows, grdPayment_RowCreated reads MoreRecords and TotalRecords
 * from the data rows and sets the pager buttons and the "from-to of total" label. The
 * BillingMgrIntegration module setting selects which controller method runs the query. The public
 * helpers at the end format dates, quantities and currency for the grid markup.
 */
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Log.EventLog;
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valvilio.DNN.Modules.BillingMgr;
using DotNetNuke.Entities.Users;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using System.Web.UI;
using DotNetNuke.Web.Razor;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    public class ManagePayhist : PortalModuleBase
    {
        BillMgrRegistrationController rc = new BillMgrRegistrationController();
        BillingInvoiceController ic = new BillingInvoiceController();

        #region "Controls"
        protected PlaceHolder phAdminMenu;
        protected HtmlInputText txtFromDate;
        protected HtmlInputText txtToDate;
        protected DropDownList ddlPayStatus;
        protected TextBox txtSearch;
        protected LinkButton btnFilter;
        protected LinkButton btnClearFilters;
        protected Label lblMessage;
        protected GridView grdPayment;
        protected LinkButton lbFirst;
        protected LinkButton lbPrev;
        protected Label lblResult;
        protected LinkButton lbNext;
        protected LinkButton lbLast;
        protected DropDownList ddlRecords;
        #endregion

        #region "Variables, Properties"

        protected string strOrderBy;
        private const string ASCENDING = " ASC";
        private const string DESCENDING = " DESC";

        /// <summary>
        /// iMore, to and from are plain fields that start over with each request; only the
        /// ViewState-backed properties survive postbacks. iMore stays 0 until a data row supplies a
        /// MoreRecords value.
        /// </summary>
        private int iMore = 0;
        private int to = 0;
        private int from = 1;

        /// <summary>
        /// Each ViewState property returns a default when nothing is stored: page 1, 10 records,
        /// sort field OrderID, order DESC and filter "ALL". TotalRecords gives 0, because
        /// Convert.ToInt32 turns null into 0.
        /// </summary>
        public int PageNum
        {
            get
            {
                object o = ViewState["Page"];
                if (o == null)
                    return 1;
                return Convert.ToInt32(o);
            }
            set
            {
                ViewState["Page"] = value;
            }
        }

        public int Records
        {
            get
            {
                object o = ViewState["Records"];
                if (o == null)
                    return 10;
                return Convert.ToInt32(o);
            }
            set
            {
                ViewState["Records"] = value;
            }
        }

        public string SortField
        {
            get
            {
                object o = ViewState["SortField"];
                if (o == null)
                    return "OrderID";
                return Convert.ToString(o);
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
                object o = ViewState["SortOrder"];
                if (o == null)
                    return "DESC";
                return Convert.ToString(o);
            }
            set
            {
                ViewState["SortOrder"] = value;
            }
        }

        /// <summary>
        /// Assigning null stores nothing usable, so the getter returns "ALL" again.
        /// </summary>
        public string Filter
        {
            get
            {
                object o = ViewState["Filter"];
                if (o == null)
                    return "ALL";
                return Convert.ToString(o);
            }
            set
            {
                ViewState["Filter"] = value;
            }
        }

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

        #endregion

        #region "Event Handlers"
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Get the RazorEngine
            var myRezor = new RazorEngine(this.ControlPath + "Views/AdminMenu.cshtml", this.ModuleContext, this.LocalResourceFile);
            // Render the text
            var sw = new System.IO.StringWriter();
            // The menu is rendered before the IsPostBack check so it is rebuilt on every request,
            // because controls added in code are not restored by ASP.NET on postback.
            myRezor.Render(sw);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sw.ToString())));
            if (!Page.IsPostBack)
            {
                // The grid is bound here only on the first load; every later bind comes from one
                // of the event handlers.
                BindData();
            }
        }
        #endregion

        /// <summary>
        /// Queries one page of payment history for the current filters and binds it. The date range
        /// defaults to 1900-01-01 through now and uses the two text boxes only when both hold text,
        /// so one filled box on its own is ignored. mid is always passed as 0.
        /// </summary>
        private void BindData()
        {
            var fromDate = new System.DateTime(1900, 01, 01);
            var toDate = System.DateTime.Now;
            if (!string.IsNullOrEmpty(txtFromDate.Value) && !string.IsNullOrEmpty(txtToDate.Value))
            {
                // Dates are parsed with the server culture; text that cannot be read as a date
                // shows a message and leaves the grid as it is.
                if (!System.DateTime.TryParse(txtFromDate.Value, out fromDate) || !System.DateTime.TryParse(txtToDate.Value, out toDate))
                {
                    lblMessage.Text = "Please enter valid dates.";
                    return;
                }
            }
            lblMessage.Text = string.Empty;
            int mid = 0;

            DataSet ds = null;
            // The integration setting chooses the query. One value passes the pay-status dropdown
            // as an integer to RegListPayHistByFilter; the other two listed values pass the
            // literal status "All" to BillMgrListPayHistByFilter. Every branch gets the page, page
            // size, sort and search text.
            var controller = GetIntegrationType();
            switch (controller)
            {
                case "SelsaVan":
                    ds = rc.BillMgrListPayHistByFilter(PageNum, Records, SortField, SortOrder, txtSearch.Text, mid, "All", fromDate, toDate, this.TabModuleId, this.PortalId);
                    break;
                case "ValvilioRegPro":
                    ds = rc.RegListPayHistByFilter(PageNum, Records, SortField, SortOrder, txtSearch.Text, mid, Convert.ToInt32(ddlPayStatus.SelectedValue), fromDate, toDate, this.TabModuleId, this.PortalId);
                    break;
                case "Standalone":
                    ds = rc.BillMgrListPayHistByFilter(PageNum, Records, SortField, SortOrder, txtSearch.Text, mid, "All", fromDate, toDate, this.TabModuleId, this.PortalId);
                    break;

            }

            // An empty result resets the pager to "0-0 of 0" and disables all four buttons; when
            // rows exist, the pager is set instead by grdPayment_RowCreated during DataBind.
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
            grdPayment.DataSource = ds;
            grdPayment.DataBind();
        }

        /// <summary>
        /// Looks up the invoice whose number is the clicked link's text, hands its ID over in
        /// Session["sInvoiceID"], then redirects to the AddInvoice edit URL. An empty link or an
        /// unknown invoice does nothing.
        /// </summary>
        protected void btnEditOrder_Click(object sender, System.EventArgs e)
        {
            var lb = (LinkButton)sender;
            if (string.IsNullOrEmpty(lb.Text))
                return;

            var mInfo = ic.BillMgrGetInvoice(lb.Text);
            if (mInfo == null)
                return;

            Session["sInvoiceID"] = mInfo.InvoiceID;
            Response.Redirect(EditUrl("AddInvoice"));
        }

        /// <summary>
        /// Sets the pager while the grid creates its rows. The block runs for each created row
        /// until a data row supplies a positive MoreRecords; a header row created before that uses
        /// the TotalRecords kept in ViewState from the previous bind.
        /// </summary>
        protected void grdPayment_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (iMore == 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    object more = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
                    object total = DataBinder.Eval(e.Row.DataItem, "TotalRecords");
                    // MoreRecords and TotalRecords are read as columns of each data row, so the
                    // query result has to carry both; the total is converted only when MoreRecords
                    // is present.
                    if (more != null)
                    {
                        iMore = Convert.ToInt32(more.ToString());
                        TotalRecords = Convert.ToInt32(total.ToString());
                    }


                }
                // Three button states apply. On page 1 with more records, First and Prev are off.
                // On a middle page, all four buttons are on. On a later page with no more records,
                // Next and Last are off.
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
                        // The range uses the page size selected in ddlRecords; for example, page 3
                        // at 10 per page gives from 21 and to 30.
                        from = ((PageNum - 1) * Convert.ToInt32(ddlRecords.SelectedItem.Value)) + 1;
                    }
                    to = PageNum * Convert.ToInt32(ddlRecords.SelectedItem.Value);

                    // With no more records, the upper bound shown is the total instead of to; for
                    // example, 25 records on page 3 shows "21-25 of 25".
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
                    // With one page and no more records, all buttons are off and from keeps its
                    // starting value 1, giving for example "1-7 of 7".
                    lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                    lbFirst.Enabled = false;
                    lbPrev.Enabled = false;
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }

                // Whenever the total fits within the current range, Next and Last are turned off
                // regardless of the branch above; for example, to is 30 and there are 25 records.
                if (TotalRecords <= to)
                {
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Each header click flips the sort direction whatever column was clicked, so a newly
        /// chosen column starts in the opposite of the current direction. Paging returns to page 1.
        /// </summary>
        protected void grdPayment_Sorting(object sender, GridViewSortEventArgs e)
        {
            SortField = e.SortExpression.ToString();
            if (SortOrder == "ASC")
                SortOrder = "DESC";
            else
                SortOrder = "ASC";
            PageNum = 1;

            BindData();
        }

        /// <summary>
        /// The Success column drives the Paid or Unpaid label. A DBNull value counts as paid, text
        /// that bool.TryParse reads as true shows Paid, and text it reads as false or cannot parse
        /// shows Unpaid.
        /// </summary>
        protected void grdPayment_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var lblSuccess = (e.Row.FindControl("lblSuccess") as Label);
                var lSucces = true;
                  if (DataBinder.Eval(e.Row.DataItem, "Success") != DBNull.Value)
                {                    
                    bool.TryParse(DataBinder.Eval(e.Row.DataItem, "Success").ToString(), out lSucces);
                }
                if (lSucces == true)
                {
                    lblSuccess.Text = "Paid";
                } else
                {
                    lblSuccess.Text = "Unpaid";
                }

                              
            }
        }

        protected void lbFirst_Click(object sender, System.EventArgs e)
        {
            PageNum = 1;
            BindData();

        }

        protected void lbPrev_Click(object sender, System.EventArgs e)
        {
            // RowCreated disables Prev on page 1, which keeps the buttons from taking PageNum
            // below 1.
            PageNum--;
            BindData();
        }

        protected void lbNext_Click(object sender, System.EventArgs e)
        {
            PageNum++;
            BindData();

        }

        /// <summary>
        /// The last page is the total divided by the page size, rounded up. For example, 25 records
        /// at 10 per page gives 25 % 10 = 5, so PageNum = 2 + 1 = 3, while 30 records gives exactly
        /// 3.
        /// </summary>
        protected void lbLast_Click(object sender, System.EventArgs e)
        {
            if (TotalRecords % Records == 0)
            {
                PageNum = TotalRecords / Records;
            }
            else
            {
                PageNum = TotalRecords / Records + 1;
            }
            BindData();
            // These run after BindData, so they override whatever RowCreated set for Next and Last
            // during DataBind.
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }

        /// <summary>
        /// A new page size restarts at page 1. Filter stores the search text or is cleared to its
        /// "ALL" default, while the query itself reads txtSearch directly.
        /// </summary>
        protected void ddlRecords_SelectedIndexChanged(object sender, System.EventArgs e)
        {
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

            BindData();
        }

        protected void btnFilter_Click(object sender, EventArgs e)
        {
            PageNum = 1;
            // BindData reads the search text and date boxes straight from the controls, so this
            // handler only resets paging and the session customer ID.
            Session["sCustomerID"] = null;
            BindData();
        }

        protected void btnClearFilters_Click(object sender, EventArgs e)
        {
            Session["sCustomerID"] = null;
            // "-1" must exist among the ddlPayStatus values, because assigning a SelectedValue
            // that is not in the list throws.
            ddlPayStatus.SelectedValue = "-1";
            txtSearch.Text = "";
            txtFromDate.Value = "";
            txtToDate.Value = "";
            Filter = null;
            PageNum = 1;
            BindData();
        }
        /// <summary>
        /// When the module setting is missing, the result is "Standalone".
        /// </summary>
        private string GetIntegrationType()
        {
            var integrationTyp = "Standalone";
            if (Settings["BillingMgrIntegration"] != null)
            {
                integrationTyp = Settings["BillingMgrIntegration"].ToString();
            }
            return integrationTyp;
        }

        /// <summary>
        /// Formats a bound value as a short date under the server culture. It returns
        /// Null.NullString for a value equal to Null.NullDate, the Null.NullString text, or the
        /// literal "1/1/1753 12:00:00 AM".
        /// </summary>
        public string loadDate(object str)
        {
            System.DateTime dtTemp = Null.NullDate;
            System.DateTime.TryParse(str.ToString(), out dtTemp);
            if (dtTemp == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
                return Null.NullString;
            else
                return dtTemp.ToShortDateString();
        }

        /// <summary>
        /// A quantity of -1 renders as empty text; any other value is shown as its text.
        /// </summary>
        public string Quantity(object Quant)
        {
            if (Convert.ToString(Quant) == "-1")
                return string.Empty;
            else
                return Convert.ToString(Quant);
        }

        /// <summary>
        /// Returns the number format stored in Session["CurrencyFormat"]. When none is stored, the
        /// cast yields null, and String.Format then formats with the current culture.
        /// </summary>
        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
        }

        public string FormatCurrency(object str)
        {
            return String.Format(GetMyCurrency(), "{0:c}", str);
        }
    }

}
