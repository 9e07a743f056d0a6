namespace Valvilio.DNN.Modules.Registration
{
    public partial class MakeDeposit
    {
        protected global::System.Web.UI.WebControls.MultiView mvMain;
        protected global::System.Web.UI.WebControls.View viewDepositStep1;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblStep1Msg;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trTransType;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList ddlTranType;
        protected global::System.Web.UI.WebControls.Label lblCategory;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCategory;
        protected global::System.Web.UI.WebControls.Label lblItemLabel;
        protected global::System.Web.UI.WebControls.DropDownList ddlProducts;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProducts;
        protected global::System.Web.UI.WebControls.Label lblQuantity;
        protected global::System.Web.UI.WebControls.TextBox txtQuantity;
        protected global::System.Web.UI.WebControls.CompareValidator CVtxtQuantity;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trOtherProduct;
        protected global::System.Web.UI.WebControls.Label lblOtherProductName;
        protected global::System.Web.UI.WebControls.TextBox txtOtherProduct;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvOtherProduct;
        protected global::System.Web.UI.WebControls.LinkButton btnAddDeposit;
        protected global::System.Web.UI.WebControls.GridView grdDeposit;
        protected global::System.Web.UI.WebControls.LinkButton btnDepositStep1Next;
        protected global::System.Web.UI.WebControls.View viewConfirmDeposit;
        protected global::System.Web.UI.WebControls.Label lblConfirmTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblConfirmDepositMsg;
        protected global::System.Web.UI.WebControls.Label lblConfirmDepositMsg;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblCustomerInfo;
        protected global::System.Web.UI.WebControls.Label lblCustomerID;
        protected global::System.Web.UI.WebControls.Label lblFirstName;
        protected global::System.Web.UI.WebControls.Label lblLastName;
        protected global::System.Web.UI.WebControls.Label lblAddress;
        protected global::System.Web.UI.WebControls.Label lblCity;
        protected global::System.Web.UI.WebControls.Label lblState;
        protected global::System.Web.UI.WebControls.Label lblZip;
        protected global::System.Web.UI.WebControls.Label lblCountry;
        protected global::System.Web.UI.WebControls.Label lblWorkPhone;
        protected global::System.Web.UI.WebControls.Label lblCellPhone;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.Label lblDNNLogin;
        protected global::System.Web.UI.WebControls.Label lblCompanyName;
        protected global::System.Web.UI.WebControls.Label lblOwnerType;
        protected global::System.Web.UI.WebControls.GridView grdDepositConfirm;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblNotes;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.TextBox txtNotes;
        protected global::System.Web.UI.WebControls.Panel pnlConfirmBtns;
        protected global::System.Web.UI.WebControls.LinkButton btnDepositConfirmBack;
        protected global::System.Web.UI.WebControls.LinkButton btnDepositSubmit;
        protected global::System.Web.UI.WebControls.Panel pnlConfirmStatusBtns;
        protected global::System.Web.UI.WebControls.LinkButton btnConfirmStatusRedirect;
    }
}
