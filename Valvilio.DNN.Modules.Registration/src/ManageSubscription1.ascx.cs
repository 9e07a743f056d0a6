/*
 * Shows a paged, sortable and filterable list of payment history records to users in the
 * administrator, "RegAdmin" or "RegPayments" role, and lets them open, delete or export the
 * records. Page_Load renders the admin menu and, on the first request, calls BindData, which
 * queries the registration controller with the current page, page size, sort and filter inputs and
 * binds the result to the grid. Page and sort state is kept in ViewState for this page, while the
 * page size is kept in Session. As rows are created, grdPayment_RowCreated reads the MoreRecords
 * and TotalRecords columns to fill the "from-to of total" label and enable the paging links. Each
 * paging, sorting and filtering handler updates that state first and then rebinds.
 */
using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Security;
using DotNetNuke.Security.Roles;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Web.Client.ClientResourceManagement;
using DotNetNuke.Web.Razor;
using HtmlAgilityPack;
using Microsoft.ApplicationBlocks.Data;
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valvilio.DNN.Modules.Registration
{
	public partial class ManageSubscription1 : PortalModuleBase
	{
		#region "Members"
		public string _apiUrl;
		EventLogController objEventLog = new EventLogController();
		RegistrationController rc = new RegistrationController();
		ProductsController pc = new ProductsController();
		RegSubscription regSub = new RegSubscription();
		MyRegToolBox regToolBox = new MyRegToolBox();
		/// <summary>
		/// Per-request paging values: from and to are the 1-based row range shown in lblResult, and
		/// iMore holds the MoreRecords value read during row creation.
		/// </summary>
		int from = 1;
		int iMore = 0;
		int to = 0;
		#endregion

		#region Properties

		/// <summary>
		/// Set on every load from the module setting; when it is above zero, invoice numbers are
		/// rendered as links to that tab.
		/// </summary>
		public int AccountStatementTabID { get; set; }

		/// <summary>
		/// 1-based current page, kept in ViewState so it survives postbacks; reads 1 when nothing
		/// is stored.
		/// </summary>
		public int PageNum
		{
			get
			{
				object iPageNum = ViewState["Page"];
				if (iPageNum == null)
				{
					return 1;
				}
				else
				{
					return Convert.ToInt32(iPageNum);
				}
			}
			set
			{
				ViewState["Page"] = value;
			}

		}

		/// <summary>
		/// Page size, kept in Session rather than ViewState, so it lasts for the user's session;
		/// reads 10 when unset.
		/// </summary>
		public int Records
		{
			get
			{
				object iRecords = Session["Records"];
				if (iRecords == null)
				{
					return 10;
				}
				else
				{
					return Convert.ToInt32(iRecords);
				}
			}
			set
			{
				Session["Records"] = value;
			}
		}

		public string SortField
		{
			get
			{
				object strSortField = ViewState["SortField"];
				if (strSortField == null)
				{
					return "OrderID";
				}
				else
				{
					return Convert.ToString(strSortField);
				}
			}
			set
			{
				ViewState["SortField"] = value;
			}
		}

		/// <summary>
		/// Holds "ASC" or "DESC" and is passed straight to the query; grdPayment_Sorting flips it
		/// on each sort click.
		/// </summary>
		public string SortOrder
		{
			get
			{
				object strSortOrder = ViewState["SortOrder"];
				if (strSortOrder == null)
				{
					return "DESC";
				}
				else
				{
					return Convert.ToString(strSortOrder);
				}
			}
			set
			{
				ViewState["SortOrder"] = value;
			}
		}

		/// <summary>
		/// Reads "ALL" when nothing is stored under the key.
		/// </summary>
		public string Filter
		{
			get
			{
				object strFilter = ViewState["Filter"];
				if (strFilter == null)
				{
					return "ALL";
				}
				else
				{
					return Convert.ToString(strFilter);
				}
			}
			set
			{
				ViewState["Filter"] = value;
			}
		}

		/// <summary>
		/// Reads 0 when nothing is stored, because Convert.ToInt32(null) returns 0; it is filled
		/// during row creation and used by lbLast_Click.
		/// </summary>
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

		#region Events

		protected void Page_Load(object sender, EventArgs e)
		{
			// check user belongs to an administrator, "RegAdmin" or "RegPayments" role
			if (!UserInfo.IsInRole(PortalSettings.AdministratorRoleName) && !UserInfo.IsInRole("RegAdmin")
                && !UserInfo.IsInRole("RegPayments"))
            {
				// Response.Redirect(url) ends the response, so the rest of the method does not run
				// for these users.
				Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
			}

            // Runs on every request, including postbacks, because controls added at runtime are
            // not recreated from ViewState.
            var razor = new RazorEngine(this.ControlPath + "Views/AdminMenu.cshtml", this.ModuleContext, this.LocalResourceFile);
            var sw = new StringWriter();
            razor.Render(sw);
            phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sw.ToString())));
            AccountStatementTabID = Convert.ToInt32(Settings["AccountStatementTabID"]);
            // Binds only on the first request; after that, the handlers rebind once they have
            // updated the paging or filter state.
            if (!this.Page.IsPostBack)
			{
				BindData();
			}
		}

		private void BindData()
		{
			// These defaults are used unless both date boxes are filled, so a single filled date
			// is ignored.
			DateTime fromDate = new DateTime(1900, 1, 1);
			DateTime toDate = DateTime.Now;

			if (!String.IsNullOrEmpty(txtFromDate.Value) && !String.IsNullOrEmpty(txtToDate.Value))
			{
				// If either date fails to parse, the grid is left as it was and only the error
				// message is shown.
				if (!DateTime.TryParse(txtFromDate.Value, out fromDate) || !DateTime.TryParse(txtToDate.Value, out toDate))
				{
					lblMessage.Text = "Please enter valid dates";
					lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
					lblMessage.Visible = true;
					return;
				}
			}
			var status = 0;
			// The status drop-down value is passed as an integer; the clear handler sets it to -1.
			DataSet ds = rc.ListPayHistByFilter(PageNum, Records, SortField, SortOrder, txtSearch.Text, status, Convert.ToInt32(ddlPayStatus.SelectedValue), fromDate, toDate, TabModuleId, PortalId);
			// With no rows, row creation never sees a data row, so the label and paging links are
			// reset here to "0-0 of 0".
			if (ds.Tables[0].Rows.Count == 0)
			{
				to = 0;
				from = 0;
				TotalRecords = 0;
				lblResult.Text = from.ToString() + "" + "-" + "" + TotalRecords.ToString() + " " + "of" + " " + TotalRecords.ToString();
				lbFirst.Enabled = false;
				lbPrev.Enabled = false;
				lbNext.Enabled = false;
				lbLast.Enabled = false;
			}
			grdPayment.DataSource = ds;
			grdPayment.DataBind();
			lblMessage.Visible = false;
		}

		protected void btnEditOrder_Click(object sender, EventArgs e)
		{
			LinkButton btnEditOrder = (LinkButton)sender;
			// Passes the payment history ID (the button text) and the row's customer ID to the
			// ManageOrderDetail control through Session.
			Session["sPayHistID"] = btnEditOrder.Text;
			GridViewRow row = (GridViewRow)((LinkButton)sender).NamingContainer;
			Label lblCustomerID = row.FindControl("lblCustomerID") as Label;
			Session["sCustomerID"] = lblCustomerID.Text;
			Response.Redirect(EditUrl("ManageOrderDetail"));

		}

		/// <summary>
		/// Runs for every grid row, header included; once a data row reports a non-zero
		/// MoreRecords, the iMore guard skips the rest of the rows.
		/// </summary>
		protected void grdPayment_RowCreated(object sender, GridViewRowEventArgs e)
		{
			if (iMore == 0)
			{
				if (e.Row.RowType == DataControlRowType.DataRow)
				{
					object row = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
					object total = DataBinder.Eval(e.Row.DataItem, "TotalRecords");
					if (row != null)
					{

						iMore = Convert.ToInt32(row.ToString());
						TotalRecords = Convert.ToInt32(total.ToString());
					}

				}
				// Three cases: the first page with rows after it enables only next and last, a
				// middle page enables all four links, and a later last page enables only first and
				// prev.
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
						// The page size comes from Records, the same size the query used. For example,
						// page 3 with 10 per page gives from = 21 and to = 30.
						from = ((PageNum - 1) * Records) + 1;
					}
					to = PageNum * Records;
					// On the final page the range ends at the total; for example, page 3 of 25
					// rows at 10 per page shows "21-25 of 25".
					if (iMore == 0)
					{
						lblResult.Text = from.ToString() + "" + "-" + "" + TotalRecords.ToString() + " " + "of" + " " + TotalRecords.ToString();
					}
					else
					{
						lblResult.Text = from.ToString() + "" + "-" + "" + to.ToString() + " " + "of" + " " + TotalRecords.ToString();
					}
				}
				else
				{
					// A single page shows, for example, "1-7 of 7", with all paging links
					// disabled.
					lblResult.Text = from.ToString() + "" + "-" + "" + TotalRecords.ToString() + " " + "of" + " " + TotalRecords.ToString();
					lbFirst.Enabled = false;
					lbPrev.Enabled = false;
					lbNext.Enabled = false;
					lbLast.Enabled = false;
				}
				// When the computed range end reaches the total, for example to = 20 with 20
				// records, there is no next page, so next and last are turned off.
				if (TotalRecords <= to)
				{
					lbNext.Enabled = false;
					lbLast.Enabled = false;
				}
			}
		}

		protected void grdPayment_Sorting(object sender, GridViewSortEventArgs e)
		{
			SortField = e.SortExpression;
			// Any column click toggles the direction (the DESC default becomes ASC) and returns to
			// page 1, since the old page number no longer maps to the same rows.
			if (SortOrder == "ASC")
			{
				SortOrder = "DESC";
			}
			else
			{
				SortOrder = "ASC";
			}
			PageNum = 1;
			BindData();
		}

		protected void grdPayment_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			if (e.Row.RowType == DataControlRowType.DataRow)
			{
				if (AccountStatementTabID > 0)
				{
					Label lblInvoiceNo = (e.Row.FindControl("lblInvoiceNo") as Label);
					var orderNo = lblInvoiceNo.Text;
					// Wraps the invoice number in a link to the account statement tab, passing it
					// as the InvoiceNo parameter.
					lblInvoiceNo.Text = "<a href='" + Globals.NavigateURL(AccountStatementTabID, "", new string[] { "InvoiceNo=" + orderNo }) + "'>" + orderNo + "</a>";
				}
				Label lblSuccess = (e.Row.FindControl("lblSuccess") as Label);
				// A DBNull Success counts as Paid; a non-null value that Boolean.TryParse rejects
				// sets storedProcedures to false, which shows Unpaid.
				var storedProcedures = true;
				if (DataBinder.Eval(e.Row.DataItem, "Success") != DBNull.Value)
				{
					Boolean.TryParse(DataBinder.Eval(e.Row.DataItem, "Success").ToString(), out storedProcedures);
				}
				if (storedProcedures == true)
				{
					lblSuccess.Text = "Paid";
				}
				else
				{
					lblSuccess.Text = "Unpaid";
				 }
			}

		}

		protected void btnDeleteSelected_Click(object sender, EventArgs e)
		{
			String strPayHistID = "";
			// Each checked row's record is deleted at once by the ID in its edit link;
			// strPayHistID ends up holding the last deleted ID and stays empty only when no row
			// was checked.
			foreach (GridViewRow row in grdPayment.Rows)
			{
				if (((CheckBox)row.FindControl("chkSelectPayment")).Checked)
				{
					LinkButton btnPayHistID = (LinkButton)row.FindControl("btnEditOrder");
					strPayHistID = btnPayHistID.Text;
					rc.DeletePayHist(Convert.ToInt32(strPayHistID));
				}
			}
            if (strPayHistID == "")
            {
                lblMessage.Text = "Please select item(s)";
                lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
            }
            else
            {
                // BindData hides lblMessage, so the success text is set after the rebind and made
                // visible below.
                BindData();
                lblMessage.Text = "Payment Deleted successfully";
                lblMessage.CssClass = "dnnFormMessage dnnFormSuccess";
            }
            lblMessage.Visible = true;
		}

		protected void chkSelectAllPayment_CheckedChanged(object sender, EventArgs e)
		{
			// Copies the header checkbox state onto each row's checkbox.
			if (((CheckBox)grdPayment.HeaderRow.FindControl("chkSelectAllPayment")).Checked)
			{
				foreach (GridViewRow row in grdPayment.Rows)
				{
					((CheckBox)row.FindControl("chkSelectPayment")).Checked = true;
				}
			}
			else
			{
				foreach (GridViewRow row in grdPayment.Rows)
				{
					((CheckBox)row.FindControl("chkSelectPayment")).Checked = false;
				}
			}

		}

		protected void lbFirst_Click(object sender, EventArgs e)
		{
			PageNum = 1;
			BindData();
		}

		protected void lbPrev_Click(object sender, EventArgs e)
		{
			PageNum = PageNum - 1;
			BindData();
		}

		protected void lbNext_Click(object sender, EventArgs e)
		{
			PageNum = PageNum + 1;
			BindData();
		}

		protected void lbLast_Click(object sender, EventArgs e)
		{
			// Rounds the page count up; for example, 25 rows at 10 per page gives page 3, and 30
			// rows also gives page 3.
			if ((TotalRecords % Records) == 0)
			{
				PageNum = TotalRecords / Records;
			}
			else
			{
				PageNum = (TotalRecords / Records) + 1;
			}
			BindData();
			// Set after BindData, so these values override what row creation set during binding.
			lbNext.Enabled = false;
			lbLast.Enabled = false;
		}

		protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
		{
			Records = Convert.ToInt32(ddlRecords.SelectedValue);
			// A new page size returns to page 1, because the old page number would point at
			// different rows.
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
			// Clears the customer ID that the edit handler stores in Session.
			Session["sCustomerID"] = null;
			BindData();
		}

        protected void btnClearFilters_Click(object sender, EventArgs e)
        {
            Session["sCustomerID"] = null;
            // Resets each filter input to its unfiltered value; -1 is the same status value the
            // export passes for its unfiltered query.
            ddlPayStatus.SelectedValue = "-1";
            txtSearch.Text = "";
            txtFromDate.Value = "";
            txtToDate.Value = "";
            Filter = null;
            PageNum = 1;
            BindData(); 
        }

		protected void btnExport_Click(object sender, EventArgs e)
		{
			this.lblMessage.Visible = false;
			// Build a csv from the custom fields, or from the payment history when there are none
			var ds = rc.PivotCustomFields(PortalId);
			// Falls back to payment history when the pivot result has no table or no rows,
			// requesting page 1 with 999999 rows so everything up to that count fits in one table;
			// the fallback keeps the search text and sort but ignores the date and status filters.
			if (ds == null || ds.Tables.Count < 1 || ds.Tables[0].Rows.Count < 1)
			{
				var fromDate = new System.DateTime(1900, 1, 1);
				var toDate = DateTime.Now;
				ds = rc.ListPayHistByFilter(1, 999999, SortField, SortOrder, txtSearch.Text,
					0, -1, fromDate, toDate, TabModuleId, PortalId);
			}
			var csv = ds.Tables[0].ToCSV(",",true);

			if (csv != "")
			{
				// Replaces the page output with the CSV as a file download; Response.End stops the
				// rest of the page from rendering into that file.
				Response.Clear();
				Response.Buffer = true;
				Response.AddHeader("content-disposition", "attachment;filename=ProductExport.csv");
				Response.Charset = "";
				Response.ContentType = "application/text";
				Response.Output.Write(csv);
				Response.Flush();
				Response.End();
			}
			else
			{
				lblMessage.Text = "No records found";
                lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
				lblMessage.Visible = true;
			}
		}
		#endregion

		#region "Conversion functions"

		/// <summary>
		/// Returns an empty string for -1 and otherwise the value as text.
		/// </summary>
		public string Quantity(Object Quant)
		{
			if (Convert.ToString(Quant) == "-1")
			{
				return string.Empty;
			}
			else
			{
				return Convert.ToString(Quant);
			}
		}
		#endregion
        
		/// <summary>
		/// Inserts a "-Select-" row with product ID 0 at the top of the portal's product list, so
		/// it can serve as a drop-down source.
		/// </summary>
		public DataSet PopulateList()
		{
			DataSet prodds = pc.ListRegProductsByPortal(PortalId);
			DataTable prodTable = prodds.Tables[0];
			DataRow newRow = prodTable.NewRow();
			newRow["productname"] = "-Select-";
			newRow["productid"] = "0";
			prodTable.Rows.InsertAt(newRow, 0);
			return prodds;
		}

		/// <summary>
		/// Returns an empty string when the parsed date equals Null.NullDate, when the text equals
		/// Null.NullString, or when it equals "1/1/1753 12:00:00 AM"; otherwise it returns the
		/// short date.
		/// </summary>
		public string loadDate(Object str)
		{
			System.DateTime tDate = Null.NullDate;
			System.DateTime.TryParse(str.ToString(), out tDate);
			if (tDate == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
			{
				return Null.NullString;
			}
			else
			{
				return tDate.ToShortDateString();
			}
		}

		/// <summary>
		/// Decrypts a stored account number with a key built from the EncryptionKeyPrefix app
		/// setting plus a fixed suffix; a null or empty value shows "Card Not Present".
		/// </summary>
		public string Account(string AccNo)
		{
			if (AccNo != null && AccNo != "" && AccNo != string.Empty)
			{
				Encryption objSecurity = new Encryption();
				string passKey = System.Configuration.ConfigurationSettings.AppSettings["EncryptionKeyPrefix"] + "ENCRYPTION_KEY_PLACEHOLDER";
				return (objSecurity.DecryptData(passKey, AccNo));
			}
			else
			{
				return ("Card Not Present");
			}

		}

		/// <summary>
		/// Returns false when the key is empty, is missing from the module settings, or does not
		/// parse as a boolean.
		/// </summary>
		bool GetSettingsValue(string key)
		{
			var trueFalse = false;
			if (!string.IsNullOrEmpty(key) && Settings[key] != null)
			{
				Boolean.TryParse(Settings[key].ToString(), out trueFalse);
			}
			return trueFalse;
		}

		/// <summary>
		/// The currency format comes from Session; when none is stored the cast yields null, and
		/// string.Format in FormatCurrency then uses the current culture.
		/// </summary>
		public System.Globalization.NumberFormatInfo GetMyCurrency()
		{
			return (System.Globalization.NumberFormatInfo)Session["CurrencyFormat"];
		}

		public string FormatCurrency(Object str)
		{
			return string.Format(GetMyCurrency(), "{0:c}", str);
		}
	}
}
