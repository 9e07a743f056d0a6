namespace Valvilio.DNN.Modules.BillingMgr
{

    public partial class ViewSubscriptionHistory
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlSearch;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.DropDownList ddlRecords;
        protected global::System.Web.UI.WebControls.GridView grdViewSubscriptions;
        protected global::System.Web.UI.WebControls.LinkButton lbFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbPrev;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected global::System.Web.UI.WebControls.LinkButton lbLast;
        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
