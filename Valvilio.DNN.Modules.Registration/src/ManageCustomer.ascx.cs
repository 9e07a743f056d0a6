/*
 * Runs a DotNetNuke admin screen for customer records. It lists customers in a paged, sortable and
 * filterable grid, edits or adds one customer in a second view, deletes checked rows, and exports
 * the filtered set as a CSV download. Page number, sort, filter and total count live in ViewState,
 * and page size lives in Session. Each grid event changes that state and then calls
 * BindGridCustomer, which queries RegistrationController and rebinds the grid. While the grid is
 * binding, grdCustomer_RowCreated reads MoreRecords and TotalRecords from the data rows to set the
 * pager buttons and the result label.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Log.EventLog;
using DotNetNuke.Web.Razor;
using Newtonsoft.Json;

namespace Valvilio.DNN.Modules.Registration
{
	public class ManageCustomer : PortalModuleBase
	{
		private readonly EventLogController objEventLog = new EventLogController();
		private RegistrationController rc = new RegistrationController();

		/// <summary>
		/// Per-request pager figures. from is the first row number shown and keeps 1 unless
		/// changed. to is the last row number the current page could hold. iMore is the MoreRecords
		/// value from a data row; once it is non-zero, RowCreated skips its pager logic for the
		/// remaining rows.
		/// </summary>
		private int from = 1;
		private int iMore;
		private int to;
		protected LinkButton btnAddCustomer;
		protected LinkButton btnCancel;
		protected LinkButton btnDeleteSelected;
		protected LinkButton btnExport;
		protected LinkButton btnFilter;

		protected LinkButton btnShowAddScreen;

		protected LinkButton btnShowAll;
		protected DropDownList ddlCountry;
		protected DropDownList ddlRecords;
		protected DropDownList ddlState;

		protected GridView grdCustomer;

		protected HiddenField hdCustomerID;
		protected Label lblCustomerID;
		protected Label lblEditorTitle;

		protected Label lblMessage;

		protected Label lblResult;
		protected LinkButton lbFirst;
		protected LinkButton lbLast;
		protected LinkButton lbNext;
		protected LinkButton lbPrev;

		protected MultiView mvMain;
		protected PlaceHolder phAdminMenu;
		protected RequiredFieldValidator rfvAddress;
		protected RequiredFieldValidator rfvCity;

		protected RequiredFieldValidator rfvEmail;

		protected RequiredFieldValidator rfvFirstName;
		protected RequiredFieldValidator rfvLastName;
		protected RequiredFieldValidator rfvState;
		protected RequiredFieldValidator rfvWorkPhone;
		protected RequiredFieldValidator rfvZip;
		protected RequiredFieldValidator rfvddlCountry;
		protected HtmlInputText txtFromDate;

		protected HtmlInputText txtToDate;
		protected HtmlTableRow trCID;
		protected TextBox txtAddress;
		protected TextBox txtAddress2;
		protected TextBox txtCellPhone;
		protected TextBox txtCity;
		protected TextBox txtDNNLogin;
		protected TextBox txtEmail;

		protected TextBox txtFirstName;

		protected TextBox txtHomePhone;

		protected TextBox txtLastName;
		protected TextBox txtSearch;
		protected TextBox txtState;
		protected TextBox txtWorkPhone;
		protected TextBox txtZip;

		protected View viewAddCustomer;
		protected View viewEditCustomer;

		protected RegularExpressionValidator revEmail;

		/// <summary>
		/// One-based page index, kept in ViewState so it survives postbacks. It reads as 1 when
		/// unset.
		/// </summary>
		public int PageNum
		{
			get
			{
				var oPage = ViewState["Page"];
				if (oPage == null)
				{
					return 1;
				}
				return Convert.ToInt32(oPage);
			}
			set => ViewState["Page"] = value;
		}

		/// <summary>
		/// Page size is kept in Session rather than ViewState, so it carries across requests for
		/// the whole user session. It reads as 10 until ddlRecords sets it.
		/// </summary>
		public int Records
		{
			get
			{
				var oRecords = Session["Records"];
				if (oRecords == null)
				{
					return 10;
				}
				return Convert.ToInt32(oRecords);
			}
			set => Session["Records"] = value;
		}

		/// <summary>
		/// Column name passed to ListCustomerByFilter. It defaults to CustomerID, paired with the
		/// DESC default of SortOrder.
		/// </summary>
		public string SortField
		{
			get
			{
				var oSortField = ViewState["SortField"];
				if (oSortField == null)
				{
					return "CustomerID";
				}
				return Convert.ToString(oSortField);
			}
			set => ViewState["SortField"] = value;
		}

		public string SortOrder
		{
			get
			{
				var oSortOrder = ViewState["SortOrder"];
				if (oSortOrder == null)
				{
					return "DESC";
				}
				return Convert.ToString(oSortOrder);
			}
			set => ViewState["SortOrder"] = value;
		}

		/// <summary>
		/// Because the getter maps a missing value to "ALL", assigning null (as ddlRecords and Show
		/// All do) makes later reads return "ALL".
		/// </summary>
		public string Filter
		{
			get
			{
				var oFilter = ViewState["Filter"];
				if (oFilter == null)
				{
					return "ALL";
				}
				return Convert.ToString(oFilter);
			}
			set => ViewState["Filter"] = value;
		}

		/// <summary>
		/// Reads as 0 before RowCreated has stored a value, because Convert.ToInt32 turns null into
		/// 0.
		/// </summary>
		public int TotalRecords
		{
			get => Convert.ToInt32(ViewState["TotalRecords"]);
			set => ViewState["TotalRecords"] = value;
		}

		/// <summary>
		/// The admin menu is rendered from a Razor template on every request, postbacks included,
		/// because dynamically added controls are not recreated by ASP.NET. Only the first load
		/// sets the view and binds the lists and grid.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			var razorTemplate = ControlPath + "Views/AdminMenu.cshtml";
			var razorEngine =
				new RazorEngine(razorTemplate, ModuleContext, LocalResourceFile);
			var stringWriter = new StringWriter();
			razorEngine.Render(stringWriter);

			phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(stringWriter.ToString())));

			if (!Page.IsPostBack)
			{
				mvMain.SetActiveView(viewEditCustomer);
				// BindCountry must run before BindState, because BindState reads the selected
				// country to choose which states to load.
				BindCountry();
				BindState();
				BindGridCustomer();
			}
		}

		/// <summary>
		/// Applies the date range only when both boxes are filled; a single filled box is ignored.
		/// Otherwise the range is 1900-01-01 to now. An unparseable date shows an error and returns
		/// before querying, leaving the grid unchanged.
		/// </summary>
		private void BindGridCustomer()
		{
			var dtFrom = new DateTime(1900, 1, 1);
			var dtTo = DateTime.Now;

			if (!string.IsNullOrEmpty(txtFromDate.Value) && !string.IsNullOrEmpty(txtToDate.Value))
			{
				if (!DateTime.TryParse(txtFromDate.Value, out dtFrom) || !DateTime.TryParse(txtToDate.Value, out dtTo))
				{
					lblMessage.Text = "Please enter valid dates";
					lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
					lblMessage.Visible = true;
					return;
				}
			}

			// Both the stored Filter and the live search text go to the query, together with
			// paging and sort state and the module and portal IDs.
			var ds = rc.ListCustomerByFilter(PageNum, Records, SortField, SortOrder, Filter, txtSearch.Text, dtFrom, dtTo, TabModuleId,
				PortalId);

			// With no rows, no data row can supply the totals, so the label is set here to "0-0 of
			// 0" and all four pager buttons are disabled.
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

			grdCustomer.DataSource = ds;
			grdCustomer.DataBind();
		}

		/// <summary>
		/// Uses the button's visible text as the customer ID.
		/// </summary>
		protected void btnEditCustomer_Click(object sender, EventArgs e)
		{
			var b = (LinkButton) sender;
			EditCustomer(b.Text);
		}

		/// <summary>
		/// Uses the grid's DataKeys entry for the clicked row, found through the button's
		/// NamingContainer.
		/// </summary>
		protected void lnkEditCustomer_Click(object sender, EventArgs e)
		{
			var b = (LinkButton) sender;
			var row = (GridViewRow) b.NamingContainer;

			if (grdCustomer.DataKeys[row.RowIndex].Value != null)
			{
				EditCustomer(grdCustomer.DataKeys[row.RowIndex].Value.ToString());
			}
		}

		/// <summary>
		/// Loads one customer into the editor form and switches to the editor view. Putting the ID
		/// in hdCustomerID is what makes btnAddCustomer_Click update instead of insert.
		/// </summary>
		private void EditCustomer(string customerID)
		{
			hdCustomerID.Value = customerID;
			lblCustomerID.Text = customerID;
			var oCustomer = rc.GetCustomerByID(Convert.ToInt32(customerID));
			txtFirstName.Text = oCustomer.FirstName;
			txtLastName.Text = oCustomer.LastName;
			txtAddress.Text = oCustomer.Address1;
			txtAddress2.Text = oCustomer.Address2;
			txtCity.Text = oCustomer.City;
			txtZip.Text = oCustomer.Zip;
			txtWorkPhone.Text = oCustomer.WorkPhone;
			txtCellPhone.Text = oCustomer.CellPhone;
			txtHomePhone.Text = oCustomer.HomePhone;
			txtEmail.Text = oCustomer.Email;
			txtDNNLogin.Text = oCustomer.DNNLogin;
			var country = "US";
			if (!string.IsNullOrEmpty(oCustomer.Country))
			{
				country = oCustomer.Country;
			}

			// Both lists are cleared before selecting, because an ASP.NET DropDownList throws when
			// more than one item is marked selected.
			ddlCountry.ClearSelection();
			ddlState.ClearSelection();

			if (ddlCountry.Items.FindByValue(country) != null)
			{
				ddlCountry.Items.FindByValue(country).Selected = true;
			}

			// BindState must follow the country selection, because it loads states for the
			// selected country. It replaces the state items, so the selection is cleared again.
			BindState();
			ddlState.ClearSelection();

			// Only US and CA use the state dropdown here. This overrides the visibility BindState
			// chose. The state is matched by display text first, then by code.
			if (country == "US" || country == "CA")
			{
				if (ddlState.Items.FindByText(oCustomer.State) != null)
				{
					ddlState.Items.FindByText(oCustomer.State).Selected = true;
				}
				else if (ddlState.Items.FindByValue(oCustomer.State) != null)
				{
					ddlState.Items.FindByValue(oCustomer.State).Selected = true;
				}

				txtState.Visible = false;
				ddlState.Visible = true;
			}
			else
			{
				txtState.Text = oCustomer.State;
				txtState.Visible = true;
				ddlState.Visible = false;
			}

			trCID.Visible = true;
			lblEditorTitle.Text = "Update Customer";
			lblMessage.Visible = false;
			mvMain.SetActiveView(viewAddCustomer);
		}

		/// <summary>
		/// Sets pager buttons and the "from-to of total" label. Example: Records=10, PageNum=3,
		/// TotalRecords=25, MoreRecords=0 gives First and Prev enabled, Next and Last disabled,
		/// from=21, to=30, and the label "21-25 of 25". With PageNum=1 and MoreRecords=15 it gives
		/// "1-10 of 25".
		/// </summary>
		protected void grdCustomer_RowCreated(object sender, GridViewRowEventArgs e)
		{
			if (iMore == 0)
			{
				if (e.Row.RowType == DataControlRowType.DataRow)
				{
					var iMoreObj = DataBinder.Eval(e.Row.DataItem, "MoreRecords");
					var iTotalRecords = DataBinder.Eval(e.Row.DataItem, "TotalRecords");

					if (iMoreObj != null)
					{
						// TotalRecords is stored only when MoreRecords is present; both columns
						// are expected on the same row.
						iMore = Convert.ToInt32(iMoreObj.ToString());
						TotalRecords = Convert.ToInt32(iTotalRecords.ToString());
					}
				}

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
						from = ((PageNum - 1) * Records) + 1;
					}

					to = PageNum * Records;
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
					// Single page with no later rows: from keeps its initial 1, so 7 rows read
					// "1-7 of 7".
					lblResult.Text = from + "-" + TotalRecords + " of " + TotalRecords;

					lbFirst.Enabled = false;
					lbPrev.Enabled = false;
					lbNext.Enabled = false;
					lbLast.Enabled = false;
				}

				// Final guard: whenever the total fits within the current page's end, Next and
				// Last are disabled, whatever the earlier branches decided.
				if (TotalRecords <= to)
				{
					lbNext.Enabled = false;
					lbLast.Enabled = false;
				}
			}
		}

		/// <summary>
		/// The order flips on every header click, even when a different column is chosen. The grid
		/// then returns to page 1.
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

		/// <summary>
		/// Deletes every checked row on the current page, one call per row. The ID comes from the
		/// lblCustomerID label inside each row. count keeps only the last ID deleted; it stays
		/// empty when nothing was checked, which selects the warning message.
		/// </summary>
		protected void btnDeleteSelected_Click(object sender, EventArgs e)
		{
			var count = "";

			foreach (GridViewRow gv in grdCustomer.Rows)
			{
				if (((CheckBox) gv.FindControl("chkSelect")).Checked)
				{
					count = ((Label) gv.FindControl("lblCustomerID")).Text;
					rc.DeleteCustomer(Convert.ToInt32(count));
				}
			}

			if (count == "")
			{
				lblMessage.Text = "Please select item(s)";
				lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
			}
			else
			{
				BindGridCustomer();
				lblMessage.Text = "Deleted successfully";
				lblMessage.CssClass = "dnnFormMessage dnnFormSuccess";
			}

			lblMessage.Visible = true;
		}

		/// <summary>
		/// Copies the header checkbox state to every row checkbox. This affects only rows on the
		/// current page.
		/// </summary>
		protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
		{
			if (((CheckBox) grdCustomer.HeaderRow.FindControl("chkSelectAll")).Checked)
			{
				foreach (GridViewRow gvrow in grdCustomer.Rows)
				{
					((CheckBox) gvrow.FindControl("chkSelect")).Checked = true;
				}
			}
			else
			{
				foreach (GridViewRow gvrow in grdCustomer.Rows)
				{
					((CheckBox) gvrow.FindControl("chkSelect")).Checked = false;
				}
			}
		}

		protected void lbFirst_Click(object sender, EventArgs e)
		{
			PageNum = 1;
			BindGridCustomer();
		}

		/// <summary>
		/// Steps back one page. Prev is disabled on page 1 by RowCreated.
		/// </summary>
		protected void lbPrev_Click(object sender, EventArgs e)
		{
			lblMessage.Visible = false;
			PageNum -= 1;
			BindGridCustomer();
		}

		protected void lbNext_Click(object sender, EventArgs e)
		{
			lblMessage.Visible = false;
			PageNum += 1;
			BindGridCustomer();
		}

		/// <summary>
		/// Ceiling division finds the last page. TotalRecords=25 with Records=10 gives 2+1=3;
		/// TotalRecords=30 gives exactly 3. Next and Last are disabled after binding because this
		/// is the final page.
		/// </summary>
		protected void lbLast_Click(object sender, EventArgs e)
		{
			lblMessage.Visible = false;
			if (TotalRecords % Records == 0)
			{
				PageNum = TotalRecords / Records;
			}
			else
			{
				PageNum = (TotalRecords / Records) + 1;
			}

			BindGridCustomer();
			lbNext.Enabled = false;
			lbLast.Enabled = false;
		}

		/// <summary>
		/// A new page size resets to page 1. The search text becomes the Filter, or the Filter
		/// reverts to "ALL" when the box is empty.
		/// </summary>
		protected void ddlRecords_SelectedIndexChanged(object sender, EventArgs e)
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

			BindGridCustomer();
		}

		protected void btnFilter_Click(object sender, EventArgs e)
		{
			PageNum = 1;
			Session["sCustomerID"] = null;
			BindGridCustomer();
		}

		/// <summary>
		/// Clears the search text, both dates and the filter, then rebinds from page 1.
		/// </summary>
		protected void btnShowAll_Click(object sender, EventArgs e)
		{
			Session["sCustomerID"] = null;
			txtSearch.Text = "";
			txtFromDate.Value = "";
			txtToDate.Value = "";
			Filter = null;
			PageNum = 1;
			BindGridCustomer();
		}

		/// <summary>
		/// Builds a CSV from the same filters as the grid. It asks for page 1 with a size of 999999
		/// so one call returns every matching row. Each field is wrapped in double quotes and
		/// followed by a comma, so every line ends with a comma before the newline.
		/// </summary>
		protected void btnExport_Click(object sender, EventArgs e)
		{
			lblMessage.Visible = false;
			var hdrline = "";
			var strline = "";

			hdrline += "\"CustomerID\",";
			hdrline += "\"FirstName\",";
			hdrline += "\"LastName\",";
			hdrline += "\"CompanyName\",";
			hdrline += "\"Address1\",";
			hdrline += "\"Address2\",";
			hdrline += "\"City\",";
			hdrline += "\"State\",";
			hdrline += "\"Zip\",";
			hdrline += "\"Country\",";
			hdrline += "\"Email\",";
			hdrline += "\"HomePhone\",";
			hdrline += "\"WorkPhone\",";
			hdrline += "\"CellPhone\",";
			hdrline += "\"DNNLogin\",";
			hdrline += Environment.NewLine;

			var dtFrom = new DateTime(1900, 1, 1);
			var dtTo = DateTime.Now;

			if (!string.IsNullOrEmpty(txtFromDate.Value) && !string.IsNullOrEmpty(txtToDate.Value))
			{
				if (!DateTime.TryParse(txtFromDate.Value, out dtFrom) || !DateTime.TryParse(txtToDate.Value, out dtTo))
				{
					lblMessage.Text = "Please enter valid dates";
					lblMessage.CssClass = "dnnFormMessage dnnFormValidationSummary";
					lblMessage.Visible = true;
					return;
				}
			}

			var ds = rc.ListCustomerByFilter(1, 999999, SortField, SortOrder, Filter, txtSearch.Text, dtFrom, dtTo, TabModuleId,
				PortalId);

			foreach (DataRow oRow in ds.Tables[0].Rows)
			{
				strline += "\"" + oRow["CustomerID"] + "\",";
				strline += "\"" + oRow["FirstName"] + "\",";
				strline += "\"" + oRow["LastName"] + "\",";
				strline += "\"" + oRow["CompanyName"] + "\",";
				strline += "\"" + oRow["Address1"] + "\",";
				strline += "\"" + oRow["Address2"] + "\",";
				strline += "\"" + oRow["City"] + "\",";
				strline += "\"" + oRow["State"] + "\",";
				strline += "\"" + oRow["Zip"] + "\",";
				strline += "\"" + oRow["Country"] + "\",";
				strline += "\"" + oRow["Email"] + "\",";
				strline += "\"" + oRow["HomePhone"] + "\",";
				strline += "\"" + oRow["WorkPhone"] + "\",";
				strline += "\"" + oRow["CellPhone"] + "\",";
				strline += "\"" + oRow["DNNLogin"] + "\",";
				strline += Environment.NewLine;
			}

			FinishExport(hdrline, strline);
		}

		/// <summary>
		/// With rows present, this sends the CSV as an attachment named CustomerExport_ plus
		/// today's MMddyyyy date. It uses the system default encoding and replaces non-breaking
		/// spaces in the data lines only. Response.End stops the page so nothing else is rendered.
		/// With no rows, it registers a startup alert instead.
		/// </summary>
		private void FinishExport(string hdrLine, string strLine)
		{
			if (strLine != "")
			{
				Response.Clear();
				Response.Buffer = true;
				Response.AddHeader("content-disposition", "attachment;filename=CustomerExport_" + DateTime.Today.ToString("MMddyyyy") + ".csv");
				Response.ContentType = "application/vnd.ms-excel";
				Response.ContentEncoding = Encoding.Default;
				strLine = strLine.Replace('\u00A0', ' ');
				Response.Write(hdrLine + strLine);
				Response.End();
			}
			else
			{
				var builder = new StringBuilder();
				builder.Append("<script language='javascript'>");
				builder.Append("alert('No records to export')");
				builder.Append("</script>");
#pragma warning disable 612,618
				Page.ClientScript.RegisterStartupScript(GetType(), "something", builder.ToString());
#pragma warning restore 612,618
			}
		}

		/// <summary>
		/// Builds a customer from the form. US and CA take the state code from the dropdown; other
		/// countries copy the text box into both State and StateText. A positive hdCustomerID
		/// updates that record and resets the field to "0". An empty or invalid value fails
		/// TryParse, stays 0, and adds a new record.
		/// </summary>
		protected void btnAddCustomer_Click(object sender, EventArgs e)
		{
			var oc = new RegCustomerInfo
			{
				CustomerID = 0,
				FirstName = txtFirstName.Text,
				LastName = txtLastName.Text,
				Address1 = txtAddress.Text,
				Address2 = txtAddress2.Text,
				City = txtCity.Text,
				Zip = txtZip.Text,
				WorkPhone = txtWorkPhone.Text,
				CellPhone = txtCellPhone.Text,
				HomePhone = txtHomePhone.Text,
				Email = txtEmail.Text,
				DNNLogin = txtDNNLogin.Text,
				PortalID = PortalId,
				Country = ddlCountry.SelectedItem.Value
			};

			if (oc.Country == "US" || oc.Country == "CA")
			{
				oc.State = ddlState.SelectedItem.Value;
			}
			else
			{
				oc.StateText = txtState.Text;
				oc.State = txtState.Text;
			}

			var customerId = 0;
			int.TryParse(hdCustomerID.Value, out customerId);

			if (customerId > 0)
			{
				oc.CustomerID = customerId;
				rc.UpdateCustomer1(oc);
				hdCustomerID.Value = "0";
			}
			else
			{
				oc.PortalID = PortalId;
				rc.AddCustomer1(oc);
			}

			// After saving, the grid is rebound, the text boxes are cleared, and the list view
			// returns. lblMessage is shown with whatever text it currently holds.
			BindGridCustomer();
			ClearBoxes();
			lblMessage.Visible = true;
			lblEditorTitle.Text = "Add Customer";
			mvMain.SetActiveView(viewEditCustomer);
		}

		/// <summary>
		/// Binds countries with Country as the text and Code as the value. It then preselects the
		/// module's DefaultCountry setting, or US, when that code exists in the list.
		/// </summary>
		private void BindCountry()
		{
			ddlCountry.ClearSelection();
			var ds = rc.GetCountry();
			if (ds != null)
			{
				ddlCountry.DataSource = ds;
				ddlCountry.DataTextField = "Country";
				ddlCountry.DataValueField = "Code";
				ddlCountry.DataBind();
			}

			var country = "US";
			if (Settings["DefaultCountry"] != null)
			{
				country = Settings["DefaultCountry"].ToString();
			}

			if (ddlCountry.Items.FindByValue(country) != null)
			{
				ddlCountry.Items.FindByValue(country).Selected = true;
			}
		}

		/// <summary>
		/// Loads states for the selected country, falling back to US when nothing is selected or
		/// the value is "0". When states exist, a localized placeholder row with code "0" is
		/// inserted first, and the dropdown plus the state and zip validators are enabled.
		/// Otherwise the free-text state box is shown and both validators are disabled.
		/// </summary>
		private void BindState()
		{
			var country = "US";
			if (ddlCountry.SelectedItem != null)
			{
				if (ddlCountry.SelectedItem.Value != "0")
				{
					country = ddlCountry.SelectedItem.Value;
				}
			}

			var ds = rc.GetStates(country);
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				var dt = ds.Tables[0];
				var dr = dt.NewRow();
				dr["State"] = Localization.GetString("Select_State.Text", LocalResourceFile);
				dr["StateCode"] = "0";
				dt.Rows.InsertAt(dr, 0);
				ddlState.DataSource = ds;
				ddlState.DataTextField = "State";
				ddlState.DataValueField = "StateCode";
				ddlState.DataBind();
				ddlState.Visible = true;
				rfvState.Enabled = true;
				rfvState.Visible = true;
				txtState.Visible = false;
				rfvZip.Visible = true;
				rfvZip.Enabled = true;
				ddlState.Focus();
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
		/// Re-selects the default country among the existing items, without rebinding them. It
		/// reloads states only when that country is found.
		/// </summary>
		private void SetCountryDropDown()
		{
			ddlCountry.ClearSelection();
			var country = "US";
			if (Settings["DefaultCountry"] != null)
			{
				country = Settings["DefaultCountry"].ToString();
			}

			if (ddlCountry.Items.FindByValue(country) != null)
			{
				ddlCountry.Items.FindByValue(country).Selected = true;
				BindState();
			}
		}

		/// <summary>
		/// A new country reloads the state list and swaps between the dropdown and the text box.
		/// </summary>
		protected void ddlCountry_SelectedIndexChanged(object sender, EventArgs e)
		{
			BindState();
			txtState.Focus();
		}

		/// <summary>
		/// Opens the editor for a new customer. The customer ID row is hidden and the text boxes
		/// are cleared through ClearBoxes.
		/// </summary>
		protected void btnShowAddScreen_Click(object sender, EventArgs e)
		{
			mvMain.SetActiveView(viewAddCustomer);
			lblEditorTitle.Text = "Add Customer";
			trCID.Visible = false;
			lblMessage.Visible = false;
			ClearBoxes();
		}

		protected void btnCancel_Click(object sender, EventArgs e)
		{
			mvMain.SetActiveView(viewEditCustomer);
			lblMessage.Visible = false;
		}

		protected void btnPayments_Click(object sender, EventArgs e)
		{
			Response.Redirect(EditUrl("ManageSubscription1"));
		}

		protected void btnSubscriptions_Click(object sender, EventArgs e)
		{
			Response.Redirect(EditUrl("ViewSubscription"));
		}

		/// <summary>
		/// Returns to the current tab's normal view URL.
		/// </summary>
		protected void btnBack_Click(object sender, EventArgs e)
		{
			Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
		}

		private void ClearBoxes()
		{
			txtFirstName.Text = "";
			txtLastName.Text = "";
			txtAddress.Text = "";
			txtAddress2.Text = "";
			txtCity.Text = "";
			txtState.Text = "";
			txtZip.Text = "";
			txtWorkPhone.Text = "";
			txtCellPhone.Text = "";
			txtHomePhone.Text = "";
			txtEmail.Text = "";
			txtDNNLogin.Text = "";
		}

		/// <summary>
		/// Formats a bound value as a short date. It returns Null.NullString when the parsed date
		/// equals Null.NullDate, when the text equals Null.NullString, or when the text is
		/// "1/1/1753 12:00:00 AM", the SQL Server datetime minimum.
		/// </summary>
		public string loadDate(object str)
		{
			var d = Null.NullDate;
			DateTime.TryParse(str.ToString(), out d);

			if (d == Null.NullDate || str.ToString() == Null.NullString || str.ToString() == "1/1/1753 12:00:00 AM")
			{
				return Null.NullString;
			}

			return d.ToShortDateString();
		}
	}
}
