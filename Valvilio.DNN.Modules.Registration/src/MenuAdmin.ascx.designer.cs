namespace Valvilio.DNN.Modules.Registration
{
    public partial class RegAdminMenu
    {
        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolder1;

        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;

        protected global::System.Web.UI.WebControls.Label lblChartTitle;

        protected global::System.Web.UI.WebControls.Label lblTotal;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;

        protected global::System.Web.UI.WebControls.LinkButton btnFilter;

        protected global::System.Web.UI.WebControls.LinkButton btnClearFilters;
    }
}
