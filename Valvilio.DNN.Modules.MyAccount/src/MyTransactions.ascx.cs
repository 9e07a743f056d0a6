/*
 * Shows the signed-in user's transactions in DataGrid1, with paging, column sorting, a date-range
 * filter, a search-row filter, row deletion and a running total. Every bind fetches or reuses the
 * dataset cached in Session["dsContacts"]. Every bind also reapplies the filter and sort strings
 * kept in Session["sdavefilter"] and Session["sdavesort"], so paging and deleting keep the user's
 * current view. Currency text uses the NumberFormatInfo that the Invoice control caches in
 * Session["CurrencyFormat"].
 */
namespace Valvilio.DNN.Modules.Registration
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Text;
    using System.Xml.Xsl;
    using DotNetNuke;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Entities.Modules;
    using Valvilio.DNN.Modules.Registration;
    using DotNetNuke.Entities.Users;
	using DotNetNuke.Security;
	using DotNetNuke.Services.Exceptions;
    using DotNetNuke.Services.Log.EventLog;

    public partial class MyTransactions : DotNetNuke.Entities.Modules.PortalModuleBase
    {

        private DotNetNuke.Services.Log.EventLog.EventLogController objEventLog = new DotNetNuke.Services.Log.EventLog.EventLogController();
        RegistrationController rc = new RegistrationController();
        ProductsController pc = new ProductsController();
	    CategoryController cc = new CategoryController();
        /// <summary>
        /// Holds the sort expression for the current request only; SortCommand sets it just before
        /// BindSortData reads it.
        /// </summary>
        protected string strOrderBy;
	    private const string ASCENDING = " ASC";
	    private const string DESCENDING = " DESC";
        /// <summary>
        /// Replaced on every GetCategories call.
        /// </summary>
        DataSet dsCat = new DataSet();
        /// <summary>
        /// Starts at zero for each request because the control is recreated. ItemDataBound adds to
        /// it once per bound row.
        /// </summary>
        private decimal grandTotal;
	    
        protected void Page_Load(object sender, System.EventArgs e)
        {
                    // On the first visit, the stored filter and sort are reset to empty strings so
                    // a view left over from earlier in the session is not reapplied.
                    if (!Page.IsPostBack)
                    {
                        Session["sdavefilter"] = "";
                        Session["sdavesort"] = "";

                        BindGridTransactions();
                    }
        }
        private void BindGridTransactions()
        {

            // The transactions are fetched fresh on every call and recached, so the stored filter
            // and sort always apply to current data.
            DataSet ds = rc.ListTransactionsByLogin(UserInfo.Username);

            Session["dsContacts"] = ds;
            DataView dv = new DataView(ds.Tables[0]);
            dv.RowFilter = (string)Session["sdavefilter"];
            dv.Sort = (string)Session["sdavesort"];

            DataGrid1.DataSource = dv;
            DataGrid1.DataBind();

        }

        /// <summary>Get TranType and add an "All" value at position 0</summary>
        public DataSet GetTranType()
        {
            // The "All" row, with id "0", goes to index 0 so it becomes the first list entry.
            // FilterCustomers treats the value "0" as no filter for that column.
            DataSet ds = rc.ListTranType(PortalId);

            DataTable dt = ds.Tables[0];
            DataRow dr = dt.NewRow();
            dr["TranType"] = "All";
            dr["TranTypeID"] = "0";
            dt.Rows.InsertAt(dr, 0);

            return ds;
        }

        /// <summary>Get ProductList and add an "All" value at position 0</summary>
        public DataSet GetProducts()
        {
                DataSet ds = pc.ListRegProductsByPortal(PortalId);

                DataTable dt = ds.Tables[0];
                DataRow dr = dt.NewRow();
                dr["productname"] = "All";
                dr["productid"] = "0";
                dt.Rows.InsertAt(dr, 0);

                return ds;

        }
        
        /// <summary>Get CategoryList and add an "All" value at position 0</summary>
        public DataSet GetCategories()
        {
                dsCat = cc.ListCategoryByPortal(PortalId);

                DataTable dt = dsCat.Tables[0];
                DataRow dr = dt.NewRow();
                dr["categoryname"] = "All";
                dr["categoryid"] = "0";
                dt.Rows.InsertAt(dr, 0);
                return dsCat;
        }

	    protected void DataGrid1_ItemCommand(System.Object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
	    {
            // Only these two command names do anything; any other grid command is ignored.
            string commandName = e.CommandName;
            switch (commandName)
            {
                case "deleteCustomer":
                    DeleteCustomer(e); 
                    break;

                case "filterCustomers":
                    FilterCustomers(e);
                    break;

            }

	    }
        protected void DataGrid1_PageIndexChanged(Object source, DataGridPageChangedEventArgs e)
	    {
		    // Rebinding fetches the data again and reapplies the stored filter and sort.
		    DataGrid1.CurrentPageIndex = e.NewPageIndex;
		    BindGridTransactions();
	    }

	    /// <summary>
	    /// Sorting Event.
	    /// </summary>
        protected void DataGrid1_SortCommand(Object source, DataGridSortCommandEventArgs e)
	    {
		     // Clicking the same column again flips the direction; a new column always starts
		     // descending. For example, amount then amount gives "amount desc" then "amount asc",
		     // and a following click on transdate gives "transdate desc". Session["Order"] is read
		     // only when Session["Column"] matches, so an earlier click has already set it.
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

	    /// <summary>Bind the sorted data in to grid</summary>

	    private void BindSortData()
	    {
		    // Sorts the cached dataset without querying again and keeps the current filter. The
		    // new sort is stored so later paging and rebinds keep it.
		    DataView dv1 = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
		    dv1.RowFilter = (string)Session["sdavefilter"];
		    dv1.Sort = strOrderBy;
		    Session["sdavesort"] = strOrderBy;
		    DataGrid1.DataSource = dv1;
		    DataGrid1.DataBind();
	    }

        protected void DataGrid1_ItemDataBound(Object sender, DataGridItemEventArgs e)
        {
            /// This Event is fired everytime an items databinds to the datagrid
            /// so it means it is being fired for the header as well because the
            /// header does a databind also so we dont want to access 
            /// any rows for the header there would be no rows for it.
            /// So we check if the ItemType is an Item and we dont want the header
            /// and we want those items that are of type AlternatingItem or Item
            /// Each row is of the type TableRow so we can access any logic 
            /// we would want for each row.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                /// Get the extended price label from current Item
                Label extendedPrice = ((Label)e.Item.FindControl("lblExtendedPrice"));
                // Extended price is Amount times Quantity, so Amount 12.50 with Quantity 3 gives
                // 37.50. lblTotal is rewritten for every row, so after binding it shows the sum of
                // all rows bound in this request.
                decimal extPrice = Convert.ToDecimal(DataBinder.Eval(e.Item.DataItem, "Amount")) * Convert.ToInt32(DataBinder.Eval(e.Item.DataItem, "Quantity"));
                grandTotal = grandTotal + extPrice ;
                // With a null currency format, ToString("C") falls back to the current culture.
                extendedPrice.Text = extPrice.ToString("C", GetMyCurrency());
                lblTotal.Text = grandTotal.ToString("C", GetMyCurrency());  
            }
        }

	    private void DeleteCustomer(System.Web.UI.WebControls.DataGridCommandEventArgs e)
	    {
		    // The transaction id is read from the row's lblTID label, which must hold an integer.
		    Label lblTID = ((Label)e.Item.FindControl("lblTID"));
	
		    rc.DeleteTranDetail(Convert.ToInt32(lblTID.Text));
		    // When the only row on a later page is deleted, the grid steps back one page so the
		    // page index stays within the shrunken page count.
		    if (DataGrid1.Items.Count == 1 && DataGrid1.CurrentPageIndex > 0)
			    DataGrid1.CurrentPageIndex = DataGrid1.CurrentPageIndex - 1;

		    lblMessage.Visible = false;

		    BindGridTransactions();
	    }

	    /// <summary>Filter the data from the DateFilter</summary>
	    protected void btnFilter_Click(object sender, System.EventArgs e)
	    {
		    if (Session["dsContacts"] != null)
		    {
			    // Both boxes must be filled; if either is empty the click does nothing and shows
			    // no message.
			    if ((txtFromDate.Value != null && txtFromDate.Value != "") && (txtToDate.Value != null && txtToDate.Value != ""))
			    {
				    lblMessage.Visible = false;

				    DataView dv = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
				    DateTime fromDate, toDate;
				    if (!DateTime.TryParse(txtFromDate.Value, out fromDate) || !DateTime.TryParse(txtToDate.Value, out toDate))
				    {
					    lblMessage.Text = "Please enter valid dates.";
					    lblMessage.Visible = true;
					    return;
				    }
				    // DataView filter expressions need dates inside # marks in month/day/year
				    // order. The invariant culture keeps that order and separator regardless of
				    // the server culture, and both bounds are inclusive.
				    string dateFilter = "transdate >=#" + fromDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "# and transdate <=#" + toDate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
				    dv.RowFilter = dateFilter;
					 Session["sdavefilter"] = dateFilter;
				    DataGrid1.DataSource = dv;
				    // Returns to the first page because the filtered set may have fewer pages than
				    // the current index.
				    DataGrid1.CurrentPageIndex = 0;
				    DataGrid1.DataBind();
			    }
		    }
	    }
	    /// <summary>
	    /// Add the AND for the Dataview filter
	    /// </summary>
	    /// <param name="filter">the current filter for the dataview</param>
	    /// <param name="columnName">Name of the datagrid header</param>
	    /// <param name="searchValue">Value to search for</param>
	    private void AddAndFilter(StringBuilder filter, string columnName, string searchValue)
	    {
		    // An empty or null value adds no clause, so a blank search box leaves that column
		    // unfiltered.
		    if (searchValue == null || searchValue == "")
			    return;
		    if (filter == null)
			    filter = new StringBuilder("");
		    // Clauses are joined with AND. For example, transaction type 2 and quantity 3 give
		    // "trantypeid = '2' AND quantity = '3'".
		    if (filter.Length != 0)
			    filter.Append(" AND ");
		    filter.Append(columnName);
		    filter.AppendFormat(" = '{0}'", searchValue);
	    }

	    private void FilterCustomers(System.Web.UI.WebControls.DataGridCommandEventArgs e)
	    {
		    try
		    {
			    // Get the Dataset and assign to dataview
			    DataView dv = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
			    // The controls come from the grid item that raised the command, which is the row
			    // holding the search inputs.
			    DropDownList ddlTranType = ((DropDownList)e.Item.FindControl("ddlGridTranType"));
			    DropDownList ddlCategory = ((DropDownList)e.Item.FindControl("ddlGridCategoryName"));
			    DropDownList ddlProduct = ((DropDownList)e.Item.FindControl("ddlGridProductName"));
			    TextBox txtQuantity = ((TextBox)e.Item.FindControl("TextBoxSearchQuantity"));
			    TextBox txtAmount = ((TextBox)e.Item.FindControl("TextBoxSearchAmount"));
			    StringBuilder filter = new StringBuilder("");
			    // create a new stringbuilder and append the And columns to get the filter
			    if (ddlTranType.SelectedValue != "0") { AddAndFilter(filter, "trantypeid", ddlTranType.SelectedValue); }
			    if (ddlCategory.SelectedValue != "0") { AddAndFilter(filter, "categoryid", ddlCategory.SelectedValue); }
			    if (ddlProduct.SelectedValue != "0") { AddAndFilter(filter, "productid", ddlProduct.SelectedValue); }

				AddAndFilter(filter, "quantity", txtQuantity.Text);
				AddAndFilter(filter, "amount", txtAmount.Text);

			    dv.RowFilter = filter.ToString();
				 Session["sdavefilter"] = filter.ToString();
			    ///Rebind the Filtered columns
			    DataGrid1.DataSource = dv;
			    DataGrid1.CurrentPageIndex = 0;
			    DataGrid1.DataBind();
		    }
		    catch (Exception ex)
		    {
			    // On failure only the message is written out, and the stored filter and grid
			    // binding stay as they were.
			    Response.Write(ex.Message);
		    }
		    
	    }

	    protected void btnShowAll_Click(object sender, System.EventArgs e)
	    {
		    if (Session["dsContacts"] != null)
		    {
			    // Clears both date boxes and the stored filter. The page index and
			    // Session["sdavesort"] are left alone, so later rebinds still sort.
			    txtFromDate.Value = "";
			    txtToDate.Value = "";
			    DataView dv = new DataView(((DataSet)Session["dsContacts"]).Tables[0]);
			    dv.RowFilter = "";
				 Session["sdavefilter"] = "";
			    DataGrid1.DataSource = dv;
			    DataGrid1.DataBind();
		    }

	    }
	    /// <summary>get the currancy format from the dnn portal</summary>
	    /// <return>NumberFormatInfo of the store currency i.e. $</return>
	    public System.Globalization.NumberFormatInfo GetMyCurrency()
	    {
		    return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
	    }

	    /// <summary>Change to current currency format</summary>
	    /// <param name="str">decimal object as a string</param>
	    /// <return>String containing the correct formatted value with culture in it i.e. $10.00</return>
	    public string FormatCurrency(object str)
	    {
		    // Formats with the cached currency; a value that is not numeric is written with its
		    // plain text form.
		    return string.Format(GetMyCurrency(), "{0:c}", str);
	    }

	    /// <summary>Format a date from the database for the datagrid;
	    /// null dates are shown empty
	    /// </summary>
	    /// <param name="str">object containing a date to parse</param>
	    public string loadDate(object str)
	    {
		    // Returns an empty string in three cases: the parsed value equals Null.NullDate, the
		    // text equals Null.NullString, or the text equals the fixed placeholder date string.
		    // Any other value gives the short date in the current culture.
		    DateTime datetime = Null.NullDate;

		    DateTime.TryParse(str.ToString(), out datetime);
		    if (datetime == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
            {
			    return Null.NullString;
		    }
		    else
		    {
			    return datetime.ToShortDateString();
		    }    
	    }

        /// <summary>
        /// Get the settings
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool GetSettingsValue(string key)
        {
            // Returns false for an empty key, a missing setting or text that bool.TryParse
            // rejects.
            bool output = false;
            if (!string.IsNullOrEmpty(key))
                if (Settings[key] != null)
                    bool.TryParse(Settings[key].ToString(), out output);
            return output;
        }

    }

}
