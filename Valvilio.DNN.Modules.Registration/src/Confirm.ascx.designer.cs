namespace Valvilio.DNN.Modules.Registration
{
    public partial class Confirm
    {
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblItem;
        protected global::System.Web.UI.WebControls.Label lblQuantity;
        protected global::System.Web.UI.WebControls.Label lblDiscountDesc;
        protected global::System.Web.UI.WebControls.Label lblPrice;
        protected global::System.Web.UI.WebControls.Label lblPaymentType;
        protected global::System.Web.UI.WebControls.Label lblCustomer;
        protected global::System.Web.UI.WebControls.LinkButton btnBack;
        protected global::System.Web.UI.WebControls.LinkButton btnConfirm;
    }
}
