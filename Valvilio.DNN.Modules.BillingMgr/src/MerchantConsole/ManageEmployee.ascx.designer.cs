namespace Valvilio.DNN.Modules.MerchantConsole
{
    public partial class ManageEmployee
    {
        protected global::System.Web.UI.WebControls.PlaceHolder phAdminMenu;
        protected global::System.Web.UI.WebControls.MultiView mvMain;
        protected global::System.Web.UI.WebControls.View viewEditEmployee;
        protected global::System.Web.UI.WebControls.TextBox txtSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnFilter;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAll;
        protected global::System.Web.UI.WebControls.Label lblTopMessage;
        protected global::System.Web.UI.WebControls.LinkButton btnShowAddScreen;
        protected global::System.Web.UI.WebControls.LinkButton btnDeleteSelected;
        protected global::System.Web.UI.WebControls.GridView grdEmployee;
        protected global::System.Web.UI.WebControls.LinkButton lbFirst;
        protected global::System.Web.UI.WebControls.LinkButton lbPrev;
        protected global::System.Web.UI.WebControls.Label lblResult;
        protected global::System.Web.UI.WebControls.LinkButton lbNext;
        protected global::System.Web.UI.WebControls.LinkButton lbLast;
        protected global::System.Web.UI.WebControls.DropDownList ddlRecords;
        protected global::System.Web.UI.WebControls.View viewAddEmployee;
        protected global::System.Web.UI.WebControls.Label lblEditorTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow trCID;
        protected global::System.Web.UI.WebControls.Label lblEmployeeID;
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
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvState;
        protected global::System.Web.UI.WebControls.TextBox txtState;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvtxtState;
        protected global::System.Web.UI.WebControls.TextBox txtZip;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvZip;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvEmail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator revEmail;
        protected global::System.Web.UI.WebControls.TextBox txtWorkPhone;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvWorkPhone;
        protected global::System.Web.UI.WebControls.TextBox txtCellPhone;
        protected global::System.Web.UI.WebControls.TextBox txtHomePhone;
        protected global::System.Web.UI.WebControls.TextBox txtDNNLogin;
        protected global::System.Web.UI.WebControls.LinkButton btnAddEmployee;
        protected global::System.Web.UI.WebControls.LinkButton btnCancel;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtFromDate2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtToDate2;
        protected global::System.Web.UI.WebControls.DropDownList ddlEmployee;
        protected global::System.Web.UI.WebControls.LinkButton btnFilterUtil;
        protected global::System.Web.UI.WebControls.LinkButton btnExportDetail;
        protected global::System.Web.UI.WebControls.GridView grdStaffUtil;
        protected global::System.Web.UI.WebControls.HiddenField hdEmployeeID;
    }
}
