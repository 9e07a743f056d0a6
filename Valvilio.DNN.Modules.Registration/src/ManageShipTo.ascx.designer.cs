namespace Valvilio.DNN.Modules.Registration {

    public partial class ManageShipTo {
        protected global::System.Web.UI.WebControls.MultiView mvMain;
        protected global::System.Web.UI.WebControls.View viewEditAddress;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.LinkButton btnBack;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAddShipToScreen;
        protected global::System.Web.UI.WebControls.GridView grdShipTo;
        protected global::System.Web.UI.WebControls.View viewAddAddress;
        protected global::System.Web.UI.WebControls.Label lblAddShipTo;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvFirstName;
        protected global::System.Web.UI.WebControls.TextBox txtLastName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvLastName;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAddress;
        protected global::System.Web.UI.WebControls.TextBox txtAddress2;
        protected global::System.Web.UI.WebControls.TextBox txtCity;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCity;
        protected global::System.Web.UI.WebControls.DropDownList ddlCountry;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvddlCountry;
        protected global::System.Web.UI.WebControls.DropDownList ddlState;
        protected global::System.Web.UI.WebControls.TextBox txtState;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvState;
        protected global::System.Web.UI.WebControls.TextBox txtZip;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvZip;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;
        protected global::System.Web.UI.WebControls.TextBox txtPriPhone;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPriPhone;
        protected global::System.Web.UI.WebControls.TextBox txtSecPhone;
        protected global::System.Web.UI.WebControls.TextBox txtShipMethod;
        protected global::System.Web.UI.WebControls.LinkButton btnAddShipTo;
        protected global::System.Web.UI.WebControls.LinkButton btnCancel;
        protected global::System.Web.UI.WebControls.HiddenField hdReturnPage;
    }
}
