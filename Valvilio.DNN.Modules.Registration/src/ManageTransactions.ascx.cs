/*
 * Runs a portal admin page for registration transactions, with a grid that can be filtered, sorted
 * and paged, and an editor view that adds or updates one transaction. On first load it binds the
 * lookup drop-downs and the grid. The fetched transaction DataSet is cached in
 * Session["dsContacts"], and the current row filter and sort text are kept in
 * Session["sdavefilter"] and Session["sdavesort"], so each rebind, page change, sort or filter
 * builds a fresh DataView over the cached table and reapplies them. The MultiView switches between
 * the grid view and the editor view. lblCustomerID and lblTransID carry the chosen customer and
 * detail ID across postbacks, and the save handler reads them to decide between inserting a header
 * plus detail or updating an existing detail.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Text;
using Microsoft.ApplicationBlocks.Data;
using DotNetNuke;
using DotNetNuke.Entities.Users;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Services.Localization;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Entities.Modules;
using System.Linq;
using System.Security.Cryptography;
using DotNetNuke.Web.Razor;

namespace Valvilio.DNN.Modules.Registration
{
    public partial class ManageTransactions : PortalModuleBase
    {
        /// <summary>
        /// Set by DataGrid1_SortCommand and read by BindSortData within the same request; the value
        /// that lasts across requests is the copy stored in Session["sdavesort"].
        /// </summary>
        protected string strOrderBy;
        private const string ASCENDING = " ASC";
        private const string DESCENDING = " DESC";
        private DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new EventLogController();
        /// <summary>
        /// Data-access controllers shared by all handlers; the list calls made at load are scoped
        /// by PortalId, while detail lookups go by their own IDs.
        /// </summary>
        RegistrationController rc = new RegistrationController();
        ProductsController pc = new ProductsController();
        CategoryController cc = new CategoryController();

        #region Event Handlers

        /// <summary>
        /// The admin menu is rendered and added on every request, postbacks included, because a
        /// dynamically added LiteralControl is not recreated from view state.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            var adminMenuEngine = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
            var stringWriter = new System.IO.StringWriter();
            adminMenuEngine.Render(stringWriter);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(stringWriter.ToString())));
            // Only the first load resets the session filter and sort, so a filter left over from
            // an earlier visit is cleared; on postbacks the drop-downs and grid keep their state
            // through view state.
            if (!Page.IsPostBack)
            {
                mvMain.SetActiveView(viewEditCustomer);

                Session["sdavefilter"] = "";
                Session["sdavesort"] = "";

                BindProductDD();
                BindCategoryDD();
                BindTranTypeDD();

                // The session reset above must come before this grid bind, because
                // BindGridTransactions applies whatever filter and sort text the session holds.
                BindCustomerDD();

                BindGridTransactions();

            }


        }

        /// <summary>
        /// Re-queries the database, replaces the cached DataSet and reapplies the stored filter and
        /// sort. For example, after a sort by "amount desc", a delete that calls this still shows
        /// the rows by descending amount.
        /// </summary>
        private void BindGridTransactions()
        {
            DataSet dsContacts = rc.ListTransactions(PortalId);
            Session["dsContacts"] = dsContacts;
            System.Data.DataView dsc = new DataView(dsContacts.Tables[0]);
            dsc.RowFilter = (string)Session["sdavefilter"];
            dsc.Sort = (string)Session["sdavesort"];
            DataGrid1.DataSource = dsc;
            DataGrid1.DataBind();

        }
        private void BindProductDD()
        {
            ddlProducts.DataSource = GetProducts();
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
        private void BindCustomerDD()
        {
            ddlCustomer.DataSource = rc.ListCustomerDD(PortalId);
            ddlCustomer.DataTextField = "CustomerName";
            ddlCustomer.DataValueField = "CustomerID";
            ddlCustomer.DataBind();
        }

        /// <summary>
        /// Inserts a "-Select-" row with ID 0 at index 0 of the in-memory table, so the list's
        /// first item has value "0". ClearTransBoxes selects that value, and FilterCustomers treats
        /// it as "no filter".
        /// </summary>
        public DataSet GetTranType()
        {
            DataSet ds = rc.ListTranType(PortalId);
            DataTable tbl = ds.Tables[0];
            Int32 newRowIndex = 0;
            DataRow NewRow = tbl.NewRow();
            NewRow["TranType"] = "-Select-";
            NewRow["TranTypeID"] = "0";
            tbl.Rows.InsertAt(NewRow, newRowIndex);

            return ds;
        }
        /// <summary>
        /// Same placeholder row as GetTranType. The lowercase column names still match
        /// "ProductName"/"ProductID" because DataTable column lookup falls back to a
        /// case-insensitive match.
        /// </summary>
        public DataSet GetProducts()
        {
            DataSet ds = pc.ListRegProductsByPortal(PortalId);
            DataTable tbl = ds.Tables[0];
            Int32 newRowIndex = 0;
            DataRow NewRow = tbl.NewRow();
            NewRow["productname"] = "-Select-";
            NewRow["productid"] = "0";
            tbl.Rows.InsertAt(NewRow, newRowIndex);

            return ds;
        }
        public DataSet GetCategories()
        {
            DataSet ds = cc.ListCategoryByPortal(PortalId);
            DataTable tbl = ds.Tables[0];
            Int32 newRowIndex = 0;
            DataRow NewRow = tbl.NewRow();
            NewRow["categoryname"] = "-Select-";
            NewRow["categoryid"] = "0";
            tbl.Rows.InsertAt(NewRow, newRowIndex);

            return ds;
        }

        /// <summary>
        /// Saves the editor's contents. It refuses to run until a customer ID has been set by a
        /// grid row command or by the customer picker.
        /// </summary>
        protected void btnAddTransaction_Click(object sender, System.EventArgs e)
        {
            //make sure customer is already added
            int CID = 0;
            // A blank, non-numeric or "0" customer label parses to 0; in that case the method
            // shows the message and saves nothing.
            Int32.TryParse(lblCustomerID.Text, out CID);
            if (CID <= 0)
            {
                lblAddCustomerMsg.Visible = true;
                return;
            }

            RegTranDetailInfo tran = new RegTranDetailInfo();
            tran.CategoryID = Convert.ToInt32(ddlCategory.SelectedValue);
            tran.ProductID = Convert.ToInt32(ddlProducts.SelectedValue);
            // A blank quantity defaults to 1 and a blank amount to 0; any other text goes through
            // Convert, which throws on non-numeric input.
            if (!string.IsNullOrEmpty(txtQuantity.Text))
            {
                tran.Quantity = Convert.ToInt32(txtQuantity.Text);
            }
            else
            {
                tran.Quantity = 1;
            }
            if (!string.IsNullOrEmpty(txtAmount.Text))
            {
                tran.Amount = Convert.ToDecimal(txtAmount.Text);
            }
            else
            {
                tran.Amount = 0;
            }
            tran.Notes = txtNotes.Text;
            tran.IPAddress = Request.UserHostAddress;
            tran.ModifiedBy = UserInfo.Username;
            tran.DateModified = System.DateTime.Now;
            tran.PortalID = PortalId;

            // A positive lblTransID, set by EditCustomer, means an update. The existing header ID
            // is fetched from the stored detail, so on update the editor's transaction type and
            // date are not written; they are only used when a new header is created.
            int TID = 0;
            Int32.TryParse(lblTransID.Text, out TID);
            if (TID > 0)
            {
                tran.TranDetailID = TID;
                tran.TranHeaderID = rc.GetTranDetail(TID).TranHeaderID;
                rc.UpdateTranDetail(tran);
                // Resets the label so the next save inserts instead of updating the same detail
                // again.
                lblTransID.Text = "0";
            }
            else
            {
                // The header is inserted first and its returned ID becomes the detail's
                // TranHeaderID. For example, customer 42 with type 3 yields a new header ID, which
                // AddTranDetail then links to.
                tran.PortalID = PortalId;
                tran.TranHeaderID = rc.AddTranHeader(new RegTranHeaderInfo { CustomerID = CID, TranTypeID = Convert.ToInt32(ddlTranType.SelectedValue), TransDate = Convert.ToDateTime(txtTransDate.Value),
                    IPAddress = tran.IPAddress, ModifiedBy = tran.ModifiedBy, DateModified = tran.DateModified, PortalID = PortalId });
                rc.AddTranDetail(tran);
            }



            // Rebinding refreshes the session cache with the new row before the editor is cleared
            // and the grid view is shown again.
            BindGridTransactions();
            ClearTransBoxes();
            lblMessage.Visible = true;
            lblEditorTitle.Text = "Add Customer";
            mvMain.SetActiveView(viewEditCustomer);
        }

        /// <summary>
        /// Dispatches grid button commands by CommandName; names not listed here are ignored.
        /// </summary>
        protected void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            string name = e.CommandName;

            switch (name)
            {

                case "addTrans":
                    AddTransaction(e);
                    break;

                case "editCustomer":
                    EditCustomer(e);
                    break;

                // The handler called here deletes the row's transaction detail by its lblTID
                // value, not a customer record.
                case "deleteCustomer":
                    DeleteCustomer(e);
                    break;

                case "filterCustomers":
                    FilterCustomers(e);
                    break;

            }
        }
        /// <summary>
        /// Opens the editor for a new transaction with the row's customer already fixed. That is
        /// why the customer picker row and the transaction-ID row are hidden.
        /// </summary>
        private void AddTransaction(System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            lblCustomerID.Text = ((Label)e.Item.FindControl("lblCID")).Text;
            mvMain.SetActiveView(viewAddCustomer);
            lblEditorTitle.Text = "Add Transaction";
            trTransID.Visible = false;
            lblMessage.Visible = false;
            ClearTransBoxes();
            BindCustomerLabels();
            tblCustomerInfo.Visible = true;
            trCustSpacer.Visible = true;
            trCustomer.Visible = false;

        }
        /// <summary>
        /// Loads the row's transaction detail into the editor for update. The customer labels are
        /// bound first, even for rows that then return early.
        /// </summary>
        private void EditCustomer(System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            lblCustomerID.Text = ((Label)e.Item.FindControl("lblCID")).Text;
            BindCustomerLabels();
            string drTrans;

            drTrans = ((Label)e.Item.FindControl("lblTID")).Text;
            // A row with no detail ID stops here, and the grid view stays active.
            if (string.IsNullOrEmpty(drTrans))
            { return; }
            lblTransID.Text = drTrans;
            RegTranDetailInfo tran = rc.GetTranDetail(Convert.ToInt32(drTrans));
            // Setting SelectedValue throws if that value is not among the list's items. The
            // transaction type and date are not loaded, which matches the update path, where they
            // are not saved either.
            ddlCategory.SelectedValue = tran.CategoryID.ToString();
            ddlProducts.SelectedValue = tran.ProductID.ToString();
            txtQuantity.Text = tran.Quantity.ToString();
            txtAmount.Text = tran.Amount.ToString();
            txtNotes.Text = tran.Notes;

            lblEditorTitle.Text = "Update Transaction";
            trTransID.Visible = true;
            lblMessage.Visible = false;
            mvMain.SetActiveView(viewAddCustomer);

            tblCustomerInfo.Visible = true;
            trCustSpacer.Visible = true;
            trCustomer.Visible = false;

        }
        /// <summary>
        /// lblCustomerID must already hold a numeric ID; Convert.ToInt32 throws on anything else.
        /// </summary>
        private void BindCustomerLabels()
        {
            RegCustomerInfo c = rc.GetCustomerByID(Convert.ToInt32(lblCustomerID.Text));
            lblFirstName.Text = c.FirstName;
            lblLastName.Text = c.LastName;
            lblAddress.Text = c.Address1;
            lblCity.Text = c.City;
            lblState.Text = c.State;
            lblZip.Text = c.Zip;
            lblWorkPhone.Text = c.WorkPhone;
            lblCellPhone.Text = c.CellPhone;
            lblEmail.Text = c.Email;
            lblDNNLogin.Text = c.DNNLogin;

        }

        /// <summary>
        /// Changing page re-queries the database and reapplies the session filter and sort.
        /// </summary>
        protected void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            DataGrid1.CurrentPageIndex = e.NewPageIndex;
            BindGridTransactions();
        }

        #endregion

        #region User-Defined Methods

        /// <summary>
        /// Toggles the direction for the same column and starts at descending for a new one. For
        /// example, clicking "amount" three times gives "amount desc", then "amount asc", then
        /// "amount desc".
        /// </summary>
        protected void DataGrid1_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            if (e.SortExpression.ToString() == (string)Session["Column"])
            {
                if (Session["Order"].ToString() == "asc")
                {
                    strOrderBy = e.SortExpression.ToString() + " desc";
                    Session["Order"] = "desc";
                }
                else
                {
                    strOrderBy = e.SortExpression.ToString() + " asc";
                    Session["Order"] = "asc";
                }
            }
            else
            {
                strOrderBy = e.SortExpression.ToString() + " desc";
                Session["Order"] = "desc";
            }
            Session["Column"] = e.SortExpression.ToString();

            BindSortData();

        }
        /// <summary>
        /// Sorts the cached DataSet without re-querying the database, and stores the sort text so
        /// later rebinds keep it. The current page index is left unchanged.
        /// </summary>
        private void BindSortData()
        {
            System.Data.DataView dv = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
            dv.RowFilter = (string)Session["sdavefilter"];
            dv.Sort = strOrderBy;
            Session["sdavesort"] = strOrderBy;
            DataGrid1.DataSource = dv;
            DataGrid1.DataBind();
        }
        /// <summary>
        /// Only data rows get the client confirm. If the onclick returns false, the browser cancels
        /// the delete postback.
        /// </summary>
        protected void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                LinkButton btnDelete = (LinkButton)e.Item.FindControl("btnDelete");
                btnDelete.Attributes.Add("onclick", "return confirmDelete();");
            }
        }
        /// <summary>
        /// Deletes by the row's transaction detail ID, then re-queries so the cache no longer holds
        /// the removed row.
        /// </summary>
        private void DeleteCustomer(System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            Label tranID = (Label)e.Item.FindControl("lblTID");
            rc.DeleteTranDetail(Convert.ToInt32(tranID.Text));
            lblMessage.Visible = false;
            lblAddCustomerMsg.Visible = false;
            BindGridTransactions();
        }
        /// <summary>
        /// Filters only when both dates are filled in, with both ends inclusive. The date filter
        /// replaces any column filter in the session.
        /// </summary>
        protected void btnFilter_Click(object sender, System.EventArgs e)
        {
            if (Session["dsContacts"] != null)
            {
               if(txtFromDate.Value !="" && txtToDate.Value !="") {
                lblMessage.Visible = false;
                System.Data.DataView dvContacts = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
                dvContacts.RowFilter = "transdate >='" + txtFromDate.Value.ToString() + "' and transdate <='" + txtToDate.Value.ToString() + "'";
                Session["sdavefilter"] = "transdate >='" + txtFromDate.Value.ToString() + "' and transdate <='" + txtToDate.Value.ToString() + "'";
                DataGrid1.DataSource = dvContacts;
                // Resets to the first page so the page index cannot point past the end of a
                // smaller result. The stored sort is not applied to this binding, but later
                // rebinds apply it.
                DataGrid1.CurrentPageIndex = 0;
                DataGrid1.DataBind();
               }
            }
        }
        /// <summary>
        /// Appends "column = 'value'" to the caller's builder in place, joining terms with AND and
        /// doubling single quotes. For example, "O'Neil" then "Ray" give "firstname = 'O''Neil' AND
        /// lastname = 'Ray'". A null or empty value adds nothing.
        /// </summary>
        private void AddAndFilter(StringBuilder filter, string columnName, string searchValue)
        {
            if (searchValue == null || searchValue == "")
            {
                return;
            }
            else
            {
                if (filter == null)
                {
                    filter = new StringBuilder("");
                }
                if (filter.Length != 0)
                {
                    filter.Append(" AND ");
                }
                filter.Append(columnName);
                filter.AppendFormat(" = '{0}'", searchValue.Replace("'", "''"));
            }
        }
        /// <summary>
        /// Reads the search controls from the grid item that raised the command and combines every
        /// non-blank value into one AND filter.
        /// </summary>
        private void FilterCustomers(System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                System.Data.DataView dvContacts = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
                TextBox TextBoxSearchFirstName = (TextBox)e.Item.FindControl("TextBoxSearchFirstName");
                TextBox TextBoxSearchLastName = (TextBox)e.Item.FindControl("TextBoxSearchLastName");
                TextBox TextBoxSearchCompanyName = (TextBox)e.Item.FindControl("TextBoxSearchCompanyName");
                DropDownList ddlGridTranType = (DropDownList)e.Item.FindControl("ddlGridTranType");
                DropDownList ddlGridCategoryName = (DropDownList)e.Item.FindControl("ddlGridCategoryName");
                DropDownList ddlGridProductName = (DropDownList)e.Item.FindControl("ddlGridProductName");
                TextBox TextBoxSearchQuantity = (TextBox)e.Item.FindControl("TextBoxSearchQuantity");
                TextBox TextBoxSearchAmount = (TextBox)e.Item.FindControl("TextBoxSearchAmount");
                TextBox TextBoxSearchDNNLogin = (TextBox)e.Item.FindControl("TextBoxSearchDNNLogin");

                StringBuilder filter = new StringBuilder("");
                this.AddAndFilter(filter, "firstname", TextBoxSearchFirstName.Text);
                this.AddAndFilter(filter, "lastname", TextBoxSearchLastName.Text);
                this.AddAndFilter(filter, "companyname", TextBoxSearchCompanyName.Text);
                // A value of "0" is the "-Select-" placeholder row, so it is left out of the
                // filter.
                if (ddlGridTranType.SelectedValue != "0")
                {
                    this.AddAndFilter(filter, "trantypeid", ddlGridTranType.SelectedValue);
                }

                if (ddlGridCategoryName.SelectedValue != "0")
                {
                    this.AddAndFilter(filter, "categoryid", ddlGridCategoryName.SelectedValue);
                }
                if (ddlGridProductName.SelectedValue != "0")
                {
                    this.AddAndFilter(filter, "productid", ddlGridProductName.SelectedValue);
                }
                
                this.AddAndFilter(filter, "quantity", TextBoxSearchQuantity.Text);
                this.AddAndFilter(filter, "amount", TextBoxSearchAmount.Text);
                this.AddAndFilter(filter, "dnnlogin", TextBoxSearchDNNLogin.Text);

                // An empty filter shows all rows. The session copy is stored only after RowFilter
                // accepts the expression, so an invalid expression leaves the previous filter in
                // place.
                dvContacts.RowFilter = filter.ToString();
                Session["sdavefilter"] = filter.ToString();
                DataGrid1.DataSource = dvContacts;
                DataGrid1.CurrentPageIndex = 0;
                DataGrid1.DataBind();

            }
            catch (Exception ex)
            {
                // Errors such as an invalid filter expression are written into the response, and
                // the grid keeps its earlier binding.
                Response.Write(ex.Message);
            }
        }
        /// <summary>
        /// Clears the filter while keeping Session["sdavesort"], so later rebinds still sort. This
        /// binding itself is unsorted and keeps the current page index.
        /// </summary>
        protected void btnShowAll_Click(object sender, System.EventArgs e)
        {
            if (Session["dsContacts"] != null)
            {
                System.Data.DataView dvContacts = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
                dvContacts.RowFilter = "";
                Session["sdavefilter"] = "";
                DataGrid1.DataSource = dvContacts;
                DataGrid1.DataBind();
            }
        }

        protected void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindProductDropDownByCategory(ddlProducts);
        }

        /// <summary>
        /// A positive category ID binds only that category's products, with no "-Select-" entry.
        /// Zero or an unparseable value rebinds the full product list with its placeholder.
        /// </summary>
        private void BindProductDropDownByCategory(DropDownList ddl)
        {
            ddl.Items.Clear();
            int CategoryID = 0;
            Int32.TryParse(ddlCategory.SelectedValue, out CategoryID);
            if (CategoryID > 0)
            {
                DataSet ds = pc.ListProductsByCategoryID(CategoryID);
                ddl.DataSource = ds;
                ddl.DataTextField = "ProductName";
                ddl.DataValueField = "ProductID";
                ddl.DataBind();
            }
            else
            {
                BindProductDD();
            }
        }

        /// <summary>
        /// Choosing a real customer stores its ID and shows the details. Choosing "-Select-" resets
        /// the ID to "0", which makes btnAddTransaction_Click refuse to save.
        /// </summary>
        protected void ddlCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            int CID = 0;
            Int32.TryParse(ddlCustomer.SelectedValue, out CID);
            if (CID > 0)
            {
                lblCustomerID.Text = CID.ToString();
                BindCustomerLabels();
                tblCustomerInfo.Visible = true;
                trCustSpacer.Visible = true;
                trCustomer.Visible = true;
            }
            else
            {
                lblCustomerID.Text = "0";
                tblCustomerInfo.Visible = false;
                trCustSpacer.Visible = false;
                trCustomer.Visible = true;
            }
        }

        /// <summary>
        /// Opens a blank editor with the customer picker visible and the customer details hidden
        /// until a customer is chosen.
        /// </summary>
        protected void btnShowAddScreen_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewAddCustomer);
            lblEditorTitle.Text = "Add Transaction";
            trTransID.Visible = false;
            lblMessage.Visible = false;
            ClearTransBoxes();
            tblCustomerInfo.Visible = false;
            trCustSpacer.Visible = false;
            trCustomer.Visible = true;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            mvMain.SetActiveView(viewEditCustomer);
            lblMessage.Visible = false;
        }
        /// <summary>
        /// Each navigation button redirects to another module control through EditUrl, by control
        /// key.
        /// </summary>
        protected void btnCustomers_Click(object sender, EventArgs e)
        {
            Response.Redirect(EditUrl("ManageCustomer"));
        }

        protected void btnPayments_Click(object sender, EventArgs e)
        {
            Response.Redirect(EditUrl("ManageSubscription1"));
        }
        protected void btnSubscriptions_Click(object sender, EventArgs e)
        {
            Response.Redirect(EditUrl("ViewSubscription"));
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect(DotNetNuke.Common.Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
        }


        /// <summary>
        /// Returns the NumberFormatInfo stored in Session["CurrencyFormat"]. When that entry is
        /// null, string.Format gets a null provider and formats with the current culture.
        /// </summary>
        public System.Globalization.NumberFormatInfo GetMyCurrency()
        {
            return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
        }

        public string FormatCurrency(object str)
        {
            return string.Format(GetMyCurrency(), "{0:c}", str);
        }


        /// <summary>
        /// Returns an empty string for DNN's null date, for a null-string value and for the
        /// hard-coded sentinel text. Any other value comes back as a short date in the current
        /// culture.
        /// </summary>
        public string loadDate(object str)
        {
            DateTime dateHireDate = Null.NullDate;
            DateTime.TryParse(str.ToString(), out dateHireDate);
            if (dateHireDate == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
            {
                return Null.NullString;
            }
            else
            {
                return dateHireDate.ToShortDateString();
            }
        }


        /// <summary>
        /// Decrypts a non-empty value with a key made from the "EncryptionKeyPrefix" app setting
        /// plus a constant suffix; null or empty input returns null.
        /// </summary>
        public string Account(string AccNo)
        {
            string result;
            if ((AccNo != null) && (AccNo != "") && (AccNo != string.Empty))
            {
                Encryption objEnc = new Encryption();
                string EncryptionKey = ConfigurationSettings.AppSettings["EncryptionKeyPrefix"] + "ENCRYPTION_KEY_PLACEHOLDER";
                result = objEnc.DecryptData(EncryptionKey, AccNo);
            }
            else
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Reads a module setting as a bool. It returns false when the key is blank, when the
        /// setting is missing, or when bool.TryParse rejects the value; TryParse accepts "true" and
        /// "false" in any case.
        /// </summary>
        private bool GetSettingsValue(string key)
        {
            bool value = false;
            if (!string.IsNullOrEmpty(key))
            {
                if (Settings[key] != null)
                {
                    bool.TryParse(Settings[key].ToString(), out value);
                }
            }
            return value;
        }
        /// <summary>
        /// Selects the "0" placeholder rows that GetTranType and GetCategories inserted.
        /// ddlProducts uses ClearSelection instead, because after category filtering it may have no
        /// "0" item, and setting SelectedValue to that value would throw.
        /// </summary>
        private void ClearTransBoxes()
        {
            ddlTranType.SelectedValue = "0";
            txtTransDate.Value = "";
            ddlCategory.SelectedValue = "0";
            ddlProducts.ClearSelection();

            txtQuantity.Text = "";
            txtAmount.Text = "";
            txtNotes.Text = "";
        }
        #endregion
    }
}
