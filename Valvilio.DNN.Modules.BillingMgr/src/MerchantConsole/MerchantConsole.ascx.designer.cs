namespace Valvilio.DNN.Modules.MerchantConsole
{
    public partial class MerchantConsole
    {
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;

        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;

        protected global::System.Web.UI.WebControls.Label lblChartTitle;

        protected global::System.Web.UI.WebControls.Label lblTotal;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;

        protected global::System.Web.UI.WebControls.LinkButton btnFilter;

        protected global::System.Web.UI.WebControls.LinkButton btnClearFilters;

        protected global::System.Web.UI.WebControls.Label lblTotalCount;

        protected global::System.Web.UI.WebControls.Label lblSent;

        protected global::System.Web.UI.WebControls.Label lblPaid;

        protected global::System.Web.UI.WebControls.Label lblUnpaid;
    }
}
