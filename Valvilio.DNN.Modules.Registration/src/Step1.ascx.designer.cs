namespace Valvilio.DNN.Modules.Registration
{
    public partial class Step1
    {
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.RadioButtonList rblProducts;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl trQuantity;
        protected global::System.Web.UI.WebControls.TextBox txtQuantity;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl trCoupon;
        protected global::System.Web.UI.WebControls.TextBox txtCoupon;
        protected global::System.Web.UI.WebControls.LinkButton btnApplyCoupon;
        protected global::System.Web.UI.WebControls.Label lblPrice;
        protected global::System.Web.UI.WebControls.Label lblDiscountDesc;
        protected global::System.Web.UI.WebControls.HyperLink hlShipTo;
        protected global::Valvilio.DNN.Modules.Registration.RegForm ucRegForm;
        protected global::System.Web.UI.WebControls.PlaceHolder plhStep2;
    }
}
