/*
 * Drives a DNN control for creating or editing one invoice: the header, its line items, and the
 * payments recorded against it. On the first request it loads the invoice whose ID is in session
 * key "sInvoiceID", or starts a new one numbered from the merchant's InvoiceSeed. It then binds
 * the merchant box, customer autocomplete, line grid, payment grid and the product and employee
 * lists. Totals travel through label and hidden-field text: BindInvoiceDetails sums the stored
 * lines, CalculateTotal derives tax, grand total and balance, and SaveInvoiceHeader parses those
 * same labels to persist the header. Session keys "sInvoiceID", "Tax" and "CurrencyFormat", and
 * the hidden fields hdGrandTotal, hdPaymentCredit and hdPayHistID, carry state across postbacks.
 * Saving a payment encrypts its account number, can send a credit card through a direct gateway,
 * and then refreshes the balance through CalcBalance.
 */
#region Usings

using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DotNetNuke.Common.Utilities;
using DotNetNuke.Entities.Host;
using DotNetNuke.Services.Localization;
using DotNetNuke.Services.Mail;
using Valvilio.DNN.Modules.BillingMgr;
using Valvilio.Modules.Common;
using Valvilio.Modules.Gateway;
using CsvExtensionMethods;

#endregion

namespace Valvilio.DNN.Modules.MerchantConsole
	{
	public partial class AddInvoice : ValvilioModuleBase
		{
		/// <summary>
		/// These instances are created with the control, and Web Forms builds a new control for
		/// every request, so none of them outlives a single request.
		/// </summary>
		readonly BillingInvoiceController ic = new BillingInvoiceController();
		readonly BillMgrRegistrationController rc = new BillMgrRegistrationController();
		readonly MerchantController mc = new MerchantController();
		readonly ProductController pc = new ProductController();
		readonly GatewayHelper gwHelper = new GatewayHelper();
		string myState;
		string myUnits;
		/// <summary>
		/// Starts as "Standalone" and is replaced in Page_Load from the module setting.
		/// CustomerChanged, BindCustomerList, BindInvoiceDetails (from btnSaveDetail_Click) and
		/// CalcBalance read this field instead of calling GetIntegrationType, so they rely on
		/// Page_Load having run first in the request.
		/// </summary>
		private string integrationType = "Standalone";
		/// <summary>
		/// Assigned in LoadGatewaySettings and handed to the gateway as its shopping cart.
		/// </summary>
		Valvilio.Modules.Common.IShoppingCart cart;

		protected void Page_Load(object sender, EventArgs e)
			{
			// Refreshed at the top of every request, before any control event handler runs, so the
			// handlers see the current module setting.
			integrationType = GetIntegrationType();
			// Asking for a postback reference makes ASP.NET emit the __doPostBack script, which
			// the autocomplete script from BindCustomerList calls when a customer is picked.
			Page.ClientScript.GetPostBackEventReference(this, string.Empty);
			// The autocomplete posts back with the literal target "CustomerChanged" rather than a
			// control ID, with the customer ID as the argument, so the raw form fields are read
			// directly here.
			var eventTarget = (Request["__EVENTTARGET"] == null) ? string.Empty : Request["__EVENTTARGET"];
			var eventArgument = (Request["__EVENTARGUMENT"] == null) ? string.Empty : Request["__EVENTARGUMENT"];

			// Handled ahead of the first-load branch so the customer box is already filled when
			// later handlers, such as a save, read lstCustomersID.
			if (eventTarget == "CustomerChanged")
				{
				this.CustomerChanged(eventArgument);
				}

			if (!Page.IsPostBack)
				{
				// First-request defaults: the line grid is shown instead of the line editor, and
				// the payment list instead of the payment form.
				mvMain.SetActiveView(viewDetailGrid);
				mvPayment.SetActiveView(viewEditPayment);
				BindCountry();

				// A session invoice ID means an existing invoice is being edited;
				// SaveInvoiceHeader also sets this key after inserting a new invoice.
				if (Session["sInvoiceID"] != null)
					{
					BindInvoice(integrationType);
					}
				else
					{
					var mystore = mc.BillMgrListMerchant(PortalId);

					if (mystore != null)
						{
						// A new invoice is pre-numbered from the merchant's seed, which
						// SaveInvoiceHeader increments when the invoice is inserted. With no
						// merchant record the box stays empty, and IsValidInvoice then refuses to
						// save.
						txtInvoiceNo.Text = mystore.InvoiceSeed.ToString();
						}

					// Email and print stay disabled for an unsaved invoice; SaveInvoiceHeader
					// enables them after the first save.
					ClearSubTotals();
					btnEmailInvoice.Enabled = false;
					btnPrintInvoice.Enabled = false;
					}

				// BindMerchant puts the tax rate into Session["Tax"], which BindInvoiceDetails
				// reads through CalculateTotal on the next line, so this order matters.
				BindMerchant();
				this.BindCustomerList();
				// Subtotal, tax and grand total are recomputed here from the stored lines and
				// current tax rate, which replaces the saved totals that BindInvoice placed in the
				// labels.
				BindInvoiceDetails(integrationType);
				// Payments are looked up by invoice number, so this has to follow either
				// BindInvoice or the seed assignment above.
				BindGridPayment();
				// GetProducts adds a "-Select-" row with value 0 at the top of the list.
				ddlProduct.DataSource = GetProducts();
				ddlProduct.DataBind();
				BindEmployeeDD();
				}
			else
				{
				// Startup scripts are not kept in view state, so the autocomplete script has to be
				// registered again on every postback or it disappears from the page.
				this.BindCustomerList();
				}

			// Rebuilt on each request so the print window always uses the invoice number currently
			// in the box.
			btnPrintInvoice.Attributes.Add("OnClick", BuildPrintInvoiceLink());
			UseLicense();
			}

		/// <summary>
		/// Fills the customer box from the ID posted by the autocomplete. Text that is not a
		/// positive integer leaves everything unchanged. An ID with no record clears only the
		/// hidden ID and name, and keeps the labels from before.
		/// </summary>
		private void CustomerChanged(string newCustID)
			{
			int customerID = 0;
			int.TryParse(newCustID, out customerID);

			if (customerID <= 0)
				{
				return;
				}

			// Reads the integrationType field, which Page_Load has already set.
			var customerInfo = this.rc.BillMgrGetCustomerByID(customerID, integrationType);

			if (customerInfo != null)
				{
				this.lstCustomersID.Value = newCustID;
				this.lstCustomersTxt.Value = customerInfo.FirstName + " " + customerInfo.LastName;
				// This second assignment means the hidden ID finally holds the CustomerID from the
				// record rather than the posted text.
				this.lstCustomersID.Value = customerInfo.CustomerID.ToString();
				this.lblCustBusiness.Text = customerInfo.CompanyName;
				this.lblCustName.Text = customerInfo.FirstName + " " + customerInfo.LastName;
				this.lblCustAddress.Text = customerInfo.Address1;
				this.lblCustCity.Text = customerInfo.City;
				this.lblCustState.Text = customerInfo.State;
				this.lblCustZip.Text = customerInfo.Zip;
				this.lblCustEmail.Text = customerInfo.Email;
				this.lblCustPhone.Text = customerInfo.HomePhone;
				return;
				}

			this.lstCustomersTxt.Value = "";
			this.lstCustomersID.Value = "";
			}

		/// <summary>
		/// Returns client script that opens the invoice view in a new window; the trailing "return
		/// false" stops the print button from posting back.
		/// </summary>
		string BuildPrintInvoiceLink()
			{
			// EditUrl passes the invoice number, not the invoice ID, under key OrderID, uses
			// "Invoice" as the control key, and adds Type=BillMgrInvoice as an extra parameter.
			string newLink = "javascript:window.open('" + EditUrl("OrderID", txtInvoiceNo.Text, "Invoice", "Type", "BillMgrInvoice") + "');return false;";
			return newLink;
			}

		/// <summary>
		/// Loads a saved invoice header and its customer into the form. lblInvoiceID is set before
		/// the lookup, so even when no record is found, SaveInvoiceHeader will later treat this as
		/// an update of that ID.
		/// </summary>
		void BindInvoice(string integrationType)
			{
			// Convert.ToInt32 throws on a session value that is not numeric; BindInvoiceDetails
			// uses TryParse for the same key and falls back to 0.
			var invoiceID = Convert.ToInt32(Session["sInvoiceID"]);
			lblInvoiceID.Text = invoiceID.ToString();

			var invoiceInfo = ic.BillMgrGetInvoice(invoiceID);

			if (invoiceInfo != null)
				{
				lblDateCreated.Text = invoiceInfo.DateCreated.ToShortDateString();
				txtInvoiceNo.Text = invoiceInfo.InvoiceNo;
				txtInvoiceDate.Value = invoiceInfo.InvoiceDate.ToShortDateString();
				lblDueDate.Text = invoiceInfo.DueDate.ToShortDateString();
				// DropDownList.SelectedValue requires the stored value to be in the list. Sent
				// below goes through FindByValue instead, so a value missing from that list simply
				// leaves nothing selected.
				ddlPayType.SelectedValue = invoiceInfo.PayType;
				ddlTerms.SelectedValue = invoiceInfo.Terms;
				lblSubTotal.Text = string.Format("{0:f2}", invoiceInfo.SubTotal);
				txtDiscount.Text = string.Format("{0:f2}", invoiceInfo.Discount);
				lblTax.Text = string.Format("{0:f2}", invoiceInfo.TaxTotal);
				txtShipTotal.Text = string.Format("{0:f2}", invoiceInfo.ShippingTotal);
				// The label shows the currency-formatted total, while hdGrandTotal keeps the raw
				// decimal text that CalcBalance callers and LoadGatewaySettings parse later.
				lblGrandTotal.Text = string.Format("{0:c}", invoiceInfo.GrandTotal);
				hdGrandTotal.Text = invoiceInfo.GrandTotal.ToString();
				// Runs before BindInvoiceDetails in Page_Load, so hdPaymentCredit is filled by the
				// time CalculateTotal parses it (outside Standalone mode).
				CalcBalance(invoiceInfo.InvoiceNo, invoiceInfo.CustomerID, invoiceInfo.GrandTotal);
				txtNotes.Text = invoiceInfo.Notes;
				ddlInvoiceType.SelectedValue = invoiceInfo.InvoiceType;

				// Any type other than "Recurring" is laid out as one-time;
				// ddlInvoiceType_SelectedIndexChanged applies the same layout when the user
				// changes the type.
				if (invoiceInfo.InvoiceType == "Recurring")
					{
					ddlRecurInterval.SelectedValue = invoiceInfo.RecurInterval;
					txtTotalOccurs.Text = invoiceInfo.TotalOccurences;
					trRecurringBilling1.Visible = trRecurringBilling2.Visible = trRecur3.Visible = true;
					lblInvoiceDateLabel.Text = "Start Date:";
					}
				else
					{
					trOneBilling2.Visible = true;
					}

				ddlPayStatus.SelectedValue = invoiceInfo.PayStatus;
				// Clearing first is needed because marking a second ListItem as selected in a
				// DropDownList while another is still selected raises an error at render.
				ddlSent.ClearSelection();
				ListItem sentItem = ddlSent.Items.FindByValue(invoiceInfo.Sent);

				if (sentItem != null)
					{
					sentItem.Selected = true;
					}
				}
			else
				{
				// Without a header the customer box is left untouched.
				return;
				}

			// Build the customer box with the saved customer's info from db.
			var customerInfo = rc.BillMgrGetCustomerByID(invoiceInfo.CustomerID, integrationType);

			// Same customer-box layout as CustomerChanged, but keyed by the CustomerID saved on
			// the invoice.
			if (customerInfo != null)
				{
				lstCustomersID.Value = Convert.ToString(invoiceInfo.CustomerID);
				lstCustomersTxt.Value = customerInfo.FirstName + " " + customerInfo.LastName;
				this.lstCustomersID.Value = customerInfo.CustomerID.ToString();
				lblCustBusiness.Text = customerInfo.CompanyName;
				lblCustName.Text = customerInfo.FirstName + " " + customerInfo.LastName;
				lblCustAddress.Text = customerInfo.Address1;
				lblCustCity.Text = customerInfo.City;
				lblCustState.Text = customerInfo.State;
				lblCustZip.Text = customerInfo.Zip;
				lblCustEmail.Text = customerInfo.Email;
				lblCustPhone.Text = customerInfo.HomePhone;
				}
			else
				{
				lstCustomersTxt.Value = "";
				lstCustomersID.Value = "";
				}
			}

		/// <summary>
		/// Shows the portal's merchant details and publishes the tax rate and pay URL for later
		/// steps. With no merchant record nothing is set, and Session["Tax"] keeps whatever value
		/// it already had in the session.
		/// </summary>
		void BindMerchant()
			{
			var merchantInfo = mc.BillMgrListMerchant(PortalId);

			if (merchantInfo != null)
				{
				lblCompanyName.Text = merchantInfo.MerchantName;
				// The logo is served from the portal home directory under ValvilioInvoice/Images.
				imgLogo.ImageUrl = PortalSettings.HomeDirectory + "ValvilioInvoice/Images/" + Convert.ToString(merchantInfo.Logo);
				// Keeps the bare logo file name so GetEmailInvoiceDetails can build an absolute
				// image URL for the email.
				lblLogoEmail.Text = merchantInfo.Logo;
				lblCompanyAddress.Text = merchantInfo.Address1;
				lblCompanyCity.Text = merchantInfo.City;
				lblCompanyState.Text = merchantInfo.State;
				lblCompanyZip.Text = merchantInfo.Zip;
				lblCompanyEmail.Text = merchantInfo.Email;
				lblCompanyPhone.Text = merchantInfo.WorkPhone;
				lblTaxLabel.Text = "Tax (" + Convert.ToString(merchantInfo.TaxRate) + "%):";
				// The rate is stored as a percent (for example 8 for 8%); CalculateTotal and
				// btnSaveDetail_Click divide it by 100.
				Session["Tax"] = merchantInfo.TaxRate;
				// Base address for the pay link that GetEmailInvoiceDetails puts into the invoice
				// email.
				hdPayURL.Value = merchantInfo.PayURL;
				}
			}

		/// <summary>
		/// Binds the line grid and recomputes the subtotal and taxable amount from the stored
		/// lines, then hands off to CalculateTotal. Before the first save the session key is
		/// missing and the lines for invoice ID 0 are listed.
		/// </summary>
		void BindInvoiceDetails(string integrationType)
			{
			int invoiceID = 0;

			if (Session["sInvoiceID"] != null)
				{
				// A non-numeric session value leaves invoiceID at 0 instead of throwing.
				int.TryParse(Session["sInvoiceID"].ToString(), out invoiceID);
				}

			var dataSet = ic.BillMgrListInvoiceDetail(invoiceID, integrationType);
			dgOrderDetail.DataSource = dataSet;
			dgOrderDetail.DataBind();

			// With paging on, GridView.Rows holds only the rows of the page being shown, so the
			// tab count and the delete button follow that page.
			if (dgOrderDetail.Rows.Count == 0)
				{
				lblOrderDetailTab.Text = "Invoice Detail (0)";
				btnDeleteSelected.Visible = false;
				}
			else
				{
				lblOrderDetailTab.Text = "Invoice Detail (" + dgOrderDetail.Rows.Count + ")";
				btnDeleteSelected.Visible = true;
				}

			// Sums come from the full DataTable rather than the grid rows, so lines on every page
			// count. Example: 10.00 taxable, 5.50 not taxable and a null total give a subtotal of
			// 15.50 and a taxable amount of 10.00.
			var orderDetailInfo = dataSet.Tables[0];
			decimal runningSubTotal = new decimal();
			decimal runningTaxTotal = new decimal();

			foreach (DataRow row in orderDetailInfo.Rows)
				{
				// Lines whose ItemTotal is null are left out of both sums, and their Taxable flag
				// is never read.
				if (row["ItemTotal"] != DBNull.Value)
					{
					runningSubTotal = runningSubTotal + Convert.ToDecimal(row["ItemTotal"]);

					if (Convert.ToBoolean(row["Taxable"]) == true)
						{
						runningTaxTotal = runningTaxTotal + Convert.ToDecimal(row["ItemTotal"]);
						}
					}
				}

			// set values in invoice screen
			lblTaxableTotal.Text = runningTaxTotal.ToString();
			// The taxable amount was written with plain ToString, not f2; CalculateTotal parses it
			// with Convert.ToDecimal, so that label must keep a number in it.
			lblSubTotal.Text = string.Format("{0:f2}", runningSubTotal);

			// CalculateTotal reads back the labels just written, so it has to come after them.
			CalculateTotal();
			}

		/// <summary>
		/// Registers a jQuery UI autocomplete on the customer name box, fed by a JSON array of
		/// {value: CustomerID, text: "First Last"}. Picking a name looks up the first entry with
		/// exactly that text, copies its ID into the hidden field and posts back as
		/// "CustomerChanged". When two customers share a full name, the earlier one in the list is
		/// always the one used. Nothing is registered when the list is empty.
		/// </summary>
		void BindCustomerList()
			{
			var customerDS = this.rc.BillMgrListCustomer(integrationType, PortalId);

			if (customerDS != null && customerDS.Tables.Count > 0 && customerDS.Tables[0].Rows.Count > 0)
				{
				JavaScriptSerializer serializer = new JavaScriptSerializer();
				// Each row becomes an anonymous object, so JavaScriptSerializer emits value/text
				// pairs that the script below filters on.
				var jsonSerializable = customerDS.Tables[0].AsEnumerable()
						.Select(r => new { value = r["CustomerID"], text = r["FirstName"] + " " + r["LastName"] });
				var dataList = serializer.Serialize(jsonSerializable);

				// ClientScriptManager keeps only the first script registered under a given type
				// and key in a request, so a second call with "CustomerAutocomplete" adds nothing.
				Page.ClientScript.RegisterStartupScript(GetType(), "CustomerAutocomplete",
					"<script>" +
					"$(function() {" +
						"var dataList = " + dataList + ";" +
						"$('#" + lstCustomersTxt.ClientID + "').autocomplete({" +
							"source: dataList.map(function(data) { return data.text; })," +
							"select: function (event, ui) {" +
								"$('#" + lstCustomersID.ClientID + "').val(" +
									"dataList.filter(" +
										"function(obj){ return obj.text === ui.item.value })[0].value);" +
								"__doPostBack('CustomerChanged', " +
									"dataList.filter(" +
										"function(obj){ return obj.text === ui.item.value })[0].value)" +
							"} " +
						"});" +
					" });" +
					"</script>");
				}
			}

		/// <summary>
		/// Recomputes tax, grand total and balance from the label and textbox text. Example: rate
		/// 8, taxable 50.00, subtotal 80.00, shipping 5.00, discount 10.00 gives tax 4.00 and grand
		/// total 80 + 4 + 5 − 10 = 79.00. A negative grand total is shown as zero, but the balance
		/// is still computed from the unclamped value.
		/// </summary>
		private void CalculateTotal()
			{
			//calculate form values
			// lblSubTotal
			// lblTax	
			// txtShipTotal 
			// txtDiscount 
			// lblGrandTotal
			// lblBalance
			decimal runningSubTotal;
			runningSubTotal = new decimal();
			// TryParse sets the value to 0 when the label text is not a number.
			decimal.TryParse(lblSubTotal.Text, out runningSubTotal);
			lblSubTotal.Text = string.Format("{0:f2}", runningSubTotal);

			decimal runningTaxTotal;
			runningTaxTotal = new decimal();

			if (Session["Tax"] != null)
				{
				// TaxRate used here and reassigned below.
				decimal.TryParse(Session["Tax"].ToString(), out runningTaxTotal);
				}

			// A missing, unparseable or non-positive rate goes to the else branch and shows
			// runningTaxTotal as it stands, which is 0 for a missing or unparseable rate.
			// Otherwise the rate is applied only to lblTaxableTotal, which Convert.ToDecimal
			// requires to hold a number.
			if (runningTaxTotal > 0)
				{
				// convert tax % to decimal and only tax the taxable amount
				runningTaxTotal = (runningTaxTotal / 100) * Convert.ToDecimal(lblTaxableTotal.Text);
				// Only the display is rounded. The grand total adds the unrounded tax, so 8% of
				// 10.05 shows 0.80 but contributes 0.804.
				lblTax.Text = runningTaxTotal.ToString("f2");
				}
			else
				{
				lblTax.Text = string.Format("{0:f2}", runningTaxTotal);
				}

			decimal shippingTotal;
			shippingTotal = new decimal();
			// Shipping and discount come from the user-editable boxes, and fall back to 0 when
			// they cannot be parsed.
			decimal.TryParse(txtShipTotal.Text, out shippingTotal);

			decimal discountTotal;
			discountTotal = new decimal();
			decimal.TryParse(txtDiscount.Text, out discountTotal);

			decimal grandTotal = (runningSubTotal + runningTaxTotal + shippingTotal) - discountTotal;

			// hdGrandTotal gets the raw decimal, or "0" when the total is not positive; payment
			// code later parses it with Convert.ToDecimal.
			if (grandTotal > 0)
				{
				hdGrandTotal.Text = grandTotal.ToString();
				lblGrandTotal.Text = string.Format("{0:c}", grandTotal);
				}
			else
				{
				hdGrandTotal.Text = "0";
				lblGrandTotal.Text = string.Format("{0:c}", 0);
				}

			// decimal.Parse throws when hdPaymentCredit is empty or not numeric; CalcBalance fills
			// it with payments minus credits.
			var balance = Math.Round(grandTotal - decimal.Parse(hdPaymentCredit.Text), 2);
			// A null format provider from GetMyCurrency makes ToString fall back to the current
			// culture.
			lblBalance.Text = balance.ToString("C", GetMyCurrency());
			}

		protected void ibCalculate_Click(object sender, EventArgs e)
			{
			// Lets the user see new shipping or discount effects without saving anything.
			CalculateTotal();
			}

		void ClearSubTotals()
			{
			// Resets a new invoice: today's date and every total at 0, with currency labels
			// formatted under the current culture.
			txtInvoiceDate.Value = DateTime.Now.ToShortDateString();
			lblSubTotal.Text = string.Format("{0:f2}", 0);
			txtShipTotal.Text = string.Format("{0:f2}", 0);
			txtDiscount.Text = string.Format("{0:f2}", 0);
			lblTax.Text = string.Format("{0:f2}", 0);
			lblGrandTotal.Text = string.Format("{0:c}", 0);
			lblPaymentTotal.Text = string.Format("{0:c}", 0);
			lblCreditTotal.Text = string.Format("{0:c}", 0);
			lblBalance.Text = string.Format("{0:c}", 0);
			}

		protected void btnSubmit_Click(object sender, EventArgs e)
			{
			///make sure required fields entered
			///-invoice no, terms, customer
			///-check for overridden fields with validator controls
			if (!IsValidInvoice())
				{
				return;
				}
			else
				{
				// The header is saved only when both the checks in IsValidInvoice and the page
				// validators pass.
				if (Page.IsValid)
					{
					SaveInvoiceHeader();
					}
				}
			}

		/// <summary>
		/// Builds the header from the form and either updates it (lblInvoiceID has text) or inserts
		/// it, and then always writes the Sent status. A save also runs from btnSaveDetail_Click
		/// and btnDeleteSelected_Click so stored totals follow the lines; those two skip
		/// IsValidInvoice.
		/// </summary>
		void SaveInvoiceHeader()
			{
			var invoiceInfo = new BillMgrInvoiceInfo();
			invoiceInfo.InvoiceNo = txtInvoiceNo.Text;
			// Convert.ToDateTime throws on empty or unparseable date text.
			invoiceInfo.InvoiceDate = Convert.ToDateTime(txtInvoiceDate.Value);
			// Convert.ToInt32 throws on text that is not a number, so a numeric customer ID is
			// needed before the TryParse below is reached.
			invoiceInfo.CustomerID = Convert.ToInt32(lstCustomersID.Value);
			int customerId = 0;
			int.TryParse(lstCustomersID.Value, out customerId);
			invoiceInfo.CustomerID = customerId;
			invoiceInfo.PayType = ddlPayType.SelectedValue;
			invoiceInfo.Terms = ddlTerms.SelectedValue;
			// An empty due date throws here; IsValidInvoice checks for one first, and
			// ddlTerms_SelectedIndexChanged or BindInvoice fills it.
			invoiceInfo.DueDate = Convert.ToDateTime(lblDueDate.Text);
			invoiceInfo.Notes = txtNotes.Text;
			invoiceInfo.InvoiceType = ddlInvoiceType.SelectedValue;
			invoiceInfo.RecurInterval = ddlRecurInterval.SelectedValue;
			invoiceInfo.TotalOccurences = txtTotalOccurs.Text;
			// ListControl.Text returns the selected value, so this is the same as SelectedValue.
			invoiceInfo.PayStatus = ddlPayStatus.Text;
			invoiceInfo.PortalId = PortalId;
			// Both new and updated headers are written as unapproved, with 1900-01-01 as the empty
			// date, the same sentinel this file compares against elsewhere.
			invoiceInfo.Approved = 0;
			invoiceInfo.DateApproved = new DateTime(1900, 01, 01);

			// An empty field leaves that total at its default of 0 in the record.
			if (!String.IsNullOrEmpty(lblSubTotal.Text) && lblSubTotal.Text != string.Empty)
				{
				invoiceInfo.SubTotal = Convert.ToDecimal(lblSubTotal.Text);
				}

			if (!String.IsNullOrEmpty(txtShipTotal.Text) && txtShipTotal.Text != string.Empty)
				{
				invoiceInfo.ShippingTotal = Convert.ToDecimal(txtShipTotal.Text);
				}

			if (!String.IsNullOrEmpty(lblTax.Text) && lblTax.Text != string.Empty)
				{
				invoiceInfo.TaxTotal = Convert.ToDecimal(lblTax.Text);
				}

			if (!String.IsNullOrEmpty(txtDiscount.Text) && txtDiscount.Text != string.Empty)
				{
				invoiceInfo.Discount = Convert.ToDecimal(txtDiscount.Text);
				}

			// grand total
			invoiceInfo.GrandTotal = invoiceInfo.SubTotal + invoiceInfo.ShippingTotal + invoiceInfo.TaxTotal - invoiceInfo.Discount;
			// The grand total here is recomputed from the four parsed fields and is not clamped at
			// zero the way CalculateTotal clamps it. Example: 10.00 + 5.00 + 0.80 − 2.00 = 13.80.
			lblGrandTotal.Text = string.Format("{0:c}", invoiceInfo.GrandTotal);
			// Like CalculateTotal, this needs hdPaymentCredit to hold a number.
			var balance = Math.Round(invoiceInfo.GrandTotal - decimal.Parse(hdPaymentCredit.Text), 2);
			lblBalance.Text = balance.ToString("C", GetMyCurrency());

			// A non-empty lblInvoiceID means the invoice already exists, which BindInvoice or an
			// earlier insert arranged.
			if (!String.IsNullOrEmpty(lblInvoiceID.Text) && lblInvoiceID.Text != string.Empty)
				{
				invoiceInfo.InvoiceID = Convert.ToInt32(lblInvoiceID.Text);

				ic.BillMgrUpdateInvoice(invoiceInfo);
				}
			else
				{
				///increment next order # on merchant config 
				var mymerch = mc.BillMgrListMerchant(PortalId);
				// The seed is advanced and saved before the insert, so the next new invoice gets a
				// higher number even if the insert below throws.
				mymerch.InvoiceSeed = mymerch.InvoiceSeed + 1;
				mc.BillMgrUpdateMerchant(mymerch);

				invoiceInfo.DateCreated = DateTime.Now;

				///get next value (OrderID) and then insert invoice header record
				int newInvoiceID = ic.BillMgrAddInvoice(invoiceInfo);

				// Storing the new ID in the label and the session makes later saves take the
				// update path, and lets BindInvoiceDetails list this invoice's lines.
				lblInvoiceID.Text = Convert.ToString(newInvoiceID);
				Session["sInvoiceID"] = newInvoiceID;
				BindInvoiceDetails(GetIntegrationType());
				}

			// Runs for both paths. ddlSent.SelectedItem is null when the list has no items.
			invoiceInfo.InvoiceID = Convert.ToInt32(lblInvoiceID.Text);
			invoiceInfo.Sent = ddlSent.SelectedItem.Value;
			ic.BillMgrUpdateSentStatus(invoiceInfo);

			lblMsg.Visible = true;
			lblMsg.Text = "Saved successfully";
			lblMsg.CssClass = "dnnFormMessage dnnFormSuccess";
			lblGridMsg.Visible = false;
			// From here on the invoice exists, so emailing and printing are allowed.
			btnEmailInvoice.Enabled = true;
			btnPrintInvoice.Enabled = true;
			}

		/// <summary>
		/// Runs every check so each failing field is considered, but lblMsg keeps only the last
		/// failure. With both number and customer missing, the user sees "Please select customer".
		/// </summary>
		bool IsValidInvoice()
			{
			var valid = true;

			//-invoice no, terms, customer
			if (string.IsNullOrEmpty(lblDueDate.Text))
				{
				lblMsg.Visible = true;
				lblMsg.Text = "Please select billing terms";
				lblMsg.CssClass = "dnnFormMessage dnnFormWarning";
				valid = false;
				}

			if (string.IsNullOrEmpty(txtInvoiceNo.Text))
				{
				lblMsg.Visible = true;
				lblMsg.Text = "Please enter an invoice number";
				lblMsg.CssClass = "dnnFormMessage dnnFormWarning";
				valid = false;
				}

			// The customer is taken as chosen as soon as the hidden ID holds any text;
			// SaveInvoiceHeader then needs that text to be numeric.
			if (lstCustomersID.Value.ToString().Length < 1)
				{
				lblMsg.Visible = true;
				lblMsg.Text = "Please select customer";
				lblMsg.CssClass = "dnnFormMessage dnnFormWarning";
				valid = false;
				}

			return valid;
			}

		/// <summary>
		/// Sends the rendered invoice twice, to the customer and to the merchant, and then marks
		/// the invoice as sent. Sent is set to Yes after both calls return, without looking at what
		/// they return. lblInvoiceID must hold a saved ID.
		/// </summary>
		protected void btnEmailInvoice_Click(object sender, EventArgs e)
			{
			///set email variables from server & send it
			var smtpserver = Host.SMTPServer;
			var smtpUsername = Host.SMTPUsername;
			var smtpPass = Host.SMTPPassword;
			var smtpAuth = Host.SMTPAuthentication;

			// Uses the merchant SMTP settings from the DNN host configuration read just above.
			var subject = "Invoice from " + lblCompanyName.Text;
			var messageBody = GetEmailInvoiceDetails();

			Mail.SendMail(lblCompanyEmail.Text, lblCustEmail.Text, "", subject, messageBody, "", "html", smtpserver, smtpAuth, smtpUsername, smtpPass);
			Mail.SendMail(lblCompanyEmail.Text, lblCompanyEmail.Text, "", subject, messageBody, "", "html", smtpserver, smtpAuth, smtpUsername, smtpPass);

			/// set the sent status of the invoice
			var invinfo = new BillMgrInvoiceInfo();
			// Only the ID and Sent are filled in; BillMgrUpdateSentStatus is also how
			// SaveInvoiceHeader records the dropdown value.
			invinfo.InvoiceID = Convert.ToInt32(lblInvoiceID.Text);
			invinfo.Sent = "Yes";
			ic.BillMgrUpdateSentStatus(invinfo);
			ddlSent.SelectedValue = "Yes";
			lblMsg.Visible = true;
			lblMsg.Text = "Email Sent Successfully";
			}

		/// <summary>
		/// Renders the invoice email from an HTML template by replacing bracketed tokens with
		/// HTML-encoded form values, then builds the item table from the stored lines. Tokens must
		/// match the template exactly as spelled here, including [CUSTMEAIL].
		/// </summary>
		string GetEmailInvoiceDetails()
			{
			// File.ReadAllText throws when the template is missing from that path.
			string MyInvoice = File.ReadAllText(Server.MapPath("~/DesktopModules/BelvoRa/Templates/Email/InvoiceTemplate.htm"));

			// An absolute http URL to the logo is built from the request host and portal ID, so
			// the mail client can load it outside the site.
			string strImageUrl = "http://" + Request.Url.Host + "/portals/" + PortalId + "/ValvilioInvoice/Images/" + Convert.ToString(lblLogoEmail.Text);
			MyInvoice = MyInvoice.Replace("[LOGO]", "<img src=\"" + Server.HtmlEncode(strImageUrl) + " \" />");
			MyInvoice = MyInvoice.Replace("[MERCHNAME]", Server.HtmlEncode(lblCompanyName.Text));
			MyInvoice = MyInvoice.Replace("[MERCHADDRESS]", Server.HtmlEncode(lblCompanyAddress.Text));
			MyInvoice = MyInvoice.Replace("[MERCHCITYSTATEZIP]", Server.HtmlEncode(lblCompanyCity.Text + " " + lblCompanyState.Text + " " + lblCompanyZip.Text));
			MyInvoice = MyInvoice.Replace("[MERCHPHONE]", Server.HtmlEncode(lblCompanyPhone.Text));
			MyInvoice = MyInvoice.Replace("[MERCHEMAIL]", Server.HtmlEncode(lblCompanyEmail.Text));

			MyInvoice = MyInvoice.Replace("[CUSTNAME]", Server.HtmlEncode(lblCustName.Text));
			MyInvoice = MyInvoice.Replace("[CUSTADDRESS1]", Server.HtmlEncode(lblCustAddress.Text));
			MyInvoice = MyInvoice.Replace("[CUSTCITYSTATEZIP]", Server.HtmlEncode(lblCustCity.Text + " " + lblCustState.Text + " " + lblCustZip.Text));
			MyInvoice = MyInvoice.Replace("[CUSTPHONE]", Server.HtmlEncode(lblCustPhone.Text));
			MyInvoice = MyInvoice.Replace("[CUSTMEAIL]", Server.HtmlEncode(lblCustEmail.Text));

			MyInvoice = MyInvoice.Replace("[INVOICEDATE]", Server.HtmlEncode(txtInvoiceDate.Value));
			MyInvoice = MyInvoice.Replace("[INVOICENO]", Server.HtmlEncode(txtInvoiceNo.Text));

			// Uses the visible text of the terms, not its value.
			MyInvoice = MyInvoice.Replace("[TERMS]", Server.HtmlEncode(ddlTerms.SelectedItem.Text));

			MyInvoice = MyInvoice.Replace("[SUBTOTAL]", Server.HtmlEncode(lblSubTotal.Text));
			// The argument is a string, so the c specifier has no effect and the discount appears
			// exactly as typed, for example 2.00 with no currency symbol; shipping below behaves
			// the same way.
			MyInvoice = MyInvoice.Replace("[DISCOUNT]", Server.HtmlEncode(string.Format("{0:c}", txtDiscount.Text)));
			MyInvoice = MyInvoice.Replace("[TAX]", Server.HtmlEncode(lblTax.Text));
			MyInvoice = MyInvoice.Replace("[SHIPPING]", Server.HtmlEncode(string.Format("{0:c}", txtShipTotal.Text)));
			MyInvoice = MyInvoice.Replace("[TOTAL]", Server.HtmlEncode(lblGrandTotal.Text));

			// The [PAYURL] token is replaced only when there is an invoice number; otherwise it
			// stays in the output.
			if (!String.IsNullOrEmpty(txtInvoiceNo.Text))
				{
				// The invoice number is URL-escaped inside the query string, and then the whole
				// href is HTML-encoded for the attribute.
				string myPayLink = "<a href=\"" + Server.HtmlEncode(hdPayURL.Value + "?InvoiceNo=" + Uri.EscapeDataString(txtInvoiceNo.Text.Trim())) + "\">" + Localization.GetString("InvoiceLink.Text", LocalResourceFile) + "</a>";
				MyInvoice = MyInvoice.Replace("[PAYURL]", myPayLink);
				}

			/// Build Header
			string MyHeader = "";
			// Fixed column headers that fill the [INVOICEHEADER] token; the rows below follow the
			// same column order.
			MyHeader += "<td style=\"border-width:1px; border-style:solid; border-spacing:0px; border-collapse:collapse; width: 450px;\"><b>Item</b></td>";
			MyHeader += "<td style=\"border-width:1px; border-style:solid; border-spacing:0px; border-collapse:collapse; width: 85px; text-align: middle; \"><b>Price($)</b></td>";
			MyHeader += "<td style=\"border-width:1px; border-style:solid; border-spacing:0px; border-collapse:collapse; width: 85px; text-align: middle;\"><b>Quantity</b></td>";
			MyHeader += "<td style=\"border-width:1px; border-style:solid; border-spacing:0px; border-collapse:collapse; width: 85px; text-align: middle;\"><b>Line Total</b></td>";

			MyInvoice = MyInvoice.Replace("[INVOICEHEADER]", MyHeader);

			/// Build Invoice Details
			var MyRows = "";
			// This also updates the integrationType field.
			integrationType = GetIntegrationType();
			var dsOrderDetail = ic.BillMgrListInvoiceDetail(Convert.ToInt32(lblInvoiceID.Text), integrationType);

			// Lines come from the database, not the grid, so every page of the grid is included.
			foreach (DataRow row in dsOrderDetail.Tables[0].Rows)
				{
				MyRows += "<tr style=\"border-width:1px; border-color: #666666; padding: 5px; border-style: solid; background-color: #ffffff;\">";

				// A line with a product shows the product description and then the extra text; a
				// line with product 0 shows only its extra text.
				if (Convert.ToInt32(row["ProductID"]) > 0)
					{
					MyRows += "<td style=\"border-width:1px; border-style:solid; border-spacing:0px;\">" + Server.HtmlEncode(Convert.ToString(row["Description"])) +
						"<br>" + Server.HtmlEncode(Convert.ToString(row["AdditionalInfo"])) + "</td>";
					}
				else
					{
					MyRows += "<td style=\"border-width:1px; border-style:solid; border-spacing:0px;\">" + Server.HtmlEncode(Convert.ToString(row["AdditionalInfo"])) + "</td>";
					}

				// Price and line total go through ToString and Convert.ToDecimal, so they are
				// formatted as currency under the current culture; quantity is shown as stored.
				MyRows += "<td style=\"align=right; border-width:1px; border-style:solid; border-spacing:0px; text-align: right;\">" +
							string.Format("{0:c}", Convert.ToDecimal(row["Price"].ToString())) + "</td>";

				MyRows += "<td style=\"align=center; border-width:1px; border-style:solid; border-spacing:0px; text-align: right;\">" + Server.HtmlEncode(Convert.ToString(row["Quantity"])) +
							"</td>";

				MyRows += "<td style=\"align=right; border-width:1px; border-style:solid; border-spacing:0px; text-align: right;\">" +
				string.Format("{0:c}", Convert.ToDecimal(row["ItemTotal"].ToString())) + "</td>";

				MyRows += "</tr>";
				}

			MyInvoice = MyInvoice.Replace("[INVOICEDETAILS]", MyRows);
			MyRows = string.Empty;
			return MyInvoice;
			}

		/// <summary>
		/// "OneTime" shows the single-date row and the Invoice Date label; every other value shows
		/// the recurring rows and relabels the date as the start date.
		/// </summary>
		protected void ddlInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
			{
			///Handle bind for recurring or onetime values
			if (ddlInvoiceType.SelectedValue == "OneTime")
				{
				trRecurringBilling1.Visible = trRecurringBilling2.Visible = trRecur3.Visible = false;
				trOneBilling2.Visible = true;
				lblInvoiceDateLabel.Text = "Invoice Date:";
				}
			else
				{
				trRecurringBilling1.Visible = trRecurringBilling2.Visible = trRecur3.Visible = true;
				trOneBilling2.Visible = false;
				lblInvoiceDateLabel.Text = "Start Date:";
				}
			}

		/// <summary>
		/// Sets the due date from the invoice date according to the chosen terms. Example: an
		/// invoice date of the 1st with Net30 gives the 31st of a 30-day month plus one day less,
		/// that is invoice date plus 30 days. A value not listed leaves the due date as it was.
		/// </summary>
		protected void ddlTerms_SelectedIndexChanged(object sender, EventArgs e)
			{
			///Handle bind for due date
			switch (ddlTerms.SelectedItem.Value)
				{
				// Both choices copy the date text as entered, without parsing it.
				case "Receipt":
				case "DateSpecified":
					lblDueDate.Text = txtInvoiceDate.Value;
					break;

				// The Net cases parse the invoice date with Convert.ToDateTime, which throws on an
				// empty box.
				case "Net10":
					lblDueDate.Text = Convert.ToDateTime(txtInvoiceDate.Value).AddDays(10).ToShortDateString();
					break;

				case "Net15":
					lblDueDate.Text = Convert.ToDateTime(txtInvoiceDate.Value).AddDays(15).ToShortDateString();
					break;

				case "Net30":
					lblDueDate.Text = Convert.ToDateTime(txtInvoiceDate.Value).AddDays(30).ToShortDateString();
					break;

				case "Net45":
					lblDueDate.Text = Convert.ToDateTime(txtInvoiceDate.Value).AddDays(45).ToShortDateString();
					break;

				case "Net60":
					lblDueDate.Text = Convert.ToDateTime(txtInvoiceDate.Value).AddDays(60).ToShortDateString();
					break;
				}
			}

		/// <summary>
		/// Save the selected ORDER DETAIL LINE into the database.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnSaveDetail_Click(object sender, EventArgs e)
			{
			// Saves one line from the editor: it inserts when lblODID is "0" and updates
			// otherwise, creating the header first if there is none yet, and then saves the header
			// again with totals recomputed from the database.
			lblGridMsg.Visible = false;

			var detailinfo = new BillMgrInvoiceDetailInfo();

			// With no session invoice the line starts without a parent, which triggers the header
			// insert below.
			if (Session["sInvoiceID"] != null)
				{
				detailinfo.InvoiceID = Convert.ToInt32(lblInvoiceID.Text);
				}
			else
				{
				detailinfo.InvoiceID = 0;
				}

			// ClearPopupBoxes selects "0", which is what a line with no employee is saved with.
			detailinfo.EmployeeID = Convert.ToInt32(ddlEmployee.SelectedValue);

			if (!string.IsNullOrEmpty(txtDetailDate.Value))
				{
				detailinfo.DetailDate = Convert.ToDateTime(txtDetailDate.Value);
				}
			else
				{
				detailinfo.DetailDate = DateTime.Now;
				}

			// Product 0 is the "-Select-" row, so a line can be free text only;
			// GetEmailInvoiceDetails renders such lines from AdditionalInfo alone.
			detailinfo.ProductID = Convert.ToInt32(ddlProduct.SelectedValue);
			detailinfo.AdditionalInfo = txtProductDesc.Text;
			// Convert.ToDecimal throws on empty or non-numeric unit cost or quantity text.
			detailinfo.Price = Convert.ToDecimal(txtUnitCost.Text);

			detailinfo.Units = ddlUnits.SelectedValue;
			detailinfo.Quantity = Convert.ToDecimal(txtQty.Text);
			detailinfo.Taxable = chkTaxable.Checked;
			detailinfo.Fulfilled = chkFulfilled.Checked;
			detailinfo.Paid = chkPaid.Checked;

			///new calcs for this line
			detailinfo.ItemTotal = (detailinfo.Price * detailinfo.Quantity);

			// btnShowAddDetail_Click sets "0" for a new line, and btnEditDetail_Click sets the
			// detail ID for an edit.
			if (lblODID.Text == "0")
				{
				// SaveInvoiceHeader inserts the header and writes the new ID into lblInvoiceID and
				// the session, and that ID is read back here for the line.
				if (detailinfo.InvoiceID == 0)
					{
					///insert invoice header record
					SaveInvoiceHeader();
					detailinfo.InvoiceID = Convert.ToInt32(lblInvoiceID.Text);
					}

				ic.BillMgrAddInvoiceDetail(detailinfo);
				}
			else
				{
				// Updating keeps the line's ID from the editor; the parent is the current invoice.
				detailinfo.InvoiceDetailID = Convert.ToInt32(lblODID.Text);
				ic.BillMgrUpdateInvoiceDetail(detailinfo);
				}

			///recalculate totals based on changes made
			var runningSubTotal = Convert.ToDecimal(lblSubTotal.Text) + detailinfo.ItemTotal;
			// Line total is price times quantity, for example 12.50 × 2 = 25.00. That amount is
			// added to the shown subtotal, and for a taxable line the tax is recomputed on the
			// whole new subtotal.
			lblSubTotal.Text = string.Format("{0:f2}", runningSubTotal);

			var runningTaxTotal = Convert.ToDecimal(lblTax.Text);

			if (detailinfo.Taxable == true)
				{
				runningTaxTotal = ((Convert.ToDecimal(Session["Tax"]) / 100) * runningSubTotal);
				lblTax.Text = string.Format("{0:f2}", runningTaxTotal);
				}

			if (!String.IsNullOrEmpty(txtShipTotal.Text) && txtShipTotal.Text != string.Empty && txtShipTotal.Text != null)
				{
				var shippingTotal = Convert.ToDecimal(txtShipTotal.Text);
				}

			if (!String.IsNullOrEmpty(txtDiscount.Text) && txtDiscount.Text != string.Empty && txtDiscount.Text != null)
				{
				var discountTotal = Convert.ToDecimal(txtDiscount.Text);
				}

			// The rebind recomputes subtotal and tax from the stored lines, this one included, so
			// the header saved next reflects the database and not the running figures above.
			BindInvoiceDetails(integrationType);

			///save new header totals
			SaveInvoiceHeader();
			lblGridMsg.Text = "Saved successfully";
			lblGridMsg.CssClass = "dnnFormMessage dnnFormSuccess";
			lblGridMsg.Visible = true;
			lblMsg.Visible = false;
			mvMain.SetActiveView(viewDetailGrid);
			}

		///Get price, units and tax for product selected based on the portal config
		protected void ddlProduct_SelectedIndexChanged(object sender, EventArgs e)
			{
			// Fills price, units and taxable flag from the chosen product, looked up for the
			// current integration type.
			integrationType = GetIntegrationType();
			var myProduct = new BillMgrProductInfo();
			myProduct = pc.BillMgrGetProduct(Convert.ToInt32(((DropDownList)sender).SelectedValue), integrationType);
			// Rounded to two places with banker's rounding, so 12.345 becomes 12.34.
			txtUnitCost.Text = Math.Round(Convert.ToDecimal(myProduct.Price), 2).ToString();
			// The product's units must be one of the ddlUnits values for SelectedValue to accept
			// it.
			ddlUnits.SelectedValue = myProduct.Units;
			chkTaxable.Checked = myProduct.Taxable;
			}

		/// <summary>
		/// ordr detail add button pressed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnShowAddDetail_Click(object sender, EventArgs e)
			{
			///clear out fields and init form
			///set edit div to visible

			if (!IsValidInvoice())
				{
				// A line cannot be started until the header has terms, a number and a customer,
				// since saving the line may insert the header.
				return;
				}

			lblMsg.Visible = false;

			ClearPopupBoxes();
			lblODTitle.Text = "Add Invoice Detail";
			// "0" tells btnSaveDetail_Click to insert rather than update.
			lblODID.Text = "0";
			mvMain.SetActiveView(viewDetailEdit);
			}

		/// <summary>
		/// Cancel editing the selected LINE DETAIL. Go back to the draw edit view.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnCancelDetail_Click(object sender, EventArgs e)
			{
			///set edit div to !visible
			mvMain.SetActiveView(viewDetailGrid);
			}

		/// <summary>
		/// Edit button clicked in the Order Detail grid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void btnEditDetail_Click(object sender, EventArgs e)
			{
			// The clicked button's naming container is its grid row, so this finds that row's own
			// lblODID label and not the page-level one.
			Label myInvoiceDetailLabel = (Label)((GridViewRow)((ImageButton)sender).NamingContainer).FindControl("lblODID");
			var ODID = Convert.ToInt32(myInvoiceDetailLabel.Text);

			// Nothing happens when the line no longer exists.
			var detailinfo = ic.BillMgrGetInvoiceDetail(ODID);

			if (detailinfo == null)
				{
				return;
				}

			///Set viewstate item to on to page
			lblODID.Text = detailinfo.InvoiceDetailID.ToString();

			///clear out fields and bind drops - set to lblStoreID
			if (detailinfo.DetailDate > new DateTime(1900, 01, 01))
				{
				// Dates at or before 1900-01-01 count as empty and leave the box as it was.
				txtDetailDate.Value = detailinfo.DetailDate.ToShortDateString();
				}

			// Employee 0 leaves the dropdown on its current choice.
			if (detailinfo.EmployeeID > 0)
				{
				ddlEmployee.SelectedValue = detailinfo.EmployeeID.ToString();
				}

			// SelectedValue requires the stored product and units to be in their lists.
			ddlProduct.SelectedValue = detailinfo.ProductID.ToString();
			txtProductDesc.Text = detailinfo.AdditionalInfo;
			txtUnitCost.Text = detailinfo.Price.ToString("F2");
			ddlUnits.SelectedValue = detailinfo.Units;
			txtQty.Text = detailinfo.Quantity.ToString();
			chkTaxable.Checked = detailinfo.Taxable;
			chkFulfilled.Checked = detailinfo.Fulfilled;
			chkPaid.Checked = detailinfo.Paid;

			lblODTitle.Text = "Edit Invoice Detail";
			///set edit div to visible
			mvMain.SetActiveView(viewDetailEdit);
			}

		/// <summary>
		/// grid view paging event used for the order detail grid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void dgOrderDetail_PageIndexChanging(object sender, GridViewPageEventArgs e)
			{
			lblMsg.Visible = false;
			// GridView does not rebind on its own when paging, so the data is reloaded for the new
			// page.
			dgOrderDetail.PageIndex = e.NewPageIndex;
			integrationType = GetIntegrationType();
			BindInvoiceDetails(integrationType);
			}

		/// <summary>
		/// Returns the result set of products based on the mode of module.
		/// </summary>
		/// <returns>Result Set</returns>
		public DataSet GetProducts()
			{
			// Chooses the product source by integration type and puts a "-Select-" row with
			// product ID 0 at the top. The setting must be one of the three names in the switch,
			// or ds stays null and reading its tables fails.
			DataSet ds = null;

			switch (GetIntegrationType())
				{
				case "SelsaVan":
					ds = pc.BillMgrListProductCart(PortalId);
					break;

				case "ValvilioRegPro":
					ds = pc.BillMgrListProductReg(PortalId);
					break;

				case "Standalone":
					ds = pc.BillMgrListProduct(PortalId);
					break;
				}

			// The placeholder row is added only to the in-memory table, not to the database.
			var dt = ds.Tables[0];
			DataRow row = dt.NewRow();
			row["description"] = "-Select-";
			row["productid"] = "0";
			dt.Rows.InsertAt(row, 0);
			return ds;
			}

		void BindEmployeeDD()
			{
			// Text and value come from the EmployeeName and EmployeeID columns.
			ddlEmployee.DataSource = rc.ListEmployeeDD(PortalId);
			ddlEmployee.DataTextField = "EmployeeName";
			ddlEmployee.DataValueField = "EmployeeID";
			ddlEmployee.DataBind();
			}

		protected void btnDeleteSelected_Click(object sender, EventArgs e)
			{
			// Deletes each checked line on the current grid page. strKeys only holds the last
			// deleted ID and serves as the flag for whether anything was deleted.
			var strKeys = "";

			foreach (GridViewRow row in dgOrderDetail.Rows)
				{
				if (((CheckBox)row.FindControl("chkSelect")).Checked == true)
					{
					strKeys = ((Label)row.FindControl("lblODID")).Text;
					ic.BillMgrDeleteInvoiceDetail(Convert.ToInt32(strKeys));
					}
				}

			if (strKeys == "")
				{
				lblGridMsg.Text = "Please select item(s)";
				lblGridMsg.CssClass = "dnnFormMessage dnnFormValidationSummary";
				}
			else
				{
				// Rebinding recomputes totals from the remaining lines, and SaveInvoiceHeader then
				// stores them.
				BindInvoiceDetails(GetIntegrationType());
				SaveInvoiceHeader();
				lblMsg.Visible = false;
				lblGridMsg.Text = "Deleted successfully";
				lblGridMsg.CssClass = "dnnFormMessage dnnFormSuccess";
				}

			lblGridMsg.Visible = true;
			}

		protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
			{
			// Toggles only the rows on the page being shown.
			var chkAll = ((CheckBox)dgOrderDetail.HeaderRow.FindControl("chkSelectAll"));

			if (chkAll.Checked == true)
				{
				foreach (GridViewRow grvrow in dgOrderDetail.Rows)
					{
					((CheckBox)grvrow.FindControl("chkSelect")).Checked = true;
					}
				}
			else
				{
				foreach (GridViewRow grvrow in dgOrderDetail.Rows)
					{
					((CheckBox)grvrow.FindControl("chkSelect")).Checked = false;
					}
				}
			}

		protected void btnExportDetail_Click(object sender, EventArgs e)
			{
			///Create CSV File header
			string myCSVHeader = "";
			// Builds a CSV of every stored line, not just the grid page, and sends it as a file
			// download. Each header cell, including the last, ends with a comma.
			string myCSVBody = "";

			myCSVHeader += "\"Date\",";
			myCSVHeader += "\"Name\",";
			myCSVHeader += "\"Item\",";
			myCSVHeader += "\"Description\",";
			myCSVHeader += "\"Price\",";
			myCSVHeader += "\"Units\",";
			myCSVHeader += "\"Quantity\",";
			myCSVHeader += "\"Taxable\",";
			myCSVHeader += "\"Fulfilled\",";
			myCSVHeader += "\"Paid\",";
			myCSVHeader += "\"LineTotal\",";
			// Each record ends with Environment.NewLine, so the file uses CRLF line breaks on
			// Windows.
			myCSVHeader += Environment.NewLine;

			///Create CSV File body
			var dsOrderDetail = ic.BillMgrListInvoiceDetail(Convert.ToInt32(lblInvoiceID.Text), GetIntegrationType());

			// Needs a saved invoice ID in lblInvoiceID, or Convert.ToInt32 throws.
			foreach (DataRow row in dsOrderDetail.Tables[0].Rows)
				{
				// A line with no date is exported with today's date.
				if (row["DetailDate"] != DBNull.Value)
					{
					myCSVBody += Convert.ToDateTime(row["DetailDate"]).ToShortDateString().ToCsvComma();
					}
				else
					{
					myCSVBody += DateTime.Now.ToShortDateString().ToCsvComma();
					}

				myCSVBody += row["EmployeeName"].ToString().ToCsvComma();
				myCSVBody += row["Description"].ToString().ToCsvComma();
				myCSVBody += row["AdditionalInfo"].ToString().ToCsvComma();
				myCSVBody += row["Price"].ToString().ToCsvComma();
				myCSVBody += row["Units"].ToString().ToCsvComma();
				myCSVBody += row["Quantity"].ToString().ToCsvComma();
				myCSVBody += row["Taxable"].ToString().ToCsvComma();
				myCSVBody += row["Fulfilled"].ToString().ToCsvComma();
				myCSVBody += row["Paid"].ToString().ToCsvComma();
				myCSVBody += row["ItemTotal"].ToString().ToCsvComma();
				myCSVBody += Environment.NewLine;
				}

			// An empty body means the invoice has no lines, and an alert is shown instead of a
			// download.
			if (myCSVBody != "")
				{
				Response.Clear();
				Response.Buffer = true;
				// The file name carries today's date in MMddyyyy form.
				Response.AddHeader("content-disposition", "attachment;filename=Upload_" + DateTime.Today.ToString("MMddyyyy") + ".csv");
				Response.ContentType = "application/vnd.ms-excel";
				// Encoding.Default is the system's ANSI code page on .NET Framework.
				Response.ContentEncoding = Encoding.Default;

				/// Replace non-breaking spaces with blanks.
				char chrBlank = ' ';
				// Character 160 is the non-breaking space; only the body is cleaned, since the
				// header is fixed text.
				const char chrAscii = (char)160;
				string mystring = myCSVBody.Replace(chrAscii, chrBlank);
				Response.Write(myCSVHeader + mystring);
				// Response.End stops the rest of the page lifecycle, so only the CSV reaches the
				// browser.
				Response.End();
				}
			else
				{
				// The script runs once in the browser after the page loads.
				var sbscript = new StringBuilder();
				sbscript.Append("<script language='javascript'>");
				sbscript.Append("alert('Please select records to export')");
				sbscript.Append("</script>");
				Page.ClientScript.RegisterStartupScript(GetType(), "something", sbscript.ToString());
				}
			}

		///** Begin of Payment Tab Methods **/

		public void BindGridPayment()
			{
			// Payments are matched on the invoice number, not the invoice ID.
			grdPayment.DataSource = rc.BillMgrListPayHistByInvNo(txtInvoiceNo.Text, GetIntegrationType());

			grdPayment.DataBind();

			// As with the line grid, Rows counts only the page being shown.
			if (grdPayment.Rows.Count == 0)
				{
				lblPaymentTab.Text = "Payments (0)";
				btnDeleteSelectedPayment.Visible = false;
				}
			else
				{
				lblPaymentTab.Text = "Payments (" + grdPayment.Rows.Count + ")";
				btnDeleteSelectedPayment.Visible = true;
				}
			}

		/// <summary>
		/// Shows the bank account, routing and description rows.
		/// </summary>
		void ShowACHFields()
			{
			trACHAccountNumber.Visible = true;
			trACHRountingNumber.Visible = true;
			trACHDescription.Visible = true;
			}

		void HideACHFields()
			{
			trACHAccountNumber.Visible = false;
			trACHRountingNumber.Visible = false;
			trACHDescription.Visible = false;
			}

		/// <summary>
		/// Shows the card number, expiry and security code rows.
		/// </summary>
		void ShowCreditCardFields()
			{
			trCreditCardNumber.Visible = true;
			trExpirationDate.Visible = true;
			trSecurityCode.Visible = true;
			}

		/// <summary>
		/// Besides hiding the card rows, this disables the account and security code validators so
		/// hidden inputs cannot block the page.
		/// </summary>
		void HideCreditCardFields()
			{
			trCreditCardNumber.Visible = false;
			trExpirationDate.Visible = false;
			trSecurityCode.Visible = false;
			rfvAccountNo.Enabled = false;
			cvSecurityCode.Enabled = false;
			}

		/// <summary>
		/// Opens a saved payment in the payment form. Storing its ID in hdPayHistID makes
		/// btnAddPayment_Click update it instead of inserting a new one.
		/// </summary>
		protected void btnEditPayment_Click(object sender, EventArgs e)
			{
			// As in btnEditDetail_Click, the naming container gives the row of the clicked button.
			Label myLabel = (Label)((GridViewRow)((ImageButton)sender).NamingContainer).FindControl("lblPayHistID");
			var payHistID = Convert.ToInt32(myLabel.Text);
			hdPayHistID.Value = payHistID.ToString();

			///Reset our alert defaults for the display box.
			trPayMessage.Visible = false;
			lblPayMessage.Visible = false;

			// The result is used without a null check, so the payment is expected to exist.
			var payhist = rc.BillMgrGetPaymentHistory(payHistID, GetIntegrationType());

			// Populate Transaction Information
			if (payhist.PayDate > new DateTime(1900, 01, 01))
				{
				// PayDate and ClearDate at or before 1900-01-01 count as empty and leave their
				// boxes unchanged.
				txtPayDate.Value = payhist.PayDate.ToShortDateString();
				}

			if (payhist.ClearDate > new DateTime(1900, 01, 01))
				{
				txtClearDate.Value = payhist.ClearDate.ToShortDateString();
				}

			txtAmount.Text = payhist.Amount.ToString("F2");
			txtPayName.Text = payhist.BillingName;
			txtPayAddress.Text = payhist.BillingAddress;
			txtPayCity.Text = payhist.BillingCity;

			// The country is selected first, because BindPayState builds the state list for
			// whichever country is selected.
			ddlPayCountry.ClearSelection();
			if (ddlPayCountry.Items.FindByValue(payhist.BillingCountry) != null)
				{
				ddlPayCountry.Items.FindByValue(payhist.BillingCountry).Selected = true;
				}

			// SetYear fills the expiry year list, which must be in place before the card's year is
			// selected below.
			BindPayState();
			SetYear();

			ddlPayState.ClearSelection();
			if (ddlPayState.Items.FindByValue(payhist.BillingState) != null)
				{
				ddlPayState.Items.FindByValue(payhist.BillingState).Selected = true;
				}

			// The text box gets the state too, so it shows whether the list or the box is visible
			// for that country.
			txtPayState.Text = payhist.BillingState;
			txtPayZip.Text = payhist.BillingZip;

			ddlPaymentMethod.ClearSelection();
			if (ddlPaymentMethod.Items.FindByValue(payhist.PayType) != null)
				{
				ddlPaymentMethod.Items.FindByValue(payhist.PayType).Selected = true;
				}

			// This resets ddlTransType's items, so the saved transaction type is selected only
			// afterwards.
			SetDisplayForPaymentType(payhist.PayType);

			// Picks where the decrypted account number goes; the bank and check methods also put
			// the routing number, kept in ExpRoute, into its box.
			switch (payhist.PayType)
				{
				case "CreditCard":
					txtAccountNumber.Text = gwHelper.DecryptMyData(payhist.AcctNo);

					// Card expiry is stored as MMYY: "0927" gives month "09" and year "27",
					// matching the two-digit year values from SetYear.
					if (payhist.ExpRoute.Length > 3)
						{
						ddlExpireMonth.SelectedValue = payhist.ExpRoute.Substring(0, 2);
						ddlExpireYear.SelectedValue = payhist.ExpRoute.Substring(2, 2);
						}

					break;

				case "ACHChecking":
				case "ACHSavings":
				case "Check":
				case "Checking":
				case "CheckWithAccount":
				case "InternetBanking":
					txtACHAccountNumber.Text = gwHelper.DecryptMyData(payhist.AcctNo);
					txtRoutingNo.Text = payhist.ExpRoute;
					break;

				case "PO":
					txtAccountNumber.Text = gwHelper.DecryptMyData(payhist.AcctNo);
					break;

				case "Cash":
				case "COD":
				case "Telephone":
				// Cash, COD, Telephone and unknown methods all use the card number box.
				default:
					txtAccountNumber.Text = gwHelper.DecryptMyData(payhist.AcctNo);
					break;
				}

			// An empty stored type keeps the first item of the freshly built list.
			if (!string.IsNullOrEmpty(payhist.TransType))
				{
				ddlTransType.SelectedValue = payhist.TransType;
				}

			txtTransID.Text = payhist.TransID;
			txtAuthCode.Text = payhist.AuthCode;
			txtPayMsg.Text = payhist.Notes;
			txtAdminNotes.Text = payhist.AdminNotes;

			// An existing payment is open: the paid flag follows the stored success value, and
			// processing is offered only when unpaid.
			lblPayFormTitle.Text = "Update Payment";
			trModifiedBy.Visible = true;
			trDateModified.Visible = true;
			chkPaymentPaid.Checked = payhist.Success;
			chkProcessPayment.Enabled = !payhist.Success;

			mvPayment.SetActiveView(viewAddPayment);
			}
		//end btnEdit_Click

		protected void btnAddPayment_Click(object sender, EventArgs e)
			{
			///Add a new payment
			var payhist = new BillMgrPaymentHistoryInfo();

			// A missing or non-numeric customer ID is saved as 0.
			int myCustId = 0;

			int.TryParse(lstCustomersID.Value, out myCustId);
			payhist.CustomerID = myCustId;
			payhist.BillingName = txtPayName.Text;
			payhist.BillingAddress = txtPayAddress.Text;
			payhist.BillingCity = txtPayCity.Text;
			payhist.BillingCountry = ddlPayCountry.SelectedValue;

			// When the country has no state list, BindPayState shows the text box, so the state is
			// read from whichever control is visible.
			if (txtPayState.Visible)
				{
				payhist.BillingState = txtPayState.Text;
				}
			else
				{
				payhist.BillingState = ddlPayState.SelectedValue;
				}

			payhist.BillingZip = txtPayZip.Text;
			payhist.PayType = ddlPaymentMethod.SelectedValue;

			// Decides which inputs go into the account fields by method. Card and BillMeLater also
			// keep the MMYY expiry and the CVV; bank and check methods keep the routing number in
			// ExpRoute; PO keeps only the account number; all other methods clear them.
			switch (payhist.PayType)
				{
				case "CreditCard":
				case "BillMeLater":
					// The account number is stored encrypted, and the mask is built from the
					// entered number.
					payhist.AcctNo = txtAccountNumber.Text.EncryptAcctNo();
					payhist.MaskAcctNo = txtAccountNumber.Text.MaskAccountNumber();
					// Both parts are dropdown values, and the year value is two digits, so this
					// gives MMYY such as "0927".
					payhist.ExpRoute = ddlExpireMonth.SelectedValue + ddlExpireYear.SelectedValue;
					payhist.CVV = txtCVV2.Text;
					break;

				case "ACHChecking":
				case "ACHSavings":
				case "Check":
				case "Checking":
				case "CheckWithAccount":
					payhist.AcctNo = txtACHAccountNumber.Text.EncryptAcctNo();
					payhist.MaskAcctNo = txtACHAccountNumber.Text.MaskAccountNumber();
					payhist.ExpRoute = txtRoutingNo.Text;
					payhist.CVV = "";
					break;

				case "InternetBanking":
					payhist.AcctNo = txtACHAccountNumber.Text.EncryptAcctNo();
					payhist.MaskAcctNo = txtACHAccountNumber.Text.MaskAccountNumber();
					payhist.ExpRoute = txtRoutingNo.Text;
					payhist.CVV = "";
					break;

				// ExpRoute is not set for PO.
				case "PO":
					payhist.AcctNo = txtAccountNumber.Text.EncryptAcctNo();
					payhist.MaskAcctNo = txtAccountNumber.Text.MaskAccountNumber();
					payhist.CVV = "";
					break;

				default:
					payhist.AcctNo = "";
					payhist.MaskAcctNo = "";
					payhist.CVV = "";
					break;
				}

			// Comes from the list SetDisplayForPaymentType built for the chosen method.
			payhist.TransType = ddlTransType.SelectedValue;

			decimal amount;
			amount = new decimal();
			// An amount that is empty or not numeric is saved as 0.
			decimal.TryParse(txtAmount.Text, out amount);
			payhist.Amount = amount;

			payhist.InvoiceNo = txtInvoiceNo.Text;

			// The paid flag is taken from the checkbox here; when processing runs, ProcessPayment
			// replaces it with the gateway result.
			payhist.Success = chkPaymentPaid.Checked;

			// When processing is requested, placeholder values are stored first so the record
			// exists with an ID before the gateway is called.
			if (chkProcessPayment.Checked)
				{
				///Setting for admin processing payment.
				payhist.Status = "PENDING";
				payhist.TransID = "";
				payhist.AuthCode = "";
				payhist.Notes = "Awaiting payment";
				}
			else
				{
				///Setting for manual payment entry.
				payhist.Status = "Approved";
				// For a manual entry the transaction details are taken as typed.
				payhist.TransID = txtTransID.Text;
				payhist.AuthCode = txtAuthCode.Text;
				payhist.Notes = txtPayMsg.Text;
				}

			// PayDate is set to now on every save, including updates.
			payhist.PayDate = DateTime.Now;

			// An empty clear date becomes now.
			if (!string.IsNullOrEmpty(txtClearDate.Value))
				{
				payhist.ClearDate = Convert.ToDateTime(txtClearDate.Value);
				}
			else
				{
				payhist.ClearDate = DateTime.Now;
				}

			payhist.AdminNotes = txtAdminNotes.Text;
			// The address of the client that saved the payment and the DNN user name are stored
			// with it.
			payhist.IPAddress = Request.UserHostAddress;
			payhist.ModifiedBy = UserInfo.Username;
			payhist.DateModified = DateTime.Now;

			payhist.TabModuleId = TabModuleId;
			payhist.PortalID = PortalId;

			int payHistID = 0;
			int.TryParse(hdPayHistID.Value, out payHistID);

			// The hidden ID is "0" for a new payment (btnShowAddPaymentScreen_Click) and the saved
			// ID after btnEditPayment_Click.
			if (payHistID > 0)
				{
				payhist.PayHistID = payHistID;
				rc.UpdatePayHist(payhist);
				}
			else
				{
				// Writing the new ID back is what lets ProcessStatus find the record, and lets a
				// second save update instead of inserting again.
				payHistID = rc.AddPayHistAdmin(payhist);
				hdPayHistID.Value = payHistID.ToString();
				}

			///Check to see if we have the admin picked to process this order directly with
			///the chosen gateway to process.
			if (chkProcessPayment.Checked)
				{
				ProcessPayment(payhist);
				}

			// The grid is refreshed after any processing, so it shows the gateway's result.
			BindGridPayment();
			lblPayMessage.Visible = true;
			lblPayMessage.Text = "Payment Saved Successfully";
			lblPayMessage.CssClass = "dnnFormMessage dnnFormSuccess";
			lblPayFormTitle.Text = "Update Payment";
			// After returning to the list, CalcBalance recomputes payments, credits and balance
			// against the grand total held in hdGrandTotal.
			mvPayment.SetActiveView(viewEditPayment);

			//recalc the outstanding amount on the invoice
			CalcBalance(txtInvoiceNo.Text, myCustId, Convert.ToDecimal(hdGrandTotal.Text));
			}

		/// <summary>
		/// Sends a saved payment to a gateway. Only CreditCard reaches one; for that method the
		/// gateway result is copied onto the record and ProcessStatus stores it. For other methods
		/// nothing is written back.
		/// </summary>
		void ProcessPayment(BillMgrPaymentHistoryInfo payhist)
			{
			// Both values must be numeric here; btnAddPayment_Click sets hdPayHistID just before
			// calling this.
			var myCustomerID = Convert.ToInt32(lstCustomersID.Value);
			var myPayHistID = Convert.ToInt32(hdPayHistID.Value);

			// Starts as pending, so the values stay as they are for methods that do not go to a
			// gateway.
			var paymentStatus = new Valvilio.Modules.Common.PaymentStatus
			{
				Success = false,
				Status = "PENDING",
				Notes = "Awaiting payment"
			};

			// The customer comes from the invoice's customer, not from the billing fields on the
			// payment form.
			Valvilio.Modules.Common.ICustomer customer = new BillMgrCustomer(rc.BillMgrGetCustomerByID(myCustomerID, GetIntegrationType()));

			// The gateway gets the plain values from the form, not the encrypted account number
			// stored on the record.
			var sAccountInfo = new BillMgrAccountInfo();
			sAccountInfo.Amount = txtAmount.Text;
			sAccountInfo.NameOnAccount = txtPayName.Text;
			sAccountInfo.CardHolderAddress = txtPayAddress.Text;
			sAccountInfo.CardHolderCity = txtPayCity.Text;
			sAccountInfo.CardHolderCountry = ddlPayCountry.SelectedValue;
			sAccountInfo.CardHolderState = ddlPayState.SelectedValue;
			sAccountInfo.CardHolderZip = txtPayZip.Text;
			sAccountInfo.AccountNumber = txtAccountNumber.Text;
			sAccountInfo.CVV2 = txtCVV2.Text;
			// Gives MMYY, for example "09" + "27".
			sAccountInfo.ExpireDate = ddlExpireMonth.SelectedValue + ddlExpireYear.Text;
			sAccountInfo.PaymentType = ddlPaymentMethod.SelectedValue;
			sAccountInfo.PaymentTypeText = ddlPaymentMethod.SelectedItem.Text;
			sAccountInfo.TransType = ddlTransType.SelectedValue;
			sAccountInfo.RecurringDate = "0";
			Valvilio.Modules.Common.IAccount aAccount = new BillMgrAccount(sAccountInfo);

			string stype = ddlPaymentMethod.SelectedValue;

			switch (stype)
				{
				case "CreditCard":
					// With no Gateway module setting, the gateway is created under the name
					// "MANUAL".
					string sGateway = "MANUAL";

					if (Settings["Gateway"] != null)
						{
						sGateway = Settings["Gateway"].ToString();
						}

					// LoadGatewaySettings must configure the gateway before Process is called.
					ValvilioDirectGateway gateway = ValvilioDirectGateway.Create(sGateway);
					LoadGatewaySettings(gateway, customer);

					paymentStatus = gateway.Process(customer, aAccount);
					payhist.Success = paymentStatus.Success;
					payhist.Status = paymentStatus.Status;
					payhist.TransID = paymentStatus.TransID;
					payhist.AuthCode = paymentStatus.AuthCode;
					payhist.Notes = paymentStatus.Notes;
					// The record already carries the gateway's status, transaction ID, auth code
					// and notes, so ProcessStatus stores them along with the masked number.
					ProcessStatus(paymentStatus, paymentStatus.Success, customer, sAccountInfo, payhist);
					break;

				case "Check":
					paymentStatus.Notes = Localization.GetString("CheckLabel.Text", LocalResourceFile);
					break;
				}
			}

		/// <summary>
		/// Stores the processed payment and reports the outcome. It needs a saved payment ID in
		/// hdPayHistID and shows an error without saving when there is none. On success, card, PO,
		/// checking and saving payments also get their account masked and the gateway values shown
		/// in the form. On failure the account is masked and the record is updated for every
		/// method.
		/// </summary>
		void ProcessStatus(PaymentStatus status, bool success, ICustomer customer, BillMgrAccountInfo account, BillMgrPaymentHistoryInfo payhist)
			{
			int myhistid = 0;
			int.TryParse(hdPayHistID.Value, out myhistid);

			if (myhistid <= 0)
				{
				lblPayMessage.CssClass = "dnnFormMessage dnnFormError";
				lblPayMessage.Text = "Please save payment before processing";
				lblPayMessage.Visible = true;
				return;
				}

			// The record is keyed by the hidden ID, so UpdatePayHist overwrites the row that
			// btnAddPayment_Click just saved.
			payhist.PayHistID = myhistid;

			if (success)
				{
				switch (account.PaymentType)
					{
					case "CreditCard":
					case "PO":
						payhist.MaskAcctNo = account.AccountNumber.MaskAccountNumber();
						rc.UpdatePayHist(payhist);
						DisplayPaymentStatus(status);
						break;

					case "Checking":
					case "Saving":
						payhist.MaskAcctNo = account.AccountNumber.MaskAccountNumber();
						rc.UpdatePayHist(payhist);
						DisplayPaymentStatus(status);
						break;

					// Other methods are stored as they are, and the form keeps what was entered.
					default:
						rc.UpdatePayHist(payhist);
						break;
					}

				// The success message is shown for every method, after any method-specific update.
				lblPayMessage.Text = Localization.GetString("PaymentSuccessMsg.Text", LocalResourceFile);
				lblPayMessage.Visible = true;
				lblPayMessage.CssClass = "dnnFormMessage dnnFormSuccess";
				}
			else
				{
				payhist.MaskAcctNo = account.AccountNumber.MaskAccountNumber();

				if (account.PaymentType == "CreditCard")
					{
					rc.UpdatePayHist(payhist);
					}
				else
					{
					rc.UpdatePayHist(payhist);
					}

				lblPayMessage.CssClass = "dnnFormMessage dnnFormError";
				// The localized text is a format string: {0} gets the gateway status and {1} its
				// notes.
				lblPayMessage.Text = String.Format(Localization.GetString("CouldNotProcessPayment.Text", LocalResourceFile), status.Status, status.Notes);
				lblPayMessage.Visible = true;
				}
			}

		/// <summary>
		/// Copies the gateway result into the payment form. Since txtPayMsg is assigned twice, it
		/// ends up showing Notes rather than Status.
		/// </summary>
		void DisplayPaymentStatus(PaymentStatus status)
			{
			chkPaymentPaid.Checked = status.Success;
			txtAuthCode.Text = status.AuthCode;
			txtPayMsg.Text = status.Status;
			txtTransID.Text = status.TransID;
			txtPayMsg.Text = status.Notes;
			}

		/// <summary>
		/// Configures a gateway for this invoice. The whole invoice is sent as one product: the
		/// invoice number as its name and description, the grand total from hdGrandTotal as its
		/// price, and quantity 1. Merchant, key and mode values come from module settings, and the
		/// customer supplies the store name, default country and email.
		/// </summary>
		protected virtual void LoadGatewaySettings(Valvilio.Modules.Common.ValvilioGateway gateway, ICustomer customer)
			{
			// Convert.ToDecimal needs hdGrandTotal to hold a number, which CalculateTotal and
			// BindInvoice make sure of.
			IProduct product = new BillMgrProduct(
				new BillMgrProductInfo()
					{
					Description = txtInvoiceNo.Text,
					Price = Convert.ToDecimal(hdGrandTotal.Text),
					ProductName = txtInvoiceNo.Text,
					Quantity = decimal.One,
					PortalId = PortalId
					});
			// The collection initializer adds the single product to the cart.
			cart = new BillingMgr.SelsaVan
				{
				product
				};
			gateway.ShoppingCart = cart;
			// Convert.ToString turns a missing setting into an empty string, while the "as string"
			// casts below give null for a missing or non-string setting.
			gateway.HostedReturnUrl = Convert.ToString(Settings["Gateway"]);
			gateway.MerchantId = Convert.ToString(Settings["MerchantID"]);
			gateway.MerchantKey = Convert.ToString(Settings["MerchantKey"]);

			gateway.GatewayId = Convert.ToString(Settings["AppID"]);
			gateway.GatewayKey = Convert.ToString(Settings["NMIGatewayURL"]);
			// Both flags are false unless the setting parses as the boolean true.
			gateway.TestMode = GetSettingsValue("TestMode");
			gateway.AuthorizeOnly = GetSettingsValue("AuthOnly");

			// The customer's company name is passed as the store name.
			gateway.StoreName = customer.CompanyName;
			gateway.StoreNumber = Convert.ToString(Settings["StoreNumber"]);

			gateway.StoreCulture = Convert.ToString(Settings["StoreCurrency"]);

			gateway.DefaultCountry = customer.Country;
			gateway.CustomText = Settings["ReceiptLinkText"] as string;
			gateway.CustomUrl = Settings["PPLogoURL"] as string;

			gateway.CustomEmail = customer.Email;
			}

		/// <summary>
		/// Fills the payment-received template and sends it to the customer and to the merchant.
		/// Convert.ToDecimal throws when the amount box is empty or not numeric.
		/// </summary>
		protected void btnSendPayEmail_Click(object sender, EventArgs e)
			{
			///set email variables from server & send it
			var smtpserver = Host.SMTPServer;
			var smtpUsername = Host.SMTPUsername;
			var smtpPass = Host.SMTPPassword;
			var smtpAuth = Host.SMTPAuthentication;

			var amount = Convert.ToDecimal(txtAmount.Text);
			var subject = "Payment received " + lblCompanyName.Text;

			// File.ReadAllText throws when the template is missing.
			string messageBody = File.ReadAllText(Server.MapPath("~/DesktopModules/BelvoRa/Templates/Email/PaymentReceived.htm"));

			messageBody = messageBody.Replace("[CUSTOMERNAME]", Server.HtmlEncode(lblCustName.Text));
			messageBody = messageBody.Replace("[INVOICENO]", Server.HtmlEncode(txtInvoiceNo.Text));
			// The amount is written with plain decimal ToString, not as currency.
			messageBody = messageBody.Replace("[PAYMENTAMOUNT]", Server.HtmlEncode(amount.ToString()));
			messageBody = messageBody.Replace("[PAYMENTMETHOD]", Server.HtmlEncode(ddlPaymentMethod.SelectedItem.Text));

			// Same sender and host SMTP settings as btnEmailInvoice_Click.
			Mail.SendMail(lblCompanyEmail.Text, lblCustEmail.Text, "", subject, messageBody, "", "html", smtpserver, smtpAuth, smtpUsername, smtpPass);
			Mail.SendMail(lblCompanyEmail.Text, lblCompanyEmail.Text, "", subject, messageBody, "", "html", smtpserver, smtpAuth, smtpUsername, smtpPass);

			lblPayMessage.CssClass = "dnnFormMessage dnnFormSuccess";
			lblPayMessage.Text = "Email sent successfully";
			lblPayMessage.Visible = true;
			}

		/// <summary>
		/// lblAcctNo is bound to the stored encrypted value; each data row shows it decrypted and
		/// masked, and rows without one show "Card Not Present".
		/// </summary>
		protected void grdPayment_RowDataBound(object sender, GridViewRowEventArgs e)
			{
			if (e.Row.RowType == DataControlRowType.DataRow)
				{
				Label myLabel = (Label)e.Row.FindControl("lblAcctNo");

				if (!string.IsNullOrEmpty(myLabel.Text))
					{
					myLabel.Text = gwHelper.DecryptMyData(myLabel.Text).MaskAccountNumber();
					}
				else
					{
					myLabel.Text = "Card Not Present";
					}
				}
			}

		/// <summary>
		/// Deletes each checked payment on the current grid page, then recomputes the balance and
		/// refreshes the grid. As with lines, strKeys holds only the last ID and acts as the flag
		/// that something was deleted.
		/// </summary>
		protected void btnDeleteSelectedPayment_Click(object sender, EventArgs e)
			{
			var strKeys = "";

			foreach (GridViewRow row in grdPayment.Rows)
				{
				if (((CheckBox)row.FindControl("chkSelectPayment")).Checked == true)
					{
					strKeys = ((Label)row.FindControl("lblPayHistID")).Text;
					rc.DeletePayHist(Convert.ToInt32(strKeys), GetIntegrationType());
					}
				}

			if (strKeys == "")
				{
				lblPayMsgGrid.Text = "Please select item(s)";
				lblPayMsgGrid.CssClass = "dnnFormMessage dnnFormValidationSummary";
				}
			else
				{
				int myCustomerID = 0;

				int.TryParse(lstCustomersID.Value, out myCustomerID);

				// Convert.ToDecimal needs hdGrandTotal to hold a number.
				CalcBalance(txtInvoiceNo.Text, myCustomerID, Convert.ToDecimal(hdGrandTotal.Text));
				BindGridPayment();
				lblPayMsgGrid.Text = "Payment Deleted successfully";
				lblPayMsgGrid.CssClass = "dnnFormMessage dnnFormSuccess";
				}

			// The message row is shown for both the warning and the success text.
			trPayMessage.Visible = true;
			}

		/// <summary>
		/// Toggles only the rows on the page being shown.
		/// </summary>
		protected void chkSelectAllPayment_CheckedChanged(object sender, EventArgs e)
			{
			var chkAll = (CheckBox)grdPayment.HeaderRow.FindControl("chkSelectAllPayment");

			if (chkAll.Checked == true)
				{
				foreach (GridViewRow grvrow in grdPayment.Rows)
					{
					((CheckBox)grvrow.FindControl("chkSelectPayment")).Checked = true;
					}
				}
			else
				{
				foreach (GridViewRow grvrow in grdPayment.Rows)
					{
					((CheckBox)grvrow.FindControl("chkSelectPayment")).Checked = false;
					}
				}
			}

		protected void grdPayment_PageIndexChanging(object sender, GridViewPageEventArgs e)
			{
			// The grid is rebound because GridView does not reload itself when paging.
			grdPayment.PageIndex = e.NewPageIndex;
			BindGridPayment();
			}

		/// <summary>
		/// Re-lays out the payment form for the method just chosen.
		/// </summary>
		protected void ddlPaymentMethod_SelectedIndexChanged(object sender, EventArgs e)
			{
			var paymentMethod = string.Empty;
			paymentMethod = ddlPaymentMethod.SelectedValue;
			SetDisplayForPaymentType(paymentMethod);
			}

		/// <summary>
		/// Lays out the payment form for a method. It first shows the method row and card table,
		/// hides the bank fields and rebuilds the Sale/Credit/Blind Credit list, then adjusts per
		/// method. Methods not listed, including an empty value, get the card layout.
		/// </summary>
		void SetDisplayForPaymentType(string paymentType)
			{
			trPaymentMethod.Visible = true;
			tbCreditCard.Visible = true;
			HideACHFields();
			// The rebuild clears the transaction type selection, so callers that restore a saved
			// type have to do it after this call.
			SetTranTypeDDNormal();

			switch (paymentType)
				{
				case "CreditCard":
					HideACHFields();
					ShowCreditCardFields();
					lblAcctLabel.Text = Localization.GetString("txtAccount_Number.Text", LocalResourceFile);
					break;

				case "ACHChecking":
				case "ACHSavings":
				case "Check":
				case "Checking":
				case "CheckWithAccount":
					ShowACHFields();
					HideCreditCardFields();

					// A read-only routing box means it still holds the merchant bank values that
					// InternetBanking put there, so they are cleared before the customer types
					// their own.
					if (txtRoutingNo.ReadOnly)
						{
						txtRoutingNo.ReadOnly = false;
						txtRoutingNo.Text = "";
						txtACHAccountNumber.ReadOnly = false;
						txtACHAccountNumber.Text = "";
						}

					lblACHAccountNumber.Text = Localization.GetString("txtAccount_Number.Text", LocalResourceFile);
					lblACHRoutingNumber.Text = Localization.GetString("txtBank_Routing_No.Text", LocalResourceFile);
					break;

				// The bank fields show the merchant's bank name and account from module settings,
				// read-only; the bank name goes into the routing number box.
				case "InternetBanking":
					ShowACHFields();
					HideCreditCardFields();
					lblACHAccountNumber.Text = Localization.GetString("lblMerchantBankAccountNumber.Text", LocalResourceFile);
					lblACHRoutingNumber.Text = Localization.GetString("lblMerchantBankName.Text", LocalResourceFile);
					txtRoutingNo.ReadOnly = true;
					txtRoutingNo.CssClass = "noborder";
					txtACHAccountNumber.ReadOnly = true;
					txtACHAccountNumber.CssClass = "noborder";

					if (Settings["IBMerchantBankName"] != null)
						{
						txtRoutingNo.Text = Settings["IBMerchantBankName"].ToString();
						}

					if (Settings["IBMerchantAccountNumber"] != null)
						{
						txtACHAccountNumber.Text = Settings["IBMerchantAccountNumber"].ToString();
						}

					break;

				// A purchase order uses only the account row, relabelled, with no expiry or
				// security code.
				case "PO":
					lblAcctLabel.Text = Localization.GetString("Purchase_Order.Text", LocalResourceFile);
					HideACHFields();
					trCreditCardNumber.Visible = true;
					trExpirationDate.Visible = false;
					trSecurityCode.Visible = false;
					break;

				case "BankWire":
				case "Cash":
				case "COD":
				case "PAYPALSTD":
				case "PAYPALEXPRESS":
				case "Telephone":
					HideCreditCardFields();
					HideACHFields();
					break;

				// Transfers swap the transaction types for Deposit and Withdrawal.
				case "Transfer":
					SetTranTypeDDTransfer();
					HideCreditCardFields();
					HideACHFields();
					break;

				default:
					ShowCreditCardFields();
					HideACHFields();
					lblAcctLabel.Text = Localization.GetString("txtAccount_Number.Text", LocalResourceFile);
					break;
				}
			}

		/// <summary>
		/// Clearing the items also drops any selection, so the first item becomes current.
		/// </summary>
		void SetTranTypeDDTransfer()
			{
			ddlTransType.Items.Clear();
			ddlTransType.Items.Insert(0, new ListItem("Deposit", "Deposit"));
			ddlTransType.Items.Insert(1, new ListItem("Withdrawal", "Withdrawal"));
			}

		/// <summary>
		/// These are the transaction types used for every method except Transfer.
		/// </summary>
		void SetTranTypeDDNormal()
			{
			ddlTransType.Items.Clear();
			ddlTransType.Items.Insert(0, new ListItem("Sale", "Sale"));
			ddlTransType.Items.Insert(1, new ListItem("Credit", "Credit"));
			ddlTransType.Items.Insert(2, new ListItem("Blind Credit", "BlindCredit"));
			}

		/// <summary>
		/// When GetCountry returns null the list keeps whatever items it had.
		/// </summary>
		void BindCountry()
			{
			DataSet dataSet = rc.GetCountry();
			if (dataSet != null)
				{
				ddlPayCountry.DataSource = dataSet;
				ddlPayCountry.DataBind();
				}
			}

		/// <summary>
		/// Fills the state list for the selected country, or falls back to a free-text state box
		/// when that country has no states.
		/// </summary>
		void BindPayState()
			{
			// No selection, or the "0" item, is treated as "US".
			var payCountryCode = "US";
				if(ddlPayCountry.SelectedItem != null && ddlPayCountry.SelectedItem.Value != "0")
					{
					payCountryCode = ddlPayCountry.SelectedItem.Value;
					}
			DataSet dataSet = rc.GetStates(payCountryCode);

			// When states exist, a blank top row with StateCode "0" is added so no state is
			// preselected, and the list and its validators are shown instead of the text box.
			if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
				{
				DataTable tempDT = dataSet.Tables[0];
				DataRow row = tempDT.NewRow();
				row["StateCode"] = "0";
				tempDT.Rows.InsertAt(row, 0);

				ddlPayState.DataSource = dataSet;
				ddlPayState.DataTextField = "State";
				ddlPayState.DataValueField = "StateCode";
				ddlPayState.DataBind();
				ddlPayState.Visible = true;
				rfvPayState.Visible = true;
				txtPayState.Visible = false;
				rfvPayZip.Visible = true;
				ddlPayState.Focus();
				}
			else
				{
				// With no states, the text box is used and both state and zip validators are
				// hidden and disabled, so the zip is not required either.
				ddlPayState.Visible = false;
				rfvPayState.Visible = false;
				txtPayState.Visible = true;
				rfvPayZip.Visible = false;
				rfvPayState.Enabled = false;
				rfvPayZip.Enabled = false;
				}
			}

		/// <summary>
		/// Selects the module's DefaultCountry setting, or "US", and builds its states. When that
		/// value is not in the list, nothing is selected and states are not rebound.
		/// </summary>
		void SetPayCountryDropDown()
			{
			ddlPayCountry.ClearSelection();
			var countrySetting = "US";

			if (Settings["DefaultCountry"] != null)
				{
				countrySetting = Settings["DefaultCountry"].ToString();
				}

			if (ddlPayCountry.Items.FindByValue(countrySetting) != null)
				{
				ddlPayCountry.Items.FindByValue(countrySetting).Selected = true;

				BindPayState();
				}
			}

		/// <summary>
		/// Rebuilds the states for the new country, then focuses the text box, which is the visible
		/// state control when the country has no states.
		/// </summary>
		protected void ddlPayCountry_SelectedIndexChanged(object sender, EventArgs e)
			{
			BindPayState();
			txtPayState.Focus();
			}

		/// <summary>
		/// Fills 16 expiry years, from this year through 15 years ahead. The text is four digits
		/// and the value is two, so a year ending in 27 has value "27", the form ExpRoute stores.
		/// </summary>
		void SetYear()
			{
			ddlExpireYear.Items.Clear();
			DateTime currentDateTime = DateTime.Now;

			for (int i = 0; i <= 15; i++)
				{
				currentDateTime = DateTime.Now.AddYears(i);
				ddlExpireYear.Items.Add(new ListItem(currentDateTime.ToString("yyyy"), currentDateTime.ToString("yy")));
				}
			}

		/// <summary>
		/// Opens an empty payment form. hdPayHistID is set to "0" so saving inserts, and billing
		/// fields are filled from the invoice's customer when one is found.
		/// </summary>
		protected void btnShowAddPaymentScreen_Click(object sender, EventArgs e)
			{
			///Set the form to its default state.
			mvPayment.SetActiveView(viewAddPayment);
			//Set Default Drop downs for Payment Type and Transaction Status Code.
			ddlPaymentMethod.ClearSelection();

			// After ClearSelection a DropDownList reports its first item as selected, so the form
			// is laid out for the first listed method.
			var sPaymentType = ddlPaymentMethod.SelectedValue;
			SetDisplayForPaymentType(sPaymentType);

			trPayDate.Visible = false;
			trModifiedBy.Visible = false;
			trDateModified.Visible = false;
			chkProcessPayment.Checked = false;
			chkProcessPayment.Enabled = true;

			///Reset our alert defaults for the display box.
			trPayMessage.Visible = false;
			lblPayMessage.Visible = false;

			// Processing is allowed again, since a new payment has not been paid.
			lblPayFormTitle.Text = "Add Payment";

			///Default our hidden field for the PayHistID to 0
			hdPayHistID.Value = "0";

			///Clear Out All of the fields on the form.
			ClearPayBoxes();

			// A missing or non-numeric customer ID becomes 0, and the lookup result decides
			// whether fields are filled.
			int lstId = 0;

			int.TryParse(lstCustomersID.Value, out lstId);
			var customerInfo = rc.BillMgrGetCustomerByID(lstId, GetIntegrationType());

			if (customerInfo != null)
				{
				txtPayName.Text = customerInfo.FirstName + " " + customerInfo.LastName;
				txtPayAddress.Text = customerInfo.Address1;
				txtPayCity.Text = customerInfo.City;
				txtPayZip.Text = customerInfo.Zip;
				ddlPayCountry.ClearSelection();

				if (ddlPayCountry.Items.FindByValue(customerInfo.Country) != null)
					{
					ddlPayCountry.Items.FindByValue(customerInfo.Country).Selected = true;
					}

				BindPayState();
				// The expiry year list is filled here, inside the customer branch.
				SetYear();
				ddlPayState.ClearSelection();

				if (ddlPayState.Items.FindByValue(customerInfo.State) != null)
					{
					ddlPayState.Items.FindByValue(customerInfo.State).Selected = true;
					}

				txtPayState.Text = customerInfo.State;
				}
			}

		/// <summary>
		/// Returns to the payment list and refreshes it.
		/// </summary>
		protected void btnCancelPayment_Click(object sender, EventArgs e)
			{
			///go back to the payment setup screen.
			mvPayment.SetActiveView(viewEditPayment);
			trPayMessage.Visible = false;
			BindGridPayment();
			}

		/// <summary>
		/// Empties the payment form fields and messages so a new payment starts blank.
		/// </summary>
		public void ClearPayBoxes()
			{
			txtPayName.Text = "";
			txtPayAddress.Text = "";
			txtPayCity.Text = "";
			txtPayState.Text = "";
			ddlPayState.ClearSelection();
			ddlPayCountry.ClearSelection();
			txtPayZip.Text = "";

			///Set default for Payment Type and Status
			ddlPaymentMethod.ClearSelection();

			txtAccountNumber.Text = "";
			txtCVV2.Text = "";
			txtRoutingNo.Text = "";
			txtAmount.Text = "";

			///Set default for Payment Type and Status
			txtTransID.Text = "";
			txtAuthCode.Text = "";
			txtPayMsg.Text = "";
			lblPayMessage.Visible = false;

			chkPaymentPaid.Checked = false;

			///Set Default Date and Time
			txtClearDate.Value = "";
			txtAdminNotes.Text = "";
			}
		///** End of Payment Tab Methods **/

		public NumberFormatInfo GetMyCurrency()
			{
			// The cast gives null when the session key is missing; any other type stored there
			// throws. A null provider makes currency formatting use the current culture.
			var val = (NumberFormatInfo)Session["CurrencyFormat"];
			return val;
			}

		public string FormatCurrency(object str)
			{
			// Formats any value as currency with the session's number format.
			var myval = String.Format(GetMyCurrency(), "{0:c}", str);
			return myval;
			}

		/// <summary>
		/// Resets the line editor to defaults. Each "0" must exist in its list, which is why
		/// GetProducts adds the "-Select-" row with product ID 0.
		/// </summary>
		void ClearPopupBoxes()
			{
			///Clear Fields out
			ddlEmployee.SelectedValue = "0";
			txtDetailDate.Value = DateTime.Now.ToShortDateString();
			// Product "0" is the "-Select-" row added by GetProducts.
			ddlProduct.SelectedValue = "0";
			txtProductDesc.Text = "";
			txtQty.Text = "";
			txtUnitCost.Text = "";
			chkTaxable.Checked = false;
			chkPaid.Checked = false;
			chkFulfilled.Checked = false;
			ddlUnits.SelectedValue = "0";
			}

		/// <summary>
		/// Reads the BillingMgrIntegration module setting, defaulting to "Standalone"; the values
		/// this file checks are "Standalone", "SelsaVan" and "ValvilioRegPro".
		/// </summary>
		string GetIntegrationType()
			{
			var integrationType = "Standalone";

			if (Settings["BillingMgrIntegration"] != null)
				{
				integrationType = Settings["BillingMgrIntegration"].ToString();
				}

			return integrationType;
			}

		/// <summary>
		/// Returns a date as short-date text, or DNN's null string when it does not parse; str must
		/// not be null, since ToString is called on it.
		/// </summary>
		public string loadDate(object str)
			{
			if (IsDate(str.ToString()))
				{
				return Convert.ToDateTime(str.ToString()).ToShortDateString();
				}
			else
				{
				return Null.NullString;
				}
			}

		/// <summary>
		/// Treats null or empty text as not a date; otherwise DateTime.Parse under the current
		/// culture decides, and any exception it throws counts as false.
		/// </summary>
		public static bool IsDate(string anyString)
			{
			// If anyString is Nothing, make it empty
			if (anyString == null)
				{
				anyString = "";
				}

			if (anyString.Length > 0)
				{
				try
					{
					DateTime.Parse(anyString);
					}
				catch
					{
					return false;
					}

				return true;
				}

			return false;
			}

		/// <summary>
		/// Returns true only when the setting exists and bool.TryParse reads it as true, as with
		/// "True" or "true"; a missing or unparseable setting gives false.
		/// </summary>
		bool GetSettingsValue(string key)
			{
			var val = false;

			if (!string.IsNullOrEmpty(key) && Settings[key] != null)
				{
				bool.TryParse(Settings[key].ToString(), out val);
				}

			return val;
			}

		/// <summary>
		/// Passes the request host, install date and license list for this portal to the base class
		/// overload.
		/// </summary>
		void UseLicense()
			{
			var host = Request.Url.Host;
			var installDate = BillMgrRegistrationController.GetInstallDate();
			var licenses = BillMgrRegistrationController.ListLicense(host, PortalId);
			UseLicense(licenses, installDate);
			}

		/// <summary>
		/// Sends the user to the ManageInvoices control; Response.Redirect ends the current
		/// response.
		/// </summary>
		protected void btnBack_Click(object sender, EventArgs e)
			{
			btnBack.CausesValidation = false;
			Response.Redirect(EditUrl("ManageInvoices"));
			}

		/// <summary>
		/// Shows payments, credits and balance for an invoice and stores payments minus credits in
		/// hdPaymentCredit. In Standalone mode it hides those rows and returns without touching the
		/// labels or the hidden field. Example: grand total 100.00, payments 60.00 and credits
		/// 10.00 give a net of 50.00, so hdPaymentCredit is "50.00" and the balance is 50.00.
		/// </summary>
		void CalcBalance(string InvoiceNo, int CustomerID, decimal GrandTotal)
			{
			// Reads the integrationType field set in Page_Load.
			if (integrationType == "Standalone")
				{
				trPaymentTotal.Visible = false;
				trCreditTotal.Visible = false;
				trBalance.Visible = false;
				return;
				}

			var paymentTotal = rc.GetPaymentTotalByInvoiceNo(InvoiceNo, integrationType);
			lblPaymentTotal.Text = paymentTotal.ToString("C", GetMyCurrency());
			var creditTotal = rc.GetCreditTotalByInvoiceNo(InvoiceNo, CustomerID, integrationType);
			lblCreditTotal.Text = creditTotal.ToString("C", GetMyCurrency());
			// Credits reduce the amount counted as paid, so a larger credit raises the balance.
			var balance = Math.Round(GrandTotal - (paymentTotal - creditTotal), 2);
			lblBalance.Text = balance.ToString("C", GetMyCurrency());
			// Raw decimal text, parsed by CalculateTotal and SaveInvoiceHeader when they recompute
			// the balance.
			hdPaymentCredit.Text = (paymentTotal - creditTotal).ToString();
			}
		}
	}
