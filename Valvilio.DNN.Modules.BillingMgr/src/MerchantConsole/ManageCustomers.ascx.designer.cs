namespace Valvilio.DNN.Modules.MerchantConsole
{
    public partial class ManageCustomers
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnFilter;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAll;
        protected global::System.Web.UI.WebControls.Label lblTopMessage;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAddScreen;
        protected global::System.Web.UI.WebControls.LinkButton btnDeleteSelected;
        protected global::System.Web.UI.WebControls.GridView grdCustomer;
        protected global::System.Web.UI.WebControls.LinkButton lbFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbPrev;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected global::System.Web.UI.WebControls.LinkButton lbLast;
        protected global::System.Web.UI.WebControls.DropDownList ddlRecords;
    }
}
