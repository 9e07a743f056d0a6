namespace Valvilio.DNN.Modules.Registration
{
    public partial class ManageTransactions
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.WebControls.MultiView mvMain;
        protected global::System.Web.UI.WebControls.View viewEditCustomer;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate;
        protected global::System.Web.UI.WebControls.LinkButton btnFilter;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAll;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAddScreen;
        protected global::System.Web.UI.WebControls.DataGrid DataGrid1;
        protected global::System.Web.UI.WebControls.View viewAddCustomer;
        protected global::System.Web.UI.WebControls.Label lblEditorTitle;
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
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trCustSpacer;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trTransID;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label lblTransID;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trCustomer;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.DropDownList ddlCustomer;
        protected global::System.Web.UI.WebControls.Label lblAddCustomerMsg;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.DropDownList ddlTranType;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTranType;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtTransDate;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvTransDate;
        protected global::System.Web.UI.WebControls.Label lblCategory;
        protected global::System.Web.UI.WebControls.DropDownList ddlCategory;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCategory;
        protected global::System.Web.UI.WebControls.Label lblItemLabel;
        protected global::System.Web.UI.WebControls.DropDownList ddlProducts;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProducts;
        protected global::System.Web.UI.WebControls.Label lblQuantity;
        protected global::System.Web.UI.WebControls.TextBox txtQuantity;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtQuantity;
        protected global::System.Web.UI.WebControls.CompareValidator CVtxtQuantity;
        protected global::System.Web.UI.WebControls.Label lblAmount;
        protected global::System.Web.UI.WebControls.TextBox txtAmount;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtAmount;
        protected global::System.Web.UI.WebControls.CompareValidator CVtxtAmount;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.TextBox txtNotes;
        protected global::System.Web.UI.WebControls.LinkButton btnAddTransaction;
        protected global::System.Web.UI.WebControls.LinkButton btnCancel;
    }
}
