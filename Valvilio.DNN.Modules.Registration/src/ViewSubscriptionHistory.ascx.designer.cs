namespace Valvilio.DNN.Modules.Registration
{
    public partial class ViewSubscriptionHistory
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAll;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.GridView grdSubscriptions;
        protected global::System.Web.UI.WebControls.LinkButton lbFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbPrev;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected global::System.Web.UI.WebControls.LinkButton lbLast;
        protected global::System.Web.UI.WebControls.DropDownList ddlRecords;
        protected global::System.Web.UI.WebControls.Label lblPaymentHistory;
        protected global::System.Web.UI.WebControls.GridView grdPayHist;
        protected global::System.Web.UI.WebControls.Label lblPopupTitle;
        protected global::System.Web.UI.WebControls.Label lblPopopTitleSubFrom;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow tr1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList ddlProduct;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProduct;
        protected global::System.Web.UI.WebControls.LinkButton btnChangeMembership;
        protected global::System.Web.UI.WebControls.HiddenField hdRegTabID;
        protected global::System.Web.UI.WebControls.HiddenField hdSubscriptionID;
    }
}
