/*
 * Shows, for admins only, one customer's payment history in a grid and the chosen order in a
 * DetailsView. BindData reads both ids from session, and clicking an order in the grid stores its
 * id and binds again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Web.Razor;

namespace Valvilio.DNN.Modules.Registration
{
	/// <summary>
	/// One customer's orders (payment history) and the detail of the one chosen in ManageSubscription1, which hands
	/// them on in Session["sCustomerID"] and Session["sPayHistID"].
	/// </summary>
	public class ManageOrderDetail : PortalModuleBase
	{
		private readonly RegistrationController rc = new RegistrationController();

		protected PlaceHolder phAdminMenu;
		protected Label lblMessage;
		protected Label lblCustomer;
		protected GridView grdOrders;
		protected DetailsView dvOrder;

		protected void Page_Load(object sender, EventArgs e)
		{
			// Only portal administrators and the RegAdmin or RegPayments roles may stay;
			// Response.Redirect ends the request, so nothing below runs for anyone else.
			if (!UserInfo.IsInRole(PortalSettings.AdministratorRoleName) && !UserInfo.IsInRole("RegAdmin") && !UserInfo.IsInRole("RegPayments"))
			{
				Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID));
			}

			var razor = new RazorEngine(ControlPath + "Views/AdminMenu.cshtml", ModuleContext, LocalResourceFile);
			var sw = new StringWriter();
			razor.Render(sw);
			phAdminMenu.Controls.Add(new LiteralControl(Server.HtmlDecode(sw.ToString())));

			if (!Page.IsPostBack)
			{
				BindData();
			}
		}

		private void BindData()
		{
			int customerId, payHistId;
			// An id that is missing or does not parse is left as 0, which counts as nothing
			// selected.
			int.TryParse(Convert.ToString(Session["sCustomerID"]), out customerId);
			int.TryParse(Convert.ToString(Session["sPayHistID"]), out payHistId);
			var customer = customerId > 0 ? rc.GetCustomerByID(customerId) : null;
			if (customer == null)
			{
				lblMessage.Text = "Please select an order from the payments list";
				lblMessage.Visible = true;
				return;
			}

			lblCustomer.Text = Server.HtmlEncode(customer.FirstName + " " + customer.LastName + " (" + customer.Email + ")");
			// The filter arguments name this customer, PayHistID in descending order, and dates
			// from 1900-01-01 to now, within this module instance and portal.
			grdOrders.DataSource = rc.ListPayHistByFilter(1, 999999, "PayHistID", "DESC", "", customerId, -1, new DateTime(1900, 1, 1), DateTime.Now, TabModuleId, PortalId);
			grdOrders.DataBind();

			var order = payHistId > 0 ? rc.GetPaymentHistory(payHistId) : null;
			// The order is shown only when it belongs to the customer being shown; otherwise the
			// DetailsView gets an empty list and shows nothing.
			dvOrder.DataSource = order != null && order.CustomerID == customerId ? new List<PaymentHistoryInfo> { order } : new List<PaymentHistoryInfo>();
			dvOrder.DataBind();
		}

		protected void btnOrder_Click(object sender, EventArgs e)
		{
			// The link's text is the order's PayHistID, so it becomes the selected order.
			Session["sPayHistID"] = ((LinkButton)sender).Text;
			BindData();
		}

		protected void btnBack_Click(object sender, EventArgs e)
		{
			Response.Redirect(EditUrl("ManageSubscription1"));
		}
	}
}
