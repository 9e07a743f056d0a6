namespace Valvilio.DNN.Modules.Registration
{
	public partial class ManageSubscription1
	{
		protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
		protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;
		protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;
		protected global::System.Web.UI.WebControls.DropDownList ddlPayStatus;
		protected global::System.Web.UI.WebControls.TextBox txtSearch;
		protected global::System.Web.UI.WebControls.LinkButton btnFilter;
		protected global::System.Web.UI.WebControls.LinkButton btnClearFilters;
		protected global::System.Web.UI.WebControls.Label lblMessage;
		protected global::System.Web.UI.WebControls.LinkButton btnExport;
		protected global::System.Web.UI.WebControls.LinkButton btnDeleteSelected;
		protected global::System.Web.UI.WebControls.GridView grdPayment;
		protected global::System.Web.UI.WebControls.LinkButton lbFirst;
		protected global::System.Web.UI.WebControls.LinkButton lbPrev;
		protected global::System.Web.UI.WebControls.Label lblResult;
		protected global::System.Web.UI.WebControls.LinkButton lbNext;
		protected global::System.Web.UI.WebControls.LinkButton lbLast;
		protected global::System.Web.UI.WebControls.DropDownList ddlRecords;
	}
}
