/*
 * Shows a paged, sortable, searchable grid of subscription history inside a DNN module. Page
 * number, page size, sort column, sort order and filter live in ViewState-backed properties; each
 * event handler updates them and then calls BindgrdViewSubscriptions, which asks
 * BillMgrRegistrationController for one page of rows. The pager buttons and the "from-to of total"
 * label are set while the grid creates its rows, using the MoreRecords and TotalRecords columns
 * that come back inside the data. An empty result is handled in BindgrdViewSubscriptions itself.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Portals;


namespace Valvilio.DNN.Modules.BillingMgr
{
    public partial class ViewSubscriptionHistory : PortalModuleBase
    {
        /// <summary>
        /// Zero until a created data row reports a non-zero MoreRecords value; after that
        /// grdViewSubscriptions_RowCreated stops recomputing the pager for the rest of the bind.
        /// </summary>
        int iMore;
        /// <summary>
        /// Bounds shown in lblResult; unlike the ViewState properties they last only for the
        /// current request.
        /// </summary>
        int from, to;
        BillMgrRegistrationController registrationController = new BillMgrRegistrationController();
        /// <summary>
        /// Only the first request binds here; postbacks rebind from whichever event handler fired,
        /// after it has updated the ViewState settings.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                Records = Convert.ToInt32(ddlRecords.SelectedValue);
                BindgrdViewSubscriptions();
            }
        }

        public void BindgrdViewSubscriptions()
        {
            // The page is fetched with the ViewState paging, sort and filter settings plus the raw
            // search text; row counts arrive inside the rows and are read by
            // grdViewSubscriptions_RowCreated.
            DataSet dsAgentKey = registrationController.BillMgrListSubscriptionHistoryByFilter(PageNum, Records, Sortfield, SortOrder, Filter, txtSearch.Text);
            // With no rows the label and buttons are set here, so the label reads "0-0 of 0" and
            // all four pager buttons are disabled.
            if (dsAgentKey.Tables[0].Rows.Count == 0)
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
            grdViewSubscriptions.DataSource = dsAgentKey;
            grdViewSubscriptions.DataBind();
        }


        /// <summary>
        /// PageNum property
        /// </summary>
        public int PageNum
        {
            get
            {
                object i = ViewState["Page"];
                if (i == null)
                {
                    return 1;
                }
                else
                {
                    return Convert.ToInt32(i);
                }
            }
            set
            {
                ViewState["Page"] = value;
            }
        }

        /// <summary>
        /// Records property
        /// </summary>
        public int Records
        {
            get
            {
                object i = ViewState["Records"];
                if (i == null)
                {
                    return 10;
                }
                else
                {
                    return Convert.ToInt32(i);
                }
            }
            set
            {
                ViewState["Records"] = value;
            }
        }

        /// <summary>
        /// Sortfield property
        /// </summary>
        public string Sortfield
        {
            get
            {
                object i = ViewState["SortField"];
                if (i == null)
                {
                    return "CustomerID";
                }
                else
                {
                    return Convert.ToString(i);
                }
            }
            set
            {
                ViewState["SortField"] = value;
            }
        }

        /// <summary>
        /// SortOrder property
        /// </summary>
        public string SortOrder
        {
            get
            {
                object i = ViewState["SortOrder"];
                if (i == null)
                {
                    return "ASC";
                }
                else
                {
                    return Convert.ToString(i);
                }
            }
            set
            {
                ViewState["SortOrder"] = value;
            }
        }

        /// <summary>
        /// Filter property
        /// </summary>
        public string Filter
        {
            get
            {
                object i = ViewState["Filter"];
                // Null, which the search handlers assign when the search box is empty, makes the
                // getter report "ALL".
                if (i == null)
                {
                    return "ALL";
                }
                else
                {
                    return Convert.ToString(i);
                }
            }
            set
            {
                ViewState["Filter"] = value;
            }
        }

        /// <summary>
        /// TotalRecords property
        /// </summary>
        public int TotalRecords
        {
            // Convert.ToInt32 turns a missing entry into 0 until the row-creation handler stores
            // the count from the data.
            get { return Convert.ToInt32(ViewState["TotalRecords"]); }
            set { ViewState["TotalRecords"] = value; }
        }

        protected void lbFirst_Click(object sender, EventArgs e)
        {
            PageNum = 1;
            BindgrdViewSubscriptions();
        }

        protected void lbPrev_Click(object sender, EventArgs e)
        {
            // PageNum stays in range only because RowCreated disables lbPrev on page 1 and lbNext
            // when no further records follow.
            PageNum--;
            BindgrdViewSubscriptions();
        }

        protected void lbNext_Click(object sender, EventArgs e)
        {
            PageNum++;
            BindgrdViewSubscriptions();
        }

        protected void lbLast_Click(object sender, EventArgs e)
        {
            // Ceiling of TotalRecords / Records: 25 rows at 10 per page is 2 remainder 5, so page
            // 3; 30 rows gives exactly page 3.
            if (TotalRecords % Records == 0)
                PageNum = TotalRecords / Records;
            else
                PageNum = TotalRecords / Records + 1;
            BindgrdViewSubscriptions();
            // Set after binding because RowCreated assigns all four buttons during DataBind and
            // would otherwise overwrite this.
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // The chosen search column becomes the filter only when there is search text; an empty
            // box resets the filter to "ALL".
            if (txtSearch.Text != "")
            {
                Filter = this.ddlSearch.SelectedItem.Value;
            }
            else
            {
                Filter = null;
            }
            // The filter changes the result count, so paging restarts at page 1.
            PageNum = 1;
            BindgrdViewSubscriptions();
        }
        protected void ddlSearch_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Same steps as ddlRecords_SelectedIndexChanged: page size is reread and paging
            // restarts before the filter is rebuilt.
            Records = Convert.ToInt32(ddlRecords.SelectedValue);
            PageNum = 1;
            if (txtSearch.Text != "")
            {
                Filter = ddlSearch.SelectedItem.Value;
            }
            else
            {
                Filter = null;
            }
            BindgrdViewSubscriptions();
        }


        protected void grdViewSubscriptions_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // Also runs for the header row, which comes first and uses the TotalRecords left in
            // ViewState by the previous bind; the first data row then recomputes with fresh
            // counts.
            if (iMore == 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {

                    Object objMoreRecords = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
                    Object objTotalRecords = DataBinder.Eval(e.Row.DataItem, "TotalRecords");
                    // Only a data row carrying MoreRecords updates the counts; TotalRecords goes
                    // to ViewState so lbLast_Click can find the last page on a later postback.
                    if (objMoreRecords != null)
                    {
                        iMore = Convert.ToInt32(objMoreRecords.ToString());
                        TotalRecords = Convert.ToInt32(objTotalRecords.ToString());
                    }

                }
                // Paging applies when another page follows (iMore above zero) or one precedes this
                // one; otherwise everything fits on a single page.
                if ((iMore > 0) || (PageNum > 1))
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
                        // Reached only for iMore of zero past page 1, which is the last page, so
                        // only the backward buttons stay enabled.
                        lbFirst.Enabled = true;
                        lbPrev.Enabled = true;
                        lbNext.Enabled = false;
                        lbLast.Enabled = false;
                    }

                    if (PageNum == 1)
                    {
                        from = 0;
                    }
                    else
                    {
                        // Page size comes from ddlRecords rather than Records; the handlers keep
                        // the two equal. Page 3 at 10 per page gives from 20 and to 30.
                        from = (PageNum - 1) * Convert.ToInt32(ddlRecords.SelectedItem.Value);
                    }

                    to = (PageNum * Convert.ToInt32(ddlRecords.SelectedItem.Value));

                    // On the last page the total replaces to as the upper bound: with 57 rows at
                    // 10 per page, page 6 reads "50-57 of 57" while page 3 reads "20-30 of 57".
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
                    // from is 0 on this path, so a single page of 7 rows reads "0-7 of 7".
                    lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                    lbFirst.Enabled = false;
                    lbPrev.Enabled = false;
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }

            }

        }

        protected void grdViewSubscriptions_Sorting(object sender, GridViewSortEventArgs e)
        {
            // The order flips on every sort click, even when the column changes, so choosing a new
            // column while ASC sorts it DESC; paging then restarts at page 1.
            Sortfield = e.SortExpression.ToString();
            if (SortOrder == "ASC")
            {
                SortOrder = "DESC";
            }
            else
            {
                SortOrder = "ASC";
            }
            PageNum = 1;
            BindgrdViewSubscriptions();
        }
        protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new page size makes the old page number meaningless, so paging restarts at 1 with
            // the filter rebuilt from the search box.
            Records = Convert.ToInt32(ddlRecords.SelectedValue);
            PageNum = 1;
            if (txtSearch.Text != "")
            {
                Filter = ddlSearch.SelectedItem.Value;
            }
            else
            {
                Filter = null;
            }
            BindgrdViewSubscriptions();
        }
        /// <summary>
        /// Formats a value for display: DNN's null string passes through unchanged, and a parsable
        /// date becomes its short date string in the current culture.
        /// </summary>
        public string loadDate(Object str)
        {
            // Convert.ToDateTime is called after the null-string check, so any other value that does
            // not parse as a date throws.
            if (str.ToString() == DotNetNuke.Common.Utilities.Null.NullString)
            {
                return DotNetNuke.Common.Utilities.Null.NullString;
            }
            DateTime getDate = Convert.ToDateTime(str.ToString());
            // DNN's NullDate and the hard-coded minimum timestamp string both count as no date and
            // yield the null string.
            if (getDate == DotNetNuke.Common.Utilities.Null.NullDate || (str.ToString() == DotNetNuke.Common.Utilities.Null.NullString) || (str.ToString() == "1/1/1753 12:00:00 AM"))
            {
                return DotNetNuke.Common.Utilities.Null.NullString;
            }
            else
            {
                return getDate.ToShortDateString();
            }

        }

    }
}
