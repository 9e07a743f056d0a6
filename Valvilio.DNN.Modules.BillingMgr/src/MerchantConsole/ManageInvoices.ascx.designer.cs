namespace Valvilio.DNN.Modules.MerchantConsole
{
    public partial class ManageInvoices
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trOrderType;
        protected global::System.Web.UI.WebControls.RadioButtonList rblOrderType;
        protected global::System.Web.UI.WebControls.ListItem optStore;
        protected global::System.Web.UI.WebControls.ListItem optAuction;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell trAuctionFilter;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList ddlAuctionSearch;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;
        protected global::System.Web.UI.WebControls.DropDownList ddlPayStatus;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnFilter;
        protected global::System.Web.UI.WebControls.LinkButton btnClearFilters;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl trTopMessage;
        protected global::System.Web.UI.WebControls.Label lblTopMessage;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAddScreen;
        protected global::System.Web.UI.WebControls.LinkButton btnSendEmailReminders;
        protected global::System.Web.UI.WebControls.LinkButton btnDeleteSelected;
        protected global::System.Web.UI.WebControls.GridView grdInvoice;
        protected global::System.Web.UI.WebControls.LinkButton lbFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbPrev;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected global::System.Web.UI.WebControls.LinkButton lbLast;
        protected global::System.Web.UI.WebControls.DropDownList ddlRecords;
    }
}
