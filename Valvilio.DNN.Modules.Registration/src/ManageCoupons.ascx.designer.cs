namespace Valvilio.DNN.Modules.Registration
{
    public partial class ManageCoupons
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.WebControls.Label lblCouponTitle;
        protected global::System.Web.UI.WebControls.Label lblCouponName;
        protected global::System.Web.UI.WebControls.MultiView mvMain;
        protected global::System.Web.UI.WebControls.View viewCouponSetup;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAddScreen;
        protected global::System.Web.UI.WebControls.GridView grdCoupons;
        protected global::System.Web.UI.WebControls.LinkButton lbFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbPrev;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected global::System.Web.UI.WebControls.LinkButton lbLast;
        protected global::System.Web.UI.WebControls.DropDownList ddlRecords;
        protected global::System.Web.UI.WebControls.View viewAddCoupon;
        protected global::System.Web.UI.WebControls.Label lblWarning;
        protected global::System.Web.UI.WebControls.TextBox txtCouponCode;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtCouponCode;
        protected global::System.Web.UI.WebControls.TextBox txtCouponName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtCouponName;
        protected global::System.Web.UI.WebControls.TextBox txtCouponAmount;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revtxtCouponAmount;
        protected global::System.Web.UI.WebControls.TextBox txtDiscountPercent;
        protected global::System.Web.UI.WebControls.CompareValidator cvDiscountPercent;
        protected global::System.Web.UI.WebControls.TextBox txtValidFrom;
        protected global::System.Web.UI.WebControls.CustomValidator cvValidFrom;
        protected global::System.Web.UI.WebControls.TextBox txtValidTo;
        protected global::System.Web.UI.WebControls.CustomValidator cvValidTo;
        protected global::System.Web.UI.WebControls.TextBox txtMaxUsage;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trRecur;
        protected global::System.Web.UI.WebControls.CheckBox chkDiscountFirstPaymentOnly;
        protected global::System.Web.UI.WebControls.LinkButton btnSubmit;
        protected global::System.Web.UI.WebControls.LinkButton btnCancel;
    }
}
