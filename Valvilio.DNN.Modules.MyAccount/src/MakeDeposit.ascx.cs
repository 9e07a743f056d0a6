/*
 * Runs a two-step deposit form for the signed-in customer. The first request creates an empty
 * line-item DataTable in Session["_TransList"], fills the transaction-type, category and product
 * lists, and shows the customer's details. Adding a line appends a row to that session table. Next
 * shows the rows in a confirmation grid. Submit writes one transaction header and then one detail
 * per row, using the header's returned ID. Both grids read the currency format from
 * Session["CurrencyFormat"]. Every handler that reads Session["_TransList"] depends on
 * CreateTransactionTable having run first, either on first load or after a reset.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Services.Log.EventLog;
using System.Globalization;
using DotNetNuke.Common.Utilities;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class MakeDeposit : DotNetNuke.Entities.Modules.PortalModuleBase
    {
        
        /// <summary>
        /// The controllers are created anew with each instance of the control, so each request gets
        /// its own set.
        /// </summary>
        EventLogController objEventLog = new EventLogController();
        RegistrationController rc = new RegistrationController();
        ProductsController pc = new ProductsController();
        CategoryController cc = new CategoryController();
        /// <summary>
        /// Overwritten each time GetCategories runs, so it holds the category list last fetched for
        /// this portal.
        /// </summary>
        DataSet dsCat;

        protected string strOrderBy;
        const string ASCENDING = " ASC";
        const string DESCENDING = " DESC";
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs only on the first request. On later postbacks the dropdowns keep their
            // items through view state, and the line items live in the session table.
            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewDepositStep1);
                Session["sdavefilter"] = "";
                Session["sdavesort"] = "";
                // The table must exist before BindDepositGrid reads it from the session on the
                // next line.
                CreateTransactionTable();
                BindDepositGrid();
                BindProductDD();
                BindCategoryDD();
                BindTranTypeDD();
                BindCustomerLabels();
                tblConfirmDepositMsg.Visible = false;
                tblStep1Msg.Visible = false;
            }
        }

        private void BindCustomerLabels()
        {
            // The customer is looked up by the DNN username. If none is found, the labels stay
            // blank, and lblCustomerID stays empty, which later makes btnDepositSubmit_Click do
            // nothing.
            RegCustomerInfo customer = (RegCustomerInfo)rc.GetCustomer(this.UserInfo.Username);

            if (customer == null)
                return;

            lblCustomerID.Text = customer.CustomerID.ToString();
            lblFirstName.Text = customer.FirstName;
            lblLastName.Text = customer.LastName;
            lblAddress.Text = customer.Address1;
            lblCity.Text = customer.City;
            lblState.Text = customer.State;
            lblZip.Text = customer.Zip;
            lblWorkPhone.Text = customer.WorkPhone;
            lblCellPhone.Text = customer.CellPhone;
            lblEmail.Text = customer.Email;
            lblDNNLogin.Text = customer.DNNLogin;
        }

        private void BindProductDD()
        {
            // GetProducts has already put "-Select-" (0) at index 0, so this list starts with
            // "-Select-" and ends with "Other".
            DataSet dsAllProducts = GetProducts();

            // -1 value as the 'Other' option
            DataTable productTable = dsAllProducts.Tables[0];
            int rowCount = productTable.Rows.Count;
            DataRow otherRow = productTable.NewRow();
            otherRow["ProductName"] = "Other";
            otherRow["ProductID"] = "-1";
            // A position beyond the row count makes InsertAt append. For example, 3 products plus
            // "-Select-" gives rowCount 4, so InsertAt(5) adds "Other" as the fifth and last row.
            productTable.Rows.InsertAt(otherRow, rowCount + 1);

            ddlProducts.DataSource = dsAllProducts;
            ddlProducts.DataTextField = "ProductName";
            ddlProducts.DataValueField = "ProductID";
            ddlProducts.DataBind();
        }

        private void BindCategoryDD()
        {
            ddlCategory.DataSource = GetCategories();
            ddlCategory.DataTextField = "CategoryName";
            ddlCategory.DataValueField = "CategoryID";
            ddlCategory.DataBind();
        }

        private void BindTranTypeDD()
        {
            ddlTranType.DataSource = GetTranType();
            ddlTranType.DataTextField = "TranType";
            ddlTranType.DataValueField = "TranTypeID";
            ddlTranType.DataBind();
        }

        public DataSet GetTranType()
        {
            DataSet dsTranType = rc.ListTranType(this.PortalId);
            DataTable dtTranType = dsTranType.Tables[0];
            DataRow newRow = dtTranType.NewRow();
            newRow["TranType"] = "-Select-";
            newRow["TranTypeID"] = "0";
            // The "-Select-" entry with value "0" must stay in this list, because ClearTransBoxes
            // selects "0", and setting a SelectedValue not in the items throws.
            dtTranType.Rows.InsertAt(newRow, 0);
            return dsTranType;
        }

        public DataSet GetProducts()
        {
            DataSet dsProducts = pc.ListRegProductsByPortal(this.PortalId);
            DataTable dtProduct = dsProducts.Tables[0];
            DataRow newRow = dtProduct.NewRow();
            newRow["productname"] = "-Select-";
            newRow["productid"] = "0";
            dtProduct.Rows.InsertAt(newRow, 0);
            return dsProducts;
        }

        public DataSet GetCategories()
        {
            dsCat = cc.ListCategoryByPortal(this.PortalId);
            return dsCat;
        }
        
        private void BindDepositGrid()
        {
            DataTable deposits = (DataTable)Session["_TransList"];
            grdDeposit.DataSource = deposits;
            grdDeposit.DataBind();
        }

        protected void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindProductDropDownByCategory(ddlProducts);
        }

        private void BindProductDropDownByCategory(DropDownList ddl)
        {
            // Items are cleared first so that rebinding replaces the list instead of adding to it.
            ddl.Items.Clear();
            int CategoryID;
            // An unparsable value leaves CategoryID at 0, so it falls to the else branch and the
            // full product list returns.
            int.TryParse(ddlCategory.SelectedValue, out CategoryID);
            if (CategoryID > 0)
            {
                // A category's product list is bound without the "-Select-" and "Other" entries,
                // so the first product in it is selected by default.
                DataSet dsProducts = pc.ListProductsByCategoryID(CategoryID);
                ddl.DataSource = dsProducts;
                ddl.DataTextField = "ProductName";
                ddl.DataValueField = "ProductID";
                ddl.DataBind();
            }
            else
            {
                BindProductDD();
            }
        }

        protected void ddlProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The free-text product row is shown only for the "Other" entry (-1). Any other choice
            // hides it again.
            if (ddlProducts.SelectedValue == "-1")
                trOtherProduct.Visible = true;
            else
                trOtherProduct.Visible = false;
            txtQuantity.Focus();
        }

        protected void grdDeposit_RowCreated(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
            }
        }

        protected void grdDeposit_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                object objAmount = DataBinder.Eval(e.Row.DataItem, "Amount");
                object objQty = DataBinder.Eval(e.Row.DataItem, "Quantity");
                // Each line total is Amount × Quantity. For example, an Amount of 12.50 and a
                // Quantity of 3 give 37.50, formatted as currency with the session's format.
                decimal LineTotal = Convert.ToDecimal(objAmount) * Convert.ToDecimal(objQty);

                Label lblLineTotal = e.Row.FindControl("lblLineTotal") as Label;
                lblLineTotal.Text = LineTotal.ToString("C", GetMyCurrency());
            }
        }

        protected void grdDeposit_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            DataTable dt = (DataTable)Session["_TransList"];
            // Delete only marks the row. AcceptChanges then removes it, so row indexes in the
            // table line up again with the rebound grid's RowIndex for the next delete.
            dt.Rows[e.RowIndex].Delete();
            dt.AcceptChanges();
            grdDeposit.DataSource = (DataTable)Session["_TransList"];
            grdDeposit.DataBind();
            Session["_ProductList"] = dt;
        }

        protected void btnAddDeposit_Click(object sender, EventArgs e)
        {
            tblStep1Msg.Visible = false;

            DataTable dt = (DataTable)Session["_TransList"];
            DataRow dr = dt.NewRow();

            int prodSelVal;
            // A failed parse leaves 0. Positive IDs and "Other" (-1) add a line, so "-Select-" (0)
            // adds nothing. "Other" has no product record: its line takes the free-text name and no price.
            int.TryParse(ddlProducts.SelectedValue, out prodSelVal);

            if (prodSelVal > 0 || prodSelVal == -1)
            {
                RegProductsInfo product = prodSelVal > 0 ? pc.GetRegProducts(prodSelVal) : new RegProductsInfo();
                dr["ProductID"] = prodSelVal;
                dr["ProductName"] = ddlProducts.SelectedItem;
                dr["OtherProductName"] = txtOtherProduct.Text;
                // Unlike the TryParse above, Convert.ToInt32 throws on a non-numeric or empty
                // category value.
                dr["CategoryID"] = Convert.ToInt32(ddlCategory.SelectedValue);
                dr["CategoryName"] = ddlCategory.SelectedItem;
                dr["Amount"] = product.Price;
                // The quantity text must be a whole number, or Convert.ToInt32 throws before the
                // row is added.
                dr["Quantity"] = Convert.ToInt32(txtQuantity.Text);
                dt.Rows.Add(dr);
                Session["_TransList"] = dt;
                BindDepositGrid();
                // Only the quantity is cleared; the category and product selections stay as they
                // were for the next line.
                txtQuantity.Text = "";
            }
        }

        protected void btnDepositStep1Next_Click(object sender, EventArgs e)
        {
            tblConfirmDepositMsg.Visible = false;
            DataTable dt = (DataTable)Session["_TransList"];
            // The confirmation step needs at least one line. With none, the step 1 message is
            // shown and the view stays on step 1.
            if (dt.Rows.Count > 0)
            {
                grdDepositConfirm.DataSource = dt;
                grdDepositConfirm.DataBind();
                mvMain.SetActiveView(viewConfirmDeposit);
            }
            else
            {
                tblStep1Msg.Visible = true;
            }

        }

        /// <summary>
        /// Uses the same Amount × Quantity line total as grdDeposit_RowDataBound, here for the
        /// confirmation grid.
        /// </summary>
        protected void grdDepositConfirm_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                object objAmount = DataBinder.Eval(e.Row.DataItem, "Amount");
                object objQty = DataBinder.Eval(e.Row.DataItem, "Quantity");
                decimal LineTotal = Convert.ToDecimal(objAmount) * Convert.ToDecimal(objQty);

                Label lblLineTotal = e.Row.FindControl("lblLineTotal") as Label;
                lblLineTotal.Text = LineTotal.ToString("C", GetMyCurrency());
            }
        }

        protected void btnDepositSubmit_Click(object sender, EventArgs e)
        {
            //submit the deposit to the DB
            int CustomerID;
            // The customer ID comes back from the label's view-state text. A blank or non-numeric
            // value gives 0, and the submit is skipped without any message.
            int.TryParse(lblCustomerID.Text, out CustomerID);

            if (CustomerID > 0)
            {
                // The deposit transaction type is looked up by the name "Deposit" for this portal.
                // If it is missing or its ID is not positive, nothing is saved.
                RegTranTypeInfo depositTran = (RegTranTypeInfo)rc.GetTranTypeByName("Deposit", this.PortalId);

                if (depositTran != null && depositTran.TranTypeID > 0)
                {
                    RegTranHeaderInfo TranHeader = new RegTranHeaderInfo();
                    TranHeader.CustomerID = CustomerID;
                    TranHeader.TranTypeID = depositTran.TranTypeID;
                    TranHeader.TransDate = DateTime.Now;
                    TranHeader.Status = 0;
                    TranHeader.Notes = txtNotes.Text;
                    TranHeader.IPAddress = Request.UserHostAddress;
                    TranHeader.ModifiedBy = this.UserInfo.Username;
                    TranHeader.DateModified = DateTime.Now;
                    TranHeader.PortalID = this.PortalId;

                    // The header is saved first because its returned ID is what ties every detail
                    // row to it.
                    int tranID = rc.AddTranHeader(TranHeader);

                    RegTranDetailInfo TranDetail = new RegTranDetailInfo();
                    DataTable dt = (DataTable)Session["_TransList"];

                    // A single detail object is refilled with each row's values and passed to
                    // AddTranDetail once per row.
                    foreach (DataRow row in dt.Rows)
                    {
                        TranDetail.TranHeaderID = tranID;
                        // Field<int> and Field<decimal> are non-nullable reads, so a null in
                        // ProductID, CategoryID or Amount throws here.
                        TranDetail.ProductID = row.Field<int>("ProductID");
                        TranDetail.CategoryID = row.Field<int>("CategoryID");
                        TranDetail.Amount = row.Field<decimal>("Amount");
                        TranDetail.Quantity = Convert.ToInt32(row["Quantity"]);
                        TranDetail.OtherProductName = row.Field<string>("OtherProductName");
                        TranDetail.Notes = "";
                        TranDetail.UDCheckbox1 = false;
                        TranDetail.UDTextbox1 = "";
                        TranDetail.IPAddress = Request.UserHostAddress;
                        TranDetail.ModifiedBy = this.UserInfo.Username;
                        TranDetail.DateModified = DateTime.Now;
                        TranDetail.PortalID = this.PortalId;
                        rc.AddTranDetail(TranDetail);
                    }

                    //Set deposit confirm view to no buttons and status buttons
                    pnlConfirmBtns.Visible = false;
                    pnlConfirmStatusBtns.Visible = true;
                    tblNotes.Visible = false;
                    lblConfirmTitle.Text = "Confirmation Status";
                    // The session list is not cleared after saving. It stays in place until
                    // btnConfirmStatusRedirect_Click resets it.
                    tblConfirmDepositMsg.Visible = true;
                }
            }
        }

        protected void btnDepositConfirmBack_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewDepositStep1);
        }

        protected void btnConfirmStatusRedirect_Click(object sender, EventArgs e)
        {
            // The reset order matters. The old list is dropped, a new empty schema is stored, the
            // grid is rebound to it, and then the inputs are cleared before returning to step 1.
            Session["_TransList"] = null;
            CreateTransactionTable();
            BindDepositGrid();
            ClearTransBoxes();
            mvMain.SetActiveView(viewDepositStep1);
        }

        private void ClearTransBoxes()
        {
            // This relies on the "0" entry that GetTranType inserts.
            ddlTranType.SelectedValue = "0";
            ddlCategory.ClearSelection();
            ddlProducts.ClearSelection();
            txtQuantity.Text = "";
            txtNotes.Text = "";
        }

        /// <summary>
        /// Builds the empty line-item schema that every handler reads from the session.
        /// btnAddDeposit_Click fills only some columns; TransNumber, TransDate and Notes stay null.
        /// </summary>
        public void CreateTransactionTable()
        {
            DataTable _TransList = new DataTable("_TransList");
            _TransList.Columns.Add("TransNumber", typeof(Int32));
            _TransList.Columns.Add("ProductID", typeof(Int32));
            _TransList.Columns.Add("ProductName", typeof(String));
            _TransList.Columns.Add("OtherProductName", typeof(String));
            _TransList.Columns.Add("CategoryID", typeof(Int32));
            _TransList.Columns.Add("CategoryName", typeof(String));
            _TransList.Columns.Add("TransDate", typeof(DateTime));
            _TransList.Columns.Add("Quantity", typeof(Int32));
            _TransList.Columns.Add("Amount", typeof(Decimal));
            _TransList.Columns.Add("Notes", typeof(String));

            Session["_TransList"] = _TransList;
        }

        #region Localization
        public NumberFormatInfo GetMyCurrency()
        {
            // The cast yields null if no format is stored in the session. ToString and
            // String.Format then fall back to the current culture.
            return (NumberFormatInfo)Session["CurrencyFormat"];
        }

        public string FormatCurrency(object str)
        {
            return String.Format(GetMyCurrency(), "{0:c}", str);
        }

        public string loadDate(object str)
        {
            // TryParse overwrites time on every call and sets it to DateTime.MinValue when parsing
            // fails.
            DateTime time = Null.NullDate;
            DateTime.TryParse(str.ToString(), out time);
            // An empty Null.NullString is returned for a date equal to Null.NullDate, for text
            // equal to Null.NullString, or for the fixed literal timestamp. Anything else becomes
            // a short date in the current culture. str must not be null, because ToString is
            // called on it.
            if (time.Equals(Null.NullDate) || str.ToString().Equals(Null.NullString) || str.ToString().Equals(@"1/1/1753 12:00:00 AM"))
            {
                return Null.NullString;
            }
            else
            {
                return time.ToShortDateString();
            }
        }
        #endregion

        #region "Admin Settings"
        private bool GetSettingsValue(string key)
        {
            bool value = false;
            // The result is false for an empty key, a missing setting, or a value that
            // bool.TryParse cannot read. Only "true", in any letter case, gives true.
            if (!string.IsNullOrEmpty(key) && Settings[key] != null)
            {
                bool.TryParse(Settings[key].ToString(), out value);
            }
            return value;
        }
        #endregion
    }
}
