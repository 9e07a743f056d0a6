/*
 * Shows the logged-in user's inventory as a grid of per-category amounts, lets the user filter,
 * sort and page it, and runs a three-view withdrawal flow: pick a deposit, tick lines and
 * quantities, then confirm with notes to save a new transaction header and its detail rows. The
 * fetched DataSet, the current row filter and sort text, the sort column and direction, the
 * withdrawal list and the currency format all live in Session and are shared by the handlers. The
 * column count and category names go to ViewState when the grid is bound, and Page_Load restores
 * them on postback. That must happen before the grid events fire, because ItemDataBound reads them
 * to label headers and format cells.
 */
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Log.EventLog;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Valvilio.DNN.Modules.Registration {
    public partial class MyInventory : PortalModuleBase   {
        EventLogController objEventLog = new EventLogController();
        /// <summary>
        /// Every data read and write here goes through this controller: the pivoted inventory,
        /// transaction headers and lines, customer details, and the new withdrawal records.
        /// </summary>
        RegistrationController rc = new RegistrationController();
        ProductsController pc = new ProductsController();
        CategoryController cc = new CategoryController();

        public MyInventory() {

        }

        DataSet dsCat;

        /// <summary>
        /// Original names of pivot columns 2 to 5, shown as grid header text. A name stays "0" when
        /// the fetched table has no such column.
        /// </summary>
        string cat1 = "0", cat2 = "0", cat3 = "0", cat4 = "0";
        /// <summary>
        /// Set by DataGrid1_SortCommand and read by BindSortData in the same request. It is not
        /// kept between requests itself; the Session["sdavesort"] copy is.
        /// </summary>
        protected string strOrderBy;
        const string ASCENDING = " ASC";
        const string DESCENDING = " DESC";
        /// <summary>
        /// Number of columns in the fetched pivot table. Category column k (2 to 5) exists only
        /// when colCount &gt; k, so every per-category branch below tests it.
        /// </summary>
        int colCount;

        #region Event Handlers

        /// <summary>
        /// On the first request the Session filter and sort are reset before BindGridInventory
        /// reads them, so a filter from an earlier visit is not reapplied.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            if (!Page.IsPostBack) {

                mvMain.SetActiveView(viewManageInventory);

                Session["sdavefilter"] = "";
                Session["sdavesort"] = "";

                BindGridInventory();
                BindCustomerLabels();

                tblStep1Msg.Visible = false;
                tblConfirmMsg.Visible = false;
            }
            else if (ViewState["colCount"] != null) {
                colCount = (int)ViewState["colCount"];
                string[] cats = (string[])ViewState["catNames"];
                cat1 = cats[0]; cat2 = cats[1]; cat3 = cats[2]; cat4 = cats[3];
            }
        }

        /// <summary>
        /// Fetches the pivot for the current username. Columns 0 and 1 are left as they are;
        /// columns 2 to 5 are renamed Cat1 to Cat4 so the grid templates can bind fixed names, and
        /// the original names are kept for the headers. For example, 5 columns (two fixed plus A,
        /// B, C) give colCount 5, grid columns 2 to 4 shown, cat1 to cat3 set to A, B, C and cat4
        /// left "0". Any column past the sixth is neither renamed nor shown. When no rows come
        /// back, nothing is rebound and the cached Session dataset is not replaced.
        /// </summary>
        private void BindGridInventory() {
            DataSet ds = rc.PivotTransactionsByLogin(this.UserInfo.Username);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {

                colCount = ds.Tables[0].Columns.Count;

                if (colCount > 2) {
                    cat1 = ds.Tables[0].Columns[2].ColumnName;
                    ds.Tables[0].Columns[2].ColumnName = "Cat1";
                    DataGrid1.Columns[2].Visible = true;
                }
                if (colCount > 3) {
                    cat2 = ds.Tables[0].Columns[3].ColumnName;
                    ds.Tables[0].Columns[3].ColumnName = "Cat2";
                    DataGrid1.Columns[3].Visible = true;
                }
                if (colCount > 4) {
                    cat3 = ds.Tables[0].Columns[4].ColumnName;
                    ds.Tables[0].Columns[4].ColumnName = "Cat3";
                    DataGrid1.Columns[4].Visible = true;
                }
                if (colCount > 5) {
                    cat4 = ds.Tables[0].Columns[5].ColumnName;
                    ds.Tables[0].Columns[5].ColumnName = "Cat4";
                    DataGrid1.Columns[5].Visible = true;
                }

                // Persisted so that later postbacks, which rebind from the Session copy without
                // calling this method, can still label and format the category columns.
                ViewState["colCount"] = colCount;
                ViewState["catNames"] = new string[] { cat1, cat2, cat3, cat4 };

                // Cached with the renamed columns so the filter, sort and date handlers can build
                // new views without fetching again.
                Session["dsContacts"] = ds;
                DataView dv = new DataView(ds.Tables[0]);

                // Reapplying the stored filter and sort keeps them in force when paging or
                // returning from a withdrawal refetches the data.
                dv.RowFilter = (string)Session["sdavefilter"];
                dv.Sort = (string)Session["sdavesort"];

                DataGrid1.DataSource = dv;
                DataGrid1.DataBind();
                
            }
        }

        /// <summary>
        /// Only these two command names are handled; any other row command is ignored.
        /// </summary>
        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e) {

            switch (e.CommandName) {
                case "filterDeposits":

                    FilterDeposits(e);
                    break;

                case "selectDeposit":

                    SelectDeposit(e);
                    break;
            }

        }

        /// <summary>
        /// The clicked row's transaction header ID comes from its lblTHID label; text that does not
        /// parse leaves the ID at 0. The header and its lines are loaded into the step-1 view.
        /// </summary>
        private void SelectDeposit(DataGridCommandEventArgs e) {            

            int tranHeaderID = 0;
            int.TryParse(((Label)e.Item.FindControl("lblTHID")).Text, out tranHeaderID);

            RegTranHeaderInfo thi = rc.GetTranHeader(tranHeaderID);
            lblTranHeaderID.Text = thi.TranHeaderID.ToString();
            lblTranDate.Text = thi.TransDate.ToString();

            grdWithdrawal.DataSource = rc.ListTransactionsByTHID(tranHeaderID);
            grdWithdrawal.DataBind();

            lblMessage.Visible = false;

            mvMain.SetActiveView(viewWithdrawalStep1);
        }

        /// <summary>
        /// When no customer matches the username, the labels are left untouched. The submit handler
        /// later parses lblCustomerID and stops unless it yields a positive number.
        /// </summary>
        private void BindCustomerLabels() {
            RegCustomerInfo cinfo = rc.GetCustomer(this.UserInfo.Username);
            if (cinfo == null) return;

            lblCustomerID.Text = cinfo.CustomerID.ToString();
            lblFirstName.Text = cinfo.FirstName;
            lblLastName.Text = cinfo.LastName;
            lblAddress.Text = cinfo.Address1;
            lblCity.Text = cinfo.City;
            lblState.Text = cinfo.State;
            lblZip.Text = cinfo.Zip;
            lblWorkPhone.Text = cinfo.WorkPhone;
            lblCellPhone.Text = cinfo.CellPhone;
            lblEmail.Text = cinfo.Email;
            lblDNNLogin.Text = cinfo.DNNLogin;
        }

        /// <summary>
        /// Refetches through BindGridInventory, which reapplies the Session filter and sort to the
        /// new page.
        /// </summary>
        protected void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e) {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            BindGridInventory();
        }

        /// <summary>
        /// Toggles the direction on repeated clicks of one column and starts at descending on a new
        /// column. For example, a first click on TransDate gives "TransDate desc", a second gives
        /// "TransDate asc", and then clicking Amount gives "Amount desc". On the first sort
        /// Session["Column"] is null, so the else branch runs. Session["Order"] is read only after
        /// it has been set.
        /// </summary>
        protected void DataGrid1_SortCommand(object source, DataGridSortCommandEventArgs e) {
            if (e.SortExpression.ToString() == (string)Session["Column"]) {
                if (Session["Order"].ToString() == "asc") {
                    strOrderBy = e.SortExpression.ToString() + " desc";
                    Session["Order"] = "desc";
                }
                else {
                    strOrderBy = e.SortExpression.ToString() + " asc";
                    Session["Order"] = "asc";
                }
            }
            else {
                strOrderBy = e.SortExpression.ToString() + " desc";
                Session["Order"] = "desc";
            }
            Session["Column"] = e.SortExpression.ToString();
            BindSortData();
        }

        /// <summary>
        /// Sorts the cached dataset under the current Session filter and stores the sort so paging
        /// keeps it. It needs Session["dsContacts"] to be set.
        /// </summary>
        private void BindSortData() {
            DataView dv = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
            dv.RowFilter = (string)Session["sdavefilter"];
            dv.Sort = strOrderBy;

            Session["sdavesort"] = strOrderBy;

            DataGrid1.DataSource = dv;
            DataGrid1.DataBind();
        }

        /// <summary>
        /// For each data row, every present category cell is formatted with the Session currency
        /// and added to the row total. For example, Cat1 12.50, Cat2 DBNull and Cat3 7.50 give a
        /// total of 20.00, because DBNull converts to an empty string and is skipped. Header rows
        /// get the original category names. colCount must already be set in this request, either by
        /// BindGridInventory or by Page_Load on postback.
        /// </summary>
        protected void DataGrid1_ItemDataBound(object sender, DataGridItemEventArgs e) {
            Label lblamt;
            decimal amt = 0;

            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem) {

                if (colCount > 2) {
                    lblamt = (Label)e.Item.FindControl("lblCat1");
                    lblamt.Text = string.Format(GetMyCurrency(), "{0:c}", DataBinder.Eval(e.Item.DataItem, "Cat1"));
                    lblamt.Width = Unit.Pixel(100);
                    
                    string value = DataBinder.Eval(e.Item.DataItem, "Cat1").ToString();
                    if (!string.IsNullOrEmpty(value)) {
                        amt += Convert.ToDecimal(value);
                    }
                }

                if (colCount > 3) {
                    lblamt = (Label)e.Item.FindControl("lblCat2");
                    lblamt.Text = string.Format(GetMyCurrency(), "{0:c}", DataBinder.Eval(e.Item.DataItem, "Cat2"));
                    lblamt.Width = Unit.Pixel(100);
                    
                    string value = DataBinder.Eval(e.Item.DataItem, "Cat2").ToString();
                    if (!string.IsNullOrEmpty(value)) {
                        amt += Convert.ToDecimal(value);
                    }
                }

                if (colCount > 4) {
                    lblamt = (Label)e.Item.FindControl("lblCat3");
                    lblamt.Text = string.Format(GetMyCurrency(), "{0:c}", DataBinder.Eval(e.Item.DataItem, "Cat3"));
                    lblamt.Width = Unit.Pixel(100);
                    
                    string value = DataBinder.Eval(e.Item.DataItem, "Cat3").ToString();
                    if (!string.IsNullOrEmpty(value)) {
                        amt += Convert.ToDecimal(value);
                    }
                }

                if (colCount > 5) {
                    lblamt = (Label)e.Item.FindControl("lblCat4");
                    lblamt.Text = string.Format(GetMyCurrency(), "{0:c}", DataBinder.Eval(e.Item.DataItem, "Cat4"));
                    lblamt.Width = Unit.Pixel(100);
                    
                    string value = DataBinder.Eval(e.Item.DataItem, "Cat4").ToString();
                    if (!string.IsNullOrEmpty(value)) {
                        amt += Convert.ToDecimal(value);
                    }
                }

                Label lblTotal = (Label)e.Item.FindControl("lblExtendedPrice");
                lblTotal.Text = amt.ToString("C", GetMyCurrency());       
            }

            if (e.Item.ItemType == ListItemType.Header) {
                if (colCount > 2) {
                    Label lbl1 = (Label)e.Item.FindControl("lblCatHeader1");
                    lbl1.Text = cat1;
                }

                if (colCount > 3) {
                    Label lbl2 = (Label)e.Item.FindControl("lblCatHeader2");
                    lbl2.Text = cat2;
                }

                if (colCount > 4) {
                    Label lbl3 = (Label)e.Item.FindControl("lblCatHeader3");
                    lbl3.Text = cat3;
                }

                if (colCount > 5) {
                    Label lbl4 = (Label)e.Item.FindControl("lblCatHeader4");
                    lbl4.Text = cat4;
                }
            }
        }

        /// <summary>
        /// Runs only when a dataset is cached and both date boxes have text. Single quotes are
        /// doubled so the text stays inside the filter's quoted literals.
        /// </summary>
        protected void btnFilter_Click(object sender, EventArgs e) {
            if (Session["dsContacts"] != null && (!string.IsNullOrEmpty(txtFromDate.Value) && !string.IsNullOrEmpty(txtToDate.Value))) {
                lblMessage.Visible = false;
                string fromDate = txtFromDate.Value.Replace("'", "''");
                string toDate = txtToDate.Value.Replace("'", "''");
                DataView dv = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
                // Assigning RowFilter parses the expression and compares it against the transdate
                // column, so text that is not a date throws here. The handler then returns before
                // the stored filter changes.
                try {
                    dv.RowFilter = "transdate >='" + fromDate + "' and transdate <='" + toDate + "'";
                }
                catch (Exception) {
                    lblMessage.Text = "Please enter valid dates.";
                    lblMessage.Visible = true;
                    return;
                }

                // This replaces any column filter set by FilterDeposits; the two filters are not
                // combined.
                Session["sdavefilter"] = "transdate >='" + fromDate + "' and transdate <='" + toDate + "'";

                DataGrid1.DataSource = dv;
                // The page index goes back to 0 because the filtered rows may fill fewer pages
                // than the current index.
                DataGrid1.CurrentPageIndex = 0;
                DataGrid1.DataBind();
            }
        }

        /// <summary>
        /// Appends "column = 'value'" and joins terms with AND, doubling single quotes. Empty or
        /// null values add nothing. For example, the calls ("firstname", "x'y") and then
        /// ("lastname", "z") build: firstname = 'x''y' AND lastname = 'z'.
        /// </summary>
        private void AddAndFilter(StringBuilder filter, string columnName, string searchValue) {
            if ((searchValue == null) || (searchValue == "")) return;

            if (filter == null)
                filter = new StringBuilder("");

            if (filter.Length != 0)
                filter.Append(" AND ");

            filter.Append(columnName);
            filter.AppendFormat(" = '{0}'", searchValue.Replace("'", "''"));  

        }

        /// <summary>
        /// Reads the search controls from the grid item that raised the command. Every criterion is
        /// an exact match against a quoted value. A dropdown value of "0" means no restriction on
        /// that column.
        /// </summary>
        private void FilterDeposits(DataGridCommandEventArgs e) {

            try {
                DataView dv = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);

                TextBox txtSearchFirstName = (TextBox)e.Item.FindControl("TextBoxSearchFirstName");
                TextBox txtSearchLastName = (TextBox)e.Item.FindControl("TextBoxSearchLastName");
                TextBox txtSearchCompanyName = (TextBox)e.Item.FindControl("TextBoxSearchCompanyName");
                DropDownList ddlSearchTranType = (DropDownList)e.Item.FindControl("ddlGridTranType");
                DropDownList ddlSearchCategoryName = (DropDownList)e.Item.FindControl("ddlGridCategoryName");
                DropDownList ddlSearchProductName = (DropDownList)e.Item.FindControl("ddlGridProductName");
                TextBox txtSearchQuantity = (TextBox)e.Item.FindControl("TextBoxSearchQuantity");
                TextBox txtSearchAmount = (TextBox)e.Item.FindControl("TextBoxSearchAmount");
                TextBox txtSearchDNNLogin = (TextBox)e.Item.FindControl("TextBoxSearchDNNLogin");

                StringBuilder strFilter = new StringBuilder("");                  
                AddAndFilter(strFilter, "firstname", txtSearchFirstName.Text);
                AddAndFilter(strFilter, "lastname", txtSearchLastName.Text);
                AddAndFilter(strFilter, "companyname", txtSearchCompanyName.Text);

                if (ddlSearchTranType.SelectedValue != "0") {
                    AddAndFilter(strFilter, "trantypeid", ddlSearchTranType.SelectedValue);
                }

                if (ddlSearchCategoryName.SelectedValue != "0") {
                    AddAndFilter(strFilter, "categoryid", ddlSearchCategoryName.SelectedValue);
                }

                if (ddlSearchProductName.SelectedValue != "0") {
                    AddAndFilter(strFilter, "productid", ddlSearchProductName.SelectedValue);
                }

                AddAndFilter(strFilter, "quantity", txtSearchQuantity.Text);
                AddAndFilter(strFilter, "amount", txtSearchAmount.Text);
                AddAndFilter(strFilter, "dnnlogin", txtSearchDNNLogin.Text);

                // An empty builder gives an empty filter, which shows every row.
                dv.RowFilter = strFilter.ToString();

                Session["sdavefilter"] = strFilter.ToString();

                DataGrid1.DataSource = dv;
                DataGrid1.CurrentPageIndex = 0;
                DataGrid1.DataBind();
            }
            catch (Exception ex) {
                this.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Clears the date boxes and the stored filter, then shows every cached row.
        /// </summary>
        protected void btnShowAll_Click(object sender, EventArgs e) {
            if (Session["dsContacts"] != null) {
                txtFromDate.Value = "";
                txtToDate.Value = "";

                DataView dv = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
                dv.RowFilter = ""; 

                Session["sdavefilter"] = "";
                DataGrid1.DataSource = dv;
                DataGrid1.DataBind();
            }
        }

        #region Step 1
        /// <summary>
        /// Binds the step-1 grid from a table kept under Session["_TransList"].
        /// </summary>
        private void BindWithdrawalGrid() {
            DataTable dt = (DataTable)Session["_TransList"];
            grdWithdrawal.DataSource = dt;
            grdWithdrawal.DataBind();
        }

        protected void grdWithdrawal_RowCreated(object sender, GridViewRowEventArgs e) {
            if (e.Row.RowType == DataControlRowType.DataRow) {
                object dr = e.Row.DataItem;
            }
        }

        /// <summary>
        /// Line total is Amount times Quantity. For example, 2.50 and 4 give 10.00, formatted with
        /// the Session currency. Both columns must hold values that convert to decimal.
        /// </summary>
        protected void grdWithdrawal_RowDataBound(object sender, GridViewRowEventArgs e) {

            if (e.Row.RowType == DataControlRowType.DataRow) {
                object objAmt = DataBinder.Eval(e.Row.DataItem, "Amount");
                object objQty = DataBinder.Eval(e.Row.DataItem, "Quantity");

                decimal amount = Convert.ToDecimal(objAmt);
                decimal qty = Convert.ToDecimal(objQty);

                decimal lineTotal = amount * qty;

                Label lblLineTotal = (Label)(e.Row.FindControl("lblLineTotalWD")) as Label;
                lblLineTotal.Text = lineTotal.ToString("C", GetMyCurrency());
            }
        }

        /// <summary>
        /// Copies the header checkbox state to the chkSelect box of every row the grid currently
        /// holds.
        /// </summary>
        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e) {
            if (((CheckBox)grdWithdrawal.HeaderRow.FindControl("chkSelectAll")).Checked) {
                foreach (GridViewRow gvr in grdWithdrawal.Rows) {

                    ((CheckBox)gvr.FindControl("chkSelect")).Checked = true;
                }
            } else {
                foreach (GridViewRow gvr in grdWithdrawal.Rows) {

                    ((CheckBox)gvr.FindControl("chkSelect")).Checked = false;
                }
            }
        }

        /// <summary>
        /// Builds the withdrawal list from the ticked rows, with the values taken from each row's
        /// labels and quantity box. Text put into typed columns is converted by the DataRow.
        /// TransDate and Notes are left empty.
        /// </summary>
        protected void btnWithdrawalStep1Next_Click(object sender, EventArgs e) {

            tblStep1Msg.Visible = false;
            bool isChecked = false;

            // CreateWithdrawalTable then stores its new table here. If a later row has a bad
            // quantity, Session keeps that table with the rows added before it.
            Session["_WithdrawalList"] = null;

            DataTable dt = CreateWithdrawalTable();
            foreach (GridViewRow gvr in grdWithdrawal.Rows) {

                if (((CheckBox)gvr.FindControl("chkSelect")).Checked) {
                    isChecked = true;

                    DataRow row = dt.NewRow();

                    int qtyToWithdraw = 0;
                    int.TryParse(((TextBox)gvr.FindControl("txtWithdrawalQuantity")).Text, out qtyToWithdraw);

                    // A ticked row whose quantity is not a positive integer stops the step and
                    // shows the message; the view does not change.
                    if (qtyToWithdraw <= 0) {
                        tblStep1Msg.Visible = true;
                        return;
                    }

                    row["Quantity"] = qtyToWithdraw;
                    row["TranHeaderID"] = lblTranHeaderID.Text;
                    row["TranDetailID"] = ((Label)gvr.FindControl("lblTranDetailID")).Text;
                    row["ProductID"] = ((Label)gvr.FindControl("lblProductID")).Text;
                    row["ProductName"] = ((Label)gvr.FindControl("lblProductName")).Text;
                    row["CategoryID"] = ((Label)gvr.FindControl("lblCategoryID")).Text;
                    row["CategoryName"] = ((Label)gvr.FindControl("lblCategoryName")).Text;
                    row["Amount"] = ((Label)gvr.FindControl("lblAmountNoFormat")).Text;

                    dt.Rows.Add(row);

                    Session["_WithdrawalList"] = dt;
                }
            }

            // With nothing ticked, the same message is shown and the view stays on step 1.
            if (!isChecked) {
                tblStep1Msg.Visible = true;
                return;
            }

            grdWithdrawalConfirm.DataSource = dt;
            grdWithdrawalConfirm.DataBind();

            // Shows the submit and back buttons and the notes box and hides the status area; the
            // submit handler reverses this.
            pnlConfirmBtns.Visible = true;
            pnlConfirmStatusBtns.Visible = false;
            tblNotes.Visible = true;
            tblConfirmMsg.Visible = false;

            mvMain.SetActiveView(viewConfirmWithdrawal);
        }

        /// <summary>
        /// Defines the withdrawal list columns and also stores the table in Session, where the
        /// submit handler reads it.
        /// </summary>
        public DataTable CreateWithdrawalTable() {
            DataTable table = new DataTable("_WithdrawalList");

            table.Columns.Add("TranHeaderID", typeof(Int32));
            table.Columns.Add("TranDetailID", typeof(Int32));
            table.Columns.Add("ProductID", typeof(Int32));
            table.Columns.Add("ProductName", typeof(String));
            table.Columns.Add("CategoryID", typeof(Int32));
            table.Columns.Add("CategoryName", typeof(String));
            table.Columns.Add("TransDate", typeof(DateTime));
            table.Columns.Add("Quantity", typeof(Int32));
            table.Columns.Add("Amount", typeof(Decimal));
            table.Columns.Add("Notes", typeof(String));

            Session["_WithdrawalList"] = table;

            return table;
        }

        #endregion

        #region Confirm Withdrawal Transaction

        /// <summary>
        /// Goes back to step 1 and hides the message label.
        /// </summary>
        protected void btnWithdrawalConfirmBack_Click(object sender, EventArgs e) {
            mvMain.SetActiveView(viewWithdrawalStep1);
            lblMessage.Visible = false;
        }

        #endregion

        /// <summary>
        /// The customer ID comes from the label filled by BindCustomerLabels; if it is not
        /// positive, nothing is saved. The header is added first because its returned ID links
        /// every detail row. The header uses type ID 2, status 0, the notes text, the client
        /// address and the current time. Needs Session["_WithdrawalList"] from step 1.
        /// </summary>
        protected void btnWithdrawalSubmit_Click(object sender, EventArgs e) {

            int customerID = 0;
            int.TryParse(lblCustomerID.Text, out customerID);

            if (customerID <= 0) return;

            

            RegTranHeaderInfo th = new RegTranHeaderInfo();
            th.CustomerID = customerID;
            th.TranTypeID = 2;
            th.TransDate = DateTime.Now;
            th.Status = 0;
            th.Notes = txtNotes.Text;
            th.IPAddress = Request.UserHostAddress; ;
            th.ModifiedBy = this.UserInfo.Username;
            th.DateModified = DateTime.Now;
            
            th.PortalID = PortalId;

            int tranHeaderID = rc.AddTranHeader(th);

            // One detail object is refilled and passed to AddTranDetail for each withdrawal row in
            // turn.
            RegTranDetailInfo td = new RegTranDetailInfo();            

            DataTable dt = (DataTable)Session["_WithdrawalList"];
            foreach (DataRow row in dt.Rows) {

                td.TranHeaderID = tranHeaderID;
                td.ProductID = row.Field<Int32>("ProductID");
                td.CategoryID = row.Field<Int32>("CategoryID");

                td.Amount = row.Field<Decimal>("Amount");

                td.Quantity = Convert.ToInt32(row["Quantity"]);
                td.OtherProductName = "";
                td.Notes = "";
                td.UDCheckbox1 = false;
                td.UDTextbox1 = "";

                td.IPAddress = Request.UserHostAddress;
                td.ModifiedBy = this.UserInfo.Username;
                td.DateModified = DateTime.Now;
                
                td.PortalID = PortalId;

                rc.AddTranDetail(td);                

            }

            // Swaps the submit and back buttons for the status button and shows the confirmation
            // message in place of the notes box.
            pnlConfirmBtns.Visible = false;
            pnlConfirmStatusBtns.Visible = true;

            tblNotes.Visible = false;
            tblConfirmMsg.Visible = true;
        }

        /// <summary>
        /// Refetches so the grid includes the withdrawal just saved, then returns to the inventory
        /// view.
        /// </summary>
        protected void btnConfirmStatusRedirect_Click(object sender, EventArgs e) {
            BindGridInventory();
            mvMain.SetActiveView(viewManageInventory);
        }

        protected void btnWithdrawalStep1Back_Click(object sender, EventArgs e) {
            mvMain.SetActiveView(viewManageInventory);
            lblMessage.Visible = false;
        }

        protected void btnShowWithdrawal_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Returns an empty table with TransDate, TranHeaderID and decimal Cat1 to Cat4 columns.
        /// </summary>
        public DataTable CreateInventoryTable() {
            DataTable table = new DataTable {
                Columns = {
                    {"TransDate", typeof(DateTime)},
                    {"TranHeaderID", typeof(Int32)},
                    {"Cat1", typeof(decimal)},
                    {"Cat2", typeof(decimal)},
                    {"Cat3", typeof(decimal)},
                    {"Cat4", typeof(decimal)}
                }
            };

            

            return table;
        }

        /// <summary>
        /// Returns the format stored in Session["CurrencyFormat"], or null when nothing is stored.
        /// With a null provider, the string.Format and ToString calls here fall back to the current
        /// culture.
        /// </summary>
        public NumberFormatInfo GetMyCurrency() {
            return (NumberFormatInfo)Session["CurrencyFormat"];
        }

        /// <summary>
        /// Formats any value as currency with the same Session format the grid uses.
        /// </summary>
        public string FormatCurrency(Object str) {
            return string.Format(GetMyCurrency(), "{0:c}", str);
        }

        /// <summary>
        /// Returns Null.NullString when the parsed date equals Null.NullDate, when the text equals
        /// Null.NullString, or when the text is exactly "1/1/1753 12:00:00 AM". Otherwise it
        /// returns the date in the current culture's short date form.
        /// </summary>
        public string loadDate(Object str) {
            DateTime dt = Null.NullDate;

            DateTime.TryParse(str.ToString(), out dt);
            if (dt == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM") {
                return Null.NullString;
            }

            return dt.ToShortDateString();
        }

        /// <summary>
        /// Reads a module setting as a bool. A null or empty key, a missing setting or text other
        /// than true or false (in any letter case) gives false.
        /// </summary>
        private bool GetSettingsValue(string key) {
            bool value = false;

            if (!string.IsNullOrEmpty(key) && Settings[key] != null) {
                bool.TryParse(Settings[key].ToString(), out value);
            }

            return value;
        }

        private void ClearTransBoxes() {
            txtNotes.Text = "";
        }

        #endregion


    }

    
}
