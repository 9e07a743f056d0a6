namespace Valvilio.DNN.Modules.MerchantConsole
{

    public partial class AddCustomer
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.WebControls.Label lblCustomerID;
        protected global::System.Web.UI.WebControls.RadioButtonList rblCustomerType;
        protected global::System.Web.UI.WebControls.ListItem optIndividual;
        protected global::System.Web.UI.WebControls.ListItem optBusiness;
        protected global::System.Web.UI.WebControls.TextBox txtBusinessName;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtFirstName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.TextBox txtLastName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtParentAddress;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAddress;
        protected global::System.Web.UI.WebControls.TextBox txtAddress1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtParentCity;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCity;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.DropDownList ddlCountry;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvddlCountry;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.DropDownList ddlParentState;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvState;
        protected global::System.Web.UI.WebControls.TextBox txtState;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtState;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.TextBox txtParentZip;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvZip;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.TextBox txtParentEmail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;
        protected global::System.Web.UI.WebControls.Label Label9;
        protected global::System.Web.UI.WebControls.TextBox txtParentHomePhone;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvHomePhone;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revtxtParentHomePhone;
        protected global::System.Web.UI.WebControls.TextBox txtSecondPhone;
        protected global::System.Web.UI.WebControls.LinkButton btnSubmit;
        protected global::System.Web.UI.WebControls.LinkButton btnBack;
        protected global::System.Web.UI.WebControls.Label lblMsg;
    }
}
