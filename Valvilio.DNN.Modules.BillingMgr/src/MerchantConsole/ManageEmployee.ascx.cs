/*
 * Lets portal staff page through, search, sort, edit, add and delete the portal's employee
 * records, and run a staff utilization report with CSV export. Paging, sort and filter settings
 * live in ViewState, and each list action updates them and then calls BindGridEmployee, which asks
 * the registration controller for one page of rows. The grid's RowCreated handler then reads the
 * MoreRecords and TotalRecords columns from the first data row to set the pager links and the
 * "from-to of total" label. A MultiView switches between the list and the editor, and the hidden
 * employee ID field records which employee the editor is working on; saving updates when that ID
 * is positive and adds otherwise. The report side fills an employee drop-down on first load and
 * uses one query for both the on-screen grid and the export.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Entities.Users;
using DotNetNuke.Security.Roles;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using Valvilio.DNN.Modules.BillingMgr;
using DotNetNuke.Web.Razor;
using NCsv = CsvExtensionMethods.CsvExtensions;
using DotNetNuke.Entities.Tabs;
using DotNetNuke.Security;
using DotNetNuke.Framework;
using DotNetNuke.Services.Log.EventLog;

namespace Valvilio.DNN.Modules.MerchantConsole
{
    public partial class ManageEmployee : PortalModuleBase
    {
        EventLogController objEventLog = new EventLogController();
        /// <summary>
        /// One controller instance, created with the control on each request, serves every data
        /// call in this control: listing, lookup, add, update, delete and the report queries.
        /// </summary>
        BillMgrRegistrationController rc = new BillMgrRegistrationController();
        /// <summary>
        /// from, to and iMore are per-request working values for the pager label; they are not kept
        /// across postbacks and are recomputed while the grid rows are created.
        /// </summary>
        Int32 from = 1;
        int iMore = 0, to = 0;

        /// <summary>
        /// Current page number, 1-based, kept in ViewState so it survives postbacks; it defaults to
        /// 1.
        /// </summary>
        public Int32 PageNum
        {
            get
            {
                Object s = ViewState["Page"];
                return s == null ? 1 : Convert.ToInt32(s);
            }
            set { ViewState["Page"] = value; }
        }

        /// <summary>
        /// Page size used for the listing query and the Last-page calculation; it defaults to 10
        /// until the records drop-down changes it.
        /// </summary>
        public Int32 Records
        {
            get
            {
                Object s = ViewState["Records"];
                return s == null ? 10 : Convert.ToInt32(s);
            }
            set { ViewState["Records"] = value; }
        }

        /// <summary>
        /// Column name sent to the listing query for ordering; it defaults to "EmployeeID" and is
        /// replaced by the grid's sort expression.
        /// </summary>
        public String SortField
        {
            get
            {
                Object s = ViewState["SortField"];
                return (s == null) ? "EmployeeID" : Convert.ToString(s);
            }
            set { ViewState["SortField"] = value; }
        }

        /// <summary>
        /// Sort direction, "ASC" or "DESC", defaulting to "DESC"; grdEmployee_Sorting flips it on
        /// each header click.
        /// </summary>
        public String SortOrder
        {
            get
            {
                Object s = ViewState["SortOrder"];
                return (s == null) ? "DESC" : Convert.ToString(s);
            }
            set { ViewState["SortOrder"] = value; }
        }

        /// <summary>
        /// Filter value passed to the listing query; when nothing is stored in ViewState the getter
        /// returns "ALL".
        /// </summary>
        public String Filter
        {
            get
            {
                Object s = ViewState["Filter"];
                return (s == null) ? "ALL" : Convert.ToString(s);
            }
            set { ViewState["Filter"] = value; }
        }

        //Gets or sets the value for total number of records
        public int TotalRecords
        {
            // Convert.ToInt32 of a missing ViewState entry (null) gives 0, so this reads 0 before
            // any data row has set it.
            get { return Convert.ToInt32(ViewState["TotalRecords"]); }
            set { ViewState["TotalRecords"] = value; }
        }

        #region "Events"

        /// <summary>
        /// The admin menu is rendered from a Razor view on every request, postbacks included,
        /// because controls added at runtime are not kept between requests. The first GET shows the
        /// list view and fills both the grid and the report's employee drop-down.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //asp:PlaceHolder having Admin Menu content
            RazorEngine phMessage = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            StringWriter stWriter1 = new StringWriter();
            phMessage.Render(stWriter1);
            // The rendered menu HTML is HTML-decoded before it is added as a literal control.
            this.phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(stWriter1.ToString())));
            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewEditEmployee);
                this.BindGridEmployee();
                this.BindEmployeeDD();
            }
        }

        /// <summary>
        /// Loads one page of employees using the ViewState paging, sort and filter values plus the
        /// search box text, scoped to this module and portal. On an empty result it sets the label
        /// to "0-0 of 0" and disables all four pager links, because RowCreated then has no data row
        /// to read the totals from.
        /// </summary>
        private void BindGridEmployee()
        {
            DataSet dsEmployee = rc.ListEmployeeByFilter(PageNum, Records, SortField, SortOrder, Filter, txtSearch.Text, TabModuleId, PortalId);

            if (dsEmployee.Tables[0].Rows.Count == 0)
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
            // Binding fires grdEmployee_RowCreated for each row, and that handler sets the pager
            // state for non-empty pages.
            grdEmployee.DataSource = dsEmployee;
            grdEmployee.DataBind();

        }

        /// <summary>
        /// The grid's data key of the clicked row's NamingContainer identifies the employee; rows
        /// without a key value are ignored.
        /// </summary>
        protected void lnkEditEmployee_Click(object sender, System.EventArgs e)
        {
            GridViewRow gvr = (GridViewRow)((LinkButton)sender).NamingContainer;
            if (grdEmployee.DataKeys[gvr.RowIndex].Value != null)
            {
                string oID = grdEmployee.DataKeys[gvr.RowIndex].Value.ToString();
                EditEmployee(oID);
            }
        }

        /// <summary>
        /// Loads one employee into the editor form and switches to the editor view. The hidden ID
        /// field is set first, because btnAddEmployee_Click uses it to decide between update and
        /// add.
        /// </summary>
        private void EditEmployee(String EmployeeID)
        {
            this.hdEmployeeID.Value = EmployeeID;
            this.lblEmployeeID.Text = EmployeeID;
            BillMgrEmployeeInfo oEmployee = this.rc.GetEmployeeByID(Convert.ToInt32(EmployeeID));

            this.txtFirstName.Text = oEmployee.FirstName;
            this.txtLastName.Text = oEmployee.LastName;
            this.txtAddress.Text = oEmployee.Address1;
            this.txtAddress2.Text = oEmployee.Address2;
            this.txtCity.Text = oEmployee.City;
            this.txtZip.Text = oEmployee.Zip;
            this.txtWorkPhone.Text = oEmployee.WorkPhone;
            this.txtCellPhone.Text = oEmployee.CellPhone;
            this.txtHomePhone.Text = oEmployee.HomePhone;
            this.txtEmail.Text = oEmployee.Email;
            this.txtDNNLogin.Text = oEmployee.DNNLogin;

            // An empty stored country is treated as "US", so the US state drop-down is shown by
            // default.
            String country = "US";
            if (!String.IsNullOrEmpty(oEmployee.Country))
            {
                country = oEmployee.Country;
            }
            this.ddlCountry.ClearSelection();
            this.ddlState.ClearSelection();

            if (this.ddlCountry.Items.FindByValue(country) != null)
                this.ddlCountry.Items.FindByValue(country).Selected = true;

            // For the US, the stored state is matched against the drop-down's display text first
            // and then its value. This handles records that store either the state name or its
            // code. Other countries use the free-text state box.
            if (country == "US")
            {
                if (this.ddlState.Items.FindByText(oEmployee.State) != null)
                    this.ddlState.Items.FindByText(oEmployee.State).Selected = true;
                else if (this.ddlState.Items.FindByValue(oEmployee.State) != null)
                    this.ddlState.Items.FindByValue(oEmployee.State).Selected = true;

                this.txtState.Visible = false;
                this.ddlState.Visible = true;

            }
            else
            {
                this.txtState.Text = oEmployee.State;
                this.txtState.Visible = true;
                this.ddlState.Visible = false;
            }

            // Shows the ID row, which the add screen hides, and relabels the editor for an update.
            this.trCID.Visible = true;
            this.lblEditorTitle.Text = "Update Employee";
            this.lblTopMessage.Visible = false;
            mvMain.SetActiveView(viewAddEmployee);
        }

        /// <summary>
        /// Sets the pager links and the result label from the first data row that reports
        /// MoreRecords. Until iMore becomes non-zero, the block runs again for every row created,
        /// the header row included. Example with a page size of 10, PageNum 3 and more rows left:
        /// from = (3-1)*10+1 = 21 and to = 3*10 = 30, so the label reads "21-30 of total".
        /// </summary>
        protected void grdEmployee_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (iMore == 0)
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // MoreRecords and TotalRecords are columns that the listing query returns on
                    // each row; TotalRecords is saved to ViewState so that lbLast_Click can
                    // compute the last page.
                    Object more = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
                    Object totalrecords = DataBinder.Eval(e.Row.DataItem, "TotalRecords");

                    if (more != null)
                    {
                        iMore = Convert.ToInt32(more.ToString());
                        this.TotalRecords = Convert.ToInt32(totalrecords.ToString());
                    }
                }

                // The first page with more rows enables only Next and Last, a middle page enables
                // all four links, and a later page with nothing after it enables only First and
                // Prev.
                if ((iMore > 0) || PageNum > 1)
                {
                    if (PageNum == 1)
                    {
                        lbFirst.Enabled = false;
                        lbPrev.Enabled = false;
                        lbNext.Enabled = true;
                        lbLast.Enabled = true;
                    }
                    else if ((iMore > 0) && PageNum > 1)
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

                    // The page size here comes from the records drop-down rather than the Records
                    // property; ddlRecords_SelectedIndexChanged keeps the two the same.
                    if (PageNum == 1)
                        from = 1;
                    else
                        from = ((PageNum - 1) * Convert.ToInt32(ddlRecords.SelectedItem.Value)) + 1;

                    to = PageNum * Convert.ToInt32(ddlRecords.SelectedItem.Value);

                    // On the final page the upper bound shown is TotalRecords, not to. With 25
                    // records, 10 per page and PageNum 3, the label reads "21-25 of 25".
                    if (iMore == 0)
                        lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();
                    else
                        lblResult.Text = from.ToString() + "-" + to.ToString() + " of " + TotalRecords.ToString();
                }
                else
                {
                    // A single page with no further rows reads "from-total of total" and disables
                    // every pager link.
                    lblResult.Text = from.ToString() + "-" + TotalRecords.ToString() + " of " + TotalRecords.ToString();

                    lbFirst.Enabled = false;
                    lbPrev.Enabled = false;
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }

                // Also turns off Next and Last when the computed upper bound reaches the total.
                // For example, with 30 records and to = 30, there is no further page.
                if (TotalRecords <= to)
                {
                    lbNext.Enabled = false;
                    lbLast.Enabled = false;
                }
            }
        }

        //Sorting Rule
        protected void grdEmployee_Sorting(Object sender, GridViewSortEventArgs e)
        {

            // The direction toggles on every click, even when a different column is clicked, and
            // the listing goes back to page 1.
            SortField = e.SortExpression.ToString();
            if (SortOrder == "ASC")
                SortOrder = "DESC";
            else
                SortOrder = "ASC";
            PageNum = 1;
            this.BindGridEmployee();
        }

        /// <summary>
        /// Deletes every checked row immediately, one controller call per row. selectedMRID ends up
        /// holding the last deleted ID, and it stays empty only when no box was checked, which
        /// selects the "Please select item(s)" message.
        /// </summary>
        protected void btnDeleteSelected_Click(object sender, EventArgs e)
        {
            String selectedMRID = "";

            foreach (GridViewRow irow in grdEmployee.Rows)
            {
                bool IsChecked = ((CheckBox)irow.FindControl("chkSelect")).Checked;
                if (IsChecked)
                {
                    selectedMRID = ((Label)irow.FindControl("lblEmployeeID")).Text;
                    rc.DeleteEmployee(Convert.ToInt32(selectedMRID));
                }
            }
            if (selectedMRID == "")
            {
                this.lblTopMessage.Text = "Please select item(s)";
                this.lblTopMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
            }
            else
            {
                // The grid is rebound only after at least one deletion, so the remaining rows and
                // the totals reflect the change.
                this.BindGridEmployee();
                this.lblTopMessage.Text = "Deleted successfully";
                this.lblTopMessage.CssClass = "dnnFormMessage dnnFormSuccess";
            }
            this.lblTopMessage.Visible = true;
        }

        /// <summary>
        /// Copies the header "select all" box state onto the chkSelect box of every row on the
        /// current page.
        /// </summary>
        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbChecker = (CheckBox)grdEmployee.HeaderRow.FindControl("chkSelectAll");

            if (cbChecker.Checked == true)
            {
                foreach (GridViewRow irow1 in grdEmployee.Rows)
                {
                    CheckBox cb = (CheckBox)(irow1.FindControl("chkSelect"));
                    cb.Checked = true;
                }
            }
            else
            {
                foreach (GridViewRow irow1 in grdEmployee.Rows)
                {
                    CheckBox cb = (CheckBox)(irow1.FindControl("chkSelect"));
                    cb.Checked = false;
                }
            }
        }

        //-------------button controls--------------//

        protected void lbFirst_Click(object sender, EventArgs e)
        {
            PageNum = 1;
            this.BindGridEmployee();
        }

        protected void lbPrev_Click(object sender, EventArgs e)
        {
            lblTopMessage.Visible = false;
            PageNum -= 1;
            this.BindGridEmployee();
        }

        protected void lbNext_Click(object sender, EventArgs e)
        {
            lblTopMessage.Visible = false;
            PageNum += 1;
            this.BindGridEmployee();
        }

        /// <summary>
        /// Computes the last page from the saved total. With 25 records and a page size of 10, 25 %
        /// 10 = 5, so PageNum = 25/10 + 1 = 3; with 20 records it is exactly 2.
        /// </summary>
        protected void lbLast_Click(object sender, EventArgs e)
        {
            lblTopMessage.Visible = false;
            if (TotalRecords % Records == 0)
                PageNum = TotalRecords / Records;
            else
                PageNum = (TotalRecords / Records) + 1;
            this.BindGridEmployee();
            // Next and Last are forced off after binding, whatever RowCreated set.
            lbNext.Enabled = false;
            lbLast.Enabled = false;
        }

        //-------------records dropdownlist--------------//

        protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the page size restarts at page 1. A non-empty search box becomes the stored
            // filter; otherwise the filter is cleared, so the getter falls back to "ALL".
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
            this.BindGridEmployee();
        }

        /// <summary>
        /// Filtering restarts at page 1 and rebinds; the search box text reaches the query through
        /// BindGridEmployee. It also clears the "sEmployeeID" session value.
        /// </summary>
        protected void btnFilter_Click(object sender, EventArgs e)
        {
            PageNum = 1;
            Session["sEmployeeID"] = null;
            BindGridEmployee();
        }

        /// <summary>
        /// Empties the search box and the filter so the next listing returns everything from page
        /// 1.
        /// </summary>
        protected void btnShowAll_Click(object sender, EventArgs e)
        {
            Session["sEmployeeID"] = null;
            txtSearch.Text = "";
            Filter = null;
            PageNum = 1;
            BindGridEmployee();
        }

        /// <summary>
        /// Builds an employee from the editor fields and either updates or adds it, then returns to
        /// the refreshed list. The record is always saved with Salaried set to false.
        /// </summary>
        protected void btnAddEmployee_Click(object sender, EventArgs e)
        {
            BillMgrEmployeeInfo oEmployeeInfo = new BillMgrEmployeeInfo();

            oEmployeeInfo.EmployeeID = 0;

            oEmployeeInfo.FirstName = this.txtFirstName.Text;
            oEmployeeInfo.LastName = this.txtLastName.Text;
            oEmployeeInfo.Address1 = this.txtAddress.Text;
            oEmployeeInfo.Address2 = this.txtAddress2.Text;
            oEmployeeInfo.City = this.txtCity.Text;
            oEmployeeInfo.Zip = this.txtZip.Text;
            oEmployeeInfo.WorkPhone = this.txtWorkPhone.Text;
            oEmployeeInfo.CellPhone = this.txtCellPhone.Text;
            oEmployeeInfo.HomePhone = this.txtHomePhone.Text;
            oEmployeeInfo.Email = this.txtEmail.Text;
            oEmployeeInfo.Salaried = false;
            oEmployeeInfo.DNNLogin = this.txtDNNLogin.Text;
            oEmployeeInfo.PortalID = PortalId;

            // The state comes from the drop-down for the US and from the free-text box for other
            // countries, matching what EditEmployee and ddlCountry_SelectedIndexChanged show.
            oEmployeeInfo.Country = ddlCountry.SelectedItem.Value;
            if (oEmployeeInfo.Country == "US")
            {
                oEmployeeInfo.State = ddlState.SelectedItem.Value;
            }
            else
            {
                oEmployeeInfo.State = txtState.Text;
            }

            Int32 polId = 0;
            // A missing or non-numeric hidden ID parses to 0, which means add.
            Int32.TryParse(this.hdEmployeeID.Value, out polId);

            if (polId > 0)
            {
                BillMgrEmployeeInfo oExisting = rc.GetEmployeeByID(polId);
                // An update proceeds only when the stored employee exists and belongs to the
                // current portal. Otherwise the hidden ID is reset and the handler returns without
                // saving or leaving the editor.
                if (oExisting == null || oExisting.PortalID != PortalId)
                {
                    this.hdEmployeeID.Value = "0";
                    return;
                }
                oEmployeeInfo.EmployeeID = polId;
                rc.UpdateEmployee(oEmployeeInfo);
                // Resetting the hidden ID after the update ensures that the next save from a
                // cleared form adds a new record.
                this.hdEmployeeID.Value = "0";
            }
            else
            {
                oEmployeeInfo.PortalID = PortalId;
                rc.AddEmployee(oEmployeeInfo);
            }


            this.BindGridEmployee();
            this.ClearBoxes();
            this.lblTopMessage.Visible = true;
            this.lblEditorTitle.Text = "Add Employee";
            mvMain.SetActiveView(viewEditEmployee);
        }

        /// <summary>
        /// Shows the state drop-down and turns on the required-field validators for state and zip
        /// only when the country is "US"; other countries get the free-text state box and no zip
        /// requirement.
        /// </summary>
        protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlCountry.SelectedItem.Value == "US")
            {
                ddlState.Visible = true;
                rfvState.Enabled = true;
                rfvState.Visible = true;
                txtState.Visible = false;

                rfvZip.Visible = true;
                rfvZip.Enabled = true;
            }
            else
            {
                ddlState.Visible = false;
                rfvState.Enabled = false;
                rfvState.Visible = false;
                txtState.Visible = true;

                rfvZip.Visible = false;
                rfvZip.Enabled = false;
            }
        }

        /// <summary>
        /// Opens an empty editor in add mode: the hidden ID is set to "0" and the ID row is hidden.
        /// </summary>
        protected void btnShowAddScreen_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewAddEmployee);
            this.lblEditorTitle.Text = "Add Employee";
            trCID.Visible = false;
            this.lblTopMessage.Visible = false;
            this.hdEmployeeID.Value = "0";
            ClearBoxes();
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewEditEmployee);
            this.lblTopMessage.Visible = false;
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }
        #endregion

        #region "Functions/Procedures"


        /// <summary>
        /// Clears the editor's text boxes. The country and state drop-downs keep their current
        /// selection.
        /// </summary>
        private void ClearBoxes()
        {
            this.txtFirstName.Text = "";
            this.txtLastName.Text = "";
            this.txtAddress.Text = "";
            this.txtAddress2.Text = "";
            this.txtCity.Text = "";
            this.txtState.Text = "";
            this.txtZip.Text = "";
            this.txtWorkPhone.Text = "";
            this.txtCellPhone.Text = "";
            this.txtHomePhone.Text = "";
            this.txtEmail.Text = "";
            this.txtDNNLogin.Text = "";
        }

        /// <summary>
        /// Reads the NumberFormatInfo stored in session under "CurrencyFormat" for use as the
        /// format provider of FormatCurrency's "{0:c}" format.
        /// </summary>
        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            // Gets a reference to currency format from the Session variable.
            System.Globalization.NumberFormatInfo nfi =
                   (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
            return nfi;
        }

        //Formatting for Money
        public string FormatCurrency(object str)
        {
            //Formatting for Money
            return String.Format(GetMyCurrency(), "{0:c}", str);
        }

        /// <summary>
        /// Formats a bound value as a short date. It returns the empty Null.NullString when the
        /// value equals Null.NullDate, is itself the null string, or is the text "1/1/1753 12:00:00
        /// AM", the lowest SQL Server datetime.
        /// </summary>
        public String loadDate(Object str)
        {
            DateTime dt = Null.NullDate;

            DateTime.TryParse(str.ToString(), out dt);

            if (dt == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
            { return Null.NullString; }
            else
            {
                return dt.ToShortDateString();
            }
        }

        protected void btnFilterUtil_Click(object sender, EventArgs e)
        {
            grdStaffUtil.DataSource = BindStaffUtilReport();
            grdStaffUtil.DataBind();
        }

        /// <summary>
        /// Runs the staff utilization query for the selected employee and date range. A non-numeric
        /// employee selection is passed as 0.
        /// </summary>
        private DataSet BindStaffUtilReport()
        {
            int iEmployeeId = 0;
            Int32.TryParse(ddlEmployee.SelectedValue, out iEmployeeId);

            DateTime fromDate = new DateTime(1900, 1, 1);
            DateTime toDate = DateTime.Now; ;

            // The range defaults to 1900-01-01 through now. Both boxes must be filled for the
            // typed dates to be used, and text that Convert.ToDateTime cannot parse throws.
            if (!String.IsNullOrEmpty(txtFromDate2.Value) && !String.IsNullOrEmpty(txtToDate2.Value))
            {
                fromDate = Convert.ToDateTime(txtFromDate2.Value);
                toDate = Convert.ToDateTime(txtToDate2.Value);
            }

            DataSet oDataSet = rc.ListEmployeeUtil(iEmployeeId, fromDate, toDate, PortalId);

            return oDataSet;
        }


        /// <summary>
        /// Fills the report's employee drop-down with the EmployeeName and EmployeeID columns of
        /// the portal's employee list; it runs only on the first load.
        /// </summary>
        private void BindEmployeeDD()
        {
            ddlEmployee.DataSource = this.rc.ListEmployeeDD(this.PortalId);
            this.ddlEmployee.DataTextField = "EmployeeName";
            this.ddlEmployee.DataValueField = "EmployeeID";
            ddlEmployee.DataBind();
        }

        /// <summary>
        /// Sends the same report that BindStaffUtilReport returns as a CSV download. The header
        /// line is built separately from the data, and the data rows decide whether anything is
        /// sent at all.
        /// </summary>
        protected void btnExportDetail_Click(object sender, EventArgs e)
        {
            string DetailText = "";
            string csv = "";

            DetailText += "\"InvoiceNo\",";
            DetailText += "\"CompanyName\",";
            DetailText += "\"Contact\",";
            DetailText += "\"Date\",";
            DetailText += "\"Description\",";
            DetailText += "\"AdditionalInfo\",";
            DetailText += "\"Price\",";
            DetailText += "\"Quantity\",";
            DetailText += "\"StaffName\",";
            DetailText += Environment.NewLine;

            DataSet odSet = BindStaffUtilReport();
                       
            foreach (DataRow idr in odSet.Tables[0].Rows)
            {
                csv += NCsv.ToCsvComma(idr["InvoiceNo"].ToString());
                csv += NCsv.ToCsvComma(idr["CompanyName"].ToString());
                csv += NCsv.ToCsvComma(idr["Contact"].ToString());
                
                // A row without a DetailDate is exported with today's date.
                if (idr["DetailDate"] != DBNull.Value)
                    csv += NCsv.ToCsvComma(Convert.ToDateTime(idr["DetailDate"]).ToShortDateString());
                else
                    csv += NCsv.ToCsvComma(DateTime.Now.ToShortDateString());

                csv += NCsv.ToCsvComma(idr["Description"].ToString());
                csv += NCsv.ToCsvComma(idr["AdditionalInfo"].ToString());
                csv += NCsv.ToCsvComma(idr["Price"].ToString());
                csv += NCsv.ToCsvComma(idr["Quantity"].ToString());
                csv += NCsv.ToCsvComma(idr["StaffName"].ToString());
                csv += Environment.NewLine;
            }

            // With no data rows the file is not sent, and a startup script shows a browser alert
            // instead.
            if (csv != "")
            {
                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition",
                 "attachment;filename=StaffUtilExport_" + DateTime.Today.ToString("MMddyyyy") + ".csv");
                Response.ContentType = "application/vnd.ms-excel";
                Response.ContentEncoding = System.Text.Encoding.Default;
                // Non-breaking space characters in the data are turned into ordinary spaces before
                // writing. Response.End then stops the rest of the page from being rendered into
                // the file.
                csv = csv.Replace('\u00A0', ' '); //replace non-breaking spaces in csv
                Response.Write(DetailText + csv);
                Response.End();
            }
            else
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("<script language='javascript'>");
                sb.Append("alert('Please select records to export')");
                sb.Append("</script>");
                Page.ClientScript.RegisterStartupScript(this.GetType(), "something", sb.ToString());
            }
        }


       

        #endregion

    }
}
